// Stand-in for the Unity engine, which can't run here: only the members that the scripts in src/
// call, each doing its small part, and the least a host needs to build objects and drive them
// (a GameObject constructor, AddComponent and SendMessage). It renders, plays and loads nothing;
// Application records what was asked of it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Only a null reference counts as false in this stub; Unity also gives false for a
		/// destroyed object.
		/// </summary>
		public static implicit operator bool (Object o) {
			return (object)o != null;
		}
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public void SetActive (bool value) {
			active = value;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		// Calls the named method, private ones too, on every component that has it, as the engine
		// calls Start, Update and a button's method.
		public void SendMessage (string methodName) {
			// A method that no component has is skipped silently here, where Unity by default logs
			// a no-receiver error.
			foreach (Component c in components.ToArray()) {
				MethodInfo method = c.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null)
					method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		/// <summary>
		/// As a plain field, this keeps what was set, such as -30. Unity's property gives angles
		/// back in the range 0 to 360.
		/// </summary>
		public Vector3 localEulerAngles;
		public Quaternion localRotation { get { return Quaternion.Euler(localEulerAngles); } }
	}

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Rotates about Z, then X, then Y, as the engine does.
		public static Quaternion Euler (Vector3 degrees) {
			double r = Math.PI / 360;
			double cx = Math.Cos(degrees.x * r), sx = Math.Sin(degrees.x * r);
			double cy = Math.Cos(degrees.y * r), sy = Math.Sin(degrees.y * r);
			double cz = Math.Cos(degrees.z * r), sz = Math.Sin(degrees.z * r);
			return new Quaternion {
				x = (float)(cy * sx * cz + sy * cx * sz),
				y = (float)(sy * cx * cz - cy * sx * sz),
				z = (float)(cy * cx * sz - sy * sx * cz),
				w = (float)(cy * cx * cz + sy * sx * sz)
			};
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// t = 2 (q.xyz x v); v' = v + w t + q.xyz x t
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}
	}

	public enum KeyCode { Escape, LeftShift }

	// Reads the state that the host sets for the frame.
	public static class Input {
		public static readonly HashSet<int> mouseButtons = new HashSet<int>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Clear () {
			mouseButtons.Clear(); keys.Clear(); keysDown.Clear(); axes.Clear();
		}

		public static bool GetMouseButton (int button) { return mouseButtons.Contains(button); }
		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }

		/// <summary>
		/// An axis that was never set gives 0 here, where Unity throws for an axis missing from its
		/// input settings.
		/// </summary>
		public static float GetAxis (string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> store = new Dictionary<string, object>();

		public static void SetInt (string key, int value) { store[key] = value; }
		public static void SetString (string key, string value) { store[key] = value; }

		public static int GetInt (string key) {
			object value;
			return store.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key) {
			object value;
			return store.TryGetValue(key, out value) && value is string ? (string)value : "";
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public int shotsPlayed;

		public void PlayOneShot (AudioClip clip) {
			shotsPlayed++;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static string lastURL;
		public static bool quitRequested;

		/// <summary>
		/// This only records the name. Unity would load the scene.
		/// </summary>
		public static void LoadLevel (string name) { loadedLevelName = name; }
		public static void OpenURL (string url) { lastURL = url; }
		public static void Quit () { quitRequested = true; }
	}
}
