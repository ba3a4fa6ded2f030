/*
 * Holds one cache record as public fields that callers read and write directly: text, flags, byte
 * arrays, tick counts, a rank and two ObjectList sets. Byte arrays default to
 * EnvironmentInfo.EmptyBytes rather than null.
 */
namespace CloudStorage2
{
    internal sealed class RecordCacheEntry : BaseCertificate
    {
        /// <summary>
        /// MemberwiseClone makes a shallow copy, so the clone shares the byte arrays and both
        /// ObjectList instances with the original.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }
        public string Label = "";
        public string Detail = "";
        public int Flags = 0;
        public byte[] RawBytes = EnvironmentInfo.EmptyBytes;
        public long CreatedTicks = 0L;
        public long ExpiresTicks = 0L;
        public long LastUsedTicks = 0L;
        public long HitCount = 0L;
        public ObjectList PrimarySet = new ObjectList();
        public ObjectList SecondarySet = new ObjectList();
        public bool IsStale = false;
        public int Rank = 0;
        public byte[] Hash = EnvironmentInfo.EmptyBytes;
        public byte[] Salt = EnvironmentInfo.EmptyBytes;
        public RecordCacheEntry()
        {
        }
    }
}
