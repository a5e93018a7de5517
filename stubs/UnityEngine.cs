// A plain stand-in for the Unity engine (4.x API), not the engine: only the members that the
// scripts in src/ call, and a few marked "host" with which a host (the tests, example/) makes a
// scene, gives input and runs frames. Nothing is drawn or played; GUI calls keep their texts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
		GameObject from = (GameObject)original;
		GameObject copy = new GameObject(from.name + "(Clone)");
		copy.tag = from.tag;
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.transform.localScale = from.transform.localScale;
		foreach (Component component in from.components) {
			if (component is Transform) continue;
			Component clone = (Component)component.MemberwiseClone();
			clone.gameObject = copy;
			if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
			copy.components.Add(clone);
		}
		return copy;
	}
	
	// The object leaves the scene at the end of the frame in which t seconds have passed.
	public static void Destroy (Object obj, float t = 0) {
		Engine.doomed.TryAdd((GameObject)obj, Time.time + t);
	}
}

public class GameObject : Object {
	
	public string name;
	public string tag = "Untagged";
	public Transform transform;
	internal List<Component> components = new List<Component>();
	
	// host
	public GameObject (string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.scene.Add(this);
	}
	
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	
	public static GameObject FindWithTag (string tag) {
		return Engine.scene.Find(g => g.tag == tag);
	}
	
	public T GetComponent<T> () where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}
	
	// host
	public T AddComponent<T> () where T : Component, new() {
		T component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}
	
	// host: how a trigger contact is delivered
	public void SendMessage (string methodName, object value) {
		foreach (Component component in components.ToList()) Engine.Call(component, methodName, value);
	}
}

public class Component : Object {
	
	public GameObject gameObject;
	
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	
	public T GetComponent<T> () where T : Component {
		return gameObject.GetComponent<T>();
	}
}

public class MonoBehaviour : Component {
	
	internal bool started;
	
	public void StartCoroutine (IEnumerator routine) {
		Engine.Resume(this, routine);
	}
}

public class WaitForSeconds {
	
	internal float seconds;
	
	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}

// host: the scene and its frame loop
public static class Engine {
	
	class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public float until;
		public int frame;
	}
	
	public static List<GameObject> scene = new List<GameObject>();
	internal static Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
	static List<Routine> routines = new List<Routine>();
	
	// An asset that Instantiate copies: it stays out of the scene, so its scripts never run.
	public static GameObject Prefab (string name) {
		GameObject prefab = new GameObject(name);
		scene.Remove(prefab);
		return prefab;
	}
	
	public static void Reset () {
		scene.Clear();
		doomed.Clear();
		routines.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		Screen.width = 800;
		Screen.height = 480;
		PlayerPrefs.DeleteAll();
		Application.levelAsked = null;
		Social.Active = null;
	}
	
	// One frame of the given seconds: Start for new scripts, FixedUpdate, physics, Update, due
	// coroutines, OnGUI, then the destroyed objects leave and the frame's input is spent.
	public static void Frame (float seconds) {
		Time.frameCount++;
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		List<MonoBehaviour> scripts = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		foreach (MonoBehaviour script in scripts) {
			if (!script.started) {
				script.started = true;
				Call(script, "Start");
			}
		}
		foreach (MonoBehaviour script in scripts) Call(script, "FixedUpdate");
		foreach (GameObject g in scene) {
			Rigidbody2D body = g.GetComponent<Rigidbody2D>();
			if (body != null) g.transform.position += (Vector3)body.velocity * Time.deltaTime;
		}
		foreach (MonoBehaviour script in scripts) Call(script, "Update");
		foreach (Routine routine in routines.ToList()) {
			if (routine.frame < Time.frameCount && Time.time >= routine.until) {
				routines.Remove(routine);
				Resume(routine.owner, routine.body);
			}
		}
		GUI.texts.Clear();
		foreach (MonoBehaviour script in scripts) {
			GUI.changed = false;
			Call(script, "OnGUI");
		}
		GUI.click = null;
		Input.touches = new Touch[0];
		Input.key = KeyCode.None;
		foreach (GameObject g in doomed.Keys.ToList()) {
			if (Time.time >= doomed[g]) {
				doomed.Remove(g);
				scene.Remove(g);
			}
		}
		routines.RemoveAll(r => !scene.Contains(r.owner.gameObject));
	}
	
	// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits game time.
	internal static void Resume (MonoBehaviour owner, IEnumerator body) {
		if (!body.MoveNext()) return;
		WaitForSeconds wait = body.Current as WaitForSeconds;
		routines.Add(new Routine { owner = owner, body = body, until = Time.time + (wait == null ? 0 : wait.seconds), frame = Time.frameCount });
	}
	
	// Unity's message methods are private, so the engine finds them by name.
	internal static void Call (object target, string methodName, params object[] args) {
		MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
	}
}

public class Transform : Component {
	
	public Vector3 position;
	public Quaternion rotation;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Transform parent;
	
	public Vector3 right {
		get {
			double angle = rotation.eulerAngles.z * Math.PI / 180;
			return new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle), 0);
		}
	}
}

public struct Vector2 {
	
	public float x, y;
	
	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}
	
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	
	public static implicit operator Vector3 (Vector2 v) {
		return new Vector3(v.x, v.y, 0);
	}
	
	public static implicit operator Vector2 (Vector3 v) {
		return new Vector2(v.x, v.y);
	}
}

public struct Vector3 {
	
	public float x, y, z;
	
	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}
	
	public static Vector3 operator + (Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	
	public static Vector3 operator * (Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}
}

// Holds the Euler angles alone: the scripts only turn about z.
public struct Quaternion {
	
	public Vector3 eulerAngles;
	
	public static Quaternion identity { get { return new Quaternion(); } }
}

