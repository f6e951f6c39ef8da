// Stand-in for the UnityScript runtime that converted UnityScript code calls: UnityScript's growable Array.
using System.Collections.Generic;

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
