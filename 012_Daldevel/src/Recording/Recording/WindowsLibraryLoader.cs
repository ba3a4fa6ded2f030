/*
 * Imports Win32 LoadLibrary, which returns a module handle or zero, with the error code kept for
 * Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Recording.Recording
{
    static class WindowsLibraryLoader
    {
        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Auto, BestFitMapping = false,
            ThrowOnUnmappableChar = true)]
        internal static extern IntPtr LoadLibrary(String fileName);
    }
}
