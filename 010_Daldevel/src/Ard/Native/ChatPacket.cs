/*
 * Gives a read-only view over a native chat packet that it wraps without owning. Every property
 * calls a native getter on each access: the command byte becomes a CommandType, and the machine
 * name, user name and text are converted from C strings each time. The text is also available as a
 * Buffer built over the native pointer.
 */
using System;
using System.Runtime.InteropServices;
using Daldevel.Vnc.Native;

namespace Daldevel.Ard.Native
{
    internal class ChatPacket : BaseObject
    {
        internal ChatPacket(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Values 1 to 4 mirror the CHAT_ bytes. Command casts the raw byte, so any other byte
        /// becomes an unnamed enum value rather than throwing.
        /// </summary>
        internal enum CommandType : byte
        {
            Start = Ffi.CHAT_START,
            Stop = Ffi.CHAT_STOP,
            Message = Ffi.CHAT_MESSAGE,
            KeepAlive = Ffi.CHAT_KEEP_ALIVE
        }

        internal CommandType Command => (CommandType)Ffi.GetCmd(Handle);
        /// <summary>
        /// Each read builds a new Buffer from the native pointer.
        /// </summary>
        internal Buffer TextBuffer => new Buffer(Ffi.GetTextBuffer(Handle));
        /// <summary>
        /// True only when the native byte is exactly 1; 0 and every other value read as false.
        /// </summary>
        internal bool EOL => Ffi.GetEOL(Handle) == 1;
        /// <summary>
        /// The conversion from a C string runs on every read, so repeated reads reflect the current
        /// native contents.
        /// </summary>
        internal string MachineName => Ffi.GetMachineName(Handle).FromCString();
        internal string Username => Ffi.GetUsername(Handle).FromCString();
        internal string Text => Ffi.GetText(Handle).FromCString();

        private static class Ffi
        {
            internal const byte CHAT_START = ((byte)0x01);
            internal const byte CHAT_STOP = ((byte)0x02);
            internal const byte CHAT_MESSAGE = ((byte)0x03);
            internal const byte CHAT_KEEP_ALIVE = ((byte)0x04);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern byte chat_cmd_get_cmd(IntPtr ctx);
            public static byte GetCmd(IntPtr ctx) => chat_cmd_get_cmd(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern byte chat_cmd_get_eol(IntPtr ctx);
            public static byte GetEOL(IntPtr ctx) => chat_cmd_get_eol(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr chat_cmd_get_machine_name(IntPtr ctx);
            public static IntPtr GetMachineName(IntPtr ctx) => chat_cmd_get_machine_name(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr chat_cmd_get_username(IntPtr ctx);
            public static IntPtr GetUsername(IntPtr ctx) => chat_cmd_get_username(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr chat_cmd_get_text(IntPtr ctx);
            public static IntPtr GetText(IntPtr ctx) => chat_cmd_get_text(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr chat_cmd_get_text_buffer(IntPtr ctx);
            public static IntPtr GetTextBuffer(IntPtr ctx) => chat_cmd_get_text_buffer(ctx);
        }
    }
}
