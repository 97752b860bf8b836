using UnityEngine;

public class PixelFlag : MonoBehaviour {

	public GameObject ObjWithPush;

	// Use this for initialization
	void Start ()
	{
		// Expects a Push on the same object and stops it firing every frame.
		Push p = GetComponent<Push> ();
		p.FireCube = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter( Collision collision ){

	}
}
