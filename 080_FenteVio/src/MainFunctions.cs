/*
 * Drives three remote jobs over WMI and records their progress in shared global state and the
 * global INI: creating Volume Shadow Copies with a disk share for each, deleting those shares and
 * shadow copies, and exporting a Hyper-V virtual machine as a full or reference-point-based
 * backup. Each method first sets status to "C" and writes it with a UTC timestamp, builds a
 * ManagementScope for the target server, and ends with status "F" and Risultato "O" or "E".
 * Exceptions are caught at method level, logged with source and stack trace, and turned into
 * Risultato "E" instead of being rethrown. RCTExport also keeps a per-VM .ibhv file that carries
 * the copy counter and reference point IDs from one run to the next.
 */
using System;
using System.Linq;
using System.Management;
using System.Security;

namespace FenteVio
{
    public class MainFunctions
    {
        #region VSS Functions
        /// <summary>
        /// For each volume a shadow copy is made, its device object is looked up by ID and shared
        /// under the ID as name, and SHADOW_COPIES gets an entry keyed by the loop index.
        /// </summary>
        internal static void VSSCreate(string user, string pass, string server, string nomedominio, string volumes)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                Utility.log("Volumes that will be snapshot: " + volumes);
                // Split keeps empty items, so a trailing '|' adds an empty volume name that is
                // still passed to Create.
                varglobal.VOL_LIST = volumes.Split('|').ToList();
                string password = pass;
                string powerShellUri = "http://" + server + "." + nomedominio + "/powershell";
                SecureString securepassword = new SecureString();
                foreach (char c in password)
                {
                    securepassword.AppendChar(c);
                }

                ConnectionOptions con = null;


                string root = string.Format(@"\\{0}\root\CIMV2", server);
                // With no user name the scope connects with the process's own credentials;
                // otherwise NTLM domain authentication is used with the given user and password.
                if (!string.IsNullOrEmpty(user))
                {
                    con = new ConnectionOptions
                    {
                        Username = user,
                        Password = pass,
                        Authority = "ntlmdomain:"
                    };
                }
                ManagementScope NewScope = new ManagementScope(root);
                if (con != null)
                { NewScope = new ManagementScope(root, con); }
                Win32ShadowCopyService service = new Win32ShadowCopyService(NewScope);
                // i numbers the SHADOW_COPIES entries 0, 1, 2 in volume order, matching the
                // Status_VSS0, Status_VSS1 keys.
                int i = 0;
                foreach (string vol in varglobal.VOL_LIST)
                {
                    Utility.log("ShadowCopy for volume: " + vol + " will be created.");
                    string vss = service.Create(vol, "ClientAccessible");
                    // IDs are appended to the shared VSSIDarray, which this method does not clear,
                    // so repeated calls accumulate entries.
                    varglobal.VSSIDarray.Add(vss);
                    varglobal.ini.IniWriteValue("SHADOW_COPIES", "Status_VSS" + i, "True");

                    ObjectQuery theQuery = new ObjectQuery
                        (string.Format(System.Globalization.CultureInfo.InvariantCulture
                                            , "SELECT * FROM {0} WHERE ID='{1}'"
                                            , "WIN32_ShadowCopy"
                                            , vss));

                    string DeviceObject = "";

                    using (ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(NewScope, theQuery))
                    {
                        using (ManagementObjectCollection shadowCopies = moSearcher.Get())
                        {
                            // DeviceObject gets a trailing backslash to serve as the share path;
                            // if no copy matches it stays empty, and with several matches the last
                            // one wins.
                            if (!(shadowCopies == null || shadowCopies.Count == 0))
                            {
                                foreach (ManagementBaseObject IDObject in shadowCopies)
                                {
                                    DeviceObject = IDObject["DeviceObject"] + "\\";
                                }
                            }
                        }
                    }

                    // For volume "C:\" and ID "{x}" this gives "C:\{x}"; the path is only recorded
                    // in the INI, not created here.
                    string symlink = vol.TrimEnd('\\') + "\\" + vss;

                    Win32Share ws = new Win32Share(NewScope);

                    // The share is named after the shadow copy ID, which is how VSSDelete finds it
                    // again. Win32Share.Create returns true or throws, so a failed share jumps to
                    // the catch and leaves the later volumes untouched.
                    if (ws.Create(DeviceObject, vss, Win32Share.Type.DiskDrive, 0, "", ""))
                    {
                        // The entry has the form "id|path", for example key 0 with value
                        // "{x}|C:\{x}".
                        varglobal.ini.IniWriteValue("SHADOW_COPIES", "" + i, vss + "|" + symlink);
                    }
                    else
                    {
                        varglobal.ini.IniWriteValue("SHADOW_COPIES", "" + i, vss + "|" + symlink + "|MKLINK_FAILED");
                        varglobal.ini.IniWriteValue("ERROR", "MKLINK_VSS" + i, vss + "|" + symlink + "|MKLINK_FAILED");
                    }
                    i++;
                }

