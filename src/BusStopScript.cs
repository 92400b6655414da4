/*
 * Runs one bus stop's boarding sequence. Start spawns two different passengers at the stop, and
 * Update waits for the player's bus to brake within 9.2 units. Then the coroutine freezes the bus
 * and switches to the stop camera. It starts the passengers walking, and after eight seconds in
 * all restores control and counts the stop through CanvasController's static StopsVisited.
 */
using UnityEngine;
using System.Collections;

public class BusStopScript : MonoBehaviour {
	public GameObject PlayerBus;
	public GameObject Cam;
	public GameObject[] BusStopPublic;

	public static bool isGamePlay;

	public Transform[] PublicInstantiatePoint;
	public GameObject[] Public;
	public GameObject person1;
	public GameObject person2;

	bool Activated = false;
	public GameObject GUICanvas;
	public Rigidbody rb;
	public Camera CameraMain;
	public Camera BusStopCamera;


	void Start () 
	{
		rb = PlayerBus.GetComponent <Rigidbody> ();
		Public = GameObject.FindGameObjectsWithTag ("Civilian");
		// The indexes cover 0 to 3, so at least four objects tagged Civilian must exist.
		int a = Random.Range (0, 4);
		person1 = Instantiate (Public [a], PublicInstantiatePoint [0].position, PublicInstantiatePoint [0].rotation) as GameObject;
		int b = Random.Range (0, 4);
		// A clash is moved one step so both indexes stay in 0..3 and differ, e.g. a=3, b=3 gives
		// b=2.
		if (b == a) 
		{
			if (b < 3) 
			{
				b++;
			} 
			else 
			{
				b--;
			}
		}
		person2 = Instantiate (Public [b], PublicInstantiatePoint [1].position, PublicInstantiatePoint [1].rotation) as GameObject;

		Cam = GameObject.FindWithTag ("BusStopCamera");
		BusStopCamera = GameObject.Find ("BusStopCamera").GetComponent<Camera>();
		CameraMain = GameObject.FindWithTag ("MainCamera").GetComponent <Camera>();
		GUICanvas = GameObject.Find ("MainCanvas");
	}

	void Update () {
		// Activated is set at the start of the coroutine, so the sequence runs at most once per
		// stop.
		if (Vector3.Distance (transform.position, PlayerBus.transform.position) < 9.2f && !Activated) 
		{
			if (RCC_UIController.IsBreak) 
			{
				StartCoroutine (BusStopAction());
			}
		}

	}


	IEnumerator BusStopAction ()
	{
		Activated = true;
		CanvasController.GamePlayEnabled = false;
		// Making the body kinematic holds the bus still while passengers board.
		rb.isKinematic = true;
		yield return new WaitForSeconds (2);
		BusStopCamera.enabled = true;
		yield return new WaitForSeconds (1);

		if (person1) 
		{
			person1.GetComponent<walktobus> ().enabled = true;
		}
		if (person2) 
		{
			person2.GetComponent<walktobus> ().enabled = true;
		}

		yield return new WaitForSeconds (5);
		CanvasController.GamePlayEnabled = true;
		BusStopCamera.enabled = false;
		rb.isKinematic = false;
		CanvasController.StopsVisited++;
	}
}
