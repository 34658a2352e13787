// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members that the game's
// scripts call, run as Unity runs scripts, with no physics or rendering. Engine holds the few
// members of its own that the host needs: scene builders, one frame, a key press.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static int pendingLevel = -1;
		static KeyCode pressed = KeyCode.None;
		public static bool quit;

		public static void RegisterScene(int index, Action build) {
			scenes[index] = build;
		}

		/// <summary>
		/// Drops the current scene's objects and builds scene index at once.
		/// </summary>
		public static void LoadScene(int index) {
			objects.Clear();
			behaviours.Clear();
			Application.loadedLevel = index;
			scenes[index]();
		}

		/// <summary>
		/// The key is down during the next frame only.
		/// </summary>
		public static void PressKey(KeyCode key) {
			pressed = key;
		}

		/// <summary>
		/// Starts each script that is due, then updates every enabled script on an active object,
		/// in the order they were added; a level asked for during the frame is loaded at its end.
		/// </summary>
		public static void RunFrame(float seconds) {
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Input.keyDown = pressed;
			pressed = KeyCode.None;
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.isActiveAndEnabled) b.Begin();
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.isActiveAndEnabled) {
					b.Begin();
					b.Call("Update", null);
				}
			}
			Input.keyDown = KeyCode.None;
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active; }
		}

		public void SetActive(bool value) {
			active = value;
			if (value) {
				foreach (Component c in components.ToArray()) {
					if (c is MonoBehaviour) ((MonoBehaviour)c).Wake();
				}
			}
		}

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T) return c as T;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null) {
				Engine.behaviours.Add(b);
				if (active) b.Wake();
			}
			return c;
		}

		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.active && o.name == name);
		}

		/// <summary>
		/// Calls methodName on every script of this object, with value where the method takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName, value);
			}
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;

		public bool isActiveAndEnabled {
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		bool awake;
		bool started;

		internal void Wake() {
			if (!awake) {
				awake = true;
				Call("Awake", null);
			}
		}

		internal void Begin() {
			if (!started) {
				started = true;
				Call("Start", null);
			}
		}

		internal void Call(string methodName, object value) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null) return;
			object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Collider : Component {
	}

	public struct WheelHit {
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider {
		WheelHit groundHit;

		public void GetGroundHit(out WheelHit hit) {
			hit = groundHit;
		}

		/// <summary>
		/// The host's part: what the wheel touches on the next frames.
		/// </summary>
		public void SetGroundHit(WheelHit hit) {
			groundHit = hit;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	public class Texture2D {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>
		/// Interpolates each part, then scales the result back to unit length.
		/// </summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			Quaternion q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float unscaledDeltaTime;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value) {
			prefs[key] = value;
		}

		public static float GetFloat(string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0;
		}

		public static void SetFloat(string key, float value) {
			prefs[key] = value;
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27,
	}

	public static class Input {
		internal static KeyCode keyDown = KeyCode.None;

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(int index) {
			Engine.pendingLevel = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}

		/// <summary>
		/// Prints the address on stdout, as the device's browser would open it.
		/// </summary>
		public static void OpenURL(string url) {
			Console.WriteLine("Browser opens " + url);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}

	/// <summary>
	/// Finds the C# class whose full name is the Java class name and calls its methods by name.
	/// </summary>
	public class AndroidJavaObject {
		object instance;

		public AndroidJavaObject(string className, params object[] args) {
			instance = Activator.CreateInstance(Type.GetType(className, true), args);
		}

		public void Call(string methodName, params object[] args) {
			Call<object>(methodName, args);
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args) {
			return (ReturnType)instance.GetType().GetMethod(methodName).Invoke(instance, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
