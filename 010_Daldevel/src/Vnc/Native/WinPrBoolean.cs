/*
 * Shares a boolean marshalling setting.
 */
using System.Runtime.InteropServices;

namespace Daldevel.Vnc.Native
{
    static class WinPrBoolean
    {
        /// <summary>
        /// U1 marshals bool as a single byte.
        /// </summary>
        internal const UnmanagedType BooleanType = UnmanagedType.U1;
    }
}
