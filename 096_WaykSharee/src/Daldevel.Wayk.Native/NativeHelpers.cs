using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using AppKit;
using Foundation;

namespace Daldevel.Wayk.Native
{
    /// <summary>
    /// A string copied to unmanaged memory as UTF-8 with a trailing zero, for the native calls;
    /// converts to the pointer implicitly (a null string is a null pointer).
    /// </summary>
    public class NativeUtf8String : IDisposable
    {
        public IntPtr Handle { get; private set; }

        public NativeUtf8String(string value)
        {
            if (value == null)
            {
                Handle = IntPtr.Zero;
                return;
            }

            byte[] bytes = Encoding.UTF8.GetBytes(value);
            Handle = Marshal.AllocHGlobal(bytes.Length + 1);
            Marshal.Copy(bytes, 0, Handle, bytes.Length);
            Marshal.WriteByte(Handle + bytes.Length, 0);
        }

        public static implicit operator IntPtr(NativeUtf8String value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public void Dispose()
        {
            if (Handle != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(Handle);
                Handle = IntPtr.Zero;
            }
        }
    }

    /// <summary>
    /// The managed object behind each native context pointer that callbacks hand back; native
    /// threads call in, so every access is locked.
    /// </summary>
    public class NativeContextDictionary<T> where T : class
    {
        private readonly Dictionary<IntPtr, T> contexts = new Dictionary<IntPtr, T>();

        public void Add(IntPtr context, T value)
        {
            lock (contexts)
            {
                contexts[context] = value;
            }
        }

        public bool TryGetValue(IntPtr context, out T value)
        {
            lock (contexts)
            {
                return contexts.TryGetValue(context, out value);
            }
        }

        public void Clear()
        {
            lock (contexts)
            {
                contexts.Clear();
            }
        }
    }

    public static class WaykMarshaller
    {
        public static string GetUtf8String(IntPtr value)
        {
            if (value == IntPtr.Zero)
            {
                return null;
            }

            int length = 0;
            while (Marshal.ReadByte(value, length) != 0)
            {
                length++;
            }

            byte[] bytes = new byte[length];
            Marshal.Copy(value, bytes, 0, length);
            return Encoding.UTF8.GetString(bytes);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NowCursorStruct
    {
        public uint width;
        public uint height;
        public uint xHotspot;
        public uint yHotspot;
        public IntPtr data;
    }

    public static class CursorHelper
    {
        /// <summary>
        /// The image of a native cursor (width x height pixels, 32-bit BGRA rows from the top).
        /// </summary>
        public static NSImage CreateCursor(IntPtr cursorPtr)
        {
            if (cursorPtr == IntPtr.Zero)
            {
                return null;
            }

            NowCursorStruct cursor = (NowCursorStruct)Marshal.PtrToStructure(cursorPtr, typeof(NowCursorStruct));
            int pixels = (int)(cursor.width * cursor.height * 4);
            byte[] bitmap = new byte[54 + pixels];

            using (BinaryWriter writer = new BinaryWriter(new MemoryStream(bitmap)))
            {
                writer.Write((ushort)0x4D42);
                writer.Write(bitmap.Length);
                writer.Write(0);
                writer.Write(54);
                writer.Write(40);
                writer.Write((int)cursor.width);
                writer.Write(-(int)cursor.height);
                writer.Write((ushort)1);
                writer.Write((ushort)32);
                writer.Write(0);
                writer.Write(pixels);
                writer.Write(2835);
                writer.Write(2835);
                writer.Write(0);
                writer.Write(0);
            }

            Marshal.Copy(cursor.data, bitmap, 54, pixels);
            return new NSImage(NSData.FromArray(bitmap));
        }
    }

    public static class Logger
    {
        public static void Warning(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " WARN " + message);
        }
    }
}
