// Stand-in for the engine: the values, components and assets that the game's scripts use. Nothing is
// rendered or played: renderers only hold their materials, and an AudioSource logs the clip's name.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0f, 1f, 0f);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		/// <summary>
		/// Returns the all-zero default, unlike Unity, whose identity is (0, 0, 0, 1).
		/// </summary>
		public static Quaternion identity => default;
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color(0f, 0f, 0f, 1f);

		public static Color HSVToRGB(float H, float S, float V)
		{
			float sector = H * 6f % 6f;
			float f = sector - (float)Math.Floor(sector);
			float p = V * (1f - S);
			float q = V * (1f - S * f);
			float t = V * (1f - S * (1f - f));
			return (int)sector switch
			{
				0 => new Color(V, t, p, 1f),
				1 => new Color(q, V, p, 1f),
				2 => new Color(p, V, t, 1f),
				3 => new Color(p, q, V, 1f),
				4 => new Color(t, p, V, 1f),
				_ => new Color(V, p, q, 1f)
			};
		}

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Rect
	{
		/// <summary>
		/// Discards all four arguments, unlike Unity, which stores them.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Mesh : Object
	{
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	/// <summary>
	/// Raycasts see every collider as a sphere of radius 0.5 around its transform's position.
	/// </summary>
	public class Collider : Component
	{
	}

	public class MeshCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("PlayOneShot " + clip.name);
		}
	}

	/// <summary>
	/// Only None and L exist here, so parsing any other key name fails, unlike Unity's full key
	/// list.
	/// </summary>
	public enum KeyCode
	{
		None,
		L
	}

	public class SerializeField : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class AsyncOperation
	{
		public float progress { get; internal set; }
	}
}
