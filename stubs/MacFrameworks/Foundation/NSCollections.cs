// Stand-in for the macOS Foundation members that settings dictionaries use: a mutable dictionary
// (adding a key that is there replaces its value), arrays, NSNull, number and string conversions,
// and the byte pointer of NSData (its bytes are pinned while the object lives).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Foundation
{
	public partial class NSDictionary
	{
		public nuint Count
		{
			get { return (nuint)items.Count; }
		}

		public bool TryGetValue(NSObject key, out NSObject value)
		{
			return items.TryGetValue(key, out value);
		}

		public NSObject ObjectForKey(NSObject key)
		{
			return this[key];
		}

		protected void SetObject(NSObject value, NSObject key)
		{
			items[key] = value;
		}
	}

	public class NSMutableDictionary : NSDictionary
	{
		public void Add(NSObject key, NSObject value)
		{
			SetObject(value, key);
		}
	}

	public partial class NSArray
	{
		NSObject[] items = new NSObject[0];

		public nuint Count
		{
			get { return (nuint)items.Length; }
		}

		public static NSArray FromNSObjects(params NSObject[] items)
		{
			return new NSArray { items = (NSObject[])items.Clone() };
		}

		public T GetItem<T>(nuint index) where T : class
		{
			return items[(int)index] as T;
		}
	}

	public class NSNull : NSObject
	{
		public static readonly NSNull Null = new NSNull();

		NSNull()
		{
		}
	}

	public partial class NSNumber
	{
		public NSNumber(bool value)
			: this(value ? 1 : 0)
		{
		}

		public bool BoolValue
		{
			get { return DoubleValue != 0; }
		}

		public int Int32Value
		{
			get { return (int)DoubleValue; }
		}

		public uint UInt32Value
		{
			get { return unchecked((uint)(long)DoubleValue); }
		}

		public nfloat NFloatValue
		{
			get { return DoubleValue; }
		}
	}

	public partial class NSString
	{
		public static implicit operator string(NSString str)
		{
			return str?.ToString();
		}
	}

	public partial class NSData
	{
		GCHandle pin;

		public nuint Length
		{
			get { return (nuint)bytes.Length; }
		}

		/// <summary>
		/// The address of the bytes, pinned until the object is disposed.
		/// </summary>
		public IntPtr Bytes
		{
			get
			{
				lock (bytes)
				{
					if (!pin.IsAllocated)
					{
						pin = GCHandle.Alloc(bytes, GCHandleType.Pinned);
					}
					return pin.AddrOfPinnedObject();
				}
			}
		}

		public static NSData FromBytes(IntPtr bytes, nuint size)
		{
			var copy = new byte[(int)size];
			if (size > 0)
			{
				Marshal.Copy(bytes, copy, 0, (int)size);
			}
			return new NSData(copy);
		}

		/// <summary>
		/// Copies too: the caller's memory is not kept, so it may be freed at once.
		/// </summary>
		public static NSData FromBytesNoCopy(IntPtr bytes, nuint size, bool freeWhenDone)
		{
			return FromBytes(bytes, size);
		}

		protected override void Dispose(bool disposing)
		{
			lock (bytes)
			{
				if (pin.IsAllocated)
				{
					pin.Free();
				}
			}
			base.Dispose(disposing);
		}
	}
}
