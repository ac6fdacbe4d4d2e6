// Stand-in for the Unity engine: vectors, rotations, colours, bounds, maths, time, input and the log.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }
		public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) { return _a + (_b - _a) * Mathf.Clamp01(_t); }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Degrees; turns about z, then x, then y.
		/// </summary>
		public static Quaternion Euler(float _x, float _y, float _z)
		{
			return Axis(0, 1, 0, _y) * Axis(1, 0, 0, _x) * Axis(0, 0, 1, _z);
		}

		public static Quaternion Euler(Vector3 _angles) { return Euler(_angles.x, _angles.y, _angles.z); }

		static Quaternion Axis(float _x, float _y, float _z, float _degrees)
		{
			double _half = _degrees * Math.PI / 360.0;
			float _sin = (float)Math.Sin(_half);
			return new Quaternion(_x * _sin, _y * _sin, _z * _sin, (float)Math.Cos(_half));
		}

		public static Quaternion Inverse(Quaternion _q) { return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w); }

		public static Quaternion operator *(Quaternion _a, Quaternion _b)
		{
			return new Quaternion(
				_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
				_a.w * _b.y + _a.y * _b.w + _a.z * _b.x - _a.x * _b.z,
				_a.w * _b.z + _a.z * _b.w + _a.x * _b.y - _a.y * _b.x,
				_a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v)
		{
			Quaternion _r = _q * new Quaternion(_v.x, _v.y, _v.z, 0) * Inverse(_q);
			return new Vector3(_r.x, _r.y, _r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a = 1) { r = _r; g = _g; b = _b; a = _a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 _center, Vector3 _size) { center = _center; size = _size; }

		public bool Contains(Vector3 _point)
		{
			Vector3 _d = _point - center;
			return Math.Abs(_d.x) <= size.x / 2 && Math.Abs(_d.y) <= size.y / 2 && Math.Abs(_d.z) <= size.z / 2;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		/// <summary>
		/// An empty argument list throws here, as _values[0] is read first, unlike Unity, where
		/// Mathf.Max with no values gives 0.
		/// </summary>
		public static int Max(params int[] _values) { int _max = _values[0]; foreach (int _v in _values) _max = Math.Max(_max, _v); return _max; }
		public static int RoundToInt(float _f) { return (int)Math.Round(_f); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
		public static int Abs(int _value) { return Math.Abs(_value); }
		public static float Clamp01(float _value) { return _value < 0 ? 0 : _value > 1 ? 1 : _value; }
		public static float Sin(float _f) { return (float)Math.Sin(_f); }
		public static float Cos(float _f) { return (float)Math.Cos(_f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// The maximum is never returned because NextDouble stays below 1, unlike Unity, whose
		/// float Range can return the maximum.
		/// </summary>
		public static float Range(float _min, float _max) { return _min + (float)random.NextDouble() * (_max - _min); }
		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range(int _min, int _max) { return _max > _min ? random.Next(_min, _max) : _min; }
	}

	public static class Debug
	{
		public static void Log(object _message) { Console.WriteLine(_message); }
		public static void LogWarning(object _message) { Console.WriteLine("Warning: " + _message); }
		public static void LogError(object _message) { Console.WriteLine("Error: " + _message); }
	}

	public static class Time
	{
		/// <summary>
		/// time and deltaTime are plain fields that keep whatever is assigned, unlike Unity, where
		/// the engine advances them every frame and they cannot be assigned.
		/// </summary>
		public static float time;
		public static float deltaTime;
	}

	public static class Input
	{
		/// <summary>
		/// The host sets it.
		/// </summary>
		public static Vector3 mousePosition;
	}
}
