using System;
using System.Reflection;
using ObjCRuntime;
using System.Runtime.InteropServices;

namespace API {
	/// <summary>
	/// Typed entry points to the Objective-C runtime. Each signature must match the native method's
	/// real arguments and return type, since objc_msgSend is called as if it had exactly that
	/// prototype; a mismatch passes or reads registers wrongly with no error raised.
	/// </summary>
	internal class Messaging {
		/// <summary>
		/// Absolute path to the system Objective-C runtime library, so every import here binds to
		/// the same objc_msgSend and objc_msgSendSuper.
		/// </summary>
		internal const string LIBOBJC_DYLIB = "/usr/lib/libobjc.dylib";

		/// <summary>
		/// Compared with the assembly of an object's runtime type to decide direct binding; a type
		/// declared in another assembly is treated as a subclass.
		/// </summary>
		internal static System.Reflection.Assembly this_assembly = typeof (Messaging).Assembly;

		// IntPtr objc_msgSend (IntPtr receiever, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static System.IntPtr IntPtr_objc_msgSend (System.IntPtr receiever, System.IntPtr selector);
		// IntPtr objc_msgSendSuper (IntPtr receiever, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static System.IntPtr IntPtr_objc_msgSendSuper (System.IntPtr receiever, System.IntPtr selector);
		// IntPtr objc_msgSend (IntPtr receiever, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public static extern System.IntPtr IntPtr_objc_msgSend_IntPtr (System.IntPtr receiever, System.IntPtr selector, System.IntPtr arg1);
		// IntPtr objc_msgSendSuper (IntPtr receiever, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public static extern System.IntPtr IntPtr_objc_msgSendSuper_IntPtr (System.IntPtr receiever, System.IntPtr selector, System.IntPtr arg1);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// int objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static int int_objc_msgSend_IntPtr_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2);
		// int objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static int int_objc_msgSendSuper_IntPtr_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2, System.IntPtr arg3, System.IntPtr arg4, System.IntPtr arg5, System.IntPtr arg6);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2, System.IntPtr arg3, System.IntPtr arg4, System.IntPtr arg5, System.IntPtr arg6);
		// bool objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// bool objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, bool arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_bool (System.IntPtr receiver, System.IntPtr selector, [MarshalAs (UnmanagedType.I1)] bool arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, bool arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_bool (System.IntPtr receiver, System.IntPtr selector, [MarshalAs (UnmanagedType.I1)] bool arg1);
		// void objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// uint objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static uint UInt32_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// uint objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static uint UInt32_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, uint arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_UInt32 (System.IntPtr receiver, System.IntPtr selector, uint arg1);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, uint arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_UInt32 (System.IntPtr receiver, System.IntPtr selector, uint arg1);
		// bool objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		[return: MarshalAs (UnmanagedType.I1)]
		public static extern bool bool_objc_msgSend_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// bool objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		[return: MarshalAs (UnmanagedType.I1)]
		public static extern bool bool_objc_msgSendSuper_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1);
		// IntPtr objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr& arg4)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public static extern System.IntPtr IntPtr_objc_msgSend_IntPtr_IntPtr_IntPtr_ref_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2, System.IntPtr arg3, ref System.IntPtr arg4);
		// IntPtr objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr& arg4)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public static extern System.IntPtr IntPtr_objc_msgSendSuper_IntPtr_IntPtr_IntPtr_ref_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, System.IntPtr arg2, System.IntPtr arg3, ref System.IntPtr arg4);
		// IntPtr objc_msgSend (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr& arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public static extern System.IntPtr IntPtr_objc_msgSend_IntPtr_ref_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, ref System.IntPtr arg2);
		// IntPtr objc_msgSendSuper (IntPtr receiver, IntPtr selector, IntPtr arg1, IntPtr& arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public static extern System.IntPtr IntPtr_objc_msgSendSuper_IntPtr_ref_IntPtr (System.IntPtr receiver, System.IntPtr selector, System.IntPtr arg1, ref System.IntPtr arg2);
		// IntPtr objc_msgSend (IntPtr receiver, IntPtr selector, uint arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public static extern System.IntPtr IntPtr_objc_msgSend_UInt32 (System.IntPtr receiver, System.IntPtr selector, uint arg1);
		// IntPtr objc_msgSendSuper (IntPtr receiver, IntPtr selector, uint arg1)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public static extern System.IntPtr IntPtr_objc_msgSendSuper_UInt32 (System.IntPtr receiver, System.IntPtr selector, uint arg1);
		// long objc_msgSend (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public static extern long Int64_objc_msgSend (System.IntPtr receiver, System.IntPtr selector);
		// long objc_msgSendSuper (IntPtr receiver, IntPtr selector)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public static extern long Int64_objc_msgSendSuper (System.IntPtr receiver, System.IntPtr selector);
		// bool objc_msgSend (IntPtr receiver, IntPtr selector, int arg1, IntPtr arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSend_int_IntPtr (System.IntPtr receiver, System.IntPtr selector, int arg1, System.IntPtr arg2);
		// bool objc_msgSendSuper (IntPtr receiver, IntPtr selector, int arg1, IntPtr arg2)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		[return: MarshalAs (UnmanagedType.I1)]
		public extern static bool bool_objc_msgSendSuper_int_IntPtr (System.IntPtr receiver, System.IntPtr selector, int arg1, System.IntPtr arg2);
		// void objc_msgSend (IntPtr receiver, IntPtr selector, ushort arg1, ulong arg2, bool arg3)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSend")]
		public extern static void void_objc_msgSend_UInt16_UInt64_bool (System.IntPtr receiver, System.IntPtr selector, ushort arg1, ulong arg2, [MarshalAs (UnmanagedType.I1)] bool arg3);
		// void objc_msgSendSuper (IntPtr receiver, IntPtr selector, ushort arg1, ulong arg2, bool arg3)
		[DllImport (LIBOBJC_DYLIB, EntryPoint = "objc_msgSendSuper")]
		public extern static void void_objc_msgSendSuper_UInt16_UInt64_bool (System.IntPtr receiver, System.IntPtr selector, ushort arg1, ulong arg2, [MarshalAs (UnmanagedType.I1)] bool arg3);
	}
}
