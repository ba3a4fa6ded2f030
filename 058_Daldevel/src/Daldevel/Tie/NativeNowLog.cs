using System;
using System.Runtime.InteropServices;

namespace Daldevel.Tie.Shared
{
    /// <summary>
    /// The log of the native remote-assistance library (libnow): strings are UTF-8 pointers.
    /// </summary>
    public static class NativeNowLog
    {
        public const string Library = "libnow";

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowLog_Init(int level, IntPtr filter, IntPtr path, IntPtr fileName);
    }
}
