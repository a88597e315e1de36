// Stand-in for the engine: its static services and the host's side that drives the scripts. Engine
// is the stand-in's own: it runs frames, feeds input and keeps the world, the log and the scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<Object> objects = new List<Object>();

		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		internal static HashSet<int> mouseButtons = new HashSet<int>();

		internal static string typed;

		internal static string clicked;

		internal static List<string> drawing = new List<string>();

		internal static List<Scene> scenes = new List<Scene>();

		/// <summary>The IMGUI controls drawn in the last frame: a text field as [text], a label as (text).</summary>
		public static List<string> controls = new List<string>();

		public static List<string> log = new List<string>();

		public static Scene scene;

		/// <summary>Starts a fresh world: no objects, calls, input, log or scenes, and time at 0.</summary>
		public static void Reset()
		{
			objects.Clear();
			invokes.Clear();
			log.Clear();
			controls.Clear();
			scenes.Clear();
			scene = default;
			Time.time = 0f;
			Time.timeScale = 1f;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
		}

		public static void SetScenes(params string[] paths)
		{
			scenes = paths.Select((path, i) => new Scene(Path.GetFileNameWithoutExtension(path), i, path)).ToList();
		}

		public static void PressKey(KeyCode key) => keys.Add(key);

		public static void PressMouseButton(int button) => mouseButtons.Add(button);

		/// <summary>The next frame's first IMGUI text field takes this text.</summary>
		public static void TypeText(string text) => typed = text;

		/// <summary>The next frame's first IMGUI button with this text is clicked.</summary>
		public static void Click(string text) => clicked = text;

		internal static IEnumerable<T> Live<T>() where T : Object => objects.OfType<T>().Where(o => !o.destroyed);

		/// <summary>
		/// Advances time by 0.5 s times the time scale, runs the due Invoke calls, then Update,
		/// LateUpdate and OnGUI on each enabled behaviour of each active object.
		/// </summary>
		public static void RunFrame()
		{
			Time.deltaTime = 0.5f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var call in invokes.Where(call => call.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				if (call.target)
				{
					Send(call.target, call.method);
				}
			}
			drawing = new List<string>();
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().ToList())
				{
					if (behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					{
						Send(behaviour, message);
					}
				}
			}
			controls = drawing;
			keys.Clear();
			mouseButtons.Clear();
			typed = clicked = null;
		}

		/// <summary>Calls a script's message by name; an exception in it is logged, as the engine does.</summary>
		internal static void Send(Component target, string message)
		{
			for (Type type = target.GetType(); type != typeof(Component); type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (method != null)
				{
					try
					{
						method.Invoke(target, null);
					}
					catch (TargetInvocationException e)
					{
						Debug.Log(e.InnerException.GetType().Name + " in " + type.Name + "." + message + ": " + e.InnerException.Message);
					}
					return;
				}
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message?.ToString() ?? "Null";
			Engine.log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Physics
	{
		public static Vector3 gravity;

		/// <summary>Hits the nearest active collider, each seen as a sphere of radius 0.5, along the ray.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			Vector3 unit = direction * (1f / (float)Math.Sqrt(Vector3.Dot(direction, direction)));
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.Live<Collider>().Where(c => c.gameObject.activeInHierarchy))
			{
				Vector3 toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, unit);
				Vector3 off = toCentre - unit * along;
				if (along >= 0f && along < nearest && Vector3.Dot(off, off) <= 0.25f)
				{
					nearest = along;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider;
		}
	}

	public static class Resources
	{
		public static T[] FindObjectsOfTypeAll<T>() where T : Object => Engine.Live<T>().ToArray();
	}

	public static class GUI
	{
		public static GUISkin skin { get; } = new GUISkin();

		public static string TextField(Rect position, string text)
		{
			text = Engine.typed ?? text ?? "";
			Engine.typed = null;
			Engine.drawing.Add("[" + text + "]");
			return text;
		}

		public static bool Button(Rect position, string text)
		{
			Engine.drawing.Add(text);
			bool clicked = text == Engine.clicked;
			if (clicked)
			{
				Engine.clicked = null;
			}
			return clicked;
		}

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			Engine.drawing.Add("(" + text + ")");
		}
	}

	public class GUISkin
	{
		public GUIStyle GetStyle(string styleName) => new GUIStyle();
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public static class Screen
	{
		public static int width => 1920;
	}

	public enum CursorLockMode
	{
		None
	}

	public static class Cursor
	{
		public static CursorLockMode lockState;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);

		public static bool GetMouseButtonDown(int button) => Engine.mouseButtons.Contains(button);
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public Scene(string name, int buildIndex, string path)
		{
			this.name = name;
			this.buildIndex = buildIndex;
			this.path = path;
		}

		public string name { get; }

		public int buildIndex { get; }

		public string path { get; }
	}

	/// <summary>Loading makes a scene of the build's list the loaded one and destroys nothing.</summary>
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.scene = Engine.scenes[sceneBuildIndex];
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			LoadScene(sceneBuildIndex);
			return new AsyncOperation { progress = 1f };
		}

		public static Scene[] GetAllScenes() => Engine.scenes.ToArray();
	}

	public static class SceneUtility
	{
		public static string GetScenePathByBuildIndex(int buildIndex) => Engine.scenes[buildIndex].path;
	}
}
