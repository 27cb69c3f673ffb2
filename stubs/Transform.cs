// Stand-in for Unity's Transform: a position and a rotation held as Euler angles, applied about z, then x, then y.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Space also has Self; here only World exists, and Rotate ignores its relativeTo
	/// argument, so it always turns about world axes.
	/// </summary>
	public enum Space
	{
		World
	}

	public class Transform : Component
	{
		Vector3 angles;

		public Vector3 position { get; set; }
		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}
		public Vector3 forward {
			get { return Turn (angles, new Vector3 (0, 0, 1)); }
		}
		public Vector3 up {
			get { return Turn (angles, new Vector3 (0, 1, 0)); }
		}
		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			var by = new Vector3 (xAngle, yAngle, zAngle);
			var newForward = Turn (by, forward);
			var newUp = Turn (by, up);
			var newRight = Vector3.Cross (newUp, newForward);
			eulerAngles = new Vector3 (MathF.Asin (-newForward.y) / Mathf.Deg2Rad, MathF.Atan2 (newForward.x, newForward.z) / Mathf.Deg2Rad, MathF.Atan2 (newRight.y, newUp.y) / Mathf.Deg2Rad);
		}
		static float Wrap (float angle)
		{
			return (angle % 360 + 360) % 360;
		}
		static Vector3 Turn (Vector3 angles, Vector3 v)
		{
			float x = angles.x * Mathf.Deg2Rad, y = angles.y * Mathf.Deg2Rad, z = angles.z * Mathf.Deg2Rad;
			v = new Vector3 (v.x * MathF.Cos (z) - v.y * MathF.Sin (z), v.x * MathF.Sin (z) + v.y * MathF.Cos (z), v.z);
			v = new Vector3 (v.x, v.y * MathF.Cos (x) - v.z * MathF.Sin (x), v.y * MathF.Sin (x) + v.z * MathF.Cos (x));
			return new Vector3 (v.x * MathF.Cos (y) + v.z * MathF.Sin (y), v.y, v.z * MathF.Cos (y) - v.x * MathF.Sin (y));
		}
	}
}
