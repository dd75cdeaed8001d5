// Stand-in for the Unity engine: objects, scripts and their calls by name, the frame, input, time, sound and scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static Object FindObjectOfType(Type type) => Engine.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new();
		internal List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour m) Engine.fresh.Add(m);
			return c;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public bool CompareTag(string tag) => this.tag == tag;
		/// <summary>
		/// Only sets the flag; Unity's SetActive also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class Transform : Component { public Vector3 position; }

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.clock + time));
	}

	/// <summary>Not Unity's: the frame, which the host calls.</summary>
	public static class Engine
	{
		internal const float step = 0.02f;
		internal static List<MonoBehaviour> fresh = new();
		internal static List<(MonoBehaviour script, string method, double due)> invokes = new();
		internal static double clock;

		internal static List<T> Live<T>() => GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

		internal static void Call(object target, string method, params object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (var type = target.GetType(); type != null; type = type.BaseType)
				if (type.GetMethod(method, flags) is MethodInfo found) { found.Invoke(target, args); return; }
		}

		public static void Frame()
		{
			var born = fresh.Where(m => m.gameObject.activeSelf).ToList();
			fresh.RemoveAll(born.Contains);
			// Awake runs on the next Frame here; Unity calls it at once inside AddComponent on an
			// active object.
			born.ForEach(m => Call(m, "Awake"));
			born.ForEach(m => Call(m, "Start"));
			var scripts = Live<MonoBehaviour>();
			if (Time.timeScale > 0)
			{
				scripts.ForEach(m => Call(m, "FixedUpdate"));
				Physics2D.Step();
			}
			scripts.ForEach(m => Call(m, "Update"));
			clock += Time.deltaTime;
			foreach (var due in invokes.Where(i => i.due <= clock).ToList())
			{
				invokes.Remove(due);
				Call(due.script, due.method);
			}
			Input.pressed.Clear();
			Input.clicked = false;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => Engine.step * timeScale;
	}

	public static class Random
	{
		static readonly System.Random random = new();
		public static float value => (float)random.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
	}

	public enum KeyCode { W, S, P, L, UpArrow, DownArrow, Escape }

	/// <summary>The host sets the keys held and pressed, the click and the mouse position.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> held = new(), pressed = new();
		public static bool clicked;
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		/// <summary>
		/// Ignores which button is asked for; Unity's GetMouseButtonDown tells buttons apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => clicked;
	}

	public class Camera
	{
		public static Camera main = new();
		/// <summary>
		/// Returns the position unchanged; Unity's maps screen pixels to world coordinates through
		/// the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}

	public class AudioClip : Object { }

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new() =>
			File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")) ? new T { name = path } : null;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public void Play() => Console.WriteLine("sound: play " + clip?.name);
		public void Stop() => Console.WriteLine("sound: stop");
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip?.name);
	}

	public static class Application
	{
		public static event Action quitting;
		/// <summary>
		/// Only raises quitting; Unity's Quit also ends a built player.
		/// </summary>
		public static void Quit() => quitting?.Invoke();
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Not Unity's: the host's scene builder.</summary>
		public static Action<int> builder;
		public static void LoadScene(int sceneBuildIndex)
		{
			GameObject.all.Clear();
			Engine.fresh.Clear();
			Engine.invokes.Clear();
			Physics2D.touching.Clear();
			// Builds at once; Unity's LoadScene finishes the load in the next frame.
			builder(sceneBuildIndex);
		}
	}
}
