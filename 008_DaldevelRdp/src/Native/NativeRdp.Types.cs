/*
 * Native return codes and interop structs for the clipboard channel and for bitmap headers;
 * structs without StructLayout still marshal their fields in declared order, because C# structs
 * default to sequential layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Daldevel.Rdp.Native
{
    /// <summary>
    /// These are the raw uint codes that native functions return; Cliprdr casts them directly, so
    /// codes outside 0 to 20 still convert but have no name.
    /// </summary>
    public enum ChannelError : uint
    {
        Ok = 0,
        AlreadyInitialized = 1,
        NotInitialized = 2,
        AlreadyConnected = 3,
        NotConnected = 4,
        TooManyChannels = 5,
        BadChannel = 6,
        BadChannelHandle = 7,
        NoBuffer = 8,
        BadInitHandle = 9,
        NotOpen = 10,
        BadProc = 11,
        NoMemory = 12,
        UnknownChannelName = 13,
        AlreadyOpen = 14,
        NotInVirtualChannelEntry = 15,
        NullData = 16,
        ZeroLength = 17,
        InvalidInstance = 18,
        UnsupportedVersion = 19,
        InitializationError = 20,
    }

    /// <summary>
    /// Pack = 2 removes the padding after bfType, giving 14 bytes: 2 + 4 + 2 + 2 + 4.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct BITMAPFILEHEADER
    {
        public ushort bfType;
        public uint bfSize;
        public ushort bfReserved1;
        public ushort bfReserved2;
        public uint bfOffBits;
    }

    /// <summary>
    /// The fields add up to 40 bytes with no padding under Pack = 2.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct BITMAPINFOHEADER
    {
        public uint biSize;
        public int biWidth;
        public int biHeight;
        public ushort biPlanes;
        public ushort biBitCount;
        public uint biCompression;
        public uint biSizeImage;
        public int biXPelsPerMeter;
        public int biYPelsPerMeter;
        public uint biClrUsed;
        public uint biClrImportant;
    }

    /// <summary>
    /// 8 bytes in total: a 2-byte type, 2-byte flags and a 4-byte data length; every message struct
    /// in these files starts with it.
    /// </summary>
    internal struct CLIPRDR_HEADER
    {
        internal short msgType;
        internal short msgFlags;
        internal uint dataLen;
    }

    internal struct CLIPRDR_FORMAT_LIST
    {
        internal CLIPRDR_HEADER common;
        internal uint numFormats;
        /// <summary>
        /// Points to numFormats consecutive CLIPRDR_FORMAT structs, laid out as SendFormatList
        /// builds them.
        /// </summary>
        internal IntPtr formats;
    }

    internal struct CLIPRDR_FORMAT_LIST_RESPONSE
    {
        internal CLIPRDR_HEADER common;
    }

    internal struct CLIPRDR_FORMAT_DATA_REQUEST
    {
        internal CLIPRDR_HEADER common;
        internal uint requestedFormatId;
    }

    internal struct CLIPRDR_FORMAT_DATA_RESPONSE
    {
        internal CLIPRDR_HEADER common;
        internal IntPtr requestedFormatData;
    }

    internal struct CLIPRDR_CAPABILITIES
    {
        internal CLIPRDR_HEADER common;
        internal uint cCapabilitiesSets;
        /// <summary>
        /// Points to a packed run of variable-length sets, which OnServerCapabilities walks by
        /// their length fields.
        /// </summary>
        internal IntPtr capabilitySets;
    }

    internal struct CLIPRDR_CAPABILITY_SET
    {
        internal short capabilitySetType;
        internal short capabilitySetLength;
    }

    internal struct CLIPRDR_GENERAL_CAPABILITY_SET
    {
        internal short capabilitySetType;
        internal short capabilitySetLength;
        internal uint version;
        internal uint generalFlags;
    }

    internal struct CLIPRDR_MONITOR_READY
    {
        internal CLIPRDR_HEADER common;
    }
    
    internal struct CLIPRDR_FILEDESCRIPTOR
    {
        internal uint flags;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 32)]
        internal byte[] reserved1;

        internal uint fileAttributes;

        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 16)]
        internal byte[] reserved2;

        internal ulong lastWriteTime;
        internal uint fileSizeHigh;
        internal uint fileSizeLow;

        /// <summary>
        /// The file name buffer is sized 260 * 2 = 520 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.U1, SizeConst = 260 * 2)]
        internal byte[] fileName;
    }
}
