/*
 * Native clipboard format entry pairing a numeric format id with a pointer to its name; the
 * constructor leaves the name pointer null.
 */
using System;

namespace Daldevel.Rdp.Native
{
    internal struct CLIPRDR_FORMAT
    {
        internal UInt32 formatId;
        internal IntPtr formatName;

        internal CLIPRDR_FORMAT(UInt32 formatId)
        {
            this.formatId = formatId;
            formatName = IntPtr.Zero;
        }
    }
}
