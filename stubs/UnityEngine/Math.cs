// Stands in for Unity's Vector2, Vector3, Mathf, Random and Color.
using System;

#pragma warning disable 660, 661
namespace UnityEngine {
	public struct Vector2 {
		public float x;
		public float y;
		public static Vector2 zero = new Vector2();

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude {
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public static float Dot(Vector2 a, Vector2 b) {
			return a.x * b.x + a.y * b.y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) {
			return new Vector2(a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator -(Vector2 a, Vector2 b) {
			return new Vector2(a.x - b.x, a.y - b.y);
		}

		public static Vector2 operator *(Vector2 a, float d) {
			return new Vector2(a.x * d, a.y * d);
		}

		public static Vector2 operator /(Vector2 a, float d) {
			return new Vector2(a.x / d, a.y / d);
		}

		public static implicit operator Vector2(Vector3 v) {
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0f);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public static Vector3 zero = new Vector3();

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		// Moves at most maxDistanceDelta toward the target, and stops on it.
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			float f = maxDistanceDelta / distance;
			return new Vector3(current.x + (target.x - current.x) * f, current.y + (target.y - current.y) * f, current.z + (target.z - current.z) * f);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = (float)Math.PI / 180f;
		public const float Rad2Deg = 180f / (float)Math.PI;

		public static float Sin(float f) {
			return (float)Math.Sin(f);
		}

		public static float Cos(float f) {
			return (float)Math.Cos(f);
		}

		public static float Atan2(float y, float x) {
			return (float)Math.Atan2(y, x);
		}

		public static float Pow(float f, float p) {
			return (float)Math.Pow(f, p);
		}
	}

	public static class Random {
		static System.Random RANDOM = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max) {
			return RANDOM.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)RANDOM.NextDouble() * (max - min);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;
		public static Color yellow = new Color(1f, 0.92156863f, 0.015686275f);
		public static Color white = new Color(1f, 1f, 1f);

		public Color(float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static bool operator ==(Color lhs, Color rhs) {
			return lhs.r == rhs.r && lhs.g == rhs.g && lhs.b == rhs.b && lhs.a == rhs.a;
		}

		public static bool operator !=(Color lhs, Color rhs) {
			return !(lhs == rhs);
		}
	}
}
