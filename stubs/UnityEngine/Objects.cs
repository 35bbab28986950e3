// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform and
// MonoBehaviour with its lifecycle (Awake, OnEnable, Start, Update, OnGUI, OnDisable) and Invoke.
// Plain: nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}
		/// <summary>
		/// Reference equality only, so a destroyed object does not Equals null here, while Unity's
		/// Equals compares the way its == does.
		/// </summary>
		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Only a Prefab from Resources.Load can be cloned here; any other object fails the cast,
		/// while Unity's Instantiate copies any object.
		/// </summary>
		public static Object Instantiate(Object original) {
			Prefab prefab = (Prefab)original;
			return Engine.build(() => {
				GameObject go = prefab.build();
				go.name = prefab.name + "(Clone)";
				return go;
			});
		}

		/// <summary>
		/// Only game objects are queued; a component passed in is left as it is, while Unity's
		/// Destroy removes that component.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject go && !go.destroyed) {
				Engine.toDestroy.Add(go);
			}
		}

		public static void DontDestroyOnLoad(Object obj) {
			Transform t = obj is GameObject go ? go.transform : ((Component)obj).transform;
			while (t.parent != null) {
				t = t.parent;
			}
			t.gameObject.kept = true;
		}

		// Active components of type T, oldest first.
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
		}
	}

	class Prefab : Object {
		internal Func<GameObject> build;
	}

	public class GameObject : Object {
		internal bool kept;
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			Engine.roots.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// On an active object Awake and OnEnable run at once (while a scene or prefab is being
		// built, once it is whole); on an inactive one they wait for its activation.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) {
				Engine.enable(b);
			}
			return c;
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : class {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found == null && child.gameObject.activeInHierarchy) {
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public void SetActive(bool value) {
			if (activeSelf == value) {
				return;
			}
			List<MonoBehaviour> wasActive = behavioursInTree().Where(b => b.gameObject.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (MonoBehaviour b in behavioursInTree()) {
				bool now = b.gameObject.activeInHierarchy;
				if (now && !wasActive.Contains(b)) {
					Engine.enable(b);
				} else if (!now && wasActive.Contains(b)) {
					b.call("OnDisable");
				}
			}
		}

		internal List<MonoBehaviour> behavioursInTree() {
			List<MonoBehaviour> list = components.OfType<MonoBehaviour>().ToList();
			foreach (Transform child in transform.children) {
				list.AddRange(child.gameObject.behavioursInTree());
			}
			return list;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Transform : Component {
		private Transform _parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Quaternion localRotation { get; set; }

		// The local position is kept as it is.
		public Transform parent {
			get { return _parent; }
			// Unity's parent setter instead keeps the world position and changes the local one.
			set {
				if (_parent != null) {
					_parent.children.Remove(this);
				} else {
					Engine.roots.Remove(gameObject);
				}
				_parent = value;
				if (value != null) {
					value.children.Add(this);
				} else {
					Engine.roots.Add(gameObject);
				}
			}
		}

		public Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		// Rotation is ignored.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken;
		internal bool started;
		private static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Runs the named method of this script, private ones too, if it has one.
		internal void call(string method) {
			(Type, string) key = (GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = m;
			}
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		public void Invoke(string method, float time) {
			Engine.invokes.Add(new Invocation { target = this, method = method, time = Time.now + time, rate = -1 });
		}

		public void InvokeRepeating(string method, float time, float repeatRate) {
			Engine.invokes.Add(new Invocation { target = this, method = method, time = Time.now + time, rate = repeatRate });
		}

		public void CancelInvoke(string method) {
			Engine.invokes.RemoveAll(i => ReferenceEquals(i.target, this) && i.method == method);
		}

		public bool IsInvoking(string method) {
			return Engine.invokes.Exists(i => ReferenceEquals(i.target, this) && i.method == method);
		}
	}

	class Invocation {
		internal MonoBehaviour target;
		internal string method;
		internal double time;
		internal float rate;
	}

	public class HideInInspector : Attribute {
	}
}
