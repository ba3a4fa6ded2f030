/*
 * Restores and inspects Hyper-V virtual machines from backup folders through the WMI
 * virtualization v2 planned-system API and PowerShell's Compare-VM. Each public-facing entry point
 * follows the same path. It marks status "C" in the shared ini file, fills varglobal.connOpts when
 * a user is given, and sets the WMI scope. It then imports a configuration as a planned VM,
 * repoints its virtual disks, validates it, and either destroys it (scan) or realizes it
 * (restore). RCT restores copy base disks and then merge changed-block .ibct files, using .ictm
 * ini descriptors, through ApplyIbct and WriteChangedBlock. Failures are reported through
 * varglobal.status, Risultato and Error rather than thrown. RestoreVm's static fields let
 * RestoreErrorClean undo a half-finished restore.
 */
using FenteVio.Infrastructure;
using FenteVio.Infrastructure.PSObjects_HyperV;
using FenteVio.RestoreUtils;
using RCTHyperV;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

using System.Management;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text.RegularExpressions;

using System.Runtime.InteropServices;

using System.Security;

namespace FenteVio
{
    /// <summary>
    /// Every member is static, so the fields below are shared by all calls in the process and act
    /// as the hand-off between RestoreVm and its cleanup routine.
    /// </summary>
    public class Restore
    {
        /// <summary>
        /// Planned VM imported by RestoreVm; it is validated and realized there, and
        /// RestoreErrorClean destroys it when pvsCreated is set.
        /// </summary>
        private static ManagementObject importedPlannedSystem;
        /// <summary>
        /// Setting object of RestoreVm's planned VM; VMImport and ScanVm declare locals with the
        /// same name, which hide this field inside those methods.
        /// </summary>
        private static ManagementObject plannedSystemSetting;
        
        /// <summary>
        /// Assigned in RestoreVm before any import, so RestoreErrorClean can call DestroySystem on
        /// it; VMImport and ScanVm use their own local instances instead.
        /// </summary>
        private static VirtualSystemManagementServiceV2 virtualSysMgmtService;

        /// <summary>
        /// HRESULT texts searched for in exception messages by ScanVm's catch block; a message
        /// containing either one reports result "D" instead of "E".
        /// </summary>
        private static string ACCESS_DENIED_HRESULT = "0x80070005";
        private static string WRONG_CREDENTIALS_HRESULT = "0x8007052E";
        /// <summary>
        /// Becomes true once RestoreVm has created or filled restoredVmFolder, telling
        /// RestoreErrorClean there is a folder to remove; code in this class only ever sets it to
        /// true.
        /// </summary>
        private static bool copyDone = false;
        /// <summary>
        /// Becomes true right after RestoreVm imports the planned VM, telling RestoreErrorClean to
        /// destroy it; like copyDone, it is only set to true here.
        /// </summary>
        private static bool pvsCreated = false;
        /// <summary>
        /// Target folder of the current restore, computed in RestoreVm and deleted by
        /// RestoreErrorClean on failure when copyDone is set.
        /// </summary>
        private static string restoredVmFolder = "";
        /// <summary>
        /// Largest chunk, in bytes, that WriteChangedBlock reads and writes at once: 524288 = 512 ×
        /// 1024.
        /// </summary>
        private static int RestoreBlockSize = 524288;

