// Stand-in for Unity's Input and Time: the host sets the input axes and the step that the engine would.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string axisName)
		{
			// An axis never set gives 0 here, while Unity throws for an axis it does not define.
			return axes.GetValueOrDefault (axisName);
		}
		// The engine reads the keyboard into the axes; the host calls this in its place.
		public static void SetAxis (string axisName, float value)
		{
			axes [axisName] = value;
		}
	}

	public static class Time
	{
		// Unity's fixed step, in seconds.
		public static float deltaTime = 0.02f;
	}
}
