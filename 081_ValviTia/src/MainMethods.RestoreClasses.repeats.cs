using System;
using ValviTia.CBT;

namespace ValviTia
{
    public partial class MainMethods
    {
        class IBRestoreProcess
        {
            public DateTime BackupDate { get; set; }
            public String DiskId { get; set; }
            public int DiskIndex { get; set; }
            public String BackupType { get; set; }

            public int PartitionCount { get; set; }
            public IBPartition[] Partitions { get; set; }
        }

        class IBPartition
        {
            public bool CbtEnabled { get; set; }
            public long FirstSector { get; set; }
            public long LasttSector { get; set; }
            public long SectorCount { get; set; }
            public long Size { get; set; }
            public CBT_STATUS CbtStatus { get; set; }
            public string BitmapName { get; set; }
        }
    }
}
