// Stand-in for the game engine's physics and navigation (Unity 4 API), in its plainest working form:
// colliders are boxes (a BoxCollider turns with its object), rays test against their world boxes, triggers
// come from overlaps each frame, the ground is flat at y = 0, and a NavMeshAgent stands on it and walks in a
// straight line to its destination.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;

		// half size in local space
		internal virtual Vector3 Extents { get { return new Vector3(0.5f, 0.5f, 0.5f); } }
		// the box's half axes in the world: a BoxCollider turns with its object, the others stay upright
		internal Vector3[] Axes () {
			Quaternion r = this is BoxCollider ? transform.rotation : Quaternion.identity;
			Vector3 s = transform.lossyScale, e = Extents;
			e = new Vector3(Mathf.Abs(e.x * s.x), Mathf.Abs(e.y * s.y), Mathf.Abs(e.z * s.z));
			return new[] { r * new Vector3(e.x, 0, 0), r * new Vector3(0, e.y, 0), r * new Vector3(0, 0, e.z) };
		}
		// the world box around it
		public Bounds bounds {
			get {
				Vector3[] a = Axes();
				Vector3 e = new Vector3(Mathf.Abs(a[0].x) + Mathf.Abs(a[1].x) + Mathf.Abs(a[2].x), Mathf.Abs(a[0].y) + Mathf.Abs(a[1].y) + Mathf.Abs(a[2].y), Mathf.Abs(a[0].z) + Mathf.Abs(a[1].z) + Mathf.Abs(a[2].z));
				return new Bounds(transform.TransformPoint(center), e * 2);
			}
		}
		// separating axes: the faces of both boxes and the crosses of their edges
		internal bool Touches (Collider o) {
			if (!(this is BoxCollider || o is BoxCollider)) return bounds.Intersects(o.bounds);
			Vector3[] a = Axes(), b = o.Axes();
			Vector3 d = o.transform.TransformPoint(o.center) - transform.TransformPoint(center);
			var tests = new List<Vector3>();
			foreach (Vector3 u in a) { tests.Add(u); foreach (Vector3 v in b) tests.Add(Vector3.Cross(u, v)); }
			tests.AddRange(b);
			foreach (Vector3 n in tests) {
				if (n.sqrMagnitude < 1e-10f) continue;
				float ra = 0, rb = 0;
				foreach (Vector3 u in a) ra += Mathf.Abs(Vector3.Dot(u, n));
				foreach (Vector3 v in b) rb += Mathf.Abs(Vector3.Dot(v, n));
				if (Mathf.Abs(Vector3.Dot(d, n)) > ra + rb) return false;
			}
			return true;
		}
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.IsPrefab; } }
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
		internal override Vector3 Extents { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override Vector3 Extents { get { return new Vector3(radius, radius, radius); } }
	}

	public class CapsuleCollider : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Extents { get { return new Vector3(radius, Mathf.Max(radius, height / 2), radius); } }
	}

	public class CharacterController : Collider {
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Extents { get { return new Vector3(radius, Mathf.Max(radius, height / 2), radius); } }
		public CollisionFlags collisionFlags { get; private set; }
		public bool isGrounded { get { return (collisionFlags & CollisionFlags.Below) != 0; } }
		public Vector3 velocity { get; private set; }

		float Bottom { get { return bounds.min.y; } }

		public CollisionFlags Move (Vector3 motion) {
			transform.position += motion;
			collisionFlags = CollisionFlags.None;
			float b = Bottom;
			// Only the ground plane stops the move: other colliders are passed through, unlike
			// Unity's controller, which stops or slides against them.
			if (b <= 0.001f) {
				transform.position += new Vector3(0, -b, 0);
				collisionFlags = CollisionFlags.Below;
			}
			velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
			return collisionFlags;
		}

		public bool SimpleMove (Vector3 speed) {
			Vector3 p = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
			// The bottom is put on the ground at once, even from a height, where Unity lets the
			// controller fall under gravity.
			p.y -= Bottom;
			transform.position = p;
			collisionFlags = CollisionFlags.Below;
			velocity = new Vector3(speed.x, 0, speed.z);
			return true;
		}
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects (Bounds o) {
			Vector3 a = min, b = max, c = o.min, d = o.max;
			return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z;
		}
		public bool Contains (Vector3 p) {
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;

		public void AddForce (Vector3 force, ForceMode mode) {
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Acceleration) velocity += force * Time.deltaTime;
			else velocity += force / mass * Time.deltaTime;
		}
		public void AddForce (Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce (float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		public const int DefaultRaycastLayers = ~4;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(int, int)> ignoredPairs = new HashSet<(int, int)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static Dictionary<(GameObject, GameObject), (Collider, Collider)> touching = new Dictionary<(GameObject, GameObject), (Collider, Collider)>();

		internal static void Reset () { ignoredPairs.Clear(); ignoredLayers.Clear(); touching.Clear(); }

		public static void IgnoreCollision (Collider a, Collider b, bool ignore) {
			var k = Key(a.GetInstanceID(), b.GetInstanceID());
			if (ignore) ignoredPairs.Add(k); else ignoredPairs.Remove(k);
		}
		public static void IgnoreLayerCollision (int a, int b, bool ignore) {
			var k = Key(a, b);
			if (ignore) ignoredLayers.Add(k); else ignoredLayers.Remove(k);
		}
		static (int, int) Key (int a, int b) { return a < b ? (a, b) : (b, a); }
		static bool Ignored (Collider a, Collider b) {
			return ignoredPairs.Contains(Key(a.GetInstanceID(), b.GetInstanceID())) || ignoredLayers.Contains(Key(a.gameObject.layer, b.gameObject.layer));
		}

		static List<Collider> All () {
			var list = new List<Collider>();
			foreach (var g in Engine.Live()) if (g.activeInHierarchy) foreach (var c in g.GetComponents<Collider>()) if (c.Live) list.Add(c);
			return list;
		}

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int layerMask) {
			var hits = RaycastAll(origin, direction, distance, layerMask);
			hit = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(origin, direction, out hit, distance, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity, DefaultRaycastLayers); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, distance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(origin, direction, out h, distance, DefaultRaycastLayers); }

		/// <summary>Every collider the ray meets within the distance, nearest first.</summary>
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance, int layerMask) {
			Vector3 d = direction.normalized;
			var hits = new List<RaycastHit>();
			foreach (var c in All()) {
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.bounds.Contains(origin)) continue; // as the engine: a ray starting inside a collider does not hit it
				float t;
				if (RayBox(origin, d, c.bounds, out t) && t <= distance)
					hits.Add(new RaycastHit { collider = c, point = origin + d * t, distance = t });
			}
			// Unity does not sort the RaycastAll result; this stub does.
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float distance) { return RaycastAll(origin, direction, distance, DefaultRaycastLayers); }

		static bool RayBox (Vector3 o, Vector3 d, Bounds b, out float t) {
			float tmin = 0, tmax = float.MaxValue;
			Vector3 lo = b.min, hi = b.max;
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(d[i]) < 1e-8f) {
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				tmin = Mathf.Max(tmin, t1); tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) { t = 0; return false; }
			}
			t = tmin;
			return true;
		}

		// the physics step: bodies fall and land on the flat ground; trigger messages from overlaps
		internal static void Simulate () {
			float dt = Time.deltaTime;
			foreach (var g in Engine.Live()) {
				if (!g.activeInHierarchy) continue;
				var rb = g.GetComponent<Rigidbody>();
				if (rb != null && !rb.isKinematic) {
					if (rb.useGravity) rb.velocity += gravity * dt;
					g.transform.position += rb.velocity * dt;
					var col = g.GetComponent<Collider>();
					float bottom = col != null && !col.isTrigger ? col.bounds.min.y : g.transform.position.y;
					// Other colliders never stop a falling or moving body here, as they would in
					// Unity; only the ground at y = 0 does.
					if (bottom < 0 && rb.velocity.y <= 0) {
						g.transform.position += new Vector3(0, -bottom, 0);
						rb.velocity = new Vector3(rb.velocity.x * 0.8f, 0, rb.velocity.z * 0.8f);
					}
				}
				var agent = g.GetComponent<NavMeshAgent>();
				if (agent != null) agent.Step(dt);
			}
			// one contact for each two objects, however many of their colliders overlap
			var all = All();
			var now = new Dictionary<(GameObject, GameObject), (Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					// Only pairs with a trigger are checked, so OnCollisionEnter and its kin are
					// never sent, which Unity does send. Unity also gives trigger messages only
					// when one of the pair has a Rigidbody or CharacterController, and this stub
					// does not ask for one.
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || Ignored(a, b)) continue;
					if (a.gameObject.GetInstanceID() > b.gameObject.GetInstanceID()) { Collider s = a; a = b; b = s; }
					var key = (a.gameObject, b.gameObject);
					if (a.Touches(b) && (!now.ContainsKey(key) || a is CharacterController || b is CharacterController)) now[key] = (a, b);
				}
			var before = touching;
			touching = now;
			foreach (var p in now) Message(p.Value, before.ContainsKey(p.Key) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in before) if (!now.ContainsKey(p.Key)) Message(p.Value, "OnTriggerExit");
		}

		static void Message ((Collider, Collider) p, string name) {
			Tell(p.Item1, p.Item2, name);
			Tell(p.Item2, p.Item1, name);
		}
		static void Tell (Collider to, Collider other, string name) {
			if (to.destroyed || other.destroyed) return;
			foreach (var m in to.gameObject.GetComponents<MonoBehaviour>())
				if (m.enabled && m.started) Engine.Send(m, name, other);
		}
	}

	public enum NavMeshPathStatus { PathComplete = 0, PathPartial = 1, PathInvalid = 2 }

	public class NavMeshPath {
		public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
		public Vector3[] corners { get; internal set; } = new Vector3[0];
	}

	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float angularSpeed = 120f;
		public float acceleration = 8f;
		public float stoppingDistance;
		public float baseOffset;
		public bool updateRotation = true;
		Vector3 dest;
		bool hasDest, stopped;

		public Vector3 destination { get { return dest; } set { SetDestination(value); } }
		public bool hasPath { get { return hasDest; } }
		public bool SetDestination (Vector3 target) { dest = target; hasDest = true; stopped = false; return true; }
		public void Stop () { stopped = true; }
		public void Stop (bool stopUpdates) { stopped = true; }
		public bool CalculatePath (Vector3 target, NavMeshPath path) {
			path.status = NavMeshPathStatus.PathComplete;
			// The path is always complete, with two corners in a straight line even through
			// obstacles, where Unity plans on the baked NavMesh and can report a partial or
			// invalid path.
			path.corners = new[] { transform.position, target };
			return true;
		}
		Vector3 Flat (Vector3 v) { return new Vector3(v.x, 0, v.z); }
		public float remainingDistance { get { return hasDest ? Flat(dest - transform.position).magnitude : 0; } }
		public Vector3 velocity { get; private set; }

		// straight-line walk toward the destination on the ground plane
		internal void Step (float dt) {
			velocity = Vector3.zero;
			if (!enabled) return;
			Vector3 at = transform.position;
			transform.position = new Vector3(at.x, baseOffset, at.z);	// an agent that is on stands on the mesh (the ground, y = 0)
			if (stopped || !hasDest) return;
			Vector3 d = Flat(dest - transform.position);
			float dist = d.magnitude;
			if (dist <= Mathf.Max(stoppingDistance, 0.001f)) return;
			// The agent walks at full speed from its first step and turns at once: acceleration
			// and angularSpeed are ignored, unlike Unity's agent.
			float move = Mathf.Min(speed * dt, dist);
			velocity = d / dist * speed;
			Vector3 p = transform.position + d / dist * move;
			transform.position = p;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(d);
		}
	}
}
