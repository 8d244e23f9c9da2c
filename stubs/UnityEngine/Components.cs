// Stand-in for the Unity engine's legacy GUI (GUITexture/GUIText with their screen rects and hit tests), art and
// sound assets, and the render, audio and animation components: they hold their values and do nothing more.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class GUIElement : Behaviour {
		public Rect pixelInset;
		/// <summary>The legacy rule: centred on transform.position (viewport), sized by localScale (viewport), then
		/// moved and grown by pixelInset in pixels.</summary>
		public virtual Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect (p.x * w - s.x * w * 0.5f + pixelInset.x, p.y * h - s.y * h * 0.5f + pixelInset.y, s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}
	public sealed class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
	}
	public sealed class GUIText : GUIElement {
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;
		public override Rect GetScreenRect () {
			Vector3 p = transform.position;
			int size = fontSize > 0 ? fontSize : 16;
			int longest = 0;
			foreach (string l in (text ?? "").Split ('\n')) longest = Math.Max (longest, l.Length);
			// Size is estimated as half the font size per character of the longest line and one
			// font size per line, unlike Unity, which measures the font's glyphs.
			float w = longest * size * 0.5f, h = (text ?? "").Split ('\n').Length * size;
			return new Rect (p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y - h, w, h);
		}
	}

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
	}
	public enum TextureFormat { ARGB32 = 5 }
	/// <summary>A blank placeholder: no image data, just its size and the pixels set on it.</summary>
	public sealed class Texture2D : Texture {
		Color[] pixels;
		public Texture2D (int width, int height) { this.width = width; this.height = height; pixels = new Color [Math.Max (1, width * height)]; }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) { }
		public void SetPixel (int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels [y * width + x] = c; }
		public Color[] GetPixels () { return (Color[])pixels.Clone (); }
		public void SetPixels (int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) if (j * blockWidth + i < colors.Length) SetPixel (x + i, y + j, colors [j * blockWidth + i]);
		}
		/// <summary>
		/// Copies nothing, unlike Unity, which reads pixels from the screen into the texture.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }
	}
	public sealed class Sprite : Object { }
	public sealed class AudioClip : Object { }
	public class Shader : Object { }
	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material (Shader shader) { this.shader = shader; }
		public Material (Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mat = new Material ((Shader)null);
		public Material material { get { return mat; } set { mat = value; } }
		/// <summary>
		/// Centred on the position and sized by the lossy scale, unlike Unity, which gives the
		/// world bounds of the rendered mesh.
		/// </summary>
		public Bounds bounds { get { return new Bounds (transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public sealed class Mesh : Object {
		public Vector2[] uv = new Vector2 [0];
		public Bounds bounds;
		/// <summary>
		/// Combines nothing: the mesh stays as it was, unlike Unity.
		/// </summary>
		public void CombineMeshes (CombineInstance[] combine) { }
	}
	public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; }
	public struct Matrix4x4 { }
	/// <summary>The immediate-mode GUI draws nothing here; its tint is held.</summary>
	public static class GUI { public static Color color = Color.white; }
	public sealed class WWW {
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}
	public sealed class MeshFilter : Component { public Mesh mesh = new Mesh (); }
	public sealed class TextMesh : Component { }

	public sealed class Camera : Behaviour {
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
		public RenderTexture targetTexture;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public static Camera main {
			get { foreach (GameObject go in GameObject.FindGameObjectsWithTag ("MainCamera")) { Camera c = go.GetComponent<Camera> (); if (c != null && c.enabled) return c; } return null; }
		}
		public Ray ViewportPointToRay (Vector3 p) {
			float t = Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 d = new Vector3 ((p.x * 2 - 1) * t * aspect, (p.y * 2 - 1) * t, 1f);
			return new Ray (transform.position, transform.rotation * d);
		}
		public Ray ScreenPointToRay (Vector3 p) { return ViewportPointToRay (new Vector3 (p.x / Screen.width, p.y / Screen.height, 0)); }
		public void Render () { }
		public void CopyFrom (Camera other) {
			fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
			transform.position = other.transform.position; transform.rotation = other.transform.rotation;
		}
	}
	public sealed class RenderTexture : Texture {
		public static RenderTexture active;
	}
	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogStartDistance, fogEndDistance = 300f;
		public static Color ambientLight = Color.black;
	}
	public static class QualitySettings {
		static int level = 3;
		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index) { level = index; }
	}
	/// <summary>Remote settings hold what the host gives them; Updated is raised when the host sends them.</summary>
	public static class RemoteSettings {
		public delegate void UpdatedEventHandler ();
		public static event UpdatedEventHandler Updated;
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string def) { object v; return values.TryGetValue (key, out v) ? "" + v : def; }
		/// <summary>
		/// Only raises Updated, unlike Unity, which fetches the settings from its server first.
		/// </summary>
		public static void ForceUpdate () { if (Updated != null) Updated (); }
		/// <summary>Host side: the remote values arrive.</summary>
		public static void Arrive (IDictionary<string, object> remote) {
			values.Clear ();
			foreach (var kv in remote) values [kv.Key] = kv.Value;
			ForceUpdate ();
		}
	}

	public sealed class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = clip != null; }
		/// <summary>
		/// Plays nothing, unlike Unity, which creates a temporary object to play the clip there.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position, float volume) { }
	}
	public sealed class AudioListener : Behaviour {
		public static bool pause;
	}

	public sealed class Animation : Behaviour {
		public string playing { get; private set; }
		/// <summary>
		/// Reports success for any name, unlike Unity, which returns false when no clip of that
		/// name exists.
		/// </summary>
		public bool Play (string name) { playing = name; return true; }
		public void CrossFade (string name, float fade) { playing = name; }
	}
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void SetFloat (string name, float v) { parameters [name] = v; }
		/// <summary>
		/// Sets the value at once, ignoring the damping Unity applies over time.
		/// </summary>
		public void SetFloat (string name, float v, float dampTime, float deltaTime) { parameters [name] = v; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) && v is float ? (float)v : 0f; }
		public void SetBool (string name, bool v) { parameters [name] = v; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
		public void SetTrigger (string name) { parameters [name] = true; }
	}

	public sealed class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}
}
