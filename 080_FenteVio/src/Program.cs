/*
 * Acts as the console entry point. It reads the command line, opens the status INI file and
 * records start-up values. It then dispatches on the Command parameter to the matching helper in
 * VMachineLIST, MainFunctions, Backup or Restore. All work goes through static helpers that share
 * state in varglobal, chiefly the ini object, the counters and the result fields. After the chosen
 * command returns, those result fields are written back to the STATUS section, so the INI file
 * carries the outcome to whoever reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteVio
{
    /// <summary>
    /// Holds only Main; it keeps no state of its own and reads and writes everything through
    /// varglobal.
    /// </summary>
    class Program
    {

        #region Main Function

        static void Main(string[] args)
        {
            // The start time is taken in UTC before any setup, so the STATUS start stamp also
            // covers argument parsing.
            DateTime startTime = DateTime.UtcNow;
            varglobal.ini = null;
            // The file version of the running assembly is written to both PROGRAM/Version and
            // STATUS/Application Version below.
            varglobal.program_version = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
            // Parameters are parsed before the INI file is opened because the status file name
            // comes from them; an empty Statusfilename falls back to
            // varglobal.default_status_filename. The file is opened even when the check fails, so
            // the keys below are written for an invalid command line too.
            bool IsCMDControlOK = CommandLine.CheckParameters();
            if (CommandLine.Parameters.Statusfilename != "")
                varglobal.ini = new IniFile(CommandLine.Parameters.Statusfilename, true);
            else
                varglobal.ini = new IniFile(varglobal.default_status_filename, true);
            // Checks command line parameters
            if (IsCMDControlOK)
                IsCMDControlOK = CommandLine.checkCMD(CommandLine.Parameters.Command);

            // The command itself is validated only when the parameter check passed. An invalid
            // line is logged, and execution still continues to the switch below.
            if (IsCMDControlOK)
                Utility.log("AVVIO");
            else
                Utility.log("Invalid Command Line.");

            varglobal.tempFolder = CommandLine.Parameters.TempFolder;
            // Writes general INI file section "PROGRAM"
            varglobal.ini.IniWriteValue("PROGRAM", "Version", varglobal.program_version);
            // Writes general INI file section "STATUS"
            varglobal.ini.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
            // Start application uses a day-first format while LastWrite uses the compact
            // yyyyMMddHHmmss form; both stamps are UTC.
            varglobal.ini.IniWriteValue("STATUS", "Start application", startTime.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
            varglobal.ini.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

            // A CopyBufferSize that does not parse as an Int32, such as an empty string, falls
            // back to DefaultBufferSize.
            if (!Int32.TryParse(CommandLine.Parameters.CopyBufferSize, out varglobal.BufferSize))
                varglobal.BufferSize = varglobal.DefaultBufferSize;

            // The size actually in use, parsed or default, is what gets recorded here.
            varglobal.ini.IniWriteValue("BACKUP", "CopyBufferSize", varglobal.BufferSize.ToString());

            //recovery parallel setting
            if (String.IsNullOrEmpty(CommandLine.Parameters.BackupSets) || CommandLine.Parameters.BackupSets == "1" || !Int32.TryParse(CommandLine.Parameters.BackupSets, out varglobal.nOfBackupSets))
                varglobal.useBackupSets = false;
            else
                varglobal.useBackupSets = true;

            // BackupSets has just set useBackupSets: an empty value, "1" or a non-number turns it
            // off, while "4" turns it on with nOfBackupSets 4. For empty or "1" the short-circuit
            // skips TryParse, so nOfBackupSets keeps its earlier value. The command is matched in
            // upper case, so lowercase input selects the same branch.
            switch (CommandLine.Parameters.Command.ToUpper())
            {

                // -------------------------------------------------
                case "LIST":
                    VMachineLIST.List();
                    break;

                // -------------------------------------------------


                case "BACKUP":
                    // if ipcopy != NO
                    // VSS SNAPSHOT + IP SHARING (WINDOWS) 
                    if (CommandLine.Parameters.IpSharedCopy.ToUpper() != "NO")
                        MainFunctions.VSSCreate(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, CommandLine.Parameters.Volumes);
                    // LastWrite is refreshed whether or not the snapshot step ran, including when
                    // IpSharedCopy is NO in any letter case.
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;

                // -------------------------------------------------

                case "RCTBACKUP":

                    // BACKUP WITH TRACKING
                    // has to be executed when at least one vm is running / paused

                    varglobal.ProcessedFiles = 0;
                    // The counters are reset before the loop so the totals written after it cover
                    // only this run.
                    varglobal.ProcessedSize = 0;

                    // The lists are parallel and split on '|': entry i of each belongs to the same
                    // machine. VmNames and VmSections need at least as many entries as VmGuids, or
                    // indexing throws IndexOutOfRangeException, and VmNodes is indexed only in
                    // cluster mode. For example, VmGuids g1|g2 with VmNames a|b runs two
                    // iterations.
                    var vmGuidArray = CommandLine.Parameters.VmGuids.Split('|');
                    var vmNameArray = CommandLine.Parameters.VmNames.Split('|');
                    var vmSectionsArray = CommandLine.Parameters.VmSections.Split('|');
                    var vmNodeArray = CommandLine.Parameters.VmNodes.Split('|');
                    // Any non-empty Cluster value selects the cluster overload of RCTBackup for
                    // every machine in the list.
                    bool cluster = !String.IsNullOrEmpty(CommandLine.Parameters.Cluster);

                    // for each virtual machine 
                    for (int i = 0; i < vmGuidArray.Length && !varglobal.backupAborted; i++)
                    {
                        // CurrentVm is written as name|guid before each machine. The loop also
                        // stops before the next machine once varglobal.backupAborted is true.
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentVm", vmNameArray[i] + "|" + vmGuidArray[i]);
                        Utility.log("Starting RCT backup process...");

                        if (cluster == false)
                            Backup.RCTBackup(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, vmGuidArray[i], vmNameArray[i], vmSectionsArray[i], CommandLine.Parameters.Folder, CommandLine.Parameters.NofCopies, CommandLine.Parameters.BackupType.ToUpper(), CommandLine.Parameters.NETusername, Utility.HextoString(CommandLine.Parameters.NETpassword), CommandLine.Parameters.IMPusername, Utility.HextoString(CommandLine.Parameters.IMPpassword), CommandLine.Parameters.ListIniPath);
                        else
                        {
                            Utility.log("Starting cluster backup...");
                            Backup.RCTBackup(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, vmGuidArray[i], vmNameArray[i], vmSectionsArray[i], CommandLine.Parameters.Folder, CommandLine.Parameters.NofCopies, CommandLine.Parameters.BackupType.ToUpper(), CommandLine.Parameters.NETusername, Utility.HextoString(CommandLine.Parameters.NETpassword), CommandLine.Parameters.IMPusername, Utility.HextoString(CommandLine.Parameters.IMPpassword), CommandLine.Parameters.ListIniPath, cluster, CommandLine.Parameters.Cluster, vmNodeArray[i], CommandLine.Parameters.CsvNames, CommandLine.Parameters.CsvPaths);
                        }
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        Utility.log("Back to main process.");
                    }
                    
                    // The totals accumulated in varglobal during the loop are written once, after
                    // the last machine or after an abort.
                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedSize", varglobal.ProcessedSize.ToString());
                    break;

                // -------------------------------------------------

                case "SCAN":
                    // Folder, RestoreFolder and VHDdestination are trimmed of trailing
                    // backslashes, so D:\Bak\ is passed as D:\Bak.
                    Restore.ScanVm(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, CommandLine.Parameters.Folder.TrimEnd(new[] { '\\' }), CommandLine.Parameters.RestoreFolder.TrimEnd(new[] { '\\' }), CommandLine.Parameters.VmNames, CommandLine.Parameters.VmGuids, CommandLine.Parameters.NewIdFlag, CommandLine.Parameters.VHDdestination.TrimEnd(new[] { '\\' }), CommandLine.Parameters.BackupType, CommandLine.Parameters.NofCopies, CommandLine.Parameters.NETusername, Utility.HextoString(CommandLine.Parameters.NETpassword), CommandLine.Parameters.IMPusername, Utility.HextoString(CommandLine.Parameters.IMPpassword), CommandLine.Parameters.TempFolder);
                    break;

                // -------------------------------------------------

                case "REPLICA":
                    // BACKUP WITH TRACKING
                    // has to be executed when at least one vm is running
                    // reset counters to zero

                    varglobal.ProcessedFiles = 0;
                    varglobal.ProcessedSize = 0;

                    // Same parallel '|' split as RCTBACKUP but without a node list, and this loop
                    // has no abort check, so it runs over all listed machines.
                    var replicaVmGuidArray = CommandLine.Parameters.VmGuids.Split('|');
                    var replicaVmNameArray = CommandLine.Parameters.VmNames.Split('|');
                    var replicaVmSectionsArray = CommandLine.Parameters.VmSections.Split('|');

                    // for each virtual machine 
                    for (int i = 0; i < replicaVmGuidArray.Length; i++)
                    {
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentVm", replicaVmNameArray[i] + "|" + replicaVmGuidArray[i]);
                        // RemotePassword is passed as received, while the local, network and
                        // impersonation passwords go through Utility.HextoString first.
                        Backup.Replica
                            (
                            CommandLine.Parameters.User,
                            Utility.HextoString(CommandLine.Parameters.Password),
                            CommandLine.Parameters.Host,
                            CommandLine.Parameters.RemoteUser,
                            CommandLine.Parameters.RemotePassword,
                            CommandLine.Parameters.RemoteHost,
                            CommandLine.Parameters.DomainName,
                            replicaVmGuidArray[i],
                            replicaVmNameArray[i],
                            replicaVmSectionsArray[i],
                            CommandLine.Parameters.ReplicaMaxIncrementalNumber,
                            CommandLine.Parameters.ReplicaVmName,
                            CommandLine.Parameters.NETusername,
                            Utility.HextoString(CommandLine.Parameters.NETpassword),
                            CommandLine.Parameters.IMPusername,
                            Utility.HextoString(CommandLine.Parameters.IMPpassword),
                            CommandLine.Parameters.ListIniPath);

                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    }
                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedSize", varglobal.ProcessedSize.ToString());
                    break;

                // -------------------------------------------------

                case "RESTORE":
                    //  restore functions

                    //Se non specifico la cartella di restore viene imposta da default la cartella Public Documents

                    string defaultRestoreFolder = varglobal.defaultPublicDocumentsFolder + "\\Hyper-V";
                    Utility.log("Default restore folder: " + defaultRestoreFolder);

                    // The default folder, the Hyper-V subfolder of
                    // varglobal.defaultPublicDocumentsFolder, is created when missing even if an
                    // explicit RestoreFolder is given.
                    if (!System.IO.Directory.Exists(defaultRestoreFolder))
                        System.IO.Directory.CreateDirectory(defaultRestoreFolder);

                    // An empty RestoreFolder, or one made only of backslashes, becomes empty after
                    // trimming and falls back to the default; E:\Restore\ becomes E:\Restore.
                    string RestoreFolder = string.IsNullOrEmpty(CommandLine.Parameters.RestoreFolder.TrimEnd(new[] { '\\' })) ? defaultRestoreFolder : CommandLine.Parameters.RestoreFolder.TrimEnd(new[] { '\\' });

                    if (String.IsNullOrEmpty(RestoreFolder))
                        throw new System.Exception("Default restore folder not found");

                    Restore.RestoreVm(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, CommandLine.Parameters.Folder.TrimEnd(new[] { '\\' }), RestoreFolder, CommandLine.Parameters.VmNames, CommandLine.Parameters.VmGuids, CommandLine.Parameters.NewIdFlag, CommandLine.Parameters.VHDdestination.TrimEnd(new[] { '\\' }), CommandLine.Parameters.BackupType, CommandLine.Parameters.NofCopies, CommandLine.Parameters.NETusername, Utility.HextoString(CommandLine.Parameters.NETpassword), CommandLine.Parameters.IMPusername, Utility.HextoString(CommandLine.Parameters.IMPpassword), CommandLine.Parameters.TempFolder);

                    // WrongSessParam is read back from varglobal after RestoreVm and saved under
                    // RESTORE.
                    varglobal.ini.IniWriteValue("RESTORE", "WrongSessParam", varglobal.WrongSessParam.ToString());
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;

                // -------------------------------------------------

                case "VSSDEL":
                    //  VSS DELETES
                    MainFunctions.VSSDelete(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password), CommandLine.Parameters.Host, CommandLine.Parameters.DomainName, CommandLine.Parameters.VSSguids, CommandLine.Parameters.VSSpaths);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;

                // -------------------------------------------------

                case "SAVE":
                    //  VM PAUSE
                    VMachineLIST.ChangeStatus(CommandLine.Parameters.VirtualMachine, CommandLine.Parameters.Command);
                    // SAVE and START both call ChangeStatus with the Command text as given, not
                    // upper-cased.
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;

                // -------------------------------------------------

                case "START":
                    //  VM RESUME
                    VMachineLIST.ChangeStatus(CommandLine.Parameters.VirtualMachine, CommandLine.Parameters.Command);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    break;

                // -------------------------------------------------

                case "DEL_TEST":
                    // DEL_TEST and unknown commands do nothing here, but the result handling below
                    // still runs.
                    break;

                // -------------------------------------------------

                default:
                    break;

            }

            // A flagged error sets STATUS/Result to E; for commands not in oldCommands this value
            // is overwritten below by Risultato.
            if (varglobal.atLeastOneError)
                varglobal.ini.IniWriteValue("STATUS", "Result", "E");

            // Commands listed in varglobal.oldCommands skip this closing block, so their Stop
            // application, Status and final Result keys are not written here.
            if (!varglobal.oldCommands.Contains(CommandLine.Parameters.Command.ToUpper()))
            {
                varglobal.ini.IniWriteValue("STATUS", "Stop application", DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "Result", varglobal.Risultato);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.ini.IniWriteValue("STATUS", "Release", "SI");

                // A Risultato of "O" ends without error keys, and "A" refreshes LastWrite and
                // returns without them. Any other value also writes ErrorID and Error.
                if (varglobal.Risultato != "O")
                {
                    if (varglobal.Risultato == "A")
                    {
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        return;
                    }

                    varglobal.ini.IniWriteValue("STATUS", "ErrorID", varglobal.ErrorID);
                    varglobal.ini.IniWriteValue("STATUS", "Error", varglobal.Error);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }
            }
        }
    }

        #endregion

}
