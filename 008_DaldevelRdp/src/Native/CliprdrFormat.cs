/*
 * Managed clipboard format that holds a format id and its own HGlobal copy of a native name
 * string, which it frees on replacement or Dispose.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal class CliprdrFormat : IDisposable
    {
        internal uint FormatId { get; private set; }
        internal IntPtr FormatName
        {
            get => formatName;
            // Frees the current copy, then stores a Strdup duplicate of the value. The caller's
            // pointer is neither kept nor freed, and assigning zero only frees.
            set
            {
                if (formatName != IntPtr.Zero) {
                    Marshal.FreeHGlobal(formatName);
                    formatName = IntPtr.Zero;
                }
                if (value != IntPtr.Zero) {
                    formatName = value.Strdup();
                }
            }
        }

        private IntPtr formatName = IntPtr.Zero;

        public CliprdrFormat(uint formatId)
        {
            FormatId = formatId;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Assigning zero through the setter frees the owned name copy; repeating it does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            FormatName = IntPtr.Zero;
        }
    }
}
