/*
 * Copies a native C string returned by a getter into a managed string, then releases the native
 * buffer through the library's free_cstring export.
 */
using System;
using System.Runtime.InteropServices;

using Daldevel.Vnc.Native;

namespace Daldevel.Ard.Native
{
    internal static class Utils
    {
        [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_cstring")]
        internal static extern void Deallocate(IntPtr ctx);

        internal static string StringFromCStr(Func<IntPtr, IntPtr> fnGetter, IntPtr handle)
        {
            IntPtr cstr = fnGetter(handle);
            try
            {
                return cstr.FromCString(0);
            }
            finally
            {
                // In finally, so the buffer is released even when the conversion throws.
                Deallocate(cstr);
            }
        }
    }
}
