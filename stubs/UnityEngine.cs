// Stand-in for the Unity engine: not the engine, only the members the game's scripts call, and the
// engine's own part that the example and tests drive (creating objects, the frame loop, the trigger
// message, loading a scene). It holds one scene at a time, in static state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null); }

		/// <summary>A copy of a GameObject, with copies of its components, added to the scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			copy.SetActive (source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.started = false;
				copy.components.Add (clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>Calls the named method on every component that has it, as a physics message does.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (var component in components.ToArray ())
				Engine.Call (component, methodName, value);
		}

		public static GameObject Find (string name) { return scene.FirstOrDefault (o => o.activeSelf && o.name == name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return scene.Where (o => o.activeSelf && o.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent;

		/// <summary>Turns to face the target: pitch and yaw in degrees, as Unity's Euler angles.</summary>
		public void LookAt (Transform target)
		{
			var d = target.position - position;
			double toDegrees = 180 / Math.PI;
			rotation.eulerAngles = new Vector3 ((float)(-Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)) * toDegrees),
				(float)(Math.Atan2 (d.x, d.z) * toDegrees), 0);
		}
	}

	public class Behaviour : Component { public bool enabled = true; }
	public class Camera : Behaviour { }
	public class Animator : Behaviour { }
	public class Collider : Component { }
	public class Rigidbody : Component { public bool isKinematic; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Step (routine); }
		public static void print (object message) { Console.WriteLine (message); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			var d = target - current;
			float k = maxDistanceDelta / distance;
			return new Vector3 (current.x + d.x * k, current.y + d.y * k, current.z + d.z * k);
		}

		public override string ToString () { return FormattableString.Invariant ($"({x:0.##}, {y:0.##}, {z:0.##})"); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time { public static float timeScale = 1; }

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();
		/// <summary>An integer from min up to, but not including, max.</summary>
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	/// <summary>Kept in memory; 0 for a key never set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key) { values.TryGetValue (key, out int value); return value; }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>Ends the current scene, its objects and coroutines, and records the name; the host builds that scene.</summary>
		public static void LoadLevel (string name)
		{
			GameObject.scene.Clear ();
			Engine.routines.Clear ();
			loadedLevelName = name;
		}

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }
	}

	/// <summary>The engine's frame loop: a frame is 1/60 s, and coroutines wait in scaled time.</summary>
	public static class Engine
	{
		public const float FrameTime = 1 / 60f;
		static double time;
		internal static readonly Dictionary<IEnumerator, double> routines = new Dictionary<IEnumerator, double> ();

		/// <summary>Start once before the first Update of each active object's enabled behaviour, then Update, then the coroutines due.</summary>
		public static void Frame ()
		{
			var behaviours = GameObject.scene.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf && b.enabled && !b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (var b in behaviours)
				if (b.gameObject.activeSelf && b.enabled)
					Call (b, "Update", null);
			time += Time.timeScale * FrameTime;
			foreach (var routine in routines.Keys.ToArray ())
				if (routines.TryGetValue (routine, out double due) && due <= time + 1e-6)
					Step (routine);
		}

		public static void Play (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
				Frame ();
		}

		/// <summary>Runs a coroutine up to its next yield, and sets when it goes on.</summary>
		internal static void Step (IEnumerator routine)
		{
			if (!routine.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			routines[routine] = time + (wait == null ? 0 : wait.seconds);
		}

		internal static void Call (object target, string method, object argument)
		{
			var found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke (target, BindingFlags.DoNotWrapExceptions, null, found.GetParameters ().Length == 0 ? null : new[] { argument }, null);
		}
	}
}
