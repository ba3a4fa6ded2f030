/*
 * Wraps a native version object whose major, minor and bugfix bytes are read from the native
 * library on every property access. A zero handle yields 0 for each part, and ToString joins them
 * as major.minor.bugfix, for example 3.9.4. The copy constructor allocates and owns a new native
 * object, while the handle constructor wraps one without owning it.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Ard.Native
{
    public class ArdVersion : BaseObject
    {
        public byte Bugfix
        {
            get
            {
                // Once Dispose has reset Handle to zero, the getters return 0 instead of calling
                // into native code; Major and Minor follow the same rule.
                if (Handle != IntPtr.Zero)
                {
                    return Ffi.GetBugfix(Handle);
                }

                return 0;
            }
        }

        public byte Major
        {
            get
            {
                if (Handle != IntPtr.Zero)
                {
                    return Ffi.GetMajor(Handle);
                }

                return 0;
            }
        }

        public byte Minor
        {
            get
            {
                if (Handle != IntPtr.Zero)
                {
                    return Ffi.GetMinor(Handle);
                }

                return 0;
            }
        }

        /// <summary>
        /// Allocates an owned native object and copies the source's fields into it through the
        /// implicit IntPtr conversion. Disposing this copy frees only the copy.
        /// </summary>
        internal ArdVersion(ArdVersion ardVersion) : base(() => Ffi.New(), (IntPtr ctx) => { Ffi.Free(ctx); })
        {
            Ffi.Copy(Handle, ardVersion);
        }

        /// <summary>
        /// Not owned: disposal clears the reference but leaves the native object alone.
        /// </summary>
        internal ArdVersion(IntPtr handle) : base(handle)
        {
        }

        public override string ToString()
        {
            return $"{Major}.{Minor}.{Bugfix}";
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern IntPtr ard_version_new();
            public static IntPtr New() => ard_version_new();


            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern void ard_version_free(IntPtr ctx);
            public static void Free(IntPtr ctx) => ard_version_free(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern byte ard_version_get_major(IntPtr ctx);
            public static byte GetMajor(IntPtr ctx) => ard_version_get_major(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern byte ard_version_get_minor(IntPtr ctx);
            public static byte GetMinor(IntPtr ctx) => ard_version_get_minor(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern byte ard_version_get_bugfix(IntPtr ctx);
            public static byte GetBugfix(IntPtr ctx) => ard_version_get_bugfix(ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            public static extern void ard_version_copy(IntPtr dst, IntPtr src);
            public static void Copy(IntPtr dst, IntPtr src) => ard_version_copy(dst, src);
        }
    }
}
