using System;

namespace VmSetupHelpLib
{
    /// <summary>
    /// Helper operations for manipulating with Byte arrays
    /// </summary>
    public class VmByteArrayHelper
    {
        /// <summary>
        /// Convert array of chars to array of bytes
        /// </summary>
        /// <param name="str">The string to operate</param>
        /// <returns>Array of bytes</returns>
        public static Byte[] GetBytesFromString(String str)
        {
            // Each char is copied as its two in-memory UTF-16 bytes; this is not an encoding
            // conversion. For example, "ab" gives 4 bytes.
            Byte[] bytes = new Byte[str.Length*sizeof(Char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);

            return bytes;
        }

        /// <summary>
        /// Convert array of bytes to array of chars
        /// </summary>
        /// <param name="bytes">The string to operate</param>
        /// <returns>String from array of chars</returns>
        public static String GetStringFromBytes(Byte[] bytes)
        {
            // An odd byte count drops the last byte from the char count, yet BlockCopy still
            // copies the full length, which overflows the destination by one byte.
            Char[] chars = new Char[bytes.Length/sizeof(Char)];
            Buffer.BlockCopy(bytes, 0, chars, 0, bytes.Length);

            return new String(chars);
        }

        /// <summary>
        /// Concatenate two Byte arrays into one
        /// </summary>
        /// <param name="data1">First array</param>
        /// <param name="data2">Second array</param>
        /// <returns>Concatenated array</returns>
        public static Byte[] ConcatArrays(Byte[] data1, Byte[] data2)
        {
            // The result holds data1 first, then data2 starting at offset data1.Length. For
            // example, lengths 3 and 2 give 5 bytes.
            Byte[] result = new Byte[data1.Length + data2.Length];
            data1.CopyTo(result, 0);
            data2.CopyTo(result, data1.Length);
            
            return result;
        }
    }
}
