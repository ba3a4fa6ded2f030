/*
 * Exposes Security framework padding constants as NSString values, each looked up only when its
 * property is first read. Every public getter reads a Lazy whose factory passes a symbol name to
 * Dlfcn. Dlfcn opens the Security framework binary, reads that string constant and closes the
 * handle. The Lazy then returns the same value on later reads.
 */
using System;

using ObjCRuntime;

using Foundation;

namespace Client
{
	public static class SecurityConstants
	{
		static readonly Lazy<NSString> skSecPaddingNoneKey = new Lazy<NSString>(() => Dlfcn("securitykSecPaddingNone"));
		public static NSString kSecPaddingNoneKey { get { return skSecPaddingNoneKey.Value; } }

		static readonly Lazy<NSString> skSecPaddingPKCS1Key = new Lazy<NSString>(() => Dlfcn("securitykSecPaddingPKCS1"));
		public static NSString kSecPaddingPKCS1Key { get { return skSecPaddingPKCS1Key.Value; } }

		static readonly Lazy<NSString> skSecPaddingPKCS5Key = new Lazy<NSString>(() => Dlfcn("securitykSecPaddingPKCS5"));
		public static NSString kSecPaddingPKCS5Key { get { return skSecPaddingPKCS5Key.Value; } }

		static readonly Lazy<NSString> skSecPaddingPKCS7Key = new Lazy<NSString>(() => Dlfcn("securitykSecPaddingPKCS7"));
		public static NSString kSecPaddingPKCS7Key { get { return skSecPaddingPKCS7Key.Value; } }

		static readonly Lazy<NSString> skSecPaddingOAEPKey = new Lazy<NSString>(() => Dlfcn("securitykSecPaddingOAEP"));
		public static NSString kSecPaddingOAEPKey { get { return skSecPaddingOAEPKey.Value; } }

		static NSString Dlfcn(string name) { return Dlfcn(name, "/System/Library/Frameworks/Security.framework/Security"); }

		static NSString Dlfcn(string name, string lib)
		{
			// The constant is read between dlopen and dlclose, so the lookup has to finish before
			// the handle is closed.
			var pName = ObjCRuntime.Dlfcn.dlopen(lib, 0);
			var value = ObjCRuntime.Dlfcn.GetStringConstant(pName, name);
			ObjCRuntime.Dlfcn.dlclose(pName);
			return value;
		}
	}
}
