/*
 * Sequential interop layouts for clipboard lock, unlock, temp-directory and file-contents
 * messages, each beginning with the common CLIPRDR_HEADER.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal struct CLIPRDR_UNLOCK_CLIPBOARD_DATA
    {
        internal CLIPRDR_HEADER common;
        internal uint clipDataId;
    }
    
    internal struct CLIPRDR_LOCK_CLIPBOARD_DATA
    {
        internal CLIPRDR_HEADER common;
        internal uint clipDataId;
    }
    
    internal struct CLIPRDR_TEMP_DIRECTORY
    {
        internal CLIPRDR_HEADER common;

        /// <summary>
        /// A fixed 520-byte inline buffer, marshalled by value rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 520)]
        internal byte[] szTempDir;
    }
    
    internal struct CLIPRDR_FILE_CONTENTS_REQUEST
    {
        internal CLIPRDR_HEADER common;
        internal uint streamId;
        internal uint listIndex;
        internal uint dwFlags;
        internal uint nPositionLow;
        internal uint nPositionHigh;
        internal uint cbRequested;

        /// <summary>
        /// Marshalled as a single byte rather than the default four-byte bool, which determines
        /// where the following clipDataId sits.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        private bool haveClipDataId;

        internal uint clipDataId;
    }
    
    internal struct CLIPRDR_FILE_CONTENTS_RESPONSE
    {
        internal CLIPRDR_HEADER common;
        internal uint streamId;
        internal uint cbRequested;
        internal IntPtr requestedData;
    }
}
