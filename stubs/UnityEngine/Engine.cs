/*
 * Stand-in for the game engine (UnityEngine): the host's side (scene loading and the frame step)
 * and the engine's static services: time, screen, input, application, saved prefs, resources,
 * the log and raycasts. What a player would see or hear is printed, one line each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		// The host registers a function that builds each scene under the level's name.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Every line printed since the last Clear.
		public static List<string> printed = new List<string>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>(), routines = new List<Invocation>();
		internal static bool loading;
		internal static string levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Print(object line)
		{
			Console.WriteLine(line);
			printed.Add(line + "");
		}

		// Takes a built object out of the scene, to be copied by Instantiate.
		public static void Prefab(GameObject root)
		{
			foreach (GameObject o in Tree(root)) { o.prefab = true; objects.Remove(o); }
		}

		// Ends every object at once and resets time and input.
		public static void Clear()
		{
			foreach (GameObject o in objects.ToList()) End(o);
			destroyQueue.Clear();
			invokes.Clear();
			routines.Clear();
			printed.Clear();
			touching.Clear();
			levelToLoad = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.Feed(null);
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToList())
				foreach (GameObject o in Tree(child.gameObject)) yield return o;
		}

		internal static void Refresh(GameObject root)
		{
			foreach (GameObject o in Tree(root))
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) b.Refresh(false);
		}

		static void End(GameObject o)
		{
			if (o.destroyed) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>()) b.Refresh(true);
			foreach (Component c in o.components) c.destroyed = true;
			o.destroyed = true;
			objects.Remove(o);
		}

		static void EndTree(GameObject root)
		{
			foreach (GameObject o in Tree(root)) End(o);
		}

		// One frame of the given real seconds.
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Only what is enabled as the frame begins runs in it.
			var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
			foreach (MonoBehaviour b in behaviours)
				if (b.live && !b.started) { b.started = true; b.Call("Start"); }
			foreach (MonoBehaviour b in behaviours)
				if (b.live && b.started) b.Call("Update");

			foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) i.target.Call(i.method);
			}
			foreach (Invocation r in routines.ToList())
			{
				if (r.target.destroyed || !r.target.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.due <= Time.time && !Resume(r)) routines.Remove(r);
			}

			// Bodies move only by velocity, with no gravity or collision. In Unity a Rigidbody
			// falls under gravity by default and is stopped by colliders.
			foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
				if (!body.isKinematic) body.transform.position += body.velocity * Time.deltaTime;
			CheckTriggers();

			foreach (GameObject o in destroyQueue.ToList())
			{
				if (o.transform.parent != null) o.transform.SetParent(null);
				EndTree(o);
			}
			destroyQueue.Clear();
			Input.Feed(null);
			if (levelToLoad != null) Load();
		}

		internal static bool Resume(Invocation r)
		{
			try
			{
				if (!r.routine.MoveNext()) return false;
			}
			catch (Exception e) { Print("exception: " + e); return false; }
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void Load()
		{
			string name = levelToLoad;
			levelToLoad = null;
			foreach (GameObject root in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) EndTree(root);
			Application.loadedLevelName = name;
			Print("level: " + name);
			loading = true;
			try { scenes[name](); }
			finally { loading = false; }
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) Refresh(root);
		}

		internal static List<Collider> LiveColliders()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
		}

		static void CheckTriggers()
		{
			List<Collider> all = LiveColliders();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// A pair fires whenever either box is a trigger, with no Rigidbody needed,
					// unlike Unity, which also needs a Rigidbody on one of them. Only
					// OnTriggerEnter is sent, never OnTriggerStay or OnTriggerExit.
					if (!a.isTrigger && !b.isTrigger) continue;
					a.Bounds(out Vector3 amin, out Vector3 amax);
					b.Bounds(out Vector3 bmin, out Vector3 bmax);
					bool overlap = amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
					if (!overlap) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Call("OnTriggerEnter", a);
				}
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields here, where Unity's Screen.width and height are read-only.
		/// </summary>
		public static int width = 1024, height = 768;
		public static bool lockCursor;
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition, acceleration;
		static Vector3 lastMousePosition;
		static bool down, held, up;
		static KeyCode? key;

		// The host sets each frame's input: a key held for the frame and the touches. Touch 0
		// drives the mouse, as on a phone.
		public static void Feed(KeyCode? keyDown, params Touch[] frameTouches)
		{
			key = keyDown;
			touches = frameTouches;
			lastMousePosition = mousePosition;
			down = up = held = false;
			if (touches.Length == 0) return;
			mousePosition = touches[0].position;
			down = touches[0].phase == TouchPhase.Began;
			up = touches[0].phase == TouchPhase.Ended;
			// A new touch is no movement.
			if (down) lastMousePosition = mousePosition;
			held = !up;
		}

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// The button argument is ignored, so every button reads touch 0, unlike Unity, where each
		/// mouse button is tracked apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButton(int button) { return held; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static float GetAxis(string axis)
		{
			Vector3 moved = mousePosition - lastMousePosition;
			// Any axis name other than "Mouse X" reads the vertical mouse move, where Unity reads
			// the axis set up under that name.
			return (axis == "Mouse X" ? moved.x : moved.y) * 0.1f;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName;
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static float GetStreamProgressForLevel(string name) { return 1; }
		/// <summary>
		/// Prints the address instead of opening it, as Unity would.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open url: " + url); }
	}

	// Kept in a plain text file in the working directory, a "key=value" line each.
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			var prefs = new Dictionary<string, int>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
					prefs[line.Substring(0, line.LastIndexOf('='))] = int.Parse(line.Substring(line.LastIndexOf('=') + 1));
			return prefs;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Read().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll() { File.Delete(file); }
	}

	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string name) { return assets.TryGetValue(name, out Object o) ? o : null; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message); }
		public static void LogError(object message) { Engine.Print("error: " + message); }
		public static void LogWarning(object message) { Engine.Print("warning: " + message); }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		// The nearest enabled collider on an active object that the ray meets; one that holds the
		// origin is not met.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = Mathf.Infinity)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float nearest = maxDistance;
			foreach (Collider c in Engine.LiveColliders())
			{
				c.Bounds(out Vector3 min, out Vector3 max);
				float[] os = { origin.x, origin.y, origin.z }, vs = { d.x, d.y, d.z }, los = { min.x, min.y, min.z }, his = { max.x, max.y, max.z };
				float enter = 0, exit = float.PositiveInfinity;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					float o = os[axis], v = vs[axis], lo = los[axis], hi = his[axis];
					inside &= o >= lo && o <= hi;
					if (Math.Abs(v) < 1e-8f) { if (o < lo || o > hi) exit = -1; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter > nearest) continue;
				nearest = enter;
				hit.point = origin + d * enter;
				hit.collider = c;
			}
			return hit.collider != null;
		}
	}
}
