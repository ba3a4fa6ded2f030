using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;
using System.Xml;

namespace RCTHyperV
{
    /// <summary>What the host reports of a virtual hard disk file.</summary>
    public class VirtualHardDiskSettingData
    {
        public string VirtualDiskId { get; set; }
        public ulong MaxInternalSize { get; set; }
        public uint BlockSize { get; set; }
        public string Path { get; set; }
        public ushort DiskType { get; set; }
        public ushort Format { get; set; }
        public string ParentPath { get; set; }
    }

    /// <summary>The extents of a disk changed since a change tracking id.</summary>
    public class DiskChanges
    {
        public ulong[] ChangedByteOffsets { get; set; }
        public ulong[] ChangedByteLengths { get; set; }
    }

    /// <summary>Msvm_ImageManagementService calls on a machine's disks.</summary>
    public static class VmImage
    {
        public static VirtualHardDiskSettingData GetVirtualHardDiskSettingData(ManagementObject imageManagementService, string path)
        {
            ManagementBaseObject inParams = imageManagementService.GetMethodParameters("GetVirtualHardDiskSettingData");
            inParams["Path"] = path;
            ManagementBaseObject outParams = Jobs.Run(imageManagementService, "GetVirtualHardDiskSettingData", inParams);
            if (outParams == null || outParams["SettingData"] == null)
                return null;
            var doc = new XmlDocument();
            doc.LoadXml((string)outParams["SettingData"]);
            Func<string, string> value = name =>
            {
                XmlNode node = doc.SelectSingleNode("//PROPERTY[@NAME = '" + name + "']/VALUE");
                return node != null ? node.InnerText : "";
            };
            return new VirtualHardDiskSettingData
            {
                VirtualDiskId = value("VirtualDiskId"),
                MaxInternalSize = ulong.Parse(value("MaxInternalSize"), CultureInfo.InvariantCulture),
                BlockSize = value("BlockSize") == "" ? 0u : uint.Parse(value("BlockSize"), CultureInfo.InvariantCulture),
                Path = value("Path"),
                DiskType = value("Type") == "" ? (ushort)0 : ushort.Parse(value("Type"), CultureInfo.InvariantCulture),
                Format = value("Format") == "" ? (ushort)0 : ushort.Parse(value("Format"), CultureInfo.InvariantCulture),
                ParentPath = value("ParentPath"),
            };
        }

        /// <summary>
        /// The extents of the disk at path changed since the change tracking id limitId, within
        /// [byteOffset, byteOffset + byteLength); asked again from where the host stopped until
        /// the whole range is covered.
        /// </summary>
        public static void GetVirtualDiskChanges(string vmId, ManagementObject imageManagementService, string path, string limitId, ManagementObject targetSnapshot, ulong byteOffset, ulong byteLength, out DiskChanges changes)
        {
            var offsets = new List<ulong>();
            var lengths = new List<ulong>();
            ulong done = 0;
            while (done < byteLength)
            {
                ManagementBaseObject inParams = imageManagementService.GetMethodParameters("GetVirtualDiskChanges");
                inParams["Path"] = path;
                inParams["TargetSnapshot"] = targetSnapshot != null ? targetSnapshot.Path.Path : null;
                inParams["LimitId"] = limitId;
                inParams["ByteOffset"] = byteOffset + done;
                inParams["ByteLength"] = byteLength - done;
                ManagementBaseObject outParams = Jobs.Run(imageManagementService, "GetVirtualDiskChanges", inParams);
                if (outParams == null)
                    throw new ManagementException("GetVirtualDiskChanges failed for disk " + path + " of virtual machine " + vmId);
                offsets.AddRange((ulong[])outParams["ChangedByteOffsets"]);
                lengths.AddRange((ulong[])outParams["ChangedByteLengths"]);
                ulong processed = (ulong)outParams["ProcessedByteLength"];
                if (processed == 0)
                    break;
                done += processed;
            }
            changes = new DiskChanges { ChangedByteOffsets = offsets.ToArray(), ChangedByteLengths = lengths.ToArray() };
        }
    }
}
