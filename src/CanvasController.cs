/*
 * Drives the in-game HUD and its dialogs for pause, resume, game over, level complete, retry and
 * level change. The static GamePlayEnabled, isPaused and StopsVisited flags are shared with other
 * scripts, such as BusStopScript. Each handler swaps which control buttons and dialogs are shown,
 * switches AdsManager banners and native ads, sets Time.timeScale, and may reload a scene. The
 * current level comes from PlayerPrefs "level", and the highest unlocked level is kept in
 * "UnlockedLevel".
 */
using UnityEngine;
using System.Collections;

public class CanvasController : MonoBehaviour {

	public static bool isPaused=false;

	public GameObject pauseMenu;
	public GameObject GameOverDialogue;
	public GameObject LevelCompleteDialogue;
	public GameObject pause_btn;

	public GameObject Reset_btn;
	public GameObject change_cntrl_btn;
	public GameObject cam_btn;
	public GameObject break_btn;
	public GameObject right_btn;
	public GameObject left_btn;

	public static bool GamePlayEnabled;
	public static int StopsVisited;

	bool IsSuccess;

	public int CurrentLevel;


	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so they are reset here on every load
		// of the scene.
		StopsVisited = 0;
		IsSuccess = false;
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.NativeaSmalldestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.ShowSmartBannerAtTop ();
		GamePlayEnabled = true;
		isPaused = false;
		pauseMenu.SetActive (false);
		GameOverDialogue.SetActive (false);
		LevelCompleteDialogue.SetActive (false);
		Time.timeScale = 1;
		CurrentLevel = PlayerPrefs.GetInt ("level");

	
	}
	public void OnGameOver()
	{
		GamePlayEnabled = false;
		StartCoroutine (GameOver ());
	}

	/// <summary>
	/// The control buttons are hidden first, and the dialog and ads appear after a 0.1 second
	/// delay.
	/// </summary>
	IEnumerator GameOver()
	{
		pause_btn.SetActive (false);
		Reset_btn.SetActive (false);
		change_cntrl_btn.SetActive (false);
		cam_btn.SetActive (false);
		break_btn.SetActive (false);
		right_btn.SetActive (false);
		left_btn.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		GameOverDialogue.SetActive (true);
		AdsManager.Instance.NativeaSmalldestroy ();
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.ShowInterstitial ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.nativeaddmedium ();
		// This near-zero scale slows scaled time almost to a stop instead of setting it to exactly
		// zero. OnResume, OnRetry, OnMainMenu and OnLevelChange set it back to 1.
		Time.timeScale = 0.001f;
	}

	public void OnPause()
	{
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.NativeaSmalldestroy();
		isPaused = true;
		pause_btn.SetActive (false);
		Reset_btn.SetActive (false);
		change_cntrl_btn.SetActive (false);
		cam_btn.SetActive (false);
		break_btn.SetActive (false);
		right_btn.SetActive (false);
		left_btn.SetActive (false);

		pauseMenu.SetActive (true);
		GamePlayEnabled = false;
		AdsManager.Instance.ShowUnityAdd ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.nativeaddmedium ();
		Time.timeScale = 0.001f;
	}

	public void OnResume()
	{
		Time.timeScale = 1;
		pause_btn.SetActive (true);
		Reset_btn.SetActive (true);
		change_cntrl_btn.SetActive (true);
		cam_btn.SetActive (true);
		break_btn.SetActive (true);
		right_btn.SetActive (true);
		left_btn.SetActive (true);
		isPaused = false;
		pauseMenu.SetActive (false);
		GamePlayEnabled = true;
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.NativeaSmalldestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.ShowSmartBannerAtTop ();
	}
	public void OnRetry()
	{
		AdsManager.Instance.HideBanner();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.NativeaSmalldestroy ();
		// The time scale must be 1 again before the reload, or the new scene would start almost
		// frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("game");
	}

	public void OnMainMenu()
	{
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.NativeaSmalldestroy ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenuScene");
	}

	public void OnLevelChange()
	{
		Time.timeScale = 1;
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.Nativealargedestroy ();
		AdsManager.Instance.Nativeamediumdestroy ();
		AdsManager.Instance.NativeaSmalldestroy ();
		print ("isCalled");
		// Levels stop at 6. For example, level 5 saves 6 and reloads "game", while level 6 returns
		// to the main menu.
		if (CurrentLevel < 6) 
		{
			CurrentLevel++;
			PlayerPrefs.SetInt ("level", CurrentLevel);
            PlayerPrefs.Save ();
            Application.LoadLevel("game");
		} 
		else 
		{
			Application.LoadLevel("MainMenuScene");
		}
	}

	public void OnLevelComplete()
	{
		// The unlocked level is only raised, never lowered. For example, finishing level 2 with 2
		// unlocked stores 3, but replaying level 1 leaves it alone.
		if (PlayerPrefs.GetInt ("UnlockedLevel") < CurrentLevel + 1) 
		{
			PlayerPrefs.SetInt ("UnlockedLevel", CurrentLevel + 1);
            PlayerPrefs.Save();
        }
        StartCoroutine (ShowSuccessDialog());
	}

	IEnumerator ShowSuccessDialog()
	{
		// Gameplay keeps running for two seconds before the dialog freezes input.
		yield return new WaitForSeconds (2);
		GamePlayEnabled = false;
		pause_btn.SetActive (false);
		LevelCompleteDialogue.SetActive (true);
		AdsManager.Instance.NativeaSmalldestroy ();
		AdsManager.Instance.HideBanner ();
		AdsManager.Instance.ShowUnityAdd ();
		AdsManager.Instance.nativeaddLarge ();
		AdsManager.Instance.nativeaddmedium ();
	}
}
