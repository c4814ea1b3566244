// Stand-in for the Unity engine: UnityScript's dynamic Array, as the game's scripts use it.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();

		public int length
		{
			get { return items.Count; }
			set
			{
				while (items.Count < value)
					items.Add(null);
				if (items.Count > value)
					items.RemoveRange(value, items.Count - value);
			}
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Add(object item) { items.Add(item); }

		public void RemoveAt(int index) { items.RemoveAt(index); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public static explicit operator Array(UnityEngine.Component[] components)
		{
			Array array = new Array();
			array.items.AddRange(components);
			return array;
		}
	}
}
