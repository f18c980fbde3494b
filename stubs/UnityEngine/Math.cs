// Stand-in for the Unity engine: vectors, rotations, colours and rects, with the maths handed to
// System.Numerics. Only the members that src/ and example/ call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0, 1); return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
		internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }
		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Unity's order: z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z)
		{
			const float r = (float)(Math.PI / 180);
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = forward.N;
			if (f.LengthSquared() < 1e-12f) return identity;
			f = N.Vector3.Normalize(f);
			N.Vector3 right = N.Vector3.Cross(N.Vector3.UnitY, f);
			if (right.LengthSquared() < 1e-12f) right = N.Vector3.UnitX;
			right = N.Vector3.Normalize(right);
			N.Vector3 up = N.Vector3.Cross(f, right);
			var m = new N.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }

		// Degrees from 0 to 360, as Unity reports them.
		public Vector3 eulerAngles
		{
			get
			{
				float x = (float)Math.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
				float y = (float)Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				float z = (float)Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Deg(x), Deg(y), Deg(z));
			}
		}

		static float Deg(float rad)
		{
			float d = (float)(rad * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }

		/// <summary>
		/// Known colours print by name, such as white or red a0.50, unlike Unity, which prints RGBA
		/// with four numbers; the host's screen command compares against white.
		/// </summary>
		public override string ToString()
		{
			foreach (var (name, c) in new[] { ("white", white), ("black", black), ("yellow", yellow), ("red", red), ("gray", gray) })
				if (c.r == r && c.g == g && c.b == b) return a == 1 ? name : name + string.Format(" a{0:0.00}", a);
			return string.Format("rgba({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Matrix4x4
	{
		public Vector3 position, scale;
		public Quaternion rotation;
		/// <summary>
		/// Only the three parts are stored, unlike Unity, which builds a full 4x4 matrix from them.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { position = pos, rotation = q, scale = s }; }
	}

	public static class Random
	{
		// A fixed seed, so that a run is the same every time.
		internal static System.Random rng = new System.Random(1);
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}
}
