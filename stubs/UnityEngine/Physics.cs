// Stand-in for the Unity engine's physics, character and navigation: colliders as axis-aligned boxes from their
// transforms, nearest-hit raycasts, trigger and collision messages when boxes begin or stop overlapping,
// CharacterController kept on the ground (Terrain.SampleHeight, else 0), NavMeshAgent walking to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		internal bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public bool isTrigger;
		public Material sharedMaterial;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		public Bounds bounds {
			get {
				Vector3 s = Vector3.Scale (transform.lossyScale, LocalSize);
				return new Bounds (transform.TransformPoint (LocalCenter), new Vector3 (Mathf.Abs (s.x), Mathf.Abs (s.y), Mathf.Abs (s.z)));
			}
		}
		internal bool Live { get { return !destroyed && isEnabled && gameObject.activeInHierarchy; } }
		public bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			float d;
			if (!bounds.IntersectRay (ray, out d) || d > maxDistance) return false;
			hit = Physics.MakeHit (this, ray, d);
			return true;
		}
		public Vector3 ClosestPointOnBounds (Vector3 p) {
			Bounds b = bounds;
			return new Vector3 (Mathf.Clamp (p.x, b.min.x, b.max.x), Mathf.Clamp (p.y, b.min.y, b.max.y), Mathf.Clamp (p.z, b.min.z, b.max.z));
		}
	}
	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		protected override Vector3 LocalSize { get { return size; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		protected override Vector3 LocalSize { get { return Vector3.one * radius * 2; } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		protected override Vector3 LocalSize { get { return new Vector3 (radius * 2, Mathf.Max (height, radius * 2), radius * 2); } }
		protected override Vector3 LocalCenter { get { return center; } }
	}
	public class MeshCollider : Collider {
		public Mesh sharedMesh;
		public bool convex;
	}
	public class TerrainCollider : Collider { }

	public struct RaycastHit {
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}
	public class Collision {
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}
	public struct ContactPoint { public Vector3 point { get; set; } public Vector3 normal { get; set; } }
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

	public static class Physics {
		public const int DefaultRaycastLayers = -5;
		public const int AllLayers = -1;
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		internal static void Reset () { touching.Clear (); }

		static IEnumerable<Collider> All () {
			return Engine.Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.Live).ToList ();
		}
		internal static RaycastHit MakeHit (Collider c, Ray ray, float d) {
			Vector3 p = ray.GetPoint (d);
			Bounds b = c.bounds;
			Vector3 n = Vector3.up, r = p - b.center, e = b.extents;
			float ax = e.x == 0 ? 0 : Mathf.Abs (r.x / e.x), ay = e.y == 0 ? 0 : Mathf.Abs (r.y / e.y), az = e.z == 0 ? 0 : Mathf.Abs (r.z / e.z);
			if (ax >= ay && ax >= az) n = new Vector3 (Mathf.Sign (r.x), 0, 0);
			else if (ay >= az) n = new Vector3 (0, Mathf.Sign (r.y), 0);
			else n = new Vector3 (0, 0, Mathf.Sign (r.z));
			return new RaycastHit { point = p, normal = n, distance = d, collider = c };
		}
		public static bool Raycast (Ray ray, out RaycastHit hit) { return Raycast (ray.origin, ray.direction, out hit, Mathf.Infinity); }
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) { return Raycast (ray.origin, ray.direction, out hit, maxDistance); }
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { return Raycast (ray.origin, ray.direction, out hit, maxDistance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast (origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { RaycastHit h; return Raycast (origin, direction, out h, maxDistance); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = -5) {
			hit = new RaycastHit ();
			if (direction == Vector3.zero) return false;
			Ray ray = new Ray (origin, direction);
			float best = float.MaxValue;
			bool found = false;
			foreach (Collider c in All ()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (c.bounds.IntersectRay (ray, out d) && d <= maxDistance && d < best) { best = d; hit = MakeHit (c, ray, d); found = true; }
			}
			return found;
		}
		public static RaycastHit[] RaycastAll (Ray ray, float maxDistance) {
			List<RaycastHit> hits = new List<RaycastHit> ();
			foreach (Collider c in All ()) { float d; if (c.bounds.IntersectRay (ray, out d) && d <= maxDistance) hits.Add (MakeHit (c, ray, d)); }
			return hits.ToArray ();
		}
		public static bool Linecast (Vector3 start, Vector3 end) { RaycastHit h; return Linecast (start, end, out h); }
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hit) {
			return Raycast (start, end - start, out hit, Vector3.Distance (start, end));
		}
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			Bounds s = new Bounds (position, Vector3.one * radius * 2);
			return All ().Where (c => c.bounds.Intersects (s)).ToArray ();
		}

		/// <summary>Once a frame: trigger and collision messages for pairs of live colliders that begin, go on or stop overlapping.</summary>
		internal static void Step () {
			List<Collider> all = All ().ToList ();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if (a.gameObject == b.gameObject || !a.bounds.Intersects (b.bounds)) continue;
					if (a.transform.root == b.transform.root && a.attachedRigidbody == null && b.attachedRigidbody == null && !a.isTrigger && !b.isTrigger) continue;
					now.Add (new KeyValuePair<Collider, Collider> (a, b));
				}
			foreach (var p in now) Notify (p, touching.Contains (p) ? "Stay" : "Enter");
			foreach (var p in touching.ToList ()) if (!now.Contains (p)) Notify (p, "Exit");
			touching.Clear ();
			foreach (var p in now) touching.Add (p);
		}
		static void Notify (KeyValuePair<Collider, Collider> p, string phase) {
			Collider a = p.Key, b = p.Value;
			if (a.isTrigger || b.isTrigger) {
				if (a) Engine.Send (a.gameObject, "OnTrigger" + phase, b);
				if (b) Engine.Send (b.gameObject, "OnTrigger" + phase, a);
			} else {
				if (a) Engine.Send (a.gameObject, "OnCollision" + phase, new Collision { collider = b, contacts = new ContactPoint [0] });
				if (b) Engine.Send (b.gameObject, "OnCollision" + phase, new Collision { collider = a, contacts = new ContactPoint [0] });
			}
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool isKinematic, useGravity = true, detectCollisions = true;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce (Vector3 f) { AddForce (f, ForceMode.Force); }
		public void AddForce (Vector3 f, ForceMode mode) { velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? f / (mode == ForceMode.Impulse ? mass : 1f) : f * Time.deltaTime / mass; }
		public void AddRelativeForce (Vector3 f) { AddForce (transform.TransformDirection (f)); }
		public void MovePosition (Vector3 p) { transform.position = p; }
		public void MoveRotation (Quaternion r) { transform.rotation = r; }
		public void Sleep () { velocity = Vector3.zero; }
	}
	[Flags] public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
	public sealed class CharacterController : Collider {
		public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f;
		public Vector3 center;
		public bool detectCollisions = true;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		protected override Vector3 LocalSize { get { return new Vector3 (radius * 2, height, radius * 2); } }
		protected override Vector3 LocalCenter { get { return center; } }
		/// <summary>Moves the transform and keeps it on the ground: it never sinks below the ground height.</summary>
		public CollisionFlags Move (Vector3 motion) {
			Vector3 p = transform.position + motion;
			float ground = Terrain.activeTerrain != null ? Terrain.activeTerrain.SampleHeight (p) : 0f;
			isGrounded = p.y <= ground + 0.001f;
			if (isGrounded) p.y = ground;
			velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
			transform.position = p;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
		public bool SimpleMove (Vector3 speed) { Move (speed * Time.deltaTime + Physics.gravity * Time.deltaTime); return isGrounded; }
	}

	/// <summary>A flat terrain at its transform's height unless the host gives it a height function.</summary>
	public sealed class Terrain : Behaviour {
		public TerrainData terrainData = new TerrainData ();
		public Func<Vector3, float> height;
		public float detailObjectDensity = 1f, detailObjectDistance = 80f, treeDistance = 5000f, basemapDistance = 1000f;
		public static Terrain activeTerrain {
			get { foreach (GameObject go in Engine.Live ()) { Terrain t = go.activeInHierarchy ? go.GetComponent<Terrain> () : null; if (t != null && t.isEnabled) return t; } return null; }
		}
		public float SampleHeight (Vector3 worldPosition) { return height != null ? height (worldPosition) : transform.position.y; }
	}
	public sealed class TerrainData : Object { public Vector3 size = new Vector3 (1000, 600, 1000); }
}

namespace UnityEngine.AI {
	public sealed class NavMeshAgent : MonoBehaviour {
		public Vector3 destination;
		public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f;
		public bool isStopped, updateRotation = true, autoBraking = true;
		public bool hasPath { get { return !isStopped && remainingDistance > stoppingDistance; } }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return Vector3.Distance (Flat (transform.position), Flat (destination)); } }
		public Vector3 velocity { get; private set; }
		static Vector3 Flat (Vector3 v) { return new Vector3 (v.x, 0, v.z); }
		public bool SetDestination (Vector3 target) { destination = target; return true; }
		public void Stop () { isStopped = true; }
		public void Resume () { isStopped = false; }
		public void ResetPath () { destination = transform.position; }
		public bool Warp (Vector3 p) { transform.position = p; return true; }
		/// <summary>Walks straight towards the destination at its speed while enabled and not stopped.</summary>
		void Update () {
			velocity = Vector3.zero;
			if (isStopped) return;
			Vector3 to = Flat (destination) - Flat (transform.position);
			if (to.magnitude <= Mathf.Max (stoppingDistance, 0.001f)) return;
			Vector3 step = Vector3.MoveTowards (Vector3.zero, to, speed * Time.deltaTime);
			Vector3 p = transform.position + step;
			if (Terrain.activeTerrain != null) p.y = Terrain.activeTerrain.SampleHeight (p);
			transform.position = p;
			velocity = Time.deltaTime > 0 ? step / Time.deltaTime : Vector3.zero;
			if (updateRotation && step != Vector3.zero) transform.rotation = Quaternion.LookRotation (step);
		}
	}
	public struct NavMeshHit { public Vector3 position { get; set; } public bool hit { get; set; } public float distance { get; set; } }
	public static class NavMesh {
		public const int AllAreas = -1;
		/// <summary>With no baked mesh, every point is on it: the point itself comes back.</summary>
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
			hit = new NavMeshHit { position = sourcePosition, hit = true };
			return true;
		}
	}
}
