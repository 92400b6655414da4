// The start: does the engine's part for the game's scripts. It builds each scene as it is loaded,
// runs its frames and plays as a player would, printing what the scripts did. Argument: level 1 to 6.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	static void Say (string line) { Console.WriteLine ("> " + line); }

	static string Active (GameObject o) { return o.activeSelf ? "shown" : "hidden"; }

	static void MainMenu ()
	{
		Say ("scene MainMenuScene");
		Scenes.MainMenu ();
		Engine.Frame ();
	}

	/// <summary>The level selection screen, then its level button: saves the level and loads the game.</summary>
	static GameScene ChooseLevel (int level)
	{
		// LoadLevel empties the static scene and its coroutines before the selection screen is
		// built.
		Application.LoadLevel ("LevelSelection");
		Say ("scene LevelSelection");
		Scenes.LevelSelection ();
		Engine.Frame ();
		// Prefs survive LoadLevel, so the level saved here is what the game scene's first frame
		// sees.
		PlayerPrefs.SetInt ("level", level);
		Application.LoadLevel ("game");
		return StartGame ();
	}

	static GameScene StartGame ()
	{
		Say ("scene game, level " + PlayerPrefs.GetInt ("level"));
		var game = new GameScene ();
		// The level and bus are read only after this first frame, once the behaviours' Start
		// methods have run.
		Engine.Frame ();
		// FirstOrDefault gives null when no level object is active, as with level 0, and Object's
		// bool conversion then prints none.
		var level = game.Levels.levelObj.FirstOrDefault (o => o.activeSelf);
		Say ("active level object " + (level ? level.name : "none") + ", bus starts at " + game.Bus.transform.position
			+ " facing " + game.Bus.transform.rotation.eulerAngles.y + " degrees");
		return game;
	}

	public static void Main (string[] args)
	{
		// Without an argument the level is 1; an argument that is not a whole number makes
		// int.Parse throw.
		int level = args.Length > 0 ? int.Parse (args[0]) : 1;
		Application.LoadLevel ("MainMenuScene");
		MainMenu ();
		var game = ChooseLevel (level);

		Say ("passengers waiting at the stop: " + game.Stop.person1.name + " and " + game.Stop.person2.name);
		// z 44 is 6 units short of the stop at z 50; the braking test expects a brake at z 40.9 to
		// stop the bus and one at z 40.7 not to.
		game.Bus.transform.position = new Vector3 (0, 0, 44);
		RCC_UIController.IsBreak = true;
		Engine.Frame ();
		Say ("bus brakes 6 units from the stop: kinematic " + game.Bus.GetComponent<Rigidbody> ().isKinematic
			+ ", gameplay " + CanvasController.GamePlayEnabled);
		// The braking test expects the stop camera still off at 1.9 s after the brake and on by
		// 2.1 s.
		Engine.Play (2);
		Say ("after 2 s the stop camera is " + (game.BusStopCamera.GetComponent<Camera> ().enabled ? "on" : "off"));
		// At most 1000 frames, about 16.7 s, so the run ends even if boarding never does.
		for (int frames = 0; CanvasController.StopsVisited == 0 && frames < 1000; frames++)
			Engine.Frame ();
		// IsBreak is static and outlives scenes, so it is released once the passengers are on.
		RCC_UIController.IsBreak = false;
		Say ("passengers boarded (deactivated): " + !game.Stop.person1.activeSelf + " and " + !game.Stop.person2.activeSelf + ", stops visited "
			+ CanvasController.StopsVisited + ", stop camera " + (game.BusStopCamera.GetComponent<Camera> ().enabled ? "on" : "off")
			+ ", kinematic " + game.Bus.GetComponent<Rigidbody> ().isKinematic);

		Say ("save-me button before the checkpoint: " + Active (game.Reset.SaveMeBtn));
		game.Bus.transform.position = game.CheckPoint.transform.position;
		// SendMessage stands in for the physics trigger: it calls OnTriggerEnter on each component
		// of the checkpoint object, passing the bus's collider.
		game.CheckPoint.gameObject.SendMessage ("OnTriggerEnter", game.Bus.GetComponent<Collider> ());
		Engine.Frame ();
		game.Bus.transform.position = new Vector3 (40, 0, 230);
		Say ("bus enters the checkpoint and is knocked to " + game.Bus.transform.position + "; save-me button " + Active (game.Reset.SaveMeBtn));
		game.Reset.ResetPlayerNow ();
		Say ("save me: bus at " + game.Bus.transform.position + " facing " + game.Reset.LookAt.gameObject.name
			+ " (" + game.Bus.transform.rotation.eulerAngles.y + " degrees)");

		Say ("soldier at " + game.Soldier.transform.position + "; chicken animating " + game.Chicken.GetComponent<Animator> ().enabled);
		Say ("minimap markers: Floor " + game.Floor.Indication.name + ", Goal " + game.Goal.Indication.name);

		game.Canvas.OnPause ();
		Say ("paused: time scale " + Time.timeScale + ", pause menu " + Active (game.Canvas.pauseMenu) + ", gameplay " + CanvasController.GamePlayEnabled);
		game.Canvas.OnResume ();
		Say ("resumed: time scale " + Time.timeScale + ", pause menu " + Active (game.Canvas.pauseMenu) + ", gameplay " + CanvasController.GamePlayEnabled);

		game.GifAd.LinkClicked ();

		game.Canvas.OnLevelComplete ();
		Engine.Play (2);
		Say ("goal reached: unlocked level " + PlayerPrefs.GetInt ("UnlockedLevel") + ", level-complete dialog " + Active (game.Canvas.LevelCompleteDialogue));
		game.Canvas.OnLevelChange ();
		Say ("next level: saved level " + PlayerPrefs.GetInt ("level") + ", scene loaded " + Application.loadedLevelName);
		// OnLevelChange only records a scene name for the host to build; after level 6 the test
		// expects MainMenuScene, so the menu and the level selection are replayed.
		if (Application.loadedLevelName == "game") {
			game = StartGame ();
		} else {
			MainMenu ();
			game = ChooseLevel (level);
		}

		game.Canvas.OnGameOver ();
		// The game-over test expects the dialog to be shown after 0.1 s of frames.
		Engine.Play (0.1f);
		Say ("crash: game-over dialog " + Active (game.Canvas.GameOverDialogue) + ", time scale " + Time.timeScale);
		game.Canvas.OnRetry ();
		Say ("retry: scene loaded " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		StartGame ();
	}
}
