// Stand-in for the macOS Objective-C runtime glue (ObjCRuntime.Selector, Class, Runtime). There is
// no Objective-C runtime here: selectors and classes are interned names with managed handles, and
// native handles map back to the managed objects that hold them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Foundation;

namespace ObjCRuntime
{
	static class Names
	{
		static readonly Dictionary<string, IntPtr> handles = new Dictionary<string, IntPtr>();

		internal static IntPtr Intern(string kind, string name)
		{
			lock (handles)
			{
				IntPtr handle;
				if (!handles.TryGetValue(kind + ":" + name, out handle))
				{
					handle = Marshal.StringToHGlobalAnsi(name);
					handles.Add(kind + ":" + name, handle);
				}
				return handle;
			}
		}
	}

	public partial class Selector
	{
		public static IntPtr GetHandle(string name)
		{
			return Names.Intern("sel", name);
		}
	}

	public class Class
	{
		public static IntPtr GetHandle(string name)
		{
			return Names.Intern("class", name);
		}
	}

	public static class Runtime
	{
		static readonly Dictionary<IntPtr, WeakReference> objects = new Dictionary<IntPtr, WeakReference>();

		public static bool IsARM64CallingConvention
		{
			get { return false; }
		}

		internal static void Register(NSObject obj)
		{
			lock (objects)
			{
				objects[obj.Handle] = new WeakReference(obj);
			}
		}

		internal static void Unregister(IntPtr handle)
		{
			lock (objects)
			{
				objects.Remove(handle);
			}
		}

		/// <summary>
		/// The managed object that holds the handle; a zero handle, or one that no live object (of
		/// type T) holds, gives null.
		/// </summary>
		public static T GetNSObject<T>(IntPtr ptr) where T : NSObject
		{
			return GetNSObject(ptr) as T;
		}

		public static NSObject GetNSObject(IntPtr ptr)
		{
			lock (objects)
			{
				WeakReference reference;
				return ptr != IntPtr.Zero && objects.TryGetValue(ptr, out reference) ? reference.Target as NSObject : null;
			}
		}
	}
}
