// Stand-in for WMI (see Repository.cs): the disk classes of root\cimv2 on this machine, read from the disk devices
// of stubs/DiskDevices (image files in the folder named by DISK_DEVICES): Win32_DiskDrive, Win32_DiskPartition,
// Win32_Volume and the association Win32_DiskDriveToDiskPartition, as the devices stand when the repository opens;
// only where the device folder exists and the repository file declares none of these classes itself.
using System.Collections.Generic;
using System.Linq;
using DiskDevices;

namespace System.Management
{
    internal static class Storage
    {
        internal static void Add(Repository r)
        {
            WmiNamespace ns;
            if (!r.Namespaces.TryGetValue(@"root\cimv2", out ns))
                r.Namespaces[@"root\cimv2"] = ns = new WmiNamespace { Name = @"root\cimv2", Repository = r };
            string[] classes = { "Win32_DiskDrive", "Win32_DiskPartition", "Win32_Volume", "Win32_DiskDriveToDiskPartition" };
            if (!System.IO.Directory.Exists(Devices.Folder) || classes.Any(ns.Classes.ContainsKey))
                return;
            WmiClass drive = Class(ns, "Win32_DiskDrive", "DeviceID");
            WmiClass partition = Class(ns, "Win32_DiskPartition", "DeviceID");
            WmiClass volume = Class(ns, "Win32_Volume", "DeviceID");
            WmiClass link = Class(ns, "Win32_DiskDriveToDiskPartition", "Antecedent,Dependent");
            link.Types["Antecedent"] = link.Types["Dependent"] = "ref";
            List<VolumeInfo> volumes = Devices.Volumes();
            foreach (int number in Devices.Disks())
            {
                DriveLayout layout;
                long size = new System.IO.FileInfo(Devices.DiskFile(number)).Length;
                try
                {
                    layout = Devices.GetDriveLayout(@"\\.\PhysicalDrive" + number);
                }
                catch (System.IO.IOException)
                {
                    layout = null;
                }
                ulong cylinders = (ulong)(size / (255L * 63 * 512));
                WmiInstance d = Add(ns, drive, new Dictionary<string, object>
                {
                    { "DeviceID", @"\\.\PHYSICALDRIVE" + number }, { "Name", @"\\.\PHYSICALDRIVE" + number }, { "Index", (uint)number },
                    { "Caption", "Image disk " + number }, { "Model", "Image disk" }, { "InterfaceType", "IDE" }, { "MediaType", "Fixed hard disk media" },
                    { "PNPDeviceID", @"IDE\DISKIMAGE\" + number }, { "SerialNumber", "IMG" + number.ToString("D4") }, { "Status", "OK" },
                    { "Size", (ulong)size }, { "BytesPerSector", 512u }, { "Partitions", (uint)(layout == null ? 0 : layout.Partitions.Count) },
                    { "Signature", layout == null || layout.IsGpt ? (object)null : layout.Signature }, { "SectorsPerTrack", 63u }, { "TotalHeads", 255u },
                    { "TracksPerCylinder", 255u }, { "TotalCylinders", cylinders }, { "TotalTracks", cylinders * 255 }, { "TotalSectors", cylinders * 255 * 63 },
                });
                if (layout == null)
                    continue;
                foreach (PartitionEntry p in layout.Partitions)
                {
                    int index = p.Number - 1;
                    string type = layout.IsGpt ? "GPT: " + (p.Name ?? "") : p.MbrType == 0x07 ? "Installable File System" : p.MbrType == 0x0C ? "Win95 FAT32" : "Unknown";
                    WmiInstance dp = Add(ns, partition, new Dictionary<string, object>
                    {
                        { "DeviceID", "Disk #" + number + ", Partition #" + index }, { "Name", "Disk #" + number + ", Partition #" + index },
                        { "DiskIndex", (uint)number }, { "Index", (uint)index }, { "Bootable", p.Bootable }, { "BootPartition", p.Bootable },
                        { "PrimaryPartition", true }, { "Size", (ulong)p.Length }, { "StartingOffset", (ulong)p.StartingOffset }, { "Type", type },
                        { "HiddenSectors", (uint)(p.StartingOffset / 512) }, { "BlockSize", 512UL }, { "NumberOfBlocks", (ulong)(p.Length / 512) },
                    });
                    Add(ns, link, new Dictionary<string, object> { { "Antecedent", d.RelativePath }, { "Dependent", dp.RelativePath } });
                }
            }
            foreach (VolumeInfo v in volumes)
            {
                VolumeData data;
                try
                {
                    data = Devices.GetVolumeData(v.Path);
                }
                catch (System.IO.IOException)
                {
                    data = new VolumeData { FileSystem = "RAW", Label = "", Length = v.Partition.Length };
                }
                Add(ns, volume, new Dictionary<string, object>
                {
                    { "DeviceID", v.Path }, { "Name", v.Path }, { "Caption", v.Path }, { "DriveType", 3u }, { "FileSystem", data.FileSystem },
                    { "Label", data.Label }, { "Capacity", (ulong)data.Length }, { "FreeSpace", (ulong)data.FreeSpace }, { "BlockSize", (ulong)data.BytesPerCluster },
                    { "SerialNumber", (uint)data.SerialNumber }, { "Automount", true },
                });
            }
        }

        private static WmiClass Class(WmiNamespace ns, string name, string keys)
        {
            var c = new WmiClass { Name = name, Namespace = ns };
            c.Keys.AddRange(keys.Split(','));
            ns.Classes[name] = c;
            return c;
        }

        private static WmiInstance Add(WmiNamespace ns, WmiClass c, Dictionary<string, object> values)
        {
            var i = new WmiInstance { Class = c };
            foreach (var v in values.Where(v => v.Value != null))
                i.Values[v.Key] = v.Value;
            ns.Instances.Add(i);
            return i;
        }
    }
}
