/*
 * Wraps a native packet handle without owning it, and reads its index, command code and hardware
 * id through native getters on each access. The hardware id is returned as a new HardwareId
 * wrapper every time.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Ard.Native
{
    internal class ClientAvailable : BaseObject
    {
        internal ClientAvailable(IntPtr handle) : base(handle)
        {
        }

        /// <summary>
        /// Despite the Get prefix these are properties; each read is a fresh native call.
        /// </summary>
        internal ushort GetIndex => Ffi.GetIndex(Handle);
        internal ushort GetCommand => Ffi.GetCmd(Handle);
        /// <summary>
        /// Each read creates a new HardwareId over the native pointer returned for this packet.
        /// </summary>
        internal HardwareId GetHardwareId => new HardwareId(Ffi.GetHwId(Handle));

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr cmd_ca_new();
            public static IntPtr New() => cmd_ca_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern void cmd_ca_free(IntPtr ctx);
            public static void Free(IntPtr ctx) => cmd_ca_free(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort cmd_ca_get_index(IntPtr ctx);
            public static ushort GetIndex(IntPtr ctx) => cmd_ca_get_index(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern ushort cmd_ca_get_cmd(IntPtr ctx);
            public static ushort GetCmd(IntPtr ctx) => cmd_ca_get_cmd(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr cmd_ca_get_hw_id(IntPtr ctx);
            public static IntPtr GetHwId(IntPtr ctx) => cmd_ca_get_hw_id(ctx);
        }
    }
}
