using UnityEngine;

public class ColorComponent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Tints every active Renderer on this object and its children with one color.
	/// </summary>
	public void color(Color32 c)
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>();
		foreach (Renderer r in renderers)
		{
			// Reading material gives each renderer its own material instance, so shared materials
			// stay unchanged.
			r.GetComponent<Renderer>().material.color = c;
		}
	}


}