                varglobal.status = "F";
                varglobal.Risultato = "O";
            }
            catch (Exception ex)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.Message;
                // Line breaks in the message become spaces so the error stays on one log line.
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }

        /// <summary>
        /// Takes comma-separated shadow copy IDs; for each it deletes the Win32_Share named after
        /// the ID, then the shadow copy itself, recording SHAREDEL and VSSDEL results per ID.
        /// </summary>
        internal static void VSSDelete(string user, string pass, string server, string nomedominio, string VSSguids, string VSSpaths)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.VssToDel = VSSguids.Split(',');
                varglobal.VssPathToDel = VSSpaths.Split(',');
                string password = pass;
                string powerShellUri = "http://" + server + "." + nomedominio + "/powershell";
                SecureString securepassword = new SecureString();
                foreach (char c in password)
                {
                    securepassword.AppendChar(c);
                }



                ConnectionOptions con = null;
                string root = string.Format(@"\\{0}\root\CIMV2", server);
                if (!string.IsNullOrEmpty(user))
                {
                    con = new ConnectionOptions
                    {
                        Username = user,
                        Password = pass,
                        Authority = "ntlmdomain:"
                    };
                }
                ManagementScope NewScope = new ManagementScope(root);
                if (con != null)
                { NewScope = new ManagementScope(root, con); }

                Win32ShadowCopyService service = new Win32ShadowCopyService(NewScope);
                Win32Share share = new Win32Share(NewScope);

                Utility.log("Ixlebex will delete following shadow copies: " + VSSguids);
                bool vssDelFailed = false;

                foreach (string VSSid in varglobal.VssToDel)
                {
                    // Escapes backslashes and single quotes so the ID fits inside a quoted WQL
                    // string; "a'b" becomes "a\'b". The escaped form is used for both queries
                    // below.
                    string wqlId = VSSid.Replace("\\", "\\\\").Replace("'", "\\'");
                    ObjectQuery theQueryShare = new ObjectQuery
                        (string.Format(System.Globalization.CultureInfo.InvariantCulture
                                            , "SELECT * FROM {0} WHERE NAME='{1}'"
                                            , "WIN32_Share"
                                            , wqlId));
                    // A missing share is not treated as an error: an empty result goes straight on
                    // to the shadow copy query.
                    using (ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(NewScope, theQueryShare))
                    {
                        using (ManagementObjectCollection shadowCopies = moSearcher.Get())
                        {
                            if (!(shadowCopies == null || shadowCopies.Count == 0))
                            {
                                foreach (ManagementObject IDObject in shadowCopies)
                                {
                                    Utility.log("Delete hs for vss : " + VSSid);
                                    // A nonzero Delete return is recorded as False and thrown,
                                    // which leaves the loop through the outer catch, so IDs after
                                    // it are not processed.
                                    uint ret = (uint)IDObject.InvokeMethod("Delete", null, null)["ReturnValue"];
                                    if (ret == 0)
                                    {
                                        Utility.log("Hs deleted successfully");
                                        varglobal.ini.IniWriteValue("SHAREDEL", VSSid, "True");
                                    }
                                    else
                                    {
                                        varglobal.ini.IniWriteValue("SHAREDEL", VSSid, "False");
                                        varglobal.Risultato = "E";
                                        throw new System.Exception("Error " + ret.ToString() + " while deleting share for shadow copy: " + VSSid);
                                    }
                                }

                            }
                        }
                    }

                    ObjectQuery theQuery = new ObjectQuery
                        (string.Format(System.Globalization.CultureInfo.InvariantCulture
                                            , "SELECT * FROM {0} WHERE ID='{1}'"
                                            , "WIN32_ShadowCopy"
                                            , wqlId));

                    using (ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(NewScope, theQuery))
                    {

                        using (ManagementObjectCollection shadowCopies = moSearcher.Get())
                        {
                            if (!(shadowCopies == null || shadowCopies.Count == 0))
                            {
                                foreach (ManagementObject IDObject in shadowCopies)
                                {
                                    // Unlike a share failure, a shadow copy delete failure is
                                    // caught here, so the loop moves on to the next ID and only
                                    // vssDelFailed keeps track of it.
                                    try
                                    {
                                        Utility.log("Deleting ShadowCopy: " + VSSid);
                                        IDObject.Delete();
                                        varglobal.ini.IniWriteValue("VSSDEL", VSSid, "True");
                                        Utility.log("ShadowCopy deleted successfully");
                                    }
                                    catch (Exception ex)
                                    {
                                        varglobal.ini.IniWriteValue("VSSDEL", VSSid, "False");
                                        varglobal.Risultato = "E";
                                        vssDelFailed = true;
                                        varglobal.Error = ex.Message;
                                        varglobal.ErrorID = "VSSDEL_ERR";
                                        Utility.log("Error " + ex.Message + " while deleting share for shadow copy: " + VSSid);
                                        Utility.log("ErrorSource: " + ex.Source);
                                        Utility.log("ErrorStackTrace: " + ex.StackTrace);
                                    }


                                }

                            }


                        }
                    }

                }

                // This point is reached even after a shadow copy delete fails, and Risultato then
                // stays "E".
                Utility.log("All ShadowCopies have been deleted successfully");
                varglobal.status = "F";
                // vssDelFailed is the only failure that can reach this line, since share failures
                // throw.
                varglobal.Risultato = vssDelFailed ? "E" : "O";

            }
            catch (Exception ex)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.Message;
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }
        #endregion

        #region RCT Functions

        /// <summary>
        /// Backs up one VM to destinationPath\vmName, choosing a full copy, an incremental ("I") or
        /// a differential ("D") from the .ibhv history; for example type "I" with LastCopy "2"
        /// exports copy 3 against the reference point saved in section [2].
        /// </summary>
        internal static void RCTExport(string user, string pass, string server, string nomedominio,
            string vmId, string vmName, string destinationPath, string NofCopies, string backupType,
            string networkUser, string networkPass, string IMPusername, string IMPpassword)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                ConnectionOptions con = null;
                IniFile configFile;  
                // int.Parse throws on a non-numeric count, which ends the run in the catch below
                // with Risultato "E".
                int NumOfCopies = int.Parse(NofCopies);
                string root = string.Format(@"\\{0}\root\virtualization\v2", server);  //for 2012 r2
                if (!string.IsNullOrEmpty(user))
                {
                    con = new ConnectionOptions
                    {
                        Username = user,
                        Password = pass,
                        Authority = "ntlmdomain:"
                    };
                }
                ManagementScope NewScope = new ManagementScope(root);
                if (con != null)
                { NewScope = new ManagementScope(root, con); }

                string UNC = "";
                // The network connection is attempted only when both network user and password are
                // non-empty; a nonzero connect result is logged there without throwing, and the
                // export goes on.
                if (networkUser != "" && networkPass != "")
                {
                    Utility.log("Network credentials passed to Ixlebex. Connection will be created for destination path: " + destinationPath);
                    NetworkUtility.getNetworkImpersonationRights(destinationPath, IMPusername, IMPpassword, networkUser, networkPass, out UNC);
                }


                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                #region Get Backup information and params
                int SnapshotCounter = 0;
                string ReferencePointId = "";
                bool NewFull = false;
                // Trailing backslashes are removed so the folder joins with exactly one separator:
                // "\\srv\bk\" plus "vm1" gives "\\srv\bk\vm1".
                destinationPath = destinationPath.TrimEnd('\\');
                string vmBackupDestFolder = destinationPath + "\\" + vmName;
                if (!System.IO.Directory.Exists(vmBackupDestFolder))
                {
                    //Create backup directory
                    Utility.log("Creating backup directory...");
                    System.IO.Directory.CreateDirectory(vmBackupDestFolder);
                    Utility.log("Backup directory created successfully: " + vmBackupDestFolder);
                }
                else
                {
                    Utility.log("Backup directory found: " + vmBackupDestFolder);
                }

                // The .ibhv file is the VM's backup history; an existing one keeps its copies and
                // only takes the new NumOfCopies.
                if (System.IO.File.Exists(vmBackupDestFolder + "\\" + "IBCT_" + vmId + ".ibhv"))
                {
                    configFile = new IniFile(vmBackupDestFolder + "\\" + "IBCT_" + vmId + ".ibhv");
                    Utility.log("Ibhv file found: " + vmBackupDestFolder + "\\" + "IBCT_" + vmId + ".ibhv");
                    configFile.IniWriteValue("BACKUP", "NumOfCopies", NumOfCopies.ToString());

                }
                else
                {
                    configFile = new IniFile(vmBackupDestFolder + "\\" + "IBCT_" + vmId + ".ibhv");
                    configFile.IniWriteValue("BACKUP", "VmId", vmId);
                    configFile.IniWriteValue("BACKUP", "VmName", vmName);
                    configFile.IniWriteValue("BACKUP", "NumOfCopies", NumOfCopies.ToString());
                    // An empty LastCopy makes the parse below fail, so the first run always
                    // produces a full copy at counter 0.
                    configFile.IniWriteValue("BACKUP", "LastCopy", "");
                    configFile.IniWriteValue("BACKUP", "BackupType", backupType);
                    configFile.IniWriteValue("BACKUP", "FirstExecution", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                }

                //Read backup information from the file
                string LastCopy = configFile.IniReadValue("BACKUP", "LastCopy");
                string lastBackupType = configFile.IniReadValue("BACKUP", "BackupType");
                // The history is continued only if LastCopy is a number and the backup type
                // matches the last run; switching between I, D and F restarts at a full copy.
                if (int.TryParse(LastCopy, out SnapshotCounter) && (lastBackupType == backupType))
                {

                    switch (backupType)
                    {
                        // Incremental: the next counter, referenced to the point saved by the
                        // previous copy.
                        case "I":
                            SnapshotCounter = SnapshotCounter + 1;
                            ReferencePointId = configFile.IniReadValue(LastCopy, "RefPointId");
                            break;
                        // Differential: the next counter, always referenced to the point saved by
                        // the full copy in section [0].
                        case "D":
                            SnapshotCounter = SnapshotCounter + 1;
                            ReferencePointId = configFile.IniReadValue("0", "RefPointId");
                            break;
                        case "F": //In this case also the full set a new starting point for subsequent differential backups.
                            SnapshotCounter = 0;
                            ReferencePointId = "";
                            break;
                    }

                }
                else
                {
                    SnapshotCounter = 0;
                    ReferencePointId = "";
                }

                if (SnapshotCounter > NumOfCopies || ReferencePointId.Length < 32)
                {
                    SnapshotCounter = 0;
                    ReferencePointId = "";
                    NewFull = true;
                }
                #endregion //Get Backup information and params

                #region Create backup folder structure
                // Create snapshot folder structure. We need it to know the target folder in advance because we need specify
                // it while exporting the virtual machine.
                string currentBackupFolder = Utility.GetBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter);
                // For a new full, an existing slot folder is moved aside instead of deleted, so
                // the old full survives until the new export and conversion succeed; reusing a
                // slot outside a new full deletes the old copy in it.
                if (!System.IO.Directory.Exists(currentBackupFolder))
                {
                    System.IO.Directory.CreateDirectory(currentBackupFolder);
                }
                else if (NewFull)
                {
                    System.IO.Directory.Move(currentBackupFolder
                        , Utility.GetTempBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter));
                    System.IO.Directory.CreateDirectory(currentBackupFolder);
                }
                else //Backup status it's already created, we delete it 
                {
                    System.IO.Directory.Delete(currentBackupFolder, true);
                    System.IO.Directory.CreateDirectory(currentBackupFolder);
                }
                #endregion //Create backup folder structure

                #region Create snapshot and reference point and export virtual machine
                // Get the image management service.
                GenericWmi.GetImageManagementService(NewScope);

                // First, we need to obtain the VM Snapshot Service to create and convert snapshots.
                ManagementObject VmSvcMgmt = RCTHyperV.VmSnapshot.GetVirtualMachineSnapshotService(NewScope);

                // Get reference point service (used to create and delete reference points)
                RCTHyperV.ReferencePoint.GetVirtualSystemReferencePointService(NewScope);

                // Next, we obtain System Management Service used to export virtual machines
                ManagementObject svcVmMgmt = RCTHyperV.VmManagement.GetVirtualSystemManagementService(NewScope);

                // Then, create the snapshot for the backup.
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                // CurrentOperation steps through SNAP, SNAP_OK, CONVERT, CONVERT_OK and the retry
                // or error markers in the global INI, so its last value shows the step a run
                // reached.
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP");

                // Create the snapshot
                ManagementObject snapshot = RCTHyperV.VmSnapshot.CreateSnapshot(VmSvcMgmt, vmId, RCTHyperV.VmSnapshot.ConsistencyLevel.ApplicationConsistent);
                // Ok, snapshot has been created.
                if (snapshot != null)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP_OK");
                    // Obtain the snapshot id
                    string snapshotId = (string)snapshot["InstanceID"];

                    //Write to the ini file the snapshot id associated with the current copy number
                    configFile.IniWriteValue("" + SnapshotCounter, "SnapshotId", snapshotId);

                    // Export the virtual machine.
                    bool exported = false;

                    // Copy 0 is exported with no reference point; later copies look up the saved
                    // reference point by VM and ID and pass it to the export.
                    if (SnapshotCounter == 0)
                    {
                        exported = RCTHyperV.VmManagement.ExportSystemDefinition(svcVmMgmt, vmId,
                            currentBackupFolder, RCTHyperV.VmManagement.SnapshotConfiguration.ExportOneSnapshotUseVmId, snapshot, null);
                    }
                    else
                    {
                        // Get reference point
                        ManagementObject refPoint = RCTHyperV.ReferencePoint.GetReferecencePointById(vmId, ReferencePointId, NewScope);

                        exported = RCTHyperV.VmManagement.ExportSystemDefinition(svcVmMgmt, vmId,
                                currentBackupFolder, RCTHyperV.VmManagement.SnapshotConfiguration.ExportOneSnapshotUseVmId, snapshot, refPoint);

                    }

                    if (exported)
                    {
                        // Machine exported successfully
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT");
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));


                        //Converting the snapshot to a reference point
                        ManagementObject refPoint = RCTHyperV.VmSnapshot.ConvertToReferencePoint(VmSvcMgmt, snapshot);
                        // The InstanceID stored as RefPointId in this copy's section is what the
                        // next incremental run, or for copy 0 every differential run, reads as its
                        // reference.
                        if (refPoint != null)
                        {
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_OK");
                            string refPointId = (string)refPoint["InstanceID"];
                            configFile.IniWriteValue("" + SnapshotCounter, "RefPointId", refPointId);
                            configFile.IniWriteValue("" + SnapshotCounter, "DateTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                            // LastCopy is cleared here and set to the counter again once both
                            // branches rejoin below.
                            configFile.IniWriteValue("BACKUP", "LastCopy", "");
                            configFile.IniWriteValue("BACKUP", "BackupType", backupType);
                            if (NewFull)
                            {
                                System.IO.Directory.Delete(Utility.GetTempBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter), true);
                            }
                        }
                        else
                        {
                            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_RETRY");
                            Utility.log("Failed to convert snapshot to reference point. Retrying operation in a few seconds...");

                            //Wait few seconds and convert the snapshot to reference point again...
                            System.Threading.Thread.Sleep(5000);

                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_2");
                            // Only one retry is made; if both conversions fail, no RefPointId is
                            // stored for this copy, so an incremental run after it reads an empty
                            // ID and falls back to a full.
                            refPoint = RCTHyperV.VmSnapshot.ConvertToReferencePoint(VmSvcMgmt, snapshot);

                            if (refPoint != null)
                            {
                                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_OK");
                                string refPointId = (string)refPoint["InstanceID"];
                                configFile.IniWriteValue("" + SnapshotCounter, "RefPointId", refPointId);
                                configFile.IniWriteValue("" + SnapshotCounter, "DateTime", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                                if (NewFull)
                                {
                                    Utility.log("Deleting temporary old folder...");
                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP");
                                    System.IO.Directory.Delete(Utility.GetTempBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter), true);
                                    Utility.log("Temporary folder deleted successfully.");
                                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELTEMP_OK");
                                }
                            }
                            else
                            {
                                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "CONVERT_ERR2");
                                Utility.log("Failed to convert snapshot to reference point at second attempt.");
                            }
                        }

                        // Reached whether or not a conversion succeeded, and the run is reported
                        // as "O" in both cases.
                        configFile.IniWriteValue("BACKUP", "LastCopy", "" + SnapshotCounter);
                        varglobal.status = "F";
                        varglobal.Risultato = "O";

                    }
                    else
                    {
                        // Error while exporting machine. We delete the snapshot and the backup folder.
                        Utility.log("Error while exporting virtual machine system. Snapshot will be deleted");
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP_ERR");
                        configFile.IniWriteValue("" + SnapshotCounter, null, null);
                        // The partial export is removed first because Directory.Move fails when
                        // the target folder exists, so the old full can only be moved back once
                        // the slot folder is gone.
                        System.IO.Directory.Delete(currentBackupFolder, true);
                        //return old backup to its original place
                        if (NewFull && System.IO.Directory.Exists(Utility.GetTempBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter)))
                        {
                            System.IO.Directory.Move(Utility.GetTempBackupFolderName(vmBackupDestFolder, vmId, SnapshotCounter), currentBackupFolder);
                        }

                        //Delete current snapshot
                        Utility.log("Deleting snapshot previosly done...");
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DEL_SNAP");
                        // exported is reused here to hold the delete result. Risultato is set to
                        // "E" whether or not the delete succeeds, since the export failed.
                        exported = RCTHyperV.VmSnapshot.DeleteSnapshot(VmSvcMgmt, snapshot);
                        if (exported)
                        {
                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELSNAP_OK");
                            Utility.log("Snapshot deleted successfully for vm: " + vmId);
                        }
                        else
                        {
                            varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "DELSNAP_ERR");
                            Utility.log("Snapshot was not deleted due to an error.");
                        }
                        varglobal.status = "F";
                        varglobal.Risultato = "E";
                    }
                }
                else
                {
                    varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "SNAP_ERR");
                    Utility.log("Error while creating snapshot for the VM. Backup failed.");
                    varglobal.status = "F";
                    varglobal.Risultato = "E";
                }
                #endregion //Create snapshot and reference point and export virtual machine

            }
            catch (Exception ex)
            {
                varglobal.ErrorID = "EXCEXPT_ERR";
                varglobal.Error = ex.Message;
                Utility.log(varglobal.ErrorID + ": " + System.Text.RegularExpressions.Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }


        #endregion //RCT Functions
    }
}
