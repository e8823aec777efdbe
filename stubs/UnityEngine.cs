// A plain stand-in for the Unity engine (UnityEngine, Unity 4 API), which no registry serves.
// It holds only the types and members that this project calls, and a few of its own
// (marked "stand-in") through which example/ plays the engine's part: the scene, game time,
// the touches and keys of a frame and the screen that GUI draws. Sounds, animations, levels
// loaded, Java calls and print() each write one line to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		// stand-in: the scene's root objects, and the calls that Invoke, Destroy and coroutines made due, by game time
		public static List<GameObject> scene = new List<GameObject> ();
		static List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>> ();

		public override string ToString ()
		{
			return name;
		}

		public static void NewScene ()
		{
			scene.Clear ();
			due.Clear ();
		}

		public static void Schedule (float delay, Action call)
		{
			int i = due.FindIndex (d => d.Key > Time.time + delay);
			due.Insert (i < 0 ? due.Count : i, new KeyValuePair<float, Action> (Time.time + delay, call));
		}

		public static void RunDue ()
		{
			while (due.Count > 0 && due [0].Key <= Time.time) {
				Action call = due [0].Value;
				due.RemoveAt (0);
				call ();
			}
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = ((GameObject)original).tag;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Console.WriteLine (clone.name + " appears at " + position);
			return clone;
		}

		public static void Destroy (Object obj, float t)
		{
			GameObject gone = (GameObject)obj;
			Schedule (t, () => {
				if (gone.transform.parent != null)
					gone.transform.parent.children.Remove (gone.transform);
				else
					scene.Remove (gone);
				Console.WriteLine (gone.name + " destroyed");
			});
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)components.Find (c => c is T);
		}

		public Component[] GetComponentsInChildren (Type type)
		{
			List<Component> found = new List<Component> ();
			if (activeSelf) {
				found.AddRange (components.FindAll (c => type.IsInstanceOfType (c)));
				foreach (Transform child in transform.children)
					found.AddRange (child.gameObject.GetComponentsInChildren (type));
			}
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject root in scene)
				foreach (Transform t in root.GetComponentsInChildren (typeof(Transform)))
					if (t.gameObject.name == name)
						return t.gameObject;
			return null;
		}

		public Animation animation {
			get { return GetComponent<Animation> (); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public AudioSource audio {
			get { return gameObject.GetComponent<AudioSource> (); }
		}

		public Rigidbody rigidbody {
			get { return gameObject.GetComponent<Rigidbody> (); }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		// stand-in: the way the object faces, kept apart from rotation
		public Vector3 forward = new Vector3 (0, 0, 1);
		public List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				scene.Remove (gameObject);
				parentTransform = value;
				value.children.Add (this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			Schedule (time, () => GetType ().GetMethod (methodName).Invoke (this, null));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule (wait == null ? 0 : wait.seconds, () => StartCoroutine (routine));
			}
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent)
		{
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

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public Vector3 normalized {
			get { return this * (1 / (float)Math.Sqrt (Dot (this, this))); }
		}

		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
	}

	public struct Color
	{
		public static Color red = new Color ();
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

		public override string ToString ()
		{
			return string.Format ("({0:F0}, {1:F0}, {2:F0} x {3:F0})", x, y, width, height);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Physics
	{
		// The nearest enabled collider of an active object, taken as a sphere of its radius, that the ray
		// enters ahead of its origin; one that holds the origin, as the player's own does, is not hit.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float nearest = float.MaxValue;
			Vector3 direction = ray.direction.normalized;
			foreach (GameObject root in Object.scene)
				foreach (Collider collider in root.GetComponentsInChildren (typeof(Collider))) {
					Vector3 toCentre = collider.transform.position - ray.origin;
					float along = Vector3.Dot (toCentre, direction), radius2 = collider.radius * collider.radius;
					float distance2 = Vector3.Dot (toCentre, toCentre), miss2 = distance2 - along * along;
					if (!collider.enabled || along <= 0 || miss2 > radius2 || distance2 <= radius2)
						continue;
					float distance = along - (float)Math.Sqrt (radius2 - miss2);
					if (distance < nearest) {
						nearest = distance;
						hitInfo.point = ray.origin + direction * distance;
						hitInfo.collider = collider;
					}
				}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main;

		// The ray through the centre of the view, the only point that the project asks for.
		public Ray ViewportPointToRay (Vector3 position)
		{
			return new Ray (transform.position, transform.forward);
		}
	}

	public class Collider : Behaviour
	{
		// stand-in: colliders are spheres of this radius around the object's position
		public float radius = 0.5f;
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public int layer;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		float playingUntil;

		// stand-in: every animation plays for half a second of game time
		public bool isPlaying {
			get { return Time.time < playingUntil; }
		}

		public AnimationState this [string name] {
			get { return states [name]; }
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			states [newName] = new AnimationState ();
		}

		public void Play (string animation)
		{
			Console.WriteLine (gameObject.name + " plays " + animation);
			playingUntil = Time.time + 0.5f;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			Console.WriteLine ("sound " + clip + " at volume " + AudioListener.volume);
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			PlayClipAtPoint (clip, transform.position);
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class GUIText : Behaviour
	{
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public float fixedWidth, fixedHeight;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
		public GUIStyle horizontalSlider = new GUIStyle (), horizontalSliderThumb = new GUIStyle ();
	}

	public class GUI
	{
		public static GUISkin skin;
		// stand-in: what GUI drew in this frame, one line a label, texture or button
		public static List<string> screen = new List<string> ();
		// stand-in: set by example/ while the engine calls OnGUI; as in the engine, GUI throws at any other time
		public static bool inOnGUI;

		static void Draw (string what, Rect position, object content, GUIStyle style)
		{
			if (!inOnGUI)
				throw new ArgumentException ("GUI may be called only from OnGUI");
			screen.Add (what + " " + position + " " + (content is string ? "\"" + content + "\"" : content) + (style == null ? "" : " " + style.name));
		}

		public static void Label (Rect position, object content, GUIStyle style)
		{
			Draw ("label", position, content, style);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("texture", position, image, null);
		}

		// True when a touch of this frame falls inside the button; GUI counts y from the top of the screen.
		public static bool Button (Rect position, object content, GUIStyle style)
		{
			Draw ("button", position, content, style);
			foreach (Touch touch in Input.touches)
				if (position.Contains (new Vector2 (touch.position.x, Screen.height - touch.position.y)))
					return true;
			return false;
		}
	}

	public class Screen
	{
		public static int width, height;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public class Input
	{
		// stand-in: the touches and the key of this frame; touches count y from the bottom of the screen
		public static Touch[] touches = new Touch [0];
		public static KeyCode keyDown;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return key == keyDown;
		}
	}

	public class Time
	{
		public static float time;
	}

	public class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public class Debug
	{
		// The engine draws this line in the editor's scene view, which the stand-in does not have.
		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public class Resources
	{
		// Reads Resources/NAME.png beside the program, its size from the PNG header; null for a missing name.
		public static Object Load (string path, Type systemTypeInstance)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists (file))
				return null;
			byte[] png = File.ReadAllBytes (file);
			return new Texture { name = path, width = png [16] << 24 | png [17] << 16 | png [18] << 8 | png [19],
				height = png [20] << 24 | png [21] << 16 | png [22] << 8 | png [23] };
		}
	}

	public class PlayerPrefs
	{
		// stand-in: the keys live in PlayerPrefs.txt in the working folder, one "key=value" a line
		static string loadedFrom;
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs {
			get {
				string path = Path.GetFullPath ("PlayerPrefs.txt");
				if (path != loadedFrom) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (path))
						foreach (string line in File.ReadAllLines (path))
							prefs [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
					loadedFrom = path;
				}
				return prefs;
			}
		}

		public static string GetString (string key)
		{
			string value;
			return Prefs.TryGetValue (key, out value) ? value : "";
		}

		public static int GetInt (string key)
		{
			int value;
			return int.TryParse (GetString (key), out value) ? value : 0;
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pref in Prefs)
				lines.Add (pref.Key + "=" + pref.Value);
			File.WriteAllLines (loadedFrom, lines);
		}
	}

	public class Application
	{
		public static int loadedLevel;
		// stand-in: a level asked for in this frame, which example/ loads once the frame is over
		public static bool isLoadingLevel;

		public static void LoadLevel (int index)
		{
			Console.WriteLine ("load level " + index);
			loadedLevel = index;
			isLoadingLevel = true;
		}
	}

	public class AndroidJavaObject
	{
		protected string className;

		public AndroidJavaObject (string className, params object[] args)
		{
			this.className = className;
		}

		// The Java side is not here: the call is written out.
		public void Call (string methodName, params object[] args)
		{
			Console.WriteLine ("java " + className + "." + methodName + " (" + string.Join (", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className)
		{
		}

		public T GetStatic<T> (string fieldName)
		{
			return (T)(object)new AndroidJavaObject (className + "." + fieldName);
		}
	}
}
