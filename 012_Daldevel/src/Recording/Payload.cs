/*
 * Holds one record's timestamp and bytes; the parameterless constructor builds the sentinel,
 * invalid and empty, that PcapStream returns at end of file or on any read failure.
 */
namespace Daldevel.Recording
{
    internal class Payload
    {
        public Payload()
        {
            this.Timestamp = uint.MaxValue;
            this.Bytes = new byte[0];
        }

        public Payload(uint timestamp, byte[] payload)
        {
            this.Timestamp = timestamp;
            this.Bytes = payload;
        }

        public byte[] Bytes { get; private set; }
        public bool IsEmpty => this.Bytes.Length == 0;
        public bool IsValid => this.Timestamp != uint.MaxValue;
        public uint Timestamp { get; private set; }
    }
}
