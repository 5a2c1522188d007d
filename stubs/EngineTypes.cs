// Stand-in for the game engine's (Unity's) value types, renderers, animation, 2D bodies, textures
// and its bridge to the phone: they keep what is set on them, so a run can be read back.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }

		public static float Distance(Vector3 a, Vector3 b)
		{
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>Eases toward target as a critically damped spring over about smoothTime seconds.</summary>
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			return new Vector3(Mathf.SmoothDamp(current.x, target.x, ref currentVelocity.x, smoothTime),
				Mathf.SmoothDamp(current.y, target.y, ref currentVelocity.y, smoothTime),
				Mathf.SmoothDamp(current.z, target.z, ref currentVelocity.z, smoothTime));
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }

		/// <summary>The spring step behind Vector3.SmoothDamp, on Time.deltaTime; it never overshoots.</summary>
		public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
		{
			float dt = Time.deltaTime;
			if (dt <= 0)
				return current;
			float omega = 2f / Math.Max(0.0001f, smoothTime), x = omega * dt;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, step = (velocity + omega * change) * dt;
			velocity = (velocity - omega * step) * decay;
			float next = target + (change + step) * decay;
			if ((target - current > 0) == (next > target) && next != target)
			{
				next = target;
				velocity = 0;
			}
			return next;
		}
	}

	public static class Random
	{
		/// <summary>
		/// The generator is seeded with 1 when the class loads, so values repeat from run to run
		/// unless InitState is called; Unity instead seeds its generator differently at each
		/// startup.
		/// </summary>
		static System.Random source = new System.Random(1);

		public static void InitState(int seed) { source = new System.Random(seed); }

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : source.Next(min, max); }

		/// <summary>The maximum is included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * source.Next(0, (1 << 24) + 1) / (float)(1 << 24); }
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] points = new Vector3[0];
		public float startWidth, endWidth;
		/// <summary>
		/// This property is read-only here, and the point count changes only through
		/// SetVertexCount; in Unity, positionCount can also be set.
		/// </summary>
		public int positionCount { get { return points.Length; } }

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetVertexCount(int count) { Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
		public Vector3 GetPosition(int index) { return points[index]; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public float speed = 1;

		/// <summary>
		/// A trigger stays true and reads back through GetBool, because nothing consumes it here;
		/// in Unity, the transition that uses a trigger resets it.
		/// </summary>
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v; }
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>Forces change the velocity (mass 1); nothing moves the body.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity = velocity + force * (mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1);
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Both methods do nothing here, unlike Unity, where ReadPixels copies from the active
		/// render target and Apply uploads the pixels.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>A valid PNG of this size; every pixel is black, as nothing is rendered.</summary>
		public byte[] EncodeToPNG()
		{
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(png, "IHDR", Big(width).Concat(Big(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			var pixels = new MemoryStream();
			using (var z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
			{
				var row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++)
					z.Write(row);
			}
			Chunk(png, "IDAT", pixels.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] Big(int v)
		{
			return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (var b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(Big(data.Length));
			s.Write(body);
			s.Write(Big((int)~crc));
		}
	}

	/// <summary>Stands in for an object on the phone's side: it keeps the calls made on it.</summary>
	public class AndroidJavaObject
	{
		public string className;
		public List<string> calls = new List<string>();

		/// <summary>
		/// The arguments are dropped and no Java object is made; Unity constructs the Java object
		/// with these arguments.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.ToString() : a)) + ")");
			if (methodName == "startActivity")
				Console.WriteLine("android: startActivity " + args[0]);
		}

		/// <summary>The phone's setters return the object itself.</summary>
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			// Unlike Unity, nothing reaches Java: the result is always this object, whatever type
			// is asked for.
			return (ReturnType)(object)this;
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (typeof(FieldType) == typeof(string))
				return (FieldType)(object)(className + "." + fieldName);
			// A static field reads as its dotted name, or as a new object with that name, rather
			// than as its Java value.
			return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			var result = new AndroidJavaObject(className);
			result.Call(methodName, args);
			return (ReturnType)(object)result;
		}

		public override string ToString()
		{
			return className + (calls.Count > 0 ? " " + string.Join(" ", calls) : "");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
