// Stand-in for the Unity 4 engine (UnityEngine): vector, rotation and number math. The math is real
// (System.Numerics does the quaternion work), in Unity's conventions: degrees, Euler order z, x, y.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public static float Distance(Vector3 a, Vector3 b) { return ((a - b).ToNumerics()).Length(); }

		internal N.Vector3 ToNumerics() { return new N.Vector3(x, y, z); }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		N.Quaternion ToNumerics() { return new N.Quaternion(x, y, z, w); }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return From(N.Quaternion.CreateFromYawPitchRoll(euler.y * Mathf.Deg2Rad, euler.x * Mathf.Deg2Rad, euler.z * Mathf.Deg2Rad));
		}

		/// <summary>The angles that Euler turns back into this rotation, each in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				N.Quaternion q = N.Quaternion.Normalize(ToNumerics());
				float m02 = 2 * (q.X * q.Z + q.W * q.Y), m12 = 2 * (q.Y * q.Z - q.W * q.X), m22 = 1 - 2 * (q.X * q.X + q.Y * q.Y);
				float m10 = 2 * (q.X * q.Y + q.W * q.Z), m11 = 1 - 2 * (q.X * q.X + q.Z * q.Z);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-m12, -1, 1))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees(double radians)
		{
			float d = (float)(radians / Mathf.Deg2Rad) % 360;
			return d < 0 ? d + 360 : d;
		}

		/// <summary>Looks along forward with up above; no turn when forward is zero or straight up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = forward.ToNumerics(), side = N.Vector3.Cross(N.Vector3.UnitY, f);
			if(f.LengthSquared() < 1e-12f || side.LengthSquared() < 1e-12f) return identity;
			f = N.Vector3.Normalize(f);
			side = N.Vector3.Normalize(side);
			N.Vector3 up = N.Vector3.Cross(f, side);
			N.Matrix4x4 m = new N.Matrix4x4(side.X, side.Y, side.Z, 0, up.X, up.Y, up.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return From(N.Quaternion.CreateFromRotationMatrix(m));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp01(t)));
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0; }

		/// <summary>
		/// A critically damped spring toward target over Time.deltaTime: with k = 2 / smoothTime, the
		/// offset c and the velocity v go to (c + (v + k c) t) e^(-k t) and (v - k (v + k c) t) e^(-k t).
		/// </summary>
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float k = 2 / Math.Max(0.0001f, smoothTime), t = Time.deltaTime;
			float c = current - target, a = currentVelocity + k * c, e = (float)Math.Exp(-k * t);
			currentVelocity = (currentVelocity - k * a * t) * e;
			return target + (c + a * t) * e;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>min up to max, max left out.</summary>
		public static int Range(int min, int max) { return random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				while(v.ToNumerics().LengthSquared() > 1);
				return v;
			}
		}
	}
}
