using System;
using System.Text;

namespace IxlebexVDL.Streams
{
    /// <summary>
    /// The library's byte-order helpers as the dynamic-disk readers call them: those of
    /// DiscUtils.Streams.EndianUtilities, and BytesToString, which reads a span of bytes as
    /// single-byte characters (Latin-1), one character a byte.
    /// </summary>
    public static class EndianUtilities
    {
        public static string BytesToString(byte[] data, int offset, int count)
        {
            return Encoding.GetEncoding("iso-8859-1").GetString(data, offset, count);
        }

        public static byte[] ToByteArray(byte[] buffer, int offset, int length) => DiscUtils.Streams.EndianUtilities.ToByteArray(buffer, offset, length);

        public static short ToInt16BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToInt16BigEndian(buffer, offset);
        public static int ToInt32BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToInt32BigEndian(buffer, offset);
        public static long ToInt64BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToInt64BigEndian(buffer, offset);
        public static ushort ToUInt16BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToUInt16BigEndian(buffer, offset);
        public static uint ToUInt32BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToUInt32BigEndian(buffer, offset);
        public static ulong ToUInt64BigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToUInt64BigEndian(buffer, offset);
        public static uint ToUInt32LittleEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToUInt32LittleEndian(buffer, offset);
        public static ulong ToUInt64LittleEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToUInt64LittleEndian(buffer, offset);
        public static Guid ToGuidBigEndian(byte[] buffer, int offset) => DiscUtils.Streams.EndianUtilities.ToGuidBigEndian(buffer, offset);
    }
}
