// Stand-in for Unity's static services (Time, PlayerPrefs, Application, Debug, Screen, Physics),
// WaitForSeconds and the two Inspector attributes, with the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void Log(object message, Object context) { Console.WriteLine(message + " (" + context.name + ")"); }

		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		public static int width = 1280;
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> found = new List<Collider>();
			foreach (Component c in Engine.components)
			{
				// A collider counts by its object's position alone, ignoring its shape and size;
				// Unity tests the collider's volume against the sphere.
				if (c is Collider collider && collider.enabled && c.gameObject.activeInHierarchy && (c.transform.position - position).magnitude <= radius)
				{
					found.Add(collider);
				}
			}
			return found.ToArray();
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute
	{
	}

	public class Tooltip : Attribute
	{
		public Tooltip(string tooltip) { }
	}
}
