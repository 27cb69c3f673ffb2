// Stand-in for UnityScript's runtime: the dynamic call that scripts converted from UnityScript make.
using System;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object Invoke (object target, string name, object[] args, Type scriptBaseType)
		{
			return target.GetType ().GetMethod (name).Invoke (target, args);
		}
	}
}
