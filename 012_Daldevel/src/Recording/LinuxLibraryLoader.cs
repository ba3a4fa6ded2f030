/*
 * Loads a shared library through dlopen, resolving all symbols immediately and making them visible
 * to libraries loaded later; the result is zero when loading fails.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Recording
{
    internal static class LinuxLibraryLoader
    {
        const int RTLD_NOW = 0x002;
        const int RTLD_GLOBAL = 0x100;

        [DllImport("libdl.so.2")]
        internal static extern nint dlopen(String filename, int flags);

        internal static nint LoadLibrary(string fileName)
        {
            return dlopen(fileName, RTLD_NOW | RTLD_GLOBAL);
        }
    }
}
