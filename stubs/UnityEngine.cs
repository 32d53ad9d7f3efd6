// Stand-in for the Unity engine, which is not rebuilt: only the members the scripts call, driven by
// a plain frame loop (Engine.Frame). Nothing is drawn; scenes are not written, so a loaded scene
// starts empty; physics triggers and clicks arrive through GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T>() where T : Object
		{
			return GameObject.loaded.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> loaded = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			loaded.Add(this);
		}

		public static GameObject Find(string name) { return loaded.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, where Unity throws; any string works
		/// as a tag here.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return loaded.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			// Awake runs even when the object is inactive, where Unity waits until the object is
			// first activated.
			component.Call("Awake", null);
			return component;
		}

		/// <summary>Calls the named method, private or public, on every component that has it.</summary>
		public void SendMessage(string method, object value = null)
		{
			foreach (Component component in components.ToArray())
				component.Call(method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal void Call(string method, object value)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public enum Space { World, Self }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	/// <summary>Position and scale only; with no rotation, local and world moves are the same.</summary>
	public class Transform : Component
	{
		/// <summary>
		/// The position is kept apart from the parent's, so moving a parent doesn't carry its
		/// children along as it would in Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Renderer : Component { public bool enabled = true; }
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Input
	{
		/// <summary>The device's tilt, set by the host or a test.</summary>
		public static Vector3 acceleration;
	}

	public static class Time
	{
		public static float deltaTime, time;
		public static float timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>Makes the scene the active one and unloads every object of the scene left.</summary>
		public static void LoadLevel(string name)
		{
			// The switch happens at once, inside the caller's frame, where Unity loads the scene
			// on the next frame.
			GameObject.loaded.Clear();
			Engine.routines.Clear();
			SceneManagement.SceneManager.activeScene = name;
		}
	}

	public static class Resources
	{
		/// <summary>Loads from the Resources folder beside the program; null where the name isn't there.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			return Directory.GetFiles(folder, path + ".*").Length == 0 ? null : new T { name = path };
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live in memory only and are lost when the process ends, where Unity's PlayerPrefs
		/// are saved on the device.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) ? ints[key] : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	/// <summary>The frame loop that Unity would run.</summary>
	public static class Engine
	{
		internal static List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

		/// <summary>One frame: Start before a behaviour's first Update, Update on active, enabled
		/// behaviours, then the coroutines whose wait is over.</summary>
		public static void Frame(float deltaTime)
		{
			// deltaTime is stored unscaled, while Unity's Time.deltaTime is multiplied by
			// timeScale.
			Time.deltaTime = deltaTime;
			Time.time += deltaTime * Time.timeScale;
			foreach (GameObject g in GameObject.loaded.ToArray())
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if (!g.activeInHierarchy || !b.enabled || !GameObject.loaded.Contains(g))
						continue;
					if (!b.started)
					{
						b.started = true;
						b.Call("Start", null);
					}
					b.Call("Update", null);
				}
			foreach (var r in routines.ToArray())
				if (Time.time >= r.until && routines.Remove(r))
					Resume(r.routine);
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		static readonly string[] buildOrder = { "Splash", "MainMenu" };
		internal static string activeScene = buildOrder[0];

		public static Scene GetActiveScene()
		{
			return new Scene { name = activeScene, buildIndex = Array.IndexOf(buildOrder, activeScene) };
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { public float fillAmount = 1; }
}
