// Stand-in for the Unity engine: the members that the scripts call, and a plain frame that the host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		/// <summary>
		/// Unlike Unity, which keeps the original's active state, the copy here is always active,
		/// even when the original was set inactive.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name);
			copy.tag = prefab.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in prefab.components) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy;
		}
		
		/// <summary>
		/// Unity removes a destroyed object after the frame and, for a component, removes only that
		/// component, but this stub removes the whole GameObject from all at once.
		/// </summary>
		public static void Destroy(Object thing) {
			GameObject.all.Remove(thing as GameObject ?? ((Component)thing).gameObject);
		}
		
		public static void DontDestroyOnLoad(Object thing) {
			((GameObject)thing).kept = true;
		}
	}
	
	public class GameObject : Object {
		public static List<GameObject> all = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform();
		internal bool kept;
		internal List<Component> components = new List<Component>();
		
		public GameObject(string name) {
			this.name = name;
			this.transform.gameObject = this;
			all.Add(this);
		}
		
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return all.Where(thing => thing.activeSelf && thing.tag == tag).ToArray();
		}
		
		public void SetActive(bool value) {
			this.activeSelf = value;
		}
		
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			this.components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component {
			return this.components.OfType<T>().FirstOrDefault();
		}
		
		public void SendMessage(string methodName, object value) {
			foreach (Component component in this.components.ToList()) {
				component.Call(methodName, value);
			}
		}
	}
	
	public class Component : Object {
		public GameObject gameObject;
		
		public Transform transform {
			get { return this.gameObject.transform; }
		}
		
		public string tag {
			get { return this.gameObject.tag; }
		}
		
		public T GetComponent<T>() where T : Component {
			return this.gameObject.GetComponent<T>();
		}
		
		internal void Call(string methodName, object value) {
			MethodInfo method = this.GetType().GetMethod(methodName);
			// GetMethod finds only public methods, unlike Unity's SendMessage, which also reaches
			// private ones, and a missing receiver here is skipped without the error Unity logs.
			if (method != null && GameObject.all.Contains(this.gameObject)) {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}
	
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		
		public void Translate(Vector3 translation) {
			this.position = this.position + translation;
		}
	}
	
	public class MonoBehaviour : Component {
		internal int state;
		
		public void StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			Coroutine.running.Add(coroutine);
			coroutine.Step();
		}
	}
	
	public class Coroutine {
		internal static List<Coroutine> running = new List<Coroutine>();
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float at;
		
		internal void Step() {
			if (this.routine.MoveNext()) {
				WaitForSeconds wait = this.routine.Current as WaitForSeconds;
				this.at = Time.time + (wait == null ? 0 : wait.seconds);
			} else {
				running.Remove(this);
			}
		}
	}
	
	public class WaitForSeconds {
		internal float seconds;
		
		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
	
	public class SpriteRenderer : Component {
		public Color color;
	}
	
	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying;
		
		public void Play() {
			this.isPlaying = true;
		}
	}
	
	public class Collider2D : Component {
		public Vector3 size;
	}
	
	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}
	
	public struct Vector3 {
		public static Vector3 up = new Vector3(0, 1, 0);
		public float x;
		public float y;
		public float z;
		
		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a) {
			return a * -1;
		}
		
		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 toward = target + -current;
			float distance = (float)Math.Sqrt(toward.x * toward.x + toward.y * toward.y + toward.z * toward.z);
			return distance <= maxDistanceDelta ? target : current + toward * (maxDistanceDelta / distance);
		}
	}
	
	public struct Quaternion {
	}
	
	public struct Color {
		public static Color red = new Color(1, 0, 0);
		public static Color green = new Color(0, 1, 0);
		public static Color yellow = new Color(1, 1, 0);
		public float r;
		public float g;
		public float b;
		
		public Color(float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
		}
	}
	
	public struct Rect {
		public Rect(float x, float y, float width, float height) {
		}
	}
	
	public class Screen {
		public static int width = 1080;
		public static int height = 1920;
	}
	
	public class Time {
		public static float deltaTime = 1f / 60;
		public static float time;
	}
	
	public class Input {
		// The host holds the mouse button down.
		public static bool held;
		
		public static bool GetMouseButton(int button) {
			return held;
		}
	}
	
	public class Random {
		internal static System.Random random;
		
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}
	
	public class PlayerPrefs {
		internal static Dictionary<string, string> prefs = new Dictionary<string, string>();
		
		public static int GetInt(string key) {
			string value = GetString(key);
			return value == "" ? 0 : int.Parse(value);
		}
		
		public static void SetInt(string key, int value) {
			SetString(key, value.ToString());
		}
		
		public static string GetString(string key) {
			string value;
			return prefs.TryGetValue(key, out value) ? value : "";
		}
		
		public static void SetString(string key, string value) {
			prefs[key] = value;
		}
	}
	
	public class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		static Action[] levels;
		static int? next;
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		
		// The host starts the game afresh with its level builders; a level is named after its builder.
		public static void Run(params Action[] levels) {
			Application.levels = levels;
			GameObject.all.Clear();
			Coroutine.running.Clear();
			PlayerPrefs.prefs.Clear();
			// A fixed seed makes Random.Range give the same sequence on every run, which Unity
			// does not do.
			Random.random = new System.Random(0);
			Time.time = 0;
			LoadLevel(0);
		}
		
		public static void LoadLevel(int index) {
			next = index;
		}
		
		public static void OpenURL(string url) {
			Console.WriteLine("OpenURL: " + url);
		}
		
		public static void Frame() {
			if (next != null) {
				loadedLevel = next.Value;
				loadedLevelName = levels[loadedLevel].Method.Name;
				next = null;
				GameObject.all.RemoveAll(thing => !thing.kept);
				levels[loadedLevel]();
			}
			Time.time += Time.deltaTime;
			Send("Awake", 0, 1);
			Send("Start", 1, 2);
			Send("Update", 2, 2);
			foreach (Coroutine coroutine in Coroutine.running.ToList()) {
				if (!GameObject.all.Contains(coroutine.owner.gameObject)) {
					Coroutine.running.Remove(coroutine);
				} else if (Time.time >= coroutine.at) {
					coroutine.Step();
				}
			}
			List<Collider2D> colliders = Active().OfType<Collider2D>().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i];
					Collider2D b = colliders[j];
					if (Math.Abs(a.transform.position.x - b.transform.position.x) * 2 < a.size.x + b.size.x && Math.Abs(a.transform.position.y - b.transform.position.y) * 2 < a.size.y + b.size.y) {
						now.Add((a, b));
						// Unity sends OnTriggerEnter2D only for trigger colliders with a
						// Rigidbody2D involved, but here it goes to both objects as soon as their
						// boxes start to overlap.
						if (!touching.Contains((a, b))) {
							a.gameObject.SendMessage("OnTriggerEnter2D", b);
							b.gameObject.SendMessage("OnTriggerEnter2D", a);
						}
					}
				}
			}
			touching = now;
		}
		
		static List<Component> Active() {
			return GameObject.all.Where(thing => thing.activeSelf).SelectMany(thing => thing.components).ToList();
		}
		
		static void Send(string methodName, int from, int to) {
			foreach (MonoBehaviour behaviour in Active().OfType<MonoBehaviour>()) {
				if (behaviour.state == from && behaviour.gameObject.activeSelf) {
					behaviour.state = to;
					behaviour.Call(methodName, null);
				}
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
