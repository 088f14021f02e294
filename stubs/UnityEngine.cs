// Stand-in for the Unity engine, which can't run here: only the members that src/ and the host
// call. No physics, rendering or editor; the host (example/Host.cs) lays out scenes and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { W, S, UpArrow, DownArrow }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static implicit operator Vector3(Vector2 v) => new Vector3 { x = v.x, y = v.y };
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public struct Rect {
		/// <summary>
		/// The arguments are ignored here, while Unity's Rect stores its position and size.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	public static class Screen {
		public static int width = 800;
	}

	public class GUISkin { }

	public static class GUI {
		public static GUISkin skin;
		public static List<string> labels = new List<string>();
		public static string click;
		public static void Label(Rect position, string text) => labels.Add(text);
		/// <summary>
		/// True only when the text equals the host's GUI.click, unlike Unity, where it reports a
		/// mouse click on the button.
		/// </summary>
		public static bool Button(Rect position, string text) => text == click;
	}

	public class GameObject {
		public static List<GameObject> scene = new List<GameObject>();
		public string name, tag;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.tag == tag);

		public void SendMessage(string method, object value, SendMessageOptions options) {
			bool received = false;
			foreach (var component in components)
				received |= component.Call(method, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine($"SendMessage {method} has no receiver!");
		}
	}

	public class Component {
		public GameObject gameObject;
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// Calls the method of that name, public or not, without the value when it takes none.
		internal bool Call(string method, object value) {
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return m != null;
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public void AddForce(Vector2 force) { velocity.x += force.x; velocity.y += force.y; }
	}

	public class Collider2D : Component {
		public Rigidbody2D attachedRigidbody => GetComponent<Rigidbody2D>();
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public class MonoBehaviour : Component {
		// The host's clock and the calls that Invoke has put off until it reaches them.
		public static float time;
		public static List<(float at, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		/// <summary>
		/// Only queues the call; here it runs only when Host.Frame reaches its time, while Unity
		/// runs it by itself.
		/// </summary>
		public void Invoke(string method, float seconds) => invokes.Add((time + seconds, this, method));
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		static Scene active;
		public static Scene GetActiveScene() => active;
		/// <summary>
		/// Changes only the index and leaves the objects alone; Unity replaces the scene's objects
		/// itself.
		/// </summary>
		public static void LoadScene(int buildIndex) => active.buildIndex = buildIndex;
	}
}
