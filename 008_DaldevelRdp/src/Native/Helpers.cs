using System;
using System.Runtime.InteropServices;
using Foundation;

namespace Daldevel.Rdp.Native
{
    internal static class Constants
    {
        internal const short CB_RESPONSE_FAIL = 0x0002;
        internal const uint FILECONTENTS_SIZE = 0x00000001;
        internal const uint FILECONTENTS_RANGE = 0x00000002;
    }

    internal enum CB_MSG_TYPE : short
    {
        CB_MSG_TYPE_FILECONTENTS_REQUEST = 0x0008,
    }

    /// <summary>
    /// A time as 100-nanosecond intervals since 1601 (UTC), split in two 32-bit halves.
    /// </summary>
    internal struct FILETIME
    {
        internal uint dwLowDateTime;
        internal uint dwHighDateTime;
    }

    internal static class Utilities
    {
        internal static uint HighDWORD(this ulong value)
        {
            return (uint)(value >> 32);
        }

        internal static uint LowDWORD(this ulong value)
        {
            return (uint)(value & 0xFFFFFFFF);
        }

        internal static ulong MakeULONG(uint low, uint high)
        {
            return ((ulong)high << 32) | low;
        }
    }
}

namespace Daldevel.Rdp.Native.Helpers
{
    internal enum MessageType : short
    {
        CB_FILECONTENTS_RESPONSE = 0x0009,
    }

    [Flags]
    internal enum FileDescriptorFlags : uint
    {
        Attributes = 0x00000004,
        LastWriteTime = 0x00000020,
        FileSize = 0x00000040,
        ShowProgressUI = 0x00004000,
    }

    [Flags]
    internal enum FileDescriptorAttributes : uint
    {
        Directory = 0x00000010,
        Normal = 0x00000080,
    }

    [Flags]
    internal enum FileContentsRequestFlags : uint
    {
        SIZE = 0x00000001,
        RANGE = 0x00000002,
    }

    internal enum BITMAPCOMPRESSION : uint
    {
        BITFIELDS = 0x0003,
        ALPHABITFIELDS = 0x0006,
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RGBQUAD
    {
        internal byte rgbBlue;
        internal byte rgbGreen;
        internal byte rgbRed;
        internal byte rgbReserved;
    }

    internal static class HelperExtensions
    {
        internal static FILETIME ToFILETIME(this NSDate date)
        {
            var time = (ulong)((DateTime)date).ToFileTimeUtc();
            return new FILETIME { dwLowDateTime = time.LowDWORD(), dwHighDateTime = time.HighDWORD() };
        }

        internal static NSDate ToNSDate(this FILETIME time)
        {
            return (NSDate)DateTime.FromFileTimeUtc((long)Utilities.MakeULONG(time.dwLowDateTime, time.dwHighDateTime));
        }

        /// <summary>
        /// A name that stays one entry of its folder: not empty, not "." or "..", with no path
        /// separator or character that file names cannot hold.
        /// </summary>
        internal static bool IsValidFileNameComponent(this string name)
        {
            return !string.IsNullOrEmpty(name) && name != "." && name != ".."
                && name.IndexOfAny(new[] { '/', '\\' }) < 0 && name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
        }

        internal static ChannelError ToChannelError(this uint rc)
        {
            return (ChannelError)rc;
        }
    }
}
