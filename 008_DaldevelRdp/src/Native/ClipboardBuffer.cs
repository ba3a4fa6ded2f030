/*
 * Wraps a block of unmanaged memory and its byte length for clipboard data, and records whether
 * this object owns that block. The static factories choose the mode: CopyFrom and WithLength
 * allocate with AllocHGlobal and own the result, while From and Empty only hold the pointer they
 * are given. Dispose frees only owned memory, so with a buffer made by From the caller must keep
 * the source alive and free it.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal class ClipboardBuffer : IDisposable
    {    
        internal bool HasData => Length > 0 && Handle != IntPtr.Zero;

        public IntPtr Handle => handle;

        public uint Length => length;
        
        private IntPtr handle = IntPtr.Zero;
        
        private uint length;
        /// <summary>
        /// Decides whether Dispose frees the handle; it is set by the constructor, or in WithLength
        /// after construction.
        /// </summary>
        protected bool owner;

        protected ClipboardBuffer(IntPtr data, uint length, bool copy = false)
        {
            owner = copy;
            this.length = length;

            if (owner)
            {
                handle = Marshal.AllocHGlobal((int)this.length);
                Extensions.CopyTo(data, handle, length, length);
            }
            else
                handle = data;
        }

        #region Factory methods

        internal static ClipboardBuffer CopyFrom(IntPtr data, uint length)
        {
            return new ClipboardBuffer(data, length, true);
        }
        
        internal static ClipboardBuffer Empty()
        {
            return new ClipboardBuffer(IntPtr.Zero, 0, false);
        }
        
        internal static ClipboardBuffer From(IntPtr data, uint length)
        {
            return new ClipboardBuffer(data, length, false);
        }
        
        internal static ClipboardBuffer WithLength(uint length)
        {
            return new ClipboardBuffer(Marshal.AllocHGlobal((int)length), length) { owner = true };
        }

        #endregion

        public void Dispose()
        {
            if (Handle != IntPtr.Zero && owner)
            {
                Marshal.FreeHGlobal(Handle);
                handle = IntPtr.Zero;
            }

        }
    }
}
