/*
 * Turns on this object's Animator Delay seconds after Start, so its animation begins late.
 */
using UnityEngine;
using System.Collections;

public class ChickenDelay : MonoBehaviour {

	public float Delay;

	// Use this for initialization
	void Start () {
		StartCoroutine (StartAnim());
	}
	IEnumerator StartAnim()
	{
		yield return new WaitForSeconds (Delay);
		GetComponent<Animator> ().enabled = true;
	}
}
