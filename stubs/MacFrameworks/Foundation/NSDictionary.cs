// Stand-in for the macOS Foundation dictionary: keys and values are objects, keys compared by value.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Foundation
{
	public partial class NSDictionary : NSObject, IEnumerable<KeyValuePair<NSObject, NSObject>>
	{
		readonly Dictionary<NSObject, NSObject> items = new Dictionary<NSObject, NSObject>();

		public NSDictionary()
		{
		}

		public static NSDictionary FromObjectAndKey(NSObject obj, NSObject key)
		{
			return FromObjectsAndKeys(new[] { obj }, new[] { key });
		}

		public static NSDictionary FromObjectsAndKeys(NSObject[] objects, NSObject[] keys)
		{
			if (objects.Length != keys.Length)
			{
				throw new ArgumentException("objects and keys arrays have different sizes");
			}
			var dictionary = new NSDictionary();
			for (int i = 0; i < keys.Length; i++)
			{
				dictionary.items[keys[i]] = objects[i];
			}
			return dictionary;
		}

		public NSObject this[NSObject key]
		{
			get
			{
				NSObject value;
				return items.TryGetValue(key, out value) ? value : null;
			}
		}

		public IEnumerator<KeyValuePair<NSObject, NSObject>> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
