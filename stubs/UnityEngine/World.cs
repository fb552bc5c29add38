// Stand-in for the Unity engine's player loop and application services: the lifecycle called by
// reflection in creation order (Awake, Start, FixedUpdate every 0.02 s, Update and LateUpdate at 60
// frames a second, OnTriggerEnter, OnApplicationQuit), Invoke, coroutines, Destroy and scene loads at
// the end of the frame, Time, Debug, Application and PlayerPrefs. Host is what the program that runs
// the game calls: frames, scene loads, prefabs, and the input a player would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		internal static readonly List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static bool building;
		internal static int pendingLevel = -1, frame, fixedSteps;

		internal static void Register (GameObject go)
		{
			go.inScene = !Host.prefab;
			if (go.inScene)
				objects.Add (go);
		}

		// Awake once for each script of an active object in the scene, children included.
		internal static void Wake (GameObject go)
		{
			if (building || !go.inScene || !go.activeInHierarchy)
				return;
			foreach (var c in go.components.ToArray ())
				if (!c.awoken) {
					c.awoken = true;
					Call (c, "Awake", null);
				}
			for (int i = 0; i < go.transform.childCount; i++)
				Wake (go.transform.GetChild (i).gameObject);
		}

		// Copies the hierarchy; references that point inside the original point at the copy's parts.
		internal static GameObject Clone (GameObject original)
		{
			var map = new Dictionary<object, object> ();
			bool was = building;
			building = true;
			GameObject copy = Copy (original, null, map);
			building = was;
			copy.name = original.name + "(Clone)";
			foreach (var part in map.Values.OfType<Component> ())
				for (Type t = part.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (part) is object v && map.TryGetValue (v, out var mapped))
							f.SetValue (part, mapped);
			Wake (copy);
			return copy;
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var go = new GameObject (source.name) { tag = source.tag, active = source.active };
			map [source] = go;
			map [source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.CopyLocal (source.transform);
			foreach (var c in source.components)
				if (!(c is Transform)) {
					var part = (Component)typeof (object).GetMethod ("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (c, null);
					part.gameObject = go;
					part.awoken = part.started = false;
					go.components.Add (part);
					map [c] = part;
				}
			for (int i = 0; i < source.transform.childCount; i++)
				Copy (source.transform.GetChild (i).gameObject, go.transform, map);
			return go;
		}

		internal static object Call (Component c, string name, object arg)
		{
			var key = (c.GetType (), name);
			if (!methods.TryGetValue (key, out var m))
				methods [key] = m = c is MonoBehaviour ? key.Item1.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (m == null)
				return null;
			var ps = m.GetParameters ();
			try {
				if (ps.Length == 0)
					return m.Invoke (c, null);
				Type p = ps [0].ParameterType;
				return m.Invoke (c, new [] { arg is IConvertible && !p.IsInstanceOfType (arg) ? Convert.ChangeType (arg, p, CultureInfo.InvariantCulture) : arg });
			} catch (Exception e) {
				Report (e.InnerException ?? e);
				return null;
			}
		}

		// A script's exception is logged and the game goes on, as in the engine.
		internal static void Report (Exception e) => Debug.Log (e.GetType ().Name + ": " + e.Message);

		static bool Live (Component c) => !c.destroyed && (!(c is Behaviour b) || b.enabled) && c.gameObject.activeInHierarchy;

		internal static IEnumerable<T> Each<T> () where T : Component
		{
			for (int i = 0; i < objects.Count; i++)
				foreach (var c in objects [i].components.ToArray ())
					if (c is T t && Live (c))
						yield return t;
		}

		// Start runs once, before a script's first update, for every enabled script that is due.
		internal static void StartPending ()
		{
			foreach (var c in Each<MonoBehaviour> ())
				if (c.awoken && !c.started) {
					c.started = true;
					Call (c, "Start", null);
				}
		}

		static void Pass (string method)
		{
			foreach (var c in Each<MonoBehaviour> ().ToList ())
				if (c.started && Live (c))
					Call (c, method, null);
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			try {
				if (routine == null || !routine.MoveNext ())
					return;
			} catch (Exception e) {
				Report (e);
				return;
			}
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add ((owner, routine, Time.time + Math.Max (wait, 0.001f)));
		}

		internal static void Frame ()
		{
			StartPending ();
			frame++;
			Time.time = frame / 60f;
			while ((fixedSteps + 1) * 0.02 <= frame / 60.0 + 1e-9) {
				fixedSteps++;
				Time.deltaTime = 0.02f;
				Pass ("FixedUpdate");
				Physics.Step ();
			}
			Time.deltaTime = 1 / 60f;
			Pass ("Update");
			foreach (var i in TakeDue (invokes, i => i.at))
				if (i.target)
					Call (i.target, i.method, null);
			foreach (var r in TakeDue (routines, r => r.at))
				if (r.owner)
					Resume (r.owner, r.routine);
			Pass ("LateUpdate");
			EndFrame ();
		}

		static List<T> TakeDue<T> (List<T> waiting, Func<T, float> at)
		{
			var due = waiting.FindAll (w => at (w) <= Time.time);
			waiting.RemoveAll (w => at (w) <= Time.time);
			return due;
		}

		internal static void EndFrame ()
		{
			foreach (var o in doomed)
				if (o is GameObject go) {
					go.transform.parent = null;
					Kill (go);
				} else {
					o.destroyed = true;
					((Component)o).gameObject.components.Remove ((Component)o);
				}
			doomed.Clear ();
			objects.RemoveAll (g => g.destroyed);
			int level = pendingLevel;
			pendingLevel = -1;
			if (level >= 0 && level < SceneManager.scenes.Count)
				Load (level);
		}

		static void Kill (GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach (c => c.destroyed = true);
			for (int i = 0; i < go.transform.childCount; i++)
				Kill (go.transform.GetChild (i).gameObject);
		}

		// Every object but those kept by DontDestroyOnLoad goes; the scene is built, then woken.
		static void Load (int level)
		{
			objects.FindAll (g => g.transform.parent == null && !g.persistent).ForEach (Kill);
			objects.RemoveAll (g => g.destroyed);
			Application.loadedLevel = level;
			building = true;
			try {
				SceneManager.scenes [level].build ();
			} finally {
				building = false;
			}
			Console.WriteLine ($"[scene {level} {SceneManager.scenes [level].name} loaded]");
			foreach (var go in objects.ToArray ())
				if (go.transform.parent == null)
					Wake (go);
		}

		internal static void Reset ()
		{
			objects.ForEach (Kill);
			objects.Clear ();
			doomed.Clear ();
			invokes.Clear ();
			routines.Clear ();
			Physics.touching.Clear ();
			pendingLevel = -1;
			frame = fixedSteps = 0;
			Time.time = 0;
		}
	}

	public static class Host
	{
		internal static bool prefab;

		public static bool quit { get; internal set; }

		// Clears the world and points the data folder at the given path.
		public static void Reset (string dataPath)
		{
			World.Reset ();
			Application.persistentDataPath = dataPath;
			quit = false;
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds * 60); i > 0 && !quit; i--)
				World.Frame ();
		}

		public static void Load (int level)
		{
			Application.LoadLevel (level);
			World.EndFrame ();
		}

		// Objects made inside build are kept out of the scene, as a prefab asset is.
		public static GameObject Prefab (Func<GameObject> build)
		{
			prefab = true;
			try {
				return build ();
			} finally {
				prefab = false;
			}
		}

		// An active object of that name first, else an inactive one; "Parent/Child" is the child of
		// that name under an object of the parent's name.
		public static GameObject Find (string name)
		{
			int slash = name.IndexOf ('/');
			if (slash > 0) {
				string parent = name.Remove (slash), child = name.Substring (slash + 1);
				return World.objects.Find (g => g.name == child && g.transform.parent?.gameObject.name == parent);
			}
			return World.objects.Find (g => g.name == name && g.activeInHierarchy) ?? World.objects.Find (g => g.name == name);
		}

		public static IEnumerable<T> Each<T> () where T : Component => World.Each<T> ();

		// Input reaches the scripts after the frame's Start calls, as the event system's does.
		public static void Act (string name, Action<GameObject> act)
		{
			World.StartPending ();
			GameObject go = Find (name);
			if (go == null) {
				Debug.Log ("No object " + name);
				return;
			}
			try {
				act (go);
			} catch (Exception e) {
				World.Report (e);
			}
		}

		public static void Send (string name, string method, object arg = null) => Act (name, go => go.SendMessage (method, arg));

		public static void Click (string name) => Act (name, go => go.GetComponent<UI.Button> ().onClick.Invoke ());

		public static void Press (string name) => Act (name, go => go.components.OfType<IPointerDownHandler> ().ToList ().ForEach (h => h.OnPointerDown (new PointerEventData ())));

		public static void Release (string name) => Act (name, go => go.components.OfType<IPointerUpHandler> ().ToList ().ForEach (h => h.OnPointerUp (new PointerEventData ())));
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; } = 1 / 60f;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Application
	{
		// The host or a test sets the folder; the game keeps its saves there.
		public static string persistentDataPath = "data";
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) => World.pendingLevel = index;

		public static void LoadLevel (string name) => LoadLevel (SceneManager.scenes.FindIndex (s => s.name == name));

		public static void Quit ()
		{
			foreach (var c in World.objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ())
				World.Call (c, "OnApplicationQuit", null);
			Host.quit = true;
		}
	}

	// Kept in PlayerPrefs.txt in the data folder, written on every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();
		static string loadedFrom;

		static string FilePath => Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt");

		static Dictionary<string, object> Values {
			get {
				if (loadedFrom != FilePath) {
					loadedFrom = FilePath;
					values = new Dictionary<string, object> ();
					if (File.Exists (FilePath))
						foreach (var parts in File.ReadAllLines (FilePath).Select (l => l.Split ('\t', 3)))
							values [parts [0]] = parts [1] == "i" ? int.Parse (parts [2]) : parts [1] == "f" ? float.Parse (parts [2], CultureInfo.InvariantCulture) : parts [2];
				}
				return values;
			}
		}

		static void Set (string key, object value)
		{
			Values [key] = value;
			Save ();
		}

		static void Save ()
		{
			Directory.CreateDirectory (Application.persistentDataPath);
			File.WriteAllLines (FilePath, Values.Select (p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		public static float GetFloat (string key, float defaultValue = 0) => Values.TryGetValue (key, out var v) && v is float f ? f : defaultValue;
		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public static string GetString (string key, string defaultValue = "") => Values.TryGetValue (key, out var v) && v is string s ? s : defaultValue;
		public static void SetFloat (string key, float value) => Set (key, value);
		public static void SetInt (string key, int value) => Set (key, value);
		public static void SetString (string key, string value) => Set (key, value);

		public static void DeleteKey (string key)
		{
			if (Values.Remove (key))
				Save ();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	// The scenes of the build, in order; the game's scene builder adds them.
	public static class SceneManager
	{
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();

		public static int sceneCountInBuildSettings => scenes.Count;

		public static void AddScene (string name, Action build) => scenes.Add ((name, build));
	}
}