public struct Rect {
	
	public float x, y, width, height;
	
	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public static class Mathf {
	public const float Rad2Deg = 57.29578f;
}

public static class Random {
	
	static System.Random random = new System.Random();
	
	public static int Range (int min, int max) {
		return random.Next(min, max);
	}
	
	public static Vector3 insideUnitSphere {
		get {
			Vector3 v;
			do {
				v = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
			} while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
			return v;
		}
	}
}

public static class Time {
	// deltaTime is the frame's seconds times timeScale, and time adds it up.
	public static float time, deltaTime, timeScale = 1;
	public static int frameCount;
}

// host: sets the size
public static class Screen {
	public static int width = 800, height = 480;
}

public enum TouchPhase { Began, Moved, Stationary, Ended }

public enum KeyCode { None, Escape }

public struct Touch {
	public TouchPhase phase;
	public Vector2 position, deltaPosition;
}

public static class Input {
	
	// host: the next frame's touches and key press
	public static Touch[] touches = new Touch[0];
	public static KeyCode key;
	
	public static int touchCount { get { return touches.Length; } }
	
	public static Touch GetTouch (int index) {
		return touches[index];
	}
	
	public static bool GetKeyDown (KeyCode code) {
		return key == code;
	}
}

// An orthographic 2D camera: orthographicSize world units from the screen's centre to its top.
public class Camera : Component {
	
	public float orthographicSize = 5;
	
	public static Camera main {
		get {
			GameObject cameraObject = GameObject.FindWithTag("MainCamera");
			return cameraObject == null ? null : cameraObject.GetComponent<Camera>();
		}
	}
	
	public Vector3 ScreenToWorldPoint (Vector3 p) {
		float unit = orthographicSize / (Screen.height / 2f);
		Vector3 centre = transform.position;
		return new Vector3(centre.x + (p.x - Screen.width / 2f) * unit, centre.y + (p.y - Screen.height / 2f) * unit, centre.z + p.z);
	}
}

public class GUISkin { }

public static class GUI {
	
	public static GUISkin skin;
	public static bool changed;
	
	// host: the texts drawn this frame (buttons in brackets), the text or the start of the text of
	// the button or grid entry that the next frame clicks, and where the last scroll view stood
	public static List<string> texts = new List<string>();
	public static string click;
	public static Vector2 scroll;
	
	public static void Box (Rect position, string text) {
		texts.Add(text);
	}
	
	// The content scrolls only as far as it is taller than the view.
	public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
		scrollPosition.y = Math.Max(0, Math.Min(scrollPosition.y, viewRect.height - position.height));
		scroll = scrollPosition;
		return scrollPosition;
	}
	
	public static void EndScrollView () { }
	
	internal static bool Pressed (string text) {
		if (click == null || !text.StartsWith(click)) return false;
		changed = true;
		return true;
	}
}

public static class GUILayout {
	
	public static void BeginArea (Rect screenRect) { }
	
	public static void EndArea () { }
	
	public static void BeginHorizontal () { }
	
	public static void EndHorizontal () { }
	
	public static void Label (string text) {
		GUI.texts.Add(text);
	}
	
	public static bool Button (string text) {
		GUI.texts.Add("[" + text + "]");
		return GUI.Pressed(text);
	}
	
	// Drawn a row of xCount entries a line.
	public static int SelectionGrid (int selected, string[] texts, int xCount) {
		for (int i = 0; i < texts.Length; i += xCount) GUI.texts.Add("[" + string.Join("] [", texts.Skip(i).Take(xCount)) + "]");
		for (int i = 0; i < texts.Length; i++) {
			if (GUI.Pressed(texts[i])) selected = i;
		}
		return selected;
	}
}

public class GUIText : Component {
	public string text;
}

public class GUITexture : Component {
	
	public Rect pixelInset;
	
	public bool HitTest (Vector3 screenPosition) {
		return screenPosition.x >= pixelInset.x && screenPosition.x <= pixelInset.x + pixelInset.width
			&& screenPosition.y >= pixelInset.y && screenPosition.y <= pixelInset.y + pixelInset.height;
	}
}

// Kept in memory for the run.
public static class PlayerPrefs {
	
	static Dictionary<string, object> prefs = new Dictionary<string, object>();
	
	static T Get<T> (string key, T defaultValue) {
		object value;
		return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
	}
	
	public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
	public static float GetFloat (string key, float defaultValue) { return Get(key, defaultValue); }
	public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
	public static void SetInt (string key, int value) { prefs[key] = value; }
	public static void SetFloat (string key, float value) { prefs[key] = value; }
	// host
	public static void SetString (string key, string value) { prefs[key] = value; }
	public static void DeleteAll () { prefs.Clear(); }
	public static void Save () { }
}

public static class Application {
	
	// host: the level a script asked for last, by name or by index; the host decides what to load
	public static string levelAsked;
	
	public static void LoadLevel (string name) {
		levelAsked = name;
	}
	
	public static void LoadLevel (int index) {
		levelAsked = index.ToString();
	}
}

public static class Debug {
	public static void Log (object message) {
		Console.WriteLine(message);
	}
}

public class AudioClip { }

public class AudioSource : Component {
	public float volume = 1;
}

public class ParticleSystem : Component {
	
	public int particleCount;
	public bool isStopped;
	
	public void Emit (int count) {
		particleCount += count;
	}
	
	public void Stop () {
		isStopped = true;
	}
}

public class ParticleEmitter : Component {
	public float maxEmission;
}

public class ParticleAnimator : Component {
	public bool autodestruct;
}

public class Rigidbody2D : Component {
	public Vector2 velocity;
}

public class Collider2D : Component { }

public interface ISocialPlatform { }

public static class Social {
	public static ISocialPlatform Active;
}

}
