/*
 * Works out which byte ranges of a volume changed since an earlier backup by reading
 * change-tracking bitmaps. It also prepares the folders and INI state that decide which copy
 * number and folder a backup run writes to. Finally, it patches a full VHDX image with data from
 * later backups. GetCbtExtents picks how to merge bitmaps from CurrentBackup.BackupType and
 * CurrentBackup.CurrentCopyNumber, and CreateBackupFolderStructure is where that copy number is
 * set from the per-disk INI. The two patch methods open the full image read-write and overwrite it
 * partition by partition, either with only the ranges a bitmap lists or with every allocated
 * extent of the later image. The rest read extent lists, restore headers and config paths from INI
 * files, sharing static state such as CurrentBackup, CBTini, BkpSetsIni and varglobal.
 */
using Disk = DiscUtils.Vhdx.Disk;
using System;
using System.Collections.Generic;
using DiscUtils.Streams;
using DiskCloningClasses;
using System.Globalization;
using System.IO;
using DiscUtils.Partitions;
using DiscUtils.Vhdx;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;
using ValviTia.CBT;
using ValviTia.Utility;
using System.Management;

namespace ValviTia
{
    public partial class MainMethods
    {
        /// <summary>
        /// Be careful with "bitmapToGetChangesFrom": it can be changed inside the method before exiting.
        /// </summary>
        internal static StreamExtent[] GetCbtExtents(CloneVolume sv, ref string bitmapToGetChangesFrom, out long changesTotLength)
        {
            Utilities.log("Getting CBT extents for volume: " + sv.Path);

            changesTotLength = 0;
            // The ref parameter starts as the previous bitmap and, by the time the method returns,
            // names the bitmap that extents were actually read from: previousBitmapPath, its
            // ".merged" file or its ".diff.merged" file.
            bitmapToGetChangesFrom = sv.previousBitmapPath;
            // Types "I" and "F", and "D" on its first copy, merge only the previous bitmap; "D"
            // from copy 2 on takes the chained merge below; anything else throws.
            if (MainMethods.CurrentBackup.BackupType == "I" || MainMethods.CurrentBackup.BackupType == "F" || (MainMethods.CurrentBackup.BackupType == "D" && MainMethods.CurrentBackup.CurrentCopyNumber == 1))
            {
                String merged = sv.previousBitmapPath + ".merged";
                // A leftover ".merged" file from an earlier run is removed before merging, and the
                // half-second pause separates the delete from the merge that follows.
                if (File.Exists(merged))
                {
                    Utilities.log("Deleting old bitmap " + merged);
                    File.Delete(merged);
                    Thread.Sleep(500);
                }

                // On success the merged result is read from the ".merged" path; on failure
                // bitmapToGetChangesFrom keeps the previous bitmap path.
                Boolean bitmapMergedOk = CBTWrapper.MergeVolumeChanges(sv.previousBitmapPath);
                if (bitmapMergedOk)
                {
                    bitmapToGetChangesFrom = merged;
                }

                // When the merge fails, changes are read separately from the bitmap and from the
                // direct log, and the two extent sets are combined.
                if (bitmapMergedOk == false)
                {
                    Utilities.log("Merge of the bitmaps failed for bitmap " + sv.previousBitmapPath);

                    // The Win32 error is read immediately after the failed merge so that it
                    // reflects that call and is not replaced by a later one.
                    Int32 err = Marshal.GetLastWin32Error();

                    Utilities.log("ErrorCode: " + err.ToString());
                    Utilities.log("ErrorMessage: " + new Win32Exception(err).Message);

                    UInt64 diskLength = 0;
                    // diskLength is filled by this bitmap read and then passed to the direct-log
                    // read, so these two calls must stay in this order.
                    CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] bitmapChanges = CBTWrapper.GetDiskChangesFromBitmap(sv.previousBitmapPath, ref diskLength, true);

                    CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] directLogChanges = CBTWrapper.GetDiskChangesFromDirectLog(sv.previousBitmapPath, diskLength);

                    int count = bitmapChanges.Length;
                    Utilities.log("BitmapChanges count: " + count.ToString());
                    StreamExtent[] extents = new StreamExtent[count];
                    for (int i = 0; i < count; i++)
                    {
                        // Offsets and lengths arrive as unsigned 64-bit values and are cast to the
                        // signed Int64 that StreamExtent takes.
                        extents[i] = new StreamExtent((Int64)bitmapChanges[i].ByteOffset, (Int64)bitmapChanges[i].ByteLength);
                        changesTotLength += (long)bitmapChanges[i].ByteLength;
                    }

                    count = directLogChanges.Length;
                    Utilities.log("DirectLog count: " + count.ToString());
                    StreamExtent[] directLogExtents = new StreamExtent[count];
                    for (int i = 0; i < count; i++)
                    {
                        directLogExtents[i] = new StreamExtent((Int64)directLogChanges[i].ByteOffset, (Int64)directLogChanges[i].ByteLength);
                        changesTotLength += (long)directLogChanges[i].ByteLength;
                    }

                    // Union merges overlapping ranges, so for example (0, 4096) from the bitmap
                    // and (2048, 4096) from the log come out as the single extent (0, 6144).
                    IEnumerable<StreamExtent> bitmapExtentsUnioned = StreamExtent.Union(extents, directLogExtents);

                    for (int i = 0; i < bitmapExtentsUnioned.Count(); i++)
                    {
                        changesTotLength += bitmapExtentsUnioned.ElementAt(i).Length;
                    }

                    // The combined extents are returned directly from this path, without reading
                    // any merged bitmap.
                    return bitmapExtentsUnioned.ToArray();
                }

