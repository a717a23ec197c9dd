// The start: does the engine's part for the scripts in src/. It loads the scenes (built in Scenes.cs), runs
// frames of 1/30 s, takes touches and keys as commands on standard input, one a line, and prints what happens.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

public static class Player {
	/// <summary>
	/// Methods are looked up among instance members whether public or not, so a private Awake or
	/// Update is found and called.
	/// </summary>
	const BindingFlags members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>
	/// Starting values of the static fields, taken once per process and put back on every later
	/// boot. Only fields that are neither const nor readonly and hold a value type or a string are
	/// taken; statics of other reference types keep whatever they last held.
	/// </summary>
	static Dictionary<FieldInfo, object> fresh;

	/// <summary>
	/// Set again on each load to the object named "car", or null when the scene has none;
	/// ground_high is its y at that moment (0.4 in the game scene), which "land" puts it back to.
	/// </summary>
	public static GameObject car;
	public static float ground_high;
	// 0 in the air, 1 touching down (OnCollisionEnter comes next), 2 on the ground
	public static int contact;

	/// <summary>
	/// The program starts on the logo scene and treats each standard input line as one command
	/// until input ends.
	/// </summary>
	public static void Main(string[] args) {
		boot("logo");
		string line;
		while ((line = System.Console.ReadLine()) != null) command(line);
		Debug.flush();
	}

