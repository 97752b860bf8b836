using UnityEngine;

public class CubeCollide : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Removes this object on its first collision, whatever it hits.
	/// </summary>
	void OnCollisionEnter( Collision col ){

		Destroy(gameObject);
	}
}
