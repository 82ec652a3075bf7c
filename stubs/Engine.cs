// Stand-in for the game engine (Unity 4 API): objects, components, transforms, scenes and the frame loop.
// Plain working behaviour only, so the game's scripts run without the engine. `Engine` is the stand-in's
// own API for the host program and the tests (scene builders, frames, time step).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		static int nextId = 1;
		int id = nextId++;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get { return objName; } set { objName = value; } }
		public int GetInstanceID () { return id; }
		internal void NewId () { id = nextId++; }

		static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull(o); }
		public override bool Equals (object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode () { return id; }
		public override string ToString () { return name + " (" + GetType().Name + ")"; }

		public static void Destroy (Object obj) {
			if (!IsNull(obj) && !Engine.pendingDestroy.Contains(obj)) Engine.pendingDestroy.Add(obj);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject src = original is Component c ? c.gameObject : original as GameObject;
			if (src == null) return null;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Engine.CloneTree(src, null, map);
			copy.name = src.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AwakeTree(copy);
			return original is Component ? (Object)map[original] : copy;
		}
		public static Object Instantiate (Object original) {
			GameObject src = original is Component c ? c.gameObject : original as GameObject;
			return Instantiate(original, src.transform.position, src.transform.rotation);
		}
	}

	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum Space { World = 0, Self = 1 }

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public AudioSource audio { get { return go.audio; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Renderer renderer { get { return go.renderer; } }
		public Camera camera { get { return go.camera; } }
		public Light light { get { return go.light; } }
		public T GetComponent<T> () where T : Component { return go.GetComponent<T>(); }
		public Component GetComponent (Type t) { return go.GetComponent(t); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
		public void SendMessage (string methodName) { go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		// a copy for Instantiate; references into the copied tree are mapped afterwards
		internal virtual Component CloneFor (GameObject target) {
			var c = (Component)MemberwiseClone();
			c.NewId();
			c.go = target;
			return c;
		}
		internal virtual void Remap (Component source, Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) {
			var co = new Coroutine { routine = routine, owner = this };
			Engine.Advance(co);
			return co;
		}
		public static void print (object message) { Debug.Log(message); }

		internal override Component CloneFor (GameObject target) {
			var c = (MonoBehaviour)Activator.CreateInstance(GetType(), true);
			c.go = target;
			c.enabled = enabled;
			return c;
		}

		// the engine copies what it serialises: public fields and [SerializeField] ones
		internal override void Remap (Component source, Dictionary<Object, Object> map) {
			for (Type t = source.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetCustomAttribute<NonSerializedAttribute>() != null || f.IsInitOnly) continue;
					if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					object v = Engine.CopyValue(f.GetValue(source), f.FieldType, map);
					if (v != Engine.Skip) f.SetValue(this, v);
				}
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool prefab;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject () : this("New Game Object") { }
		public GameObject (string name) : this(name, true) { }
		internal GameObject (string name, bool register) {
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (register) Engine.objects.Add(this);
		}

		// stand-in only: a prefab is an asset, outside the scene, copied by Instantiate
		public static GameObject CreatePrefab (string name) {
			var g = new GameObject(name, false);
			g.prefab = true;
			return g;
		}
		internal bool IsPrefab { get { for (Transform t = transform; t != null; t = t.parent) if (t.go.prefab) return true; return false; } }

		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return activeSelfFlag && !destroyed && (transform.parent == null || transform.parent.go.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		/// <summary>
		/// This stub sends no OnEnable or OnDisable at all, unlike Unity, which sends them when a
		/// behaviour's object becomes active or inactive.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		public void SetActiveRecursively (bool value) {
			foreach (Transform c in transform.children.ToArray()) c.go.SetActiveRecursively(value);
			SetActive(value);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		/// <summary>
		/// Awake is not sent here but waits for the next Engine.Frame, SetActive or Instantiate
		/// that walks the tree, unlike Unity, which calls Awake inside AddComponent on an active
		/// object.
		/// </summary>
		public Component AddComponent (Type t) {
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent (Type t) {
			foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T> () where T : Component { return components.OfType<T>().Where(c => !c.destroyed).ToArray(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool found = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				found |= Engine.Send(b, methodName, value == null ? new object[0] : new[] { value });
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name) {
			if (name.Contains("/")) {
				string path = name.TrimStart('/');
				string root = path.Split('/')[0], rest = path.Substring(root.Length).TrimStart('/');
				foreach (var g in Engine.Live()) {
					if ((name[0] == '/' && g.transform.parent != null) || g.name != root) continue;
					Transform t = rest.Length == 0 ? g.transform : g.transform.Find(rest);
					if (t != null && t.go.activeInHierarchy) return t.go;
				}
				return null;
			}
			return Engine.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag(tag); }
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Transform : Component, IEnumerable {
		Vector3 lpos, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return parentT == null ? lpos : parentT.TransformPoint(lpos); }
			set { lpos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? lrot : parentT.rotation * lrot; }
			set { lrot = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? lscale : Vector3.Scale(parentT.lossyScale, lscale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position; Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Transform root { get { return parentT == null ? this : parentT.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }

		public Transform Find (string name) {
			if (name.StartsWith("/")) { var g = GameObject.Find(name); return g == null ? null : g.transform; }
			Transform t = this;
			foreach (string part in name.Split('/')) {
				t = t.children.FirstOrDefault(c => c.go.name == part && !c.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild (string name) { return Find(name); }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint (float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public Vector3 TransformDirection (float x, float y, float z) { return rotation * new Vector3(x, y, z); }
		public Vector3 InverseTransformDirection (Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void LookAt (Vector3 target) {
			Vector3 d = target - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d);
		}
		public void LookAt (Transform target) { LookAt(target.position); }
		public void Rotate (Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate (Vector3 euler, Space space) {
			if (space == Space.Self) localRotation = localRotation * Quaternion.Euler(euler);
			else rotation = Quaternion.Euler(euler) * rotation;
		}
		public void Rotate (float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void Translate (Vector3 v) { Translate(v, Space.Self); }
		public void Translate (Vector3 v, Space space) { position += space == Space.Self ? TransformDirection(v) : v; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }

		internal void CopyLocal (Transform s) { lpos = s.lpos; lrot = s.lrot; lscale = s.lscale; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>
		/// This gives game time here, unlike Unity, where it is the real time since start and keeps
		/// running regardless of pauses or time scale.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get; internal set; }
		/// <summary>
		/// This equals the frame step here and FixedUpdate runs once per frame, unlike Unity, which
		/// runs fixed steps on their own clock.
		/// </summary>
		public static float fixedDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1f;
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel (string name) { Engine.pendingLoad = name; }
		public static void LoadLevelAdditive (string name) { Engine.pendingAdditiveLoads.Add(name); }
		public static void Quit () { Engine.quit = true; }
	}

	public static class Debug {
		public static void Log (object message) { Engine.log(message == null ? "Null" : message.ToString()); }
		public static void LogWarning (object message) { Log(message); }
		public static void LogError (object message) { Log(message); }
		/// <summary>
		/// Draws nothing in this stub, whereas Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>The host's part of the engine: scenes, the frame loop and the fixed time step (stand-in only).</summary>
	public static class Engine {
		public static float step = 0.02f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Action<string> log = s => Console.WriteLine(s);
		public static Action<string> sceneLoaded = s => { };
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static string pendingLoad;
		internal static readonly List<string> pendingAdditiveLoads = new List<string>();
		internal static readonly object Skip = new object();

		internal static IEnumerable<GameObject> Live () { return objects.Where(g => !g.destroyed).ToList(); }

		/// <summary>Every live scene object (for a host or a test to look through).</summary>
		public static IList<GameObject> Objects { get { return Live().ToList(); } }

		/// <summary>Clears the scene, time, input and the records, as a fresh start of the program.</summary>
		public static void Reset () {
			foreach (var g in objects) g.destroyed = true;
			objects.Clear(); pendingDestroy.Clear(); coroutines.Clear(); pendingAdditiveLoads.Clear();
			pendingLoad = null; quit = false;
			Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
			Input.Reset(); GUI.Reset(); AudioSource.played.Clear(); Physics.Reset(); iTween.Reset();
			Application.loadedLevelName = "";
		}

		/// <summary>Loads a scene now: destroys the scene's objects and runs the builder registered for it.</summary>
		public static void LoadScene (string name) {
			foreach (var g in Live()) DestroyNow(g);
			objects.RemoveAll(g => g.destroyed);
			coroutines.Clear();
			Application.loadedLevelName = name;
			Build(name);
			sceneLoaded(name);
		}

		static void Build (string name) {
			Action builder;
			if (scenes.TryGetValue(name, out builder)) builder();
			else log("(no builder for scene \"" + name + "\": it loads empty)");
		}

		/// <summary>Runs frames for the given seconds of game time, or until Quit.</summary>
		public static void Run (float seconds) {
			int n = (int)Math.Round(seconds / step);
			for (int i = 0; i < n && !quit; i++) Frame();
		}

		/// <summary>One frame of the loop.</summary>
		public static void Frame () {
			// Time.timeScale is not applied in this stub, unlike Unity, where deltaTime is scaled
			// by it.
			Time.deltaTime = step;
			Time.time += step;
			Time.frameCount++;
			Input.NextFrame();
			foreach (var g in Live()) if (g.transform.parent == null) AwakeTree(g);
			foreach (var b in Behaviours()) {
				if (!b.started && b.enabled && b.go.activeInHierarchy) {
					b.started = true;
					Send(b, "Start");
					// OnBecameVisible is sent once to every behaviour right after Start, unlike
					// Unity, which sends it when a renderer becomes visible to a camera.
					Send(b, "OnBecameVisible");
				}
			}
			foreach (var b in Behaviours()) if (Runs(b)) Send(b, "FixedUpdate");
			Physics.Simulate();
			foreach (var b in Behaviours()) if (Runs(b)) Send(b, "Update");
			iTween.Simulate();
			foreach (var co in coroutines.ToArray()) {
				if (!coroutines.Contains(co)) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { coroutines.Remove(co); continue; }
				if (Time.time + 1e-4f >= co.resumeAt) { coroutines.Remove(co); Advance(co); }
			}
			DestroyPending();	// what the frame destroyed is gone before its GUI is drawn
			GUI.Reset();
			foreach (var b in Behaviours()) if (Runs(b)) { GUI.BeginScript(); Send(b, "OnGUI"); }
			EndOfFrame();
		}

		static void DestroyPending () {
			while (pendingDestroy.Count > 0) {
				var list = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (var o in list) DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void EndOfFrame () {
			DestroyPending();
			if (pendingLoad != null) {
				string name = pendingLoad;
				pendingLoad = null;
				pendingAdditiveLoads.Clear();
				LoadScene(name);
			}
			foreach (var name in pendingAdditiveLoads.ToArray()) { pendingAdditiveLoads.Remove(name); Build(name); }
		}

		static bool Runs (MonoBehaviour b) { return b.started && b.enabled && !b.destroyed && b.go.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours () {
			var list = new List<MonoBehaviour>();
			foreach (var g in Live()) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && !m.destroyed) list.Add(m);
			return list;
		}

		internal static void AwakeTree (GameObject g) {
			if (g.IsPrefab || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Send(m, "Awake"); }
			foreach (Transform t in g.transform.children.ToArray()) AwakeTree(t.go);
		}

		static void DestroyNow (Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.go);
				foreach (var c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
				foreach (var c in g.components) c.destroyed = true;
				g.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			} else if (o is Component c) {
				// Destroying a Transform is silently ignored here, unlike Unity, which refuses
				// with an error.
				if (c is Transform) return;
				if (c is MonoBehaviour m && m.awoken) Send(m, "OnDestroy");
				c.destroyed = true;
				c.go.components.Remove(c);
			} else o.destroyed = true;
		}

		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		/// <summary>Calls a message by name on any access level, as the engine does; an exception is written out.</summary>
		internal static bool Send (MonoBehaviour b, string name, params object[] args) {
			var key = (b.GetType(), name);
			MethodInfo[] ms;
			if (!methods.TryGetValue(key, out ms)) {
				var found = new List<MethodInfo>();
				for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				methods[key] = ms = found.ToArray();
			}
			if (ms.Length == 0) return false;
			MethodInfo mi = ms.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (mi == null) return false;
			try {
				object r = mi.Invoke(b, mi.GetParameters().Length == 0 ? null : args);
				if (r is IEnumerator e) b.StartCoroutine(e);
			} catch (TargetInvocationException ex) {
				log(ex.InnerException.GetType().Name + ": " + ex.InnerException.Message + " (" + b.GetType().Name + "." + name + ")\n" + ex.InnerException.StackTrace);
			}
			return true;
		}

		internal static void Advance (Coroutine co) {
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception ex) { log(ex.GetType().Name + ": " + ex.Message + " (coroutine of " + co.owner.GetType().Name + ")\n" + ex.StackTrace); return; }
			if (!more) return;
			co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time + step / 2;
			coroutines.Add(co);
		}

		internal static GameObject CloneTree (GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var pairs = new List<(Component, Component)>();
			GameObject copy = CloneNode(src, parent, map, pairs);
			foreach (var (s, c) in pairs) c.Remap(s, map);
			return copy;
		}

		static GameObject CloneNode (GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g;
			map[src.transform] = g.transform;
			if (parent != null) { g.transform.parent = parent; }
			g.transform.CopyLocal(src.transform);
			foreach (var c in src.components) {
				if (c is Transform || c.destroyed) continue;
				var nc = c.CloneFor(g);
				g.components.Add(nc);
				map[c] = nc;
				pairs.Add((c, nc));
			}
			foreach (Transform t in src.transform.children.ToArray()) if (!t.go.destroyed) CloneNode(t.go, g.transform, map, pairs);
			return g;
		}

		// a field's value in the copy: objects of the copied tree map to their copies, arrays and lists are copied
		internal static object CopyValue (object v, Type type, Dictionary<Object, Object> map) {
			if (v == null) return null;
			if (v is Object o) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array a) {
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), a.GetType().GetElementType(), map), i);
				return na;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var nl = (IList)Activator.CreateInstance(type);
				foreach (var e in (IList)v) nl.Add(CopyValue(e, type.GetGenericArguments()[0], map));
				return nl;
			}
			if (type.IsValueType || v is string) return v;
			// Other reference values, such as fields of [Serializable] classes, are not copied
			// here and keep the new instance's own initial value, unlike Unity, which copies
			// serialised class fields by value on Instantiate.
			return Skip;
		}
	}
}
