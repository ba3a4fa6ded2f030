/*
 * Connects over WMI to a Hyper-V host named on the command line and either reports its virtual
 * machines or changes one machine's state, writing every outcome to an INI file. Main calls
 * RunApplication, which checks the arguments, builds optional credentials into Globals.connOpts,
 * and calls SetScope before any VM work. SetScope probes the host OS to set Globals.UseMIV2 and
 * Globals.manScope, which the listing, state-change and disk helpers all read. Listing walks each
 * VM's settings, memory, KVP, configuration files and disk chains, then passes the dictionary to
 * UtilityVarie for output. Status, timings and errors are written to the STATUS section last.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using System.Management;
using System.Xml;
using System.Collections.Generic;


namespace wmif
{
    /// <summary>
    /// Holds only static members; state shared between the steps lives in Globals, so the methods
    /// depend on the call order RunApplication uses.
    /// </summary>
    class Program
    {
        /// <summary>
        /// WMI method return code meaning an asynchronous job was started; callers then wait
        /// through Utility.JobCompleted instead of treating the call as finished.
        /// </summary>
        private const uint ReturnValueJobStarted = 4096;
        /// <summary>
        /// Return code for a method that finished synchronously without error.
        /// </summary>
        private const uint ReturnValueCompleted = 0;

        #region Metodi WMI v1

        /// <summary>
        /// Decides whether the host should be addressed through the v2 virtualization namespace by
        /// reading Win32_OperatingSystem from root\CIMV2, using Globals.connOpts when credentials
        /// were supplied. As a side effect, the OS caption, version and architecture are logged and
        /// written to the STATUS section of Globals.PFIni.
        /// </summary>
        static bool UseWMIV2NameSpace(string host = ".")
        {
            Ini.IniFile INI = new Ini.IniFile(Globals.PFIni);
            UtilityVarie.ScriviLog("Verifica Sistema operativo");

            // default parameter value to local machine
            ManagementScope scope = null;
            string ver = "";
            string os = "";
            string osArchitecture = "";

            // windows management query language : sql version for windows operating system
            ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");

            // windows management path : root/CIMV2 on target machine
            string stringPath = string.Format("\\\\{0}\\root\\CIMV2", host);

            // make a connection
            if (Globals.connOpts != null)
            {
                
                // Credentials built in RunApplication are attached here; without them the scope
                // uses default connection options.
                scope = new ManagementScope(stringPath, Globals.connOpts);
            }
            else
            {
                // on local machine
                scope = new ManagementScope(stringPath);
            }

            // make the query
            ManagementObjectSearcher MOS = new ManagementObjectSearcher(scope, query);
            // Each row overwrites the three strings, so if several rows came back the last one's
            // values would be kept.
            foreach (ManagementObject MO in MOS.Get())
            {
                ver = MO["Version"].ToString();
                
                os = MO["Caption"].ToString();
                osArchitecture = MO["OSArchitecture"].ToString();
            }

            UtilityVarie.ScriviLog("Risultati Host " + host);
            UtilityVarie.ScriviLog("OS Name : " + os);
            UtilityVarie.ScriviLog("OS Version : " + ver);
            UtilityVarie.ScriviLog("OS Architecture : " + osArchitecture);

            INI.IniWriteValue("STATUS", "HostOSName", os);
            INI.IniWriteValue("STATUS", "HostOSVersion", ver);
            INI.IniWriteValue("STATUS", "HostOSArchitecture", osArchitecture);

            // ritorno un intero su cui lavorare. A seconda delle versioni di windows cambia la numerazione
            String[] VSparam = ver.Split('.');
            // Only major and minor matter: "6.1.7601" gives 6 and 1, and "10.0.17763" gives 10 and
            // 0. With no rows, ver stays empty and Convert.ToInt32 throws FormatException. A
            // version with no dot makes VSparam[1] throw IndexOutOfRangeException. Both exceptions
            // propagate to RunApplication.
            int Maj = Convert.ToInt32(VSparam[0]);
            int Min = Convert.ToInt32(VSparam[1]);

            // Example: major 10 returns true at once without looking at the minor.
            if (Maj > 6)
                return true;

            // Within major 6 the minor decides: 6.2 and 6.3 return true, while 6.0 and 6.1 return
            // false.
            if (Maj == 6)
            {
                if (Min >= 2)
                {
                    return true;
                }
                else
                    return false;
            }

            // Any major below 6 ends here as false.
            return false;
        }
        /// <summary>
        /// Picks the virtualization namespace path for the host and records the choice in
        /// Globals.UseMIV2, which GetListWM later reads to choose its queries. For host "srv" the
        /// result is "\\srv\root\virtualization\v2" when v2 applies, otherwise
        /// "\\srv\root\virtualization".
        /// </summary>
        static string GetWMIScope(string host = ".")
        {
            UtilityVarie.ScriviLog("Selezione dello scope per l'host " + host);
            Globals.UseMIV2 = UseWMIV2NameSpace(host);

            // The {0} placeholder is filled with the host by string.Format below; the default "."
            // targets the local machine.
            string stringConn;
            if (Globals.UseMIV2)            
                stringConn = "\\\\{0}\\root\\virtualization\\v2";
            else
                stringConn = "\\\\{0}\\root\\virtualization";



            UtilityVarie.ScriviLog("Scope : " + string.Format(stringConn, host));
            UtilityVarie.ScriviLog("Usa V2 : " + Globals.UseMIV2.ToString());

            return string.Format(stringConn, host);
        }
        
       
        /// <summary>
        /// Must run before RequestStateChange or GetListWM, because both read Globals.manScope and
        /// the listing also depends on Globals.UseMIV2 set inside GetWMIScope. Credentials are
        /// attached only when RunApplication created Globals.connOpts, that is, when a user name
        /// was given.
        /// </summary>
        static void SetScope(string PC = ".")
        {
            UtilityVarie.ScriviLog("Connessione in corso ");
            Globals.stringConn = GetWMIScope(PC);

            if (Globals.connOpts != null)
            {
                Globals.manScope = new ManagementScope(Globals.stringConn, Globals.connOpts);
            }
            else
            {
                Globals.manScope = new ManagementScope(Globals.stringConn);
            }
        }


        /// <summary>
        /// Asks the VM named vmName to move to the state mapped from action. Returns true only when
        /// WMI reports immediate completion, or a started job that Utility.JobCompleted confirms.
        /// Failures are logged and described in Globals.Risultato, and for a missing VM also in
        /// Globals.Error; success leaves those globals untouched.
        /// </summary>
        public static bool RequestStateChange(string vmName, string action)
        {
            bool ok = false;
            UtilityVarie.ScriviLog(vmName + ": Inizio procedura cambio stato -> " + action);

            //update local variable
            ManagementObject targetComputerSetting = Utility.GetTargetComputer(vmName, Globals.manScope);
            // A null result means no VM with that name was found in Globals.manScope, so nothing
            // is invoked.
            if (targetComputerSetting == null)
            {
                UtilityVarie.ScriviLog(vmName + ": Errore cambio stato -> Macchina virutale non trovata!");

                Globals.Risultato = "Error";
                Globals.Error = vmName + ": Errore cambio stato -> Macchina virutale non trovata!";
            }
            else
            {

                ManagementBaseObject inParams = targetComputerSetting.GetMethodParameters("RequestStateChange");
                int newstate = 0;
                // RunApplication passes the upper-case command, so "START" lowers to "start" here;
                // each case sets the RequestedState value passed to WMI and mirrors it in
                // newstate.
                switch (action.ToLower())
                {
                    case "start": inParams["RequestedState"] = 2;
                        newstate = 2;
                        break;
                    case "stop": inParams["RequestedState"] = 3;
                        newstate = 3;
                        break;
                    case "save": inParams["RequestedState"] = 6;
                        newstate = 6;
                        break;
                    // An unknown action keeps newstate at 0, so the block below skips the WMI call
                    // and ok stays false.
                    default: Globals.Risultato = "Comando non riconosciuto!";
                        break;
                }

                if (newstate != 0)
                {
                    // InvokeMethod itself may throw on WMI errors; that propagates to
                    // RunApplication's catch, which records the HRESULT.
                    ManagementBaseObject outParams = targetComputerSetting.InvokeMethod("RequestStateChange", inParams, null);

                    // The unboxing cast requires ReturnValue to be a boxed uint; any other type
                    // throws InvalidCastException.
                    if ((uint)outParams["ReturnValue"] == ReturnValueJobStarted)
                    {
                        // A started job counts as success only if the job then completes. The code
                        // logged on failure is the ReturnValue of this call, the job-started
                        // value, not a code taken from the job.
                        if (Utility.JobCompleted(outParams, Globals.manScope))
                        {
                            ok = true;
                            UtilityVarie.ScriviLog(vmName + ": Stato cambiato con successo");
                        }
                        else
                        {
                            UtilityVarie.ScriviLog(vmName + ": Errore durante il cambio di stato -> cod " + outParams["ReturnValue"].ToString());
                            Globals.Risultato = "Errore durante il cambio di stato -> cod " + outParams["ReturnValue"].ToString();
                        }
                    }
                    else if ((uint)outParams["ReturnValue"] == ReturnValueCompleted)
                    {
                        ok = true;
                        UtilityVarie.ScriviLog(vmName + ": Stato cambiato con successo.");
                    }
                    else
                    {
                        // Any other return code is reported as is in Risultato and the log.
                        Globals.Risultato = "Errore durante il cambio di stato -> cod " + outParams["ReturnValue"].ToString();
                        UtilityVarie.ScriviLog(vmName + ": Errore durante il cambio di stato -> cod " + outParams["ReturnValue"].ToString());
                    }
            }   }

            UtilityVarie.ScriviLog(vmName + ": Fine procedura cambio stato -> " + action);
            return ok;
        }
        
        /// <summary>
        /// Appends the disk at vhdPath to VHD_List, then recursively each parent in its
        /// differencing chain, using Msvm_ImageManagementService.GetVirtualHardDiskSettingData in
        /// the v2 namespace. Only a synchronous completion adds anything: a started job is waited
        /// on and logged but contributes no entry. Entries are appended without a duplicate check,
        /// and every exception is logged, not rethrown.
        /// </summary>
        public static void GetVirtualHardDiskSettingDataV2(string vhdPath, ref List<Globals.DiskInfo> VHD_List)
        {
            ulong diskSize = 0;
            try
            {

                // The service lookup goes through Globals.manScope, so SetScope must have run
                // first.
                ManagementObject imageMgmtSvc =Utility.GetServiceObject(Globals.manScope, "Msvm_ImageManagementService");
                ManagementBaseObject inParams = imageMgmtSvc.GetMethodParameters("GetVirtualHardDiskSettingData");

                // Add the input parameters
                inParams["Path"] = vhdPath;

                // Get Virtual Hard Disk Setting Data
                ManagementBaseObject outParams = imageMgmtSvc.InvokeMethod("GetVirtualHardDiskSettingData", inParams, null);

                //  "MaxInternalSize"; Integer
                //  "VirtualDiskClusterSize" // Integer
                //  "FileVersion"       //string        
                //  "CreationTime"   // string
                //  "Path //string
                //  "AddressType" // union
                //  "CurrentState" // union: entries= Unknown, PartiallyInflated, Inflated, PartiallyDeflated, Deflated, NoParent
                //  "BlockAlignment"  // integer
                //  "LogicalSectorSize" // integer  
                //  "PhysicalSectorSize" // integer
                //  "ParentPath" // string  
                //  "Format"  // string 
                //  "Type" //  entries= Unknown, FixedHardDisk, DynamicallyExpandingHardDisk, DifferencingHardDisk

                if ((uint)outParams["ReturnValue"] == ReturnValueJobStarted)
                {
                    if (Utility.JobCompleted(outParams, Globals.manScope))
                        UtilityVarie.ScriviLog("Success.");
                    else
                        UtilityVarie.ScriviLog("Failed.");
                }
                else if ((uint)outParams["ReturnValue"] == ReturnValueCompleted)
                {
                    // SettingData is an embedded-instance XML string; DisplayVHDProperties parses
                    // it to read single properties by name.
                    String settingData = outParams["SettingData"].ToString();
                    try
                    {

                        DisplayVHDProperties(settingData, "MaxInternalSize"); // ritorna byte
                        // An empty string comes back when the XML has no ParentPath text, and that
                        // ends the recursion below.
                        string vhdParentPath = DisplayVHDProperties(settingData, "ParentPath");

                        // Example: a MaxInternalSize text of "10737418240" becomes 10737418240
                        // bytes. An empty value makes ToUInt64 throw FormatException, which is
                        // caught below, so that disk is not added.
                        diskSize = Convert.ToUInt64(DisplayVHDProperties(settingData, "MaxInternalSize")); // Stesso valore usato in /Etc/vm_name.xml (pregavhd element))

                        Globals.DiskInfo dsk = new Globals.DiskInfo();
                        
                        dsk.Path = vhdPath;
                        UtilityVarie.ScriviLog("Aggiunto VHD : " + dsk.Path);
                        dsk.Size = diskSize;
                        VHD_List.Add(dsk);
                        
                        // se ha un padre richiedo ricorsivamente le info anche sul padre
                        if (vhdParentPath != "")
                        {
                            // Depth-first: the child is already in the list, so the chain is
                            // stored from leaf to root.
                            GetVirtualHardDiskSettingDataV2(vhdParentPath, ref VHD_List);
                        }
                        else
                        {
                            UtilityVarie.ScriviLog("End ricerca VHD");
                        }

                    }
                    catch (Exception exc)
                    {
                        // This inner catch lets the Dispose calls below still run after a parse
                        // failure.
                        UtilityVarie.ScriviLog("Failed ricerca VHD." + exc.Message);
                    }

                }

                // These Dispose calls are skipped when an exception escapes from the service
                // lookup or InvokeMethod, because the outer catch takes over.
                outParams.Dispose();
                inParams.Dispose();
                imageMgmtSvc.Dispose();
            }
            catch (Exception exc)
            {
                UtilityVarie.ScriviLog("ERRORE : GetVirtualHardDiskSettingData " + exc.Message);
            }
        }


#endregion

        #region Utility

        /// <summary>
        /// v1 layout: builds a pipe-terminated list of the .vsv and .bin files that exist under
        /// ConfigurationDataRoot\ConfigurationID\. Example: root "D:\VM\Virtual Machines" and ID
        /// "X" give "D:\VM\Virtual Machines\X\X.vsv|", followed by the .bin entry if present. The
        /// result is an empty string when neither file exists.
        /// </summary>
        private static string getConfigurationFiles(string ConfigurationDataRoot, string ConfigurationID)
        {
            string ss = "";
            string tmp = "";
            tmp = ConfigurationDataRoot + "\\" + ConfigurationID + "\\" + ConfigurationID + ".vsv";

            if (File.Exists(tmp))
            {
                ss = ss + tmp + "|";
            }
            tmp = ConfigurationDataRoot + "\\" + ConfigurationID + "\\" + ConfigurationID + ".bin";

            if (File.Exists(tmp))
            {
                ss = ss + tmp + "|";
            }
            return ss;
        }
        /// <summary>
        /// v2 layout: when the configuration Version is exactly "5.0", looks for .vsv and .bin
        /// files in a folder named after ConfigurationID beside the configuration file. For any
        /// other version, it looks for a single ConfigurationID.VMRS file in that same directory.
        /// Only files that exist are listed, each followed by "|".
        /// </summary>
        private static string getConfigurationFiles(string VMVersione, string ConfigurationDataRoot, string ConfigurationFile, string ConfigurationID)
        {
            string ss = "";
            string tmp = "";
            
            if (VMVersione == "5.0")
            {
                // Path.GetDirectoryName keeps only the folder part of ConfigurationFile, which is
                // then appended to ConfigurationDataRoot.
                tmp = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + "\\" + ConfigurationID + ".vsv";
                if (File.Exists(tmp))
                {
                    ss = ss + tmp + "|";
                }
                tmp = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + "\\" + ConfigurationID + ".bin";
                if (File.Exists(tmp))
                {
                    ss = ss + tmp + "|";
                }
            }
            else
            {
                tmp = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + ".VMRS";
                if (File.Exists(tmp))
                {
                    ss = ss + tmp + "|";
                }
            }
            return ss;
        }

        // Escape di un valore da inserire in una stringa WQL
        private static string WqlEscape(string value)
        {
            // Null maps to empty, so a query built from it filters on an empty literal instead of
            // failing on concatenation.
            if (value == null)
                return "";
            // Backslashes are doubled first so the backslashes added before quotes are not doubled
            // again: "a'b\c" becomes "a\'b\\c".
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }


        #endregion




        /// <summary>
        /// Builds the VM dictionary for the LIST command, keyed by VM identifier, and reads
        /// Globals.UseMIV2 to choose v2 or v1 queries and properties. For each settings object it
        /// collects name, identifier, EnabledState, memory blocks, KVP state, configuration and
        /// snapshot file paths, and the disk chain. A VM enters the result only if at least one
        /// disk was found. Most lookups catch and log their own exceptions, so one bad property
        /// leaves a default value and does not abort the loop.
        /// </summary>
        static Dictionary<string, Globals.ElementVM > GetListWM()
        {
            UtilityVarie.ScriviLog("Elaborazione richiesta lista macchine virtuali host : " + CommandLine.Parameters.Host);
            
            // Risultati Finali
            string q;
            // Counts the snapshot settings found for the current VM; it is reset at the top of
            // each iteration.
            int numero=0;
            Dictionary<string, Globals.ElementVM> LIST = new Dictionary<string, Globals.ElementVM>();

            // Costruzione Query per il JOB / Impostazioni sulla Macchina virtuale
            if (Globals.UseMIV2)
                q = "SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemType = 'Microsoft:Hyper-V:System:Realized' ";
            else
                q = "SELECT * FROM Msvm_VirtualSystemSettingData WHERE SettingType = 3 ";

            ObjectQuery VMSettingsQuery = new ObjectQuery(q);
            ManagementObjectSearcher VMSettingsSearcher = new ManagementObjectSearcher(Globals.manScope, VMSettingsQuery);


            // Recupero le Impostazioni delle VM
            ManagementObjectCollection VMSettingsCollection = VMSettingsSearcher.Get();

            UtilityVarie.ScriviLog("Macchine Virtuali totali :" + VMSettingsCollection.Count.ToString());

            // Faccio un ciclo con tutte queste Parti di Configurazioni : Cicla VM per VM
            int n = 1;
            List<string> snapfiles = new List<string>();
            foreach (ManagementObject vm in VMSettingsCollection)
            {
                numero = 0;
                UtilityVarie.ScriviLog("Informazioni macchina " + n.ToString() + " / " + VMSettingsCollection.Count.ToString());
                n++;

                // A fresh list for each VM keeps disks from mixing between machines; the list
                // object itself is stored in the result.
                List<Globals.DiskInfo> VHD_List = new List<Globals.DiskInfo>();

                string name = "";
                string SMUID = "";
                string filesConfigurazione = "";
                string path = "";
                ulong RAM = 0;
                // These defaults survive when a lookup below fails: empty name, empty ID, state 0,
                // RAM 0 and vss false.
                ushort state = 0;
                

                bool vss = false;

               snapfiles.Clear();
                filesConfigurazione = "";

                try
                {
                    name = vm["ElementName"].ToString(); // Nome vm
                }
                catch(Exception e)
                {
                    UtilityVarie.ScriviLog("ERRORE nome Macchina virtuale : " + e.Message);
                }
                UtilityVarie.ScriviLog("Nome Macchina virtuale : " + name);

                try
                {
                    // The identifier property differs by namespace; it becomes the dictionary key
                    // and feeds the SystemName filters below.
                    if (Globals.UseMIV2)
                        SMUID = vm["VirtualSystemIdentifier"].ToString();
                    else
                        SMUID = vm["SystemName"].ToString();
                }
                catch(Exception e)
                {
                   UtilityVarie.ScriviLog("ERRORE ID Macchina virtuale : " + e.Message);
                }
                UtilityVarie.ScriviLog("ID Macchina virtuale : " + SMUID);

                // The lookup is by display name. A null result makes the cast below throw, so
                // state stays 0.
                ManagementObject targetComputerSetting = Utility.GetTargetComputer(name, Globals.manScope);
                try
                {
                    state = ((ushort)targetComputerSetting["EnabledState"]);
                }
                catch (Exception e)
                {
                    UtilityVarie.ScriviLog("ERRORE Stato Macchina virtuale : " + e.Message);
                }
                UtilityVarie.ScriviLog("Stato Macchina virtuale : " + state.ToString());
                // -----------------------------------------------------------------
                // SELECT * FROM Msvm_Memory
                // -----------------------------------------------------------------
                ObjectQuery MSVMemoryQuery = new ObjectQuery("SELECT * FROM Msvm_Memory WHERE SystemName='" + WqlEscape(SMUID) + "'");
                // The identifier is escaped so a quote or backslash in it cannot break the WQL
                // string literal.
                ManagementObjectSearcher MSVMemorySearcher = new ManagementObjectSearcher(Globals.manScope, MSVMemoryQuery);
                // If several Msvm_Memory rows match, the last one's NumberOfBlocks is kept.
                foreach (ManagementObject MMSettingData in MSVMemorySearcher.Get())
                {
                    try
                    {
                        RAM = (ulong)MMSettingData["NumberOfBlocks"]; //Ram?
                    }
                    catch (Exception e)
                    {
                       UtilityVarie.ScriviLog("ERRORE RAM Macchina virtuale : " + e.Message);
                    }
                }
                UtilityVarie.ScriviLog("RAM Macchina virtuale : " + RAM.ToString());

                // -----------------------------------------------------------------
                // SELEECT * FROM Msvm_KvpExchangeComponent
                // -----------------------------------------------------------------
                ObjectQuery MSVKVPQuery = new ObjectQuery("SELECT * FROM Msvm_KvpExchangeComponent WHERE SystemName='" + WqlEscape(SMUID) + "'");
                ManagementObjectSearcher MSVKVPSearcher = new ManagementObjectSearcher(Globals.manScope, MSVKVPQuery);
                // Likewise the last matching KVP component decides; vss is true only when its
                // EnabledState equals 2.
                foreach (ManagementObject MKVPED in MSVKVPSearcher.Get())
                {
                    try
                    {
                        vss = (((ushort)MKVPED["EnabledState"]) == 2); // 2 attivo : era 8
                    }
                    catch (Exception e)
                    {
                        UtilityVarie.ScriviLog("ERRORE VSS Macchina virtuale : " + e.Message);
                    }
                }
                UtilityVarie.ScriviLog("VSS Macchina virtuale : " + vss.ToString());
                // -----------------------------------------------------------------
                // SELECT * FROM Msvm_VirtualSystemSettingData (WMIv2.2)
                // SELECT * FROM Msvm_VirtualSystemData WHERE SettingType = 5 (v1)
                // -----------------------------------------------------------------
                
                if (Globals.UseMIV2)
                {
                   UtilityVarie.ScriviLog("Recupero file configurazione (Versione " + (string)vm["Version"] + ")");
                   // In the v2 branch, path holds the VM's configuration Version, which
                   // AddToListVM stores as VMVersion; in the v1 branch it stays empty.
                   path = (string)vm["Version"];
                    try
                    {
                        // Aggiunge il file di configurazione della macchina
                        filesConfigurazione = (string)vm["ConfigurationDataRoot"] + "\\" + (string)vm["ConfigurationFile"] + "|";
                        // Example for a "5.0" VM: the main configuration file entry is followed by
                        // any existing .vsv and .bin files; for other versions, by any existing
                        // .VMRS file.
                        filesConfigurazione += getConfigurationFiles((string)vm["Version"], (string)vm["ConfigurationDataRoot"], (string)vm["ConfigurationFile"], (string)vm["ConfigurationID"]);

                        // Recupera tutti gli snapshot della macchina
                        if (vm["Parent"] != null)
                        {
                            // Runs only when the realized VM has a Parent. Every non-realized
                            // settings object that shares its VirtualSystemIdentifier is treated
                            // as a snapshot, adds its own files, and adds one to numero.
                            ObjectQuery SnapSettingsQuery = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemIdentifier='" + WqlEscape(Convert.ToString(vm["VirtualSystemIdentifier"])) + "'  AND VirtualSystemType <> 'Microsoft:Hyper-V:System:Realized' ");

                            ManagementObjectSearcher SnapSettingsSearcher = new ManagementObjectSearcher(Globals.manScope, SnapSettingsQuery);
                            foreach (ManagementObject Snap in SnapSettingsSearcher.Get())
                            {
                                
                                filesConfigurazione = filesConfigurazione + (string)Snap["ConfigurationDataRoot"] + "\\" + (string)Snap["ConfigurationFile"] + "|";
                                filesConfigurazione += getConfigurationFiles((string)Snap["Version"], (string)Snap["ConfigurationDataRoot"], (string)Snap["ConfigurationFile"], (string)Snap["ConfigurationID"]);
                                numero++;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failure here stops further files from being added but keeps the
                        // entries already appended.
                        UtilityVarie.ScriviLog("ERRORE Recupero file configurazione " + e.Message);
                    }

                    try
                    {


                       UtilityVarie.ScriviLog("Recupero informazioni dischi : " + name);

                        // Locates the VM object by its ConfigurationID through WmiUtilities, then
                        // reads its disk settings; a null result is only logged.
                        ManagementObject vm1 = WmiUtilities.GetVirtualMachine((string)vm["ConfigurationID"], "name", Globals.manScope);
                        if (vm1 != null)
                        {
                            ManagementObject[] diskResource = WmiUtilities.GetVhdSettings(vm1);

                           UtilityVarie.ScriviLog("VHDs");

                            if (diskResource != null && diskResource.Length != 0)
                            {
                                foreach (ManagementObject hdr in diskResource)
                                {
                                    // Only entries of this subtype are followed; HostResource is
                                    // an array, and only its first element is used as the disk
                                    // path.
                                    if ((string)hdr["ResourceSubType"] == "Microsoft:Hyper-V:Virtual Hard Disk")
                                    {
                                        string[] source = (string[])hdr["HostResource"];
                                       UtilityVarie.ScriviLog("Ricerca informazioni (V2) VHD ");


                                        // recupera informazioni dischi tramite scope 2
                                        GetVirtualHardDiskSettingDataV2(source[0].ToString(), ref VHD_List);
                                    }
                                }

                            }
                            else
                            {
                               UtilityVarie.ScriviLog("Nessun disco trovato");
                            }

                        }
                        else
                        {
                            UtilityVarie.ScriviLog("Macchina virtuale non trovata: " + name);
                        }
                    }
                    catch (Exception e)
                    {
                        UtilityVarie.ScriviLog("ERRORE informazioni dischi " + e.Message);
                    }
                }
                else
                {

                    List<ManagementObject> virtualHardDiskSettingData = null;
                    try
                    {
                        // v1 lookup of the disk allocations of targetComputerSetting. If this
                        // throws, the list stays null and the foreach below throws and is caught;
                        // VHD_List then stays empty and the VM is left out of the result.
                        virtualHardDiskSettingData = Utility.GetResourcesAllocationsettingData(targetComputerSetting, 21, "Microsoft Virtual Hard Disk", null);
                    }
                    catch (Exception e)
                    {
                        UtilityVarie.ScriviLog(" Errore ciclo GetResourceAllocationsettingData " + e.Message);
                    }

                    try
                    {
                        foreach (ManagementObject hdr in virtualHardDiskSettingData)
                        {
                            // The first element of the Connection property's value is the disk
                            // path passed to GetVirtualHardDiskInfoV1.
                            foreach (PropertyData pd in hdr.Properties)
                            {
                                if (pd.Value != null)
                                {
                                    if (pd.Name.ToString() == "Connection")
                                    {
                                        // recupera informazioni dischi tramite scope 1
                                        GetVirtualHardDiskInfoV1(((string[])pd.Value)[0].ToString(), ref VHD_List, false);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        UtilityVarie.ScriviLog(" Errore ciclo PropertyData " + e.Message);
                    }

                    UtilityVarie.ScriviLog("Informazioni sui dischi reperite correttamente");


                    try
                    {
                        // v1 configuration files sit under ExternalDataRoot\Virtual Machines as
                        // <identifier>.xml, plus optional .vsv and .bin files in the <identifier>
                        // folder.
                        ObjectQuery SnapSettingsQuery = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemGlobalSettingData WHERE SystemName ='" + WqlEscape(SMUID) + "'");
                        ManagementObjectSearcher SnapSettingsSearcher = new ManagementObjectSearcher(Globals.manScope, SnapSettingsQuery);
                        foreach (ManagementObject Snap in SnapSettingsSearcher.Get())
                        {
                            filesConfigurazione = filesConfigurazione + (string)Snap["ExternalDataRoot"] + "\\Virtual Machines\\" + SMUID + ".xml|";
                            filesConfigurazione += getConfigurationFiles((string)Snap["ExternalDataRoot"] + "\\Virtual Machines", SMUID);

                            // Snapshot files are gathered once for each global settings row, and
                            // only when the VM has a Parent.
                            if (vm["Parent"] != null)
                            {
                                ObjectQuery SnapSettingsQueryAdditional = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE SettingType = 5 AND SystemName='" + WqlEscape(SMUID) + "' ");
                                ManagementObjectSearcher SnapSettingsSearcherAdditional = new ManagementObjectSearcher(Globals.manScope, SnapSettingsQueryAdditional);
                                foreach (ManagementObject SnapAdditional in SnapSettingsSearcherAdditional.Get())
                                {
                                    string SnapshotID = (string)SnapAdditional["InstanceID"];
                                    // Keeps the text after the first colon: InstanceID "A:B"
                                    // yields "B". An ID without a colon throws
                                    // IndexOutOfRangeException, which is caught below and ends the
                                    // file scan for this VM.
                                    SnapshotID = SnapshotID.Split(':')[1];
                                    // Snapshot layout: SnapshotDataRoot\Snapshots\<id>.xml, plus
                                    // that snapshot's .vsv and .bin files when present.
                                    filesConfigurazione = filesConfigurazione + (string)Snap["SnapshotDataRoot"] + "\\Snapshots\\" + SnapshotID + ".xml|";
                                    filesConfigurazione += getConfigurationFiles((string)Snap["SnapshotDataRoot"] + "\\Snapshots", SnapshotID);
                                    numero++;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        UtilityVarie.ScriviLog("Errore lettura file di configurazione " + name + " : " + e.Message);
                    }
                }

                // VMs with no disks found are left out of the listing without a log entry.
                if (VHD_List.Count > 0)
                    UtilityVarie.AddToListVM(ref LIST, SMUID, name, RAM, vss, VHD_List, state, filesConfigurazione, path, numero);
            }
            UtilityVarie.ScriviLog("Elaborazione richiesta lista macchine virtuali conclusa");
            return LIST;
        }


        #region Metodi WMIv1

        /// <summary>
        /// v1 counterpart of GetVirtualHardDiskSettingDataV2. It calls GetVirtualHardDiskInfo and
        /// accepts only return code 0, so a job-started reply is logged as a failure. The first
        /// call marks its disk as not a snapshot; every recursive call for a ParentPath passes
        /// snapshot true. A path already in VHD_List is not added again, but its parents are still
        /// visited.
        /// </summary>
        private static void GetVirtualHardDiskInfoV1(string path, ref List<Globals.DiskInfo> VHD_List, bool snapshot = false)
        {
            ulong size = 0;
            string parentPath = "";
            try
            {

                ManagementObject imageMgmtSvc = Utility.GetServiceObject(Globals.manScope, "Msvm_ImageManagementService");
                ManagementBaseObject inParams = imageMgmtSvc.GetMethodParameters("GetVirtualHardDiskInfo");

                // Add the input parameters
                inParams["Path"] = path;

                // Get Virtual Hard Disk Setting Data
                ManagementBaseObject outParams = imageMgmtSvc.InvokeMethod("GetVirtualHardDiskInfo", inParams, null);

                if (outParams != null)
                {
                    
                    if ((uint)outParams["ReturnValue"] == 0) //Job completed with no error
                    {
                        // Info is an XML instance string, read with DisplayVHDProperties in the
                        // same way as the v2 SettingData.
                        String vhdInfo = (string)outParams["Info"];
                        size = Convert.ToUInt64(DisplayVHDProperties(vhdInfo, "MaxInternalSize"));
                        parentPath = DisplayVHDProperties(vhdInfo, "ParentPath");


                        Globals.DiskInfo d = new Globals.DiskInfo();
                        d.Snapshot = snapshot;
                        d.Path = path;
                        UtilityVarie.ScriviLog("Aggiunto VHD : " + d.Path);
                        d.Size = size;

                        if (VHD_List.Exists(element => element.Path == d.Path) == false)
                            VHD_List.Add(d);

                        // se ha un padre richiedo ricorsivamente le info anche sul padre
                        if (parentPath != "")
                        {
                            GetVirtualHardDiskInfoV1(parentPath, ref VHD_List, true);
                        }
                        else
                        {
                            UtilityVarie.ScriviLog("End ricerca VHD");
                        }
                    }
                    else
                        UtilityVarie.ScriviLog("Failed : ReturnValue " + (uint)outParams["ReturnValue"]);
                }
                else
                {
                    UtilityVarie.ScriviLog("Failed");
                }

                inParams.Dispose();
                outParams.Dispose();
                imageMgmtSvc.Dispose();
            }
            catch (Exception exc)
            {
                UtilityVarie.ScriviLog("Failed ricerca VHD." + exc.Message);
            }
        }
        #endregion
        #region Metodi Comuni

        /// <summary>
        /// Finds the first PROPERTY element anywhere in the document whose NAME attribute equals
        /// propertyName, and returns the text of its VALUE child, or "" when there is none.
        /// Example: for "ParentPath" on a disk whose VALUE has no text, the result is "", which
        /// callers treat as the end of the chain.
        /// </summary>
        private static string GetPropertyValue(string propertyName, XmlDocument doc)
        {
            // Example of propertyName : 'ElementName'
            // We want to get value of a property that was outputted as the first element in the instance
            string str = string.Format("//PROPERTY[@NAME = '{0}']/VALUE/child::text()", propertyName);


            XmlNode node = doc.SelectSingleNode(str);
            
            string ret = "";
            if (node != null)
                ret = node.Value.ToString();

            return ret;
        }

        /// <summary>
        /// Parses the XML again on every call, so reading several properties parses the same string
        /// several times. LoadXml throws XmlException on malformed input, and the callers catch it.
        /// </summary>
        private static string DisplayVHDProperties(string diskInfo, string propertyName)
        {
            XmlDocument xpath = new XmlDocument();
            xpath.LoadXml(diskInfo);
            return GetPropertyValue(propertyName, xpath);
        }
        #endregion


        #region controllo Parametri e avvio programma
        /// <summary>
        /// Processa i parametri da linea di comando
        /// </summary>
        /// 
        static void RunApplication()
        {
            // The start time is captured before any work so the STATUS block covers the whole run.
            string date_start = DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff");
            try
            {
                // Parses every argument into CommandLine.Parameters and reports whether the source
                // value matches the expected hash. Parameters is assigned even when the check
                // fails, so logging and the final STATUS block can still read it.
                bool secureApp = CommandLine.CheckParameters();

                try
                {
                    // An empty outputfile argument keeps the default Globals.PFIni; the empty
                    // catch absorbs a null Parameters.
                    if (CommandLine.Parameters.Outputfile != "")
                        Globals.PFIni = CommandLine.Parameters.Outputfile;
                }
                catch { }
                //Se il file di controllo è gia presente lo cancello
                if (File.Exists(Globals.PFIni)) File.Delete(Globals.PFIni);

                // When the check fails, no WMI connection is made; only the STATUS block is
                // written.
                if (!secureApp) // Controllo comando da linea di Commando
                {
                    Globals.Risultato = "Error";
                    Globals.Error = "L'applicazione deve essere chiamata esclusivamente da Ixlebex Backup!";
                }
                else
                {
                    // elaborazione parametri
                    bool command_ok = CommandLine.checkCMD(CommandLine.Parameters.Command);
                    // Commands pass two filters: first Globals.accepted_command, then the switch.
                    // An accepted name that the switch does not handle reaches its default branch.
                    if (command_ok)
                    {
                        // aggiungo informazioni connessione
                        if (CommandLine.Parameters.Username != "")
                        {
                            // Credentials are attached only when a user name was given; otherwise
                            // SetScope and UseWMIV2NameSpace connect with default options.
                            Globals.connOpts = new ConnectionOptions();
                            Globals.connOpts.Username = CommandLine.Parameters.Username;
                            Globals.connOpts.Authority = "ntlmdomain:";         
                            Globals.connOpts.Password = CommandLine.Parameters.Password;
                        }

                        try
                        {
                            // Each VM action sets the scope for the host first. START, STOP and
                            // SAVE pass the upper-case command, which RequestStateChange lowers.
                            switch (CommandLine.Parameters.Command)
                            {
                                case "LIST":  // LIST VM
                                    SetScope(CommandLine.Parameters.Host);
                                    UtilityVarie.StampaListVM(GetListWM());
                                    break;
                                
                                case "START": // START VM
                                    SetScope(CommandLine.Parameters.Host);
                                    RequestStateChange(CommandLine.Parameters.VirtualMachineName, CommandLine.Parameters.Command);
                                    break;
                                case "STOP": // STOP VM
                                    SetScope(CommandLine.Parameters.Host);
                                    RequestStateChange(CommandLine.Parameters.VirtualMachineName, CommandLine.Parameters.Command);
                                    break;
                                case "SAVE": // SAVE VM
                                    SetScope(CommandLine.Parameters.Host);
                                    RequestStateChange(CommandLine.Parameters.VirtualMachineName, CommandLine.Parameters.Command);
                                    break;
                                
                                default:
                                    UtilityVarie.ScriviLog("Errore: comando non riconosciuto");
                                    Globals.Risultato = "Error";
                                    Globals.Error = "Comando non riconosciuto";
                                    break;
                            }
                        }
                        catch (UnauthorizedAccessException unauthorizedErr)
                        {
                            //Cannot connect to Hyper-V Server
                            Globals.Risultato = "Error";
                            Globals.Error = unauthorizedErr.Message;
                            // The HRESULT is stored as a signed decimal string, so a code such as
                            // 0x80070005 is written as -2147024891.
                            Globals.ErrorID = Marshal.GetHRForException(unauthorizedErr).ToString();
                        }
                        catch (Exception err)
                        {
                            // HRESULT di errore da leggere come decimale
                            int result = Marshal.GetHRForException(err);
                            //=5 Accesso negato
                            Globals.Risultato = "Error";
                            Globals.Error = err.Message;
                            Globals.ErrorID = result.ToString();
                        }
                    }
                    else
                    {
                        UtilityVarie.ScriviLog("Errore: comando non riconosciuto");
                        Globals.Risultato = "Error";
                        Globals.Error = "Comando non riconosciuto";
                    }
                }
            }
            catch (Exception err)
            {
                // The inner exception's message is appended after a space, so a wrapped error
                // reports both texts on one line.
                string msgerr = err.Message;
                if (err.InnerException != null)
                    msgerr += " " + err.InnerException.Message;
                
                UtilityVarie.ScriviLog("ERRORE :" + msgerr);
                Globals.Risultato = "Error";
                Globals.Error = msgerr;
            }

            // The STATUS block is written after processing, also on error. It reads
            // CommandLine.Parameters, so it depends on CheckParameters having assigned it.
            Ini.IniFile INI = new Ini.IniFile(Globals.PFIni);

            INI.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            INI.IniWriteValue("STATUS", "Application Version", Globals.AppVersion);
            INI.IniWriteValue("STATUS", "Start application", date_start);
            INI.IniWriteValue("STATUS", "Stop application", DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
            // Risultato is written as Status; ErrorID and Error are added only when it is not
            // "Success".
            INI.IniWriteValue("STATUS", "Status", Globals.Risultato);

            INI.IniWriteValue("STATUS", "Release", "SI");
            if (Globals.Risultato != "Success")
            {
                INI.IniWriteValue("STATUS", "ErrorID", Globals.ErrorID);
                INI.IniWriteValue("STATUS", "Error", Globals.Error);
            }
        }


        static void Main(string[] args)
        {

            // Versione Programma
            Globals.AppVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

            // AppVersion is set before this call because the STATUS block written at the end of
            // RunApplication includes it.
            RunApplication();
        }
        #endregion
    }
}
