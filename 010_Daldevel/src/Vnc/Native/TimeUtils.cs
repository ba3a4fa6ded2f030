/*
 * Declares Cdecl P/Invoke bindings to native timestamp functions; their integer results reach
 * managed code without any conversion.
 */
using System.Runtime.InteropServices;

namespace Daldevel.Vnc.Native
{
    static class TimeUtils
    {
        #region Methodes natives P/Invoke

        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static ulong get_timestamp_unix_local();

        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static ulong get_timestamp_unix_utc();

        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static ulong get_timestamp_hfs_plus_utc();

        /// <summary>
        /// Unlike the other three, this returns a signed 32-bit int rather than ulong.
        /// </summary>
        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
        extern static int get_timestamp_cocoa_utc();

        #endregion
    }
}
