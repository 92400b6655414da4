using UnityEngine;

public class my_levelSelectionAds : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears all three native sizes before the top banner and network ad show.
		AdsManager.Instance.NativeaSmalldestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.ShowBannerAtTop ();
        AdsManager.Instance.ShowHeyzappadd();
    }
	
	// Update is called once per frame
	void Update () {

	}
}
