/*
 * Reads a disk's partition layout from a fixed INI-style status log and turns each entry into a
 * PartitionData record. GetDiskLayoutFromIni walks the keys Partition_1, Partition_2 and so on
 * under the section DISK_<number>. It hands each raw string to ParsePartitionData, which splits it
 * on '|' into typed fields. GetGuidFromPType separately maps a partition type name, as stored in
 * partType, to a GPT partition type GUID or to null.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using Microsoft.Win32.SafeHandles;
using ValviTia.CBT;
using ValviTia.WMIStorageApi;

namespace ValviTia.Utility
{
    public class ParseDiskListIni
    {
        /// <summary>
        /// One partition as recorded in the log; numeric fields other than PartitionNumber hold 0
        /// when their source field was empty.
        /// </summary>
        public class PartitionData
        {
            public int PartitionNumber;
            public long StartingOffset;
            public long PartitionLength;
            public String partType;
            public String filesystem;
            public int DriveType;
            public long FreeSpace;
            public long Capacity;
            public String Label;
            public int BlockSize;
            public String DriveLetter;
            public String DeviceID;
            public bool IsWinVolume;
            public long Attributes;
        }

        internal static List<PartitionData> GetDiskLayoutFromIni(int number)
        {
            List<PartitionData> PartitionsData = new List<PartitionData>();
            IniFile ls_stat = new IniFile("C:\\ProgramData\\IxlebexBackup\\Logs\\Job022\\ls-ValviTiaStat.log", true);
            // The count key must exist and hold an integer, since int.Parse throws on the empty
            // default.
            int NofPartitions = int.Parse(ls_stat.IniReadValue("DISK_" + number, "NofPartitions", ""));
            // Seeded with a non-empty value so the loop body runs at least once.
            String strVal = "START";

            int j = 1;
            // Stops at the first missing or empty Partition_j key, so numbering must be contiguous
            // from 1; with keys 1, 2 and 4 present, only two partitions are returned.
            while (!(string.IsNullOrEmpty(strVal)))
            {
                strVal = ls_stat.IniReadValue("DISK_" + number, "Partition_" + j, "");
                PartitionData currData = ParsePartitionData(strVal);
                if (currData == null)
                    break;
                PartitionsData.Add(currData);
                j++;
            }

            return PartitionsData;
        }

        private static PartitionData ParsePartitionData(string strData)
        {
            if (string.IsNullOrEmpty(strData))
                return null;

            // Each entry needs at least 14 fields, indexed 0 to 13, or indexing throws; for
            // example "2|1048576|..." gives PartitionNumber 2 and StartingOffset 1048576.
            string[] data = strData.Split('|');
            // PartitionNumber is parsed without an empty check, so it must be present; IsWinVolume
            // is true whenever field 12 is non-empty, whatever its text.
            PartitionData currpartdata = new PartitionData()
            {
                PartitionNumber = int.Parse(data[0]),
                StartingOffset = (string.IsNullOrEmpty(data[1]) ? 0 : long.Parse(data[1])),
                PartitionLength = (string.IsNullOrEmpty(data[2]) ? 0 : long.Parse(data[2])),
                partType = data[3],
                filesystem = data[4],
                DriveType = string.IsNullOrEmpty(data[5]) ? 0 : int.Parse(data[5]),
                FreeSpace = string.IsNullOrEmpty(data[6]) ? 0 : long.Parse(data[6]),
                Capacity = string.IsNullOrEmpty(data[7]) ? 0 : long.Parse(data[7]),
                Label = data[8],
                BlockSize = string.IsNullOrEmpty(data[9]) ? 0 : int.Parse(data[9]),
                DriveLetter = data[10],
                DeviceID = data[11],
                IsWinVolume = (string.IsNullOrEmpty(data[12]) ? 0 : 1) == 0 ? false : true,
                Attributes = string.IsNullOrEmpty(data[13]) ? 0 : long.Parse(data[13])

            };
            return currpartdata;

        }

        public static Guid? GetGuidFromPType(string Ptype)
        {
            Guid MSRPT = new Guid("E3C9E316-0B5C-4DB8-817D-F92DF00215AE");
            Guid EFIPT = new Guid("C12A7328-F81F-11D2-BA4B-00A0C93EC93B");
            Guid MSRPT2 = new Guid("DE94BBA4-06D1-4D40-A16A-BFD50179D6AC");
            Guid MSDPT = new Guid("EBD0A0A2-B9E5-4433-87C0-68B6B72699C7");

            // Matching is exact and case-sensitive; names not listed, and the LDM and no-partition
            // names, yield null.
            switch (Ptype)
            {
                case "BASIC DATA PARTITION":
                    return MSDPT;
                case "NO PARTITION":
                    return null;
                case "EFI PARTITION":
                    return EFIPT;
                case "MICROSOFT RESERVED PARTITION":
                    return MSRPT;
                case "LDM METADATA PARTITION":
                    return null;
                case "LDM DATA PARTITION":
                    return null;
                case "MICROSOFT RECOVERY PARTITION":
                    return MSRPT2;
                case "UNKWOWN PARTITION":
                    return null;
                default:
                    return null;
            }
        }
    }
}
