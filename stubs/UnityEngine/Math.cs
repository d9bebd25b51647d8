// Stand-in for the Unity engine: the vectors, rotations, colours and random numbers that the scripts use.
using System;

namespace UnityEngine
{
	public record struct Vector2(float x, float y);

	/// <summary>
	/// == compares the fields exactly here, while Unity's Vector3 == treats vectors less than about
	/// 1e-5 apart as equal.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static readonly Vector3 zero = default;
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator *(Vector3 a, float k) => new(a.x * k, a.y * k, a.z * k);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	public record struct Quaternion(float x, float y, float z, float w)
	{
		public static readonly Quaternion identity = new(0, 0, 0, 1);

		static Quaternion AngleAxis(float degrees, Vector3 axis)
		{
			float half = degrees * MathF.PI / 360;
			axis *= MathF.Sin(half);
			return new(axis.x, axis.y, axis.z, MathF.Cos(half));
		}

		// Como en Unity: gira z grados en z, luego x en x y por ultimo y en y
		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, new(0, 1, 0)) * AngleAxis(x, new(1, 0, 0)) * AngleAxis(z, new(0, 0, 1));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

		public static Quaternion LookRotation(Vector3 forward)
		{
			forward = forward.normalized;
			return Euler(-MathF.Asin(Math.Clamp(forward.y, -1, 1)) * 180 / MathF.PI, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0);
		}

		public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public record struct Color(float r, float g, float b)
	{
		public static readonly Color green = new(0, 1, 0), red = new(1, 0, 0);
	}

	public static class Random
	{
		static readonly System.Random random = new();
		/// <summary>
		/// max is never returned here, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
