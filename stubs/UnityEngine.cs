// Plain stand-in for the Unity engine: only the members that the game's scripts, the example and the tests use.
// The host's part (building scenes, sending Awake, Start, Update and trigger messages, setting the frame time)
// is played by the example or a test.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
	}

	public class GameObject {
		public string name;
		public string tag;
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return default (T);
		}

		// Calls the method of that name, public or not, on each component that has one.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, value == null ? null : new object[] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Collider : Component {
	}

	public class Transform : Component {
		public Vector3 localEulerAngles;

		public void Rotate (float x, float y, float z) {
			localEulerAngles.x = Wrap (localEulerAngles.x + x);
			localEulerAngles.y = Wrap (localEulerAngles.y + y);
			localEulerAngles.z = Wrap (localEulerAngles.z + z);
		}

		static float Wrap (float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public class Animation : Behaviour {
		public bool isPlaying;

		public void Play () {
			isPlaying = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float unscaledDeltaTime;
		public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
	}

	// Kept in memory: what a saved game would have left.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void OpenURL (string url) {
			Console.WriteLine ("Application.OpenURL " + url);
		}

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Console.WriteLine ("Application.LoadLevel " + index);
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
		}
	}

	// Unity's bridge to Java; here it creates the class of that full name from stubs/ and calls its methods by name.
	public class AndroidJavaObject {
		object instance;

		public AndroidJavaObject (string className, params object[] args) {
			instance = Activator.CreateInstance (Type.GetType (className, true), args);
		}

		public void Call (string methodName, params object[] args) {
			Call<object> (methodName, args);
		}

		public T Call<T> (string methodName, params object[] args) {
			return (T)instance.GetType ().GetMethod (methodName).Invoke (instance, args);
		}
	}
}
