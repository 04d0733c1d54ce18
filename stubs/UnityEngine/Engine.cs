// Stand-in for the Unity engine: the frame loop and the engine's services, with the hooks that the host
// (the example, the tests) uses to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();
		internal static List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>> ();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static double time;
		static List<Routine> routines = new List<Routine> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		// One frame: Start once before a behaviour's first Update, then Update, coroutines and timed Destroys.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds;
			time += seconds;
			List<MonoBehaviour> live = scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				if (!Runs (b)) continue;
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in live)
				if (Runs (b)) Send (b, "Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!Runs (r.owner)) routines.Remove (r);
				else if (time >= r.resumeAt) Step (r);
			}
			foreach (var due in timedDestroys.Where (d => time >= d.Value - 1e-6).ToArray ()) {
				timedDestroys.Remove (due);
				DestroyNow (due.Key);
			}
		}

		public static void Hold (KeyCode key, bool held)
		{
			if (held) keys.Add (key);
			else keys.Remove (key);
		}

		// The prefab leaves the scene and is given to Resources.Load under that path.
		public static void RegisterPrefab (string path, GameObject prefab)
		{
			LeaveScene (prefab);
			prefabs [path] = prefab;
		}

		static void LeaveScene (GameObject go)
		{
			scene.Remove (go);
			foreach (Transform child in go.transform.children) LeaveScene (child.gameObject);
		}

		public static void Reset ()
		{
			scene.Clear ();
			prefabs.Clear ();
			timedDestroys.Clear ();
			routines.Clear ();
			keys.Clear ();
			time = 0;
			Application.loadedLevelName = Application.openedURL = null;
		}

		static bool Runs (MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		static void Step (Routine r)
		{
			if (!r.steps.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.resumeAt = time + (wait == null ? 1e-6 : wait.seconds - 1e-6);
		}

		// Calls a message such as Start, Update or OnTriggerEnter where the component has it.
		internal static object Send (Component c, string methodName, params object[] args)
		{
			MethodInfo method = c.GetType ().GetMethod (methodName, Members);
			if (method == null) return null;
			try {
				return method.Invoke (c, method.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		internal static void ActiveChanged (GameObject go, bool active)
		{
			foreach (Behaviour b in go.components.OfType<Behaviour> ().Where (b => b.enabled).ToArray ())
				Send (b, active ? "OnEnable" : "OnDisable");
			foreach (Transform child in go.transform.children.ToArray ())
				if (child.gameObject.activeSelf) ActiveChanged (child.gameObject, active);
		}

		internal static void DestroyNow (Object obj)
		{
			if (!obj) return;
			obj.destroyed = true;
			if (obj is GameObject go) {
				scene.Remove (go);
				go.components.ForEach (c => c.destroyed = true);
				foreach (Transform child in go.transform.children.ToArray ()) DestroyNow (child.gameObject);
				if (go.transform.parent) go.transform.parent.children.Remove (go.transform);
			} else if (obj is Component c) {
				c.gameObject.components.Remove (c);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { E, F }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.keys.Contains (key); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary while the process runs, unlike Unity, which also
		/// saves them to disk between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) { return ints.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// The last URL asked for.
		public static string openedURL { get; internal set; }

		/// <summary>
		/// Only records the URL, unlike Unity, which opens it in the browser.
		/// </summary>
		public static void OpenURL (string url) { openedURL = url; }
		/// <summary>
		/// Only records the name, unlike Unity, which loads that scene.
		/// </summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
	}

	public static class Resources
	{
		public static Object Load (string path) { return Engine.prefabs.TryGetValue (path, out GameObject prefab) ? prefab : null; }
		/// <summary>
		/// Does nothing here, unlike Unity, which frees assets no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets () { }
	}

	public static class Debug
	{
		/// <summary>
		/// Draws nothing, unlike Unity, which shows the line in the Scene view.
		/// </summary>
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				GameObject go = GameObject.FindWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false once a clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play (string animationName) { playing = animationName; }
		public bool IsPlaying (string animationName) { return playing == animationName; }
	}

	public class Renderer : Component { }

	public class LineRenderer : Renderer { }

	public class ParticleEmitter : Component { }

	public class Sprite : Object { }
}
