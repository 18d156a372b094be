// Stand-in for the Unity player loop: scenes registered by name and built in code, Awake once an
// object is active, Start before the first Update, then Update, coroutines, LateUpdate and OnGUI on
// enabled behaviours of active objects, and a level load carried out at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Routine
		{
			public IEnumerator body;
			public MonoBehaviour owner;
			public int frame;
			public float resumeAt;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string sceneName;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<Component> components = new List<Component>();
		public static int frameCount;
		internal static int deferAwake;
		internal static string pendingLevel;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (Object o in objects.Concat<Object>(components))
			{
				o.destroyed = true;
			}
			objects.Clear();
			components.Clear();
			sceneName = name;
			deferAwake++;
			build();
			deferAwake--;
			foreach (GameObject o in objects.ToArray())
			{
				AwakeTree(o);
			}
		}

		/// <summary>
		/// A frame here never calls FixedUpdate and never sends trigger or collision messages, as
		/// Unity's loop does, so code under test must call those handlers itself.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			// Every frame lasts a fixed 0.02 seconds times timeScale, whereas Unity measures real
			// frame time; a timeScale of 0 stops Time.time.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Component[] all = components.ToArray();
			foreach (Component c in all)
			{
				if (c is MonoBehaviour m && Live(m) && !m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
			}
			Broadcast(all, "Update");
			foreach (Component c in all)
			{
				if (c is MonoBehaviour m && !m.destroyed && m.gameObject.activeInHierarchy)
				{
					foreach (Routine r in m.routines.ToArray())
					{
						if (r.frame < frameCount && Time.time >= r.resumeAt)
						{
							Step(r);
						}
					}
				}
			}
			Broadcast(all, "LateUpdate");
			// OnGUI runs once per frame here; Unity calls it once per GUI event, usually more than
			// once a frame.
			Broadcast(all, "OnGUI");
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		static bool Live(MonoBehaviour m)
		{
			return m.enabled && m.awoken && !m.destroyed && m.gameObject.activeInHierarchy;
		}

		static void Broadcast(Component[] all, string message)
		{
			foreach (Component c in all)
			{
				if (c is MonoBehaviour m && m.started && Live(m))
				{
					Call(m, message);
				}
			}
		}

		internal static void AwakeTree(GameObject root)
		{
			if (deferAwake > 0 || !root.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in root.components.ToArray())
			{
				if (c is MonoBehaviour m && !m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
			}
			foreach (Transform child in root.transform.children.ToArray())
			{
				AwakeTree(child.gameObject);
			}
		}

		/// <summary>
		/// Calls a parameterless method by name whatever its access; a script's exception is logged
		/// and the loop goes on. Returns whether the method exists.
		/// </summary>
		public static bool Call(Component target, string methodName)
		{
			MethodInfo method = Find(target.GetType(), methodName);
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		static MethodInfo Find(Type type, string methodName)
		{
			string key = type.FullName + "." + methodName;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				methods[key] = method;
			}
			return method;
		}

		internal static void Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					r.owner.routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				r.owner.routines.Remove(r);
				LogException(e);
				return;
			}
			r.frame = frameCount;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = wait == null ? 0f : Time.time + wait.seconds;
		}

		public static void LogException(Exception e)
		{
			string where = "";
			foreach (System.Diagnostics.StackFrame frame in new System.Diagnostics.StackTrace(e).GetFrames())
			{
				MethodBase m = frame.GetMethod();
				if (m != null && m.DeclaringType != null && m.DeclaringType.Assembly == typeof(Engine).Assembly)
				{
					where = " in " + m.DeclaringType.FullName + "." + m.Name;
					break;
				}
			}
			Debug.LogError(e.GetType().Name + ": " + e.Message + where);
		}
	}
}
