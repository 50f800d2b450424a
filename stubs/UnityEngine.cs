// Stand-in for the Unity engine (UnityEngine, 4.x API), not Unity itself: only the members that src/ and the
// example call. Engine is the host's side of it: the scenes, the frames, the contacts and the prefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
		internal static Dictionary<string, Action> scenes;
		internal static string pendingLevel;
		internal static bool loading;
		static List<Action> later = new List<Action>();

		// A new run: everything of the last one is destroyed, then the first scene loads.
		public static void Reset(Dictionary<string, Action> sceneBuilders, string first)
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			prefs.Clear();
			later.Clear();
			Resources.loaded.Clear();
			Time.timeScale = 1f;
			Input.mouseDown = false;
			scenes = sceneBuilders;
			Load(first);
		}

		// One frame; says whether a scene was loaded at its end.
		public static bool Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action action in due)
			{
				try { action(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (Component c in Live())
				Begin(c);
			foreach (Component c in Live())
			{
				Begin(c);
				c.Call("Update");
			}
			foreach (Component c in Live())
				c.Call("LateUpdate");
			foreach (Rigidbody body in Live().OfType<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			if (pendingLevel == null)
				return false;
			Load(pendingLevel);
			return true;
		}

		// The contact of a with b: a's OnTriggerEnter and OnCollisionEnter get b.
		public static void Contact(GameObject a, GameObject b)
		{
			foreach (Component c in a.components.ToArray())
			{
				c.Call("OnTriggerEnter", b.GetComponent<Collider>());
				c.Call("OnCollisionEnter", new Collision { gameObject = b });
			}
		}

		internal static void Later(Action action)
		{
			later.Add(action);
		}

		static void Begin(Component c)
		{
			if (c.started)
				return;
			c.started = true;
			c.Call("Start");
		}

		static IEnumerable<Component> Live()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (go.activeInHierarchy && c.awoken && !c.destroyed)
						yield return c;
		}

		static void Load(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in objects.ToArray())
				if (!go.kept && go.transform.parent == null)
					Object.Destroy(go);
			List<GameObject> kept = objects.ToList();
			Application.loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject go in objects.Except(kept).ToArray())
				foreach (Component c in go.components.ToArray())
					if (go.activeInHierarchy && !c.awoken)
						c.Wake();
			int index = scenes.Keys.ToList().IndexOf(name);
			foreach (GameObject go in kept)
				foreach (Component c in go.components.ToArray())
					if (go.activeInHierarchy && c.awoken)
						c.Call("OnLevelWasLoaded", index);
		}
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Only a GameObject can be copied here; Unity also takes a component and returns the
		/// copy's component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				copy.Activate(true);
			return copy;
		}

		/// <summary>
		/// Destruction happens at once here, while Unity defers it to the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			((GameObject)o).DestroyTree();
		}

		public static void DestroyImmediate(Object o)
		{
			Destroy(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// At run time the new component wakes at once; while a scene loads, it wakes with the scene.
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy)
				c.Wake();
			return c;
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy && !Engine.loading)
				Activate(value);
		}

		// Calls the method, of any access, on every component; with no receiver, says so as Unity does.
		public void SendMessage(string methodName, params object[] value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= c.Call(methodName, value);
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal void Activate(bool on)
		{
			foreach (Component c in components.ToArray())
			{
				if (on)
					c.Wake();
				else if (c.awoken)
					c.Call("OnDisable");
			}
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Activate(on);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components)
			{
				Component clone = (Component)c.Clone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void DestroyTree()
		{
			if (destroyed)
				return;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.DestroyTree();
			bool active = activeInHierarchy;
			foreach (Component c in components)
			{
				if (active && c.awoken)
					c.Call("OnDisable");
				if (c.awoken)
					c.Call("OnDestroy");
				c.destroyed = true;
			}
			destroyed = true;
			Engine.objects.Remove(this);
			transform.parent = null;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return gameObject.GetComponent<Rigidbody>(); }
		}

		public Camera camera
		{
			get { return gameObject.GetComponent<Camera>(); }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		internal object Clone()
		{
			return MemberwiseClone();
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		// Runs the script's method if it has one; an exception in it is logged and the frame goes on.
		internal bool Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || destroyed || m.GetParameters().Length != args.Length)
				return m != null;
			try { m.Invoke(this, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return true;
		}
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position: moving a parent leaves its children in place, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (!ReferenceEquals(parentTransform, null))
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (!ReferenceEquals(value, null))
					value.children.Add(this);
			}
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}
	}

	public enum ForceMode { Force, Impulse }

	// No gravity and no collision detection: AddForce changes the velocity, the engine moves the body by it.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// Force mode scales by Time.deltaTime here; Unity uses the fixed physics step.
			velocity += force * ((mode == ForceMode.Impulse ? 1f : Time.deltaTime) / mass);
		}
	}

	public class Camera : Component
	{
		// One pixel is one unit.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// Blank placeholders with a name.
	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class ScriptableObject : Object { }

	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The one shared instance of the ScriptableObject class named by path, with its defaults.
		public static Object Load(string path)
		{
			if (!loaded.ContainsKey(path))
			{
				Type type = Type.GetType(path);
				loaded[path] = type != null && type.IsSubclassOf(typeof(ScriptableObject)) ? (Object)Activator.CreateInstance(type) : null;
			}
			return loaded[path];
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		// Carried out at the end of the frame.
		public static void LoadLevel(string name)
		{
			if (Engine.scenes.ContainsKey(name))
				Engine.pendingLevel = name;
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the build");
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			Engine.prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	// The touch is mouse button 0 at mousePosition, which the host sets.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseDown;
		}

		/// <summary>
		/// No key ever reads as held here, Escape included.
		/// </summary>
		public static bool GetKey(KeyCode key)
		{
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
