using System;
using System.IO;

namespace Daldevel.Recording
{
    /// <summary>
    /// Parses the 24-byte pcap global header and accepts only version 2.4 files carrying the
    /// standard magic number.
    /// </summary>
    internal class PcapHeader
    {
        private const uint MAGIC_NUMBER = 0xA1B2C3D4;
        private const ushort MAJOR_VERSION = 2;
        private const ushort MINOR_VERSION = 4;

        private uint magicNumber;
        private ushort majorVersion;
        private ushort minorVersion;

        public PcapHeader()
        {
        }

        /// <summary>
        /// BinaryReader reads little-endian, so a header written in the other byte order reads back
        /// as a different magic number and is rejected.
        /// </summary>
        public bool IsValid => this.magicNumber == MAGIC_NUMBER &&
            this.majorVersion == MAJOR_VERSION &&
            this.minorVersion == MINOR_VERSION;

        public uint Type { get; private set; }

        public static PcapHeader FromBytes(byte[] source)
        {
            var pcapHeader = new PcapHeader();

            using (var stream = new MemoryStream(source))
            using (var reader = new BinaryReader(stream))
            {
                pcapHeader.magicNumber = reader.ReadUInt32();
                pcapHeader.majorVersion = reader.ReadUInt16();
                pcapHeader.minorVersion = reader.ReadUInt16();
                // Skips the timezone, timestamp-accuracy and snapshot-length fields so that Type
                // reads the link-type field at offset 20.
                reader.ReadBytes(12);
                pcapHeader.Type = reader.ReadUInt32();
            }

            return pcapHeader;
        }
    }
}
