// Stand-in for the Unity engine's player loop and scene loading: what Unity's native side does,
// driven from outside by the player and the tests (scenes and prefabs registered as code, frames
// stepped one at a time, 1/60 s of game time each).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<GameObject> toDestroy = new List<GameObject>();
		internal static Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		private static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static List<MonoBehaviour> pending;
		internal static string levelToLoad;

		public const float frameTime = 1f / 60f;

		// Set by Application.Quit.
		public static bool quit { get; internal set; }

		public static void registerScene(string name, Action build) {
			scenes[name] = build;
		}

		public static void registerPrefab(string path, Func<GameObject> build) {
			prefabs[path] = build;
		}

		public static List<GameObject> rootObjects {
			get { return roots.ToList(); }
		}

		// A clean engine, as at the app's start: every object gone (without callbacks), no invokes,
		// tweens or input, time 0.
		public static void reset() {
			foreach (GameObject go in roots.ToList()) {
				markDestroyed(go);
			}
			roots.Clear();
			components.Clear();
			invokes.Clear();
			toDestroy.Clear();
			pending = null;
			levelToLoad = null;
			quit = false;
			Time.now = 0;
			Input.endFrame();
			Holoville.HOTween.HOTween.Kill();
		}

		// Destroys every root object not kept, then builds the scene; Awake and OnEnable run once
		// it is whole.
		public static void loadScene(string name) {
			foreach (GameObject go in roots.ToList()) {
				if (!go.kept) {
					destroyNow(go);
				}
			}
			build(() => {
				scenes[name]();
				return 0;
			});
		}

		internal static T build<T>(Func<T> create) {
			List<MonoBehaviour> outer = pending;
			pending = new List<MonoBehaviour>();
			List<MonoBehaviour> built;
			T result;
			try {
				result = create();
			} finally {
				built = pending;
				pending = outer;
			}
			foreach (MonoBehaviour b in built) {
				wake(b);
			}
			return result;
		}

		internal static void enable(MonoBehaviour b) {
			if (pending == null) {
				wake(b);
			} else if (!pending.Contains(b)) {
				pending.Add(b);
			}
		}

		private static void wake(MonoBehaviour b) {
			if (!b.gameObject.activeInHierarchy) {
				return;
			}
			if (!b.awoken) {
				b.awoken = true;
				b.call("Awake");
			}
			b.call("OnEnable");
		}

		// Frames for that much game time, or until Application.Quit.
		public static void run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++) {
				step();
			}
		}

		// One frame: taps on UI items, Start, Update, due invokes, tweens, OnGUI, then destroys and
		// a level load.
		public static void step() {
			Time.now += frameTime;
			tk2dUIItem.processTaps();
			foreach (MonoBehaviour b in live()) {
				if (!b.started && isLive(b)) {
					b.started = true;
					b.call("Start");
				}
			}
			foreach (MonoBehaviour b in live()) {
				if (b.started && isLive(b)) {
					b.call("Update");
				}
			}
			foreach (Invocation i in invokes.ToList()) {
				if (!invokes.Contains(i) || i.time > Time.now + 1e-6) {
					continue;
				}
				if (i.rate < 0 || i.target.destroyed) {
					invokes.Remove(i);
				} else {
					i.time += i.rate;
				}
				if (!i.target.destroyed) {
					i.target.call(i.method);
				}
			}
			Holoville.HOTween.HOTween.update(frameTime);
			foreach (MonoBehaviour b in live()) {
				if (b.started && isLive(b)) {
					b.call("OnGUI");
				}
			}
			while (toDestroy.Count > 0) {
				List<GameObject> list = toDestroy.ToList();
				toDestroy.Clear();
				list.ForEach(destroyNow);
			}
			if (levelToLoad != null) {
				string name = levelToLoad;
				levelToLoad = null;
				loadScene(name);
			}
			Input.endFrame();
		}

		private static List<MonoBehaviour> live() {
			return components.OfType<MonoBehaviour>().Where(isLive).ToList();
		}

		private static bool isLive(MonoBehaviour b) {
			return !b.destroyed && b.gameObject.activeInHierarchy;
		}

		private static void destroyNow(GameObject go) {
			if (go.destroyed) {
				return;
			}
			foreach (MonoBehaviour b in go.behavioursInTree()) {
				if (isLive(b)) {
					b.call("OnDisable");
				}
			}
			markDestroyed(go);
			if (go.transform.parent != null) {
				go.transform.parent.children.Remove(go.transform);
			} else {
				roots.Remove(go);
			}
		}

		private static void markDestroyed(GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
				components.Remove(c);
			}
			foreach (Transform child in go.transform.children) {
				markDestroyed(child.gameObject);
			}
		}
	}
}
