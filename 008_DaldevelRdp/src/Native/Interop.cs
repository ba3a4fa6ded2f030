/*
 * UTF-8 marshalling helpers. CString owns a zero-terminated HGlobal copy of a managed string that
 * can be passed as a pointer, and FromCString decodes a native UTF-8 string back to managed form.
 */
using System;

namespace Daldevel.Rdp.Native
{
	public class CString : IDisposable
	{

		public nint Handle { get; private set; }
		public int Length { get; private set; }
		
		/// <summary>
		/// Length counts the encoded bytes without the terminator. For example, "é" encodes to 2
		/// bytes, so Length is 2 and 3 bytes are allocated. A null string leaves Handle zero and
		/// Length 0.
		/// </summary>
		public CString(string str)
		{
			Handle = IntPtr.Zero;
			if (str != null) {
				var bytes = System.Text.Encoding.UTF8.GetBytes(str);
				Length = bytes.Length;
				Handle = System.Runtime.InteropServices.Marshal.AllocHGlobal(Length + 1);
				System.Runtime.InteropServices.Marshal.Copy(bytes, 0, Handle, Length);
				System.Runtime.InteropServices.Marshal.WriteByte(((IntPtr)Handle) + Length, 0);
			}
		}

		/// <summary>
		/// Lets a CString be passed where a pointer is expected; a null container becomes a null
		/// pointer.
		/// </summary>
		public static implicit operator nint(CString container)
		{
			if (container == null)
				return IntPtr.Zero;

			return container.Handle;
		}

		public static implicit operator CString(string str)
		{
			return new CString(str);
		}

		/// <summary>
		/// Frees the buffer once and zeroes Handle, so repeated calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (Handle != IntPtr.Zero) {
				System.Runtime.InteropServices.Marshal.FreeHGlobal(Handle);
				Handle = IntPtr.Zero;
			}
		}
	}

	public static class CStringExtensions
	{
		/// <summary>
		/// With length 0, the bytes are counted up to the terminator. A nonzero length reads
		/// exactly that many bytes, including any zero bytes inside them. A null pointer gives
		/// null, and an empty string gives string.Empty.
		/// </summary>
		public unsafe static string FromCString(this IntPtr ptr, int length = 0)
		{
			if (ptr == IntPtr.Zero)
				return null;

			if (length == 0) {
				 byte* pStr = (byte*)ptr.ToPointer();
				 for (; *(pStr + length) != 0; length++) {}
			}

			if (length == 0)
				return string.Empty;

            var buffer = new byte[length];
			System.Runtime.InteropServices.Marshal.Copy(ptr, buffer, 0, length);

			return System.Text.Encoding.UTF8.GetString(buffer, 0, length);
		}
	}
}