	// a run starts as a fresh process: the static state of the engine, the scripts and the stand-ins as they
	// begin, nothing saved, and the first scene loaded
	public static void boot(string scene) {
		Debug.flush();
		// Formats and parses numbers with a dot whatever the machine's culture, so show prints 1.5
		// and never 1,5.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The snapshot is taken on the first boot of the process and reused after that.
		if (fresh == null) {
			fresh = new Dictionary<FieldInfo, object>();
			foreach (System.Type type in typeof(Player).Assembly.GetTypes()) {
				// Static fields of an open generic type have no value to read, so such types are
				// skipped.
				if (type.ContainsGenericParameters) continue;
				// DeclaredOnly lists each static field once, under the type that declares it.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly && (field.FieldType.IsValueType || field.FieldType == typeof(string)))
						fresh[field] = field.GetValue(null);
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in fresh) field.Key.SetValue(null, field.Value);
		PlayerPrefs.DeleteAll();
		// A fixed seed gives every run the same sequence of random values.
		Random.seed = 1;
		Input.touches = new Touch[0];
		GameObject.all.Clear();
		MonoBehaviour.calls.Clear();
		// Objects and pending calls were all cleared above, so nothing from an earlier run
		// survives into the first scene.
		load(scene);
	}

	// drops the last scene's objects but those given to DontDestroyOnLoad, and builds the new one's
	public static void load(string scene) {
		// Tests match on these "scene name" lines.
		Debug.Log("scene " + scene);
		// Walks backwards so that RemoveAt does not skip the entry after a removed one.
		for (int i = GameObject.all.Count - 1; i >= 0; i--)
			if (!GameObject.all[i].kept) GameObject.all.RemoveAt(i);
		// Must come after the object sweep: it drops pending calls and coroutines whose owner's
		// object was just removed.
		for (int i = MonoBehaviour.calls.Count - 1; i >= 0; i--)
			if (!GameObject.all.Contains(MonoBehaviour.calls[i].owner.gameObject)) MonoBehaviour.calls.RemoveAt(i);
		// An unknown name is only logged; the old scene's objects are gone all the same.
		if (!Scenes.build(scene)) Debug.Log("no scene named " + scene);
		car = find("car");
		if (car != null) {
			ground_high = car.transform.position.y;
			// 1 makes the next frame send OnCollisionEnter to the car and then move to 2.
			contact = 1;
		}
	}

	public static GameObject find(string name) {
		// Returns the first match in GameObject.all, or null when none has the name.
		foreach (GameObject thing in GameObject.all)
			if (thing.name == name) return thing;
		return null;
	}

	static List<MonoBehaviour> scripts() {
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		// The list is gathered before any script runs, so scripts that add or remove objects
		// during a callback do not disturb a loop over it.
		foreach (GameObject thing in GameObject.all.ToArray())
			foreach (Component part in thing.components)
				if (thing.active && part is MonoBehaviour) found.Add((MonoBehaviour)part);
		return found;
	}

	static object send(MonoBehaviour script, string message, params object[] args) {
		// A script without the method gets nothing and null comes back. The args must match the
		// method's parameters, as with any reflection Invoke.
		MethodInfo method = script.GetType().GetMethod(message, members);
		if (method == null) return null;
		// DoNotWrapExceptions lets a script's exception come out as itself rather than wrapped in
		// TargetInvocationException.
		return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
	}

	// to every script of an active object
	static void send_all(GameObject thing, string message, params object[] args) {
		// A null or inactive object is skipped, so callers need not check it.
		if (thing == null || !thing.active) return;
		foreach (Component part in thing.components.ToArray())
			if (part is MonoBehaviour) send((MonoBehaviour)part, message, args);
	}

	static void resume(MonoBehaviour owner, IEnumerator routine) {
		// Runs the routine up to its next yield; a finished routine is not queued again.
		if (!routine.MoveNext()) return;
		WaitForSeconds wait = routine.Current as WaitForSeconds;
		// A WaitForSeconds yield is due that many seconds later, anything else on the next frame:
		// at time 1.0, a wait of 2 gives due 3.0.
		MonoBehaviour.calls.Add(new MonoBehaviour.Call { owner = owner, routine = routine, due = Time.time + (wait == null ? 0 : wait.seconds) });
	}

	public static void frame() {
		// Awake when an object is first active; Start before the first Update
		foreach (MonoBehaviour script in scripts()) {
			// The flag stays set, so each script gets Awake once, on the first frame its object is
			// active.
			if (script.awake) continue;
			script.awake = true;
			send(script, "Awake");
		}
		// A second pass, so every Awake of the frame runs before any Start. A Start that returns
		// an IEnumerator becomes a coroutine whose first step runs at once.
		foreach (MonoBehaviour script in scripts()) {
			if (script.started) continue;
			script.started = true;
			IEnumerator routine = send(script, "Start") as IEnumerator;
			if (routine != null) resume(script, routine);
		}

		foreach (GameObject thing in GameObject.all) {
			Rigidbody body = thing.rigidbody;
			if (!thing.active || body == null) continue;
			// At 1/30 s a step, a velocity of 6 along x moves the object 0.2.
			thing.transform.position = thing.transform.position + body.velocity * Time.deltaTime;
			Vector3 angles = thing.transform.eulerAngles;
			// Angular velocity is in radians per second and the angle in degrees: pi rad/s adds 6
			// degrees a frame.
			angles.z += body.angularVelocity.z * Time.deltaTime * 180 / System.MathF.PI;
			thing.transform.eulerAngles = angles;
		}
		// the ground holds the car level while it is on it
		if (car != null && car.active && contact > 0) {
			Vector3 level = car.transform.eulerAngles;
			level.z = 0;
			car.transform.eulerAngles = level;
			car.rigidbody.angularVelocity = new Vector3(0, 0, 0);
			// Sends Enter on the frame after touching down, Stay on every frame after that.
			send_all(car, contact == 1 ? "OnCollisionEnter" : "OnCollisionStay", new Collision());
			contact = 2;
		}

		// Objects built during this frame's Start pass are not started yet, so they wait a frame
		// for Update.
		foreach (MonoBehaviour script in scripts())
			if (script.started && script.gameObject.active) send(script, "Update");

		// Time moves on before the pending calls are checked, so a call due at the new time runs
		// in this frame.
		Time.time += Time.deltaTime;
		foreach (MonoBehaviour.Call call in MonoBehaviour.calls.ToArray()) {
			// A call whose owner is inactive stays queued until the owner is active again.
			if (call.due > Time.time || !call.owner.gameObject.active) continue;
			// Coroutine steps and calls with a negative repeat are removed before they run;
			// repeating calls move on by their interval, a due of 2.0 with repeat 0.5 becoming
			// 2.5.
			if (call.routine != null || call.repeat < 0) MonoBehaviour.calls.Remove(call);
			else call.due += call.repeat;
			// A resumed routine queues itself again through resume.
			if (call.routine != null) resume(call.owner, call.routine);
			else send(call.owner, call.method);
		}

		// A scene change requested during the frame waits until the frame has run to its end.
		if (Application.loading != null) {
			string scene = Application.loading;
			Application.loading = null;
			load(scene);
		}
	}

	public static void frames(float seconds) {
		// Rounds to whole frames: 1.9 s is 57, 0.1 s is 3 and 0.04 s is 1.
		int count = (int)System.Math.Round(seconds * 30);
		for (int i = 0; i < count; i++) frame();
	}

	public static void touch(Vector2 point, TouchPhase phase) {
		Input.touches = new Touch[] { new Touch { position = point, phase = phase } };
		frame();
	}

	// the camera that casts the rays for a tap: camera_ui in the game, Camera.main in the menus
	static Camera eye() {
		GameObject ui = find("camera_ui");
		return ui != null ? ui.camera : Camera.main;
	}

	public static Vector2 spot(GameObject thing) {
		// Turns a world position into screen pixels for an orthographic camera; with a height of
		// 640 and size 5, one unit is 64 pixels. Only x and y count; the camera's rotation and z
		// are ignored.
		float unit = 2 * eye().orthographicSize / Screen.height;
		Vector3 shift = thing.transform.position - eye().transform.position;
		return new Vector2(Screen.width / 2 + shift.x / unit, Screen.height / 2 + shift.y / unit);
	}

	static void tap(string name) {
		GameObject thing = find(name);
		if (thing == null || eye() == null) {
			Debug.Log("nothing to tap named " + name);
			return;
		}
		// A tap takes three frames: Began, Ended, then one with no touch. The spot is computed
		// again each time in case the object moved.
		touch(spot(thing), TouchPhase.Began);
		touch(spot(thing), TouchPhase.Ended);
		Input.touches = new Touch[0];
		frame();
	}

	static void hold(int side, float seconds) {
		// Side 0 touches the middle of the left half, side 1 the middle of the right half.
		Vector2 point = new Vector2(Screen.width / 4 + side * Screen.width / 2, Screen.height / 2);
		touch(point, TouchPhase.Began);
		// Began plus Stationary frames, round(seconds * 30) in all: 0.3 s gives 9. With 0 seconds
		// the Began frame still runs.
		for (int i = 1; i < System.Math.Round(seconds * 30); i++) touch(point, TouchPhase.Stationary);
		Input.touches = new Touch[0];
	}

	static void key(string name, float seconds) {
		// The first frame has key_down set and the rest only the held key: 0.5 s is 1 + 14 frames.
		Input.key = name;
		Input.key_down = true;
		frame();
		Input.key_down = false;
		frames(seconds - 1f / 30);
		// The key and touches are cleared with no frame run afterwards, so the next command sees
		// them released.
		Input.key = null;
	}

	static void show() {
		foreach (GameObject thing in GameObject.all) {
			if (!thing.active) continue;
			string line = thing.name;
			Renderer look = thing.renderer;
			bool seen = look != null && look.enabled;
			TextMesh mesh = thing.GetComponent(typeof(TextMesh)) as TextMesh;
			GUIText gui = thing.GetComponent(typeof(GUIText)) as GUIText;
			AudioSource audio = thing.GetComponent(typeof(AudioSource)) as AudioSource;
			ParticleEmitter emitter = thing.particleEmitter;
			if (seen && mesh != null) line += " text " + mesh.text;
			if (gui != null) line += " text " + gui.text;
			if (seen && look.material.mainTexture != null) line += " texture " + look.material.mainTexture.name;
			// "0.##" keeps up to two decimals, so 0.125 prints as 0.13; the angle is rounded to
			// whole degrees.
			if (seen && look.material.offset.x != 0) line += " offset " + look.material.offset.x.ToString("0.##");
			if (seen && thing.transform.localScale.x != 1) line += " scale " + thing.transform.localScale.x.ToString("0.##");
			if (seen && thing.transform.eulerAngles.z != 0) line += " angle " + thing.transform.eulerAngles.z.ToString("0");
			if (audio != null) line += " volume " + audio.volume;
			if (emitter != null && emitter.emit) line += " emitting";
			// An object goes out only if it is rendered or carries GUI text, an audio source or a
			// running emitter.
			if (seen || line != thing.name) Debug.Log(line);
		}
	}

	public static void command(string line) {
		// Extra spaces between words are dropped.
		string[] word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		string name = word.Length > 1 ? word[1] : "";
		float seconds;
		// The last word is read as seconds, or -1 when it is no number, so commands that need
		// seconds refuse both missing and negative values.
		if (!float.TryParse(word[word.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) seconds = -1;

		// Each command checks its word count and arguments; a line failing every check is logged
		// as unknown. "hit" sends OnTriggerEnter to car_fanche's scripts with the named object's
		// collider.
		if (word[0] == "wait" && word.Length == 2 && seconds >= 0) frames(seconds);
		else if (word[0] == "tap" && word.Length == 2) tap(name);
		else if (word[0] == "hold" && word.Length == 3 && seconds >= 0 && (name == "left" || name == "right")) hold(name == "left" ? 0 : 1, seconds);
		else if (word[0] == "key" && word.Length == 3 && seconds >= 0) key(name, seconds);
		else if (word[0] == "jump" && car != null && car.active && contact > 0) {
			// Only while the car is down: it leaves the ground, rises 2 and stops being held
			// level.
			send_all(car, "OnCollisionExit", new Collision());
			car.transform.position = car.transform.position + new Vector3(0, 2, 0);
			contact = 0;
		}
		else if (word[0] == "land" && car != null && car.active && contact == 0) {
			Vector3 down = car.transform.position;
			down.y = ground_high;
			car.transform.position = down;
			// The car is set back at its start height; the next frame levels it and sends
			// OnCollisionEnter.
			contact = 1;
		}
		else if (word[0] == "hit" && word.Length == 2 && find(name) != null && find(name).active) send_all(find("car_fanche"), "OnTriggerEnter", find(name).collider);
		else if (word[0] == "crash") {
			// Passes the first active object tagged ground to the scripts on fanche_con.
			foreach (GameObject thing in GameObject.all)
				if (thing.active && thing.tag == "ground") {
					send_all(find("fanche_con"), "OnTriggerEnter", thing.collider);
					break;
				}
		}
		else if (word[0] == "show") show();
		else Debug.Log("unknown command or name: " + line);
	}
}
