// Stand-in for the Unity engine's version-3 API (UnityEngine.dll), which can't be had here: not the engine,
// only the members that the scripts in src/ and the player call. player/ does the engine's part: it loads the
// scenes, runs the frames and sends the messages; the stand-in keeps the state and prints what it would show.
using System.Collections.Generic;

namespace UnityEngine {

public class Object {
	public string name;

	/// <summary>
	/// Casting the target to GameObject means passing a component throws here, unlike Unity, which
	/// keeps the component's whole GameObject.
	/// </summary>
	public static void DontDestroyOnLoad(Object target) {
		((GameObject)target).kept = true;
	}
}

public class GameObject : Object {
	// the objects of the loaded scenes, in the order they were made
	public static List<GameObject> all = new List<GameObject>();

	public string tag = "Untagged";
	// version 3: an object runs and shows by its own flag only
	public bool active = true;
	public bool kept;
	public List<Component> components = new List<Component>();
	public Transform transform;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		all.Add(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public Component GetComponent(System.Type type) {
		foreach (Component component in components)
			if (type.IsInstanceOfType(component)) return component;
		return null;
	}

	public void SetActiveRecursively(bool state) {
		active = state;
		foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
	}

	public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
	public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
	public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
	public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }
	public ParticleEmitter particleEmitter { get { return GetComponent(typeof(ParticleEmitter)) as ParticleEmitter; } }
	public Animation animation { get { return GetComponent(typeof(Animation)) as Animation; } }
}

public class Component : Object {
	public GameObject gameObject;

