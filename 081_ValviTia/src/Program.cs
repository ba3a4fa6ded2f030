using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValviTia.CBT;
using ValviTia.Utility;

namespace ValviTia
{
    class Program
    {
        /// <summary>
        /// Entry point: parses the command line, opens the status INI file, runs one command
        /// through MainMethods and writes the outcome back to the INI for the calling product.
        /// </summary>
        static void Main(string[] args)
        {
            DateTime startTime = DateTime.UtcNow;
            varglobal.program_version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            bool isCmdOk = CommandLine.CheckParameters();
            var p = CommandLine.Parameters;
            varglobal.ini = new IniFile(p.Statusfilename != "" ? p.Statusfilename : varglobal.default_status_filename, true);
            if (isCmdOk)
                isCmdOk = CommandLine.checkCMD(p.Command);
            varglobal.show = p.Show.ToUpper() == "YES";
            varglobal.status = "F";
            varglobal.Risultato = "E";

            varglobal.ini.IniWriteValue("PROGRAM", "Version", varglobal.program_version);
            varglobal.ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
            varglobal.ini.IniWriteValue("STATUS", "Start application", startTime.ToString("dd-MM-yyyy HH:mm:ss.ffff"));
            varglobal.ini.IniWriteValue("STATUS", "Command", p.Command);
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

            varglobal.useBackupSets = !string.IsNullOrEmpty(p.BackupSets) && p.BackupSets != "1" && int.TryParse(p.BackupSets, out varglobal.nOfBackupSets);
            varglobal.disableExtDasdIo = p.DisableExtDasdIo.ToUpper() == "YES";
            ulong containerFlag;
            if (ulong.TryParse(p.SetContainerFlag, out containerFlag))
                varglobal.SetContainerFlag = (CBT_CONTAINER_FLAG)containerFlag;

            if (!isCmdOk)
            {
                Utilities.log("Invalid Command Line.");
                varglobal.ErrorID = "InvalidCommandLine";
                varglobal.Error = "Invalid command line";
            }
            else
            {
                Utilities.log("START " + p.Command.ToUpper());
                try
                {
                    Run(p);
                }
                catch (Exception ex)
                {
                    varglobal.Risultato = "E";
                    varglobal.ErrorID = p.Command.ToUpper() + "Error";
                    varglobal.Error = ex.Message;
                    varglobal.ini.IniWriteValue("ERROR", "Message", ex.Message);
                    varglobal.ini.IniWriteValue("ERROR", "Stacktrace", ex.StackTrace);
                    Utilities.log("Error Message: " + ex.Message);
                    Utilities.log("Error StackTrace: " + ex.StackTrace);
                }
            }

            varglobal.ini.IniWriteValue("STATUS", "Stop application", DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:ss.ffff"));
            varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
            varglobal.ini.IniWriteValue("STATUS", "Result", varglobal.Risultato);
            if (varglobal.Risultato != "O")
            {
                varglobal.ini.IniWriteValue("STATUS", "ErrorID", varglobal.ErrorID);
                varglobal.ini.IniWriteValue("STATUS", "Error", varglobal.Error);
            }
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            varglobal.ini.IniWriteValue("STATUS", "Release", "SI");
            Environment.Exit(varglobal.Risultato == "O" ? 0 : 1);
        }

        private static void Run(CommandLineParameters p)
        {
            switch (p.Command.ToUpper())
            {
                case "LIST":
                    WmiHelper.Connect(p.ServerName);
                    MainMethods.GetDisksLayout(p.ExcludeUSB.ToUpper() == "YES", p.ExcludeVirtual.ToUpper() == "YES");
                    break;

                case "BACKUP":
                    int copies;
                    if (!int.TryParse(p.NofCopies, out copies))
                        copies = 1;
                    var failed = new List<string>();
                    foreach (var operation in Operations.GetBackupOperations(p.DiskGuids, p.Volumes, p.SrcDiskType, p.WinVolume, p.WinPartIndex, p.Folder, p.DriveLetters))
                    {
                        string realDestPath = "";
                        varglobal.result = "";
                        if (operation.SourceDiskType.ToUpper() == "GPT")
                            MainMethods.BackupDiskGPT_V3(operation.DiskGuid, operation.DiskIndex, p.Partitions, operation.Volumes, operation.WinVolume, operation.WinPartIndex, p.OutputVdFormat, p.CreateFileOptions, operation.DestFolder, copies, p.BackupType, p.ResetCBT.ToUpper() == "YES", p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile, p.JobName, operation.SourceVolumesIncluded, ref realDestPath);
                        else
                            MainMethods.BackupDiskMBR_V3(operation.DiskGuid, operation.DiskIndex, p.Partitions, operation.Volumes, operation.WinVolume, operation.WinPartIndex, p.OutputVdFormat, p.CreateFileOptions, operation.DestFolder, copies, p.BackupType, p.ResetCBT.ToUpper() == "YES", p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile, p.JobName, operation.SourceVolumesIncluded, ref realDestPath);
                        varglobal.ini.IniWriteValue("DISK_" + operation.DiskIndex, "RealDestinationPath", realDestPath);
                        if (varglobal.result != "O")
                            failed.Add(operation.DiskIndex);
                    }
                    if (!string.IsNullOrEmpty(p.CheckFile))
                        varglobal.ini.IniWriteValue("STATUS", "VerificationStatus", varglobal.verificationStatus.ToString());
                    varglobal.status = "F";
                    varglobal.Risultato = failed.Count == 0 ? "O" : "E";
                    if (failed.Count > 0)
                    {
                        varglobal.ErrorID = "BackupError";
                        varglobal.Error = "Backup of disk " + string.Join(", ", failed) + " failed: " + varglobal.Error;
                    }
                    break;

                case "RESTORE":
                    Restore(p.Folder, int.Parse(p.NofCopies), uint.Parse(p.DestinationDisk), string.IsNullOrEmpty(p.TempFolder) ? p.Folder : p.TempFolder);
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                    break;

                case "CLONING":
                    if (!string.IsNullOrEmpty(p.DestinationDisk))
                        MainMethods.DiskToDisk(p.SourceDisk, p.DestinationDisk, p.Partitions, p.Volumes, p.WinVolume, p.KeepIdPart.ToUpper() == "YES", p.SrcDiskType, p.DoVss.ToUpper() != "NO", p.VdPath, (int)DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile);
                    else if (p.SrcDiskType.ToUpper() == "GPT")
                        MainMethods.CloneDiskGPT(p.SourceDisk, p.Partitions, p.Volumes, p.WinVolume, p.KeepIdPart.ToUpper() == "YES", p.OutputVdFormat, p.CreateFileOptions, p.VdPath, (int)DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile);
                    else
                        MainMethods.CloneDiskMBR(p.SourceDisk, p.Partitions, p.Volumes, p.WinVolume, p.WinPartIndex, p.OutputVdFormat, p.CreateFileOptions, p.VdPath, p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile);
                    break;

                case "TEST":
                    MainMethods.TestDiskMBR(p.SourceDisk, p.Partitions, p.Volumes, p.WinVolume, p.WinPartIndex, p.OutputVdFormat, p.CreateFileOptions, p.VdPath, p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile);
                    if (!string.IsNullOrEmpty(p.CheckFile))
                        varglobal.ini.IniWriteValue("STATUS", "VerificationStatus", varglobal.verificationStatus.ToString());
                    break;

                case "UPDATE":
                    MainMethods.UpdateDiskGPT(p.SourceDisk, p.Partitions, p.Volumes, p.WinVolume, p.KeepIdPart.ToUpper() == "YES", p.OutputVdFormat, p.CreateFileOptions, p.VdPath, (int)DiskCloningClasses.VSS_BACKUP_TYPE.VSS_BT_COPY, p.NETusername, p.NETpassword, p.IMPusername, p.IMPpassword, p.CheckFile);
                    break;

                case "BOOTRES":
                    RestoreImageToDisk(p.VdPath, @"\\.\PhysicalDrive" + p.DestinationDisk, varglobal.ini.path);
                    varglobal.status = "F";
                    varglobal.Risultato = "O";
                    break;
            }
        }

        /// <summary>
        /// Writes a VHD or VHDX image onto a physical disk through V2D.dll: the disk is taken
        /// offline and cleaned, the image's present blocks are dumped at their place (progress in
        /// the status file), and the disk is brought online again.
        /// </summary>
        private static void RestoreImageToDisk(string imagePath, string diskPath, string statusPath)
        {
            Utilities.log("Restoring image " + imagePath + " onto " + diskPath);
            using (var image = V2D.HandleMethods.OpenVirtualDiskFile(imagePath))
            using (var disk = V2D.HandleMethods.OpenPhysicalDrive(diskPath))
            {
                V2D.DiskManagementMethods.BringDiskOffline(diskPath, statusPath);
                V2D.DiskManagementMethods.DiskClean(diskPath, true, true, false, statusPath);
                bool dumped;
                if (V2D.VhdxMethods.IsFileIdentifierValid(image))
                {
                    if (!V2D.VhdxMethods.IsFirstHeaderValid(image) && !V2D.VhdxMethods.IsSecondHeaderValid(image))
                        throw new InvalidDataException("The VHDX file has no valid header: " + imagePath);
                    var regions = V2D.VhdxMethods.GetRegionTableEntries(image);
                    var metadata = V2D.VhdxMethods.GetVhdxMetadata(image, (long)regions.metadata_offset);
                    dumped = V2D.VhdxMethods.DumpVhdxToDisk(image, disk, new V2D.VhdxMethods.VHDX_DUMP_INPUT
                    {
                        virtualDiskSize = metadata.virtualDiskSize,
                        blockSize = metadata.blockSize,
                        logicalSectorSize = metadata.logicalSectorSize,
                        bat_length = regions.bat_length,
                        bat_offset = regions.bat_offset,
                    }, statusPath);
                }
                else if (V2D.VhdMethods.IsFooterValid(image))
                {
                    var header = V2D.VhdMethods.ReadDynHeader(image);
                    dumped = V2D.VhdMethods.DumpVHDtoDisk(image, disk, statusPath, header.maxTableEntries);
                }
                else
                {
                    throw new InvalidDataException("Not a VHD or VHDX file: " + imagePath);
                }
                V2D.DiskManagementMethods.BringDiskOnline(diskPath, statusPath);
                if (!dumped)
                    throw new IOException("The image could not be written onto " + diskPath);
            }
            Utilities.log("Image restored onto " + diskPath);
        }

        /// <summary>
        /// Restores disk destinationDisk to the backup's copy nth: the full copy (the image in the folder of
        /// copy 0 of the disk folder's .ibdi file) is copied into workFolder, each incremental copy from 001 to
        /// nth is laid over it (its P_n.ibvhd files with the bitmaps its bkpcfg.ibin names), and
        /// the result is written onto the disk.
        /// </summary>
        private static void Restore(string diskFolder, int nth, uint destinationDisk, string workFolder)
        {
            string ibdiFile = Directory.GetFiles(diskFolder, "IBDI_DISK*.ibdi").FirstOrDefault();
            if (ibdiFile == null)
                throw new FileNotFoundException("No backup description (IBDI_DISK*.ibdi) in " + diskFolder);
            var ibdi = new IniFile(ibdiFile, true);
            string fullFolder = Path.GetDirectoryName(Path.Combine(diskFolder, ibdi.IniReadValue("0", "ConfigFile", "")));
            string full = Directory.GetFiles(fullFolder).FirstOrDefault(f => f.EndsWith(".vhdx", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".vhd", StringComparison.OrdinalIgnoreCase));
            if (full == null)
                throw new FileNotFoundException("No full copy image (VHDX or VHD) in " + fullFolder);
            string image = Path.Combine(workFolder, "RESTORE_" + Path.GetFileName(full));
            Utilities.log("Restoring " + full + " up to copy " + nth + " onto disk " + destinationDisk);
            varglobal.ini.IniWriteValue("STATUS", "Status", "C");
            File.Copy(full, image, true);

            var incrementals = new List<string[]>();
            var bitmaps = new List<string[]>();
            for (int copy = 1; copy <= nth; copy++)
            {
                string config = ibdi.IniReadValue(copy.ToString(), "ConfigFile", "");
                if (config == "")
                    throw new InvalidDataException("Copy " + copy + " is not in " + ibdiFile);
                string copyFolder = Path.GetDirectoryName(Path.Combine(diskFolder, config));
                var cfg = new IniFile(Path.Combine(diskFolder, config), true);
                int count = cfg.IniReadInteger("PARTITIONS", "count", 0);
                incrementals.Add(Enumerable.Range(0, count).Select(i => Path.Combine(copyFolder, "P_" + i + ".ibvhd")).ToArray());
                bitmaps.Add(Enumerable.Range(0, count).Select(i => cfg.IniReadValue("P_" + i, "bitmap_name", "")).Select(b => b == "" ? "" : Path.Combine(copyFolder, b)).ToArray());
            }
            MainMethods.PatchDiskFromVolumeDiffFiles(image, incrementals, bitmaps);

            using (var source = MainMethods.GetVhdHandle(image, Path.GetExtension(image).TrimStart('.').ToUpper()))
            using (var disk = new DiskCloningClasses.Disk(destinationDisk))
            {
                var pump = new DiscUtils.Streams.StreamPump { InputStream = source.Content, OutputStream = disk.Content, SparseCopy = false };
                pump.Run();
            }
            File.Delete(image);
            varglobal.ini.IniWriteValue("RESTORE", "RestoredCopy", nth.ToString());
            varglobal.ini.IniWriteValue("RESTORE", "DestinationDisk", destinationDisk.ToString());
            Utilities.log("Disk " + destinationDisk + " restored to copy " + nth);
        }
    }
}
