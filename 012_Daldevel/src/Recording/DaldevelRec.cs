/*
 * Platform-invoke bindings to the native DaldevelRec library using the cdecl convention.
 * Initialize returns a context handle for an output file, Encode takes that context with a source
 * buffer, a region and a frame time, and Uninitialize releases the context.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Recording
{
    internal static class DaldevelRec
    {
        const string LibName = "DaldevelRec";

        /// <summary>
        /// Runs before the first use of any import below and loads the native library from the path
        /// LibraryLoader chooses; the returned handle is not kept.
        /// </summary>
        static DaldevelRec()
        {
            // There are several ways of doing this, we went for the manual way.
            // See: https://docs.microsoft.com/en-us/nuget/guides/native-packages
            LibraryLoader.LoadLibrary(LibName);
        }


        [DllImport(LibName, EntryPoint = "DaldevelRec_Encode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Encode(nint context, nint srcData, UInt16 x, UInt16 y, UInt16 w, UInt16 h, UInt32 frameTime);


        [DllImport(LibName, EntryPoint = "DaldevelRec_Initialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern nint Initialize(string outputFilename, int recorderType, UInt16 width, UInt16 height, UInt32 frameRate);

        [DllImport(LibName, EntryPoint = "DaldevelRec_Uninitialize", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Uninitialize(nint context);
    }
}