	public Transform transform { get { return gameObject.transform; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
	public AudioSource audio { get { return gameObject.GetComponent(typeof(AudioSource)) as AudioSource; } }
	public GUIText guiText { get { return gameObject.GetComponent(typeof(GUIText)) as GUIText; } }

	/// <summary>
	/// Any tag is simply compared, so a tag that is not defined gives false in this stub, unlike
	/// Unity, which reports an error for an undefined tag.
	/// </summary>
	public bool CompareTag(string tag) {
		return gameObject.tag == tag;
	}
}

public class Behaviour : Component {
}

public class MonoBehaviour : Behaviour {
	// a call waiting on game time: an Invoke, an InvokeRepeating or a coroutine's next step
	public class Call {
		public MonoBehaviour owner;
		public string method;
		public System.Collections.IEnumerator routine;
		public float due;
		public float repeat = -1;
	}

	public static List<Call> calls = new List<Call>();

	public bool awake, started;

	public void Invoke(string method, float delay) {
		calls.Add(new Call { owner = this, method = method, due = Time.time + delay });
	}

	public void InvokeRepeating(string method, float delay, float rate) {
		calls.Add(new Call { owner = this, method = method, due = Time.time + delay, repeat = rate });
	}
}

public class Transform : Component {
	Transform owner;
	Vector3 angles;
	public List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Transform parent {
		get { return owner; }
		// Unlike Unity, setting null here throws instead of unparenting, and a new parent does not
		// take the transform out of the old parent's children list.
		set { owner = value; value.children.Add(this); }
	}

	// no parent rotation or scale
	public Vector3 position {
		get { return owner == null ? localPosition : owner.position + localPosition; }
		set { localPosition = owner == null ? value : value - owner.position; }
	}

	// one stored rotation, each angle kept in 0 to 360
	public Vector3 eulerAngles {
		get { return angles; }
		set { angles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
	}

	public Vector3 localEulerAngles {
		get { return eulerAngles; }
		set { eulerAngles = value; }
	}

	/// <summary>
	/// Only the z angle is used, so x and y turns leave up unchanged in this stub, unlike Unity,
	/// which turns up by the whole rotation; for example, z = 90 gives (-1, 0, 0).
	/// </summary>
	public Vector3 up {
		get {
			float turn = angles.z * System.MathF.PI / 180;
			return new Vector3(-System.MathF.Sin(turn), System.MathF.Cos(turn), 0);
		}
	}

	/// <summary>
	/// This always gives (0, 0, 1) whatever the rotation, unlike Unity, whose forward turns with
	/// the object.
	/// </summary>
	public Vector3 forward { get { return Vector3.forward; } }

	static float wrap(float angle) {
		angle = angle % 360;
		if (angle < 0) angle += 360;
		return angle;
	}
}

public class Texture2D : Object {
}

public class AudioClip : Object {
}

public class Material : Object {
	public Texture2D mainTexture;
	public Vector2 offset;

	/// <summary>
	/// The property name is ignored and only one offset is kept, unlike Unity, which sets the
	/// offset of the named texture.
	/// </summary>
	public void SetTextureOffset(string property, Vector2 offset) {
		this.offset = offset;
	}
}

public class Renderer : Component {
	public bool enabled = true;
	public Material material;
}

public enum ForceMode { Acceleration }

public class Rigidbody : Component {
	public Vector3 velocity;
	public Vector3 angularVelocity;

	// one physics step of Time.fixedDeltaTime
	public void AddForce(Vector3 force, ForceMode mode) {
		velocity = velocity + force * Time.fixedDeltaTime;
	}

	public void AddTorque(Vector3 torque, ForceMode mode) {
		angularVelocity = angularVelocity + torque * Time.fixedDeltaTime;
		// the engine's default cap on the angular speed, 7 rad/s
		if (angularVelocity.z > 7) angularVelocity.z = 7;
		if (angularVelocity.z < -7) angularVelocity.z = -7;
	}
}

// a box around its object
public class Collider : Component {
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);
}

public class Collision {
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 normal;
	public float distance;
}

public struct Ray {
	public Vector3 origin, direction;

	public Ray(Vector3 origin, Vector3 direction) {
		this.origin = origin;
		this.direction = direction;
	}
}

public static class Physics {
	// the nearest box of an active object that the ray enters within the distance; a box that the ray starts in is skipped
	public static bool Raycast(Ray ray, out RaycastHit hit, float distance) {
		hit = new RaycastHit();
		foreach (GameObject thing in GameObject.all) {
			Collider box = thing.collider;
			if (!thing.active || box == null) continue;
			Vector3 low = thing.transform.position + box.center - box.size * 0.5f;
			Vector3 high = low + box.size;
			float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
			int side = 0;
			for (int a = 0; a < 3; a++) {
				if (ray.direction[a] == 0) {
					if (ray.origin[a] < low[a] || ray.origin[a] > high[a]) leave = -1;
					continue;
				}
				float near = (low[a] - ray.origin[a]) / ray.direction[a];
				float far = (high[a] - ray.origin[a]) / ray.direction[a];
				if (near > far) { float swap = near; near = far; far = swap; }
				if (near > enter) { enter = near; side = a; }
				if (far < leave) leave = far;
			}
			if (enter < 0 || enter > leave || enter > distance) continue;
			distance = enter;
			hit.collider = box;
			hit.distance = enter;
			hit.normal = new Vector3(0, 0, 0);
			hit.normal[side] = ray.direction[side] > 0 ? -1 : 1;
		}
		return hit.collider != null;
	}

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
		return Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity);
	}
}

public class Camera : Behaviour {
	public float orthographicSize = 5;

	public static Camera main {
		get {
			foreach (GameObject thing in GameObject.all)
				if (thing.active && thing.tag == "MainCamera" && thing.camera != null) return thing.camera;
			return null;
		}
	}

	// orthographic, looking along +z; the screen's height spans twice the size
	public Ray ScreenPointToRay(Vector3 point) {
		float unit = 2 * orthographicSize / Screen.height;
		Vector3 shift = new Vector3((point.x - Screen.width / 2) * unit, (point.y - Screen.height / 2) * unit, 0);
		return new Ray(transform.position + shift, Vector3.forward);
	}
}

public struct Vector2 {
	public float x, y;

