// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts call, behaving as Unity
// documents them in their plainest form. Objects live in Engine's current scene.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here; Unity also accepts a component, copies its
			// whole object and returns the copied component.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Engine.deferAwake++;
			GameObject copy = Clone(source, map);
			Engine.deferAwake--;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component from && !(from is Transform))
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.euler;
			Engine.AwakeTree(copy);
			return copy;
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					map[c] = copy.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in source.transform.children)
			{
				Clone(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				// Every instance field is copied, private or not, whereas Unity's Instantiate
				// carries over only serialized fields.
				foreach (System.Reflection.FieldInfo f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
				{
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b)
			{
				((Behaviour)to).enabled = b.enabled;
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.ContainsKey(o))
			{
				return map[o];
			}
			if (value is Array array && !(value is string))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Removal happens at once and neither OnDestroy nor OnDisable is called; Unity delays
		/// destruction to the end of the frame and sends those messages.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					Destroy(child.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					Destroy(c);
				}
				if (go.transform.parent != null)
				{
					go.transform.parent.children.Remove(go.transform);
				}
				Engine.objects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				Engine.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component c in Engine.components)
			{
				if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy)
				{
					return c;
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.components.Add(c);
			if (c is MonoBehaviour)
			{
				Engine.AwakeTree(this);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
				}
			}
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent, as Unity would send; activating only runs Awake on
			// scripts that have not had it yet.
			activeSelf = value;
			Engine.AwakeTree(this);
		}

		public void SetActiveRecursively(bool value)
		{
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(value);
			}
			SetActive(value);
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public static GameObject Find(string name)
		{
			// Matches the whole name only; Unity also accepts a slash-separated path through the
			// hierarchy.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag(string value) { return gameObject.CompareTag(value); }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>(gameObject.GetComponents<T>());
			foreach (Transform child in transform.children)
			{
				if (child.gameObject.activeSelf)
				{
					found.AddRange(child.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (Component c in gameObject.components.ToArray())
			{
				received |= Engine.Call(c, methodName);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal List<Engine.Routine> routines = new List<Engine.Routine>();

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { body = routine, owner = this };
			routines.Add(r);
			Engine.Step(r);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Position and rotation are plain world-space fields, so moving or turning a parent leaves
		/// its children in place, whereas in Unity they follow.
		/// </summary>
		public Vector3 position;
		public Vector3 eulerAngles;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			eulerAngles = new Vector3(pitch, (yaw + 360f) % 360f, 0f);
		}
	}
}
