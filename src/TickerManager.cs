/*
 * Plays a 13-row pattern through the nozzles, one row every spawnTime seconds while isPlaying,
 * wrapping to row 0 after the last. Each row holds one flag per nozzle; each flagged nozzle spawns
 * that row's prefab. Start fills only row 0, so unset rows fire nothing yet still use a tick.
 */
using UnityEngine;

public class TickerManager : MonoBehaviour {

	public bool isPlaying;
	public float spawnTime;
	public float timer;

	public bool[][] pixels;
	public GameObject[] pixelPrefabs;
	private GameObject[] pixelSetPrefabs;

	public Nozzle[] nozzles;

	public int pixelIndex;

	// Use this for initialization
	void Start () {
		int length = 13;
		pixels = new bool[length][];
		pixelSetPrefabs = new GameObject[length];

		SetPixels(0, new bool[]{true, true, true, false, true}, pixelPrefabs[0]);
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlaying && timer <= 0)
		{
			bool[] row = pixels[pixelIndex];
			for (int i = 0; i < nozzles.Length; i++)
			{
				// Null rows, unset flags, and nozzles past the row's length are skipped.
				if (row != null && i < row.Length && row[i])
				{
					nozzles[i].SpawnPixel(pixelSetPrefabs[pixelIndex]);
				}
			}
			timer = spawnTime;
			pixelIndex++;
			if (pixelIndex >= pixels.Length)
			{
				pixelIndex = 0;
			}
		}
		else 
		{
			// The countdown also runs while not playing, so playback fires at once when resumed.
			timer -= Time.deltaTime;
		}
	}

	/// <summary>
	/// Only valid after Start has allocated both arrays, with an index from 0 to 12.
	/// </summary>
	public void SetPixels(int pixelIndex, bool[] pixelsOnOff, GameObject pixelPrefab)
	{
		pixels[pixelIndex] = pixelsOnOff;
		pixelSetPrefabs[pixelIndex] = pixelPrefab;
	}
}