	public Vector2(float x, float y) {
		this.x = x;
		this.y = y;
	}
}

public struct Vector3 {
	public float x, y, z;

	public Vector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public float this[int axis] {
		get { return axis == 0 ? x : axis == 1 ? y : z; }
		set { if (axis == 0) x = value; else if (axis == 1) y = value; else z = value; }
	}

	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
}

public static class Mathf {
	public static float Lerp(float from, float to, float t) {
		if (t > 1) t = 1;
		if (t < 0) t = 0;
		return from + (to - from) * t;
	}

	public static float Abs(float f) {
		return System.Math.Abs(f);
	}
}

// one generator with a fixed seed, so that a run repeats
public static class Random {
	static System.Random numbers = new System.Random(1);

	public static int seed { set { numbers = new System.Random(value); } }

	public static int Range(int min, int max) {
		return numbers.Next(min, max);
	}

	public static float Range(float min, float max) {
		return min + (float)numbers.NextDouble() * (max - min);
	}

	/// <summary>
	/// NextDouble never reaches 1, unlike Unity's Random.value, whose range includes 1.0.
	/// </summary>
	public static float value { get { return (float)numbers.NextDouble(); } }
}

public enum TouchPhase { Began, Stationary, Ended }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// set by the player
public static class Input {
	public static Touch[] touches = new Touch[0];
	public static string key;
	public static bool key_down;

	public static int touchCount { get { return touches.Length; } }
	public static bool anyKey { get { return key != null; } }

	public static bool GetKey(string name) {
		return key == name;
	}

	public static bool GetKeyDown(string name) {
		return key_down && key == name;
	}
}

public static class Screen {
	public const int width = 960;
	public const int height = 640;
}

public static class Time {
	public static float timeScale = 1;
	// game time, kept by the player
	public static float time;
	public const float fixedDeltaTime = 0.02f;

	// the player runs 30 frames a second
	public static float deltaTime { get { return timeScale / 30; } }
}

// kept in memory for the run
public static class PlayerPrefs {
	static Dictionary<string, int> saved = new Dictionary<string, int>();

	public static int GetInt(string key) {
		int value;
		saved.TryGetValue(key, out value);
		return value;
	}

	public static void SetInt(string key, int value) {
		saved[key] = value;
	}

	public static void DeleteAll() {
		saved.Clear();
	}
}

public static class Application {
	// the scene that loads at the end of the frame
	public static string loading;

	// the player is not the editor
	public static bool isEditor { get { return false; } }

	public static void LoadLevel(string name) {
		loading = name;
	}

	public static void OpenURL(string url) {
		Debug.Log("open url " + url);
	}
}

// prints a line as it happens; a run of the same line prints once, with " xN" after it
public static class Debug {
	static string last;
	static int times;

	public static void Log(string line) {
		if (line == last) {
			times++;
			return;
		}
		// A line is written only when a different line arrives or flush is called, so nothing held
		// back reaches the console until then, unlike Unity, which logs each call at once.
		flush();
		last = line;
		times = 1;
	}

	public static void flush() {
		if (last != null) System.Console.WriteLine(times > 1 ? last + " x" + times : last);
		last = null;
	}
}

public class AudioSource : Behaviour {
	public float volume = 1;

	public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) {
		Debug.Log("sound " + clip.name + " volume " + volume);
	}
}

public class ParticleEmitter : Component {
	public bool emit;

	public void Emit() {
		Debug.Log("particles " + gameObject.name);
	}
}

public class Animation : Behaviour {
	public void Play(string clip) {
		Debug.Log("animation " + gameObject.name + " " + clip);
	}
}

public class TextMesh : Component {
	public string text;
}

public class GUIText : Behaviour {
	public string text;
}

public class WaitForSeconds {
	public float seconds;

	public WaitForSeconds(float seconds) {
		this.seconds = seconds;
	}
}

}
