// Stand-in for UnityScript's runtime (Boo.Lang and UnityScript.Lang), which no registry serves:
// only the members that the converted scripts call. See README.md.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's + where either side is a string: the two joined as text.
		public static string op_Addition(object left, object right) => string.Concat(left, right);
		public static bool EqualityOperator(object left, object right) => Equals(left, right);
		public static object Coerce(object value, Type toType) =>
			toType == typeof(string) ? value?.ToString() : Convert.ChangeType(value, toType);
	}
}

namespace UnityScript.Lang
{
	// UnityScript's Array: a list whose indexer grows it.
	public class Array
	{
		readonly List<object> items = new List<object>();
		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
	}
}
