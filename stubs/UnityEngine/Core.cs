// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform), its message and frame loop, coroutines, scenes and Time. Plain: it runs the game's scripts
// on .NET, frame by frame as the host (the example or a test, through Host) steps them; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Runs game scripts on plain .NET as a simulated engine. GameObjects register with Engine,
	/// which uses reflection to send lifecycle messages such as Awake, OnEnable, Start, the update
	/// calls, OnDisable and OnDestroy. It also steps coroutines and carries out scheduled destroys
	/// at the end of each Frame call the host makes. Activation and enabled changes funnel into
	/// ActivationChanged and EnabledChanged, which track per-component awoken, started and
	/// enableSent flags so each message fires once per transition. Instantiate copies a hierarchy,
	/// remaps references inside it, then wakes the copies, or queues them in Engine.deferred when
	/// that list is set. SceneLoader destroys every root not kept on load and rebuilds through
	/// Host, holding loads asked for mid-frame until the frame ends.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		internal bool destroyed;
		string objName;
		static int nextId;
		readonly int id = ++nextId;

		public virtual string name { get { return objName; } set { objName = value; } }
		public override string ToString () { return name; }
		public override bool Equals (object o) { return (o == null || o is Object) && this == (Object)o; }
		public override int GetHashCode () { return id; }

		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { if (!IsNull (obj)) Engine.ScheduleDestroy (obj, Time.time + t); }
		public static void DontDestroyOnLoad (Object obj) {
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate (Object original) {
			if (IsNull (original)) throw new ArgumentException ("The Object you want to instantiate is null.");
			Engine.CloneMap m;
			if (original is GameObject) return Engine.Clone ((GameObject)original, out m);
			if (original is Component) {
				Engine.Clone (((Component)original).gameObject, out m);
				return m.Counterpart ((Component)original);
			}
			return (Object)original.MemberwiseClone ();
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Object o = Instantiate (original);
			Transform t = o is GameObject ? ((GameObject)o).transform : o is Component ? ((Component)o).transform : null;
			// Position and rotation are applied only after Instantiate has already woken the copy,
			// so its Awake and OnEnable see the original's transform; Unity sets them before Awake
			// runs.
			if (t != null) { t.position = position; t.rotation = rotation; }
			return o;
		}
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			return (T)Instantiate ((Object)original, position, rotation);
		}

		internal Object CloneShallow () { return (Object)MemberwiseClone (); }

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType (type).FirstOrDefault (); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object> ();
			foreach (GameObject go in Engine.Live ()) {
				if (!go.activeInHierarchy) continue;
				if (type.IsAssignableFrom (typeof (GameObject))) found.Add (go);
				foreach (Component c in go.components) if (type.IsInstanceOfType (c)) found.Add (c);
			}
			return found.ToArray ();
		}
		public static T[] FindObjectsOfType<T> () where T : Object { return FindObjectsOfType (typeof (T)).Cast<T> ().ToArray (); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true;
		internal bool keepOnLoad;
		internal bool isPrefab;
		public string tag = "Untagged";
		public int layer;
		public bool isStatic;

		public GameObject (string name) : this (name, true) { }
		internal GameObject (string name, bool register) {
			this.name = name;
			Transform t = new Transform ();
			t.go = this;
			components.Add (t);
			if (register) Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get {
				if (destroyed || !selfActive) return false;
				Transform p = transform.parent;
				return p == null ? !isPrefab : p.gameObject.activeInHierarchy;
			}
		}
		public void SetActive (bool value) {
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (was != activeInHierarchy) Engine.ActivationChanged (this, activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.go = this;
			if (c is Transform) {
				// A RectTransform takes the place of the plain Transform, as uGUI objects have one instead.
				Transform old = transform, t = (Transform)c;
				t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
				if (old.parentT != null) { t.parentT = old.parentT; old.parentT.children [old.parentT.children.IndexOf (old)] = t; }
				foreach (Transform ch in old.children) { ch.parentT = t; t.children.Add (ch); }
				components [0] = t;
				return t;
			}
			components.Add (c);
			foreach (RequireComponent rc in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (rc.m_Type0) == null) AddComponent (rc.m_Type0);
			Engine.Added (c);
			return c;
		}

		public Component GetComponent (Type type) {
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component[] GetComponents (Type type) { return components.Where (c => !c.destroyed && type.IsInstanceOfType (c)).ToArray (); }
		public T[] GetComponents<T> () { return GetComponents (typeof (T)).Cast<T> ().ToArray (); }
		public Component GetComponentInChildren (Type type) { return GetComponentInChildren (type, false); }
		public Component GetComponentInChildren (Type type, bool includeInactive) {
			return GetComponentsInChildren (type, includeInactive).FirstOrDefault ();
		}
		public T GetComponentInChildren<T> () { return (T)(object)GetComponentInChildren (typeof (T)); }
		public T GetComponentInChildren<T> (bool includeInactive) { return (T)(object)GetComponentInChildren (typeof (T), includeInactive); }
		public Component[] GetComponentsInChildren (Type type, bool includeInactive) {
			List<Component> list = new List<Component> ();
			Collect (this, type, includeInactive, list);
			return list.ToArray ();
		}
		static void Collect (GameObject go, Type type, bool includeInactive, List<Component> list) {
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange (go.GetComponents (type));
			foreach (Transform ch in go.transform.children.ToArray ()) Collect (ch.gameObject, type, includeInactive, list);
		}
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return GetComponentsInChildren (typeof (T), includeInactive).Cast<T> ().ToArray (); }
		public Component GetComponentInParent (Type type) {
			// GameObjects on the way up are searched even when inactive; Unity's
			// GetComponentInParent skips components on inactive GameObjects unless includeInactive
			// is true.
			for (Transform t = transform; t != null; t = t.parent) {
				Component c = t.gameObject.GetComponent (type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T> () { return (T)(object)GetComponentInParent (typeof (T)); }

		public static GameObject Find (string name) {
			if (name.Contains ("/")) {
				string[] parts = name.TrimStart ('/').Split (new[] { '/' }, 2);
				foreach (GameObject go in Engine.Live ())
					if (go.transform.parent == null && go.name == parts [0] && go.activeInHierarchy) {
						Transform t = go.transform.Find (parts [1]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Engine.Live ()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
		/// <summary>
		/// Any tag string is accepted here and simply matches nothing if unused; Unity throws a
		/// UnityException when the tag is not defined in the project's tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live ().Where (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		public void BroadcastMessage (string method) { BroadcastMessage (method, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage (string method, SendMessageOptions options) { BroadcastMessage (method, null, options); }
		public void BroadcastMessage (string method, object value, SendMessageOptions options) {
			bool any = false;
			foreach (GameObject go in Tree (this)) any |= Engine.Send (go, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError ("BroadcastMessage " + method + " has no receiver!");
		}
		public void SendMessageUpwards (string method, object value, SendMessageOptions options) {
			bool any = false;
			for (Transform t = transform; t != null; t = t.parent) any |= Engine.Send (t.gameObject, method, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError ("SendMessageUpwards " + method + " has no receiver!");
		}

		internal static IEnumerable<GameObject> Tree (GameObject root) {
			yield return root;
			foreach (Transform ch in root.transform.children.ToArray ())
				foreach (GameObject g in Tree (ch.gameObject)) yield return g;
		}
	}

	public class Component : Object {
		internal GameObject go;
		internal bool awoken, started, enableSent;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public T[] GetComponents<T> () { return go.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }
		public T GetComponentInParent<T> () { return go.GetComponentInParent<T> (); }
		public void BroadcastMessage (string method, SendMessageOptions options) { go.BroadcastMessage (method, options); }
		public void BroadcastMessage (string method, object value, SendMessageOptions options) { go.BroadcastMessage (method, value, options); }
		public void SendMessageUpwards (string method, object value, SendMessageOptions options) { go.SendMessageUpwards (method, value, options); }
	}

	public class Behaviour : Component {
		internal bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (go != null && go.activeInHierarchy && awoken) Engine.EnabledChanged (this, value);
			}
		}
	}

	public class Coroutine : YieldInstruction {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator> ();
		internal object waiting;
		internal bool done;
	}
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }
		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, c => c.routine == routine); }
	}

	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Vector3 position {
			get { return parentT == null ? localPos : parentT.TransformPoint (localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		/// <summary>
		/// Returns a freshly constructed Matrix4x4 whatever the position, rotation, scale or
		/// parent, where Unity returns the transform's actual local-to-world matrix.
		/// </summary>
		public Matrix4x4 localToWorldMatrix { get { return new Matrix4x4 (); } }
		public Vector3 lossyScale {
			get { return parentT == null ? localScl : Vector3.Scale (parentT.lossyScale, localScl); }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent { get { return parentT; } set { SetParent (value, true); } }
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public bool IsChildOf (Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
		public void SetParent (Transform p, bool worldPositionStays) {
			if (p == parentT) return;
			Vector3 pos = position; Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			if (parentT != null) parentT.children.Remove (this);
			parentT = p;
			if (p != null) p.children.Add (this);
			if (worldPositionStays) { position = pos; rotation = rot; }
			if (was != go.activeInHierarchy) Engine.ActivationChanged (go, go.activeInHierarchy);
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }
		public Transform Find (string path) {
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				if (part == "..") { t = t.parentT; if (t == null) return null; continue; }
				t = t.children.FirstOrDefault (c => !c.destroyed && c.go.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild (string path) { return Find (path); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		public Vector3 TransformPoint (Vector3 p) {
			Vector3 x = localPos + localRot * Vector3.Scale (localScl, p);
			return parentT == null ? x : parentT.TransformPoint (x);
		}
		public Vector3 InverseTransformPoint (Vector3 w) {
			Vector3 x = parentT == null ? w : parentT.InverseTransformPoint (w);
			Vector3 v = Quaternion.Inverse (localRot) * (x - localPos);
			return new Vector3 (Div (v.x, localScl.x), Div (v.y, localScl.y), Div (v.z, localScl.z));
		}
		static float Div (float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse (rotation) * d; }

		public void Translate (Vector3 t) { position += TransformDirection (t); }
		public void Rotate (Vector3 euler) { localRot = localRot * Quaternion.Euler (euler); }
		public void Rotate (float x, float y, float z) { Rotate (new Vector3 (x, y, z)); }
		public void LookAt (Transform target) { LookAt (target.position, Vector3.up); }
		public void LookAt (Vector3 worldPosition) { LookAt (worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation (d, worldUp);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	/// <summary>The engine's loop: objects, lifecycle messages, coroutines, deferred destroys.</summary>
	internal static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static List<Component> deferred;
		internal static bool inFrame;

		internal static IEnumerable<GameObject> Live () { return objects.Where (o => !o.destroyed && !o.isPrefab).ToList (); }

		internal static void Register (GameObject go) { objects.Add (go); }

		internal static void Reset () {
			foreach (GameObject go in objects) go.destroyed = true;
			foreach (GameObject go in objects) foreach (Component c in go.components) c.destroyed = true;
			objects.Clear (); destroys.Clear (); coroutines.Clear ();
			deferred = null; inFrame = false;
		}

		// --- lifecycle ---
		internal static void Added (Component c) {
			if (deferred != null) { deferred.Add (c); return; }
			if (c.go.activeInHierarchy) Wake (c);
		}
		internal static void Wake (Component c) {
			if (c.destroyed || c.awoken) return;
			c.awoken = true;
			Call (c, "Awake");
			if (!c.destroyed && c is Behaviour && ((Behaviour)c).isEnabled && c.go.activeInHierarchy) { c.enableSent = true; Call (c, "OnEnable"); }
		}
		internal static void EnabledChanged (Behaviour b, bool value) {
			if (value && !b.enableSent) { b.enableSent = true; Call (b, "OnEnable"); }
			else if (!value && b.enableSent) { b.enableSent = false; Call (b, "OnDisable"); }
		}
		internal static void ActivationChanged (GameObject root, bool active) {
			if (deferred != null && active) return;
			foreach (GameObject go in GameObject.Tree (root).ToList ()) {
				if (go.activeInHierarchy != active) continue;
				foreach (Component c in go.components.ToList ()) {
					if (active) {
						if (!c.awoken) Wake (c);
						else if (c is Behaviour && ((Behaviour)c).isEnabled && !c.enableSent) { c.enableSent = true; Call (c, "OnEnable"); }
					} else if (c.enableSent) {
						c.enableSent = false;
						Call (c, "OnDisable");
						coroutines.RemoveAll (k => k.owner == c);
					}
				}
			}
		}
		internal static void FlushDeferred (List<Component> list) {
			foreach (Component c in list) if (!c.destroyed && c.go.activeInHierarchy) Wake (c);
		}

		// --- destroy ---
		internal static void ScheduleDestroy (Object o, float at) { destroys.Add (new KeyValuePair<Object, float> (o, at)); }
		internal static void DestroyNow (Object o) {
			if (o == null) return;
			if (o is GameObject) {
				GameObject g = (GameObject)o;
				foreach (GameObject go in GameObject.Tree (g).Reverse ().ToList ()) {
					foreach (Component c in go.components.ToList ()) Kill (c);
					go.destroyed = true;
				}
				if (g.transform.parentT != null) g.transform.parentT.children.Remove (g.transform);
				objects.RemoveAll (x => x.destroyed);
			} else if (o is Component) {
				Kill ((Component)o);
				((Component)o).go.components.Remove ((Component)o);
			} else o.destroyed = true;
		}
		static void Kill (Component c) {
			if (c.destroyed) return;
			if (c.enableSent) { c.enableSent = false; Call (c, "OnDisable"); }
			if (c.awoken) Call (c, "OnDestroy");
			c.destroyed = true;
			coroutines.RemoveAll (k => k.owner == c);
		}
		internal static void RunDestroys () {
			List<KeyValuePair<Object, float>> due = destroys.Where (d => d.Value <= Time.time + 1e-5f).ToList ();
			foreach (var d in due) { destroys.Remove (d); DestroyNow (d.Key); }
		}

		// --- messages ---
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo> ();
		internal static MethodInfo FindMethod (Type t, string name, object value) {
			string key = t.FullName + ":" + name + ":" + (value == null ? "" : value.GetType ().Name);
			MethodInfo found;
			if (methodCache.TryGetValue (key, out found)) return found;
			for (Type x = t; x != null && x != typeof (MonoBehaviour) && found == null; x = x.BaseType) {
				MethodInfo[] ms = x.GetMethods (All | BindingFlags.DeclaredOnly).Where (m => m.Name == name).ToArray ();
				found = ms.FirstOrDefault (m => m.GetParameters ().Length == 1 && value != null && m.GetParameters () [0].ParameterType.IsInstanceOfType (value))
					?? ms.FirstOrDefault (m => m.GetParameters ().Length == (value == null ? 0 : 1))
					?? ms.FirstOrDefault (m => m.GetParameters ().Length <= 1);
			}
			methodCache [key] = found;
			return found;
		}
		internal static object Invoke (MethodInfo m, object target, object value) {
			ParameterInfo[] ps = m.GetParameters ();
			object[] args = null;
			if (ps.Length == 1) {
				Type pt = ps [0].ParameterType;
				object v = value;
				if (v != null && !pt.IsInstanceOfType (v) && v is IConvertible) v = Convert.ChangeType (v, pt);
				if (v == null && pt.IsValueType) v = Activator.CreateInstance (pt);
				args = new[] { v };
			}
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				return null;
			}
		}
		internal static bool Call (Component c, string method) { return Call (c, method, null); }
		internal static bool Call (Component c, string method, object value) {
			if (!(c is MonoBehaviour) || c.destroyed) return false;
			MethodInfo m = FindMethod (c.GetType (), method, value);
			if (m == null) return false;
			// As in the engine, a script's exception is logged and the frame goes on; the host can read them.
			try {
				object r = Invoke (m, c, value);
				// Any message whose method returns IEnumerator becomes a coroutine here, Awake and
				// Update included; Unity runs only certain messages such as Start this way and
				// logs a script error for an Update written as a coroutine.
				if (r is IEnumerator) StartCoroutine ((MonoBehaviour)c, (IEnumerator)r);
			} catch (Exception e) {
				Host.Exceptions.Add (e);
				Debug.Log (e);
			}
			return true;
		}
		internal static bool Send (GameObject go, string method, object value) {
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToList ()) any |= Call (c, method, value);
			return any;
		}
		internal static void Broadcast (string method, object value) {
			foreach (GameObject go in Live ()) Send (go, method, value);
		}

		// --- coroutines ---
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { routine = routine, owner = owner };
			c.stack.Push (routine);
			coroutines.Add (c);
			Advance (c);
			return c;
		}
		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which) {
			foreach (Coroutine c in coroutines.Where (c => c.owner == owner && which (c)).ToList ()) { c.done = true; coroutines.Remove (c); }
		}
		static bool Ready (Coroutine c) {
			object w = c.waiting;
			if (w == null) return true;
			if (w is float) return Time.time + 1e-5f >= (float)w;
			if (w is Coroutine) return ((Coroutine)w).done;
			return true;
		}
		static void Advance (Coroutine c) {
			c.waiting = null;
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek ();
				bool more;
				try { more = top.MoveNext (); } catch { Finish (c); throw; }
				if (c.done) return;
				if (!more) { c.stack.Pop (); continue; }
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push ((IEnumerator)y); continue; }
				if (y is WaitForSeconds) c.waiting = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is Coroutine) c.waiting = y;
				else c.waiting = null;
				return;
			}
			Finish (c);
		}
		static void Finish (Coroutine c) { c.done = true; coroutines.Remove (c); }
		static void RunCoroutines () {
			foreach (Coroutine c in coroutines.ToList ()) {
				if (c.done || !coroutines.Contains (c)) continue;
				if (c.owner.destroyed) { Finish (c); continue; }
				if (!c.owner.go.activeInHierarchy) continue;
				if (Ready (c)) {
					try { Advance (c); } catch (Exception e) { Host.Exceptions.Add (e); Debug.Log (e); }
				}
			}
		}

		// --- the frame ---
		static IEnumerable<MonoBehaviour> Active () {
			return Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}
		static void Each (string method) {
			foreach (MonoBehaviour mb in Active ())
				if (!mb.destroyed && mb.isEnabled && mb.go.activeInHierarchy && mb.started) Call (mb, method);
		}
		internal static void Frame (float dt) {
			inFrame = true;
			try {
				Time.deltaTime = dt * Time.timeScale;
				Time.time += Time.deltaTime;
				Time.frameCount++;
				Host.RunLater ();
				foreach (MonoBehaviour mb in Active ())
					if (!mb.started && mb.awoken && mb.isEnabled && !mb.destroyed && mb.go.activeInHierarchy) { mb.started = true; Call (mb, "Start"); }
				// FixedUpdate and Physics.Step run exactly once per Frame call whatever dt is;
				// Unity runs FixedUpdate on its fixed timestep, zero or several times per rendered
				// frame.
				Each ("FixedUpdate");
				Physics.Step ();
				Each ("Update");
				RunCoroutines ();
				Each ("LateUpdate");
				RunDestroys ();
			} finally {
				inFrame = false;
				Input.EndFrame ();
				PlayerPrefs.Flush ();
			}
			SceneLoader.RunPending ();
		}

		// --- Instantiate ---
		internal sealed class CloneMap {
			internal readonly Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			internal Component Counterpart (Component c) { return (Component)map [c]; }
		}
		internal static GameObject Clone (GameObject original, out CloneMap cm) {
			CloneMap m = new CloneMap ();
			cm = m;
			List<Component> made = new List<Component> ();
			GameObject copy = CopyTree (original, null, m, made);
			copy.name = original.name + "(Clone)";
			foreach (Component c in made) Repoint (c, m);
			List<Component> outer = deferred;
			if (outer != null) outer.AddRange (made);
			else FlushDeferred (made);
			return copy;
		}
		static GameObject CopyTree (GameObject src, Transform parent, CloneMap m, List<Component> made) {
			GameObject go = new GameObject (src.name, false);
			go.tag = src.tag; go.layer = src.layer; go.selfActive = src.selfActive;
			m.map [src] = go;
			Transform st = src.transform, t = go.transform;
			m.map [st] = t;
			if (parent != null) { t.parentT = parent; parent.children.Add (t); }
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			objects.Add (go);
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				// The copy is shallow over every field, private and non-serialized ones included,
				// so reference-type fields that are not engine objects end up shared with the
				// original; Unity instantiates through serialization, deep-copying serialized data
				// and leaving non-serialized fields at their initial values.
				Component k = (Component)c.CloneShallow ();
				k.go = go; k.awoken = k.started = k.enableSent = false;
				go.components.Add (k);
				m.map [c] = k;
				made.Add (k);
			}
			foreach (Transform ch in st.children.ToList ()) CopyTree (ch.gameObject, t, m, made);
			return go;
		}
		static void Repoint (Component c, CloneMap m) {
			for (Type t = c.GetType (); t != null && t != typeof (Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (All | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly) continue;
					object v = f.GetValue (c);
					if (v is Object) { Object o; if (m.map.TryGetValue ((Object)v, out o)) f.SetValue (c, o); }
					else if (v is Array && typeof (Object).IsAssignableFrom (v.GetType ().GetElementType ())) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++) { Object o, e = a.GetValue (i) as Object; if ((object)e != null && m.map.TryGetValue (e, out o)) a.SetValue (o, i); }
						f.SetValue (c, a);
					} else if (v is IList && v.GetType ().IsGenericType && !(v is Array)) {
						IList l = (IList)Activator.CreateInstance (v.GetType ());
						foreach (object e in (IList)v) { Object o; l.Add (e is Object && m.map.TryGetValue ((Object)e, out o) ? o : e); }
						f.SetValue (c, l);
					}
				}
		}
	}

	/// <summary>Scenes registered by the host, loaded by index or name; loads asked for inside a frame happen at its end.</summary>
	internal static class SceneLoader {
		internal class Scene { public string name; public int index; public Action build; }
		internal static readonly List<Scene> scenes = new List<Scene> ();
		internal static Scene current;
		static Scene pending;

		internal static void Request (Scene s) {
			if (s == null) { Debug.LogError ("Scene couldn't be loaded because it has not been added to the build settings."); return; }
			if (Engine.inFrame) pending = s; else Load (s);
		}
		internal static void RunPending () { Scene s = pending; pending = null; if (s != null) Load (s); }
		internal static void Load (Scene s) {
			foreach (GameObject go in Engine.Live ().Where (g => g.transform.parent == null && !g.keepOnLoad)) Engine.DestroyNow (go);
			current = s;
			Host.Build (s.build);
			foreach (GameObject go in Engine.Live ()) Engine.Send (go, "OnLevelWasLoaded", s.index);
		}
		internal static Scene ByName (string name) { return scenes.FirstOrDefault (x => x.name == name); }
		internal static Scene ByIndex (int index) { return scenes.FirstOrDefault (x => x.index == index); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent (Type t) { m_Type0 = t; }
	}
	/// <summary>
	/// The header text is dropped in this stub; Unity's attribute keeps it in a public header
	/// field.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
}
