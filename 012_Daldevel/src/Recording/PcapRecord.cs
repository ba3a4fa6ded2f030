/*
 * Parses the 16-byte header that precedes each pcap record.
 */
using System.IO;

namespace Daldevel.Recording
{
    internal class PcapRecord
    {
        private PcapRecord()
        {
        }

        public uint ActualSize { get; private set; }

        public uint SentSize { get; private set; }

        public uint Timestamp { get; private set; }

        public static PcapRecord FromBytes(byte[] source)
        {
            var record = new PcapRecord();

            using (var stream = new MemoryStream(source))
            using (var reader = new BinaryReader(stream))
            {
                var epoch = reader.ReadUInt32();
                // Only whole seconds are kept; the microseconds field that follows is skipped.
                record.Timestamp = epoch;
                reader.ReadBytes(4);
                // SentSize is the number of bytes stored in the file for this record and
                // ActualSize the original length; PcapStream treats any difference between them as
                // a gzip-compressed payload.
                record.SentSize = reader.ReadUInt32();
                record.ActualSize = reader.ReadUInt32();
            }

            return record;
        }
    }
}
