using UnityEngine;

public class Push : MonoBehaviour {
	
	public Rigidbody projectile;
	public Transform shotPos;
	public float shotForce = 10f;
	public float moveSpeed = 10f;
	public bool FireCube = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spawns one projectile each frame while set, always at world (0,4,0); shotPos only sets
		// direction.
		if (FireCube) {
			Rigidbody instantiatedProjectile = Instantiate(projectile, new Vector3(0,4, 0), Quaternion.identity);
			instantiatedProjectile.AddForce(shotPos.forward * shotForce);    
		}
	}
}
