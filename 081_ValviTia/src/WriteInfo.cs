using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using ValviTia.WMIWin32Classes;
using ValviTia.Utility;
using System.IO;
using System.IO.Compression;
using DiskCloningClasses;

namespace ValviTia
{
    /// <summary>
    /// Writes the disk layout into the INI file, one "DISK_&lt;index&gt;" section per disk, with
    /// each partition stored as a single pipe-separated value.
    /// </summary>
    public class WriteInfo
    {
        /// <summary>
        /// A null diskIndex turns the section name into "DISK_", because concatenating null yields
        /// an empty string.
        /// </summary>
        internal static void WriteDiskInfo(Win32_DiskDrive disk, uint? diskIndex, string diskGuid, Boolean isDynamic)
        {
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Guid", diskGuid);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Caption", disk.Caption);
            // Capability descriptions are joined with "|", so this one value holds several fields,
            // e.g. "Random Access|Supports Writing".
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Capabilities", disk.CapabilityDescriptions != null ? string.Join("|", disk.CapabilityDescriptions) : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Status", disk.Status);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Size", disk.Size != null ? disk.Size.ToString() : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "BytesPerSector", disk.BytesPerSector != null ? disk.BytesPerSector.ToString() : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Description", disk.Description);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "FirmwareRevision", disk.FirmwareRevision);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "InterfaceType", disk.InterfaceType);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "PNPDeviceID", disk.PNPDeviceID);
            // This throws if PNPDeviceID is null, so the disk must report a device ID.
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "IsVirtual", disk.PNPDeviceID.Contains("VIRTUAL_DISK") ? "Yes" : "No");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "MediaType", disk.MediaType);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Model", disk.Model);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "NofPartitions", disk.Partitions != null ? disk.Partitions.ToString() : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "SCSIBus", disk.SCSIBus != null ? disk.SCSIBus.ToString() : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "SerialNumber", disk.SerialNumber);
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "SectorsPerTrack", disk.SectorsPerTrack != null ? disk.SectorsPerTrack.ToString() : "");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Type", disk.IsGPT ? "GPT" : "MBR");
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "IsDynamic", isDynamic ? "Yes" : "No");
        }

        internal static void WritePartitionInfo(Win32_DiskPartition partition, uint? diskIndex)
        {
            // Field order is type (spaces removed), size, block size, block count, starting
            // offset, primary, bootable, boot. Readers split on "|", so the order must not change.
            var wmiPartitionInfo = string.Join("|",
           partition.Type.Replace(" ", ""),
           partition.Size != null ? partition.Size.ToString() : "",
           partition.BlockSize.ToString(),
           partition.NumberOfBlocks.ToString(),
           partition.StartingOffset.ToString(),
           partition.PrimaryPartition.ToString(),
           partition.Bootable.ToString(),
           partition.BootPartition.ToString());

            // Nine empty fields stand in for the volume when there is none, so the volume columns
            // keep the same positions. Joining nine empty strings gives eight "|".
            var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", "" });
            if (partition.volume != null)
            {
                wmiLogiaclVolume = string.Join("|",
                partition.volume.FileSystem,
                partition.volume.DriveType.ToString(),
                partition.volume.FreeSpace.ToString(),
                partition.volume.Capacity.ToString(),
                partition.volume.Label,
                partition.volume.BlockSize.ToString(),
                partition.volume.DriveLetter,
                partition.volume.DeviceID,
                partition.volume.IsWinVolume ? "WIN" : "");
            }

            // Partition fields come first, then volume fields, e.g. 8 + 9 = 17 fields in total.
            wmiPartitionInfo = string.Join("|", wmiPartitionInfo, wmiLogiaclVolume);

            // The key uses the WMI partition Index, so two partitions with the same index
            // overwrite each other.
            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Partition_" + partition.Index, wmiPartitionInfo);
        }

        /// <summary>
        /// Same layout for partitions read from the native API: four partition fields, nine volume
        /// fields, then one trailing field.
        /// </summary>
        internal static void WritePartitionInfo(NativeMethods.PartitionInformation partition, uint? diskIndex)
        {
            string end = "";
            string info = "";

            // The exact runtime type is compared, so a subclass of either type falls through,
            // leaves info empty and writes only the volume and end fields.
            if(partition.GetType()== typeof(NativeMethods.PartitionInformationGPT))
            {
                var gptPartition = (NativeMethods.PartitionInformationGPT)partition;
                info = string.Join("|",
                        gptPartition.PartitionNumber.ToString(),
                        gptPartition.StartingOffset.ToString(),
                        gptPartition.PartitionLength.ToString(),
                        GptPartitionType.GetGptPartitionStyle(gptPartition.PartitionType));
                // Only GPT fills the trailing field, with the attributes. For MBR it stays empty,
                // so both styles still have the same field count.
                end = gptPartition.Attributes.ToString();
            }
            else if (partition.GetType() == typeof(NativeMethods.PartitionInformationMBR))
            {
                var mbrPartition = (NativeMethods.PartitionInformationMBR)partition;
                info = string.Join("|",
                    mbrPartition.PartitionNumber.ToString(),
                    mbrPartition.StartingOffset.ToString(),
                    mbrPartition.PartitionLength.ToString(),
                    ConvertMbrPartitionType(mbrPartition.PartitionType));
            }

            var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", "" });
            if (partition.volume != null)
            {
                wmiLogiaclVolume = string.Join("|",
                partition.volume.FileSystem,
                partition.volume.DriveType.ToString(),
                partition.volume.FreeSpace.ToString(),
                partition.volume.Capacity.ToString(),
                partition.volume.Label,
                partition.volume.BlockSize.ToString(),
                partition.volume.DriveLetter,
                partition.volume.DeviceID,
                partition.volume.IsWinVolume ? "WIN" : "");
            }

            // The trailing field is always appended, so a GPT row ends with its attributes and an
            // MBR row ends with "|".
            info = string.Join("|",
                info, wmiLogiaclVolume, end);

            varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Partition_" + partition.PartitionNumber, info);
        }

        /// <summary>
        /// Logical partitions inside an extended partition go under separate
        /// "ExtendedPartition_&lt;n&gt;" keys. This keeps them from clashing with the "Partition_"
        /// numbering.
        /// </summary>
        internal static void WriteMbrExtendedPartitionInfo(List<NativeMethods.PartitionInformationMBR> extPartitions, uint? diskIndex)
        {
            // An empty list writes nothing at all.
            if (extPartitions.Count == 0)
                return;
            string info = "";
            int extpartitionIndex = 0;

            foreach (var extPartition in extPartitions)
            {
                var mbrPartition = extPartition;
                info = string.Join("|",
                     mbrPartition.PartitionNumber.ToString(),
                     mbrPartition.StartingOffset.ToString(),
                     mbrPartition.PartitionLength.ToString(),
                     ConvertMbrPartitionType(mbrPartition.PartitionType));


                var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", "" });
                if (extPartition.volume != null)
                {
                    wmiLogiaclVolume = string.Join("|",
                    extPartition.volume.FileSystem,
                    extPartition.volume.DriveType.ToString(),
                    extPartition.volume.FreeSpace.ToString(),
                    extPartition.volume.Capacity.ToString(),
                    extPartition.volume.Label,
                    extPartition.volume.BlockSize.ToString(),
                    extPartition.volume.DriveLetter,
                    extPartition.volume.DeviceID,
                    extPartition.volume.IsWinVolume ? "WIN" : "");
                }

                info = string.Join("|",
                info, wmiLogiaclVolume);

                // The key counts from 0 in list order; PartitionNumber is not used.
                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "ExtendedPartition_" + extpartitionIndex, info);
                extpartitionIndex += 1;
            }
        }



        /// <summary>
        /// On a dynamic MBR disk, each volume is written as a numbered partition counting up from
        /// 1, ordered by where it starts on this disk. The raw LDM partitions are listed
        /// separately.
        /// </summary>
        internal static void WriteMbrDynamicPartitionInfo(Win32_DiskDrive disk,List<NativeMethods.PartitionInformationMBR> ldmPartitions, uint? diskIndex, DynamicDisk.BiosDynamicDisk biosDynamicDisk)
        {
            // When the disk has no volumes, even the LDM partitions are not recorded.
            if (disk.volumes.Count == 0)
                return;

            string info = "";
            int partitionIndex = 1;

            // Set the starting offset
            foreach (var logicalVol in disk.volumes)
            {
                // A volume can span several disks. Only the extents on this disk count, and the
                // lowest-offset one gives the start and size.
                var extents = logicalVol.VolumeExtents
                .Where(ext => ext.DiskNumber == diskIndex)
                .OrderBy(ext => ext.StartingOffset)
                .ToList();
                if(extents.Count > 0)
                {
                    logicalVol.StartingOffset = (ulong)extents.FirstOrDefault().StartingOffset;
                    logicalVol.ExtentSize = extents.FirstOrDefault().ExtentLength;
                }
                else
                {
                    // The volume has no extent on this disk. A null offset sorts first in OrderBy
                    // and is written as an empty field.
                    logicalVol.StartingOffset = null;
                }
            }

            // Sorting must come after the offsets are set above, otherwise the order would use
            // stale values.
            foreach (var logicalVol in disk.volumes.OrderBy(v => v.StartingOffset))
            {
                DynamicDisk.DynamicVolume dynamicVolume = null;
                if (biosDynamicDisk.isValid)
                {
                    // The volume is matched by finding the dynamic volume's GUID inside the WMI
                    // DeviceID, compared case-insensitively. A failed match keeps the
                    // Simple/Spanned default.
                    dynamicVolume = biosDynamicDisk.dynamicVolumes.Where(v => logicalVol.DeviceID.ToUpper().Contains(v.guid.ToString().ToUpper())).FirstOrDefault();
                }
                // Length and type are left empty, since a dynamic volume has no partition table
                // entry of its own.
                info = string.Join("|",
                       partitionIndex.ToString(), // partition number
                       logicalVol.StartingOffset.ToString(), // strating offset
                       "", // Length
                       "" // partition type
                       );

                var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", "" });
                var volumeType = !logicalVol.IsSpanned ? "Simple" : "Spanned";
                if (dynamicVolume != null)
                {
                    volumeType = dynamicVolume.volumeType;
                }
                if (logicalVol != null)
                {
                    // Dynamic rows add volume type and extent size after the nine usual volume
                    // fields, giving 4 + 11 fields.
                    wmiLogiaclVolume = string.Join("|",
                    logicalVol.FileSystem,
                    logicalVol.DriveType.ToString(),
                    logicalVol.FreeSpace.ToString(),
                    logicalVol.Capacity.ToString(),
                    logicalVol.Label,
                    logicalVol.BlockSize.ToString(),
                    logicalVol.DriveLetter,
                    logicalVol.DeviceID,
                    logicalVol.IsWinVolume ? "WIN" : "",
                    volumeType,
                    logicalVol.ExtentSize.ToString());
                }

                info = string.Join("|",
                info, wmiLogiaclVolume);
                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Partition_" + partitionIndex, info);
                partitionIndex += 1;
            }

            string ldmEnd = "";
            int ldmPartitionIndex = 0;
            foreach (var partition in ldmPartitions)
            {
                NativeMethods.PartitionInformationMBR mbrPartition = partition;
                ldmEnd = string.Join("|",
                    mbrPartition.PartitionNumber.ToString(),
                    mbrPartition.StartingOffset.ToString(),
                    mbrPartition.PartitionLength.ToString(),
                    ConvertMbrPartitionType(mbrPartition.PartitionType));

                // Raw LDM partitions are keyed from 0 in list order.
                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "LDMPartition_" + ldmPartitionIndex, ldmEnd);
                ldmPartitionIndex += 1;
            }
        }


        /// <summary>
        /// GPT variant: the standard partitions take the numbers from 1 first, and the dynamic
        /// volumes continue the count. For example, 2 standard partitions and 3 volumes give
        /// Partition_1 to Partition_5.
        /// </summary>
        internal static void WriteGptDynamicPartitionInfo(Win32_DiskDrive disk,List<NativeMethods.PartitionInformationGPT> ldmPartitions,List<NativeMethods.PartitionInformationGPT> standardPartitions, uint? diskIndex, DynamicDisk.GptDynamicDisk gptDynamicDisk)
        {
            if (disk.volumes.Count == 0)
                return;
            string info = "";
            int partitionIndex = 1;
            foreach (var partition in standardPartitions.OrderBy(p => p.StartingOffset))
            {
                string partinfo = string.Join("|",
                       partition.PartitionNumber.ToString(),
                       partition.StartingOffset.ToString(),
                       partition.PartitionLength.ToString(),
                       GptPartitionType.GetGptPartitionStyle(partition.PartitionType)
                       );

                // Standard partitions here always get empty volume fields, and no trailing field
                // is added.
                var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", ""});
                partinfo = string.Join("|",
                partinfo, wmiLogiaclVolume);
                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Partition_" + partitionIndex, partinfo);
                partitionIndex += 1;
            }
            // Set the starting offset
            foreach (var logicalVol in disk.volumes)
            {
                var extents = logicalVol.VolumeExtents
                .Where(ext => ext.DiskNumber == diskIndex)
                .OrderBy(ext => ext.StartingOffset)
                .ToList();
                if (extents.Count > 0)
                {
                    logicalVol.StartingOffset = (ulong)extents.FirstOrDefault().StartingOffset;
                    logicalVol.ExtentSize = extents.FirstOrDefault().ExtentLength;
                }
                else
                {
                    logicalVol.StartingOffset = null;
                }
            }
            foreach (var logicalVol in disk.volumes.OrderBy(v => v.StartingOffset) )
            {
               

                DynamicDisk.DynamicVolume dynamicVolume = null;
                if (gptDynamicDisk.isValid)
                {
                    dynamicVolume = gptDynamicDisk.dynamicVolumes.Where(v => logicalVol.DeviceID.ToUpper().Contains(v.guid.ToString().ToUpper())).FirstOrDefault();
                }
                info = string.Join("|",
                       partitionIndex.ToString(), // partition number
                       logicalVol.StartingOffset.ToString(), // strating offset
                       "", // Length
                       "" // partition type
                       );

                var wmiLogiaclVolume = string.Join("|", new string[] { "", "", "", "", "", "", "", "", "" });
                var volumeType = !logicalVol.IsSpanned ? "Simple" : "Spanned";
                if (dynamicVolume != null)
                {
                    volumeType = dynamicVolume.volumeType;
                }
                if (logicalVol != null)
                {
                    wmiLogiaclVolume = string.Join("|",
                    logicalVol.FileSystem,
                    logicalVol.DriveType.ToString(),
                    logicalVol.FreeSpace.ToString(),
                    logicalVol.Capacity.ToString(),
                    logicalVol.Label,
                    logicalVol.BlockSize.ToString(),
                    logicalVol.DriveLetter,
                    logicalVol.DeviceID,
                    logicalVol.IsWinVolume ? "WIN" : "",
                    volumeType,
                    logicalVol.ExtentSize.ToString());
                }

                info = string.Join("|",
                info, wmiLogiaclVolume);
                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "Partition_" + partitionIndex, info);
                partitionIndex += 1;
            }

            string ldmEnd = "";
            int ldmPartitionIndex = 0;
            foreach(var partition in ldmPartitions)
            {
                NativeMethods.PartitionInformationGPT gptPartition = partition;
                ldmEnd = string.Join("|",
                    gptPartition.PartitionNumber.ToString(),
                    gptPartition.StartingOffset.ToString(),
                    gptPartition.PartitionLength.ToString(),
                    GptPartitionType.GetGptPartitionStyle(gptPartition.PartitionType));

                varglobal.ini.IniWriteValue("DISK_" + diskIndex, "LDMPartition_" + ldmPartitionIndex, ldmEnd);
                ldmPartitionIndex += 1;
            }

        }

        /// <summary>
        /// Maps the MBR type byte to a short name. Any other value is written in decimal, e.g. 0x0C
        /// becomes "12".
        /// </summary>
        private static string ConvertMbrPartitionType(byte partitionType)
        {
            switch (partitionType)
            {
                case 0x07:
                    return "IFS";
                // Both extended-partition codes map to the same name.
                case 0x05:
                case 0x0F:
                    return "EXT";
                case 0x42:
                    return "LDM";
                default:
                    return partitionType.ToString();
            }
        }
    }
}
