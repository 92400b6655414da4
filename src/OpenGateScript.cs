using UnityEngine;

public class OpenGateScript : MonoBehaviour {

	public GameObject PlayerVehicle;

	// Use this for initialization
	void Start () {
		// Holds the first object tagged Player, or null if none exists.
		PlayerVehicle = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
