// Stand-in for the engine's maths types (UnityEngine): left-handed axes, x right, y up, z forward.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		internal static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);

		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross(Vector3 a, Vector3 b) =>
			new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public override string ToString() =>
			string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double h = angle * System.Math.PI / 360;
			float s = (float)System.Math.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)System.Math.Cos(h));
		}

		/// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

		/// <summary>The rotation whose forward is forward and whose up is as near to up as it can be.</summary>
		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

		internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r.magnitude == 0)
				r = Vector3.Cross(new Vector3(0, 0, -1) * f.y, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			// From the rotation matrix whose columns are r, u and f.
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0)
			{
				float s = (float)System.Math.Sqrt(trace + 1) * 2;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			else if (r.x > u.y && r.x > f.z)
			{
				float s = (float)System.Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				q = new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			else if (u.y > f.z)
			{
				float s = (float)System.Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				q = new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			else
			{
				float s = (float)System.Math.Sqrt(1 + f.z - r.x - u.y) * 2;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
			}
			return q;
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f)
			{
				double theta = System.Math.Acos(dot), sin = System.Math.Sin(theta);
				wa = (float)(System.Math.Sin((1 - t) * theta) / sin);
				wb = (float)(System.Math.Sin(t * theta) / sin);
			}
			var q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float m = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
		}

		internal Quaternion inverse => new Quaternion(-x, -y, -z, w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	/// <summary>A translation, rotation and scale (all that TRS makes), as GUI.matrix uses it.</summary>
	public struct Matrix4x4
	{
		Vector3 t, s;
		Quaternion r;

		internal static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, Vector3.one);

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { t = pos, r = q, s = s };

		internal Vector3 MultiplyPoint(Vector3 p) => t + r * Vector3.Scale(s, p);
		internal Vector3 InversePoint(Vector3 p)
		{
			Vector3 v = r.inverse * (p - t);
			return new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red => new Color(1, 0, 0, 1);
	}

	public static class Mathf
	{
		public static float Abs(float f) => System.Math.Abs(f);
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

		/// <summary>Eases current toward target, taking about smoothTime seconds (a critically damped spring).</summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			smoothTime = System.Math.Max(0.0001f, smoothTime);
			float omega = 2 / smoothTime, dt = Time.deltaTime;
			float x = omega * dt;
			float exp = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * dt;
			currentVelocity = (currentVelocity - omega * temp) * exp;
			float output = target + (change + temp) * exp;
			// No overshoot past the target.
			if ((target - current > 0) == (output > target))
			{
				output = target;
				currentVelocity = dt > 0 ? (output - target) / dt : 0;
			}
			return output;
		}
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();

		/// <summary>A whole number from min up to, not including, max (min when max is not above it).</summary>
		public static int Range(int min, int max) => max > min ? source.Next(min, max) : min;
		/// <summary>A number between min and max, both included.</summary>
		public static float Range(float min, float max) => min + (max - min) * value;
		/// <summary>
		/// NextDouble is below 1, so in this stub value and the float Range never reach the top,
		/// unlike Unity, whose Random.value includes 1.
		/// </summary>
		public static float value => (float)source.NextDouble();
	}
}
