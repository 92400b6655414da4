/*
 * Gives stop floors and goals a minimap marker, picked by name. "Floor" is checked first, so a
 * name holding both words gets the stop marker.
 */
using UnityEngine;

public class MiniMapShow : MonoBehaviour {


	public GameObject Indication;
	public GameObject GoalMiniMap;
	public GameObject StopMiniMap;
	// Use this for initialization
	void Start () 
	{
		if (gameObject.name.Contains ("Floor")) 
		{
			Indication = Instantiate (StopMiniMap, transform.position, Quaternion.identity) as GameObject;
			Indication.transform.parent = transform;
			// A local scale of 1 after parenting makes the marker take on this object's world
			// scale.
			Indication.transform.localScale = new Vector3 (1f, 1f, 1f);
			Indication.transform.rotation = transform.rotation;
		} 
		else if (gameObject.name.Contains ("Goal")) 
		{
			Indication = Instantiate (GoalMiniMap, transform.position, Quaternion.identity) as GameObject;
            
            Indication.transform.parent = transform;
            Indication.transform.localScale = new Vector3 (1f, 1f, 1f);
			Indication.transform.rotation = transform.rotation;
		}
	}
}
