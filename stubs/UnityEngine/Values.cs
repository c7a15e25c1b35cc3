// Stand-in for the Unity 4 engine: the value types, enums and attributes the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		/// <summary>
		/// Any index but 0 gives y here, while Unity throws for an index other than 0 or 1.
		/// </summary>
		public float this[int i] { get { return i == 0 ? x : y; } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
	}

	public struct Quaternion {
		/// <summary>
		/// With no fields in this stub, identity carries none of Unity's (0, 0, 0, 1) components.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }

		public bool Intersects(Bounds b) {
			return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;
		}
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Max(0, Math.Min(1, t)); }
	}

	public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }
	public enum SystemLanguage { English, Portuguese, Spanish, Unknown }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum TextureFormat { RGB24 }

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type requiredComponent;

		public RequireComponent(Type requiredComponent) {
			this.requiredComponent = requiredComponent;
		}
	}
}
