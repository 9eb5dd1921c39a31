// A plain stand-in for Unity, not Unity: what the game's scripts call, and a frame loop for the example.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public static void Destroy(Object o, float t = 0) {
			// Destroy casts its argument to GameObject, so passing a component throws here, while
			// Unity removes just that component.
			if (t <= 0) Application.dying.Add((GameObject)o);
			else MonoBehaviour.timers.Add((null, MonoBehaviour.clock + t, () => Application.dying.Add((GameObject)o)));
		}
		/// <summary>
		/// Rotation q is ignored, and clones keep the source name without the "(Clone)" suffix that
		/// Unity adds.
		/// </summary>
		public static Object Instantiate(Object o, Vector3 p, Quaternion q) {
			var c = Clone((GameObject)o, null);
			c.transform.position = p;
			return c;
		}
		static GameObject Clone(GameObject s, Transform parent) {
			var c = new GameObject(s.name) { tag = s.tag };
			c.transform.parent = parent;
			c.transform.localPosition = s.transform.localPosition;
			c.transform.localScale = s.transform.localScale;
			// Components are copied member by member, so fields pointing into the prefab still
			// point there, unlike Unity, which remaps references within the copied hierarchy.
			foreach (var k in s.components.Skip(1)) c.Add((Component)k.MemberwiseClone());
			foreach (var t in s.transform.children) Clone(t.gameObject, c.transform);
			return c;
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new();
		public string name, tag = "";
		public List<Component> components = new();
		public Transform transform;
		public GameObject(string name, bool prefab = false) {
			this.name = name;
			if (!prefab) scene.Add(this);
			transform = AddComponent<Transform>();
		}
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			(c as MonoBehaviour)?.Call("Awake");
			return c;
		}
		public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
		public Rigidbody2D rigidbody2D => (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
		internal int Send(string m, object v) => components.OfType<MonoBehaviour>().ToList().Count(b => b.Call(m, v));
		public void SendMessage(string m, object v = null) {
			// A message with no receiver throws here, while Unity's default only logs an error.
			if (Send(m, v) == 0) throw new MissingMethodException(name + " has no receiver of " + m);
		}
		public static GameObject Find(string n) => scene.FirstOrDefault(o => o.name == n);
		/// <summary>
		/// An undefined tag gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string t) => scene.FirstOrDefault(o => o.tag == t);
		public static GameObject[] FindGameObjectsWithTag(string t) => scene.Where(o => o.tag == t).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Collider2D collider2D => (Collider2D)GetComponent(typeof(Collider2D));
		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public Component GetComponentInChildren(Type t) => GetComponent(t) ?? transform.children.Select(c => c.GetComponentInChildren(t)).FirstOrDefault(c => c != null);
	}

	public class MonoBehaviour : Component {
		internal static double clock;
		internal static List<(GameObject o, double due, Action act)> timers = new();
		internal bool started;
		internal bool Call(string m, object v = null) {
			// Only public methods are found, whereas Unity also calls private Start, Update and
			// message methods.
			var f = GetType().GetMethod(m);
			f?.Invoke(this, f.GetParameters().Length == 0 ? null : new[] { v });
			return f != null;
		}
		public void Invoke(string m, float t) => timers.Add((gameObject, clock + t, () => Call(m)));
		public void StartCoroutine(IEnumerator e) {
			if (e.MoveNext()) timers.Add((gameObject, clock + ((e.Current as WaitForSeconds)?.seconds ?? 0), () => StartCoroutine(e)));
		}
		public static void print(object m) => Console.WriteLine(m);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float s) { seconds = s; }
	}

	public class Transform : Component {
		Transform p;
		public List<Transform> children = new();
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		public Transform parent {
			get => p;
			set { var w = position; p = value; value?.children.Add(this); position = w; }
		}
		public Vector3 position {
			get => p == null ? localPosition : p.position + localPosition;
			set => localPosition = p == null ? value : value - p.position;
		}
		public Transform FindChild(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
	}

	/// <summary>
	/// No gravity is applied here, unlike Unity's default gravity scale of 1.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		public void AddForce(Vector2 f) {
			velocity.x += f.x * Time.deltaTime;
			velocity.y += f.y * Time.deltaTime;
		}
	}
	public class Collider2D : Component { public bool isTrigger; }
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1), center;
		internal float[] Box() {
			Vector3 p = transform.position, s = transform.localScale;
			return new[] { p.x + center.x * s.x, p.y + center.y * s.y, Math.Abs(size.x * s.x), Math.Abs(size.y * s.y) };
		}
	}
	public class Collision2D { public GameObject gameObject; }
	public class SpriteRenderer : Component { public bool enabled = true; }
	public class ParticleSystem : Component { public void Emit(int count) { } }
	public class AudioSource : Component {
		public int plays;
		public void Play() => plays++;
	}
	public class Animator : Component {
		public string trigger;
		public void SetTrigger(string t) => trigger = t;
	}
	public class Camera : Component {
		public float orthographicSize = 5;
		public Vector3 ScreenToWorldPoint(Vector3 s) {
			var p = transform.position;
			float k = orthographicSize * 2 / Screen.height;
			return new Vector3(p.x + (s.x - Screen.width / 2f) * k, p.y + (s.y - Screen.height / 2f) * k, s.z);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => default;
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
	public struct Quaternion { public static Quaternion identity => default; }
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; width = w; height = h; }
	}
	public static class Mathf {
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}
	public static class Random {
		static System.Random gen = new System.Random();
		public static int Range(int min, int max) => gen.Next(min, max);
		public static float Range(float min, float max) => min + (max - min) * (float)gen.NextDouble();
	}
	public static class Time { public static float timeScale = 1, deltaTime; }
	public static class Screen { public static int width = 480, height = 800; }

	public enum TouchPhase { Began }
	public enum KeyCode { Escape }
	public enum TextAnchor { UpperLeft, UpperCenter }
	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}
	public static class Input {
		public static Vector3 acceleration;
		public static List<Touch> touches = new();
		public static List<KeyCode> keys = new();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int i) => touches[i];
		public static bool GetKey(KeyCode k) => keys.Contains(k);
	}

	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static string loaded;
		static Dictionary<string, string> all;
		static Dictionary<string, string> Load() {
			if (loaded != path) all = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(e => e[0], e => e[1]) : new();
			loaded = path;
			return all;
		}
		public static string GetString(string k, string d) => Load().TryGetValue(k, out var v) ? v : d;
		public static int GetInt(string k, int d) => int.Parse(GetString(k, "" + d));
		public static void SetInt(string k, int v) => SetString(k, "" + v);
		public static void SetString(string k, string v) {
			Load()[k] = v;
			File.WriteAllLines(path, all.Select(e => e.Key + "=" + e.Value));
		}
	}

	public static class Social {
		public static void ReportScore(long score, string board, Action<bool> done) {
			Console.WriteLine("Reported " + score + " to leaderboard " + board);
			done(true);
		}
	}

	public class Texture2D { }
	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}
	public class GUISkin { public GUIStyle label = new GUIStyle(), button = new GUIStyle(); }
	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new();
		static List<Rect> groups = new();
		static Rect Clip(Rect r) {
			var g = groups.LastOrDefault(new Rect(0, 0, Screen.width, Screen.height));
			return new Rect(g.x + r.x, g.y + r.y, Math.Max(0, Math.Min(g.width - r.x, r.width)), Math.Max(0, Math.Min(g.height - r.y, r.height)));
		}
		public static void Label(Rect r, string text) => drawn.Add(text);
		/// <summary>
		/// Returns true in any frame in which a touch lies inside the rect, with y measured from
		/// the top, whereas Unity's Button reports a completed click.
		/// </summary>
		public static bool Button(Rect r, string text) {
			drawn.Add("[" + text + "]");
			return Input.touches.Any(t => t.position.x >= r.x && t.position.x < r.x + r.width && Screen.height - t.position.y >= r.y && Screen.height - t.position.y < r.y + r.height);
		}
		/// <summary>
		/// Draws nothing and records only the width clipped to the open group.
		/// </summary>
		public static void Box(Rect r, Texture2D image, GUIStyle style) => drawn.Add("bar " + Clip(r).width.ToString("0"));
		public static void BeginGroup(Rect r, Texture2D image = null, GUIStyle style = null) => groups.Add(Clip(r));
		public static void EndGroup() => groups.RemoveAt(groups.Count - 1);
	}

	public static class Application {
		public static bool quit;
		public static Dictionary<string, Action> scenes = new();
		internal static List<GameObject> dying = new();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();
		static string next;
		public static void Quit() => quit = true;
		public static void LoadLevel(string name) => next = name;

		static List<MonoBehaviour> Behaviours(bool started) => GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();
		static void Each(string m) => Behaviours(true).ForEach(b => b.Call(m));
		public static void Frame() {
			if (next != null) {
				GameObject.scene.Clear();
				MonoBehaviour.timers.Clear();
				dying.Clear();
				touching.Clear();
				scenes[next]();
				next = null;
			}
			foreach (var b in Behaviours(false)) {
				b.started = true;
				b.Call("Start");
			}
			// Each frame lasts a fixed 1/60 second scaled by timeScale, and FixedUpdate runs once
			// per frame rather than on Unity's own fixed step.
			Time.deltaTime = Time.timeScale / 60;
			if (Time.timeScale > 0) {
				Each("FixedUpdate");
				Physics();
			}
			Each("Update");
			double now = (MonoBehaviour.clock += Time.deltaTime) + 1e-4;
			var due = MonoBehaviour.timers.Where(t => t.due <= now).OrderBy(t => t.due).ToList();
			MonoBehaviour.timers.RemoveAll(t => t.due <= now);
			foreach (var t in due) if (t.o == null || GameObject.scene.Contains(t.o)) t.act();
			GUI.drawn.Clear();
			Each("OnGUI");
			dying.ForEach(Remove);
			dying.Clear();
			Input.touches.Clear();
			Input.keys.Clear();
		}
		static void Remove(GameObject o) {
			GameObject.scene.Remove(o);
			o.transform.children.ForEach(c => Remove(c.gameObject));
		}
		/// <summary>
		/// Only box colliders are tested, only enter events are sent, and bodies are never pushed
		/// apart, while Unity also sends stay and exit events and resolves collisions.
		/// </summary>
		static void Physics() {
			var all = GameObject.scene.SelectMany(o => o.components).ToList();
			foreach (var r in all.OfType<Rigidbody2D>()) {
				var p = r.transform.position;
				p.x += r.velocity.x * Time.deltaTime;
				p.y += r.velocity.y * Time.deltaTime;
				r.transform.position = p;
			}
			var cs = all.OfType<BoxCollider2D>().Select(c => (c, box: c.Box(), body: c.rigidbody2D != null)).ToList();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < cs.Count; i++) {
				for (int j = i + 1; j < cs.Count; j++) {
					var (a, b) = (cs[i], cs[j]);
					if (!(a.body || b.body) || Math.Abs(a.box[0] - b.box[0]) * 2 >= a.box[2] + b.box[2] || Math.Abs(a.box[1] - b.box[1]) * 2 >= a.box[3] + b.box[3]) continue;
					now.Add((a.c, b.c));
					if (touching.Contains((a.c, b.c))) continue;
					if (a.c.isTrigger || b.c.isTrigger) {
						a.c.gameObject.Send("OnTriggerEnter2D", b.c);
						b.c.gameObject.Send("OnTriggerEnter2D", a.c);
					} else {
						a.c.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = b.c.gameObject });
						b.c.gameObject.Send("OnCollisionEnter2D", new Collision2D { gameObject = a.c.gameObject });
					}
				}
			}
			touching = now;
		}
	}
}
