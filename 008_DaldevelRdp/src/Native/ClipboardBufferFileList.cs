/*
 * A clipboard buffer that also carries a list of file name strings, which starts empty. Its Empty
 * and WithLength hide the base factories and return this type, but CopyFrom or From called through
 * this class still give a plain ClipboardBuffer.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal class ClipboardBufferFileList : ClipboardBuffer
    {
        internal List<string> FileList => fileList;
        
        private readonly List<string> fileList = new List<string>();

        protected ClipboardBufferFileList(System.IntPtr data, uint length, bool copy = false) : base(data, length, copy)
        {
        }
        
        internal static ClipboardBufferFileList Empty()
        {
            return new ClipboardBufferFileList(System.IntPtr.Zero, 0, false);
        }
        
        internal static ClipboardBufferFileList WithLength(uint length)
        {
            return new ClipboardBufferFileList(Marshal.AllocHGlobal((int)length), length) { owner = true };
        }
    }
}
