// Stand-in for the Unity engine's player loop, the host's side of the stand-in: the example and the
// tests build scenes through sceneBuilder and run frames with Frame, as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scenes in build order: Application.LoadLevel(int) and loadedLevel use it.</summary>
		public static List<string> scenesInBuild = new List<string>();
		/// <summary>Builds the named scene's objects; Awake and OnEnable run once it returns.</summary>
		public static Action<string> sceneBuilder;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static readonly List<KeyCode> pressedKeys = new List<KeyCode>();
		internal static string pendingScene;
		internal static bool building;
		internal static double now;
		const double Epsilon = 1e-6;

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string methodName;
			internal double due;
			internal float rate;
		}

		/// <summary>Runs one frame of the given seconds with the keys pressed in it: Start, Update,
		/// InvokeRepeating calls and coroutines that fall due, then the destroys of the frame.</summary>
		public static void Frame(float seconds, params KeyCode[] keys)
		{
			BuildPendingScene();
			Time.frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			pressedKeys.AddRange(keys);
			foreach (MonoBehaviour script in Scripts())
				if (!script.started && Running(script))
				{
					script.started = true;
					Call(script, "Start");
				}
			foreach (MonoBehaviour script in Scripts())
				if (script.started && Running(script))
					Call(script, "Update");
			foreach (Invocation invocation in invokes.ToList())
				while (invocation.owner && invocation.due <= now + Epsilon && invokes.Contains(invocation))
				{
					Call(invocation.owner, invocation.methodName);
					invocation.due += invocation.rate;
					if (invocation.rate <= 0f)
						invokes.Remove(invocation);
				}
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.yieldedFrame < Time.frameCount && c.wakeAt <= now + Epsilon)
					Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (KeyValuePair<Object, double> entry in destroyQueue.ToList())
				if (entry.Value <= now + Epsilon)
				{
					destroyQueue.Remove(entry);
					if (entry.Key is GameObject go)
						DestroyNow(go);
					else if (entry.Key is Component component && component)
					{
						component.destroyed = true;
						component.gameObject.components.Remove(component);
						if (component is MonoBehaviour script)
							StopCoroutines(script);
					}
				}
			pressedKeys.Clear();
			BuildPendingScene();
		}

		/// <summary>Forgets every object, timer and setting of the engine, as a fresh start.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroyQueue.Clear();
			pressedKeys.Clear();
			pendingScene = null;
			now = 0;
			Time.timeScale = 1f;
			Time.frameCount = 0;
			Application.Reset();
			Screen.width = 960;
			Screen.height = 640;
			RenderSettings.skybox = null;
			RenderSettings.ambientLight = default(Color);
			Debug.messages.Clear();
		}

		/// <summary>The first component of that type on a live object, active or not.</summary>
		public static T Find<T>() where T : Component
		{
			return objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		static void BuildPendingScene()
		{
			while (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				// Roots only: destroying one takes its children with it.
				foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
					if (!o.keptOnLoad)
						DestroyNow(o);
				int first = objects.Count;
				building = true;
				try
				{
					sceneBuilder?.Invoke(scene);
				}
				finally
				{
					building = false;
				}
				foreach (GameObject o in objects.Skip(first).ToList())
					if (o && o.activeInHierarchy)
						foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
							if (!script.awoken)
								Wake(script);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Running(MonoBehaviour script)
		{
			return script && script.awoken && script.gameObject.activeInHierarchy;
		}

		internal static void Wake(MonoBehaviour script)
		{
			if (!script.awoken)
			{
				script.awoken = true;
				Call(script, "Awake");
			}
			Call(script, "OnEnable");
		}

		/// <summary>Runs Awake the first time and OnEnable each time a script's object becomes
		/// active; a deactivated object's coroutines end.</summary>
		internal static void Activate(GameObject o, bool nowActive)
		{
			if (building)
				return;
			foreach (Transform t in Subtree(o.transform).Where(t => t.gameObject.activeInHierarchy == nowActive))
				foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToList())
					if (nowActive)
						Wake(script);
					else
						StopCoroutines(script);
		}

		static IEnumerable<Transform> Subtree(Transform t)
		{
			return new[] { t }.Concat(t.children.ToList().SelectMany(Subtree));
		}

		internal static void DestroyNow(GameObject o)
		{
			foreach (Transform t in Subtree(o.transform).ToList())
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
				foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>())
					StopCoroutines(script);
			}
			invokes.RemoveAll(i => !i.owner);
			o.transform.parent = null;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				copy.Attach(component.CopyFor(copy));
			foreach (Transform child in original.transform.children.ToList())
				Copy(child.gameObject, copy.transform);
			if (!original.activeSelf)
				copy.SetActive(false);
			return copy;
		}

		internal static void StopCoroutines(MonoBehaviour script)
		{
			foreach (Coroutine c in coroutines.Where(c => c.owner == script))
				c.done = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>Runs the coroutine to its next yield: WaitForSeconds waits in game time, any
		/// other value one frame.</summary>
		static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			c.yieldedFrame = Time.frameCount;
			c.wakeAt = c.routine.Current is WaitForSeconds wait ? now + wait.seconds : now;
		}

		/// <summary>SendMessage: calls the method, public or private, on each script of the object;
		/// with no receiver Unity logs it and goes on.</summary>
		internal static void Send(GameObject target, string methodName, bool hasValue, object value)
		{
			bool received = false;
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = FindMethod(script.GetType(), methodName, 1) ?? FindMethod(script.GetType(), methodName, 0);
				if (method == null)
					continue;
				received = true;
				Invoke(script, method, method.GetParameters().Length == 1 ? new[] { hasValue ? value : null } : null);
			}
			if (!received)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal static MethodInfo FindMethod(Type type, string methodName, int parameterCount)
		{
			for (; type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == parameterCount);
				if (method != null)
					return method;
			}
			return null;
		}

		static void Call(MonoBehaviour script, string methodName)
		{
			MethodInfo method = FindMethod(script.GetType(), methodName, 0);
			if (method != null)
				Invoke(script, method, null);
		}

		/// <summary>A fault in one script is logged and the others go on.</summary>
		static void Invoke(MonoBehaviour script, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
			}
		}
	}
}
