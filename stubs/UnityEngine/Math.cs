// Stand-in for Unity's maths types: Vector2, Vector3, Quaternion, Rect, Color and Mathf.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// Equal when they are closer than Unity's tolerance.
		public static bool operator == (Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return dx * dx + dy * dy + dz * dz < 9.99999944E-11f;
		}

		public static bool operator != (Vector3 a, Vector3 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Vector3 && this == (Vector3)other;
		}

		public override int GetHashCode ()
		{
			return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode ();
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360.0;
			double length = Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			double s = Math.Sin (half) / length;
			return new Quaternion ((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos (half));
		}

		// z degrees about the z axis, then x about the x axis, then y about the y axis.
		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, new Vector3 (0f, 1f, 0f)) * AngleAxis (x, new Vector3 (1f, 0f, 0f)) * AngleAxis (z, new Vector3 (0f, 0f, 1f));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// The angles that Euler turns back into this rotation, each in 0..360.
		public Vector3 eulerAngles {
			get {
				double m12 = 2.0 * (y * z - x * w);
				double ex, ey, ez;
				if (Math.Abs (m12) < 0.999999) {
					ex = Math.Asin (-m12);
					ey = Math.Atan2 (2.0 * (x * z + y * w), 1.0 - 2.0 * (x * x + y * y));
					ez = Math.Atan2 (2.0 * (x * y + z * w), 1.0 - 2.0 * (x * x + z * z));
				} else {
					ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
					ey = Math.Atan2 (-2.0 * (x * z - y * w), 1.0 - 2.0 * (y * y + z * z));
					ez = 0.0;
				}
				return new Vector3 (Degrees (ex), Degrees (ey), Degrees (ez));
			}
		}

		static float Degrees (double radians)
		{
			// Rounds the angle to four decimals before wrapping it into 0..360, which Unity's
			// eulerAngles does not, so a turn near a whole degree reads as that whole degree here.
			double degrees = Math.Round (radians * 180.0 / Math.PI, 4) % 360.0;
			return (float)(degrees < 0 ? degrees + 360.0 : degrees);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }

		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}
}
