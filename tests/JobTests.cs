using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, the prefs and the time scale in static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>One test a job, each on the example's own "game" scene, from fresh prefs.</summary>
public class JobTests
{
	public JobTests ()
	{
		PlayerPrefs.DeleteAll ();
		RCC_UIController.IsBreak = false;
	}

	/// <summary>Loads and builds "game" at the saved level, then runs its first frame.</summary>
	static GameScene Play (int level, Action<GameScene> setup = null)
	{
		// LoadLevel must come before the GameScene is built, since it empties the scene list; it
		// leaves the prefs alone, so the saved level survives it.
		Application.LoadLevel ("game");
		PlayerPrefs.SetInt ("level", level);
		var game = new GameScene ();
		// The hook runs before the first frame, so Start sees whatever it changed.
		setup?.Invoke (game);
		Engine.Frame ();
		return game;
	}

	static string[] Console (Action action)
	{
		var output = new StringWriter ();
		var previous = System.Console.Out;
		System.Console.SetOut (output);
		try {
			action ();
		} finally {
			System.Console.SetOut (previous);
		}
		return output.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	static string Shown (params GameObject[] objects) { return string.Concat (objects.Select (o => o.activeSelf ? 1 : 0)); }

	static string Controls (CanvasController c)
	{
		return Shown (c.pause_btn, c.Reset_btn, c.change_cntrl_btn, c.cam_btn, c.break_btn, c.right_btn, c.left_btn);
	}

	[Fact]
	public void LevelSetupEnablesOnlyTheLevelAndPlacesTheBus ()
	{
		// Level 2 shows only levelObj[1] and puts the bus on StartPoint2 at x 200, turned toward
		// LookAtPoint2 at x 210: yaw 90.
		var game = Play (2);
		Assert.Equal ("010000", Shown (game.Levels.levelObj));
		Assert.Equal (new Vector3 (200, 0, 0), game.Bus.transform.position);
		Assert.Equal (90, game.Bus.transform.rotation.eulerAngles.y, 3);

		// The test flag with sample 5 picks the fifth level over the saved 2.
		game = Play (2, g => { g.Levels.test = true; g.Levels.sample = 5; });
		Assert.Equal ("000010", Shown (game.Levels.levelObj));

		// Level 0 shows no level, and the bus stays where Scenes made it, at the origin.
		game = Play (0);
		Assert.Equal ("000000", Shown (game.Levels.levelObj));
		Assert.Equal (new Vector3 (0, 0, 0), game.Bus.transform.position);
	}

	[Fact]
	public void BrakingAtTheStopBoardsTwoPassengersOnce ()
	{
		var game = Play (1);
		var stop = game.Stop;
		var bus = game.Bus.GetComponent<Rigidbody> ();
		var cutaway = game.BusStopCamera.GetComponent<Camera> ();
		Assert.NotEqual (stop.person1.name, stop.person2.name);
		Assert.Equal (new Vector3 (-3, 0, 50), stop.person1.transform.position);

		// At 9.3 units from the stop at z 50, braking does not stop the bus; at 9.1 units without
		// the brake, nothing happens either.
		game.Bus.transform.position = new Vector3 (0, 0, 40.7f);
		RCC_UIController.IsBreak = true;
		Engine.Frame ();
		Assert.False (bus.isKinematic);
		game.Bus.transform.position = new Vector3 (0, 0, 40.9f);
		RCC_UIController.IsBreak = false;
		Engine.Frame ();
		Assert.False (bus.isKinematic);

		RCC_UIController.IsBreak = true;
		Engine.Frame ();
		Assert.True (bus.isKinematic);
		Assert.False (CanvasController.GamePlayEnabled);
		Engine.Play (1.9f);
		Assert.False (cutaway.enabled);
		Engine.Play (0.2f);
		Assert.True (cutaway.enabled);
		Assert.False (stop.person1.GetComponent<walktobus> ().enabled);
		Engine.Play (1);
		Assert.True (stop.person1.GetComponent<walktobus> ().enabled && stop.person2.GetComponent<walktobus> ().enabled);
		// From (-3, 0, 50) to the bus at (0, 0, 40.9) is about 9.58 units; walking 0.05 units a
		// frame and boarding inside 1 unit takes about 172 frames, 2.9 s, so 4.8 s covers both
		// passengers.
		Engine.Play (4.8f);
		Assert.Equal ("00", Shown (stop.person1, stop.person2));
		Assert.Equal (0, CanvasController.StopsVisited);
		// The visit counts only 0.2 s after both are gone, and then the bus and camera are
		// released.
		Engine.Play (0.2f);
		Assert.Equal (1, CanvasController.StopsVisited);
		Assert.False (bus.isKinematic || cutaway.enabled);
		Assert.True (CanvasController.GamePlayEnabled);
		Engine.Play (9);
		Assert.Equal (1, CanvasController.StopsVisited);
	}

	[Fact]
	public void PauseHidesTheControlsAndResumeRestoresThem ()
	{
		var canvas = Play (1).Canvas;
		canvas.OnPause ();
		Assert.Equal ("0000000", Controls (canvas));
		Assert.True (canvas.pauseMenu.activeSelf && CanvasController.isPaused);
		Assert.Equal (0.001f, Time.timeScale);
		Assert.False (CanvasController.GamePlayEnabled);

		canvas.OnResume ();
		Assert.Equal ("1111111", Controls (canvas));
		Assert.False (canvas.pauseMenu.activeSelf || CanvasController.isPaused);
		Assert.Equal (1, Time.timeScale);
		Assert.True (CanvasController.GamePlayEnabled);
	}

	[Fact]
	public void GameOverShowsItsDialogThenRetryOrMainMenuLoads ()
	{
		var canvas = Play (1).Canvas;
		canvas.OnGameOver ();
		Assert.Equal ("0000000", Controls (canvas));
		Assert.False (canvas.GameOverDialogue.activeSelf || CanvasController.GamePlayEnabled);
		// The dialog is not shown at once; it appears only after 0.1 s of frames.
		Engine.Play (0.1f);
		Assert.True (canvas.GameOverDialogue.activeSelf);
		Assert.Equal (0.001f, Time.timeScale);
		canvas.OnRetry ();
		Assert.Equal ("game", Application.loadedLevelName);
		// Retry empties the scene, so the bus is gone until the host builds "game" again.
		Assert.Null (GameObject.Find ("PlayerBus"));
		Assert.Equal (1, Time.timeScale);

		canvas = Play (1).Canvas;
		canvas.OnGameOver ();
		Engine.Play (0.1f);
		canvas.OnMainMenu ();
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndNextLevelLoadsIt ()
	{
		var canvas = Play (2).Canvas;
		canvas.OnLevelComplete ();
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevel"));
		Engine.Play (1.9f);
		Assert.False (canvas.LevelCompleteDialogue.activeSelf);
		Engine.Play (0.2f);
		Assert.True (canvas.LevelCompleteDialogue.activeSelf);
		Assert.False (CanvasController.GamePlayEnabled);
		// An unlock already past the next level is kept: 5 stays 5 rather than dropping to 3.
		PlayerPrefs.SetInt ("UnlockedLevel", 5);
		canvas.OnLevelComplete ();
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevel"));
		canvas.OnLevelChange ();
		Assert.Equal (3, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("game", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("PlayerBus"));

		// From level 6 the saved level stays 6 and the main menu loads instead of "game".
		Play (6).Canvas.OnLevelChange ();
		Assert.Equal (6, PlayerPrefs.GetInt ("level"));
		Assert.Equal ("MainMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void CheckPointSetsWhereSaveMePutsTheBus ()
	{
		// Levels 3 and 4 face the checkpoint's LookAt1 at x +10 and LookAt2 at x -10: yaws 90 and
		// -90.
		foreach (var (level, facing) in new[] { (3, 90f), (4, -90f) }) {
			var game = Play (level);
			var bus = game.Bus.transform;
			// A collider on the untagged soldier does not count; the bus's collider shows the
			// save-me button.
			game.CheckPoint.gameObject.SendMessage ("OnTriggerEnter", game.Soldier.gameObject.AddComponent<Collider> ());
			Engine.Frame ();
			Assert.False (game.Reset.SaveMeBtn.activeSelf);

			game.CheckPoint.gameObject.SendMessage ("OnTriggerEnter", game.Bus.GetComponent<Collider> ());
			Engine.Frame ();
			Assert.True (game.Reset.SaveMeBtn.activeSelf);
			bus.position = new Vector3 (40, 0, 230);
			game.Reset.ResetPlayerNow ();
			Assert.Equal (game.CheckPoint.transform.position, bus.position);
			Assert.Equal (facing, bus.rotation.eulerAngles.y, 3);
		}
	}

	[Fact]
	public void SoldierPatrolsThePointsInOrderAndWraps ()
	{
		var soldier = Play (1).Soldier;
		var points = soldier.points.Select (p => p.position).ToArray ();
		Assert.Equal (new Vector3 (0, 0, 300.05f), soldier.transform.position);
		bool reachedLast = false, wrapped = false;
		// The loop is 3 + 3 + about 4.24 units, some 3.4 s at 0.05 units a frame, so 300 frames, 5
		// s, reach the last point and then the first again.
		for (int i = 0; i < 300; i++) {
			Engine.Frame ();
			reachedLast |= Vector3.Distance (soldier.transform.position, points[2]) < 1;
			wrapped |= reachedLast && Vector3.Distance (soldier.transform.position, points[0]) < 1;
		}
		Assert.True (wrapped);
	}

	[Fact]
	public void ChickenStartsAnimatingAfterItsDelay ()
	{
		var animator = Play (1).Chicken.GetComponent<Animator> ();
		// The 1.5 s delay falls between 1.4 s and 1.6 s of frames.
		Engine.Play (1.4f);
		Assert.False (animator.enabled);
		Engine.Play (0.2f);
		Assert.True (animator.enabled);
	}

	[Fact]
	public void MiniMapMarksTheFloorAndTheGoalOnly ()
	{
		// Though the source marker is scaled to 5 beforehand, the clone is still expected at scale
		// 1, under Floor, at yaw 90.
		var game = Play (1, g => g.Floor.StopMiniMap.transform.localScale = new Vector3 (5, 5, 5));
		var marker = game.Floor.Indication.transform;
		Assert.Equal ("StopMarker(Clone)", game.Floor.Indication.name);
		Assert.Same (game.Floor.transform, marker.parent);
		Assert.Equal (new Vector3 (1, 1, 1), marker.localScale);
		Assert.Equal (90, marker.rotation.eulerAngles.y, 3);
		Assert.Equal ("GoalMarker(Clone)", game.Goal.Indication.name);

		// A MiniMapShow on an object with another name gets no marker.
		var other = Scenes.Object ("Road").AddComponent<MiniMapShow> ();
		Engine.Frame ();
		Assert.Null (other.Indication);
	}

	[Fact]
	public void GifAdClickOpensItsLink ()
	{
		var ad = Play (1).GifAd;
		Assert.Equal (new[] { "OpenURL https://example.com/bus-ad" }, Console (ad.LinkClicked));
	}

	[Fact]
	public void EachScreenAsksForItsAds ()
	{
		Application.LoadLevel ("MainMenuScene");
		Assert.Equal (new[] { "HideBanner", "ShowInterstitial", "Nativeamediumdestroy", "nativeaddLarge", "nativeaddsmall" },
			Console (() => { Scenes.MainMenu (); Engine.Frame (); }));
		Application.LoadLevel ("LevelSelection");
		Assert.Equal (new[] { "NativeaSmalldestroy", "Nativeamediumdestroy", "Nativealargedestroy", "ShowBannerAtTop", "ShowHeyzappadd" },
			Console (() => { Scenes.LevelSelection (); Engine.Frame (); }));
		Assert.Equal (new[] { "HideBanner", "NativeaSmalldestroy", "Nativeamediumdestroy", "Nativealargedestroy", "ShowSmartBannerAtTop" },
			Console (() => Play (1)));
	}

	[Fact]
	public void DingaPutsItsObjectBackOnLayer10 ()
	{
		var dinga = Play (1).Dinga.gameObject;
		dinga.layer = 3;
		Engine.Frame ();
		Assert.Equal (10, dinga.layer);
	}
}
