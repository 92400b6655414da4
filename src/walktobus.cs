using UnityEngine;

/// <summary>
/// Walks a passenger to the bus once BusStopScript enables it, and boards it within 1 unit.
/// </summary>
public class walktobus : MonoBehaviour {

	public GameObject PlayerBus;

	void Start () {
		PlayerBus = GameObject.FindGameObjectWithTag ("Player");
	}

	void Update () {
		// The same fixed step as SoldierPetrol, 0.05 units a frame, facing the bus.
		transform.position = Vector3.MoveTowards (transform.position, PlayerBus.transform.position, 0.05f);
		transform.LookAt (PlayerBus.transform);
		if (Vector3.Distance (transform.position, PlayerBus.transform.position) < 1) 
		{
			gameObject.SetActive (false);
		}
	}
}
