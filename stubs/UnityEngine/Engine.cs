// Stand-in for the Unity engine's player loop: the scene, the frame order, copying prefabs,
// messages found by name, coroutines, taps, circle collisions, destruction and level loads.
// The headless player drives it through Frame, Tap and LoadLevelNow.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static Dictionary<IEnumerator, float> resumeAt = new Dictionary<IEnumerator, float>();
		static HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
		const BindingFlags anyMember = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// Takes an object and its children out of the scene, so it serves as a prefab.
		public static T MakePrefab<T>(T obj) where T : Object {
			foreach (GameObject part in tree(Object.gameObjectOf(obj))) scene.Remove(part);
			return obj;
		}

		static List<GameObject> tree(GameObject root) {
			List<GameObject> all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children) all.AddRange(tree(child.gameObject));
			return all;
		}

		static List<Component> activeComponents() {
			List<Component> all = new List<Component>();
			foreach (GameObject go in scene.ToArray()) {
				if (go.activeInHierarchy) all.AddRange(go.components);
			}
			return all;
		}

		static MethodInfo findMethod(System.Type type, string name) {
			for (System.Type t = type; t != null && t != typeof(Object); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(anyMember)) {
					if (m.Name == name && m.GetParameters().Length <= 1) return m;
				}
			}
			return null;
		}

		// Calls a message if the component has it; an exception is printed and play goes on.
		internal static void send(Component target, string name, object value = null) {
			MethodInfo m = findMethod(target.GetType(), name);
			if (m == null) return;
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = parameters.Length == 0 ? null : new[] { value is string s && parameters[0].ParameterType != typeof(string)
				? System.Convert.ChangeType(s, parameters[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) : value };
			try {
				m.Invoke(m.IsStatic ? null : target, args);
			} catch (TargetInvocationException e) {
				System.Console.Error.WriteLine(e.InnerException);
			}
		}

		static void wake(IEnumerable<Component> components) {
			foreach (Component c in components) {
				if (c.awoken || c.destroyed) continue;
				c.awoken = true;
				send(c, "Awake");
				if (!(c is Behaviour b) || b.enabled) send(c, "OnEnable");
			}
		}

		internal static T instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = Object.gameObjectOf(original);
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			foreach (GameObject go in tree(source)) {
				map[go] = go.copy();
				foreach (Component c in go.components) map[c] = c.copy();
			}
			List<Component> copied = new List<Component>();
			foreach (Object copy in map.Values) {
				remapFields(copy, map);
				copy.destroyed = false;
				if (copy is Component c) {
					c.awoken = c.started = false;
					copied.Add(c);
				} else {
					((GameObject)copy).keptOnLoad = false;
					scene.Add((GameObject)copy);
				}
			}
			GameObject root = (GameObject)map[source];
			root.name = source.name + "(Clone)";
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			wake(copied.FindAll(c => c.gameObject.activeInHierarchy));
			return (T)map[original];
		}

		static void remapFields(object obj, Dictionary<Object, Object> map) {
			for (System.Type t = obj.GetType(); t != null; t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) f.SetValue(obj, remap(f.GetValue(obj), map));
				}
			}
		}

		// A reference into the copied tree points to the copy's counterpart; lists, arrays and
		// listeners are copied so the two trees share none.
		static object remap(object value, Dictionary<Object, Object> map) {
			Object mapped;
			switch (value) {
			case Object o:
				return map.TryGetValue(o, out mapped) ? mapped : o;
			case System.Delegate d:
				System.Delegate result = null;
				foreach (System.Delegate one in d.GetInvocationList()) {
					result = System.Delegate.Combine(result, one.Target is Object t && map.TryGetValue(t, out mapped)
						? System.Delegate.CreateDelegate(one.GetType(), mapped, one.Method) : one);
				}
				return result;
			case System.Array a:
				System.Array array = (System.Array)a.Clone();
				for (int i = 0; i < array.Length; i++) array.SetValue(remap(array.GetValue(i), map), i);
				return array;
			case IList list:
				IList newList = (IList)System.Activator.CreateInstance(value.GetType());
				foreach (object item in list) newList.Add(remap(item, map));
				return newList;
			case Events.UnityEvent<float> e:
				object newEvent = System.Activator.CreateInstance(value.GetType());
				foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)) f.SetValue(newEvent, remap(f.GetValue(value), map));
				return newEvent;
			default:
				return value;
			}
		}

		internal static void startCoroutine(MonoBehaviour owner, IEnumerator routine) {
			routines.Add(new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine));
			step(routine);
		}

		static bool step(IEnumerator routine) {
			if (!routine.MoveNext()) return false;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt[routine] = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void runCoroutines() {
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> r in routines.ToArray()) {
				bool alive = r.Key && r.Key.gameObject.activeInHierarchy;
				if (alive && Time.time < resumeAt[r.Value]) continue;
				if (!alive || !step(r.Value)) {
					routines.Remove(r);
					resumeAt.Remove(r.Value);
				}
			}
		}

		/// <summary>
		/// Unlike Unity's 2D physics, which steps in FixedUpdate and resolves contacts, this moves
		/// bodies once per frame by gravity and velocity only, and overlapping circles pass through
		/// each other.
		/// </summary>
		static void physics() {
			List<CircleCollider2D> colliders = new List<CircleCollider2D>();
			foreach (Component c in activeComponents()) {
				if (c is Rigidbody2D body) {
					body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
					body.transform.position += (Vector3)body.velocity * Time.deltaTime;
				}
				if (c is CircleCollider2D circle && circle.enabled) colliders.Add(circle);
			}
			HashSet<(CircleCollider2D, CircleCollider2D)> now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (!a.GetComponent<Rigidbody2D>() && !b.GetComponent<Rigidbody2D>()) continue;
					if (Vector2.Distance(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					// Only OnCollisionEnter2D is sent, when a pair starts to overlap; Unity also
					// sends OnCollisionStay2D and OnCollisionExit2D, which never arrive here.
					a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			touching = now;
		}

		// The tap goes to the nearest collider, by z, that holds the tapped world point.
		static void tap() {
			if (!Input.mouseDown || !Camera.main) return;
			// Unity finds the OnMouseDown target by a raycast from the camera; here it is a plain
			// 2D distance test against circle colliders only.
			Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			CircleCollider2D hit = null;
			foreach (Component c in activeComponents()) {
				if (c is CircleCollider2D circle && circle.enabled && Vector2.Distance(point, c.transform.position) < circle.worldRadius
					&& (hit == null || c.transform.position.z < hit.transform.position.z)) hit = circle;
			}
			if (hit) hit.gameObject.SendMessage("OnMouseDown");
		}

		static void destroyNow(Object obj) {
			if (obj is Component c) {
				if (c.awoken) send(c, "OnDestroy");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.parent = null;
			foreach (GameObject part in tree(go)) {
				scene.Remove(part);
				part.destroyed = true;
				foreach (Component pc in part.components) {
					if (pc.awoken) send(pc, "OnDestroy");
					pc.destroyed = true;
				}
			}
		}

		// A button press or slider move (input) is handled after the Updates, as the UI's event
		// system does, so what it destroys is gone before the next frame.
		public static void Frame(System.Action input = null) {
			// Unity measures deltaTime from real elapsed time; here every frame is a fixed 1/60
			// second times timeScale, so runs repeat exactly and a timeScale of 0 stops Time.time.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			wake(activeComponents());
			foreach (Component c in activeComponents()) {
				if (c is Behaviour b && b.enabled && !b.started && b.awoken && !b.destroyed) {
					b.started = true;
					send(b, "Start");
				}
			}
			physics();
			tap();
			foreach (Component c in activeComponents()) {
				if (c is Behaviour b && b.enabled && b.started && !b.destroyed) send(b, "Update");
			}
			if (input != null) input();
			runCoroutines();
			foreach (Object obj in destroyQueue.ToArray()) destroyNow(obj);
			destroyQueue.Clear();
			Input.mouseDown = false;
			Input.touchCount = 0;
			if (Application.pendingLevel != null) LoadLevelNow(Application.pendingLevel);
		}

		public static void Tap(float x, float y) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDown = true;
			Input.touchCount = 1;
			Frame();
		}

		// Everything not kept by DontDestroyOnLoad goes, then the level's builder runs.
		public static void LoadLevelNow(string name) {
			Application.pendingLevel = null;
			foreach (GameObject go in scene.ToArray()) {
				if (go.transform.parent == null && !go.keptOnLoad) destroyNow(go);
			}
			Application.loadedLevelName = name;
			// A level with no registered builder throws KeyNotFoundException, where Unity logs an
			// error for a scene it cannot load.
			Application.levelBuilders[name]();
		}
	}
}
