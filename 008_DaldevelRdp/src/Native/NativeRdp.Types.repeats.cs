using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal struct CLIPRDR_FORMAT
    {
        internal uint formatId;
        internal IntPtr formatName;
    }
}
