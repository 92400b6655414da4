/*
 * When the player enters this trigger, this checkpoint becomes ResetPlayer's respawn point. The
 * facing target is LookAt1 for levels up to 3 and LookAt2 otherwise.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour {

	public GameObject MainCanvas;
	public Transform LookAt1;
	public Transform LookAt2;
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			MainCanvas.GetComponent<ResetPlayer> ().ResetPoint = this.transform;
			if (PlayerPrefs.GetInt ("level") <= 3) 
			{
				MainCanvas.GetComponent<ResetPlayer> ().LookAt = LookAt1;
			} 
			else 
			{
				MainCanvas.GetComponent<ResetPlayer> ().LookAt = LookAt2;
			}
		}
	}
}
