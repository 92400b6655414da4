// Stand-in for the ad service: it shows no ad. Each call writes its own name on a line of the
// console, so a run shows what each screen asked for.
using System;
using System.Runtime.CompilerServices;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();

	static void Ask ([CallerMemberName] string placement = null) { Console.WriteLine (placement); }

	public void HideBanner () { Ask (); }
	public void ShowSmartBannerAtTop () { Ask (); }
	public void ShowBannerAtTop () { Ask (); }
	public void ShowInterstitial () { Ask (); }
	public void ShowUnityAdd () { Ask (); }
	public void ShowHeyzappadd () { Ask (); }
	public void nativeaddsmall () { Ask (); }
	public void nativeaddmedium () { Ask (); }
	public void nativeaddLarge () { Ask (); }
	public void NativeaSmalldestroy () { Ask (); }
	public void Nativeamediumdestroy () { Ask (); }
	public void Nativealargedestroy () { Ask (); }
}
