using System;
using System.Collections.Generic;

namespace ValviTia.DynamicDisk.VBLKTYPES
{
    /// <summary>
    /// Private header of a dynamic disk (PRIVHEAD), as BiosDynamicDisk reads it.
    /// </summary>
    public class PrivHead
    {
        public string MagicNumber;
        public int Checksum;
        public short Major;
        public short Minor;
        public long Timestamp;
        public long sequenceNumber;
        public long primaryPrivateHeaderLBA;
        public long secondaryPrivateHeaderLBA;
        public string DiskId;
        public string HostId;
        public string DiskGroupId;
        public string DiskGroupName;
        public int bytesPerBlock;
        public int privateHeaderFlags;
        public short publicRegionSliceNumber;
        public short privateRegionSliceNumber;
        public long publicRegionStart;
        public long publicRegionSize;
        public long privateRegionStart;
        public long privateRegionSize;
        public long primaryTocLba;
        public long secondaryTocLba;
        public int numberOfConfigs;
        public int numberOfLogs;
        public long configSize;
        public long logSize;
        public int diskSignature;
        public Guid diskSetGuid;
        public Guid diskSetGuidDupicate;
    }

    /// <summary>
    /// Table of contents of the private region (TOCBLOCK).
    /// </summary>
    public class TocBlock
    {
        public string MagicNumber;
        public int Checksum;
        public long UpdateSequenceNumber;
        public byte[] Zeros;
        public List<TocRegion> TocRegions;
    }

    public class TocRegion
    {
        public string RegionName;
        public ushort RegionFlags;
        public ulong RegionStartLBA;
        public ulong RegionSizeLBA;
        public ushort Unknwon;
        public ushort CopyNumber;
        public uint Zeros;
    }

    /// <summary>
    /// Header of the LDM database (VMDB).
    /// </summary>
    public class Vmdb
    {
        public string MagicNumber;
        public uint sequenceNumberOfLastVblk;
        public uint sizeOfVblk;
        public uint firstVblkOffset;
        public ushort updateStatus;
        public ushort major;
        public ushort minor;
        public string diskGroupName;
        public string diskGroupGuid;
        public ulong committedSequence;
        public ulong pendingSequence;
        public uint numberofCommittedVolumeBlocks;
        public uint numberOfCommittedComponentBlocks;
        public uint numberOfCommittedPartitionBlocks;
        public uint numberOfCommittedDiskBlocks;
        public uint numberOfCommittedDiskAccessRecords;
        public uint unused1;
        public uint unused2;
        public uint numberOfPendingVolumeBlocks;
        public uint numberOfPendingComponentBlocks;
        public uint numberOfPendingPartitionBlocks;
        public uint numberOfPendingDiskBlocks;
        public uint numberOfPendingDiskAccessRecords;
        public uint unused3;
        public uint unused4;
        public ulong lastAccessTime;
    }

    /// <summary>
    /// Record types of the database, from the type byte of a record's extended header.
    /// </summary>
    public enum VblkTypeEnum
    {
        Component = 0x32,
        Partition = 0x33,
        Disk1 = 0x34,
        DiskGroup1 = 0x35,
        Disk2 = 0x44,
        DiskGroup2 = 0x45,
        Volume = 0x51,
    }

    public class VblkHeader
    {
        public string VlbkMagicNumber;
        public uint SequenceNumber;
        public uint GroupNumber;
        public ushort FragmentNumber;
        public ushort NumberOfFragments;
    }

    public class ExtendedVblk
    {
        public VblkHeader header;
        public ushort updateStatus;
        public byte[] flags;
        public byte[] type;
        public uint length;
    }

    /// <summary>
    /// One database record with its headers; Record is one of the *Vblk classes.
    /// </summary>
    public class VblkRecord
    {
        public VblkHeader Header;
        public ExtendedVblk Extension;
        public object Record;
    }

    public class ComponentVblk
    {
        public ulong objectId;
        public string name;
        public string state;
        public byte[] layout;
        public uint flags;
        public ulong numberOfPartitions;
        public ulong commitTransactionId;
        public ulong volumeId;
        public ulong logsd;
    }

    public class PartitionVblk
    {
        public ulong objectId;
        public string name;
        public uint flags;
        public ulong commitTransactionId;
        public ulong diskOffsetLba;
        public ulong partitionOffsetInColumnLba;
        public ulong sizeLba;
        public ulong componentId;
        public ulong diskId;
    }

    public class Disk1Vblk
    {
        public ulong objectId;
        public string name;
        public string guid;
        public string lastDeviceName;
        public uint flags;
        public ulong commitTransactionId;
    }

    public class Disk2Vblk
    {
        public ulong objectId;
        public string name;
        public Guid guid;
        public Guid diskSetGuid;
        public string lastDeviceName;
        public uint flags;
        public ulong commitTransactionId;
    }

    public class DiskGroup1Vblk
    {
        public ulong objectId;
        public string name;
        public string guid;
        public ulong commitTransactionId;
    }

    public class DiskGroup2Vblk
    {
        public ulong objectId;
        public string name;
        public Guid guid;
        public Guid lastDiskSetGuid;
        public ulong commitTransactionId;
    }

    public class VolumeVblk
    {
        public ulong objectId;
        public string name;
        public string type;
        public string disableDriveLetterAssignment;
        public byte[] state;
        public byte[] readPolicy;
        public ulong volumeNumber;
        public uint flags;
        public ulong numberOfComponents;
        public ulong commitTransactionId;
        public ulong unknownTransactionId;
        public ulong size;
        public byte[] partitionType;
        public Guid guid;
        public ulong id1;
        public ulong id2;
        public ulong columnSizeLba;
        public string mountHint;
    }

    /// <summary>
    /// One volume of the database with the components, partitions and disks that make it up.
    /// </summary>
    public class VblkLayout
    {
        public VolumeVblk Volume;
        public List<ComponentVblk> ComponentList = new List<ComponentVblk>();
        public List<PartitionVblk> PartitionList = new List<PartitionVblk>();
        public List<Disk1Vblk> DiskV1List = new List<Disk1Vblk>();
        public List<Disk2Vblk> DiskV2List = new List<Disk2Vblk>();
    }

    /// <summary>
    /// Reads the variable-width numbers of the database: the given count of bytes, most
    /// significant first.
    /// </summary>
    public static class PropertyReader
    {
        public static ulong ReadVariableProperty(byte[] value, int length)
        {
            ulong result = 0;
            for (int i = 0; i < length && i < value.Length; i++)
            {
                result = (result << 8) | value[i];
            }
            return result;
        }
    }
}
