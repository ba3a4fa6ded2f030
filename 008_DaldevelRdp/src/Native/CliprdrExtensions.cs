/*
 * Converts a native CLIPRDR_FORMAT_LIST into an array of managed CliprdrFormat objects, one per
 * entry in its contiguous formats array.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    internal static class CliprdrExtensions {
        internal static CliprdrFormat[] ToArray(this CLIPRDR_FORMAT_LIST formatList)
        {
            var formats = new CliprdrFormat[formatList.numFormats];

            for (int i = 0; i < formatList.numFormats; i++) {
                // Entries lie back to back, so entry i is at formats plus i times the struct size;
                // for example, with a 16-byte struct, entry 2 starts at offset 32.
                var cliprdrFormat = Marshal.PtrToStructure<CLIPRDR_FORMAT>(IntPtr.Add(formatList.formats, i * Marshal.SizeOf<CLIPRDR_FORMAT>()));
                formats[i] = new CliprdrFormat(cliprdrFormat.formatId);
                // The FormatName setter duplicates the string, so each result owns a copy that
                // does not depend on the native list. A null name stays zero.
                formats[i].FormatName = cliprdrFormat.formatName;
            }

            return formats;
        }
    }
}
