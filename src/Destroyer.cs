/*
 * Destroys whichever object collides with this one, leaving this one intact.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {

	void OnCollisionEnter (Collision collision) {

		Destroy (collision.gameObject);

	}
	
}
