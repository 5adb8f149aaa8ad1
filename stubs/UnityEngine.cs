// Stand-in for the engine, not the engine: the members that the game's scripts call, and the frame
// loop that a host drives with Engine.Frame. It draws nothing, plays no sound and has no physics
// beyond trigger spheres; GUI calls are only recorded.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object exists) { return exists != null && !exists.destroyed; }

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(GameObject obj)
		{
			if(obj)
				Engine.destroyed.Add(obj);
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { name = name, gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public void SetActive(bool value) { activeSelf = value; }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name) { return Engine.objects.Find(o => o.activeSelf && o.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component {
		/// <summary>Runs the first step now and one more after each frame's Update.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if(routine.MoveNext())
				Engine.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// <summary>Moves in the object's own axes.</summary>
		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public class Collider : Component {
		/// <summary>Every collider is a trigger sphere of this radius.</summary>
		public float radius = 0.5f;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class GUIText : Component {
		public bool enabled = true;
		public int fontSize;
	}

	public class GUITexture : Component {
		public Color color;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		/// <summary>Stands for the sound device: plays nothing.</summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	/// <summary>Clips play for a fixed length; a queued clip starts when the current one ends.</summary>
	public class Animation : Component {
		public const float clipLength = 1;
		public string clip;
		public string queued;
		float end;

		public void Play(string animation)
		{
			clip = animation;
			queued = null;
			end = Engine.now + clipLength;
		}

		public void PlayQueued(string animation)
		{
			if(clip == null)
				Play(animation);
			else
				queued = animation;
		}

		public bool IsPlaying(string animation) { return clip == animation; }

		void Update()
		{
			if(clip != null && Engine.now >= end)
			{
				clip = null;
				if(queued != null)
					Play(queued);
			}
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public enum KeyCode { D }

	public static class Input {
		internal static KeyCode[] held = new KeyCode[0];

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class Screen {
		public const int width = 1920;
		public const int height = 1080;
	}

	public static class Time {
		public const float step = 0.02f;
		public static float timeScale = 1;

		public static float deltaTime { get { return step * timeScale; } }
	}

	/// <summary>Ints kept in a plain text file in the working folder, one "key=value" a line.</summary>
	public static class PlayerPrefs {
		public const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		/// <summary>Reads the file once; every change is written through to it.</summary>
		static Dictionary<string, int> Load()
		{
			return prefs ??= File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key)
		{
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}

		/// <summary>Writes the file only when the value changes, as the store sets its balance every frame.</summary>
		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Load();
			int held;
			if(prefs.TryGetValue(key, out held) && held == value)
				return;
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			Load().Clear();
			File.Delete(path);
		}
	}

	/// <summary>Records each label and button; a button is clicked when the frame's click lies in it.</summary>
	public static class GUI {
		public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
		internal static (float x, float y)? click;

		public static void Label(Rect position, string text, GUIStyle style) { drawn.Add(("label", text, position)); }
		public static void Label(Rect position, string text) { Label(position, text, null); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(("button", text, position));
			if(click == null || !position.Contains(click.Value.x, click.Value.y))
				return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
	}

	public class AsyncOperation {
		public float progress;
		public bool isDone;
		internal int level;
	}

	public static class Application {
		/// <summary>The levels, each a name and the method that builds it; the host fills this.</summary>
		public static (string name, Action build)[] levels;
		public static int loadedLevel;

		/// <summary>Destroys every object, then builds the level.</summary>
		public static void LoadLevel(int index)
		{
			foreach(GameObject o in Engine.objects.ToList())
				Engine.Remove(o);
			loadedLevel = index;
			levels[index].build();
		}

		/// <summary>Progress rises a quarter a frame; the level is loaded when it reaches 1.</summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			return Engine.loading = new AsyncOperation { level = Array.FindIndex(levels, l => l.name == name) };
		}
	}

	/// <summary>The frame loop a host drives.</summary>
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static AsyncOperation loading;
		internal static float now;

		/// <summary>Runs one frame with a click at a point in GUI space, if any, and the keys held.</summary>
		public static void Frame((float x, float y)? click = null, params KeyCode[] keys)
		{
			GUI.click = click;
			GUI.drawn.Clear();
			Input.held = keys;
			Broadcast("Start");
			Broadcast("Update");
			Triggers();
			foreach(var coroutine in coroutines.ToList())
				if(!coroutine.routine.MoveNext())
					coroutines.Remove(coroutine);
			Broadcast("OnGUI");
			foreach(GameObject o in destroyed.ToList())
				Remove(o);
			destroyed.Clear();
			if(loading != null && (loading.progress += 0.25f) >= 1)
			{
				Application.LoadLevel(loading.level);
				loading.isDone = true;
				loading = null;
			}
			now += Time.deltaTime;
		}

		/// <summary>Start goes once to each new component of an active object, other messages to started ones.</summary>
		static void Broadcast(string message)
		{
			foreach(Component c in objects.SelectMany(o => o.components).ToList())
				if(c.gameObject.activeSelf && c.started == (message != "Start"))
				{
					c.started = true;
					Send(c, message);
				}
		}

		/// <summary>Calls the component's method of that name, private ones included, if it has one.</summary>
		static void Send(Component c, string message, params object[] args)
		{
			c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
		}

		/// <summary>OnTriggerEnter goes to both objects when two spheres start to overlap.</summary>
		static void Triggers()
		{
			List<Collider> colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			foreach(Collider a in colliders)
				foreach(Collider b in colliders.Where(b => b != a))
					if((a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
					{
						overlapping.Add((a, b));
						if(!touching.Contains((a, b)))
							foreach(Component c in a.gameObject.components.ToList())
								Send(c, "OnTriggerEnter", b);
					}
			touching = overlapping;
		}

		internal static void Remove(GameObject o)
		{
			if(!objects.Remove(o))
				return;
			foreach(Component c in o.components)
				Send(c, "OnDestroy");
			o.destroyed = true;
			coroutines.RemoveAll(c => c.owner.gameObject == o);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(); } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns +z toward forward, keeping up as near +y as it can: a yaw, then a pitch.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) / 2;
			float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
			return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
		}

		/// <summary>Spherical interpolation along the shorter arc, t clamped to 0..1.</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = cos < 0 ? -1 : 1;
			cos *= sign;
			float wa = 1 - t, wb = t;
			if(cos < 0.9995f)
			{
				double angle = Math.Acos(cos);
				wa = (float)(Math.Sin(wa * angle) / Math.Sin(angle));
				wb = (float)(Math.Sin(wb * angle) / Math.Sin(angle));
			}
			wb *= sign;
			Quaternion q = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
		}

		/// <summary>Rotates the vector.</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", x, y, z, w); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }

		public override string ToString() { return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public struct Color {
		public float r, g, b, a;

		public static Color green { get { return new Color { g = 1, a = 1 }; } }

		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}
}
