// Stand-in for Unity's value types and maths: Vector2, Vector3, Quaternion (kept as Euler angles, as
// the scripts only build and read rotations that way), Color, Rect, Bounds, Mathf and Random.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Vectors, rotations, colours, rectangles, bounds, clamping and random integers, each with a
	/// small part of Unity's members.
	/// </summary>
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0f, 0f, 0f);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
		{
			float m = vector.magnitude;
			return m > maxLength ? vector * (maxLength / m) : vector;
		}
	}

	/// <summary>
	/// Keeps the angles given to Euler, each wrapped into 0 to 360 (-90 becomes 270), and returns
	/// them unchanged; Unity stores a real quaternion, so its eulerAngles can give a different but
	/// equivalent triple.
	/// </summary>
	public struct Quaternion
	{
		readonly Vector3 euler;

		Quaternion(Vector3 euler) { this.euler = euler; }

		public static Quaternion Euler(Vector3 euler) => new Quaternion(new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)));

		public Vector3 eulerAngles => euler;

		static float Wrap(float angle) => ((angle % 360f) + 360f) % 360f;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1f);
		public static Color yellow => new Color(1f, 0.92f, 0.016f, 1f);
		public static Color green => new Color(0f, 1f, 0f, 1f);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, extents;

		public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

		public Vector3 min => center - extents;
		public Vector3 max => center + extents;

		public bool Contains(Vector3 point) =>
			point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y && point.z >= min.z && point.z <= max.z;

		public bool Intersects(Bounds other) =>
			min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y && min.z <= other.max.z && max.z >= other.min.z;
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Clamp01(float value) => Clamp(value, 0f, 1f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The maximum is exclusive, as Unity's integer Range.
		public static int Range(int min, int max) => source.Next(min, max);
	}
}
