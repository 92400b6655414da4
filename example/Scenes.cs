// The game's scenes as the Unity scenes hold them, built here since the engine stand-in loads no
// scene files. The example plays them, and the tests build on them.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Objects sit at y 0 and join the static scene list in the GameObject constructor, so each
	/// lasts until the next LoadLevel.
	/// </summary>
	public static GameObject Object (string name, float x = 0, float z = 0, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.position = new Vector3 (x, 0, z);
		return o;
	}

	/// <summary>
	/// The script is added with no frame run yet; the next Frame starts it, and the ads test
	/// captures what it asks for then.
	/// </summary>
	public static void MainMenu () { Object ("HomeAds").AddComponent<ads_home> (); }

	public static void LevelSelection () { Object ("LevelSelectionAds").AddComponent<my_levelSelectionAds> (); }
}

/// <summary>The "game" scene: the bus, cameras, HUD canvas, levels, passengers, bus stop and props.</summary>
public class GameScene
{
	public GameObject Bus, BusStopCamera;
	public CanvasController Canvas;
	public ResetPlayer Reset;
	public LevelObjectsController Levels;
	public BusStopScript Stop;
	public CheckPoint CheckPoint;
	public SoldierPetrol Soldier;
	public ChickenDelay Chicken;
	public MiniMapShow Floor, Goal;
	public GIFAdScript GifAd;
	public dinga Dinga;

	/// <summary>
	/// Everything is wired before any frame runs, since Engine.Frame calls a behaviour's Start only
	/// on the first frame it finds it active and enabled.
	/// </summary>
	public GameScene ()
	{
		// The Player tag is how walktobus finds the bus, and the collider is what the checkpoint
		// trigger receives.
		Bus = Scenes.Object ("PlayerBus", tag: "Player");
		Bus.AddComponent<Rigidbody> ();
		Bus.AddComponent<Collider> ();
		Scenes.Object ("MainCamera", tag: "MainCamera").AddComponent<Camera> ();
		BusStopCamera = Scenes.Object ("BusStopCamera", tag: "BusStopCamera");
		BusStopCamera.AddComponent<Camera> ().enabled = false;

		var canvas = Scenes.Object ("MainCanvas");
		Canvas = canvas.AddComponent<CanvasController> ();
		Canvas.pauseMenu = Scenes.Object ("PauseMenu");
		Canvas.GameOverDialogue = Scenes.Object ("GameOverDialogue");
		Canvas.LevelCompleteDialogue = Scenes.Object ("LevelCompleteDialogue");
		Canvas.pause_btn = Scenes.Object ("PauseButton");
		Canvas.Reset_btn = Scenes.Object ("ResetButton");
		Canvas.change_cntrl_btn = Scenes.Object ("ChangeControlButton");
		Canvas.cam_btn = Scenes.Object ("CameraButton");
		Canvas.break_btn = Scenes.Object ("BrakeButton");
		Canvas.right_btn = Scenes.Object ("RightButton");
		Canvas.left_btn = Scenes.Object ("LeftButton");
		Reset = canvas.AddComponent<ResetPlayer> ();
		Reset.Player = Bus;
		Reset.SaveMeBtn = Scenes.Object ("SaveMeButton");

		// Level n starts at x = 100 n, facing along +x.
		Levels = Scenes.Object ("LevelObjects").AddComponent<LevelObjectsController> ();
		Levels.PlayerBus = Bus;
		Levels.levelObj = new GameObject[6];
		Levels.StartPoint = new Transform[6];
		Levels.LookAtPoint = new Transform[6];
		for (int i = 0; i < 6; i++) {
			Levels.levelObj[i] = Scenes.Object ("Level" + (i + 1));
			// Index i is level i + 1: level 2 starts at x 200 with its look-at point 10 units
			// further along +x, giving LookAt a yaw of 90.
			Levels.StartPoint[i] = Scenes.Object ("StartPoint" + (i + 1), 100 * (i + 1)).transform;
			Levels.LookAtPoint[i] = Scenes.Object ("LookAtPoint" + (i + 1), 100 * (i + 1) + 10).transform;
		}

		// Four civilians stand at x -50, z -10 to -40, with walktobus disabled so they stay put;
		// Frame runs Update only on enabled behaviours.
		for (int i = 1; i <= 4; i++)
			Scenes.Object ("Civilian" + i, -50, -10 * i, "Civilian").AddComponent<walktobus> ().enabled = false;

		Stop = Scenes.Object ("BusStop", 0, 50).AddComponent<BusStopScript> ();
		Stop.PlayerBus = Bus;
		Stop.PublicInstantiatePoint = new[] { Scenes.Object ("SpawnPoint1", -3, 50).transform, Scenes.Object ("SpawnPoint2", 3, 50).transform };

		Floor = Scenes.Object ("Floor", 0, 50).AddComponent<MiniMapShow> ();
		Goal = Scenes.Object ("Goal", 0, 500).AddComponent<MiniMapShow> ();
		// From (0, 0, 50) toward (3, 0, 50) the offset is along +x, so the floor's yaw is 90, the
		// angle the minimap test expects of its marker.
		Floor.transform.LookAt (Stop.PublicInstantiatePoint[1]);
		var stopMarker = Scenes.Object ("StopMarker");
		var goalMarker = Scenes.Object ("GoalMarker");
		foreach (var map in new[] { Floor, Goal }) {
			map.StopMiniMap = stopMarker;
			map.GoalMiniMap = goalMarker;
		}

		CheckPoint = Scenes.Object ("CheckPoint", 0, 200).AddComponent<CheckPoint> ();
		CheckPoint.MainCanvas = canvas;
		CheckPoint.LookAt1 = Scenes.Object ("LookAt1", 10, 200).transform;
		// From the checkpoint at z 200, LookAt1 lies along +x and LookAt2 along -x, yaws 90 and
		// -90, the facings the checkpoint test expects for levels 3 and 4.
		CheckPoint.LookAt2 = Scenes.Object ("LookAt2", -10, 200).transform;

		Soldier = Scenes.Object ("Soldier").AddComponent<SoldierPetrol> ();
		Soldier.points = new[] { Scenes.Object ("PatrolPoint1", 0, 300).transform, Scenes.Object ("PatrolPoint2", 0, 303).transform,
			Scenes.Object ("PatrolPoint3", 3, 303).transform };

		Chicken = Scenes.Object ("Chicken").AddComponent<ChickenDelay> ();
		Chicken.gameObject.AddComponent<Animator> ().enabled = false;
		// The chicken test expects the animator still off at 1.4 s and on by 1.6 s.
		Chicken.Delay = 1.5f;

		GifAd = Scenes.Object ("GIFAd").AddComponent<GIFAdScript> ();
		GifAd.AdLink = "https://example.com/bus-ad";
		Dinga = Scenes.Object ("Dinga").AddComponent<dinga> ();
		Scenes.Object ("Gate").AddComponent<OpenGateScript> ();
		Scenes.Object ("Obstacle").AddComponent<ObstacleDetect> ();
	}
}
