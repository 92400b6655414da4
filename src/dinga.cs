using UnityEngine;

public class dinga : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Reset every frame, so layer changes made elsewhere are undone next frame.
		gameObject.layer = 10;
	}
}
