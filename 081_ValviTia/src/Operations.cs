/*
 * Turns the pipe-separated option strings of a backup call into a list of BackupOperation objects,
 * one per disk. GetBackupOperations pairs entries across the lists by position. It then merges
 * every disk flagged as dynamic into a single operation appended at the end. BackupOperation
 * carries the per-disk values, and GetDirectoryNameUNC trims a file path to its directory.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;

using System;

namespace ValviTia
{
    public class Operations
    {
        /// <summary>
        /// Entry i of each list belongs to disk i, and the volumes list decides how many operations
        /// are made. A list shorter than volumes, or a volumes entry with fewer than three ';'
        /// parts, raises an index error. That error is logged and replaced by a generic exception.
        /// </summary>
        public static List<BackupOperation> GetBackupOperations(string diskGuids, string volumes, string disktype, string winvolume, string winpartindex, string folder, string sourceVolumesIncluded)
        {
            try
            {
                List<BackupOperation> operations = new List<BackupOperation>();
                string[] diskGuidsList = diskGuids.Split('|');
                string[] vols = volumes.Split('|');
                string[] disktypes = disktype.Split('|');
                string[] winvols = winvolume.Split('|');
                string[] winpartindexes = winpartindex.Split('|');
                string[] folders = folder.Split('|');
                string[] sourceVolIncl = sourceVolumesIncluded.Split('|');

                for (int i = 0; i < vols.Count(); i++)
                {
                    // Each volumes entry reads "diskIndex;flag;volumeList". For example, "2;Y;1,3"
                    // gives DiskIndex "2", ToClone true and Volumes "1,3". Flag "D" marks a
                    // dynamic disk; any other flag leaves both booleans false.
                    string[] ddiskIndices = vols[i].Split(';');
                    // An empty winvolume or winpartindex gives "" for every disk instead of
                    // indexing into its list.
                    BackupOperation operation = new BackupOperation
                    {
                        DiskGuid = diskGuidsList[i],
                        DiskIndex = ddiskIndices[0],
                        ToClone = ddiskIndices[1].ToUpper() == "Y" ? true : false,
                        Volumes = ddiskIndices[2],
                        SourceDiskType = disktypes[i],
                        WinVolume = String.IsNullOrEmpty(winvolume) ? "" : winvols[i],
                        WinPartIndex = String.IsNullOrEmpty(winpartindex) ? "" : winpartindexes[i],
                        DestFolder = folders[i],
                        IsDynamicDisk = ddiskIndices[1].ToUpper() == "D" ? true : false,
                        SourceVolumesIncluded = sourceVolIncl[i]
                    };

                    operations.Add(operation);
                }

                List<string> dynVols = new List<string>();
                string dynamicDstPath = "";
                string dynamicDiskType = "";

                // Dynamic volumes are collected into one operation. For two dynamic entries with
                // volumes "1,2" and "2,3", the merged Volumes is "1,2,3".
                var dynOps = operations.Where(op => op.IsDynamicDisk);
                //handle dynamic disks as a big group of volumes.
                if (dynOps.Count() > 0)
                {
                    foreach (var op in dynOps)
                    {
                        var vols0 = op.Volumes.Split(',');
                        dynVols.AddRange(vols0);
                        // Overwritten on each pass, so the merged operation uses the parent
                        // directory of the last dynamic entry's folder and that entry's disk type.
                        dynamicDstPath = Path.GetDirectoryName(op.DestFolder);
                        dynamicDiskType = op.SourceDiskType;
                    }

                    // Removed before the merged operation is added, so the list ends with exactly
                    // one dynamic operation. That operation has no DiskGuid or DiskIndex.
                    operations.RemoveAll(op => op.IsDynamicDisk);

                    dynVols = dynVols.Distinct().ToList();
                    // Drops the "" that an empty volume list or a trailing comma produces. After
                    // Distinct there is at most one such entry.
                    if (dynVols.Contains("")) dynVols.Remove("");

                    BackupOperation dynOp = new BackupOperation
                    {
                        Volumes = string.Join(",", dynVols),
                        SourceDiskType = dynamicDiskType,
                        DestFolder = dynamicDstPath,
                        IsDynamicDisk = true
                    };
                    operations.Add(dynOp);
                }

                return operations;
            }
            catch (Exception ex)
            {
                Utilities.log("ExceptionMessage: " + ex.Message);
                throw new Exception("Invalid Ixlebex call");
            }
        }

        /// <summary>
        /// Strips the extension, then cuts at the last backslash: "\\srv\share\img.vhdx" gives
        /// "\\srv\share". Replace removes the extension text wherever it appears in the path.
        /// Returns "" when no backslash follows the first character.
        /// </summary>
        private static string GetDirectoryNameUNC(string uncPath)
        {
            string extension = System.IO.Path.GetExtension(uncPath);
            uncPath = uncPath.Replace(extension, "");
            int lastIndexOf = uncPath.LastIndexOf('\\');
            if (lastIndexOf > 0)
            {
                return uncPath.Substring(0, lastIndexOf);
            }
            return string.Empty;
        }


        public class BackupOperation
        {
            public string DiskGuid { get; set; }
            public string DiskIndex { get; set; }
            public bool ToClone { get; set; }
            public string Volumes { get; set; }
            public string SourceDiskType { get; set; }
            public string WinVolume { get; set; }
            public string WinPartIndex { get; set; }
            public string DestFolder { get; set; }
            /// <summary>
            /// Not set by GetBackupOperations.
            /// </summary>
            public string RealDestinationPath { get; set; }
            public bool IsDynamicDisk { get; set; }
            public string SourceVolumesIncluded { get; set; }
        }
        public class DynVolBackupOperation : BackupOperation
        {
            public List<string> DynamicVolumes { get; set; }
        }

    }
}
