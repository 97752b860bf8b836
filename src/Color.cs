using UnityEngine;

/// <summary>
/// Shares its name with UnityEngine.Color, so it hides that type for global-namespace code.
/// </summary>
public class Color : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
