/*
 * Picks the per-platform path of a native library under a relative libs folder and loads it with
 * that platform's loader, returning its handle.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Daldevel.Recording.Recording;

namespace Daldevel.Recording
{
    internal static class LibraryLoader
    {
        public static nint LoadLibrary(string libraryName)
        {
            // Bitness follows the running process rather than the OS, so a 32-bit process on a
            // 64-bit machine gets the x86 build.
            var bitness = Environment.Is64BitProcess ? "x64" : "x86";

            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                // macOS has a single build, so no bitness folder is used, e.g.
                // libs/macOS/libDaldevelRec.dylib.
                return MacLibraryLoader.LoadLibrary(Path.Combine("libs", "macOS", $"lib{libraryName}.dylib"));
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return LinuxLibraryLoader.LoadLibrary(Path.Combine("libs", "Linux", bitness, $"lib{libraryName}.so"));
            }
            else
            {
                return WindowsLibraryLoader.LoadLibrary(Path.Combine("libs", "Windows", bitness, $"{libraryName}.dll"));
            }
        }
    }
}