        /// <summary>
        /// Runs a fixed import sequence on the host. It imports a configuration as a planned VM,
        /// renames it, moves its data roots and fixes its disk paths. It then repairs validation
        /// errors, realizes it, clears the state of its planned snapshots, edits one network and
        /// one storage setting, and finally runs Compare-VM locally and resolves the reported
        /// incompatibilities. Any exception ends in the catch block with status "F" and result "E".
        /// </summary>
        internal static void VMImport(string user, string pass, string host, string nomedominio,
            string folder, string newIdFlag, string VHDdestination,
            string NETusername, string NETpassword, string tempfolder)
        {
            try
            {
                string configPath = "T:\\HYPERV TESTONE\\WINXP SP3 x86\\Virtual Machines\\F3D343A3-EBEB-444D-9CAB-2B9024C27683.vmcx";
                string importPath = "T:\\RestoreSNap\\Virtual Machines\\74E3B95E-9A98-4F5F-BF33-13E55CDF90E7.vmcx";
                string snapshotPath = "T:\\RestoreSNap\\Virtual Machines\\Snapshots";

                // Status "C" plus a UTC timestamp in yyyyMMddHHmmss form is written to the ini
                // file first, so anything watching that file sees the job as running before any
                // remote work starts.
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                string pwd = pass;

                // Without a domain the URL is built from the bare host name; with one, the host
                // and domain are joined with a dot.
                string proxyURL;
                if (!string.IsNullOrEmpty(nomedominio))
                    proxyURL = "http://" + host + "." + nomedominio + "/powershell";
                else
                    proxyURL = "http://" + host + "/powershell";

                // The plain-text password is copied character by character into a SecureString.
                System.Security.SecureString password = new System.Security.SecureString();
                foreach (char c in pwd)
                    password.AppendChar(c);

                // Explicit connection options are built only when a user name is given; with an
                // empty user, varglobal.connOpts is left as it was. The "ntlmdomain:" authority
                // carries no domain after the colon.
                if (user != "")
                {
                    varglobal.connOpts = new ConnectionOptions();
                    varglobal.connOpts.Username = user;
                    varglobal.connOpts.Authority = "ntlmdomain:";
                    varglobal.connOpts.Password = pwd;
                    Utility.log("Proprietà per la connessione impostate");
                }
                // The scope is set after the options are filled in; every WMI object below is
                // created against varglobal.manScope.
                UtilitiesWMI.SetScope(host);

                Utility.log("VMImport Scope impostato correttamente");
                                    
                // Local variable that hides the static field of the same name, so
                // RestoreErrorClean never sees this instance.
                VirtualSystemManagementServiceV2 virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);
                         
                // Only "YES" in any letter case turns on a new VM ID; any other text, empty
                // included, leaves it false, and a null flag throws, which lands in the catch.
                bool generateNewId = false;
                if (newIdFlag.ToUpper() == "YES")
                    generateNewId = true;
                
                // Imports the definition as a planned VM, not a registered one, with the given
                // snapshot folder; later calls address it by its "Name" property.
                ManagementObject plannedVM = virtualSysMgmtService.ImportSystemDefinition(importPath, snapshotPath, generateNewId);
                ManagementObject plannedSystemSetting = virtualSysMgmtService.GetPlannedSystemSettings(plannedVM);
                // The setting object is edited locally first; nothing reaches the host until
                // ModifySystemSettings sends the changed object.
                plannedSystemSetting["ElementName"] = "ProvaSnap";
                plannedSystemSetting["SnapshotDataRoot"] = "T:\\RestoreSNap";
                plannedSystemSetting["SwapFileDataRoot"] = "T:\\RestoreSNap";                                                       
                virtualSysMgmtService.ModifySystemSettings(plannedSystemSetting);

                // Points the planned VM's disk references at the given folder, so validation
                // checks disks that actually exist there.
                FixUpUtilities.FixVhdPaths((string)plannedVM["Name"],
                                                "T:\\RestoreSNap\\Virtual Hard Disks");

                List<ErrorWmi> Errors = new List<ErrorWmi>();
                // The first validation only fills Errors; the list gathered here drives the fixes
                // below.
                virtualSysMgmtService.ValidatePlannedSystem(ref plannedVM, ref Errors);

                ManagementObject snapshotService = VmSnapshot.GetVirtualMachineSnapshotService(varglobal.manScope);

                // Validare e correggere
                var incompatibilities = new Incompatibilities(varglobal.manScope);
                // Fixes are applied in ascending ErrorId order, so the sequence is the same from
                // run to run whatever order validation reported them in.
                foreach (var error in  Errors.OrderBy(e => e.ErrorId))
                {
                    incompatibilities.FixIncompatibility(error);
                }

                // The planned VM is realized only if a second validation, run after the fixes,
                // succeeds.
                if (virtualSysMgmtService.ValidatePlannedSystem(ref plannedVM, ref Errors))
                    virtualSysMgmtService.RealizePlannedSystem(ref plannedVM);

                plannedVM.GetRelated("Msvm_EthernetPortAllocationSettingData", //related class
            "Msvm_VirtualSystemSettingDataComponent", //association class
            null, //source role
            null, //dest role
           null, //Related Role
           null, //Related Class Name
           false, //Class Defs only?
           null); //Enumeration Options

                // Fetches the planned VM again by its Name from the scope and realizes and
                // validates that fresh copy.
                ManagementObject plannedVmToRealize = WmiUtilities.GetPlannedVirtualMachineById((string)plannedVM["Name"], varglobal.manScope);

                virtualSysMgmtService.RealizePlannedSystem(ref plannedVmToRealize);

                virtualSysMgmtService.ValidatePlannedSystem(ref plannedVmToRealize, ref Errors);
                


                // A third lookup by the same Name supplies the object whose planned snapshot
                // settings are walked below; the using block disposes it afterwards.
                using (ManagementObject virtualSystemAfterImport = WmiUtilities.GetPlannedVirtualMachineById((string)plannedVM["Name"], varglobal.manScope)
            )
                {

                    foreach (ManagementObject plannedSnapshotSettings in FixUpUtilities.GetPlannedSnapshotSettings(virtualSystemAfterImport))
                    {

                        using (plannedSnapshotSettings)
                        {

                            // Each planned snapshot has ClearSnapshotState invoked on it through
                            // the snapshot service, with the snapshot's setting object as the
                            // input parameter.
                            ManagementBaseObject modifyStateInput = snapshotService.GetMethodParameters("ClearSnapshotState");
                            modifyStateInput["SnapshotSettingData"] = plannedSnapshotSettings;
                            ManagementBaseObject modifyStateOutput = snapshotService.InvokeMethod("ClearSnapshotState", modifyStateInput, null);

                            var results = modifyStateOutput;

                            // A return value of 4096 marks an asynchronous job, so JobCompleted is
                            // asked to wait for it; 0 means it finished at once. Any other code,
                            // or a failed job, is logged and stored in Globals.Risultato, but the
                            // loop carries on with the remaining snapshots.
                            if ((uint)results["ReturnValue"] == 4096u)
                            {
                                    // Wait for job to complete
                                    if (UtilityV1.JobCompleted(results, Globals.manScope))
                                        Utility.log("Stato cambiato con successo");
                                    else
                                    {
                                        Utility.log("Errore durante il cambio di stato -> cod " + results["ReturnValue"].ToString());
                                        Globals.Risultato = "Errore durante il cambio di stato -> cod " + results["ReturnValue"].ToString();
                                    }
                            }
                            else if ((uint)results["ReturnValue"] == 0u)
                            {
                                Utility.log("Stato cambiato con successo.");
                            }
                            else
                            {
                                Globals.Risultato = "Errore durante il cambio di stato -> cod " + results["ReturnValue"].ToString();
                                Utility.log("Errore durante il cambio di stato -> cod " + results["ReturnValue"].ToString());
                            }
                            }
                    }
                }

                // Realizes the original planned VM object once more after the snapshot states were
                // cleared.
                virtualSysMgmtService.RealizePlannedSystem(ref plannedVM);

                // Binds one Ethernet port allocation setting directly by its full WMI path and
                // removes it from the VM.
                ManagementObject ethPortAllocSD = new ManagementObject(@"\\hv-host.example\root\virtualization\v2:Msvm_EthernetPortAllocationSettingData.InstanceID=""Microsoft:A3FEE30A-3587-4DF9-A88C-A20FAFA166F6\\9E9A3F35-26E4-4F0C-B95F-9986DEFDA8A5\\C""");
                virtualSysMgmtService.RemoveResourceSettings(ethPortAllocSD);

                // Storage allocation data of the setting object fetched at the start; its first
                // entry is repointed below.
                ManagementObjectCollection vhdResources = virtualSysMgmtService.GetStorageAllocationData(plannedSystemSetting);

                foreach (var resource in virtualSysMgmtService.GetResourceAllocationSettingData(plannedSystemSetting))
                {
                    GenericWmi.GetObjectByProperty(((ManagementObject)resource).Path.Path,
                                                        "Parent",
                                                        "Msvm_StorageAllocationSettingData",
                                                        varglobal.manScope);
                }

                // The first storage allocation has its HostResource array replaced by a single
                // fixed disk path, then ModifyResourceSettings commits the change.
                ManagementObject firstVHDResource = GenericWmi.GetFirstObjectFromCollection(vhdResources);
                string[] hostResources = (string[])firstVHDResource["HostResource"];
                firstVHDResource["HostResource"] = new string[] {@"T:\Backup\HYPERV - TEST LINUX ACCESO\Linux_Test_F29022BE-2B26-4597-A1DB-7EB5C12FC553\Virtual Hard Disks\Linux_Test.vhdx" };

                virtualSysMgmtService.ModifyResourceSettings(firstVHDResource);


                // No runspace is assigned, so Compare-VM runs in a local default runspace rather
                // than on the remote host.
                PowerShell ps = PowerShell.Create();

                Command compareVM = new Command("Compare-VM");
                compareVM.Parameters.Add("Path", configPath);

                // With compareNewIdFlag fixed to "YES", includeStorage false and NEWvhdDest empty,
                // the command gets Path, Copy and GenerateNewID only.
                compareVM.Parameters.Add("Copy");
                string compareNewIdFlag = "YES";
                bool includeStorage = false;
                string NEWvhdDest = "";

                if (compareNewIdFlag.ToUpper() == "YES")
                {
                    compareVM.Parameters.Add("GenerateNewID");
                }
                if (includeStorage)
                {
                    compareVM.Parameters.Add("IncludeStorage");
                }
                if (!string.IsNullOrEmpty(NEWvhdDest))
                {
                    compareVM.Parameters.Add("VhdDestinationPath", NEWvhdDest);
                }

                ps.Commands.AddCommand(compareVM);
                var results2 = ps.Invoke();
                // Any error record stops the method: the result is set to "E" and the first
                // record's exception is thrown into the catch block.
                if (ps.Streams.Error.Count() != 0)
                {
                    varglobal.Risultato = "E";
                    throw ps.Streams.Error.FirstOrDefault().Exception;
                }

                // The first pipeline output is cast to the compatibility report; if there is none,
                // the foreach below throws and the catch records the failure.
                VMCompatibilityReport report = (VMCompatibilityReport)results2.FirstOrDefault();

                // The counter numbers the ini keys INCOMPATIBILITY_0, INCOMPATIBILITY_1 and so on;
                // each message is stored after SolveIncompatibilities has run on it.
                int i = 0;
                foreach (VMCompatibilityError reportIncomp in report.Incompatibilities)
                {
                    reportIncomp.SolveIncompatibilities();
                    varglobal.ini.IniWriteValue("REPORT", "INCOMPATIBILITY_" + i.ToString(), reportIncomp.Message);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    i++;
                }

                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
            }
            catch (Exception ex)
            {

                // Any failure sets status "F" and result "E" and logs message, source and stack
                // trace; nothing is rethrown.
                varglobal.status = "F";
                varglobal.Risultato = "E";

                varglobal.Error = ex.Message;

                Utility.log("ErrorMessage: " + ex.Message);
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Dry run of a restore: it imports the backed-up configuration as a planned VM, fixes its
        /// disk paths and writes its settings to the SCAN section. It validates the VM and lists
        /// each error under INCOMPATIBILITIES, marked OK or ERR, then destroys the planned VM.
        /// Success sets result "O". Failures set "D" for the two access HRESULTs and "E" otherwise,
        /// with status "F" in both cases.
        /// </summary>
        internal static void ScanVm(string user, string pass, string host, string nomedominio,
            string folder, string restoreFolder, string vmName, string vmId, string newIdFlag, string VHDdestination,
            string backupType, string copyNumber,
            string networkUser, string networkPass, string IMPusername, string IMPpassword,
            string tempfolder)
        {

            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                string pwd = pass;

                string proxyURL;
                if (!string.IsNullOrEmpty(nomedominio))
                    proxyURL = "http://" + host + "." + nomedominio + "/powershell";
                else
                    proxyURL = "http://" + host + "/powershell";

                System.Security.SecureString password = new System.Security.SecureString();
                foreach (char c in pwd)
                    password.AppendChar(c);


                if (user != "")
                {
                    varglobal.connOpts = new ConnectionOptions();
                    varglobal.connOpts.Username = user;
                    varglobal.connOpts.Authority = "ntlmdomain:"; 
                    varglobal.connOpts.Password = pwd;
                    
                    Utility.log("Connection properties have been set correctly.");
                }
                UtilitiesWMI.SetScope(host);

                Utility.log("VmScan scope has been set correctly.");

                // Only "YES" in any letter case requests a new VM ID on import.
                bool bNewIdFlag = false;
                if (newIdFlag.ToUpper() == "YES")
                    bNewIdFlag = true;

                

                // A network connection is made only when both network user and password are
                // non-empty; the IMP credentials are passed along for the impersonation. The out
                // path is filled by that call.
                string pathOfConnectionCreated = "";
                if (networkUser != "" && networkPass != "")
                {
                    Utility.log("Network credentials passed to Iperius. Connection will be created for path: " + folder);

                    NetworkUtility.getNetworkImpersonationRights(folder, IMPusername, IMPpassword, networkUser, networkPass, out pathOfConnectionCreated);
                }
                // RCT layout: the configuration comes from the numbered copy folder and the disks
                // from the FULL folder. For copyNumber "002" and vmId "ABC", the configuration is
                // folder\002_ABC\Virtual Machines\ABC.vmcx and the disks are in
                // folder\FULL_ABC\Virtual Hard Disks.
                if (backupType == "RCT")
                {
                    string configurationXmlFile = folder + "\\" + copyNumber + "_" + vmId + "\\Virtual Machines\\" + vmId + ".vmcx";
                    // A missing configuration file is thrown as an exception, so the catch reports
                    // it through Risultato.
                    if (!File.Exists(configurationXmlFile))
                    {
                        throw new Exception("Configuration file not found: " + configurationXmlFile);
                    }
                    else
                    {
                        VirtualSystemManagementServiceV2 virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);
                        // No snapshot folder is passed for RCT imports.
                        ManagementObject plannedVM = virtualSysMgmtService.ImportSystemDefinition(configurationXmlFile, null, bNewIdFlag);
                        ManagementObject plannedSystemSetting = virtualSysMgmtService.GetPlannedSystemSettings(plannedVM);

                        FixUpUtilities.FixVhdPaths((string)plannedVM["Name"], string.Format(folder + "\\FULL_{0}\\Virtual Hard Disks", vmId));

                        // Every setting property is echoed to the console as "name : value" before
                        // the SCAN values are written.
                        foreach (var property in plannedSystemSetting.Properties)
                        {
                            Console.WriteLine(property.Name + " : " + property.Value);
                        }

                        // VM identity and path values go to the SCAN section before validation, so
                        // they are recorded even when validation reports errors.
                        WriteVmInformation(ref plannedSystemSetting);

                        List<ErrorWmi> Errors = new List<ErrorWmi>();
                        virtualSysMgmtService.ValidatePlannedSystem(ref plannedVM, ref Errors);

                        // IncompCount comes first, then one key per error, numbered 0 to n-1 in
                        // ErrorId order. Each value is "id|message|source|flag", where the flag is
                        // OK when the ID is listed in varglobal.solvableErrors and ERR otherwise.
                        varglobal.ini.IniWriteValue("SCAN", "IncompCount", Errors.Count.ToString());
                        int j = 0;
                        foreach (var error in Errors.OrderBy(e => e.ErrorId))
                        {
                            varglobal.ini.IniWriteValue("INCOMPATIBILITIES", j.ToString(), string.Join("|", error.ErrorId, error.ErrorMessage, error.ErrorSource, varglobal.solvableErrors.Contains(error.ErrorId) ? "OK" : "ERR"));
                            j++;
                        }

                        Utility.log("Cleaning PVM after scan process...");
                        // The scan does not keep the planned VM: it is destroyed here, and a
                        // failed destroy is only logged, not thrown.
                        if (virtualSysMgmtService.DestroySystem(ref plannedVM))
                        {
                            Utility.log("Cleaning operation completed successfully.");
                        }
                        else
                        {
                            Utility.log("There were problems in cleaning PVM. Check logs for further information.");
                        }
                    }
                }
                else
                {
                    // The .vmcx file is preferred. The legacy .xml is used only when the .vmcx is
                    // absent and the .xml exists; if neither exists, the .vmcx path is passed on
                    // unchanged.
                    string configurationXmlFile = folder + "\\Virtual Machines\\" + vmId + ".vmcx";
                    string configurationLegacyXmlFile = folder + "\\Virtual Machines\\" + vmId + ".xml";
                    if (!File.Exists(configurationXmlFile) && File.Exists(configurationLegacyXmlFile))
                        configurationXmlFile = configurationLegacyXmlFile;
                    
                    VirtualSystemManagementServiceV2 virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);
                    // The snapshot folder passed to the import is folder\Snapshots.
                    ManagementObject plannedVM = virtualSysMgmtService.ImportSystemDefinition(configurationXmlFile, string.Format(folder + "\\Snapshots", vmId), bNewIdFlag);
                    ManagementObject plannedSystemSetting = virtualSysMgmtService.GetPlannedSystemSettings(plannedVM);

                    FixUpUtilities.FixVhdPaths((string)plannedVM["Name"], string.Format(folder + "\\Virtual Hard Disks", vmId));

                    foreach (var property in plannedSystemSetting.Properties)
                    {
                        Console.WriteLine(property.Name + " : " + property.Value);
                    }

                    WriteVmInformation(ref plannedSystemSetting);

                    // The snapshot and swap roots are pointed at the backup folder itself and
                    // committed before validation runs.
                    plannedSystemSetting["SnapshotDataRoot"] = folder;
                    plannedSystemSetting["SwapFileDataRoot"] = folder;

                    virtualSysMgmtService.ModifySystemSettings(plannedSystemSetting);

                    List<ErrorWmi> Errors = new List<ErrorWmi>();
                    virtualSysMgmtService.ValidatePlannedSystem(ref plannedVM, ref Errors);

                    varglobal.ini.IniWriteValue("SCAN", "IncompCount", Errors.Count.ToString());
                    int j = 0;
                    foreach (var error in Errors.OrderBy(e => e.ErrorId))
                    {
                        varglobal.ini.IniWriteValue("INCOMPATIBILITIES", j.ToString(), string.Join("|", error.ErrorId, error.ErrorMessage, error.ErrorSource, varglobal.solvableErrors.Contains(error.ErrorId) ? "OK" : "ERR"));
                        j++;
                    }
                    // The planned VM's Name is recorded as RestoreGuid; only this branch writes
                    // it.
                    varglobal.ini.IniWriteValue("SCAN", "RestoreGuid", (string)plannedVM["Name"]);

                    Utility.log("Cleaning PVM after scan process...");
                    if (virtualSysMgmtService.DestroySystem(ref plannedVM))
                    {
                        Utility.log("Cleaning operation completed successfully.");
                    }
                    else
                    {
                        Utility.log("There were problems in cleaning PVM. Check logs for further information.");
                    }
                }
                // Reached only if no step threw; the scan counts as successful even when
                // validation listed errors.
                varglobal.status = "F";
                varglobal.Risultato = "O";

            }
            catch (Exception ex)
            {
                // Line breaks in the message (\r\n, lone \r or lone \n) are turned into spaces, so
                // the error fits on one log line.
                varglobal.ErrorID = "HvpError";
                varglobal.Error = ex.Message;

                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                Utility.log("ErrorCode: " + ex.HResult);

                // A message containing either access HRESULT text gives "D"; every other failure
                // gives "E".
                if (ex.Message.Contains(ACCESS_DENIED_HRESULT) || ex.Message.Contains(WRONG_CREDENTIALS_HRESULT))
                    varglobal.Risultato = "D";
                else
                    varglobal.Risultato = "E";

                varglobal.status = "F";
            }
        }


        /// <summary>
        /// Restores a VM from a backup folder into a new folder on the host. RCT backups copy the
        /// configuration and base disks, then merge incremental or differential .ibct data into the
        /// disks. Other backups copy the whole folder. The copied configuration is imported as a
        /// planned VM, renamed, pointed at the new folder, validated and repaired, and realized
        /// only if a final validation passes. On any failure RestoreErrorClean removes what was
        /// created, and the result is "E".
        /// </summary>
        internal static void RestoreVm(string user, string pass, string host, string nomedominio,
                   string folder, string restoreFolder, string vmName, string vmId, string newIdFlag, string VHDdestination,
                   string backupType, string copyNumber,
                   string networkUser, string networkPass, string IMPusername, string IMPpassword,
                   string tempfolder)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                string pwd = pass;

                string proxyURL;
                if (!string.IsNullOrEmpty(nomedominio))
                    proxyURL = "http://" + host + "." + nomedominio + "/powershell";
                else
                    proxyURL = "http://" + host + "/powershell";

                System.Security.SecureString password = new System.Security.SecureString();
                foreach (char c in pwd)
                    password.AppendChar(c);


                if (user != "")
                {
                    varglobal.connOpts = new ConnectionOptions();
                    varglobal.connOpts.Username = user;
                    varglobal.connOpts.Authority = "ntlmdomain:";
                    varglobal.connOpts.Password = pwd;

                    Utility.log("Connection properties have been set correctly.");
                }
                UtilitiesWMI.SetScope(host);

                Utility.log("VmScan scope has been set correctly.");

                bool bNewIdFlag = false;
                if (newIdFlag.ToUpper() == "YES")
                    bNewIdFlag = true;

                string pathOfConnectionCreated = "";
                if (networkUser != "" && networkPass != "")
                {
                    Utility.log("Network credentials passed to Iperius. Connection will be created for path: " + folder);

                    NetworkUtility.getNetworkImpersonationRights(folder, IMPusername, IMPpassword, networkUser, networkPass, out pathOfConnectionCreated);
                }

                // Stored in the static field so that RestoreErrorClean can destroy the planned VM
                // if a later step fails.
                virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);

                string defaultDataRoot = "";
                string defaultVirtualHardDisksPath = "";
                // Reading the host defaults has its own try block: if it fails, the error is only
                // logged and both paths stay empty, so the restore continues with restoreFolder.
                try
                {
                    ManagementObject hardSetData = virtualSysMgmtService.GetHostSettingData();
                    if (hardSetData != null)
                    {
                        defaultDataRoot = hardSetData["DefaultExternalDataRoot"] != null ? (string)hardSetData["DefaultExternalDataRoot"] : "";
                        defaultVirtualHardDisksPath = hardSetData["DefaultVirtualHardDiskPath"] != null ? (string)hardSetData["DefaultVirtualHardDiskPath"] : "";
                    }
                }
                catch (Exception ex)
                {
                    Utility.log("Error in getting Hyper-V default paths.");
                    Utility.log("ErrorMessage: " + Regex.Replace(ex.Message, @"\r\n?|\n", " "));
                    Utility.log("ErrorSource: " + ex.Source);
                    Utility.log("ErrorStackTrace: " + ex.StackTrace);
                }

                // The VM folder goes under the host's default external data root when one is set,
                // otherwise under restoreFolder. A root of "D:\Hyper-V\" with vmName "Web" gives
                // "D:\Hyper-V\Web", because the trailing backslash is trimmed before joining.
                if (string.IsNullOrEmpty(defaultDataRoot))
                    restoredVmFolder = restoreFolder + "\\" + vmName;
                else
                    restoredVmFolder = defaultDataRoot.TrimEnd(new char[] { '\\' }) + "\\" + vmName;

                // diffType stays "F" unless the backup type carries a suffix.
                string diffType = "F";
                if (backupType.StartsWith("RCT"))
                {
                    Utility.log("Restoring RCT backup. Selected backup type: " + backupType);
                    
                    // "RCT-I" splits into "RCT" and "I", and "RCT-D" into "RCT" and "D". A bare
                    // "RCT" has no second part, so the index throws and the outer catch runs
                    // cleanup.
                    string[] backupTypeComp = backupType.Split('-');
                    diffType = backupTypeComp[1];
                    Utility.log("Diff type: " + diffType);
                    backupType = backupTypeComp[0];
                }

                if (backupType == "RCT")
                {
                    // An existing folder is refused rather than merged into. copyDone is set right
                    // after creating it, so cleanup only ever targets a folder this call made.
                    if (!Directory.Exists(restoredVmFolder))
                    {
                        Utility.log("Creating restore directory: " + restoredVmFolder);
                        Directory.CreateDirectory(restoredVmFolder);
                        copyDone = true;
                    }
                    else
                    {
                        throw new Exception("There is already a directory with the name of the virtual machine in the destination folder selected for the restore");
                    }


                    // All files of the selected copy's Virtual Machines folder are copied,
                    // overwriting any file of the same name.
                    string[] configFiles = Directory.GetFiles(folder + "\\" + copyNumber + "_" + vmId + "\\Virtual Machines");

                    Utility.log("Starting copy of the vm config files...");
                    foreach (string filePath in configFiles)
                    {
                        Utility.log(string.Format("Copying file {0} to folder {1}", filePath, restoredVmFolder + "\\" + Path.GetFileName(filePath)));
                        CustomFileCopier ccf = new CustomFileCopier(filePath, restoredVmFolder + "\\" + Path.GetFileName(filePath));
                        ccf.CopyOverwrite();
                        // The processed-file count and a fresh LastWrite are written after each
                        // file as progress for outside readers.
                        varglobal.ProcessedFiles++;
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                    }
                    Utility.log("Copy of the vm config files completed.");

                    string vhdRestoreFolder;
                    // Disks go into the VM folder unless a separate VHD destination is given.
                    if (string.IsNullOrEmpty(VHDdestination))
                        vhdRestoreFolder = restoredVmFolder;
                    else
                        vhdRestoreFolder = VHDdestination;

                    // Base disks always come from FULL_<vmId>, whatever copy is being restored.
                    string[] vhdFiles = Directory.GetFiles(folder + "\\" + "FULL" + "_" + vmId + "\\Virtual Hard Disks");
                    Utility.log("Starting copy of the virtual disk files...");
                    foreach (string filePath in vhdFiles)
                    {
                        Utility.log(string.Format("Copying file {0} to folder {1}",filePath, vhdRestoreFolder + "\\" + Path.GetFileName(filePath)));
                        CustomFileCopier ccf = new CustomFileCopier(filePath, vhdRestoreFolder + "\\" + Path.GetFileName(filePath));
                        ccf.CopyOverwrite();
                        varglobal.ProcessedFiles++;
                        varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    }
                    Utility.log("Copy of the virtual hard disk files completed.");


                    // Incremental restore replays every copy from 001 up to the selected one, in
                    // order, on top of the full disks.
                    if (diffType == "I")
                    {
                        if (copyNumber != "FULL")
                        {
                            // Leading zeros are trimmed before parsing: "003" becomes 3 and the
                            // loop visits "001", "002", "003". A copy number of all zeros trims to
                            // an empty string and int.Parse throws into the outer catch.
                            int requiredIbctCount = int.Parse(copyNumber.TrimStart(new char[] { '0' }));
                            for (int i = 1; i <= requiredIbctCount; i++)
                            {
                                string formattedCopyNumber = i.ToString().PadLeft(3, '0');

                                // Each increment's files are copied into the disk folder,
                                // overwriting files with the same name from earlier increments.
                                string[] ictmFiles = Directory.GetFiles(folder + "\\" + formattedCopyNumber + "_" + vmId + "\\Virtual Hard Disks");
                                foreach (string filePath in ictmFiles)
                                {
                                    CustomFileCopier ccf = new CustomFileCopier(filePath, vhdRestoreFolder + "\\" + Path.GetFileName(filePath));
                                    ccf.CopyOverwrite();
                                    varglobal.ProcessedFiles++;
                                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                                }

                                // After each increment, every .ictm file now in the disk folder is
                                // applied; a false return from ApplyIbct aborts the restore with
                                // an exception.
                                string[] ictFiles = Directory.GetFiles(vhdRestoreFolder, "*.ictm");

                                Utility.log("Starting .ibct files merging process...");
                                foreach (string fileToApply in ictFiles)
                                {
                                    if (!ApplyIbct(vhdRestoreFolder, fileToApply))
                                    {
                                        throw new Exception("Error in applying incremental file: " + fileToApply);
                                    }
                                }
                                Utility.log("Merging process of .ibct files completed successfully.");
                            }
                        }
                    }
                    else if (diffType == "D")
                    {
                            // Differential restore needs only the selected copy: its files are
                            // copied and merged once onto the full disks.
                            if (copyNumber != "FULL")
                            {
                                string[] ictmFiles = Directory.GetFiles(folder + "\\" + copyNumber + "_" + vmId + "\\Virtual Hard Disks");

                                foreach (string filePath in ictmFiles)
                                {
                                    CustomFileCopier ccf = new CustomFileCopier(filePath, vhdRestoreFolder + "\\" + Path.GetFileName(filePath));
                                    ccf.CopyOverwrite();
                                    varglobal.ProcessedFiles++;
                                    varglobal.ini.IniWriteValue("BACKUP", "ProcessedFiles", varglobal.ProcessedFiles.ToString());
                                }

                                copyDone = true;
                                string[] ictFiles = Directory.GetFiles(vhdRestoreFolder, "*.ictm");

                                Utility.log("Starting .ibct files merging process...");
                                foreach (string fileToApply in ictFiles)
                                {
                                    if (!ApplyIbct(vhdRestoreFolder, fileToApply))
                                    {
                                        throw new Exception("Error in applying differential file: " + fileToApply);
                                    }
                                }
                                Utility.log("Merging process of .ibct files completed successfully.");

                            }
                        
                    }




                    // The configuration is read from the copy just made into restoredVmFolder, not
                    // from the backup folder.
                    string configurationXmlFile = string.Format(restoredVmFolder + "\\{0}.vmcx", vmId);
                    if (!File.Exists(configurationXmlFile))
                    {
                        throw new Exception("Configuration file not found: " + configurationXmlFile);
                    }

                    virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);

                    // pvsCreated is set immediately after the import, so any later failure also
                    // destroys this planned VM during cleanup.
                    importedPlannedSystem = virtualSysMgmtService.ImportSystemDefinition(configurationXmlFile, null, bNewIdFlag);
                    plannedSystemSetting = virtualSysMgmtService.GetPlannedSystemSettings(importedPlannedSystem);
                    pvsCreated = true;

                    Utility.log("Fixing virtual hard disk paths...");
                    // Disk references are pointed at the folder that received the merged disks,
                    // which may be VHDdestination.
                    FixUpUtilities.FixVhdPaths((string)importedPlannedSystem["Name"], vhdRestoreFolder);

                    object snapFolderField = plannedSystemSetting["ConfigurationDataRoot"];
                    object snapFileField = plannedSystemSetting["ConfigurationFile"];

                    // The VM takes the requested name and keeps its configuration, snapshots and
                    // swap files in restoredVmFolder; ModifySystemSettings commits all four values
                    // together.
                    plannedSystemSetting["ElementName"] = vmName;
                    plannedSystemSetting["ConfigurationDataRoot"] = restoredVmFolder;
                    plannedSystemSetting["SnapshotDataRoot"] = restoredVmFolder;
                    plannedSystemSetting["SwapFileDataRoot"] = restoredVmFolder;

                    virtualSysMgmtService.ModifySystemSettings(plannedSystemSetting);
                    WriteVmInformation(ref plannedSystemSetting);
                }
                else
                {
                    // For non-RCT backups, a given VHD destination replaces the VM folder
                    // altogether. "E:\VMs\" with vmName "Web" becomes "E:\VMs\Web", and the whole
                    // backup folder is copied there.
                    if (!string.IsNullOrEmpty(VHDdestination))
                    {
                        restoredVmFolder = VHDdestination.TrimEnd(new char[] { '\\' }) + "\\" + vmName;
                    }

                    CopyDirectory.CopyFolder(folder, restoredVmFolder);
                    copyDone = true;

                    // The .vmcx file is preferred and the legacy .xml accepted; if neither exists,
                    // the restore throws before any import.
                    string configurationXmlFile = string.Format(restoredVmFolder.TrimEnd(new char[] { '\\' }) + "\\Virtual Machines\\{0}.vmcx", vmId);
                    string legacyConfigurationXmlFile = string.Format(restoredVmFolder.TrimEnd(new char[] { '\\' }) + "\\Virtual Machines\\{0}.xml", vmId);
                    if (!File.Exists(configurationXmlFile))
                    {
                        if (!File.Exists(legacyConfigurationXmlFile))
                        {
                            throw new Exception("Configuration file not found: " + string.Format(restoredVmFolder + "\\Virtual Machines\\{0}", vmId));
                        }
                        else
                        {
                            configurationXmlFile = legacyConfigurationXmlFile;
                        }
                    }

                    virtualSysMgmtService = new VirtualSystemManagementServiceV2(varglobal.manScope);

                    // Snapshots are imported from the Snapshots folder of the copied VM.
                    string snapshotDir = string.Format(restoredVmFolder + "\\Snapshots");

                    importedPlannedSystem = virtualSysMgmtService.ImportSystemDefinition(configurationXmlFile, snapshotDir, bNewIdFlag);
                    plannedSystemSetting = virtualSysMgmtService.GetPlannedSystemSettings(importedPlannedSystem);
                    pvsCreated = true;

                    FixUpUtilities.FixVhdPaths((string)importedPlannedSystem["Name"],
                                                string.Format(restoredVmFolder + "\\Virtual Hard Disks"));

                    
                    plannedSystemSetting["ElementName"] = vmName;
                    plannedSystemSetting["ConfigurationDataRoot"] = restoredVmFolder;
                    plannedSystemSetting["SnapshotDataRoot"] = restoredVmFolder;
                    plannedSystemSetting["SwapFileDataRoot"] = restoredVmFolder;

                    virtualSysMgmtService.ModifySystemSettings(plannedSystemSetting);
                    WriteVmInformation(ref plannedSystemSetting);
                }


                List<ErrorWmi> Errors = new List<ErrorWmi>();
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "VALIDATION");
                // CurrentOperation marks the VALIDATION, FIX and RESTORE phases in the ini file as
                // they begin.
                virtualSysMgmtService.ValidatePlannedSystem(ref importedPlannedSystem, ref Errors);

                // Errors are listed under INCOMPATIBILITIES, without the OK or ERR flag the scan
                // adds, and then fixed one by one in ErrorId order.
                if (Errors.Count > 0)
                {
                    Utility.log("Validation of the virtual machine failed.");
                    Utility.log("Starting to solve incompatibilities...");

                    Incompatibilities incompErrors = new Incompatibilities(varglobal.manScope);


                    varglobal.ini.IniWriteValue("SCAN", "IncompCount", Errors.Count.ToString());
                    int i = 0;
                    foreach (var error in Errors.OrderBy(e => e.ErrorId))
                    {
                        varglobal.ini.IniWriteValue("INCOMPATIBILITIES", i.ToString(), string.Join("|", error.ErrorId, error.ErrorMessage, error.ErrorSource));
                        i++;
                    }

                    // Collects each fix's outcome; one unsolved error aborts the restore before
                    // the second validation is tried.
                    List<bool> solved = new List<bool>(Errors.Count);

                    foreach (var error in Errors.OrderBy(e => e.ErrorId))
                    {
                        varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "FIX");
                        solved.Add(incompErrors.FixIncompatibility(error));
                    }

                    if (solved.Contains(false))
                    {
                        Utility.log("Validation of the virtual machine failed.");
                        throw new Exception("Validation of the virtual machine failed.");
                    }
                }

                // The planned VM becomes a real VM only after a fresh validation passes; otherwise
                // the method throws and cleanup runs.
                if (virtualSysMgmtService.ValidatePlannedSystem(ref importedPlannedSystem, ref Errors)){
                varglobal.ini.IniWriteValue("BACKUP", "CurrentOperation", "RESTORE");
                virtualSysMgmtService.RealizePlannedSystem(ref importedPlannedSystem);
                }
                else
                {
                    Utility.log("Validation of the virtual machine failed.");
                    throw new Exception("Validation of the virtual machine failed.");
                }

                varglobal.status = "F";
                varglobal.Risultato = "O";

            }
            catch (Exception ex)
            {
                // Cleanup runs before the final status is set, so the result is only reported
                // after the folder and the planned VM have been dealt with.
                varglobal.ErrorID = "HvpRestoreError";
                varglobal.Error = ex.Message;

                Utility.log(varglobal.ErrorID + ": " + Regex.Replace(varglobal.Error, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);

                RestoreErrorClean();

                varglobal.status = "F";
                varglobal.Risultato = "E";
            }
        }


        /// <summary>
        /// Copies chBlockLength bytes from the current position of ibctStream to diskOffset in
        /// diskStream, in chunks of at most RestoreBlockSize bytes. Reads continue from wherever
        /// the previous block stopped, so callers must process blocks in the order they were
        /// stored. Running out of data before the block is complete throws EndOfStreamException.
        /// </summary>
        private static void WriteChangedBlock(Stream ibctStream, Stream diskStream, long diskOffset, long chBlockLength)
        {
            // Bytes of this block written so far; the loop ends when it reaches chBlockLength.
            long startblock = 0;
            diskStream.Position = diskOffset;

            // Countdown for the LastWrite heartbeat; being local, it restarts at 20 for every
            // block.
            int i = 20;
            while (startblock < chBlockLength)
            {
                int ret = 0;

                // The last chunk is cut to what remains: a 1,200,000-byte block is read as 524288,
                // 524288 and then 151424 bytes.
                byte[] restoreBuff = new byte[Math.Min(RestoreBlockSize, chBlockLength - startblock)];

                // Read may return fewer bytes than asked for; only the bytes returned are written,
                // and startblock advances by that amount, so a short read just causes another
                // pass.
                ret = ibctStream.Read(restoreBuff, 0, restoreBuff.Length);
                if (ret <= 0)
                {
                    throw new EndOfStreamException("Unexpected end of .ibct data while reading a changed block.");
                }

                //writes changed block
                diskStream.Write(restoreBuff, 0, ret);

                startblock = startblock + ret;

                // The counter runs from 20 down to 0 over 20 chunks, and the 21st chunk refreshes
                // LastWrite and resets it. A block shorter than 21 chunks therefore never writes
                // the heartbeat.
                if (0 < i && i <= 20)
                {
                    i = i - 1;
                }
                else if (i == 0)
                {
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                    i = 20;
                }
            }
        }

        /// <summary>
        /// Merges one changed-block set into its disk. The .ictm ini file names the disk, its ID
        /// and the number of changes, and gives an offset ("of") and size ("sz") per change in
        /// sections "0" to n-1. The bytes themselves sit back to back in
        /// &lt;VirtualDiskId&gt;.ibct. Returns false instead of throwing on any error.
        /// </summary>
        private static bool ApplyIbct(string vhdRestoreFolder, string ictmFile)
        {
            try {
                IniFile incFile = new IniFile(ictmFile, true);

                string dskName = incFile.IniReadValue("DISK", "DiskName");
                string dskFullPath = vhdRestoreFolder + "\\" + dskName;
                string vhdId = incFile.IniReadValue("DISK", "VirtualDiskId");
                // A missing or non-numeric TotalChanges makes int.Parse throw, which ends in the
                // catch block and a false result.
                int totBlocks = int.Parse(incFile.IniReadValue("DISK", "TotalChanges"));
                string readingString = "";
                long diskOffset = 0;
                long chBlockLength = 0;


                // The .ibct file is opened read-only and unshared while its data is replayed.
                using (FileStream ibctFs = new FileStream(vhdRestoreFolder + "\\" + vhdId + ".ibct", FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    // The extension check ignores letter case: .vhdx files are opened as VHDX, and
                    // every other extension is opened as VHD.
                    if (Path.GetExtension(dskFullPath).ToUpper() == ".VHDX")
                    {
                        using (var diskVhdx = new DiscUtils.Vhdx.Disk(dskFullPath, FileAccess.ReadWrite))
                        {
                            Utility.log(string.Format("Appliying .ibct diff file {0} to disk {1}", vhdRestoreFolder + "\\" + vhdId + ".ibct", dskFullPath));
                            // Changes are applied in section order 0, 1, 2, and so on, matching
                            // the order their bytes are read from the .ibct stream. Each offset is
                            // a byte position in the virtual disk's content, not in the disk file.
                            for (int j = 0; j < totBlocks; j++)
                            {
                                readingString = incFile.IniReadValue(j.ToString(), "of");
                                string readingSize = incFile.IniReadValue(j.ToString(), "sz");
                                diskOffset = long.Parse(readingString);
                                chBlockLength = long.Parse(readingSize);

                                WriteChangedBlock(ibctFs, (diskVhdx).Content, diskOffset, chBlockLength);
                            }
                        }
                    }
                    else
                    {
                        using (var diskVhd = new DiscUtils.Vhd.Disk(dskFullPath, FileAccess.ReadWrite))
                        {
                            Utility.log(string.Format("Appliying .ibct diff file {0} to disk {1}", vhdRestoreFolder + "\\" + vhdId + ".ibct", dskFullPath));
                            for (int j = 0; j < totBlocks; j++)
                            {
                                readingString = incFile.IniReadValue(j.ToString(), "of");
                                string readingSize = incFile.IniReadValue(j.ToString(), "sz");
                                diskOffset = long.Parse(readingString);
                                chBlockLength = long.Parse(readingSize);
                                WriteChangedBlock(ibctFs, (diskVhd).Content, diskOffset, chBlockLength);
                            }
                        }
                    }
                    
                }

                // True only after every listed change has been written and both files are closed.
                return true;
            }
            catch (Exception ex)
            {
                Utility.log("Error in applying .ibct file to its virtual hard disk.");
                Utility.log("ErrorMessage: " + Regex.Replace(ex.Message, @"\r\n?|\n", " "));
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Undoes a failed RestoreVm in two independent steps, each guarded by its flag and its own
        /// try block. A failure in one is logged and does not stop the other.
        /// </summary>
        private static void RestoreErrorClean()
        {
            Utility.log("Starting cleaning process");
            if (copyDone)
            {
                if (Directory.Exists(restoredVmFolder))
                {
                    try
                    {
                        // Directory.Delete without the recursive flag removes only an empty
                        // folder; otherwise it throws, and the catch below logs the failure and
                        // carries on.
                        Directory.Delete(restoredVmFolder);
                        Utility.log("Restore folder deleted successfully.");
                    }
                    catch (Exception ex)
                    {
                        Utility.log("Error in deleting restore folder during cleaning process.");
                        Utility.log("ErrorMessage: " + Regex.Replace(ex.Message, @"\r\n?|\n", " "));
                        Utility.log("ErrorSource: " + ex.Source);
                        Utility.log("ErrorStackTrace: " + ex.StackTrace);
                    }

                }
            }

            if (pvsCreated)
            {
                try
                {
                    // Relies on virtualSysMgmtService and importedPlannedSystem having been set by
                    // RestoreVm before pvsCreated became true.
                    virtualSysMgmtService.DestroySystem(ref importedPlannedSystem);
                    Utility.log("PVS deleted successfully.");
                }
                catch (Exception ex)
                {
                    Utility.log("Error in deleting PVS during cleaning process.");
                    Utility.log("ErrorMessage: " + Regex.Replace(ex.Message, @"\r\n?|\n", " "));
                    Utility.log("ErrorSource: " + ex.Source);
                    Utility.log("ErrorStackTrace: " + ex.StackTrace);
                }
            }


            // This line is logged even when one of the steps above failed.
            Utility.log("Cleaning process completed successfully.");
        }

        /// <summary>
        /// Copies eight identity and path properties of the setting object into the SCAN section; a
        /// property with no value is cast to a null string.
        /// </summary>
        private static void WriteVmInformation(ref ManagementObject plannedSystemSetting)
        {
            varglobal.ini.IniWriteValue("SCAN", "ElementName", (string)plannedSystemSetting["ElementName"]);
            varglobal.ini.IniWriteValue("SCAN", "InstanceID", (string)plannedSystemSetting["InstanceID"]);
            varglobal.ini.IniWriteValue("SCAN", "Version", (string)plannedSystemSetting["Version"]);
            varglobal.ini.IniWriteValue("SCAN", "VirtualSystemIdentifier", (string)plannedSystemSetting["VirtualSystemIdentifier"]);

            varglobal.ini.IniWriteValue("SCAN", "SnapshotDataRoot", (string)plannedSystemSetting["SnapshotDataRoot"]);
            varglobal.ini.IniWriteValue("SCAN", "SwapFileDataRoot", (string)plannedSystemSetting["SwapFileDataRoot"]);
            varglobal.ini.IniWriteValue("SCAN", "ConfigurationDataRoot", (string)plannedSystemSetting["ConfigurationDataRoot"]);
            varglobal.ini.IniWriteValue("SCAN", "ConfigurationFile", (string)plannedSystemSetting["ConfigurationFile"]);
        }

        /// <summary>
        /// Runs Compare-VM on a configuration path twice: once through a pipeline on the given
        /// runspace, and once on varglobal.remoteRunspace. It writes the second run's report to the
        /// REPORT section and resolves and records each incompatibility. Errors set status "F" and
        /// result "E" and are logged.
        /// </summary>
        private static void TestVM(Runspace remoteRunspace, string sPercorsoDest, string user, string pass, string server, string nomedominio,
            string vm, string VHDdest, string NewID,
            bool IncludeStorage, string NetUser, string NetPass)
        {
            try
            {
                varglobal.status = "C";
                varglobal.ini.IniWriteValue("STATUS", "Status", varglobal.status);
                varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                // Path and Copy are always passed; GenerateNewID, IncludeStorage and
                // VhdDestinationPath are added only when NewID is "YES", IncludeStorage is true,
                // or VHDdest is non-empty.
                Command rs = new Command("Compare-VM");
                rs.Parameters.Add("Path", vm);

                rs.Parameters.Add("Copy");

                if (NewID.ToUpper() == "YES")
                {
                    rs.Parameters.Add("GenerateNewID");
                }

                if (IncludeStorage)
                {
                    rs.Parameters.Add("IncludeStorage");
                }

                if (!string.IsNullOrEmpty(VHDdest))
                {
                    rs.Parameters.Add("VhdDestinationPath", VHDdest);
                }

                Pipeline testPSPipeline = remoteRunspace.CreatePipeline();
                testPSPipeline.Commands.Add(rs);

                var results = (VMCompatibilityReport)testPSPipeline.Invoke().FirstOrDefault();



                // This second run uses varglobal.remoteRunspace and passes only Path, Copy and
                // optionally GenerateNewID; its report is the one written to the ini file.
                using (PowerShell PowerShellInstance = PowerShell.Create())
                {
                    PowerShellInstance.Runspace = varglobal.remoteRunspace;
                    PowerShellInstance.AddCommand("Compare-VM");
                    PowerShellInstance.AddParameter("Path", vm);

                    PowerShellInstance.AddParameter("Copy");
                    if (NewID.ToUpper() == "YES")
                    {
                        PowerShellInstance.AddParameter("GenerateNewID");
                    }

                    Collection<PSObject> results2 = PowerShellInstance.Invoke();


                    // Any error record aborts with result "E" by throwing the first record's
                    // exception into the catch.
                    if (PowerShellInstance.Streams.Error.Count() != 0)
                    {
                        varglobal.Risultato = "E";
                        throw PowerShellInstance.Streams.Error.FirstOrDefault().Exception;
                    }

                    VMCompatibilityReport report = (VMCompatibilityReport)results2.FirstOrDefault();

                    // Records the VM's name and ID and the report's paths; VM_SNAPSHOTPATH and
                    // VM_CHECKPOINTPATH both take report.SnapshotPath.
                    varglobal.ini.IniWriteValue("REPORT", "VM_NAME", (string)report.VM.Properties["Name"].Value);
                    varglobal.ini.IniWriteValue("REPORT", "VM_GUID", report.VM.Properties["Id"].Value.ToString());
                    varglobal.ini.IniWriteValue("REPORT", "VM_DESTINATION", report.Destination);
                    varglobal.ini.IniWriteValue("REPORT", "VM_SOURCEPATH", report.Path);
                    varglobal.ini.IniWriteValue("REPORT", "VM_SNAPSHOTPATH", report.SnapshotPath);
                    varglobal.ini.IniWriteValue("REPORT", "VM_VHDSOURCEPATH", report.VhdSourcePath);
                    varglobal.ini.IniWriteValue("REPORT", "VM_VHDDESTINATIONPATH", report.VhdDestinationPath);
                    varglobal.ini.IniWriteValue("REPORT", "VM_CHECKPOINTPATH", report.SnapshotPath);
                    varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));

                    int i = 0;
                    // Each incompatibility is resolved first and its message then stored as
                    // INCOMPATIBILITY_n, numbered from 0.
                    foreach (VMCompatibilityError reportIncomp in report.Incompatibilities)
                    {
                        reportIncomp.SolveIncompatibilities();
                        varglobal.ini.IniWriteValue("REPORT", "INCOMPATIBILITY_" + i.ToString(), reportIncomp.Message);
                        varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.UtcNow.ToString("yyyyMMddHHmmss"));
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                varglobal.status = "F";
                varglobal.Risultato = "E";

                varglobal.Error = ex.Message;

                Utility.log("ErrorMessage: " + ex.Message);
                Utility.log("ErrorSource: " + ex.Source);
                Utility.log("ErrorStackTrace: " + ex.StackTrace);
            }
        }
    }
}
