// Stand-in for the Unity engine's physics, character and navigation: colliders as axis-aligned boxes from their
// transforms, nearest-hit raycasts, trigger and collision messages when boxes begin or stop overlapping,
// CharacterController kept on the ground (Terrain.SampleHeight, else 0), NavMeshAgent walking to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		internal bool isEnabled = true;
		public bool enabled { set { isEnabled = value; } }
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody> (); } }
		protected virtual Vector3 LocalSize { get { return Vector3.one; } }
		protected virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		public Bounds bounds {
			get {
				// Rotation is ignored: the box is the scaled local size at the transformed center,
				// whereas Unity's bounds enclose the rotated shape; spheres and capsules are boxes
				// too.
				Vector3 s = Vector3.Scale (transform.lossyScale, LocalSize);
				return new Bounds (transform.TransformPoint (LocalCenter), new Vector3 (Mathf.Abs (s.x), Mathf.Abs (s.y), Mathf.Abs (s.z)));
			}
		}
		internal bool Live { get { return !destroyed && isEnabled && gameObject.activeInHierarchy; } }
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
		protected override Vector3 LocalSize { get { return new Vector3 (radius * 2, Mathf.Max (height, radius * 2), radius * 2); } }
		protected override Vector3 LocalCenter { get { return center; } }
	}

	public struct RaycastHit {
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
	}
	public class Collision {
		public Collider collider { get; internal set; }
	}

	public static class Physics {
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>> ();

		internal static void Reset () { touching.Clear (); }

		static IEnumerable<Collider> All () {
			return Engine.Live ().Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<Collider> ()).Where (c => c.Live).ToList ();
		}
		/// <summary>
		/// The normal is the box face nearest the point, so spheres and capsules get box-face
		/// normals, unlike Unity.
		/// </summary>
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
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast (origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask = -5) {
			hit = new RaycastHit ();
			if (direction == Vector3.zero) return false;
			Ray ray = new Ray (origin, direction);
			float best = float.MaxValue;
			bool found = false;
			foreach (Collider c in All ()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				// An origin inside a box gives a hit at distance 0, while Unity's raycasts skip
				// colliders that contain the origin.
				if (c.bounds.IntersectRay (ray, out d) && d <= maxDistance && d < best) { best = d; hit = MakeHit (c, ray, d); found = true; }
			}
			return found;
		}
		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hit) {
			return Raycast (start, end - start, out hit, Vector3.Distance (start, end));
		}

		/// <summary>Once a frame: trigger and collision messages for pairs of live colliders that begin, go on or stop overlapping.</summary>
		internal static void Step () {
			List<Collider> all = All ().ToList ();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>> ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all [i], b = all [j];
					if (a.gameObject == b.gameObject || !a.bounds.Intersects (b.bounds)) continue;
					// Pairs without any Rigidbody still get messages unless they share a root and
					// neither is a trigger; Unity sends them only when a Rigidbody or character
					// controller is involved.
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
				if (a) Engine.Send (a.gameObject, "OnCollision" + phase, new Collision { collider = b });
				if (b) Engine.Send (b.gameObject, "OnCollision" + phase, new Collision { collider = a });
			}
		}
	}

	public sealed class Rigidbody : Component {
		public Vector3 velocity;
	}

	public enum CollisionFlags { None = 0, Below = 4 }
	public sealed class CharacterController : Collider {
		public float radius = 0.5f, height = 2f;
		public Vector3 center;
		public bool detectCollisions = true;
		public bool isGrounded { get; private set; }
		protected override Vector3 LocalSize { get { return new Vector3 (radius * 2, height, radius * 2); } }
		protected override Vector3 LocalCenter { get { return center; } }
		/// <summary>Moves the transform and keeps it on the ground: it never sinks below the ground height.</summary>
		public CollisionFlags Move (Vector3 motion) {
			// Other colliders are ignored; unlike Unity, walls never stop the move, only the
			// ground height limits it.
			Vector3 p = transform.position + motion;
			float ground = Terrain.activeTerrain != null ? Terrain.activeTerrain.SampleHeight (p) : 0f;
			isGrounded = p.y <= ground + 0.001f;
			if (isGrounded) p.y = ground;
			transform.position = p;
			return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	/// <summary>A flat terrain at its transform's height unless the host gives it a height function.</summary>
	public sealed class Terrain : Behaviour {
		public Func<Vector3, float> height;
		public float detailObjectDensity = 1f;
		public static Terrain activeTerrain {
			get { foreach (GameObject go in Engine.Live ()) { Terrain t = go.activeInHierarchy ? go.GetComponent<Terrain> () : null; if (t != null && t.isEnabled) return t; } return null; }
		}
		public float SampleHeight (Vector3 worldPosition) { return height != null ? height (worldPosition) : transform.position.y; }
	}
}

namespace UnityEngine.AI {
	public sealed class NavMeshAgent : MonoBehaviour {
		public Vector3 destination;
		public float speed = 3.5f, stoppingDistance;
		public bool isStopped, updateRotation = true;
		static Vector3 Flat (Vector3 v) { return new Vector3 (v.x, 0, v.z); }
		public void Stop () { isStopped = true; }
		public void Resume () { isStopped = false; }
		/// <summary>Walks straight towards the destination at its speed while enabled and not stopped.</summary>
		void Update () {
			if (isStopped) return;
			Vector3 to = Flat (destination) - Flat (transform.position);
			if (to.magnitude <= Mathf.Max (stoppingDistance, 0.001f)) return;
			Vector3 step = Vector3.MoveTowards (Vector3.zero, to, speed * Time.deltaTime);
			Vector3 p = transform.position + step;
			if (Terrain.activeTerrain != null) p.y = Terrain.activeTerrain.SampleHeight (p);
			transform.position = p;
			if (updateRotation && step != Vector3.zero) transform.rotation = Quaternion.LookRotation (step);
		}
	}
	public struct NavMeshHit { public Vector3 position { get; set; } }
	public static class NavMesh {
		public const int AllAreas = -1;
		/// <summary>With no baked mesh, every point is on it: the point itself comes back.</summary>
		public static bool SamplePosition (Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
			hit = new NavMeshHit { position = sourcePosition };
			return true;
		}
	}
}
