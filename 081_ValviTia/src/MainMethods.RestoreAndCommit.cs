/*
 * Restores a physical disk from a chain of VHDX backup images and records how backup runs end.
 * RestoreDiskToNthIncremental parses the restore config and gets the image list up to the
 * requested incremental. For each image it copies every partition back onto the disk: only the
 * ranges marked in a CBT bitmap when CBT is enabled, otherwise every allocated extent through a
 * StreamPump. CommitBackup and DiscardBackup close a backup run by updating the shared
 * varglobal.ini and CBTini stores and deleting or moving folders, using state held in varglobal
 * and CurrentBackup. ShowProgress turns pump progress events into INI status entries and a console
 * bar.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using DiscUtils.Streams;
using DiscUtils.Vhdx;
using DiscUtils.BootConfig;
using DiscUtils.Ntfs;
using ValviTia.Utility;
using Microsoft.Win32;
using DiscUtils.Registry;

using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using ValviTia.CBT;
using DiskCloningClasses;

namespace ValviTia
{
    public partial class MainMethods
    {
        // diskToRestoreIndex = indexul discului restaurat
        // restoreConfigFilePath = cale config-ul restore-ului
        // NthIncremental = incremntal ul catre care se restaureaza
        internal static void RestoreDiskToNthIncremental(uint diskToRestoreIndex, 
                                                         string restoreConfigFilePath,
                                                         int NthIncremental)
        {            
            // Loaded before anything else because the CBT branch below calls CBTWrapper.
            LoadCbtDlls();

            MainMethods.IBRestoreProcess processConfig = MainMethods.ParseRestoreFromConfig(restoreConfigFilePath);
            var restoreDirectory = Path.GetDirectoryName(restoreConfigFilePath);

            // Images are applied in list order and each pass rewrites the disk, so a range written
            // by a later image replaces what an earlier one wrote.
            List<string> restoreBackupIncrementalPaths = GetIncrementalBackups(NthIncremental, restoreConfigFilePath);

            for (var incrementalPathIndex = 0; incrementalPathIndex < restoreBackupIncrementalPaths.Count; incrementalPathIndex++)
            {
                // The physical disk and the image are reopened for every image in the chain and
                // disposed at the end of each pass.
                using (DiskCloningClasses.Disk source = new DiskCloningClasses.Disk(diskToRestoreIndex))
                {
                    using (DiscUtils.VirtualDisk destinationVd = new DiscUtils.Vhdx.Disk(restoreBackupIncrementalPaths[incrementalPathIndex], FileAccess.ReadWrite))
                    {
                        // The same index selects the partition on the disk and in the image, so
                        // both partition tables must list partitions in the same order.
                        for (int partitions = 0; partitions < processConfig.Partitions.Length; partitions++)
                        {
                            if (processConfig.Partitions[partitions].CbtEnabled)
                            {    
                                // The bitmap path comes only from the config and the partition, so
                                // every image in the chain reads the same bitmap file.
                                string chunkBitmapFile = Path.Combine(restoreDirectory, processConfig.Partitions[partitions].BitmapName);
                                string chunkDestinationDisk = restoreBackupIncrementalPaths[incrementalPathIndex];

                                // Each returned range gives a ByteOffset and ByteLength, used
                                // below as positions inside the partition streams.
                                var ranges = CBTWrapper.GetDiskChangesFromBitmap(chunkBitmapFile, true);
                                var nrofranges = ranges.Length;

                                #region New example with streams

                                // Despite the names, bytes are read from the image partition
                                // (destinationFS) and written to the disk partition (sourceFS).
                                using (Stream sourceFS = source.Partitions[partitions].Open())
                                using (Stream destinationFS = destinationVd.Partitions[partitions].Open())
                                {
                                    long total = 0;
                                    long j = 0;
                                    for (int i = 0; i < nrofranges; i++)
                                    {
                                        long partialValue = 0;
                                        j = (long)ranges[i].ByteOffset;

                                        // Both streams are set to the same offset so each changed
                                        // byte lands at the address it had in the image.
                                        sourceFS.Position = j;
                                        var endRangeAddress = j + (long)ranges[i].ByteLength;

                                        destinationFS.Position = j;
                                        // cat timp nu am ajuns la capatul zonei schimbare de pe disc
                                        // copiez de pe un disc pe celalalt blocuri de 1024*1024
                                        while (destinationFS.Position < endRangeAddress)
                                        {
                                            byte[] srcBytes = new byte[1024 * 1024];
                                            byte[] dstBytes = new byte[1024 * 1024];
                                            int howManyToRead = 0;
                                            int howManyIRead = 0;
                                            // The chunk is the smaller of 1 MiB and what is left
                                            // of the range; for a 2.5 MiB range the reads ask for
                                            // 1 MiB, 1 MiB, then 0.5 MiB, and the loop stops when
                                            // the image stream reaches the range end.
                                            long diff = (long)ranges[i].ByteLength - partialValue;
                                            long minimum = Math.Min((long)srcBytes.Length, diff);
                                            howManyToRead = (int)minimum;
                                            howManyIRead = destinationFS.Read(srcBytes, 0, howManyToRead);

                                            // Only the count actually returned by Read is written,
                                            // so a short read does not write stale buffer bytes.
                                            sourceFS.Write(srcBytes, 0, howManyIRead);

                                            total += howManyIRead;
                                            partialValue += howManyIRead;
                                            j += howManyIRead;
                                        }
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                // Ownership.None means disposing a SparseStream wrapper does not
                                // close the partition stream it wraps.
                                SparseStream srcSparseStream = SparseStream.FromStream(destinationVd.Partitions[partitions].Open(), Ownership.None);
                                List<StreamExtent> extents = new List<StreamExtent>(srcSparseStream.Extents);
                                SparseStream dstSparseStream = SparseStream.FromStream(source.Partitions[partitions].Open(), Ownership.None);
                                StreamPump pumper = new StreamPump();
                                // 0x80000 bytes is 512 KiB per pumped chunk.
                                pumper.SparseChunkSize = 0x80000;
                                pumper.InputStream = srcSparseStream;
                                pumper.OutputStream = dstSparseStream;
                                long totalPartitionSize = 0;
                                // Only allocated extents are summed, so the progress total is the
                                // data actually copied rather than the partition size.
                                foreach (var extent in srcSparseStream.Extents)
                                {
                                    totalPartitionSize += extent.Length;
                                }
                                DateTime start = DateTime.Now;
                                pumper.ProgressEvent += delegate (object o, PumpProgressEventArgs e)
                                {
                                    // Each partition gets its own label, such as PARTITION_0, in
                                    // the progress output.
                                    ShowProgress(string.Format("PARTITION_{0}", partitions), totalPartitionSize, start, o, e);
                                };
                                pumper.Run();
                                Utilities.log(String.Format("Partition {0} has been written successfully.", partitions));
                            }
                        }
                    }
                }
            }
        }

        private static void CommitBackup(string mainBackupFolder, string diskName, string backupType, int copyNumber)
        {
            Utilities.log("Committing backup...");
            // The UTC timestamp is written as 14 digits, year down to seconds.
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            CBTini.IniWriteValue("BACKUP", "LastCopy", copyNumber.ToString());
            // The total is the previous count from CurrentBackup plus one for the copy being
            // committed.
            CBTini.IniWriteValue("BACKUP", "TotalCopyCount", (CurrentBackup.TotalCopyCount + 1).ToString());
            CBTini.IniWriteValue("BACKUP", "BackupType", backupType);


            // With Overwrite set, the temporary folder for this copy number is removed after the
            // new copy has been recorded.
            if (CurrentBackup.Overwrite)
            {
                Utilities.log("Deleting temporary old folder...");
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                try
                {
                    string bkpFolder = Utilities.GetTempBackupFolderName(mainBackupFolder, copyNumber);
                    if (Directory.Exists(bkpFolder))
                    {
                        Directory.Delete(bkpFolder, true);
                        Utilities.log("Temporary folder deleted successfully.");
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                        System.Threading.Thread.Sleep(2000);
                    }
                }
                catch (Exception ex)
                {
                    // A failed delete is only logged; the commit goes on and still records the
                    // copy. Line breaks in the message are replaced by spaces so the entry stays
                    // on one log line.
                    varglobal.ErrorID = "IdiCommitError";
                    varglobal.Error = ex.Message;
                    Utilities.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                    Utilities.log("ErrorSource: " + ex.Source);
                    Utilities.log("ErrorStackTrace: " + ex.StackTrace);
                }

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            }
            // Each copy gets its own section named by its number. Paths are stored relative to the
            // main folder; a BackupFolder ending in copy3 gives copy3\bkpfg-style entries such as
            // copy3\bkpcfg.ibin.
            CBTini.IniWriteValue(copyNumber.ToString(), "BackupType", backupType);
            CBTini.IniWriteValue(copyNumber.ToString(), "Date", CurrentBackup.CurrentBackupDate.ToString("yyyyMMddHHmmss"));
            CBTini.IniWriteValue(copyNumber.ToString(), "ConfigFile", Path.Combine(Path.GetFileName(CurrentBackup.BackupFolder), "bkpcfg.ibin"));
            CBTini.IniWriteValue(copyNumber.ToString(), "FullDiskPath", Path.Combine(Path.GetFileName(CurrentBackup.BackupFolder), diskName));
            varglobal.status = "F";
            varglobal.Risultato = "O";
            Utilities.log("Backup committed successfully.");

        }
        private static void DiscardBackup(string mainBackupFolder, string diskId, string backupType, int copyNumber, string bkpFolder, string errorMessage)
        {
            Utilities.log("Discarding backup...");
            try
            {
                // Checked because discard can run when CBTini has not been set.
                if (CBTini != null)
                {
                    // The copy's section is written with a null key and value, and DoReset is set
                    // to true.
                    CBTini.IniWriteValue(copyNumber.ToString(), null, null);
                    CBTini.IniWriteValue("BACKUP", "DoReset", "true");
                }

                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                // While patching, the folder is removed only when a patch size above zero was
                // recorded; otherwise it is kept.
                if (varglobal.currentDiskIsPatching)
                {
                    if (varglobal.currentDiskPatchSize > 0)
                    {
                        Directory.Delete(bkpFolder, true);
                    }
                }
                else
                {
                    Directory.Delete(bkpFolder, true);
                }

                Utilities.log("Temporary folder deleted successfully.");
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                System.Threading.Thread.Sleep(2000);
                // After the failed copy's folder is gone, a temporary folder kept from an
                // overwritten copy is moved back under the same path.
                if (CurrentBackup.Overwrite && Directory.Exists(CurrentBackup.TempBackupFolder))
                {
                    Directory.Move(CurrentBackup.TempBackupFolder, bkpFolder);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged and not rethrown, so the discard
                // message at the end is still logged.
                varglobal.ErrorID = "IdiDiscardError";
                varglobal.Error = ex.Message;
                errorMessage = errorMessage + ";" + ex.Message;
                Utilities.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utilities.log("ErrorSource: " + ex.Source);
                Utilities.log("ErrorStackTrace: " + ex.StackTrace);
            }

            Utilities.log("Backup discarded successfully.");
        }

        protected static void ShowProgressLite(string label,
                                                     double percentage)
        {
            try
            {
                // The leading carriage return puts the cursor back at the line start so each
                // update overwrites the last one.
                if (varglobal.show)
                {
                    Console.Write("\r{0} ({1}%)", label, percentage);
                }
            }
            catch (Exception) { }
        }

        protected static void ShowProgress(string label,
                                        long totalBytes,
                                        DateTime startTime,
                                        object sourceObject,
                                        PumpProgressEventArgs e)
        {
            string progress;
            try
            {
                //hh:mm:ss.f
                DateTime now = DateTime.Now;
                TimeSpan timeDifference = now - startTime;
                // Remaining time is elapsed time per byte times bytes left: 10 s elapsed with 1 GB
                // of 4 GB read gives 10000 / 1 GB * 3 GB = 30000 ms. With zero bytes read the
                // division gives Infinity or NaN, FromMilliseconds throws, and the catch skips
                // that update.
                TimeSpan timetoComplete = TimeSpan.FromMilliseconds((timeDifference.TotalMilliseconds / e.BytesRead) * (totalBytes - e.BytesRead));
                // Parts are written without zero padding, so 30 seconds is stored as 0:0:30:0.
                varglobal.ini.IniWriteValue("STATUS", "RemainingTime", ((int)timetoComplete.TotalHours).ToString() + ":" + timetoComplete.Minutes.ToString() + ":" + timetoComplete.Seconds.ToString() + ":" + timetoComplete.Milliseconds.ToString());
                // Integer division rounds the percentage down; a totalBytes of zero throws here
                // and the catch skips the rest.
                varglobal.ini.IniWriteValue("STATUS", "Progress", ((int)((e.BytesRead * 100) / totalBytes)).ToString());
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", System.DateTime.Now.ToString("yyyyMMddHHmmss"));

                if (varglobal.show)
                {
                    // The bar fills what is left of 55 columns after the label: PARTITION_0 has 11
                    // characters, leaving 44, and at 25% that is 11 equals signs and 33 spaces.
                    int width = 55 - label.Length;
                    int chars = (int)((e.BytesRead * width) / totalBytes);
                    progress = new String('=', chars) + new String(' ', width - chars);
                    // Only the first four arguments appear in the format string; the rest are not
                    // printed.
                    Console.Write("\r{0} ({1,3}%)  |{2}| {3:hh\\:mm\\:ss\\.f}", label, (e.BytesRead * 100) / totalBytes, progress, timetoComplete, timetoComplete.TotalHours, timetoComplete.Minutes, timetoComplete.Seconds, timetoComplete.Milliseconds);
                }
            }
            catch (Exception) { }

        }
    }
}
