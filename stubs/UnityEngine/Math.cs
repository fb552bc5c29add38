// Stand-in for Unity's math types (Vector3, Quaternion, Mathf, Color, Random): only what the game's
// scripts and its host call. Euler angles follow the engine's order: z, then x, then y.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 one => new Vector3 (1, 1, 1);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float this [int axis] => axis == 0 ? x : axis == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new Vector3 (a.x / d, a.y / d, a.z / d);

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp (t, 0, 1);

		// Turns the direction along the arc between a and b and moves the length linearly.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float la = a.magnitude, lb = b.magnitude;
			float angle = la < 1e-6f || lb < 1e-6f ? 0 : (float)Math.Acos (Mathf.Clamp (Dot (a / la, b / lb), -1, 1));
			if (angle < 1e-6f || angle > 3.14159f)
				return Lerp (a, b, t);
			Vector3 dir = (a / la * (float)Math.Sin ((1 - t) * angle) + b / lb * (float)Math.Sin (t * angle)) / (float)Math.Sin (angle);
			return dir * (la + (lb - la) * t);
		}

		/// <summary>
		/// Prints at most two decimals and drops trailing zeros, as in (1, 0.5, 0); Unity's
		/// Vector3.ToString prints a fixed number of decimals.
		/// </summary>
		public override string ToString () => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion Euler (Vector3 e) => Euler (e.x, e.y, e.z);

		public static Quaternion Euler (float x, float y, float z) => Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);

		static Quaternion Axis (float ax, float ay, float az, float degrees)
		{
			double h = degrees * Math.PI / 360;
			float s = (float)Math.Sin (h);
			return new Quaternion (ax * s, ay * s, az * s, (float)Math.Cos (h));
		}

		// Degrees from 0 to 360, read back in the order Euler builds them.
		public Vector3 eulerAngles {
			get {
				double ex = Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1));
				double ey = Math.Atan2 (2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2 (2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			float d = (float)(radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color red => new Color (1, 0, 0);
		public static Color white => new Color (1, 1, 1);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random ();

		// The upper bound is exclusive, as the scripts expect.
		public static int Range (int min, int max) => source.Next (min, max);
	}
}
