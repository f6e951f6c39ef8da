// Stand-in for the Boo and UnityScript runtime that compiled UnityScript code calls: RuntimeServices' dynamic
// addition and coercion, and UnityScript's growable Array.
using System;
using System.Collections.Generic;

namespace Boo.Lang
{
	/// <summary>
	/// Marks the namespace that converted scripts import.
	/// </summary>
	internal static class BooNamespace
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// UnityScript's string + anything.
		/// </summary>
		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}
	}
}

namespace UnityScript.Lang
{
	/// <summary>
	/// UnityScript's Array: setting an index past the end grows it.
	/// </summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public void Add(object value) { items.Add(value); }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
	}
}
