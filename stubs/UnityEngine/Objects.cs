// Stand-in for the Unity engine (UnityEngine), which can't be had here: scene objects, components, the
// messages the engine sends, logging, time, input, screen and resources. It holds what the game's scripts
// call and the few members the host (the example, the tests) needs to play the engine's part.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		/// <summary>Takes the object out of the scene; OnDisable runs and Find no longer sees it.</summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = (GameObject)obj;
			if (GameObject.scene.Remove(gameObject))
			{
				gameObject.SendMessage("OnDisable");
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keepOnLoad = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component { }

	public class Collider : Component { }

	public class GUIText : Component
	{
		public string text;
	}

	public class GameObject : Object
	{
		/// <summary>The live objects, in the order they were made: the host sends its messages to them.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();

		public string tag = "Untagged";
		internal bool keepOnLoad;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(gameObject => gameObject.name == name);
		}

		public GUIText guiText
		{
			get { return GetComponent<GUIText>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		/// <summary>Attaches a new component; its Awake, then OnEnable run.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Send(component, "Awake", null);
			Send(component, "OnEnable", null);
			return component;
		}

		/// <summary>Runs the named method, private ones too, on each component that has it. Each OnGUI call
		/// starts a new layout on the whole screen.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				if (methodName == "OnGUI")
				{
					GUILayout.Begin(new Rect(0, 0, Screen.width, Screen.height));
				}
				Send(component, methodName, value);
			}
		}

		static void Send(Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { value };
				method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static int loadedLevel;
		public static string dataPath = System.AppContext.BaseDirectory;
		internal static LogCallback logCallback;

		/// <summary>One handler at a time; null removes it.</summary>
		public static void RegisterLogCallback(LogCallback handler)
		{
			logCallback = handler;
		}

		/// <summary>Destroys every object not marked with DontDestroyOnLoad.</summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				if (!gameObject.keepOnLoad)
				{
					Object.Destroy(gameObject);
				}
			}
		}
	}

	public enum LogType { Error, Warning, Log, Exception }

	public static class Debug
	{
		public static void Log(object message)
		{
			Write(message, LogType.Log);
		}

		public static void LogWarning(object message)
		{
			Write(message, LogType.Warning);
		}

		public static void LogError(object message)
		{
			Write(message, LogType.Error);
		}

		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			System.Console.WriteLine(text);
			if (Application.logCallback != null)
			{
				// Skips Write and the public Log method, so the trace starts at the caller.
				Application.logCallback(text, new System.Diagnostics.StackTrace(2, true).ToString(), type);
			}
		}
	}

	/// <summary>The host sets deltaTime; inside FixedUpdate it is the fixed step.</summary>
	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public enum KeyCode { None, BackQuote }

	public static class Input
	{
		/// <summary>Set by the host: the key pressed this frame.</summary>
		public static KeyCode keyDownThisFrame;

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && key == keyDownThisFrame;
		}
	}

	/// <summary>Loads from the Resources folder beside the program: an image gives a Texture, a .guiskin
	/// file a GUISkin, and a name with no file null.</summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources");
			string[] files = System.IO.Directory.GetFiles(folder, path + ".*");
			if (files.Length == 0)
			{
				return null;
			}
			Object asset = files[0].EndsWith(".guiskin") ? new GUISkin() : new Texture();
			asset.name = path;
			return asset;
		}
	}
}
