/*
 * Turns cluster allocation bitmaps into byte extents, collects the source volumes of a clone,
 * checks and resets change-block-tracking (CBT) state through CBTWrapper, and builds a VSS
 * snapshot set. The usual path is: GatherVolumes fills CloneVolume objects, then CreateSnapshotSet
 * adds each one to a snapshot set and writes back its SnapshotId, bitmap paths and
 * SnapshotProperties. For a CBT snapshot, the CBT handle that CreateSnapshotSet uses is opened
 * only by the GatherVolumes overload with isCbtBackup true, so that call must come first and that
 * handle stays open after it returns. VSS calls that return an IVssAsync are run through
 * CallAsyncMethod, which blocks until the call finishes or throws. FixBitmapExtents sits on top of
 * the multi-bitmap BitmapToRanges and joins runs that the chunk boundaries cut in two.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DiscUtils.Streams;
using System.Runtime.InteropServices;
using System.ComponentModel;
using ValviTia;
using ValviTia.CBT;

namespace DiskCloningClasses
{
    /// <summary>
    /// Holds only static helpers; the provider GUID field at the end is the only state, and it is
    /// shared by every caller.
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// Matches VSS methods that hand back their pending work through an out IVssAsync, so
        /// CallAsyncMethod can start any of them the same way.
        /// </summary>
        internal delegate void VssAsyncMethod(out IVssAsync result);

        /// <summary>
        /// Each bit stands for one cluster, least significant bit first within a byte (see IsSet).
        /// Each maximal run of set bits is yielded as one extent in bytes. For example, bitmap
        /// {0x0E} with 4096-byte clusters has bits 1 to 3 set and yields one extent with Start 4096
        /// and Length 12288. An empty or all-zero bitmap yields nothing. The 8L keeps the bit count
        /// in long arithmetic.
        /// </summary>
        internal static IEnumerable<StreamExtent> BitmapToRanges(byte[] bitmap, int bytesPerCluster)
        {
            long i = 0;
            // Skips the clear bits before the first run so that the loop below always begins on a
            // set bit.
            while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                ++i;

            while (i < bitmap.Length * 8L)
            {
                var start = i;
                while (i < bitmap.Length * 8L && IsSet(bitmap, i))
                    ++i;

                // start and i are long, so the byte offset and length are computed in 64 bits even
                // for large volumes.
                yield return new StreamExtent(start * bytesPerCluster, (i - start) * bytesPerCluster);

                // Moves to the next set bit or to the end; the outer condition then stops the loop
                // once no set bit is left.
                while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                    ++i;
            }
        }

        /// <summary>
        /// Treats the bitmaps as consecutive chunks of one volume, each chunk starting at the
        /// cluster just after the previous one ends. A run that crosses a chunk boundary comes out
        /// as two touching extents. For example, chunks {0x80} and {0x01} with 4096-byte clusters
        /// give (28672, 4096) and then, with the offset now 8 clusters, (32768, 4096).
        /// </summary>
        internal static IEnumerable<StreamExtent> BitmapToRanges(List<byte[]> bitmapArray, int bytesPerCluster, long offsetCluster)
        {
            foreach (var bitmap in bitmapArray)
            {
                long i = 0;
                while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                    ++i;

                while (i < bitmap.Length * 8L)
                {
                    var start = i;
                    while (i < bitmap.Length * 8L && IsSet(bitmap, i))
                        ++i;

                    // Shifts the run by the chunk's first cluster: offsetCluster 8, start 3 and
                    // 4096-byte clusters give byte 45056.
                    yield return new StreamExtent(start * bytesPerCluster + offsetCluster * bytesPerCluster, (i - start) * bytesPerCluster);

                    while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                        ++i;
                }
                // Advances by every bit of the chunk, set or not; offsetCluster is a by-value
                // copy, so the caller's value is unchanged.
                offsetCluster += bitmap.Length * 8L;
            }
        }

        /// <summary>
        /// Same scan as the first overload, with each extent shifted by offsetCluster clusters.
        /// With offsetCluster 0 it gives the same results as that overload.
        /// </summary>
        internal static IEnumerable<StreamExtent> BitmapToRanges(byte[] bitmap, int bytesPerCluster, long offsetCluster)
        {
            long i = 0;
            while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                ++i;

            while (i < bitmap.Length * 8L)
            {
                var start = i;
                while (i < bitmap.Length * 8L && IsSet(bitmap, i))
                    ++i;

                yield return new StreamExtent(start * bytesPerCluster + offsetCluster * bytesPerCluster, (i - start) * bytesPerCluster);

                while (i < bitmap.Length * 8L && !IsSet(bitmap, i))
                    ++i;
            }
        }

        /// <summary>
        /// Joins the touching extents that the overload above leaves split at bitmap boundaries.
        /// Each run of touching extents found is removed and replaced by one combined extent.
        /// </summary>
        internal static void FixBitmapExtents(List<byte[]> bitmapArray, int clusterSize, out List<StreamExtent> extents)
        {

            // Extents come out ordered by start. runStart of -1 means no run of touching extents
            // is open.
            extents = new List<StreamExtent>(BitmapToRanges(bitmapArray, clusterSize, 0));
            int i = 0;
            long runStart = -1;
            List<StreamExtent> extensToRemove = new List<StreamExtent>();
            List<StreamExtent> extensToAdd = new List<StreamExtent>();
            // Compares each extent with the one after it; the last extent has no successor, so the
            // loop stops there.
            foreach (StreamExtent extent in extents)
            {
                if (i == extents.Count - 1)
                    break;

                // Two extents touch when one ends exactly where the next starts.
                if (extent.Start + extent.Length == extents[i + 1].Start)
                {
                    // On the first touching pair of a run, records where the run starts and marks
                    // the first extent for removal as well.
                    if (runStart < 0)
                    {
                        runStart = extent.Start;
                        extensToRemove.Add(extent);
                    }
                    extensToRemove.Add(extents[i + 1]);
                    // Closes the run when the next extent is the last one or does not touch the
                    // one after it. The || short-circuits, so extents[i + 2] is read only when it
                    // exists. For example, (0,4096), (4096,4096), (8192,4096), (16384,4096) close
                    // at i = 1 with one extent (0, 12288).
                    if (i + 1 == extents.Count - 1 || extents[i + 1].Start + extents[i + 1].Length != extents[i + 2].Start)
                    {
                        StreamExtent extToAdd = new StreamExtent(runStart, extents[i + 1].Start + extents[i + 1].Length - runStart);
                        extensToAdd.Add(extToAdd);
                        runStart = -1;
                    }
                }

                i++;
            }
            // Removal waits until after the loop, because changing a List during foreach throws.
            // Each Remove takes out the first equal entry, and the strictly increasing starts make
            // every entry distinct.
            foreach (StreamExtent extToRemove in extensToRemove)
            {
                extents.Remove(extToRemove);
            }

            extents.AddRange(extensToAdd);
            // Merged extents were appended at the end, so sorting with StreamExtent's own
            // comparison puts them back among the untouched ones.
            extents.Sort();
        }

        /// <summary>
        /// Bit n lives in byte n &gt;&gt; 3 at position n &amp; 7. For example, bit 10 is byte 1
        /// with mask 0x04. A bit past the end of the buffer reads as clear instead of throwing.
        /// </summary>
        internal static bool IsSet(byte[] buffer, long bit)
        {
            int byteIndex = (int)(bit >> 3);
            if (byteIndex >= buffer.Length)
                return false;
            byte value = buffer[byteIndex];
            byte mask = (byte)(1 << (int)(bit & 0x7));
            return (value & mask) != 0;
        }

        /// <summary>
        /// Reads the CBT status of every usable volume and reports the outcome through the two ref
        /// flags. NTFS_ACTIVE leaves both flags alone, USN_PENDING sets forceDoFull, and any other
        /// status sets resetCbtArg. Neither flag is ever cleared, so a true passed in stays true.
        /// The return value is simply the final resetCbtArg.
        /// </summary>
        internal static bool CheckVolumesCbtStatus(string[] sourceVolumes, ref bool resetCbtArg, ref bool forceDoFull)
        {
            for (int i = 0; i < sourceVolumes.Length; i++)
            {
                // Entries that are null, empty or shorter than three characters are skipped: "C:\"
                // is checked, "C:" is not.
                if (!string.IsNullOrEmpty(sourceVolumes[i]) && sourceVolumes[i].Length >= 3)
                {
                    string currVol = sourceVolumes[i];
                    // The CBT calls here receive the path with a trailing backslash; one is added
                    // only when it is missing.
                    if (currVol[currVol.Length - 1] != '\\')
                        currVol = currVol + "\\";
                    IntPtr cbtVolHandle;
                    CBTWrapper.EnterCbt_OpenVolume(currVol, out cbtVolHandle);
                    ulong cbtStatus;
                    CBTWrapper.EnterCbt_GetCbtStatus(cbtVolHandle, out cbtStatus);
                    if (cbtStatus != (ulong)CBT_STATUS.NESS_CBT_STATUS_NTFS_ACTIVE)
                    {
                        if (cbtStatus == (ulong)CBT_STATUS.NESS_CBT_STATUS_USN_PENDING)
                        {
                            forceDoFull = true;
                        }
                        else
                        {
                            Utilities.log(string.Format("CBT Status of the current volume {0} is not ok: {1}", currVol, cbtStatus));
                            resetCbtArg = true;
                            Utilities.log("ResetCBT variable set to true to restart backup chain.");
                        }
                    }
                    // The handle is closed on each pass, unlike in GatherVolumes, where it is kept
                    // in the CloneVolume for later use.
                    CBTWrapper.EnterCbt_CloseVolume(cbtVolHandle);
                }
            }
            return resetCbtArg;
        }

        /// <summary>
        /// Builds one CloneVolume per usable entry and requires each volume to be a single extent,
        /// with all of them on the same disk; otherwise it logs and throws. diskNumber starts at
        /// uint.MaxValue and is still uint.MaxValue on return if no entry was usable. With
        /// isCbtBackup set, the CBT handle is left open inside each CloneVolume for
        /// CreateSnapshotSet.
        /// </summary>
        internal static List<CloneVolume> GatherVolumes(string[] sourceVolume, out uint diskNumber, bool resetCbt, bool isCbtBackup = false)
        {
            diskNumber = uint.MaxValue;
            List<CloneVolume> volumes = new List<CloneVolume>(sourceVolume.Length);

            Utilities.log("Inspecting Volumes...");
            var i = 0;
            foreach (var currVol in sourceVolume)
            {
                if (!string.IsNullOrEmpty(currVol) && currVol.Length >= 3)
                {
                    Utilities.log("Volume " + i + " will be inspected.");
                    using (Volume volume = new Volume(currVol, 0, false))
                    {
                        Utilities.log("Getting volume disk extents...");
                        var extents = volume.GetDiskExtents();
                        Utilities.log("Extents got successfully.");
                        if (extents.Length > 1)
                        {
                            Utilities.log(string.Format("Volume '{0}' is made up of multiple extents, which is not supported", currVol));
                            throw new Exception(string.Format("Volume '{0}' is made up of multiple extents, which is not supported", currVol));
                        }

                        // The first usable volume fixes the disk number, and every later one is
                        // compared with it.
                        if (diskNumber == uint.MaxValue)
                        {
                            diskNumber = extents[0].DiskNumber;
                        }
                        else if (diskNumber != extents[0].DiskNumber)
                        {
                            Utilities.log("Specified volumes span multiple disks, which is not supported");
                            throw new Exception("Specified volumes span multiple disks, which is not supported");
                        }

                        string currPath = currVol;
                        if (currPath[currPath.Length - 1] != '\\')
                            currPath = currPath + "\\";

                        if (isCbtBackup)
                        {
                            IntPtr cbtVolHandle;
                            CBTWrapper.EnterCbt_OpenVolume(currPath, out cbtVolHandle);
                            ulong cbtStatus;
                            CBTWrapper.EnterCbt_GetCbtStatus(cbtVolHandle, out cbtStatus);
                            // A bad status is only logged here; the method neither throws nor
                            // changes resetCbt.
                            if (cbtStatus != (ulong)CBT_STATUS.NESS_CBT_STATUS_NTFS_ACTIVE && cbtStatus != (ulong)CBT_STATUS.NESS_CBT_STATUS_USN_PENDING)
                            {
                                Utilities.log(string.Format("CBT Status of the current volume {0} is not ok: {1}", currPath, cbtStatus));
                                Utilities.log("ResetCBT variable set to true to restart backup chain.");
                            }
                            // resetCbt comes from the caller, for example the result of
                            // CheckVolumesCbtStatus, and resets every volume, not only the ones
                            // whose status was bad.
                            if (resetCbt)
                            {
                                Utilities.log("Resetting CBT for volume " + currPath);
                                var ret = CBTWrapper.EnterCbt_ResetCbtStatus(cbtVolHandle);
                                Utilities.log("ResetCBT result (ulong): " + ret);
                            }
                            // cbtStatus stores the value read before any reset above.
                            volumes.Add(new CloneVolume
                            {
                                Path = currPath,
                                SourceExtent = extents[0],
                                VolumeIndex = i,
                                cbtVolHandle = cbtVolHandle,
                                cbtStatus = (CBT_STATUS)cbtStatus
                            });
                        }
                        else
                        {
                            volumes.Add(new CloneVolume
                            {
                                Path = currPath,
                                SourceExtent = extents[0],
                                VolumeIndex = i
                            });
                        }

                    }
                }
                // The index grows for skipped entries too, so VolumeIndex is the position in
                // sourceVolume. It later names the CBT bitmap files.
                i++;
            }

            return volumes;
        }

        /// <summary>
        /// Same volume checks as the overload above, without touching CBT. The volumes it returns
        /// carry no CBT handle, so they fit only non-CBT snapshot contexts.
        /// </summary>
        internal static List<CloneVolume> GatherVolumes(string[] sourceVolume, out uint diskNumber)
        {
            diskNumber = uint.MaxValue;
            List<CloneVolume> volumes = new List<CloneVolume>(sourceVolume.Length);

            Utilities.log("Inspecting Volumes...");
            var i = 0;
            foreach (var currVol in sourceVolume)
            {
                if (!string.IsNullOrEmpty(currVol) && currVol.Length >= 3)
                {
                    Utilities.log("Volume " + i + " will be inspected.");
                    using (Volume volume = new Volume(currVol, 0, false))
                    {
                        Utilities.log("Getting volume disk extents...");
                        var extents = volume.GetDiskExtents();
                        Utilities.log("Extents got successfully.");
                        if (extents.Length > 1)
                        {
                            Utilities.log(string.Format("Volume '{0}' is made up of multiple extents, which is not supported", currVol));
                            throw new Exception(string.Format("Volume '{0}' is made up of multiple extents, which is not supported", currVol));
                        }

                        if (diskNumber == uint.MaxValue)
                        {
                            diskNumber = extents[0].DiskNumber;
                        }
                        else if (diskNumber != extents[0].DiskNumber)
                        {
                            Utilities.log("Specified volumes span multiple disks, which is not supported");
                            throw new Exception("Specified volumes span multiple disks, which is not supported");
                        }
                        string currPath = currVol;
                        if (currPath[currPath.Length - 1] != '\\')
                            currPath = currPath + "\\";

                        volumes.Add(new CloneVolume
                        {
                            Path = currPath,
                            SourceExtent = extents[0],
                            VolumeIndex = i
                        });
                    }
                }
                i++;
            }

            return volumes;
        }

        /// <summary>
        /// For volumes that can span several extents and disks: every extent is kept and logged,
        /// with no single-extent or same-disk check. VolumeIndex is not set, and i only counts
        /// entries.
        /// </summary>
        internal static List<CloneVolume> GatherDynamicVolumes(string[] sourceVolume)
        {
            List<CloneVolume> volumes = new List<CloneVolume>(sourceVolume.Length);

            Utilities.log("Inspecting Volumes...");
            var i = 0;
            foreach (var currVol in sourceVolume)
            {
                if (!string.IsNullOrEmpty(currVol) && currVol.Length >= 3)
                {
                    Utilities.log("Volume " + i + " will be inspected.");
                    using (Volume volume = new Volume(currVol, 0, false))
                    {
                        Utilities.log("Getting volume disk extents...");
                        var extents = volume.GetDynamicDiskExtents();
                        Utilities.log(string.Format("Extents got successfully. Volume {0} has {1} extents.", currVol, extents.Length));

                        var e = 0;
                        foreach (var extent in extents)
                        {
                            Utilities.log(string.Format("Extent {0} : Offset {1} - Length {2} - DiskNumber {3} .", e, extent.StartingOffset, extent.ExtentLength, extent.DiskNumber));
                            e++;
                        }

                        string currPath = currVol;
                        if (currPath[currPath.Length - 1] != '\\')
                            currPath = currPath + "\\";

                        volumes.Add(new CloneVolume
                        {
                            Path = currPath,
                            Extents = new List<NativeMethods.DiskExtent>(extents)
                        });
                    }
                }
                i++;
            }

            return volumes;
        }

        /// <summary>
        /// Follows the VSS backup order: initialize, set the context and backup state, gather
        /// writer metadata, start a set, add the volumes, prepare, then snapshot. In the CBT
        /// context each volume also gets a new container set, a bitmap file, the snapshot-set GUID
        /// and a direct-log file before the snapshot is taken. After the snapshot it fills
        /// SnapshotProperties and, for CBT, flushes and releases the completed containers. It
        /// returns the snapshot-set ID.
        /// </summary>
        internal static Guid CreateSnapshotSet(List<CloneVolume> cloneVolumes, IVssBackupComponents backupCmpnts,
            VSS_BACKUP_TYPE vssBackupType, VSS_SNAPSHOT_CONTEXT snapContext = VSS_SNAPSHOT_CONTEXT.VSS_CTX_BACKUP, CBT_CONTAINER_FLAG setContainerFlag = CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE,
            string currDiskBitmapsPath = "", CbtBackup cbtBackupConfig = null)
        {
            Utilities.log("VSS - Snapshotting Volumes...");
            backupCmpnts.InitializeForBackup(null);
            Utilities.log("VSS - Setting backup context...");
            backupCmpnts.SetContext((long)snapContext);
            Utilities.log("VSS - Setting backup state: " + vssBackupType.ToString());
            // Arguments are: no component selection, bootable system state, the given backup type,
            // no partial-file support.
            backupCmpnts.SetBackupState(false, true, (int)vssBackupType, false);
            Utilities.log("VSS - Gathering metadata writers...");
            // Runs before the try, so a failure while gathering metadata is not followed by
            // AbortBackup.
            CallAsyncMethod(backupCmpnts.GatherWriterMetadata);
            Guid ssId;
            // Guid.Empty lets VSS pick the provider; only the CBT context names the provider
            // explicitly.
            Guid providerId = snapContext == VSS_SNAPSHOT_CONTEXT.VSS_ENTER_CBT_CONTEXT ? EnterCbtVssProviderGuid : Guid.Empty;
            try
            {
                Utilities.log("VSS - Starting snapshot set...");
                backupCmpnts.StartSnapshotSet(out ssId);
                foreach (var vol in cloneVolumes)
                {
                    Utilities.log("VSS - Adding volume " + vol.Path + " to the snapshot set...");
                    // The out argument writes straight into the CloneVolume's SnapshotId, which
                    // GetSnapshotProperties reads after the snapshot.
                    backupCmpnts.AddToSnapshotSet(vol.Path, providerId, out vol.SnapshotId);
                    Utilities.log("VSS - Volume " + vol.Path + " added to the snapshot set.");
                    if(snapContext == VSS_SNAPSHOT_CONTEXT.VSS_ENTER_CBT_CONTEXT)
                    {
                        // The bitmap numbering below needs the configuration, so the CBT context
                        // without one fails inside the try and aborts the backup.
                        if(cbtBackupConfig == null)
                        {
                            throw new Exception("Invalid CbtBackup Configuration object.");
                        }
                        ulong cbtInitStatus = 0;
                        Utilities.log("CBT - initializing new container set for current volume.");
                        //InitNewContainerSet
                        cbtInitStatus = CBTWrapper.EnterCbt_InitNewContainerSet(vol.cbtVolHandle);
                        Utilities.log("CBT - container set initialized.");
                        if(cbtInitStatus == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                        {
                            // Passed as the maximum size of the main bitmap container; the
                            // direct-log container below gets 0.
                            ulong cbtBitmapMaxSize = 16384;

                            vol.bitmapPathPrefix = Path.Combine(currDiskBitmapsPath, string.Format("VOL{0}_CN", vol.VolumeIndex));
                            // Names follow VOL{index}_CN{number}: volume 1 with bitmap number 3
                            // gives VOL1_CN3.cbt and VOL1_CN3.cbt.direct.
                            string currBitmapPath = Path.Combine(currDiskBitmapsPath, string.Format("VOL{0}_CN{1}.cbt", vol.VolumeIndex, cbtBackupConfig.CurrentBitmapNumber));
                            string currLogBitmapPath = Path.Combine(currDiskBitmapsPath, string.Format("VOL{0}_CN{1}.cbt.direct", vol.VolumeIndex, cbtBackupConfig.CurrentBitmapNumber));
                            vol.bitmapPath = currBitmapPath;
                            vol.logmapPath = currLogBitmapPath;
                            Utilities.log("CBT - current bitmap path is: " + currBitmapPath);
                            Utilities.log("CBT - current bitmap log path is: " + currLogBitmapPath);
                            //check if bitmap and bitmapLog with this index already exists, if yes then delete : REWRITE
                            bool deleteOldBitmapsIfExist = true;
                            // Always true, so any files left with this number are deleted and
                            // written again.
                            if (deleteOldBitmapsIfExist)
                            {
                                Utilities.log("CBT - deleting old bitmaps...");

                                if (File.Exists(currBitmapPath))
                                {
                                    File.Delete(currBitmapPath);
                                }
                                if (File.Exists(currLogBitmapPath))
                                {
                                    File.Delete(currLogBitmapPath);
                                }

                                Utilities.log("CBT - old bitmaps deleted successfully.");
                            }

                            // For number 3 the previous files are VOL1_CN2.cbt and
                            // VOL1_CN2.cbt.direct. Number 0 leaves the previous paths unset.
                            if (cbtBackupConfig.CurrentBitmapNumber > 0)
                            {
                                int previousBitmapNumber = cbtBackupConfig.CurrentBitmapNumber - 1;
                                vol.previousBitmapPath = Path.Combine(currDiskBitmapsPath, string.Format("VOL{0}_CN{1}.cbt", vol.VolumeIndex, previousBitmapNumber));
                                vol.previousLogmapPath = Path.Combine(currDiskBitmapsPath, string.Format("VOL{0}_CN{1}.cbt.direct", vol.VolumeIndex, previousBitmapNumber));
                                Utilities.log("CBT - previous bitmap path is: " + vol.previousBitmapPath);
                                Utilities.log("CBT - previous bitmap log path is: " + vol.previousLogmapPath);
                            }

                            // The driver receives the path from GetBitmapFullPath. The log path
                            // adds ".direct" to that result instead of being passed through it
                            // separately.
                            string currBitmapFormattedPath = CBTWrapper.GetBitmapFullPath(currBitmapPath);
                            string currBitmapLogFormattedPath = currBitmapFormattedPath + ".direct";
                            Utilities.log("CBT - bitmap formatted path is: " + currBitmapFormattedPath);
                            Utilities.log("CBT - bitmap log formatted path is: " + currBitmapLogFormattedPath);

                            //SetContainerFile for Bitmap
                            Utilities.log("CBT - setting container file for bitmap...");
                            // Container type 1 is the main bitmap; setContainerFlag comes from the
                            // caller.
                            cbtInitStatus = CBTWrapper.EnterCbt_SetContainerFile(vol.cbtVolHandle, currBitmapFormattedPath, 1/*0x1 for bitmap, look in ness_cbt_container_flags*/,
                                (ulong)setContainerFlag, cbtBitmapMaxSize);
                            if (cbtInitStatus == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                            {
                                //SetGuid
                                Utilities.log("CBT - setting snapshot guid...");
                                // Ties this volume's container to the snapshot-set ID, which is
                                // used below to fetch the completed containers.
                                cbtInitStatus = CBTWrapper.EnterCbt_SetGuid(vol.cbtVolHandle, ssId);
                                if (cbtInitStatus == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                                {
                                    //SetContainerFile for LogBitmap
                                    CBT_CONTAINER_FLAG directLogFlags = CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_ACCESS_REGULAR_MAPPED_FILE | CBT_CONTAINER_FLAG.CBT_CONTAINER_FLAG_DIRECT_LOG;//ACCESS_REGULAR_MAPPED_FILE and DIRECT_LOG
                                    Utilities.log("CBT - setting container file for bitmap log...");
                                    // Container type 4 is the direct-log bitmap. It always uses
                                    // regular mapped-file access plus the direct-log flag,
                                    // whatever the caller chose.
                                    cbtInitStatus = CBTWrapper.EnterCbt_SetContainerFile(vol.cbtVolHandle, currBitmapLogFormattedPath, 4/*0x4 for directlogbitmap, look in ness_cbt_container_flags*/,
                                        (ulong)directLogFlags, 0);
                                    if (cbtInitStatus != (ulong)EnterCbtErrorCode.ERROR_SUCCESS)//errore bloccante
                                    {
                                        Utilities.log("CBT - SetContainerFile failed for directlog bitmap, for volume " + vol.Path);
                                        Utilities.log("CBT - ErrorCode: " + cbtInitStatus);
                                        Utilities.log("CBT - ErrorMessage: " + new Win32Exception((int)cbtInitStatus).Message);
                                        throw new Exception("CBT - SetContainerFile failed for directlog bitmap, for volume " + vol.Path);
                                    }
                                    //all ok, just log
                                    Utilities.log("CBT - all set successfully for current volume!");
                                }
                                else
                                {
                                    Utilities.log("CBT - SetGuid failed for current SnapshotSet, id: " + ssId);
                                    Utilities.log("CBT - ErrorCode: " + cbtInitStatus);
                                    Utilities.log("CBT - ErrorMessage: " + new Win32Exception((int)cbtInitStatus).Message);
                                    throw new Exception("CBT - SetGuid failed for current SnapshotSet, id: " + ssId);
                                }
                            }
                            else
                            {
                                //BLOCKING ERROR
                                Utilities.log("CBT - SetContainerFile failed for main bitmap, for volume " + vol.Path);
                                Utilities.log("CBT - ErrorCode: " + cbtInitStatus);
                                Utilities.log("CBT - ErrorMessage: " + new Win32Exception((int)cbtInitStatus).Message);
                                throw new Exception("CBT - SetContainerFile failed for main bitmap, for volume " + vol.Path);
                            }
                        }
                        else
                        {
                            Utilities.log("InitContainer failed for volume " + vol.Path);
                            Utilities.log("ErrorCode: " + cbtInitStatus);
                            Utilities.log("ErrorMessage: " + new Win32Exception((int)cbtInitStatus).Message);
                            throw new Exception("InitContainer failed for volume " + vol.Path);
                        }
                    }
                }

                Utilities.log("VSS - preparing for backup...");

                // Both calls block until VSS finishes; a failing status becomes an exception that
                // the catch below handles.
                CallAsyncMethod(new VssAsyncMethod(backupCmpnts.PrepareForBackup));
                Utilities.log("VSS - prepared for backup, now doing snapshot set.");

                CallAsyncMethod(new VssAsyncMethod(backupCmpnts.DoSnapshotSet));

                Utilities.log("VSS - snapshot set DONE !");
            }
            catch (Exception)
            {
                // Any failure from StartSnapshotSet through DoSnapshotSet, including the CBT
                // errors above, aborts the VSS backup first. The bare throw then rethrows with the
                // stack kept.
                backupCmpnts.AbortBackup();
                throw;
            }

            // Runs only after a successful snapshot. Errors in this phase never throw: a failed
            // query or flush quietly skips the later steps, and only a failed release is logged.
            foreach (var currentVol in cloneVolumes)
            {
                Utilities.log("VSS - getting snapshot properties for volume " + currentVol.Path + " ...");
                currentVol.SnapshotProperties = GetSnapshotProperties(backupCmpnts, currentVol.SnapshotId);
                Utilities.log("VSS - snapshot properties got successfully.");

                if (snapContext == VSS_SNAPSHOT_CONTEXT.VSS_ENTER_CBT_CONTEXT)
                {
                    //get completed containers
                    Utilities.log(string.Format("CBT - getting completed containers for current snapshotSet id: {0} ...", ssId));

                    // 2^24, used both as the StringBuilder capacity and as the size passed to the
                    // driver; the container names it receives are not read afterwards.
                    ulong containerBufferSize = 16777216;
                    StringBuilder completedContainerFiles = new StringBuilder((int)containerBufferSize);

                    ulong cbtGetCompletedContainers = CBTWrapper.EnterCbt_GetCompletedContainerFilesBySnapshotSetId(currentVol.cbtVolHandle,
                        ssId, completedContainerFiles, containerBufferSize);
                    if (cbtGetCompletedContainers == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                    {
                        //flush containers
                        cbtGetCompletedContainers = CBTWrapper.EnterCbt_FlushCompletedContainers(currentVol.cbtVolHandle);
                        if (cbtGetCompletedContainers == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                        {
                            //release containers
                            cbtGetCompletedContainers = CBTWrapper.EnterCbt_ReleaseCompletedContainers(currentVol.cbtVolHandle);
                            if (cbtGetCompletedContainers == (ulong)EnterCbtErrorCode.ERROR_SUCCESS)
                            {
                                //CBT - completed containers released.
                                Utilities.log("CBT - completed containers have been released successfully.");
                            }
                            else
                            {
                                Utilities.log("Error: ReleaseCompletedContainers failed for volume " + currentVol.Path);
                                Utilities.log("ErrorCode: " + cbtGetCompletedContainers);
                                Utilities.log("ErrorMessage: " + new Win32Exception((int)cbtGetCompletedContainers).Message);
                            }
                        }
                    }
                }
            }

            Utilities.log("VSS - Snapshot completed successfully.");
            return ssId;
        }

        /// <summary>
        /// VSS writes the properties into an unmanaged block sized for the structure. They are
        /// copied into the managed object, and then VssFreeSnapshotProperties frees what VSS
        /// allocated inside that block.
        /// </summary>
        internal static VssSnapshotProperties GetSnapshotProperties(IVssBackupComponents backupComponents, Guid snapshotId)
        {
            VssSnapshotProperties prop = new VssSnapshotProperties();

            IntPtr pProp = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(VssSnapshotProperties)));
            backupComponents.GetSnapshotProperties(snapshotId, pProp);
            // This overload fills an existing object, so VssSnapshotProperties must be a class
            // with a layout the marshaller can read.
            Marshal.PtrToStructure(pProp, prop);
            NativeMethods.VssFreeSnapshotProperties(pProp);

            return prop;
        }

        /// <summary>
        /// Starts the VSS call, then repeatedly waits up to 60 seconds and reads its status while
        /// it is still pending, so it can block for any length of time. S_OK and
        /// VSS_S_ASYNC_FINISHED return normally. Any other code goes to ThrowExceptionForHR, which
        /// throws only for failure (negative) codes, so other success codes also return.
        /// </summary>
        internal static void CallAsyncMethod(VssAsyncMethod method)
        {
            IVssAsync result;
            int reserved = 0;
            uint hr;
            method(out result);
            // Waits in steps of 60 seconds, reading the status after each, until the work is no
            // longer pending.
            do
            {
                result.Wait(60 * 1000); // In milliseconds
                result.QueryStatus(out hr, ref reserved);
            } while (hr == NativeMethods.VSS_S_ASYNC_PENDING);

            switch (hr)
            {
                case NativeMethods.S_OK:
                case NativeMethods.VSS_S_ASYNC_FINISHED:
                    break;

                default:
                    Marshal.ThrowExceptionForHR((int)hr);
                    break;
            }
        }

        /// <summary>
        /// Copies from the input's current position to its end in 32 KiB pieces, stopping when Read
        /// returns 0. The output is neither flushed nor repositioned.
        /// </summary>
        internal static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            int bytesRead;
            while ((bytesRead = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                output.Write(buffer, 0, bytesRead);
            }
        }

        /// <summary>
        /// Provider ID passed to AddToSnapshotSet in the CBT context. As a public, non-readonly
        /// static it can be changed by any caller.
        /// </summary>
        public static Guid EnterCbtVssProviderGuid = new Guid("{29374601-f3ca-4cff-a696-d15adcc4b817}");
        /// <summary>
        /// The same identifier as text.
        /// </summary>
        public static readonly string EnterCbtVssProviderId = "{29374601-f3ca-4cff-a696-d15adcc4b817}";
    }
}