                StreamExtent[] myExtents;
                CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] changes = CBTWrapper.GetDiskChangesFromBitmap(bitmapToGetChangesFrom, true);
                int cnt = changes.Length;
                myExtents = new StreamExtent[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    myExtents[i] = new StreamExtent((Int64)changes[i].ByteOffset, (Int64)changes[i].ByteLength);
                    changesTotLength += (long)changes[i].ByteLength;
                }

                return myExtents;
            }
            else if (MainMethods.CurrentBackup.BackupType == "D" && MainMethods.CurrentBackup.CurrentCopyNumber > 1)
            {
                String merged = sv.previousBitmapPath + ".merged";
                // The ".diff.merged" name is the bitmap this branch reads from and returns through
                // the ref parameter.
                String mergedDiff = sv.previousBitmapPath + ".diff.merged";

                // A stale ".diff.merged" file from an earlier run is deleted first, with the same
                // half-second pause as in the other branch.
                if (File.Exists(mergedDiff))
                {
                    Utilities.log("Deleting old bitmap " + mergedDiff);
                    File.Delete(mergedDiff);
                    Thread.Sleep(500);
                }

                // has to replicate the differential chain of bitmaps like accumulation...
                Utilities.log("Merging bitmaps (for diff backup), using parameters: " + sv.bitmapPathPrefix + "|" + merged + "|" + MainMethods.CurrentBackup.CurrentCopyNumber);
                // MergePreviousChanges receives the bitmap path prefix, the ".merged" output path
                // and the current copy number, so the merge spans the chain of bitmaps up to this
                // copy.
                if (CBTWrapper.MergePreviousChanges(sv.bitmapPathPrefix, merged, (int)MainMethods.CurrentBackup.CurrentCopyNumber) == false)
                {
                    Utilities.log("Differential merge of the bitmaps failed for bitmap " + sv.previousBitmapPath);

                    Int32 err = Marshal.GetLastWin32Error();

                    Utilities.log("ErrorCode: " + err.ToString());
                    Utilities.log("ErrorMessage: " + new Win32Exception(err).Message);

                    // Unlike the first branch, a failed chained merge has no fallback: the run
                    // stops with the Win32 error message.
                    throw new Exception(new Win32Exception(err).Message);
                }
                // Extents are then read from the ".diff.merged" path, and the caller receives that
                // same path.
                bitmapToGetChangesFrom = mergedDiff;

                StreamExtent[] myExtents;
                CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] changes = CBTWrapper.GetDiskChangesFromBitmap(bitmapToGetChangesFrom, true);
                int cnt = changes.Length;
                myExtents = new StreamExtent[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    myExtents[i] = new StreamExtent((Int64)changes[i].ByteOffset, (Int64)changes[i].ByteLength);
                    changesTotLength += (long)changes[i].ByteLength;
                }

                return myExtents;
            }
            else
            {
                // Also reached for type "D" when CurrentCopyNumber is zero or below, because only
                // 1 and greater-than-1 are handled above.
                throw new Exception("Invalid backup type.");
            }
        }

        /// <summary>
        /// Sets up the disk folder, optional backup-set rotation and the per-disk INI, then fixes
        /// CurrentCopyNumber, CurrentBitmapNumber, ResetCbt, Overwrite and BackupFolder for this
        /// run. destinationPath only loses its trailing backslashes, and the trimmed value goes
        /// back to the caller through ref.
        /// </summary>
        private static void CreateBackupFolderStructure(ref String destinationPath, String diskIndex)
        {
            destinationPath = destinationPath.TrimEnd('\\');

            if (!System.IO.Directory.Exists(CurrentBackup.CurrentDiskFolder))//se a pasta nao existir
            {
                Utilities.log("Creating backup directory...");
                System.IO.Directory.CreateDirectory(CurrentBackup.CurrentDiskFolder);//cria a pasta
                Utilities.log("Backup directory created successfully: " + CurrentBackup.CurrentDiskFolder);

                // Records that this run created the disk folder, as distinct from finding one that
                // already existed.
                currDiskFolderCreated = true;
            }
            else
            {
                Utilities.log("Backup directory found: " + CurrentBackup.CurrentDiskFolder);
            }

            #region Backup Sets
            if (varglobal.useBackupSets) //se for para  guardar o backup em backups rotativos de n em n backups
            {
                String setsFile = Path.Combine(CurrentBackup.MainBackupFolder, "bkpsets.ibhv");
                if (File.Exists(setsFile))
                {
                    BkpSetsIni = new IniFile(setsFile, true);
                    Utilities.log("BkpSets file found: " + setsFile);
                    // Missing keys fall back to 9999 sets and set 1.
                    CurrentBackup.TotalNumberOfSets = BkpSetsIni.IniReadInteger("BACKUP", "NumOfSets", 9999);
                    CurrentBackup.CurrentBackupSetIndex = BkpSetsIni.IniReadInteger("BACKUP", "CurrentSet", 1);
                    if(CurrentBackup.TotalNumberOfSets != varglobal.nOfBackupSets)
                    {
                        Utilities.log(string.Format("Number of sets changed in backup settings. Backup sets number changed from {0} to {1}", CurrentBackup.TotalNumberOfSets, varglobal.nOfBackupSets));
                    }
                    
                    Int32 setsCompleted = BkpSetsIni.IniReadInteger("BACKUP", "SetsCompleted", 0);

                    // Only the exact lowercase string "true" counts as a completed set.
                    Boolean lastBkpCompletedSet = BkpSetsIni.IniReadValue("BACKUP", "CurrentSetCompleted", "") == "true" ? true : false;
                    if (lastBkpCompletedSet)
                    {
                        // After a completed set the index moves on and wraps at the configured
                        // count: with 3 sets, set 3 becomes 4 and is reset to 1.
                        CurrentBackup.CurrentBackupSetIndex++;
                        if (CurrentBackup.CurrentBackupSetIndex > varglobal.nOfBackupSets)
                        {
                            CurrentBackup.CurrentBackupSetIndex = 1;
                        }

                        setsCompleted++;
                    }

                    BkpSetsIni.IniWriteValue("BACKUP", "CurrentSet", CurrentBackup.CurrentBackupSetIndex.ToString());
                    // The set now in use is marked incomplete again, and the set count, UTC run
                    // time and completed-set tally are stored.
                    BkpSetsIni.IniWriteValue("BACKUP", "CurrentSetCompleted", "false");
                    BkpSetsIni.IniWriteValue("BACKUP", "NumOfSets", varglobal.nOfBackupSets.ToString());
                    BkpSetsIni.IniWriteValue("BACKUP", "LastExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    BkpSetsIni.IniWriteValue("BACKUP", "SetsCompleted", setsCompleted.ToString());
                }
                else //ficheiro nao existe - criar na pasta principal do backup
                {
                    // A new sets file starts at set 1 with nothing completed.
                    BkpSetsIni = new IniFile(setsFile, true);
                    BkpSetsIni.IniWriteValue("BACKUP", "NumOfSets", varglobal.nOfBackupSets.ToString());
                    BkpSetsIni.IniWriteValue("BACKUP", "CurrentSet", "1");
                    BkpSetsIni.IniWriteValue("BACKUP", "CurrentSetCompleted", "false");
                    BkpSetsIni.IniWriteValue("BACKUP", "BackupType", CurrentBackup.BackupType.ToString());
                    BkpSetsIni.IniWriteValue("BACKUP", "FirstExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    BkpSetsIni.IniWriteValue("BACKUP", "SetsCompleted", "0");
                }

                // The set folder name is derived from the main folder and the set index chosen
                // above.
                CurrentBackup.CurrentBackupSetFolderName = Utilities.GetBackupSetFolderName(CurrentBackup.MainBackupFolder, CurrentBackup.CurrentBackupSetIndex);
                if (!System.IO.Directory.Exists(CurrentBackup.CurrentBackupSetFolderName))//se a pasta nao existir
                {
                    Utilities.log("Creating backup set directory...");
                    System.IO.Directory.CreateDirectory(CurrentBackup.CurrentBackupSetFolderName);//cria a pasta
                    Utilities.log("Backup directory created successfully: " + CurrentBackup.CurrentBackupSetFolderName);

                    bkpSetFolderCreated = true;
                }
                else
                {
                    Utilities.log("Backup Set directory found: " + CurrentBackup.CurrentBackupSetFolderName);
                }

                // From here on MainBackupFolder points inside the current set folder.
                CurrentBackup.MainBackupFolder = CurrentBackup.CurrentBackupSetFolderName;
            }
            #endregion

            #region IBCBT
            // Per-disk copy state is kept in IBDI_DISK<diskIndex>.ibdi in the disk folder.
            String cbtFile = System.IO.Path.Combine(CurrentBackup.CurrentDiskFolder, "IBDI_DISK" + diskIndex + ".ibdi");
            if (System.IO.File.Exists(cbtFile))//se o ficheiro de backup das configurações ja existir
            {
                CBTini = new IniFile(cbtFile, true);//le das settings do ficheiro
                Utilities.log("Ibdi file found: " + cbtFile);
                Int32 prevIbhvNumOfCopies = CBTini.IniReadInteger("BACKUP", "NumOfCopies", 0);

                // DoReset is a one-shot flag compared case-insensitively: it is cleared to
                // "false", requests a change-tracking reset and zeroes TotalCopyCount.
                if (CBTini.IniReadValue("BACKUP", "DoReset", "").ToUpper() == "TRUE")
                {
                    CBTini.IniWriteValue("BACKUP", "DoReset", "false");
                    CurrentBackup.ResetCbt = true;

                    CBTini.IniWriteValue("BACKUP", "TotalCopyCount", "0");
                }

                // A changed copy limit is only logged; the new limit is then stored.
                if (CurrentBackup.MaxNumberOfCopies != prevIbhvNumOfCopies)
                {
                    Utilities.log(string.Format("Number of copies changed from {0} to {1}", prevIbhvNumOfCopies, CurrentBackup.MaxNumberOfCopies));
                }
                
                CBTini.IniWriteValue("BACKUP", "NumOfCopies", CurrentBackup.MaxNumberOfCopies.ToString());
            }
            else //ficheiro nao existe
            {
                // A new disk INI writes LastCopy as empty, sets both counters to zero and records
                // the backup type and first run date.
                CBTini = new IniFile(cbtFile, true);
                CBTini.IniWriteValue("BACKUP", "NumOfCopies", CurrentBackup.MaxNumberOfCopies.ToString());
                CBTini.IniWriteValue("BACKUP", "LastCopy", "");
                CBTini.IniWriteValue("BACKUP", "BackupType", CurrentBackup.BackupType.ToString());
                CBTini.IniWriteValue("BACKUP", "FirstExecution", CurrentBackup.CurrentBackupDate.ToString("yyyyMMddHHmmss"));
                CBTini.IniWriteValue("BACKUP", "TotalCopyCount", "0");
                CBTini.IniWriteValue("BACKUP", "CycleNumber", "0");
            }

            String lastBackupType = CBTini.IniReadValue("BACKUP", "BackupType", "");
            Int32 lastCopy = CBTini.IniReadInteger("BACKUP", "LastCopy", Int32.MaxValue);
            Boolean changedBkpType = false;
            // A change of backup type zeroes TotalCopyCount and, through changedBkpType, forces a
            // new cycle below.
            if(lastBackupType != CurrentBackup.BackupType)
            {
                changedBkpType = true;
                CBTini.IniWriteValue("BACKUP", "TotalCopyCount", "0");
            }

            CurrentBackup.TotalCopyCount = CBTini.IniReadInteger("BACKUP", "TotalCopyCount", 0);

            // A reset or forced full copy starts at copy 0 and bitmap 0 and passes section "0" to
            // the INI wrapper with a null key and value.
            if (CurrentBackup.ResetCbt || CurrentBackup.ForceFullCopy)
            {
                CurrentBackup.CurrentCopyNumber = 0;
                CurrentBackup.CurrentBitmapNumber = 0;

                CBTini.IniWriteValue("0", null, null);
            }
            else
            {
                // An unfinished chain of the same type continues at the next copy: LastCopy 2
                // gives copy 3 and bitmap 3. Type codes other than "I", "D" and "F" leave both
                // numbers unchanged.
                if (lastCopy != Int32.MaxValue && !changedBkpType)//se o plano de backups estava incompleto ira continuar  a integridade dos sectores muda é feita pelo Reset
                {
                    if (CurrentBackup.BackupType == "I")
                    {
                            CurrentBackup.CurrentCopyNumber = lastCopy + 1;
                            CurrentBackup.CurrentBitmapNumber = CurrentBackup.CurrentCopyNumber;
                    }
                    else if (CurrentBackup.BackupType == "D")
                    {
                            CurrentBackup.CurrentCopyNumber = lastCopy + 1;
                            CurrentBackup.CurrentBitmapNumber = CurrentBackup.CurrentCopyNumber;
                    }
                    else if (CurrentBackup.BackupType == "F")
                    {
                        CurrentBackup.CurrentCopyNumber = lastCopy + 1;
                        CurrentBackup.CurrentBitmapNumber = CurrentBackup.CurrentCopyNumber;
                    }
                }
                else//primeiro backup ou backup ja completo inicia-se novo ciclo
                {
                        // Used on the first run or after a type change: start a new cycle at copy
                        // 0 with a change-tracking reset.
                        CurrentBackup.CurrentCopyNumber = 0;
                        CurrentBackup.CurrentBitmapNumber = 0;
                        CurrentBackup.ResetCbt = true;

                        // Sections "0" through MaxNumberOfCopies-1 are each passed with a null key
                        // and value, one per copy slot.
                        for (int i = 0; i < CurrentBackup.MaxNumberOfCopies; i++)
                        {
                            CBTini.IniWriteValue(i.ToString(), null, null);
                        }
                }
            }

            if (CurrentBackup.BackupType == "F")
            {
                if (changedBkpType)
                {
                    CurrentBackup.Overwrite = true;
                }

                // For "F" with more than one copy, passing the limit starts a new cycle without
                // resetting bitmaps: with a limit of 5 and LastCopy 5, the copy becomes 0 but the
                // bitmap number becomes 6.
                if (CurrentBackup.CurrentCopyNumber > CurrentBackup.MaxNumberOfCopies && CurrentBackup.MaxNumberOfCopies > 1)
                {
                    CurrentBackup.CurrentCopyNumber = 0;
                    CurrentBackup.CurrentBitmapNumber = lastCopy + 1;
                    CurrentBackup.RestartCycle = true;
                }

                // With a single-copy "F" plan, any copy other than 0 takes TotalCopyCount as its
                // bitmap number and is marked for patching.
                if (CurrentBackup.MaxNumberOfCopies == 1 && CurrentBackup.CurrentCopyNumber != 0)//caso num ecaia na anterior
                {
                    CurrentBackup.CurrentBitmapNumber = CurrentBackup.TotalCopyCount;
                    CurrentBackup.DoPatching = true;
                }
            }
            else
            {
                // Other types that go past the limit restart fully: with a limit of 5 and LastCopy
                // 5, copy 6 becomes 0 with a reset and overwrite.
                if (CurrentBackup.CurrentCopyNumber > CurrentBackup.MaxNumberOfCopies) 
                {
                    CurrentBackup.CurrentCopyNumber = 0;
                    CurrentBackup.CurrentBitmapNumber = 0;
                    CurrentBackup.ResetCbt = true;
                    CurrentBackup.Overwrite = true;
                }
            }
            
            // The folder name is derived only after the copy and bitmap numbers above are final.
            CurrentBackup.SetBackupFolderName();
            if (!System.IO.Directory.Exists(CurrentBackup.BackupFolder))//se a pasta nao existir
            {
                System.IO.Directory.CreateDirectory(CurrentBackup.BackupFolder);//cria a pasta
            }
            else
            {
                // On overwrite, the existing folder is moved aside to a temporary name and an
                // empty folder with the same name is created for this copy.
                if (CurrentBackup.Overwrite)
                {
                    // vai renomear a pasta que já existe(a da ultima cópia ) para ter um nome temporário ($)
                    // depois cria a nova pasta ( terá a data de criação actual ) para aí guardar o backup
                    // no fim da execução do backup serão apagadas todas as pastas temporárias

                    CurrentBackup.TempBackupFolder = CurrentBackup.GetTempBackupFolderName();
                    // A temporary folder left by an earlier run is removed first, because
                    // Directory.Move fails when the destination already exists.
                    if (Directory.Exists(CurrentBackup.TempBackupFolder))
                    {
                        // The status INI is marked DELTEMP before the delete and DELTEMP_OK after
                        // it, with two-second pauses around the delete.
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                        Thread.Sleep(2000);
                        Directory.Delete(CurrentBackup.TempBackupFolder, true);
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                        Thread.Sleep(2000);
                    }

                    Directory.Move(CurrentBackup.BackupFolder, CurrentBackup.TempBackupFolder);

                    System.IO.Directory.CreateDirectory(CurrentBackup.BackupFolder);
                }
                else
                {
                    // Without overwrite, a non-"F" run deletes the existing folder and recreates
                    // it empty, while "F" keeps whatever the folder already holds.
                    if (CurrentBackup.BackupType != "F")
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                        Thread.Sleep(2000);
                        Directory.Delete(CurrentBackup.BackupFolder, true);
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                        Thread.Sleep(2000);
                        System.IO.Directory.CreateDirectory(CurrentBackup.BackupFolder);
                    }
                }
            }
            #endregion

            Utilities.log("LastCopy: " + lastCopy.ToString());
            Utilities.log("CopyNumber: " + CurrentBackup.CurrentCopyNumber.ToString());
            Utilities.log("BackupFolder: " + CurrentBackup.BackupFolder);
        }

        /// <summary>
        /// Applies later per-partition backups to the full image, in list order, so later entries
        /// overwrite earlier ones. incrementalBkps[z][i] is the data file for partition i of backup
        /// z, and bitmaps[z][i] is its bitmap path or empty.
        /// </summary>
        internal static void PatchDiskFromVolumeDiffFiles(String fullBkp, List<String[]> incrementalBkps, List<String[]> bitmaps)
        {
            // The change-tracking libraries are loaded before any CBTWrapper call below.
            LoadCbtDlls();

            using (Disk restoredDisk = new Disk(fullBkp, FileAccess.ReadWrite))
            {
                for (int z = 0; z < incrementalBkps.Count; z++)
                {
                    String[] bitmapChanges = bitmaps[z];
                    String[] incrementalBkp = incrementalBkps[z];

                    // The partition count comes from the restored image, so both arrays for each
                    // backup need at least that many entries.
                    for (int i = 0; i < restoredDisk.Partitions.Partitions.Count; i++)
                    {
                        // With a bitmap, the data file holds only the changed ranges, packed back
                        // to back in bitmap order.
                        if (!String.IsNullOrEmpty(bitmapChanges[i]))
                        {
                            CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] changes = CBTWrapper.GetDiskChangesFromBitmap(bitmapChanges[i], true);
                            Int32 count = changes.Length;
                            long totalwrittenbytes = 0;
                            using (FileStream bkpVolDiff = new FileStream(incrementalBkp[i], FileMode.Open, FileAccess.Read))
                            {
                                PartitionInfo pi = restoredDisk.Partitions.Partitions[i];

                                using (SparseStream str = pi.Open())
                                {
                                    // currentBytesRange is the read cursor in the data file across
                                    // all ranges. For ranges (0, 4096) and (1 MiB, 8192), data
                                    // bytes 0–4095 go to offset 0 and bytes 4096–12287 go to
                                    // offset 1 MiB.
                                    UInt64 currentBytesRange = 0;        //bytes escritas do intervalo "current"

                                    for (int j = 0; j < count; j++)
                                    {
                                        UInt64 bwRangeBytesWrote = 0;
                                        str.Position = (long)changes[j].ByteOffset;

                                        // The data-file position where this range's bytes end;
                                        // copying continues until the file cursor reaches it.
                                        long minPosOfDiffFile = (long)(currentBytesRange + changes[j].ByteLength);
                                        bkpVolDiff.Position = (long)currentBytesRange;
                                        while (bkpVolDiff.Position < minPosOfDiffFile)
                                        {
                                            byte[] b = new byte[1048576];
                                            int lenRead = 0;
                                            int read = 0;

                                            // Each pass moves at most 1 MiB, capped at what
                                            // remains of the range, so a 2.5 MiB range is copied
                                            // as 1, 1 and 0.5 MiB.
                                            UInt64 lenIntendedForRW = Math.Min((UInt64)b.Length, changes[j].ByteLength - bwRangeBytesWrote);
                                            lenRead = (int)lenIntendedForRW;

                                            read = bkpVolDiff.Read(b, 0, lenRead);

                                            str.Write(b, 0, read);
                                            totalwrittenbytes = totalwrittenbytes + read;
                                            bwRangeBytesWrote += (UInt64)read;
                                            currentBytesRange += (UInt64)read;
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            // Without a bitmap, the data file is treated as a full image of the
                            // partition and pumped over it from offset 0.
                            using (FileStream bkpVolDiff = new FileStream(incrementalBkp[i], FileMode.Open, FileAccess.Read))
                            {
                                // Ownership.None leaves disposal of the wrapped stream to the
                                // enclosing using block.
                                SparseStream sourceIFStream = SparseStream.FromStream(bkpVolDiff, Ownership.None);
                                List<StreamExtent> diffStream = new List<StreamExtent>(sourceIFStream.Extents);

                                SparseStream destSparse = SparseStream.FromStream(restoredDisk.Partitions[i].Open(), Ownership.None);

                                StreamPump pump = new StreamPump();
                                // The pump moves data in 512 KiB chunks.
                                pump.SparseChunkSize = (1*1024*1024) /2;
                                pump.InputStream = sourceIFStream;
                                pump.OutputStream = destSparse;

                                pump.Run();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A lazy iterator, so the INI is read only as the caller enumerates. Line i has a count in
        /// "ext{i}" and elements "ext{i}_{j}", each formatted "offset;length".
        /// </summary>
        private static IEnumerable<StreamExtent> GetCbtExtentsFromIni(string cbtExtentsConfig)
        {
            IniFile cfg = new IniFile(cbtExtentsConfig, true);

            Int32 iniNrLines = cfg.IniReadInteger("EXTENTS", "iniNrLines", 0);           // numero de linhas do ini->para ler
            Int32 iniLinesElements = cfg.IniReadInteger("EXTENTS", "iniLinesElements", 0); // numero de elementos em cada linha

            int extentLen;
            for (int i = 0; i < iniNrLines; i++)
            {
                extentLen = cfg.IniReadInteger("EXTENTS", "ext" + i.ToString(), 0);

                // Lines whose stored count is zero or missing contribute nothing.
                if (extentLen == 0) continue;

                for (int j = 0; j < iniLinesElements; j++)
                {
                    // The element loop stops at the stored count, at the line width or at an empty
                    // value. With a width of 4 and a count of 2, ext0_0 and ext0_1 are read and j
                    // = 2 breaks.
                    if (j == iniLinesElements - 1)//ultimo elemento da linha
                    {
                        string val = cfg.IniReadValue("EXTENTS", "ext" + i + "_" + j);
                        if (val == "") break;

                        var split = val.Split(';');
                        // A malformed value makes long.Parse throw, and a value without ';' makes
                        // split[1] throw.
                        yield return new StreamExtent(long.Parse(split[0]), long.Parse(split[1]));
                    }
                    else if (j == extentLen)//para quando os elementos actuais acabaram
                    {
                        break;
                    }
                    else
                    {
                        string val = cfg.IniReadValue("EXTENTS", "ext" + i + "_" + j);
                        if (val == "") break;

                        var split = val.Split(';');
                        yield return new StreamExtent(long.Parse(split[0]), long.Parse(split[1]));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a restore description from the HEADER, PARTITIONS and P_{i} sections. A missing
        /// key reads as "", which makes the parse calls throw FormatException.
        /// </summary>
        private static IBRestoreProcess ParseRestoreFromConfig(string cfgFile)
        {
            IniFile fromCfg = new IniFile(cfgFile, true);

            IBRestoreProcess p = new IBRestoreProcess();

            // The date must be exactly yyyyMMdd and is parsed with the invariant culture.
            p.BackupDate = DateTime.ParseExact(fromCfg.IniReadValue("HEADER", "date", ""), "yyyyMMdd", CultureInfo.InvariantCulture);
            p.DiskId = fromCfg.IniReadValue("HEADER", "diskId", "");
            p.DiskIndex = int.Parse(fromCfg.IniReadValue("HEADER", "diskIndex", ""));
            p.BackupType = fromCfg.IniReadValue("HEADER", "bkpType", "");

            p.PartitionCount = int.Parse(fromCfg.IniReadValue("PARTITIONS", "count", ""));
            p.Partitions = new IBPartition[p.PartitionCount];

            // One partition entry is read for each index from 0 to count-1, from sections P_0, P_1
            // and so on.
            for (int i = 0; i < p.PartitionCount; i++)
            {
                IBPartition ibpart = new IBPartition();
                ibpart.CbtEnabled = bool.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "cbt_enabled", ""));
                ibpart.FirstSector = long.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "firstSector", ""));
                ibpart.LasttSector = long.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "lastSector", ""));
                ibpart.SectorCount = long.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "sectorCount", ""));
                ibpart.Size = long.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "size", ""));
                ibpart.CbtStatus = (CBT_STATUS)int.Parse(fromCfg.IniReadValue(string.Format("P_{0}", i), "cbt_status_int", ""));
                ibpart.BitmapName = fromCfg.IniReadValue(string.Format("P_{0}", i), "bitmap_name", "");

                p.Partitions[i] = ibpart;
            }

            return p;
        }

        /// <summary>
        /// Each entry is a later backup image whose folder holds bkpcfg.ibin. The full image is
        /// reopened for each entry, and entries are applied in list order.
        /// </summary>
        internal static void PatchDiskFromMainDiffFiles(String fullBkp, List<String> incrementalBkps, List<String> bitmaps)
        {
            LoadCbtDlls();

            for(int i = 0; i < incrementalBkps.Count; i++)
            {
                string cfgPath = Path.GetDirectoryName(incrementalBkps[i]);
                // The config beside each later image gives its partition count, which partitions
                // have change tracking, and their bitmap file names.
                IBRestoreProcess fromCfg = ParseRestoreFromConfig(Path.Combine(cfgPath, "bkpcfg.ibin"));

                using (Disk restoredDisk = new Disk(fullBkp, FileAccess.ReadWrite))
                {
                    using (Disk bkpDisk = new Disk(incrementalBkps[i], FileAccess.ReadWrite))
                    {
                        // The partition count comes from the config, so both images need at least
                        // that many partitions.
                        for (int j = 0; j < fromCfg.Partitions.Length; j++)
                        {
                            // With change tracking, only the ranges in the partition's bitmap are
                            // copied, and they are read and written at the same offsets in both
                            // images rather than from packed data.
                            if (fromCfg.Partitions[j].CbtEnabled)
                            {
                                string bitmap_name_path = Path.Combine(cfgPath, fromCfg.Partitions[j].BitmapName);
                                string bkpPartition = incrementalBkps[i];

                                CBTWrapper.QUERY_CHANGES_VIRTUAL_DISK_RANGE[] changes = CBTWrapper.GetDiskChangesFromBitmap(bitmap_name_path, true);
                                Int32 count = changes.Length;
                                long totalwrittenbytes = 0;
                                long pos = 0;
                                using (SparseStream backup_partition_stream = restoredDisk.Partitions[j].Open())
                                {
                                    using (SparseStream patching_partition_stream = bkpDisk.Partitions[j].Open())
                                    {
                                        for (int c = 0; c < count; c++)
                                        {
                                            // The counter restarts for each range. A 3 MiB range
                                            // at offset 8192 is copied as three 1 MiB reads and
                                            // writes.
                                            UInt64 currentBytesRange = 0;
                                            pos = (long)changes[c].ByteOffset;
                                            backup_partition_stream.Position = pos;

                                            long minPosOfDiffFile = pos + (long)changes[c].ByteLength;
                                            patching_partition_stream.Position = pos;

                                            while (patching_partition_stream.Position < minPosOfDiffFile)
                                            {
                                                byte[] b = new byte[1048576];
                                                byte[] buffer = new byte[1048576];
                                                int lenRead = 0;
                                                int read = 0;

                                                UInt64 lenIntendedForRW = Math.Min((UInt64)b.Length, changes[c].ByteLength - currentBytesRange);
                                                lenRead = (int)lenIntendedForRW;

                                                read = patching_partition_stream.Read(b, 0, lenRead);

                                                backup_partition_stream.Write(b, 0, read);
                                                totalwrittenbytes = totalwrittenbytes + read;
                                                currentBytesRange += (UInt64)read;
                                                pos += read;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without change tracking, every allocated extent of the later
                                // partition is pumped over the full image.
                                SparseStream sourceBkpStream = SparseStream.FromStream(bkpDisk.Partitions[j].Open(), Ownership.None);
                                List<StreamExtent> diffStream = new List<StreamExtent>(sourceBkpStream.Extents);

                                SparseStream destSparse = SparseStream.FromStream(restoredDisk.Partitions[j].Open(), Ownership.None);

                                StreamPump pump = new StreamPump();
                                pump.SparseChunkSize = (1 * 1024 * 1024) / 2;
                                pump.InputStream = sourceBkpStream;
                                pump.OutputStream = destSparse;

                                long totalPartitionSize = 0;
                                // The extent lengths are summed so that progress can be reported
                                // against the partition's allocated size.
                                foreach (StreamExtent se in sourceBkpStream.Extents)
                                {
                                    totalPartitionSize += se.Length;
                                }

                                DateTime started = DateTime.Now;

                                // The handler is called while Run executes within this iteration,
                                // so j still names the partition being written.
                                pump.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                {
                                    ShowProgress(string.Format("PARTITION_{0}", j), totalPartitionSize, started, o, e);
                                };

                                pump.Run();

                                Utilities.log(string.Format("Partition {0} has been written successfully.", j));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns config paths for backup folders "001" up to the one before NthIncremental: 4
        /// gives 001, 002 and 003, and 1 or less gives an empty list.
        /// </summary>
        private static List<String> GetIncrementalBackups(int NthIncremental, String restoreConfigFilePath)
        {
            List<String> incrementalBkps = new List<String>();

            for (int i = 1; i < NthIncremental; i++)
            {
                // Folder numbers are left-padded to three digits, so 7 becomes "007", while 1000
                // stays "1000".
                incrementalBkps.Add(Path.Combine(restoreConfigFilePath, i.ToString().PadLeft(3, '0'), "bkpcfg.ibin"));
            }

            return incrementalBkps;
        }
    }
}
