// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform):
// only the members the game calls, with the behaviour the scripts rely on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool isNull(Object o) {
			return o is null || o.destroyed;
		}

		public static implicit operator bool(Object o) {
			return !isNull(o);
		}

		public static bool operator ==(Object a, Object b) {
			return isNull(a) ? isNull(b) : (object)a == b;
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		// The GameObject itself, or the one a component sits on.
		internal static GameObject gameObjectOf(Object obj) {
			return obj as GameObject ?? (obj as Component).gameObject;
		}

		internal Object copy() {
			return (Object)MemberwiseClone();
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Engine.instantiate(original, position, rotation);
		}

		public static void Destroy(Object obj) {
			if (obj) Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			gameObjectOf(obj).keptOnLoad = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool keptOnLoad;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			// Unlike Unity, SetActive calls no OnEnable or OnDisable; a newly active object's
			// components get Awake and OnEnable at the next Frame.
			activeSelf = value;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			if (c is Transform t) {
				if (transform) {
					components.Remove(transform);
					t.parent = transform.parent;
					transform.parent = null;
				}
				components.Insert(0, t);
				transform = t;
			} else {
				components.Add(c);
			}
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			// A message that no component has is skipped silently, where Unity's default
			// RequireReceiver option logs an error.
			foreach (Component c in components.ToArray()) {
				Engine.send(c, methodName, value);
			}
		}

		public static GameObject Find(string name) {
			foreach (GameObject go in Engine.scene) {
				if (go.name == name && go.activeInHierarchy) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) {
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.startCoroutine(this, routine);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the local position, as the player builds its scenes by hand.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public Vector3 lossyScale {
			get { return parent ? Vector3.Scale(parent.lossyScale, localScale) : localScale; }
		}

		// World position, without rotation: a child's offset is scaled by its parents.
		public Vector3 position {
			get { return parent ? parent.position + Vector3.Scale(parent.lossyScale, localPosition) : localPosition; }
			set { localPosition = parent ? Vector3.Divide(value - parent.position, parent.lossyScale) : value; }
		}

		public void Rotate(float x, float y, float z) {
			rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(x, y, z));
		}
	}

	public struct Rect {
		public float width, height;
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;

		public Rect rect { get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; } }
	}
}
