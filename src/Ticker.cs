/*
 * Spawns two Cube copies at SpawnPoint01, the second 1.1 units further along X.
 */
using UnityEngine;

public class Ticker : MonoBehaviour {
	public GameObject SpawnPoint01;
	public GameObject Cube;
	public Rigidbody CubeRigid;

	// Use this for initialization
	void Start () {

		Instantiate(Cube, new Vector3(SpawnPoint01.transform.position.x, SpawnPoint01.transform.position.y, SpawnPoint01.transform.position.z), Quaternion.identity);
		CubeRigid.GetComponent<Rigidbody>();
		Instantiate(Cube, new Vector3(SpawnPoint01.transform.position.x + 1.1f, SpawnPoint01.transform.position.y, SpawnPoint01.transform.position.z), Quaternion.identity);
    }
	
	// Update is called once per frame
	void Update () {

		// Each frame applies an impulse of 200 along this object's forward axis to CubeRigid, not
		// to the spawned copies.
		CubeRigid.AddForce(transform.forward * 200 , ForceMode.Impulse);

    }
}
