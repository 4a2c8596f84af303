// A plain stand-in for the Unity engine, which is not rebuilt here: only the members that src/,
// examples/BusScene and the tests call. There is no physics, rendering or sound; the host program
// (examples/BusScene) builds the scene and runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component
	{
		public GameObject gameObject;

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class GameObject
	{
		// The objects of the loaded scene; loading a level unloads them.
		internal static List<GameObject> scene = new List<GameObject>();
		List<Component> components = new List<Component>();
		bool active = true;
		public string name;
		public string tag = "Untagged";
		public Transform transform = new Transform();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			active = value;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T found)
					return found;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(go => go.tag == tag);
		}

		public void SendMessage(string methodName, object value)
		{
			Send(methodName, new object[] { value });
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Send(methodName, new object[0]);
		}

		// Calls the named method on each component that has one, with the value where it takes one.
		void Send(string methodName, object[] args)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : args);
			}
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation;

		// The heading in the ground plane, from the yaw alone.
		public Vector3 forward
		{
			get
			{
				double yaw = rotation.eulerAngles.y * Math.PI / 180;
				return new Vector3((float)Math.Sin(yaw), 0, (float)Math.Cos(yaw));
			}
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

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Keeps the Euler angles as they are set.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	// In memory, 0 for a missing key.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, float> floats = new Dictionary<string, float>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			floats.Remove(key);
			ints[key] = value;
		}

		public static float GetFloat(string key)
		{
			return floats.TryGetValue(key, out float value) ? value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			ints.Remove(key);
			floats[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
			floats.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// The frame's step times timeScale, set by whoever runs the frames.
		public static float deltaTime;
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float Clamp(float value, float min, float max)
		{
			return Math.Clamp(value, min, max);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	// Records the level asked for and unloads the scene; the host loads the new one.
	public static class Application
	{
		public static int loadedLevel = -1;
		public static bool isLoadingLevel;

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			isLoadingLevel = true;
			GameObject.scene.Clear();
		}
	}

	public static class Debug
	{
		// To standard error, the player's log.
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}
}
