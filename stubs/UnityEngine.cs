// Stand-in for the Unity engine (UnityEngine): not the engine, only the members this game's
// scripts call, so that they build and run in a console. Objects live in one scene of root
// GameObjects; prefabs are read from the layout text files under Resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything in the scene.
	/// </summary>
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.SetParent(null);
				GameObject.Roots.Remove(go);
			}
		}

		// Resources.Load builds a fresh tree on every call, so the copy is the loaded object itself.
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			original.transform.SetParent(parent);
			return original;
		}
	}

	/// <summary>
	/// An object of the scene: a name, a Transform and its components.
	/// </summary>
	public class GameObject : Object
	{
		internal static readonly List<GameObject> Roots = new List<GameObject>();

		private readonly List<Component> _components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Roots.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in _components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			_components.Add(component);
			Call(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in _components.ToArray())
			{
				Call(component, methodName);
			}
		}

		private static void Call(Component component, string methodName)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
			{
				method.Invoke(component, null);
			}
		}

		/// <summary>
		/// Finds an active object by its path from a root. The newest root of that name is searched,
		/// so a later boot's objects stand in front of an earlier one's, as in a freshly loaded scene.
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/', 2);
			GameObject root = Roots.FindLast(go => go.name == parts[0]);
			Transform found = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
			return found != null && found.gameObject.activeInHierarchy ? found.gameObject : null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// Place of an object in the tree; enumerating it gives its children.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		private readonly List<Transform> _children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent._children.Remove(this);
			}
			else
			{
				GameObject.Roots.Remove(gameObject);
			}
			parent = newParent;
			if (parent != null)
			{
				parent._children.Add(this);
			}
			else
			{
				GameObject.Roots.Add(gameObject);
			}
		}

		// A relative path such as "a/b/c"; null when a part is missing, as in Unity.
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/'))
			{
				found = found._children.Find(child => child.gameObject.name == part);
				if (found == null)
				{
					return null;
				}
			}
			return found;
		}

		public IEnumerator GetEnumerator()
		{
			return _children.GetEnumerator();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string version = typeof(Application).Assembly.GetName().Version.ToString(3);
		public static string persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	/// <summary>
	/// Reads Resources/PATH.txt beside the assembly. A prefab's file holds one object per line,
	/// "path: Component Component", its path below the root ("." for the root itself).
	/// </summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (!File.Exists(file))
			{
				return null;
			}
			string text = File.ReadAllText(file);
			if (typeof(T) == typeof(TextAsset))
			{
				return new TextAsset(text) as T;
			}
			GameObject root = new GameObject(Path.GetFileName(path));
			foreach (string line in text.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
			{
				string[] parts = line.Split(':', 2);
				Transform tf = root.transform;
				if (parts[0] != ".")
				{
					foreach (string part in parts[0].Split('/'))
					{
						Transform child = tf.Find(part);
						if (child == null)
						{
							child = new GameObject(part).transform;
							child.SetParent(tf);
						}
						tf = child;
					}
				}
				foreach (string typeName in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					tf.gameObject.AddComponent(Array.Find(typeof(Resources).Assembly.GetTypes(), t => t.Name == typeName && typeof(Component).IsAssignableFrom(t)));
				}
			}
			return root as T;
		}
	}

	public static class JsonUtility
	{
		// Public fields only, as Unity's serializer.
		private static readonly JsonSerializerOptions _options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj)
		{
			return JsonSerializer.Serialize(obj, obj.GetType(), _options);
		}

		public static T FromJson<T>(string json)
		{
			return JsonSerializer.Deserialize<T>(json, _options);
		}
	}

	public static class QualitySettings
	{
		private static int _level;

		public static void SetQualityLevel(int index)
		{
			_level = index;
		}

		public static int GetQualityLevel()
		{
			return _level;
		}
	}

	public class AudioSource : MonoBehaviour
	{
		public bool mute;
		public float volume = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public GameObject[] GetRootGameObjects()
		{
			return GameObject.Roots.ToArray();
		}
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene();
		}
	}
}
