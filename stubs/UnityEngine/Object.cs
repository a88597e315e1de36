// Stand-in for the engine: the object model that the game's scripts use. Not the engine; there is
// no physics simulation, rendering or sound, and a value that a script sets stays that value.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		internal bool dontDestroyOnLoad;

		public Object()
		{
			Engine.objects.Add(this);
		}

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static T Instantiate<T>(T original) where T : Object
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.parentTransform = null;
			foreach (Object c in copies.Values)
			{
				Remap(c, copies);
			}
			foreach (Component c in copies.Values.OfType<Component>().ToList())
			{
				// Sends Awake to every copied component even on an inactive object, unlike Unity,
				// which waits until the object is activated.
				Engine.Send(c, "Awake");
			}
			return (T)copies[original];
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
		{
			T copy = Instantiate(original);
			Transform transform = (copy as GameObject)?.transform ?? (copy as Component).transform;
			transform.position = position;
			transform.parent = parent;
			return copy;
		}

		private static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = (GameObject)source.Clone(copies);
			copy.components = source.components.Select(c => (Component)c.Clone(copies)).ToList();
			copy.transform.children = source.transform.children.Select(t => Copy(t.gameObject, copies).transform).ToList();
			return copy;
		}

		private Object Clone(Dictionary<Object, Object> copies)
		{
			Object copy = (Object)MemberwiseClone();
			Engine.objects.Add(copy);
			return copies[this] = copy;
		}

		// Points the copy's references into the copied hierarchy, as the engine does.
		private static void Remap(Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.GetValue(copy) is Object o && copies.TryGetValue(o, out Object mapped))
					{
						field.SetValue(copy, mapped);
					}
				}
			}
		}

		public static void Destroy(Object obj)
		{
			// Marks the object destroyed at once, unlike Unity, which delays the actual
			// destruction until after the current Update loop.
			if (obj is GameObject go)
			{
				go.transform.parent = null;
				go.MarkDestroyed();
			}
			else
			{
				(obj as Component)?.gameObject.components.Remove((Component)obj);
				obj.destroyed = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object => Engine.Live<T>().FirstOrDefault(o => !(o is Component c) || c.gameObject.activeInHierarchy);

		public static void DontDestroyOnLoad(Object target)
		{
			target.dontDestroyOnLoad = true;
		}
	}

	public enum PrimitiveType
	{
		Cube
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public bool activeSelf { get; private set; } = true;

		internal bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public Transform transform => (Transform)components[0];

		public void SetActive(bool value)
		{
			// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		internal void MarkDestroyed()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			transform.children.ForEach(t => t.gameObject.MarkDestroyed());
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			go.AddComponent<MeshFilter>().mesh = new Mesh { name = type.ToString() };
			go.AddComponent<MeshRenderer>().materials = new Material[] { new Material() };
			go.AddComponent<Collider>();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>
		/// Includes inactive children, unlike Unity, whose default leaves them out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.SelectMany(t => t.GetComponentsInChildren<T>())).ToArray();
	}

	public class Transform : Component
	{
		internal Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// A plain field: moving a parent leaves its children where they are, unlike Unity.
		/// </summary>
		public Vector3 position;

		public Vector3 forward = new Vector3(0f, 0f, 1f);

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root => parentTransform?.root ?? this;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((Time.time + time, this, methodName));
		}
	}
}
