// Stand-in for Unity's Vector3 and Mathf: the vector maths the scripts and the host use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}
		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static float Distance (Vector3 a, Vector3 b)
		{
			return MathF.Sqrt (Dot (a - b, a - b));
		}
		// In degrees, from 0 to 180.
		public static float Angle (Vector3 from, Vector3 to)
		{
			// A zero-length vector gives NaN here, where Unity's Angle returns 0.
			var cos = Dot (from, to) / MathF.Sqrt (Dot (from, from) * Dot (to, to));
			return MathF.Acos (Math.Clamp (cos, -1f, 1f)) / Mathf.Deg2Rad;
		}
		public override string ToString ()
		{
			return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;

		public static float Sin (float f)
		{
			return MathF.Sin (f);
		}
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}
	}
}
