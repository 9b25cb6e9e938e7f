// Stand-in for the Unity engine (UnityEngine): vectors, quaternions, Mathf, Rect, Color, Bounds, Ray, RaycastHit.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero => new Vector2(0, 0);

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public override bool Equals(object o) => o is Vector2 v && x.Equals(v.x) && y.Equals(v.y);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);

		public float sqrMagnitude => x * x + y * y + z * z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t); }
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
		public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));

		public override bool Equals(object o) => o is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ", " + Mathf.F1(z) + ")";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// v' = v + 2w(u x v) + 2u x (u x v)
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
		public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

		/// <summary>Blends from a to b by t (0..1) the shorter way round, normalised.</summary>
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float sign = Dot(a, b) < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(Dot(q, q));
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = Dot(q, q);
			if (n < 1e-20f) return identity;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		// Unity's order: Z first, then X, then Y (q = qY * qX * qZ), computed in double.
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * Math.PI / 360.0, hy = y * Math.PI / 360.0, hz = z * Math.PI / 360.0;
			double sx = Math.Sin(hx), cx = Math.Cos(hx), sy = Math.Sin(hy), cy = Math.Cos(hy), sz = Math.Sin(hz), cz = Math.Cos(hz);
			// qY*qX = (cy*sx, sy*cx, -sy*sx, cy*cx); then * qZ(0,0,sz,cz)
			double ax = cy * sx, ay = sy * cx, az = -sy * sx, aw = cy * cx;
			return new Quaternion((float)(ax * cz + ay * sz), (float)(ay * cz - ax * sz), (float)(aw * sz + az * cz), (float)(aw * cz - az * sz));
		}
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public Vector3 eulerAngles
		{
			get
			{
				double n = Math.Sqrt((double)x * x + (double)y * y + (double)z * z + (double)w * w);
				if (n < 1e-12) return Vector3.zero;
				double qx = x / n, qy = y / n, qz = z / n, qw = w / n;
				double m00 = 1 - 2 * (qy * qy + qz * qz), m01 = 2 * (qx * qy - qz * qw), m02 = 2 * (qx * qz + qy * qw);
				double m10 = 2 * (qx * qy + qz * qw), m11 = 1 - 2 * (qx * qx + qz * qz), m12 = 2 * (qy * qz - qx * qw);
				double m22 = 1 - 2 * (qx * qx + qy * qy);
				double cxAbs = Math.Sqrt(m02 * m02 + m22 * m22);
				double ex = Math.Atan2(-m12, cxAbs), ey, ez;
				if (cxAbs > 1e-6)
				{
					ey = Math.Atan2(m02, m22);
					ez = Math.Atan2(m10, m11);
				}
				else
				{
					// Gimbal lock: put everything into y, z = 0.
					ez = 0;
					ey = m12 < 0 ? Math.Atan2(m01, m00) : Math.Atan2(-m01, m00);
				}
				const double k = 180.0 / Math.PI;
				return new Vector3(Wrap360(ex * k), Wrap360(ey * k), Wrap360(ez * k));
			}
			set { this = Euler(value); }
		}

		// Snaps float noise (< 2e-4 degrees) onto a 0.01 degree grid so angles set as such read back exactly.
		static float Wrap360(double a)
		{
			// Unity applies no such rounding, so angles read back here can be cleaner than in
			// Unity.
			double r = Math.Round(a, 2);
			if (Math.Abs(a - r) < 2e-4) a = r;
			a %= 360.0;
			if (a < 0) a += 360.0;
			float f = (float)a;
			return f >= 360f ? 0f : f;
		}

		public override bool Equals(object o) => o is Quaternion q && x.Equals(q.x) && y.Equals(q.y) && z.Equals(q.z) && w.Equals(q.w);
		public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
		public override string ToString() => "(" + Mathf.F1(x) + ", " + Mathf.F1(y) + ", " + Mathf.F1(z) + ", " + Mathf.F1(w) + ")";
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Rad2Deg = 180f / PI;
		public const float Infinity = float.PositiveInfinity;

		internal static string F1(float v) => v.ToString("F1", CultureInfo.InvariantCulture);

		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sqrt(float v) => (float)Math.Sqrt(v);
		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
	}

	public struct Rect
	{
		float _x, _y, _w, _h;
		public Rect(float x, float y, float width, float height) { _x = x; _y = y; _w = width; _h = height; }
		public float x { get => _x; set => _x = value; }
		public float y { get => _y; set => _y = value; }
		public float width { get => _w; set => _w = value; }
		public float height { get => _h; set => _h = value; }
		public float xMin { get => _x; set { float m = xMax; _x = value; _w = m - _x; } }
		public float yMin { get => _y; set { float m = yMax; _y = value; _h = m - _y; } }
		public float xMax { get => _x + _w; set => _w = value - _x; }
		public float yMax { get => _y + _h; set => _h = value - _y; }
		public Vector2 position { get => new Vector2(_x, _y); set { _x = value.x; _y = value.y; } }
		public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", _x, _y, _w, _h);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents => size * 0.5f;
		public Vector3 min => center - extents;
		public Vector3 max => center + extents;
		public bool Intersects(Bounds o)
		{
			Vector3 a0 = min, a1 = max, b0 = o.min, b1 = o.max;
			return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
		}
	}

	public struct Ray
	{
		Vector3 _o, _d;
		public Ray(Vector3 origin, Vector3 direction) { _o = origin; _d = direction.normalized; }
		public Vector3 origin { get => _o; set => _o = value; }
		public Vector3 direction { get => _d; set => _d = value.normalized; }
		public override string ToString() => "Origin: " + _o + ", Dir: " + _d;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public float distance { get; internal set; }
		public Vector2 textureCoord { get; internal set; }
	}
}
