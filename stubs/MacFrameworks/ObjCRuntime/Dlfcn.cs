// Stand-in for the dynamic loader calls that read string constants out of a macOS framework
// binary (dlopen, dlsym of an NSString constant, dlclose). This machine has no framework
// binaries: a library opens as a handle of its path, and a constant's value is the name of its
// symbol.
using System;
using System.Collections.Generic;
using Foundation;

namespace ObjCRuntime
{
	public static class Dlfcn
	{
		static readonly List<string> libraries = new List<string>();

		public static IntPtr dlopen(string path, int mode)
		{
			lock (libraries)
			{
				libraries.Add(path);
				return new IntPtr(libraries.Count);
			}
		}

		public static NSString GetStringConstant(IntPtr handle, string symbol)
		{
			return handle == IntPtr.Zero ? null : new NSString(symbol);
		}

		public static int dlclose(IntPtr handle)
		{
			return 0;
		}
	}
}
