// Stand-in for the Unity engine's runtime services: Input, Screen, Application, scene loading, Debug, PlayerPrefs
// (kept in a file to the next run), Resources (host-registered prefabs, text files, blank placeholder art), SystemInfo.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public enum TouchPhase { Began, Stationary, Ended, Canceled }
	public struct Touch {
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}
	public enum KeyCode { Space = 32 }

	public static class Input {
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static readonly List<Touch> touchList = new List<Touch> ();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode> (), downNow = new HashSet<KeyCode> ();
		static bool mouseDown, mouseUp;

		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// Only button 0 is tracked; other buttons never report a press here.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray (); } }
		/// <summary>
		/// An axis never set reads 0 here, where Unity throws for an unknown axis.
		/// </summary>
		public static float GetAxis (string name) { float v; return axes.TryGetValue (name, out v) ? v : 0f; }
		public static bool GetKeyDown (KeyCode key) { return downNow.Contains (key); }
		/// <summary>
		/// A name that is no KeyCode gives false here, where Unity throws.
		/// </summary>
		public static bool GetKeyDown (string name) { KeyCode k; return Enum.TryParse (name, true, out k) && GetKeyDown (k); }

		internal static void Press (Vector2 p) { mousePosition = p; mouseDown = true; }
		internal static void Release () { mouseUp = true; }
		internal static void SetTouch (Vector2 p, TouchPhase phase) {
			touchList.Clear ();
			touchList.Add (new Touch { position = p, phase = phase });
		}
		internal static void SetKey (KeyCode key, bool down) {
			if (down && held.Add (key)) downNow.Add (key);
			if (!down) held.Remove (key);
		}
		internal static void EndFrame () {
			mouseDown = mouseUp = false;
			downNow.Clear ();
			for (int i = 0; i < touchList.Count; i++) {
				Touch t = touchList [i];
				if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled) { touchList.RemoveAt (i--); continue; }
				if (t.phase == TouchPhase.Began) t.phase = TouchPhase.Stationary;
				touchList [i] = t;
			}
		}
		internal static void Reset () {
			axes.Clear (); touchList.Clear (); held.Clear (); downNow.Clear ();
			mouseDown = mouseUp = false; mousePosition = Vector3.zero;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 1280 by 720, whatever the window, unlike Unity.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool lockCursor;
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum DeviceType { Handheld = 1, Desktop = 3 }
	public static class SystemInfo {
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	public static class Application {
		public static int loadedLevel { get { return SceneLoader.current == null ? -1 : SceneLoader.current.index; } }
		public static string loadedLevelName { get { return SceneLoader.current == null ? "" : SceneLoader.current.name; } }
		public static void LoadLevel (int index) { SceneLoader.Request (SceneLoader.ByIndex (index)); }
		public static void LoadLevel (string name) { SceneLoader.Request (SceneLoader.ByName (name)); }
		/// <summary>
		/// Only sets a flag for the host and logs; the process keeps running.
		/// </summary>
		public static void Quit () { Host.QuitRequested = true; Debug.Log ("Application.Quit"); }
		public static void OpenURL (string url) { Host.OpenedUrls.Add (url); Console.WriteLine ("OpenURL: " + url); }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string bundleIdentifier = "com.local.game";
	}

	public static class Debug {
		public static void Log (object message) { string s = "" + message; Host.Log.Add (s); Console.WriteLine (s); }
		/// <summary>
		/// Warnings and errors go to the same log as plain messages, with no severity.
		/// </summary>
		public static void LogWarning (object message) { Log (message); }
		public static void LogError (object message) { Log (message); }
		/// <summary>
		/// The draw calls do nothing here.
		/// </summary>
		public static void DrawLine (Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine (Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay (Vector3 a, Vector3 d) { }
		public static void DrawRay (Vector3 a, Vector3 d, Color c, float t) { }
	}

	/// <summary>Kept in a plain key/type/value file so values survive to the next run; UNITY_PREFS_FILE points it elsewhere.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values;
		static string path;
		public static string FilePath {
			get { return path ?? (path = Environment.GetEnvironmentVariable ("UNITY_PREFS_FILE") ?? Path.Combine (AppContext.BaseDirectory, "playerprefs.txt")); }
			set { Flush (); path = value; values = null; }
		}
		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object> ();
				if (File.Exists (FilePath))
					foreach (string line in File.ReadAllLines (FilePath)) {
						string[] p = line.Split (new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						string v = Uri.UnescapeDataString (p [2]);
						values [Uri.UnescapeDataString (p [0])] = p [1] == "i" ? (object)int.Parse (v) : p [1] == "f" ? (object)float.Parse (v, CultureInfo.InvariantCulture) : v;
					}
				return values;
			}
		}
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int def) { object v; return Values.TryGetValue (key, out v) && v is int ? (int)v : def; }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float def) { object v; return Values.TryGetValue (key, out v) && v is float ? (float)v : def; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string def) { object v; return Values.TryGetValue (key, out v) && v is string ? (string)v : def; }
		public static void SetInt (string key, int value) { Values [key] = value; Dirty (); }
		public static void SetFloat (string key, float value) { Values [key] = value; Dirty (); }
		public static void SetString (string key, string value) { Values [key] = value ?? ""; Dirty (); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { Values.Remove (key); Dirty (); }
		static bool dirty, hooked;
		static void Dirty () {
			dirty = true;
			if (!hooked) { hooked = true; AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush (); }
		}
		/// <summary>Written at the end of each frame, on Save and when the process ends.</summary>
		internal static void Flush () { if (dirty) Save (); }
		public static void Save () {
			dirty = false;
			File.WriteAllLines (FilePath, Values.Select (kv => Uri.EscapeDataString (kv.Key) + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t"
				+ Uri.EscapeDataString (Convert.ToString (kv.Value, CultureInfo.InvariantCulture))));
		}
	}

	public static class Resources {
		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static T Load<T> (string path) where T : Object { return Load (path, typeof (T)) as T; }
		public static Object Load (string path, Type type) {
			GameObject prefab;
			if (Host.prefabs.TryGetValue (path, out prefab) && prefab && type.IsAssignableFrom (typeof (GameObject))) return prefab;
			if (type == typeof (TextAsset) || type == typeof (Object)) {
				string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path) ?? "");
				string file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
				if (file != null) return new TextAsset (File.ReadAllText (file)) { name = Path.GetFileName (path) };
				if (type == typeof (TextAsset)) return null;
			}
			// A missing texture, sprite, audio clip or material still comes back as a blank object
			// named after the path, where Unity returns null.
			if (type == typeof (Texture2D) || type == typeof (Texture)) return new Texture2D (1, 1) { name = Path.GetFileName (path) };
			if (type == typeof (Sprite)) return new Sprite { name = Path.GetFileName (path) };
			if (type == typeof (AudioClip)) return new AudioClip { name = Path.GetFileName (path) };
			if (type == typeof (Material)) return new Material ((Shader)null) { name = Path.GetFileName (path) };
			return null;
		}
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
	}
	public class AsyncOperation : YieldInstruction { }

	public class TextAsset : Object {
		readonly string content;
		public TextAsset (string text) { content = text; }
		public string text { get { return content; } }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string name) { Application.LoadLevel (name); }
	}
}
