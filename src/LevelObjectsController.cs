/*
 * Shows only the current level's objects and places the bus at that level's start point. Levels
 * are 1-based, so level 3 uses index 2. When test is set, sample overrides the saved level first.
 */
using UnityEngine;

public class LevelObjectsController : MonoBehaviour {

	public GameObject PlayerBus;

	public int sample;

	public bool test;
	public Transform[] StartPoint;
	public Transform[] LookAtPoint;
	public GameObject[] levelObj;

	public int level;

	// Use this for initialization
	void Start ()
	{
		if (test) 
		{
			PlayerPrefs.SetInt ("level", sample);
		}
		
		level = PlayerPrefs.GetInt("level");
		for (int i = 0; i < levelObj.Length; i++) 
		{
			// With level 0 or a level above levelObj's length, every object is hidden and the bus
			// stays where it is.
			if (i!=level-1) 
			{
				levelObj [i].SetActive (false);
			} 
			else 
			{
				levelObj [i].SetActive (true);
				PlayerBus.transform.position = StartPoint [level-1].position;
				PlayerBus.transform.LookAt (LookAtPoint[level-1]);
			}
		}
	}
}
