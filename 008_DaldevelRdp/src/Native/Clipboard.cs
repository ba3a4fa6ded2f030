/*
 * Managed wrapper that owns one native clipboard handle from the DaldevelRdp library and forwards
 * each operation to it through cdecl P/Invoke calls. The handle is created in the constructor and
 * released by Dispose. Methods that take a string first marshal it to a temporary UTF-8 buffer.
 * Methods that return arrays or data copy the native buffer into managed memory and then release
 * it with NativeRdp.Ffi.Deallocate. Callers can bracket multi-step access with Lock and Unlock.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
	internal partial class Clipboard : IDisposable
	{
		/// <summary>
		/// Cdecl callback signature for native synthesizers; it receives the clipboard, the format
		/// id and the data, and reports the result size through pSize.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		internal delegate IntPtr CLIPBOARD_SYNTHESIZE_FN(IntPtr clipboard, uint formatId, IntPtr data, ref uint pSize);

		public ulong Owner
		{
			get
			{
				return Ffi.ClipboardGetOwner(Handle);
			}
			set
			{
				Ffi.ClipboardSetOwner(Handle, value);
			}
		}


		/// <summary>
		/// Assigning to Handle destroys any clipboard already held before storing the new value.
		/// Assigning IntPtr.Zero therefore releases it, and a second release finds zero and does
		/// nothing.
		/// </summary>
		private IntPtr Handle {
			get => handle;
			set {
				if (handle != IntPtr.Zero) {
					Ffi.ClipboardDestroy(handle);
					handle = IntPtr.Zero;
				}
				handle = value;
			}
		}

		private IntPtr handle = IntPtr.Zero;

		public Clipboard()
        {
            Handle = Ffi.ClipboardCreate();
        }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Clears Handle, which destroys the native clipboard through the Handle setter.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			Handle = IntPtr.Zero;
		}

		public void Lock()
		{
			Ffi.ClipboardLock(Handle);
		}

		public void Unlock()
		{
			Ffi.ClipboardUnlock(Handle);
		}

		public bool Empty()
		{
			return Ffi.ClipboardEmpty(Handle);
		}

		public uint FormatCount()
		{
			return Ffi.ClipboardCountFormats(Handle);
		}

		public uint RegisteredFormatCount()
		{
			return Ffi.ClipboardCountRegisteredFormats(Handle);
		}

		public uint RegisterFormat(IntPtr pName)
		{
			return Ffi.ClipboardRegisterFormat(Handle, pName);
		}

		/// <summary>
		/// The string is converted to a UTF-8 buffer that the using block frees as soon as the
		/// native call returns, so the pointer is valid only during that call. A null name passes a
		/// null pointer.
		/// </summary>
		public uint RegisterFormat(string name)
        {
			using (CString n = (CString)name) {
				return RegisterFormat(n);
			}
		}

		public uint GetFormatId(IntPtr pName)
		{
			return Ffi.ClipboardGetFormatId(Handle, pName);
		}

		public uint GetFormatId(string name)
        {
			using (CString n = (CString)name) {
				return GetFormatId(n);
			}
		}

		/// <summary>
		/// The native call returns the count and a native array. Count elements are copied into a
		/// managed uint[] before the native array is released; a count of 0 gives an empty array.
		/// </summary>
		public uint[] GetFormatIds()
		{
			var count = Ffi.ClipboardGetFormatIds(Handle, out var ppFormatIds);
			var array = ppFormatIds.ToArray<uint>((int)count);
			NativeRdp.Ffi.Deallocate(ppFormatIds);
			return array;
		}

		public uint[] GetRegisteredFormatIds()
		{
			var count = Ffi.ClipboardGetRegisteredFormatIds(Handle, out var ppFormatIds);
			var array = ppFormatIds.ToArray<uint>((int)count);
			NativeRdp.Ffi.Deallocate(ppFormatIds);
			return array;
		}

		/// <summary>
		/// The returned name pointer is decoded as UTF-8 up to its first zero byte; a null pointer
		/// yields null.
		/// </summary>
		public string GetFormatName(uint formatId)
		{
			return GetFormatNamePtr(formatId).FromCString();
		}

		public IntPtr GetFormatNamePtr(uint formatId)
		{
			return Ffi.ClipboardGetFormatName(Handle, formatId);
		}

		/// <summary>
		/// Size starts at 0 and is filled in by the native call. A null pointer gives null;
		/// otherwise exactly size bytes are copied and the native buffer is released.
		/// </summary>
		public byte[] GetData(uint formatId)
		{
			uint size = 0;
			IntPtr pData = Ffi.ClipboardGetData(Handle, formatId, ref size);
			if (pData == IntPtr.Zero) {
				return null;
			}
			var data = new byte[size];
			Marshal.Copy(pData, data, 0, (int)size);
			NativeRdp.Ffi.Deallocate(pData);
			return data;
		}

		/// <summary>
		/// Returns the raw native buffer without copying it. GetData shows that such a buffer is
		/// released with NativeRdp.Ffi.Deallocate once it has been read.
		/// </summary>
		public IntPtr GetDataPtr(uint formatId, ref uint size)
		{
			return Ffi.ClipboardGetData(Handle, formatId, ref size);
		}

		/// <summary>
		/// The array is pinned so the garbage collector cannot move it while native code reads from
		/// its address. The pin is released after the call.
		/// </summary>
		public bool SetData(uint formatId, byte[] data)
		{
			GCHandle h = GCHandle.Alloc(data, GCHandleType.Pinned);
			var p = h.AddrOfPinnedObject();
			var result = SetData(formatId, p, (uint)data.Length);
			h.Free();
			return result;
		}

		public bool SetData(uint formatId, IntPtr data, uint length)
		{
			return Ffi.ClipboardSetData(Handle, formatId, data, length);
		}

		/// <summary>
		/// P/Invoke entry points into DaldevelRdp, all using cdecl. The bool results are marshalled
		/// as a single byte (U1) instead of the default 4-byte BOOL.
		/// </summary>
		internal static class Ffi
		{
			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void ClipboardLock(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void ClipboardUnlock(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.U1)]
			public static extern bool ClipboardEmpty(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardCountFormats(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardGetFormatIds(IntPtr clipboard, out IntPtr ppFormatIds);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardCountRegisteredFormats(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardGetRegisteredFormatIds(IntPtr clipboard, out IntPtr ppFormatIds);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardRegisterFormat(IntPtr clipboard, IntPtr name);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardRegisterSynthesizer(IntPtr clipboard, uint formatId, uint syntheticId, IntPtr pfnSynthesize);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern uint ClipboardGetFormatId(IntPtr clipboard, IntPtr name);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr ClipboardGetFormatName(IntPtr clipboard, uint formatId);


			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr ClipboardGetData(IntPtr clipboard, uint formatId, ref uint pSize);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.U1)]
			public static extern bool ClipboardSetData(IntPtr clipboard, uint formatId, IntPtr data, uint size);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern ulong ClipboardGetOwner(IntPtr clipboard);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void ClipboardSetOwner(IntPtr clipboard, ulong ownerId);

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern IntPtr ClipboardCreate();

			[DllImport("DaldevelRdp", CallingConvention = CallingConvention.Cdecl)]
			public static extern void ClipboardDestroy(IntPtr clipboard);
		}
	}
}
