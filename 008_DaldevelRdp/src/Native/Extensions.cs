/*
 * Pointer and string helpers used by the interop code: raw copies, C-string duplication, NUL
 * trimming, integer parsing and copying a native array into a managed one.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    public static class Extensions
    {

        /// <summary>
        /// Buffer.MemoryCopy throws ArgumentOutOfRangeException when bytesToCopy is larger than
        /// destSize.
        /// </summary>
        public static unsafe void CopyTo(this IntPtr ptr, IntPtr dest, long destSize, long bytesToCopy)
        {
            Buffer.MemoryCopy(ptr.ToPointer(), dest.ToPointer(), destSize, bytesToCopy);
        }

        /// <summary>
        /// Trims the string, then parses only the leading run of digits, allowing a minus sign as
        /// the first character. For example, " 42abc" gives 42 and "-7x" gives -7. Input such as
        /// "abc" or "-" leaves nothing parsable, and int.Parse throws FormatException.
        /// </summary>
        internal static int Atoi(this string s)
        {
            return int.Parse(new string(s.Trim().TakeWhile((c, i) => char.IsDigit(c) || (i == 0 && c == '-')).ToArray()));
        }

        /// <summary>
        /// Counts bytes up to the zero terminator and adds one so the terminator is copied too. For
        /// example, "ab" allocates and copies 3 bytes. The copy comes from AllocHGlobal and is
        /// freed with FreeHGlobal.
        /// </summary>
        internal unsafe static IntPtr Strdup(this IntPtr ptr)
        {
            if (ptr == IntPtr.Zero)
            {
                throw new ArgumentNullException(nameof(ptr));
            }

            var len = 0;
            byte* str= (byte*)ptr.ToPointer();
            for (; *(str + len) != 0; len++) { }
            ++len;

            var dup = Marshal.AllocHGlobal(len);
            ptr.CopyTo(dup, len, len);

            return dup;
        }

        /// <summary>
        /// Cuts the string at its first NUL character; with no NUL, the input is returned
        /// unchanged.
        /// </summary>
        internal static string TrimFromZero(this string input)
        {
            var idx = input.IndexOf('\0');
            if (idx < 0)
                return input;
            
            return input.Substring(0, idx);
        }

        /// <summary>
        /// Views count elements of T at ptr as a span and copies them into a new managed array. A
        /// negative count makes the Span constructor throw.
        /// </summary>
        internal static T[] ToArray<T>(this IntPtr ptr, int count)
        {
            unsafe {
                Span<T> span = new Span<T>(ptr.ToPointer(), count);
                return span.ToArray();
            }
        }
    }
}
