using System;
using System.Reflection;
using ObjCRuntime;
using System.Runtime.InteropServices;

namespace API {
	/// <summary>
	/// Typed entry points to the Objective-C runtime for this assembly's bindings; this_assembly
	/// tells the bindings declared here from subclasses declared elsewhere.
	/// </summary>
	internal class Messaging {
		internal const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";

		internal static System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;

		// IntPtr objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static System.IntPtr IntPtr_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// IntPtr objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static System.IntPtr IntPtr_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// IntPtr objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static System.IntPtr IntPtr_objc_msgSend_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// IntPtr objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static System.IntPtr IntPtr_objc_msgSendSuper_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// uint objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static uint UInt32_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// uint objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static uint UInt32_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// bool objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// bool objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// float objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static float float_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// float objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static float float_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// int objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static int int_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// int objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static int int_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, bool arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_bool (System.IntPtr receiver, System.IntPtr selector, [MarshalAs (UnmanagedType.I1)] bool arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, bool arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_bool (System.IntPtr receiver, System.IntPtr selector, [MarshalAs (UnmanagedType.I1)] bool arg1);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, int arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_int (System.IntPtr receiver, System.IntPtr selector, int arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, int arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_int (System.IntPtr receiver, System.IntPtr selector, int arg1);
	}
}
