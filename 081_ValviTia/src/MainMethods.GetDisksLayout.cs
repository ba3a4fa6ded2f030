/*
 * Builds an inventory of physical disks, their partitions and the volumes on them, and records it
 * through ini writes and WriteInfo calls. Volumes and disks come from WMI and are filtered by
 * drive type, interface type and PNP device ID. Then, for each disk in index order, the partition
 * table is read through a device handle. GPT or MBR style decides the signature format, how
 * dynamic disks are detected and which WriteInfo routine writes the partitions. Volumes are tied
 * to partitions when a volume's disk extent starts at a partition's starting offset, and global
 * status fields are set once every disk has been processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValviTia.WMIWin32Classes;
using static DiskCloningClasses.NativeMethods;
using DiskCloningClasses;
using Microsoft.Win32.SafeHandles;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// ExcludeUSB drops disks with a USB or 1394 interface and also drops removable-type
        /// volumes, and its value is recorded in the ini. ExcludeVirtual only drops disks whose PNP
        /// device ID contains VIRTUAL_DISK.
        /// </summary>
        internal static void GetDisksLayout(bool ExcludeUSB, bool ExcludeVirtual)
        {
            // GPT partition type GUIDs for the LDM metadata and LDM data partitions; a GPT entry
            // with either type marks the disk as a dynamic-disk candidate.
            Guid LDM_METADATA = new Guid("5808C8AA-7E8F-42E0-85D2-E1E90434CFB3");
            Guid LDM_DATA = new Guid("AF9B60A0-1431-4F62-BC68-3311714A69AD");

            Utilities.log("Getting volume collection...");
            List<Win32_Volume> volumes_collection = WMIWin32Classes.WMIWin32Functions.GetVolumeCollection("Win32_Volume", Utility.varglobal.mainScope);
            Utilities.log("Volumes gathered successfully.");
            Utilities.log("Getting disk collection...");
            List<Win32_DiskDrive> disks_collection = WMIWin32Classes.WMIWin32Functions.GetDiskCollection("Win32_DiskDrive", Utility.varglobal.mainScope);
            Utilities.log("Disks gathered successfully.");

            string windowsPath = Environment.GetEnvironmentVariable("SystemRoot");
            // With SystemRoot "C:\Windows" the root is "C:\", trimmed to "C:", which matches the
            // DriveLetter format of the volume holding Windows.
            string systemVolLetter = Path.GetPathRoot(windowsPath).TrimEnd('\\');

            Utilities.log("Excluding CD-ROM disk devices...");
            // CD-ROM volumes are removed whatever flags are passed.
            volumes_collection = volumes_collection.Where(v => v.DriveType != (int)NativeMethods.DriveTypes.DRIVE_CDROM).ToList(); //exclude CD-ROM drives

            if (ExcludeUSB)
            {
                Utilities.log("Excluding USB disk devices...");
                disks_collection = disks_collection.Where(d => d.InterfaceType != "USB" && d.InterfaceType != "1394").ToList(); //exclude disks with USB or 1394 interface

                Utilities.log("Excluding USB devices volumes...");
                volumes_collection = volumes_collection.Where(v => v.DriveType != (int)NativeMethods.DriveTypes.DRIVE_REMOVABLE).ToList(); //exclude removable devices
            }

            if (ExcludeVirtual)
            {
                Utilities.log("Excluding virtual disks...");
                disks_collection = disks_collection.Where(d => !d.PNPDeviceID.Contains("VIRTUAL_DISK")).ToList(); //exclude virtual disks
            }

            // write info on disks_number acquires
            Utility.varglobal.ini.IniWriteValue("DISKS", "Count", disks_collection.Count.ToString());
            // Count is written after filtering, so it equals the number of disk sections this loop
            // produces.
            Utility.varglobal.ini.IniWriteValue("DISKS", "ExcludeUSB", ExcludeUSB.ToString());

            Utilities.log("Disk layout will be parsed for each disk device.");
            // Sorting by Index makes disk sections come out in disk-number order, whatever order
            // WMI returned them in.
            foreach (Win32_DiskDrive disk in disks_collection.OrderBy(d => d.Index))
            {
                uint? diskIndex = disk.Index;

                SafeFileHandle shandle = Win32Wrapper.OpenSharedHandle(disk.DeviceID);

                Utilities.log("Getting disk layout for Disk " + diskIndex);
                DiskLayout diskLayout = Win32Wrapper.GetDriveLayout(shandle);
                Utilities.log("Disk layout got successfully.");
                // The handle is only needed for the layout read and is closed before any volume
                // handles are opened.
                shandle.Close();

                // An unreadable layout still gets a disk entry, with an empty signature and
                // non-dynamic, but no partitions or volumes are written for it.
                if (diskLayout == null)
                {
                    WriteInfo.WriteDiskInfo(disk, diskIndex, "", false);
                    continue;
                }

                bool gpt = diskLayout.DiskPartitionStyle == PARTITION_STYLE.PARTITION_STYLE_GPT;
                List<Win32_DiskPartition> partitions_collection = WMIWin32Functions.GetPartitionsByRELPATH(disk.__RELPATH, Utility.varglobal.mainScope);
                string diskSignature = "";

                if (gpt)
                {
                    Utilities.log("GPT Disk detected.");
                    diskLayout = (DiskLayoutGPT)diskLayout;

                    disk.IsGPT = true;

                    // For GPT the signature is the disk GUID in its standard string form.
                    diskSignature = ((DiskLayoutGPT)diskLayout).DiskId.ToString();

                    //Check if the disk is Dynamic
                    if (((DiskLayoutGPT)diskLayout).Partitions.Where(p => p.PartitionType == LDM_METADATA || p.PartitionType == LDM_DATA).Count() > 0)
                    {
                        Utilities.log("Dynamic Disk detected.");
                        // The LDM metadata partition's starting offset is passed to
                        // GptDynamicDisk; when only an LDM data partition exists, FirstOrDefault
                        // gives null here and the disk is not flagged dynamic.
                        PartitionInformationGPT firstEntryPartition = ((DiskLayoutGPT)diskLayout).Partitions.Where(p => p.PartitionType == LDM_METADATA).FirstOrDefault();
                        if (firstEntryPartition != null)
                        {
                            diskLayout.IsDynamic = true;
                            ((DiskLayoutGPT)diskLayout).gptDynamicDisk = new DynamicDisk.GptDynamicDisk(disk.Index.Value, firstEntryPartition.StartingOffset);
                        }
                        else
                        {
                            Utilities.log("LDM metadata partition not found; disk will be treated as basic.");
                        }
                    }
                }
                else
                {
                    Utilities.log("MBR Disk detected.");
                    // For MBR the signature is uppercase hex with no padding, for example
                    // 305419896 becomes "12345678".
                    diskSignature = ((DiskLayoutMBR)diskLayout).Signature.ToString("X");

                    //Check if the disk is Dynamic
                    if (((DiskLayoutMBR)diskLayout).Partitions.Where(p => p.PartitionType == 0x42).Count() > 0)
                    {
                        Utilities.log("Dynamic Disk detected.");
                        diskLayout.IsDynamic = true;
                        ((DiskLayoutMBR)diskLayout).biosDynamicDisk = new DynamicDisk.BiosDynamicDisk(disk.Index.Value);
                    }
                }

                //Write Disk Info
                WriteInfo.WriteDiskInfo(disk, diskIndex, diskSignature, diskLayout.IsDynamic);

                // Every remaining volume is reopened and its extents are queried again for each
                // disk. A volume spanning several disks is therefore linked to each of them
                // through the extents that carry that disk's number.
                foreach (Win32_Volume volume in volumes_collection)
                {
                    // Sets the same flag on every pass; the match needs the exact "C:" form
                    // produced above.
                    if (volume.DriveLetter == systemVolLetter)
                    {
                        volume.IsWinVolume = true;
                    }

                    string volumeid = volume.DeviceID.TrimEnd('\\');
                    using (SafeFileHandle volumeHandle = Win32Wrapper.OpenVolumeSharedHandle(volumeid))
                    {
                        // A volume that cannot be opened is skipped only for this disk; the using
                        // block still disposes the handle on continue.
                        if (volumeHandle.IsInvalid)
                        {
                            Exception exp = Win32Wrapper.GetIOExceptionForLastError();
                            Utilities.log("Error in opening handle for volume: " + volumeid);
                            Utilities.log("ErrorMessage: " + (exp != null ? exp.Message : ""));
                            Utilities.log("Volume will be skipped.");
                            continue;
                        }

                        Utilities.log("Getting volume disk extents for volume " + volumeid);
                        var volumeExtents = Win32Wrapper.GetDiskExtents(volumeHandle); //requires administrator privileges
                        // A failed extent query skips the volume without logging.
                        if (volumeExtents == null)
                        {
                            continue;
                        }

                        Utilities.log("Volume disk extents got successfully.");

                        volumeHandle.Close();

                        volume.VolumeExtents = new DiskExtent[volumeExtents.Count()];
                        volume.VolumeExtents = volumeExtents;

                        // Only extents on the current disk are kept. If diskIndex is null the
                        // comparison is false for every extent, so nothing is linked.
                        List<DiskExtent> diskspecificExtents = volumeExtents.Where(ex => ex.DiskNumber == diskIndex).ToList();
                        foreach (DiskExtent currDisk_singleVolExtent in diskspecificExtents)
                        {
                            // The volume is added once per matching extent, so two extents of one
                            // volume on the same disk add it twice.
                            disk.volumes.Add(volume);

                            if (gpt)
                            {
                                // Linking needs an exact starting-offset match, and only the first
                                // partition with that offset gets the volume. An extent that
                                // starts inside a partition links no partition.
                                if (((DiskLayoutGPT)diskLayout).Partitions.Where(part => part.StartingOffset == currDisk_singleVolExtent.StartingOffset).Count() > 0)
                                {
                                    (((DiskLayoutGPT)diskLayout).Partitions.Where(part => part.StartingOffset == currDisk_singleVolExtent.StartingOffset).FirstOrDefault()).volume = volume;
                                }

                            }
                            else
                            {
                                if (((DiskLayoutMBR)diskLayout).Partitions.Where(part => part.StartingOffset == currDisk_singleVolExtent.StartingOffset).Count() > 0)
                                {
                                    (((DiskLayoutMBR)diskLayout).Partitions.Where(part => part.StartingOffset == currDisk_singleVolExtent.StartingOffset).FirstOrDefault()).volume = volume;

                                }
                            }
                        }

                    }

                }

                if (gpt)
                {
                    //Check if the disk is Dynamic
                    if (diskLayout.IsDynamic)
                    {
                        // LDM data partitions are written apart from every other entry, including
                        // the LDM metadata partition, together with the GptDynamicDisk built from
                        // the metadata offset.
                        List<PartitionInformationGPT> dynamicPartitionList = ((DiskLayoutGPT)diskLayout).Partitions.Where(p => p.PartitionType == LDM_DATA).ToList();
                        List<PartitionInformationGPT> otherPartitionList = ((DiskLayoutGPT)diskLayout).Partitions.Except(dynamicPartitionList).ToList();
                        WriteInfo.WriteGptDynamicPartitionInfo(disk, dynamicPartitionList, otherPartitionList, diskIndex, ((DiskLayoutGPT)diskLayout).gptDynamicDisk);
                    }
                    else
                    {
                        foreach (PartitionInformationGPT partition in ((DiskLayoutGPT)diskLayout).Partitions)
                        {
                            WriteInfo.WritePartitionInfo(partition, diskIndex);
                        }
                    }

                }
                else
                {
                    // Built before the branch but used only when the disk is dynamic.
                    List<PartitionInformationMBR> dynamicPartitionList = ((DiskLayoutMBR)diskLayout).Partitions.Where(p => p.PartitionType == 0x42).ToList(); // 66 -> 0x42
                    if (diskLayout.IsDynamic)
                    {
                        WriteInfo.WriteMbrDynamicPartitionInfo(disk, dynamicPartitionList, diskIndex, ((DiskLayoutMBR)diskLayout).biosDynamicDisk);
                    }
                    else
                    {
                        // Types 5 and 0x0F are extended-partition containers and 0x42 is LDM. All
                        // three are left out here, so only ordinary partitions are written one by
                        // one.
                        foreach (PartitionInformationMBR partition in ((DiskLayoutMBR)diskLayout).Partitions.Where(p => p.PartitionType != 5 && p.PartitionType != 0x0F && p.PartitionType != 0x42)) // if !dynamic
                        {
                            WriteInfo.WritePartitionInfo(partition, diskIndex);
                        }

                        // The extended containers are passed together to a separate writer after
                        // the ordinary partitions.
                        List<PartitionInformationMBR> extendedPartitions = ((DiskLayoutMBR)diskLayout).Partitions.Where(p => p.PartitionType == 5 || p.PartitionType == 0x0F).ToList();
                        WriteInfo.WriteMbrExtendedPartitionInfo(extendedPartitions, diskIndex);
                    }
                }
                Utilities.log("Disks, partitions and volumes parsed successfully.");
            }

            // Reached only after every disk has been processed without an exception escaping.
            Utility.varglobal.status = "F";
            Utility.varglobal.Risultato = "O";
        }
    }
}
