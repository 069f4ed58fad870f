// Stand-in for the Unity engine: only the members the game's scripts call, plus a small host side
// (Engine, and the setters of Input, Screen and Application) with which the example and the tests
// build a scene and run its frames. It draws nothing and simulates no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host side: runs frames over every object created since the last Clear.
	/// </summary>
	public static class Engine {
		public const float Step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();

		public static void Clear() {
			objects.Clear();
			Time.frameCount = 0;
			Input.mousePosition = Vector3.zero;
			Input.mouseHeld = Input.mouseWasHeld = false;
			Input.touches = new Touch[0];
			Input.keysHeld.Clear();
			Input.keysWereHeld.Clear();
			Screen.width = 800;
			Screen.height = 480;
			Application.platform = RuntimePlatform.WindowsEditor;
			PlayerPrefs.values.Clear();
			Advertisements.Advertisement.gameId = null;
			AdColony.zones = new string[0];
		}

		internal static IEnumerable<T> Active<T>() {
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();
		}

		/// <summary>
		/// Start once before a behaviour's first Update, then FixedUpdate, Update, one step of each
		/// coroutine and LateUpdate; then time moves on by Step.
		/// </summary>
		public static void Frame() {
			var behaviours = Active<MonoBehaviour>();
			// A coroutine started during this frame takes its next step in the next one.
			var due = behaviours.ToDictionary(b => b, b => b.routines.ToArray());
			foreach (var b in behaviours.Where(b => !b.started)) {
				if (b.gameObject.activeSelf) {
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (var phase in new[] { "FixedUpdate", "Update", null, "LateUpdate" }) {
				foreach (var b in behaviours.Where(b => b.started)) {
					if (!b.gameObject.activeSelf) continue;
					if (phase != null) b.Call(phase);
					else foreach (var routine in due[b]) {
						if (b.routines.Contains(routine) && !routine.MoveNext()) b.routines.Remove(routine);
					}
				}
			}
			Time.frameCount++;
			Input.mouseWasHeld = Input.mouseHeld;
			Input.keysWereHeld = new HashSet<KeyCode>(Input.keysHeld);
		}

		public static void Frames(int count) {
			for (int i = 0; i < count; i++) Frame();
		}
	}

	public class Object {
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }
		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}

		/// <summary>
		/// Hiding an object stops its coroutines; showing it wakes the behaviours not yet awake.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				if (!value) b.routines.Clear();
				else b.Wake();
			}
		}

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf && component is MonoBehaviour b) b.Wake();
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method on every behaviour of the object, with the value where the method
		/// takes one. A message nobody receives, or a value its parameter cannot take, throws.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToList()) {
				var method = b.GetType().GetMethods(MonoBehaviour.Any).FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length < 2);
				if (method == null) continue;
				received = true;
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				throw new MissingMethodException(name + " has no receiver for " + methodName);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal bool awake, started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		internal void Call(string method) {
			var m = GetType().GetMethod(method, Any, null, Type.EmptyTypes, null);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal void Wake() {
			if (awake) return;
			awake = true;
			Call("Awake");
		}

		/// <summary>
		/// Runs the routine to its first yield now, then one step a frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add(routine);
		}
	}

	public class Transform : Component {
		// No parenting: the local and world values are the same.
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	/// <summary>
	/// Orthographic, looking along +z, 10 world units high whatever the screen size.
	/// </summary>
	public class Camera : Component {
		public static Camera main { get { return Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera[] allCameras { get { return Engine.Active<Camera>().ToArray(); } }
		public static int allCamerasCount { get { return allCameras.Length; } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			float k = Screen.height / 10f;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * k + Screen.width / 2f, (p.y - c.y) * k + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			float k = Screen.height / 10f;
			Vector3 c = transform.position;
			return new Vector3((s.x - Screen.width / 2f) / k + c.x, (s.y - Screen.height / 2f) / k + c.y, s.z + c.z);
		}

		public Ray ScreenPointToRay(Vector3 s) { return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
		}

		/// <summary>
		/// Hits the nearest active Collider, each a box of its object's position and scale. A ray
		/// that starts inside a box does not hit it.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			foreach (var c in Engine.Active<Collider>()) {
				Vector3 o = origin - c.transform.position, e = c.transform.localScale * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++) {
					float half = Math.Abs(e[i]);
					if (d[i] == 0) {
						if (Math.Abs(o[i]) > half) near = float.PositiveInfinity;
						continue;
					}
					float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || near < 0 || near > maxDistance || (hit.collider != null && near >= hit.distance)) continue;
				hit = new RaycastHit { collider = c, point = origin + d * near, distance = near };
			}
			return hit.collider != null;
		}
	}

	public class Collider : Component {}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Collision(Collider collider, params ContactPoint[] contacts) { this.collider = collider; this.contacts = contacts; }
	}

	public struct ContactPoint {
		public Collider thisCollider, otherCollider;
		public ContactPoint(Collider thisCollider, Collider otherCollider) { this.thisCollider = thisCollider; this.otherCollider = otherCollider; }
	}

	/// <summary>
	/// Keeps the values set on it; nothing moves it.
	/// </summary>
	public class Rigidbody : Component {
		public float drag, mass = 1;
		public bool isKinematic;
		public Vector3 centerOfMass, velocity;
	}

	/// <summary>
	/// Keeps the values set on it; rpm is set by the host.
	/// </summary>
	public class WheelCollider : Component {
		public float steerAngle, brakeTorque, motorTorque, rpm, suspensionDistance;
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Component {
		public AudioClip clip;
		public bool playOnAwake, loop;
		public AudioRolloffMode rolloffMode;
		public float volume = 1, pitch = 1;
		public bool isPlaying { get; private set; }
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum WrapMode { Once, Loop }

	public class Animation : Component {
		public WrapMode wrapMode;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class GUITexture : Component {
		public Rect pixelInset;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Sprite : Object {
		public Rect rect;
	}

	public class Texture2D : Object {}

	public class AudioClip : Object {}

	public static class Resources {
		/// <summary>
		/// A blank placeholder of the asked type, named after its path.
		/// </summary>
		public static Object Load(string path, Type type) {
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = path;
			return asset;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Time {
		internal static int frameCount;
		public static float time { get { return frameCount * Engine.Step; } }
		public static float deltaTime { get { return Engine.Step; } }
		public static float timeSinceLevelLoad { get { return time; } }
	}

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// The host sets the mouse, the touches and the keys held; presses and releases are the changes
	/// since the last frame.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool mouseWasHeld;
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseHeld && !mouseWasHeld; }
		public static bool GetMouseButtonUp(int button) { return !mouseHeld && mouseWasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysWereHeld.Contains(key); }
	}

	public enum ScreenOrientation { Landscape, LandscapeLeft }

	public static class Screen {
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 direction, Color color) {}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}
}
