/*
 * Keeps one shared unmanaged marshaling kind for interop declarations.
 */
using System.Runtime.InteropServices;

namespace Daldevel.Vnc.Native
{
    internal static class NativeBoolean
    {
        /// <summary>
        /// U1 marshals a value as one unsigned byte.
        /// </summary>
        internal const UnmanagedType BooleanType = UnmanagedType.U1;
    }
}
