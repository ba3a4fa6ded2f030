/*
 * A clipboard buffer that also carries a list of PasteboardFileContentsRequest items, which starts
 * empty and is exposed as the same mutable list. Empty wraps no memory, and WithLength allocates
 * length bytes and marks the buffer as owner so that Dispose frees them.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal class ClipboardBufferFileRequestList : ClipboardBuffer
    {
        internal List<PasteboardFileContentsRequest> RequestList => requestList;

        private readonly List<PasteboardFileContentsRequest> requestList = new List<PasteboardFileContentsRequest>();

        protected ClipboardBufferFileRequestList(System.IntPtr data, uint length, bool copy = false) : base(data,
            length, copy)
        {
        }

        internal static ClipboardBufferFileRequestList Empty()
        {
            return new ClipboardBufferFileRequestList(System.IntPtr.Zero, 0, false);
        }

        internal static ClipboardBufferFileRequestList WithLength(uint length)
        {
            return new ClipboardBufferFileRequestList(Marshal.AllocHGlobal((int)length), length) { owner = true };
        }
    }
}
