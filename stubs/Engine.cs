// Stand-in for the Unity engine, not the engine itself: the objects of the running scene and the
// frame loop, with only what the game's scripts call and what the scenes and the host need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Every object of the running scene and the kept ones, in creation order. Events records
		/// scene loads, sounds and URLs; Report, when set, is told each as it happens.
		/// </summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly List<string> Events = new List<string>();
		public static Action<string> Report;
		internal static string level;
		static readonly List<GameObject> destroyed = new List<GameObject>();

		// A fresh start: no objects, no events, then scene name.
		public static void Start(string name) {
			Objects.Clear();
			Events.Clear();
			destroyed.Clear();
			Input.Clear();
			Load(name);
		}

		// One frame: Start on each behaviour not yet started, then Update on each, in creation order.
		// Destroy and LoadLevel take effect at its end, and the input of the frame is dropped.
		public static void Step() {
			foreach (string m in new[] { "Start", "Update" }) {
				foreach (GameObject o in Objects.ToArray()) {
					foreach (Component c in o.components.ToArray()) {
						if (o.activeSelf && c is MonoBehaviour b && b.started == (m == "Update")) {
							b.started = true;
							b.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
						}
					}
				}
			}
			foreach (GameObject o in destroyed) {
				Objects.Remove(o);
				o.transform.parent = null;
			}
			destroyed.Clear();
			Input.Clear();
			if (level != null) {
				string name = level;
				level = null;
				Load(name);
			}
		}

		internal static void Log(string e) {
			Events.Add(e);
			Report?.Invoke(e);
		}

		internal static void Destroy(GameObject o) {
			destroyed.Add(o);
			foreach (Transform t in o.transform) {
				Destroy(t.gameObject);
			}
		}

		static void Load(string name) {
			Objects.RemoveAll(o => !o.kept);
			Log("scene " + name);
			Scenes.Build(name);
		}
	}

	public class Object {
		public string name;

		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}

		public static Object Instantiate(Object original) {
			GameObject from = (GameObject)original, o = new GameObject(from.name);
			foreach (Component c in from.components) {
				if (!(c is Transform)) {
					o.components.Add(c.CopyTo(o));
				}
			}
			return o;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf { get; private set; } = true;

		// inScene false makes an asset, such as a prefab, that no scene holds.
		public GameObject(string name, bool inScene = true) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) {
				Engine.Objects.Add(this);
			}
		}

		public static GameObject Find(string name) {
			return Engine.Objects.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default;
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject o) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	/// <summary>
	/// position is the parent's position plus localPosition; localScale is only stored.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		Transform p;
		readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return p == null ? localPosition : p.position + localPosition; }
			set { localPosition = p == null ? value : value - p.position; }
		}

		public Transform parent {
			get { return p; }
			set {
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) {
			return children[index];
		}

		public void DetachChildren() {
			foreach (Transform t in children.ToArray()) {
				t.parent = null;
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}
	}
}
