// Stand-in for the Unity player itself: the host API that the example and the tests use to do the engine's part —
// register scenes and prefabs, load a scene, step frames, press the mouse or a touch, set axes and keys.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> OpenedUrls = new List<string> ();
		public static readonly List<string> Log = new List<string> ();
		/// <summary>Exceptions the game's scripts threw inside engine messages (logged, as the engine does).</summary>
		public static readonly List<Exception> Exceptions = new List<Exception> ();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		static readonly List<Action> later = new List<Action> ();

		/// <summary>Runs the action at the start of the next stepped frame: how the library stand-ins answer later.</summary>
		internal static void Later (Action action) { later.Add (action); }

		internal static void RunLater () {
			Action[] now = later.ToArray ();
			later.Clear ();
			foreach (Action a in now) a ();
		}

		/// <summary>Destroys every object (kept ones too), empties scenes, prefabs and input; time starts at 0.</summary>
		public static void Reset () {
			Engine.Reset ();
			SceneLoader.scenes.Clear ();
			SceneLoader.current = null;
			SceneLoader.RunPending ();
			prefabs.Clear ();
			later.Clear ();
			Input.Reset ();
			Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1f;
			QuitRequested = false;
			OpenedUrls.Clear ();
			Log.Clear ();
			Exceptions.Clear ();
			Physics.Reset ();
		}

		/// <summary>Runs the code that creates objects as a scene holds them: their Awake and OnEnable come once all of it
		/// has run, as when the engine loads a scene whose fields are already set.</summary>
		public static void Build (Action build) {
			List<Component> outer = Engine.deferred;
			List<Component> list = new List<Component> ();
			Engine.deferred = list;
			try { if (build != null) build (); }
			finally { Engine.deferred = outer; }
			if (outer != null) outer.AddRange (list); else Engine.FlushDeferred (list);
		}

		public static void RegisterScene (string name, int buildIndex, Action build) {
			SceneLoader.scenes.RemoveAll (s => s.name == name || s.index == buildIndex);
			SceneLoader.scenes.Add (new SceneLoader.Scene { name = name, index = buildIndex, build = build });
		}
		public static void LoadScene (string name) { SceneLoader.Request (SceneLoader.ByName (name)); }

		public static void Step (int frames = 1, float deltaTime = 1f / 30f) {
			for (int i = 0; i < frames; i++) Engine.Frame (deltaTime);
		}
		/// <summary>Steps frames until the given seconds of game time have passed.</summary>
		public static void Wait (float seconds, float deltaTime = 1f / 30f) {
			Step (Math.Max (1, (int)Math.Ceiling (seconds / deltaTime - 1e-4)), deltaTime);
		}

		/// <summary>A prefab asset for Resources.Load: taken out of the scene (no messages, not found by Find).</summary>
		public static void RegisterPrefab (string resourcesPath, GameObject prefab) {
			prefab.isPrefab = true;
			prefabs [resourcesPath] = prefab;
		}

		public static void MouseDown (Vector2 screenPoint) { Input.Press (screenPoint); }
		public static void MouseUp () { Input.Release (); }
		public static void Touch (Vector2 screenPoint, TouchPhase phase) { Input.SetTouch (screenPoint, phase); }
		public static void EndTouch () { Input.touchList.Clear (); }
		public static void SetAxis (string name, float value) { Input.axes [name] = value; }
		public static void SetKey (KeyCode key, bool down) { Input.SetKey (key, down); }

		/// <summary>Presses the mouse at the centre of a GUITexture's or GUIText's screen rect, then releases it a frame later.</summary>
		public static void Click (GUIElement element) {
			Rect r = element.GetScreenRect ();
			MouseDown (r.center);
			Step ();
			MouseUp ();
		}
	}
}
