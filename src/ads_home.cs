/*
 * On scene start, hides the banner, shows an interstitial, then calls the singleton AdsManager's
 * native-ad methods in this order.
 */
using UnityEngine;

public class ads_home : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.ShowInterstitial ();
       		AdsManager.Instance.Nativeamediumdestroy();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.nativeaddsmall ();

	}
	
	void Update () {
	
	}

}
