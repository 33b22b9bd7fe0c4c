// Stand-in for the engine's math types: vectors, rotations, colours, Mathf and Random.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y) { x = _x; y = _y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 up { get { return new Vector2(0f, 1f); } }
		public static Vector2 down { get { return new Vector2(0f, -1f); } }

		public static float Distance(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude; }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }

		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }
		public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		public override bool Equals(object _other) { return _other is Vector2 t_Other && this == t_Other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }

		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0f); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 MoveTowards(Vector3 _current, Vector3 _target, float _maxDistanceDelta)
		{
			Vector3 t_Delta = _target - _current;
			float t_Distance = t_Delta.magnitude;
			if(t_Distance <= _maxDistanceDelta || t_Distance == 0f) return _target;
			return _current + t_Delta * (_maxDistanceDelta / t_Distance);
		}

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
		public override bool Equals(object _other) { return _other is Vector3 t_Other && this == t_Other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	// Holds its Euler angles; nothing is rendered.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler(float _x, float _y, float _z) { return new Quaternion { eulerAngles = new Vector3(_x, _y, _z) }; }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
		public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1f) { }

		public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Sin(float _f) { return (float)System.Math.Sin(_f); }
		public static float Sqrt(float _f) { return (float)System.Math.Sqrt(_f); }
		public static float Abs(float _f) { return System.Math.Abs(_f); }
		public static float Max(float _a, float _b) { return _a > _b ? _a : _b; }
		public static float Clamp01(float _f) { return _f < 0f ? 0f : (_f > 1f ? 1f : _f); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
		public static int RoundToInt(float _f) { return (int)System.Math.Round(_f); }
	}

	public static class Random
	{
		static System.Random sRandom = new System.Random();

		// The maximum is exclusive for ints, as in the engine.
		public static int Range(int _min, int _max) { return _min >= _max ? _min : sRandom.Next(_min, _max); }
		/// <summary>
		/// The float result never reaches the maximum here, since NextDouble stays below 1. The
		/// engine's float range includes the maximum.
		/// </summary>
		public static float Range(float _min, float _max) { return _min + (float)sRandom.NextDouble() * (_max - _min); }
	}
}
