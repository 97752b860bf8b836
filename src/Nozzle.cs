/*
 * Spawns the given prefab at this nozzle's pose and instantly gives it 10000 velocity along world
 * X.
 */
using UnityEngine;

public class Nozzle : MonoBehaviour {

	public void SpawnPixel(GameObject pixelPrefab)
	{
		GameObject pixel = Instantiate(pixelPrefab, transform.position, transform.rotation);
		pixel.GetComponent<Rigidbody>().AddForce(new Vector3(10000, 0, 0), ForceMode.VelocityChange);
	}
}
