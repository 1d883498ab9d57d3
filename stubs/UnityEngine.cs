// Stand-in for the Unity engine, namespace UnityEngine: objects, components, the hierarchy, script
// life (Awake, OnEnable, Start, Update, coroutines, InvokeRepeating, SendMessage) and scene loads,
// with only the members that the scripts of src/ call and what a host needs to play Unity's part
// (the Engine class at the end). It is not Unity: nothing is drawn, simulated or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsAlive { get { return !destroyed; } }

		/// <summary>As in Unity, a destroyed object tests false and equals null.</summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && o.IsAlive;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			if (aGone || bGone)
				return aGone && bGone;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object o && this == o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Destroys the object at the end of the frame, or t seconds later; null is ignored.</summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj)
				Engine.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Engine.now + t));
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation argument is ignored here, where Unity applies it; the cast also limits
			// this to GameObjects, while Unity can copy a component with its object.
			GameObject copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			Engine.Activate(copy, true);
			return copy;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (target is GameObject go)
				go.keptOnLoad = true;
			else if (target is Component c)
				c.gameObject.keptOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		bool active = true;

		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.Activate(this, !was);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (component is MonoBehaviour script && !Engine.building && activeInHierarchy)
				Engine.Wake(script);
			return component;
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.destroyed);
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null); }

		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value); }

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			// Matches the exact name only, unlike Unity, which also accepts a path such as
			// "Parent/Child".
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool IsAlive { get { return !destroyed && owner != null && !owner.destroyed; } }

		/// <summary>Unity 4 shortcuts: null when the object has no such component.</summary>
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		internal Component CopyFor(GameObject target)
		{
			Component copy = (Component)MemberwiseClone();
			copy.owner = target;
			if (copy is MonoBehaviour script)
				script.awoken = script.started = false;
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>Setting the parent keeps the local values.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Looks only at direct children by exact name, unlike Unity, which also follows a path
		/// such as "Arm/Hand".
		/// </summary>
		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		/// <summary>World values are the parent's plus the local ones; the parent's rotation and
		/// scale do not carry over.</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform == null ? localEulerAngles : Wrap(parentTransform.eulerAngles + localEulerAngles); }
			set { localEulerAngles = Wrap(parentTransform == null ? value : value - parentTransform.eulerAngles); }
		}

		/// <summary>Turns the forward axis (z) toward the target: yaw about y, pitch about x.</summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180.0 / Math.PI);
			eulerAngles = new Vector3(pitch, yaw, 0f);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localEulerAngles = Wrap(localEulerAngles + new Vector3(xAngle, yAngle, zAngle));
		}

		static float Wrap(float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}

		static Vector3 Wrap(Vector3 v) { return new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)); }
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal double wakeAt;
		internal int yieldedFrame;
		internal bool done;
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName, 0);
			return Engine.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName))
				c.done = true;
		}

		public void StopAllCoroutines() { Engine.StopCoroutines(this); }

		/// <summary>Calls the method after time seconds, then every repeatRate seconds, in game time.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, methodName = methodName, due = Engine.now + time, rate = repeatRate });
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation
	{
	}

	public enum KeyCode { None, Escape }

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get { return Engine.scenesInBuild.IndexOf(loadedLevelName); } }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>The last address that OpenURL was given.</summary>
		public static string openedURL { get; internal set; }

		/// <summary>The scene becomes the loaded one at once; as in Unity, the load itself waits for
		/// the end of this frame or, between frames, the start of the next one: then every object not
		/// kept by DontDestroyOnLoad goes and the host's scene builder builds the scene.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Engine.pendingScene = name;
		}

		public static void LoadLevel(int index) { LoadLevel(Engine.scenesInBuild[index]); }

		public static void OpenURL(string url) { openedURL = url; }

		internal static void Reset()
		{
			loadedLevelName = "";
			platform = RuntimePlatform.LinuxPlayer;
			internetReachability = NetworkReachability.NotReachable;
			targetFrameRate = -1;
			openedURL = null;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		/// <summary>The values live in memory for the run: there is no storage to write.</summary>
		public static void Save()
		{
		}

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		/// <summary>Every message logged, for the host to read.</summary>
		public static readonly List<string> messages = new List<string>();

		/// <summary>
		/// Messages are only stored in the list, unlike Unity, which also writes them to its
		/// console and log.
		/// </summary>
		public static void Log(object message) { messages.Add(Convert.ToString(message)); }

		public static void LogError(object message) { messages.Add("Error: " + message); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.pressedKeys.Contains(key); }
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>
		/// Prints floats in default form, such as "(100, 40, 0)", unlike Unity, which prints one
		/// decimal place, as in "(100.0, 40.0, 0.0)".
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1f }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Color ambientLight { get; set; }
	}

	public class Light : Component
	{
		public Color color;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		/// <summary>How many times Play was called.</summary>
		public int plays;

		public void Play() { plays++; }
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class GUITexture : Component
	{
		public Rect pixelInset;
	}

	public class WWW
	{
		/// <summary>Form encoding, as Unity's: a space becomes "+".</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	public class AndroidJavaObject
	{
	}

	/// <summary>The Android bridge: there is no Java here, so each call is logged and answers the
	/// default value.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public void CallStatic(string methodName, params object[] args)
		{
			Debug.Log("Android bridge: " + className + "." + methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Debug.Log("Android bridge: " + className + "." + methodName);
			return default(T);
		}
	}
}
