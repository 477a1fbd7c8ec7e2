// Stand-in for the Unity engine (UnityEngine), not Unity itself: only the members the game's
// scripts call, plus Engine, a small frame loop that a host drives. There is no rendering,
// physics or sound. A parent moves its children; rotation and scale are not inherited. The
// screen rectangle a scene gives an object stands for its collider and what the camera shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference is false here; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Rect? screenRect;
		public readonly Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>Calls the named method, public or not, on every component that has it.</summary>
		public void SendMessage (string method)
		{
			// A component without the method is silently skipped here, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (Component c in components.ToList ())
				Engine.Call (c, method);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public GUITexture guiTexture => gameObject.guiTexture;

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion localRotation = new Quaternion (0, 0, 0, 1);

		public Transform root => parent == null ? this : parent.root;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public void LookAt (Transform target)
		{
			localRotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;

		/// <summary>The transform's x and y are fractions of the screen; the inset is added in pixels.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 point)
		{
			return GetScreenRect ().Contains (point);
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class GUIText : Component { }
	public class Rigidbody : Component { }

	public class Camera : Component
	{
		public static Camera main => GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Ray ScreenPointToRay (Vector3 point)
		{
			// The ray here always points along +z from the camera and carries the screen point,
			// unlike Unity, which casts through that point along the camera's projection.
			return new Ray { origin = transform.position, direction = new Vector3 (0, 0, 1), screenPoint = point };
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		internal Vector2 screenPoint;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>Hits the topmost object under the ray's screen point, when it lies within the distance along z.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			GameObject o = Engine.TopmostAt (ray.screenPoint);
			hit = new RaycastHit { transform = o?.transform };
			// Distance here is the z gap between object and camera, not a length along the ray as
			// in Unity; the hit's transform is filled even when that test fails.
			return o && Math.Abs (o.transform.position.z - ray.origin.z) <= distance;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.###}, {y:0.###})";
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public override string ToString () => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Turns the z axis to face forward, keeping the world's up: a yaw, then a pitch.</summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			float yaw = MathF.Atan2 (forward.x, forward.z) / 2;
			float pitch = -MathF.Atan2 (forward.y, MathF.Sqrt (forward.x * forward.x + forward.z * forward.z)) / 2;
			return new Quaternion (MathF.Cos (yaw) * MathF.Sin (pitch), MathF.Sin (yaw) * MathF.Cos (pitch), -MathF.Sin (yaw) * MathF.Sin (pitch), MathF.Cos (yaw) * MathF.Cos (pitch));
		}

		public override string ToString () => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () => $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})";
	}

	public class RangeAttribute : Attribute
	{
		/// <summary>
		/// The limits are dropped here, unlike Unity's RangeAttribute, which keeps them in its min
		/// and max fields.
		/// </summary>
		public RangeAttribute (float min, float max) { }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Alpha2, B, C }

	public static class Screen
	{
		/// <summary>
		/// These are plain settable fields starting at 1280 x 800, whereas Unity's read-only values
		/// report the real display.
		/// </summary>
		public static int width = 1280, height = 800;
	}

	public static class Time
	{
		/// <summary>
		/// deltaTime is fixed at 0.02 here; in Unity it is the measured frame time.
		/// </summary>
		public static float time, deltaTime = 0.02f;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>The pointer and keys, fed by whoever drives the frames.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		internal static bool wasHeld;
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode> (), released = new HashSet<KeyCode> ();

		public static void Key (KeyCode key, bool down)
		{
			(down ? pressed : released).Add (key);
		}

		/// <summary>
		/// The button number is ignored: any button reads as the single held pointer.
		/// </summary>
		public static bool GetMouseButton (int button) => mouseHeld;
		public static bool GetMouseButtonDown (int button) => mouseHeld && !wasHeld;
		public static bool GetMouseButtonUp (int button) => !mouseHeld && wasHeld;
		public static bool GetKeyDown (KeyCode key) => pressed.Contains (key);
		public static bool GetKeyUp (KeyCode key) => released.Contains (key);
	}

	/// <summary>Saved values, kept in a text file (key, tab, value a line) named by PLAYERPREFS_FILE.</summary>
	public static class PlayerPrefs
	{
		public static string path => Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")
			?? System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".planegame-prefs.txt");
		static string loadedPath;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (loadedPath != path) {
					loadedPath = path;
					values = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => p[1]) : new Dictionary<string, string> ();
				}
				return values;
			}
		}

		static void Set (string key, string value)
		{
			Values[key] = value;
			// Each set rewrites the whole file at once, while Unity keeps changes until
			// PlayerPrefs.Save or quitting.
			File.WriteAllLines (path, values.Select (p => p.Key + "\t" + p.Value));
		}

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out string v) && int.TryParse (v, out int i) ? i : defaultValue;
		public static void SetInt (string key, int value) => Set (key, value.ToString ());
		public static string GetString (string key) => Values.TryGetValue (key, out string v) ? v : "";
		public static void SetString (string key, string value) => Set (key, value);
	}

	public static class Application
	{
		public static void LoadLevel (string name)
		{
			Engine.pending = name;
		}
	}

	/// <summary>The frame loop: scenes are builders registered by name.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static string scene;
		internal static string pending;

		/// <summary>Drops the old scene's objects, builds the named one, then wakes and starts its behaviours.</summary>
		public static void Load (string name)
		{
			objects = new List<GameObject> ();
			scene = name;
			Console.WriteLine ("scene " + name);
			scenes[name] ();
			WakeAndStart ();
		}

		/// <summary>One frame: a press goes to the object under the pointer, then Update runs; a level load ends it.</summary>
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			if (Input.GetMouseButtonDown (0))
				TopmostAt (Input.mousePosition)?.SendMessage ("OnMouseDown");
			WakeAndStart ();
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started)
					Call (b, "Update");
			Input.wasHeld = Input.mouseHeld;
			Input.pressed.Clear ();
			Input.released.Clear ();
			while (pending != null) {
				string next = pending;
				pending = null;
				if (scenes.ContainsKey (next))
					Load (next);
				else
					Console.WriteLine ("Level '" + next + "' couldn't be loaded: it is not a registered scene");
			}
		}

		static void WakeAndStart ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		internal static GameObject TopmostAt (Vector2 point)
		{
			return objects.LastOrDefault (o => o.screenRect.HasValue && o.screenRect.Value.Contains (point) && o.activeInHierarchy);
		}

		/// <summary>Calls a method by name; an exception is printed, as the engine's console would, and play goes on.</summary>
		internal static void Call (Component c, string method)
		{
			MethodInfo m = c.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try {
				m?.Invoke (c, null);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
