namespace ValviTia.WMIStorageApi
{
    /// <summary>
    /// MbrType of MSFT_Partition.
    /// </summary>
    public enum MbrType : ushort
    {
        FAT12 = 1,
        FAT16 = 4,
        Extended = 5,
        Huge = 6,
        IFS = 7,
        FAT32 = 12,
    }

    /// <summary>
    /// PartitionStyle of MSFT_Disk (and of its Initialize method).
    /// </summary>
    public enum PartitionStyle : ushort
    {
        Unknown = 0,
        MBR = 1,
        GPT = 2,
    }
}
