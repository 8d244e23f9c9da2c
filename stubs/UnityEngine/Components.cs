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
		public Rect GetScreenRect (Camera camera) { return GetScreenRect (); }
		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
		public bool HitTest (Vector3 screenPosition, Camera camera) { return HitTest (screenPosition); }
	}
	public sealed class GUITexture : GUIElement {
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public RectOffset border = new RectOffset ();
	}
	public sealed class GUIText : GUIElement {
		public string text = "";
		public Color color = Color.white;
		public Material material = new Material ((Shader)null);
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public Vector2 pixelOffset;
		public float lineSpacing = 1f;
		public bool richText = true;
		public override Rect GetScreenRect () {
			Vector3 p = transform.position;
			int size = fontSize > 0 ? fontSize : 16;
			int longest = 0;
			foreach (string l in (text ?? "").Split ('\n')) longest = Math.Max (longest, l.Length);
			float w = longest * size * 0.5f, h = (text ?? "").Split ('\n').Length * size;
			return new Rect (p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y - h, w, h);
		}
	}
	public class RectOffset { public int left, right, top, bottom; }
	public class Font : Object { }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class Texture : Object {
		public int width { get; protected set; }
		public int height { get; protected set; }
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	/// <summary>A blank placeholder: no image data, just its size and the pixels set on it.</summary>
	public sealed class Texture2D : Texture {
		Color[] pixels;
		public Texture2D (int width, int height) { this.width = width; this.height = height; pixels = new Color [Math.Max (1, width * height)]; }
		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this (width, height) { }
		public void SetPixel (int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels [y * width + x] = c; }
		public Color GetPixel (int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels [y * width + x] : Color.clear; }
		public void SetPixels (Color[] colors) { Array.Copy (colors, pixels, Math.Min (colors.Length, pixels.Length)); }
		public Color[] GetPixels () { return (Color[])pixels.Clone (); }
		public void SetPixels (int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) if (j * blockWidth + i < colors.Length) SetPixel (x + i, y + j, colors [j * blockWidth + i]);
		}
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }
	}
	public sealed class Sprite : Object { }
	public sealed class AudioClip : Object { public float length; }
	public class Shader : Object { public static Shader Find (string name) { return new Shader { name = name }; } }
	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;
		public Shader shader;
		public Material (Shader shader) { this.shader = shader; }
		public Material (Material source) { color = source.color; mainTexture = source.mainTexture; shader = source.shader; }
		public void SetColor (string property, Color c) { if (property == "_Color") color = c; }
		public Color GetColor (string property) { return color; }
		public void SetTexture (string property, Texture t) { mainTexture = t; }
		public void SetFloat (string property, float v) { }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mat = new Material ((Shader)null);
		public Material material { get { return mat; } set { mat = value; } }
		public Material sharedMaterial { get { return mat; } set { mat = value; } }
		public Material[] materials { get { return new[] { mat }; } set { if (value != null && value.Length > 0) mat = value [0]; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public Bounds bounds { get { return new Bounds (transform.position, transform.lossyScale); } }
		public bool isVisible { get { return enabled; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }
	public class LineRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public sealed class Mesh : Object {
		public Vector3[] vertices = new Vector3 [0];
		public int[] triangles = new int [0];
		public Vector2[] uv = new Vector2 [0];
		public Bounds bounds;
		public void RecalculateNormals () { }
		public void RecalculateBounds () { }
		public void CombineMeshes (CombineInstance[] combine) { }
	}
	public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; }
	public struct Matrix4x4 { }
	/// <summary>The immediate-mode GUI draws nothing here; its tint is held.</summary>
	public static class GUI { public static Color color = Color.white; }
	public sealed class WWW {
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}
	public sealed class MeshFilter : Component { public Mesh mesh = new Mesh (); public Mesh sharedMesh { get { return mesh; } set { mesh = value; } } }
	public sealed class TextMesh : Component { public string text = ""; public Color color = Color.white; }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public sealed class Camera : Behaviour {
		public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth, orthographicSize = 5f;
		public bool orthographic;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public int cullingMask = -1;
		public Rect rect = new Rect (0, 0, 1, 1);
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
		public Vector3 WorldToViewportPoint (Vector3 w) {
			Vector3 l = Quaternion.Inverse (transform.rotation) * (w - transform.position);
			float t = Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad);
			if (l.z == 0) return new Vector3 (0.5f, 0.5f, 0);
			return new Vector3 (l.x / (l.z * t * aspect) * 0.5f + 0.5f, l.y / (l.z * t) * 0.5f + 0.5f, l.z);
		}
		public Vector3 WorldToScreenPoint (Vector3 w) {
			Vector3 v = WorldToViewportPoint (w);
			return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z);
		}
		public void Render () { }
		public void CopyFrom (Camera other) {
			fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
			transform.position = other.transform.position; transform.rotation = other.transform.rotation;
		}
	}
	public sealed class RenderTexture : Texture {
		public RenderTexture (int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active;
	}
	public sealed class Light : Behaviour { public float intensity = 1f, range = 10f; public Color color = Color.white; }
	public sealed class Skybox : Behaviour { public Material material; }
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
	public static class RenderSettings {
		public static bool fog;
		public static Color fogColor = Color.gray;
		public static float fogStartDistance, fogEndDistance = 300f, fogDensity = 0.01f;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Color ambientLight = Color.black;
		public static Material skybox;
	}
	public static class QualitySettings {
		static int level = 3;
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index) { level = index; }
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }
		public static int antiAliasing, vSyncCount, pixelLightCount;
		public static float shadowDistance = 150f, lodBias = 1f;
	}
	/// <summary>Remote settings hold what the host gives them; Updated is raised when the host sends them.</summary>
	public static class RemoteSettings {
		public delegate void UpdatedEventHandler ();
		public static event UpdatedEventHandler Updated;
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string def) { object v; return values.TryGetValue (key, out v) ? "" + v : def; }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int def) { object v; return values.TryGetValue (key, out v) ? Convert.ToInt32 (v) : def; }
		public static bool GetBool (string key) { object v; return values.TryGetValue (key, out v) && Convert.ToBoolean (v); }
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
		public float volume = 1f, pitch = 1f, time;
		public bool loop, mute, playOnAwake = true;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = clip != null; }
		public void Stop () { isPlaying = false; }
		public void Pause () { isPlaying = false; }
		public void PlayOneShot (AudioClip c) { }
		public void PlayOneShot (AudioClip c, float volumeScale) { }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position, float volume) { }
	}
	public sealed class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 5 }
	public sealed class AnimationState { public float speed = 1f, time, length = 1f, weight, normalizedTime; public WrapMode wrapMode; public string name; public int layer; public bool enabled; }
	public sealed class AnimationClip : Object { public float length = 1f; }
	public sealed class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		public string playing { get; private set; }
		public bool isPlaying { get { return playing != null; } }
		public AnimationState this [string name] {
			get { AnimationState s; if (!states.TryGetValue (name, out s)) states [name] = s = new AnimationState { name = name }; return s; }
		}
		public bool Play () { return true; }
		public bool Play (string name) { playing = name; return true; }
		public bool Play (string name, PlayMode mode) { return Play (name); }
		public void CrossFade (string name) { playing = name; }
		public void CrossFade (string name, float fade) { playing = name; }
		public void CrossFade (string name, float fade, PlayMode mode) { playing = name; }
		public AnimationState PlayQueued (string name) { playing = name; return this [name]; }
		public AnimationState CrossFadeQueued (string name) { playing = name; return this [name]; }
		public void Blend (string name) { }
		public void Blend (string name, float weight) { }
		public void Stop () { playing = null; }
		public void Stop (string name) { if (playing == name) playing = null; }
		public bool IsPlaying (string name) { return playing == name; }
		public void Rewind () { }
		public void Sample () { }
	}
	public sealed class Avatar : Object { }
	public sealed class RuntimeAnimatorController : Object { }
	public class Animator : Behaviour {
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public float speed = 1f;
		public bool applyRootMotion;
		public Avatar avatar;
		public RuntimeAnimatorController runtimeAnimatorController;
		public Vector3 deltaPosition { get { return Vector3.zero; } }
		public void SetFloat (string name, float v) { parameters [name] = v; }
		public void SetFloat (string name, float v, float dampTime, float deltaTime) { parameters [name] = v; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) && v is float ? (float)v : 0f; }
		public void SetBool (string name, bool v) { parameters [name] = v; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
		public void SetInteger (string name, int v) { parameters [name] = v; }
		public int GetInteger (string name) { object v; return parameters.TryGetValue (name, out v) && v is int ? (int)v : 0; }
		public void SetTrigger (string name) { parameters [name] = true; }
		public void ResetTrigger (string name) { parameters.Remove (name); }
		public void Play (string state) { parameters ["@state"] = state; }
		public void CrossFade (string state, float t) { Play (state); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) { return new AnimatorStateInfo (); }
	}
	public struct AnimatorStateInfo {
		public float normalizedTime { get { return 0f; } }
		public bool IsName (string name) { return false; }
	}

	public sealed class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public bool loop, playOnAwake = true;
		public float duration = 1f, startLifetime = 1f, startSpeed = 1f, startSize = 1f, emissionRate = 10f;
		public Color startColor = Color.white;
		public bool enableEmission = true;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Emit (int count) { }
		public void Clear () { }
	}
	public sealed class ParticleEmitter : Component { public bool emit; }
}
