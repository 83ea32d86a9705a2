// A plain stand-in for the Unity engine: only the members the scripts call, and what a host needs to
// create objects and send them the engine's messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public Vector2 normalized {
			// A zero vector gives NaN here, whereas Unity returns the zero vector.
			get { return this * (1 / MathF.Sqrt (x * x + y * y)); }
		}
		public static Vector2 operator * (Vector2 v, float f) { return new Vector2 (v.x * f, v.y * f); }
		public override string ToString () { return $"({x:0.##}, {y:0.##})"; }
	}

	public struct Bounds {
		public Vector2 size;
	}

	public class GameObject {
		public string name;
		public string tag;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name, string tag = "Untagged") {
			this.name = name;
			this.tag = tag;
			transform = AddComponent<Transform> ();
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return (T) components.Find (c => c is T);
		}

		// Calls each component's method of that name, private or not.
		public void SendMessage (string methodName, object value = null) {
			// A component without that method is skipped silently, whereas Unity logs an error by
			// default when nothing receives the message.
			foreach (Component component in components) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null)
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Transform : Component {
		public Vector2 position;
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
		public Bounds bounds;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider { get { return gameObject.GetComponent<Collider2D> (); } }
	}

	public static class Random {
		public static int Range (int min, int max) { return System.Random.Shared.Next (min, max); }
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	public static class Input {
		// What the host holds on each axis: -1, 0 or 1.
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		/// <summary>
		/// An axis missing from the table reads 0 here, unlike Unity, which throws for an axis that
		/// is not set up.
		/// </summary>
		public static float GetAxisRaw (string axisName) { return axes.GetValueOrDefault (axisName); }
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		// The build's scene list: what builds each scene.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();

		public static void LoadScene (string sceneName) {
			if (!scenes.ContainsKey (sceneName))
				throw new ArgumentException (sceneName + " is not in the build's scene list");
			scenes[sceneName] ();
		}
	}
}
