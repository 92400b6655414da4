/*
 * Respawns the player at the last checkpoint. CheckPoint sets ResetPoint and LookAt, and the
 * save-me button appears once a point exists.
 */
using UnityEngine;

public class ResetPlayer : MonoBehaviour {
	public Transform ResetPoint;
	public Transform LookAt;
	public GameObject Player;

	public Rigidbody rb;

	public GameObject SaveMeBtn;

	// Use this for initialization
	void Start () {
		rb = Player.GetComponent <Rigidbody> ();
		SaveMeBtn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (ResetPoint) 
		{
			SaveMeBtn.SetActive (true);
		}
	}

	public void ResetPlayerNow()
	{
		// Toggling kinematic around the teleport keeps physics from acting during the move.
		rb.isKinematic = true;
		Player.transform.position = ResetPoint.position;
		Player.transform.LookAt (LookAt);
		rb.isKinematic = false;
	}
}
