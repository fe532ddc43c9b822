// Stand-in for Boo's and UnityScript's runtimes (not the real ones): the late binding that the
// UnityScript-compiled scripts call, reading and writing a public field or property by name.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value) => value is bool b ? b : value != null;

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static int UnboxInt32(object value) => Convert.ToInt32(value);

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) =>
			operatorName == "op_Division" ? (object)((dynamic)lhs / (dynamic)rhs) : throw new MissingMethodException(operatorName);

		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null) property.SetValue(target, value);
			else target.GetType().GetField(name).SetValue(target, value);
		}
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
		}
	}

	public static class UnityBuiltins
	{
		public static float parseFloat(int value) => value;
	}
}
