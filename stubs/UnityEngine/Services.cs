// Stand-in for the Unity engine's services the scripts call: time, input, screen, application,
// resources, camera rays and colliders, immediate-mode GUI buttons, logging, audio sources,
// random numbers and the Android Java bridge. Plain: no drawing, no sound, no Java VM.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		internal static double now;

		public static float time {
			get { return (float)now; }
		}
	}

	public enum KeyCode {
		Escape
	}

	// Fed from outside: press, move, release and key-up last for one frame.
	public static class Input {
		private static bool down;
		private static bool up;
		private static KeyCode? keyUp;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetButtonDown(string buttonName) {
			return down;
		}

		public static bool GetButtonUp(string buttonName) {
			return up;
		}

		public static bool GetKeyUp(KeyCode key) {
			return keyUp == key;
		}

		public static void press(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
			down = true;
		}

		public static void move(float x, float y) {
			mousePosition = new Vector3(x, y, 0);
		}

		public static void release() {
			up = true;
		}

		public static void releaseKey(KeyCode key) {
			keyUp = key;
		}

		internal static void endFrame() {
			down = false;
			up = false;
			keyUp = null;
		}
	}

	public static class Screen {
		public static int width {
			get { return 720; }
		}
		public static int height {
			get { return 1280; }
		}
	}

	public enum RuntimePlatform {
		Android
	}

	public static class Application {
		public static RuntimePlatform platform {
			get { return RuntimePlatform.Android; }
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) {
			Engine.levelToLoad = name;
		}

		public static void Quit() {
			Engine.quit = true;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL " + url);
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	// A registered prefab, else a text file from the Resources folder beside the game, else null.
	public static class Resources {
		public static Object Load(string path) {
			if (Engine.prefabs.TryGetValue(path, out Func<GameObject> build)) {
				return new Prefab { name = Path.GetFileName(path), build = build };
			}
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;

		public Transform transform {
			get { return collider.transform; }
		}
	}

	// Orthographic, 100 pixels to a unit, centred on its position.
	public class Camera : Component {
		public Ray ScreenPointToRay(Vector3 point) {
			Vector3 p = transform.position;
			return new Ray {
				origin = new Vector3(p.x + (point.x - Screen.width / 2f) / 100f, p.y + (point.y - Screen.height / 2f) / 100f, p.z)
			};
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 p = transform.position;
			return new Vector3((point.x - p.x) * 100f + Screen.width / 2f, (point.y - p.y) * 100f + Screen.height / 2f, point.z - p.z);
		}
	}

	// A box of the given size around its object, scaled with it.
	public class Collider : Component {
		public bool enabled = true;
		public Vector2 size;

		internal bool holds(Vector3 point) {
			Vector3 c = transform.position;
			Vector3 s = transform.lossyScale;
			return Math.Abs(point.x - c.x) < Math.Abs(s.x * size.x) / 2 && Math.Abs(point.y - c.y) < Math.Abs(s.y * size.y) / 2;
		}
	}

	public static class Physics {
		// The nearest (lowest z) enabled collider of an active object under the ray.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			Collider best = null;
			foreach (Collider c in Object.FindObjectsOfType<Collider>()) {
				if (c.enabled && c.holds(ray.origin) && (best == null || c.transform.position.z < best.transform.position.z)) {
					best = c;
				}
			}
			hitInfo = new RaycastHit { collider = best };
			return best != null;
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin { get; } = new GUISkin();

		// True on the frame a tap is released inside the rect; GUI's y runs down from the top.
		public static bool Button(Rect position, string text) {
			return Input.GetButtonUp("Fire1") && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine(message);
		}
	}

	public class AudioSource : Component {
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}
	}

	public static class Random {
		private static System.Random random = new System.Random();

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	// No Java VM: calls do nothing; a Java object asked for is a plain one, any other value the default.
	public class AndroidJavaObject : IDisposable {
		public T Call<T>(string methodName, params object[] args) {
			return plain<T>();
		}

		public T Get<T>(string fieldName) {
			return plain<T>();
		}

		public T GetStatic<T>(string fieldName) {
			return plain<T>();
		}

		public void CallStatic(string methodName, params object[] args) {
		}

		public void Dispose() {
		}

		private static T plain<T>() {
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) {
		}
	}
}
