/*
 * Lists the Hyper-V virtual machines on a local or remote host over WMI and writes a run status to
 * an INI file. List() is the entry point: it checks the command line, deletes any old status file
 * and sets credentials. For the LIST command it calls SetScope, then GetListWM, then prints the
 * result. SetScope decides between the root\virtualization and root\virtualization\v2 namespaces
 * from the host OS version and stores the chosen scopes in Globals, which every later query reads.
 * GetListWM builds one entry per VM with memory, state, configuration file paths and the chain of
 * virtual disks, collected by recursive helpers. Most failures are logged, recorded in the INI
 * STATUS section, and then processing continues.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Management;

namespace ObtaTix
{
    /// <summary>
    /// Static helpers only; all shared state lives in Globals and varglobal, so SetScope must run
    /// before any method that queries Globals.manScope or Globals.manScopeCim.
    /// </summary>
    class VMachineLIST
    {
        /// <summary>
        /// Reads the host OS version from root\CIMV2 and returns true when the Hyper-V v2 namespace
        /// applies, meaning OS version 6.2 or higher. It also writes OS name, version and
        /// architecture into the INI STATUS section.
        /// </summary>
        static bool UseWMIV2NameSpace(string host = ".")
        {
            // The INI object is created here with the current Globals.PFIni. List() has already
            // set and cleared that path by now, so every later status write from this run goes to
            // the same file.
            varglobal.FIni = new IniFile(Globals.PFIni);

            Utility.log("Verifica Sistema operativo");
            ManagementScope objScope = null;
            string osVersion = "";
            string OSName = "";
            string OSArchitecture = "";
            ObjectQuery osQuery = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
            // A host of "." gives "\\.\root\CIMV2", the local machine. Any other name gives a
            // remote path, which is authenticated with Globals.connOpts when List() has set them.
            string stringConn = string.Format("\\\\{0}\\root\\CIMV2", host);
            if (Globals.connOpts != null)
            {
                objScope = new ManagementScope(stringConn, Globals.connOpts);
            }
            else
            {
                objScope = new ManagementScope(stringConn);
            }

            ManagementObjectSearcher osSearcher = new ManagementObjectSearcher(objScope, osQuery);
            // Win32_OperatingSystem normally yields one row; if several came back, the last one's
            // values would be the ones kept.
            foreach (ManagementObject object1 in osSearcher.Get())
            {
                osVersion = object1["Version"].ToString();
                OSName = object1["Caption"].ToString();
                OSArchitecture = object1["OSArchitecture"].ToString();
            }

            Utility.log("Risultati Host " + host);
            Utility.log("OS Name : " + OSName);
            Utility.log("OS Version : " + osVersion);
            Utility.log("OS Architecture : " + OSArchitecture);
            varglobal.FIni.IniWriteValue("STATUS", "HostOSName", OSName);
            varglobal.FIni.IniWriteValue("STATUS", "HostOSVersion", osVersion);
            varglobal.FIni.IniWriteValue("STATUS", "HostOSArchitecture", OSArchitecture);

            // Only the first two dotted parts are used. For example, "6.3.9600" splits to major 6
            // and minor 3, which returns true, and "6.1.7601" gives minor 1, which returns false.
            // If the query returned no row, osVersion stays empty and the conversion throws to the
            // caller.
            string[] osVer = osVersion.Split('.');
            int majorVersion = Convert.ToInt32(osVer[0]);
            int minorVersion = Convert.ToInt32(osVer[1]);
            // Any major version above 6 counts as v2 regardless of minor, so "10.0.x" returns true
            // here.
            if (majorVersion > 6)
                return true;
            if (majorVersion == 6)
            {
                if (minorVersion >= 2)
                    return true;
                else
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Returns the Hyper-V namespace path for the host and, as a side effect, sets
        /// Globals.UseMIV2, which GetListWM and SetScope later branch on.
        /// </summary>
        static string GetWMIScope(string host = ".")
        {
            Utility.log("Selezione dello scope per l'host " + host);
            // This call also runs a remote WMI query and writes the OS fields to the INI file, so
            // it is not a pure lookup.
            Globals.UseMIV2 = UseWMIV2NameSpace(host);
            string scope;
            // The {0} placeholder is filled with the host name. For host "srv1" on v2 the result
            // is "\\srv1\root\virtualization\v2".
            if (Globals.UseMIV2)
                scope = "\\\\{0}\\root\\virtualization\\v2";
            else
                scope = "\\\\{0}\\root\\virtualization";
            Utility.log("Scope : " + string.Format(scope, host));
            Utility.log("Usa V2 : " + Globals.UseMIV2);
            return string.Format(scope, host);
        }

        /// <summary>
        /// Builds the root\CIMV2 path for the host without any version check. It is used for the
        /// file-system queries that the v2 disk lookup makes.
        /// </summary>
        static string GetWMIScopeCIM(string host = ".")
        {
            Utility.log("Selezione dello scope per l'host " + host);
            string scope = "\\\\{0}\\root\\CIMV2";
            Utility.log("Scope : " + string.Format(scope, host));
            return string.Format(scope, host);
        }

        /// <summary>
        /// Setup Wmi scope.
        /// </summary>
        /// <param name="PC">Computer name</param>
        private static void SetScope(string PC = ".")
        {
            Utility.log("Connessione in corso ");

            // GetWMIScope must run first because it sets Globals.UseMIV2, which the branch below
            // reads.
            Globals.stringConn = GetWMIScope(PC);

            if (Globals.connOpts != null)
                Globals.manScope = new ManagementScope(Globals.stringConn, Globals.connOpts);
            else
                Globals.manScope = new ManagementScope(Globals.stringConn);

            // Only the v2 path gets a CIMV2 scope. GetVirtualHardDiskSettingDataV2 reads
            // Globals.manScopeCim, and that method is only called when UseMIV2 is true.
            if (Globals.UseMIV2)
            {
                string ScopeCIM = GetWMIScopeCIM(PC);
                if (Globals.connOpts != null)
                    Globals.manScopeCim = new ManagementScope(ScopeCIM, Globals.connOpts);
                else
                    Globals.manScopeCim = new ManagementScope(ScopeCIM);
            }
        }

        /// <summary>
        /// Asks Hyper-V to start, shut down or save the named VM through Globals.manScope, so
        /// SetScope must have been called first. It returns true only when the request succeeds
        /// immediately or its job completes.
        /// </summary>
        public static bool RequestStateChange(string vmName, String action)
        {
            bool rsltBool = false;

            Utility.log(vmName + ": Inizio procedura cambio stato -> " + action);

            // The VM is looked up by name. A null result ends the method early with
            // Globals.Risultato and Globals.Error set.
            ManagementObject Vm = UtilityV1.GetTargetComputer(vmName, Globals.manScope);

            if (Vm == null)
            {
                Utility.log(vmName + ": Errore cambio stato -> Macchina virutale non trovata!");
                Globals.Risultato = "Error";
                Globals.Error = vmName + ": Errore cambio stato -> Macchina virutale non trovata!";
                Utility.log(vmName + ": Fine procedura cambio stato -> " + action);
                return rsltBool;
            }

            // The parameter object comes from the VM itself, so RequestedState is filled in for
            // that instance's RequestStateChange method.
            ManagementBaseObject inParams = Vm.GetMethodParameters("RequestStateChange");
            int StateRequest = 0;

            // Add input parameters.
            switch (action.ToLower())
            {
                // StateRequest mirrors the value put in inParams. It stays 0 for an unrecognized
                // action, and that 0 is what skips the WMI call further down.
                case "start":
                    inParams["RequestedState"] = 2;
                    StateRequest = 2;
                    break;
                case "stop":
                    inParams["RequestedState"] = 3;// Shut down to Offline
                    StateRequest = 3;
                    break;
                case "save":
                    inParams["RequestedState"] = 6;// Save 
                    StateRequest = 6;
                    break;
                // An unknown action only sets Globals.Risultato; Globals.Error is not touched and
                // the method returns false.
                default:
                    Globals.Risultato = "Comando non riconosciuto!";
                    break;
            }

            // Only the three recognized actions reach InvokeMethod. For example, "Pause" falls
            // through with StateRequest 0 and nothing is sent to the host.
            if (StateRequest != 0)
            {
                // Execute the method and obtain the return values.

                ManagementBaseObject outParams = Vm.InvokeMethod("RequestStateChange", inParams, null);

                // A ReturnValue of 4096 means the change runs as a job, so success is decided by
                // UtilityV1.JobCompleted. A value of 0 means it finished at once. Any other value
                // is logged as an error code.
                if ((UInt32)outParams["ReturnValue"] == UInt32.Parse("4096"))
                {
                    if (UtilityV1.JobCompleted(outParams, Globals.manScope))
                    {
                        rsltBool = true;
                        Utility.log(vmName + ": Stato cambiato con successo");
                    }
                    else
                    {
                        Utility.log(vmName + ": Errore durante il cambio di stato -> cod " +  outParams["ReturnValue"]);
                        Globals.Risultato = "Errore durante il cambio di stato -> cod " + outParams["ReturnValue"];
                    }
                }
                else if ((UInt32)outParams["ReturnValue"] == UInt32.Parse("0"))
                {
                    rsltBool = true;
                    Utility.log(vmName + ": Stato cambiato con successo.");
                }
                else
                {
                    Globals.Risultato = "Errore durante il cambio di stato -> cod " + outParams["ReturnValue"];
                    Utility.log(vmName + ": Errore durante il cambio di stato -> cod " + outParams["ReturnValue"]);
                }
            }

            Utility.log(vmName + ": Fine procedura cambio stato -> " + action);

            return rsltBool;

        }

        #region "Gestione Lista VM WMI"

        /// <summary>
        /// Reads one property from a WMI instance that has been serialized as XML. It returns the
        /// text of the first VALUE under the PROPERTY whose NAME matches, or "" when no such node
        /// exists.
        /// </summary>
        static string GetPropertyValue(string propertyName, XmlDocument doc)
        {
            // For propertyName "FileSize" the XPath is //PROPERTY[@NAME =
            // 'FileSize']/VALUE/child::text(). A property whose VALUE has no text therefore also
            // yields "".
            string xPathRule = string.Format("//PROPERTY[@NAME = '{0}']/VALUE/child::text()", propertyName);
            XmlNode node = doc.SelectSingleNode(xPathRule);

            String propertyValue = "";

            // A missing node leaves propertyValue as "". Callers rely on that empty string to mean
            // "no parent disk" and to end their recursion.
            if (node == null)
            {
                if (propertyName != "ParentPath")
                {
                }
            }
            else
            {
                propertyValue = node.Value.ToString();
            }
            return propertyValue;
        }

        /// <summary>
        /// Parses the XML returned by a disk query and extracts one property. Each call parses the
        /// string again, so asking for two properties parses it twice.
        /// </summary>
        static string DisplayVHDProperties(String diskInfo, String propertyName)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities referenced by
            // the XML text.
            doc.XmlResolver = null;
            doc.LoadXml(diskInfo);
            // The parsed XML is written to diskinfo.xml in the current working directory,
            // replacing whatever the previous call wrote.
            doc.Save("diskinfo.xml");
            return GetPropertyValue(propertyName, doc);
        }

        /// <summary>
        /// v1 disk walk: it queries Msvm_ImageManagementService for a disk's info, adds it to
        /// VHD_List, and then recurses into the parent disk until a disk with no ParentPath is
        /// reached. The list is passed by ref and accumulates across the whole chain.
        /// </summary>
        private static void GetVirtualHardDiskInfoV1(string path, ref List<Globals.DiskInfo> VHD_List, bool snapshot = false)
        {
            UInt64 size = 0;
            string parentPath = "";
            try
            {
                // The service object is fetched again on every recursion level, and it is disposed
                // at the end of each level.
                ManagementObject imageService =
                    (ManagementObject)UtilityV1.GetServiceObject(
                        Globals.manScope, "Msvm_ImageManagementService");
                ManagementBaseObject inParams = imageService.GetMethodParameters("GetVirtualHardDiskInfo");
                inParams["Path"] = path;

                ManagementBaseObject outParams = imageService.InvokeMethod("GetVirtualHardDiskInfo", inParams, null);

                // Check for success.
                if (outParams != null)
                {
                    if ((UInt32)outParams["ReturnValue"] == 0)
                    {
                        String info = (string)outParams["Info"];
                        // FileSize is read from the returned Info XML. An empty or non-numeric
                        // value makes Convert.ToUInt64 throw, which lands in the catch below and
                        // stops the walk at this disk.
                        size = Convert.ToUInt64(DisplayVHDProperties(info, "FileSize"));
                        parentPath = DisplayVHDProperties(info, "ParentPath");
                        
                        Globals.DiskInfo evhd = new Globals.DiskInfo();
                        // The snapshot flag is false only for the disk the caller started from.
                        // Every parent reached by recursion is added with snapshot true.
                        evhd.Snapshot = snapshot;
                        evhd.Path = path;
                        Utility.log("Aggiunto VHD : " + evhd.Path);
                        evhd.Size = size;
                        // Entries are de-duplicated by Path. Two VM disks that share a parent add
                        // that parent only once, although its own parents are still walked again.
                        if (!VHD_List.Exists(element => element.Path == evhd.Path))
                        {
                            VHD_List.Add(evhd);
                        }

                        // For example, a differencing disk a.avhd with parent base.vhd adds
                        // a.avhd, then recurses once for base.vhd, whose empty ParentPath ends the
                        // chain.
                        if (parentPath != "")
                        {
                            GetVirtualHardDiskInfoV1(parentPath, ref VHD_List, true);
                        }
                        else
                        {
                            Utility.log("End ricerca VHD");
                        }
                    }
                    else
                        Utility.log("Failed : ReturnValue " + (UInt32)outParams["ReturnValue"]);
                }
                else
                    Utility.log("Failed");
                inParams.Dispose();
                outParams.Dispose();
                imageService.Dispose();
            }
            catch (Exception ex)
            {
                // An exception ends only this level of the walk. Entries already added stay in
                // VHD_List, and the INI is marked with Result E and Status F.
                Utility.log("Failed ricerca VHD." + ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
            }
        }

        //Imposta informazioni Struttura VHD
        public static void GetVirtualHardDiskSettingDataV2(string vhdPath, ref List<Globals.DiskInfo> VHD_List)
        {
            // v2 disk walk: it asks the image service for each disk's setting data, records the
            // disk with its size, and recurses through ParentPath the same way as the v1 walk.
            // Unlike the v1 walk, it does not check for duplicate paths and does not set the
            // Snapshot flag.
            UInt64 size = 0;

            try
            {
                ManagementObject imageService = (ManagementObject)UtilityV1.GetServiceObject(Globals.manScope, "Msvm_ImageManagementService");

                ManagementBaseObject inParams = imageService.GetMethodParameters("GetVirtualHardDiskSettingData");

                // Add input parameters.
                inParams["Path"] = vhdPath;
                ManagementBaseObject outParams = imageService.InvokeMethod("GetVirtualHardDiskSettingData", inParams, null);

                // When the call returns 4096 the job result is only logged. Setting data is read
                // only on an immediate 0, so a disk reported as a job is not added to the list.
                if ((UInt32)outParams["ReturnValue"] == UInt32.Parse("4096"))
                {
                    if (UtilityV1.JobCompleted(outParams, Globals.manScope))
                    {
                        Utility.log("Success.");
                    }
                    else
                    {
                        Utility.log("Failed.");
                    }
                }
                else if ((UInt32)outParams["ReturnValue"] == UInt32.Parse("0"))
                {
                    // SettingData is an XML-serialized instance, which is read with
                    // DisplayVHDProperties just like the v1 Info string.
                    string diskSettings = outParams["SettingData"].ToString();
                    try
                    {
                        // MaxInternalSize is only a starting value. If CIM_DataFile finds the file
                        // below, Size is replaced with the file's actual size on disk.
                        size = Convert.ToUInt64(DisplayVHDProperties(diskSettings, "MaxInternalSize"));

                        //Ricerca Dimensione Effettiva VHD
                        string path = vhdPath.Replace(@"\", @"\\").Replace("'", @"\'");
                        // WQL string literals need backslashes doubled and single quotes escaped.
                        // For example, C:\VMs\a.vhdx is queried as C:\\VMs\\a.vhdx. The query runs
                        // against the CIMV2 scope, not the virtualization one.
                        ObjectQuery dataFileQuery = new ObjectQuery("Select * from CIM_DataFile where Name = '" + path + "'");
                        ManagementObjectSearcher searcher = new ManagementObjectSearcher(Globals.manScopeCim, dataFileQuery);
                        // When no file matches, the loop does not run and Size keeps the
                        // MaxInternalSize value.
                        foreach (ManagementBaseObject datafile in searcher.Get())
                        {
                            size = Convert.ToUInt64(((ManagementObject)datafile)["FileSize"].ToString());
                        }

                        // An empty ParentPath ends the recursion, while a non-empty one adds the
                        // parent disk next, after the current one.
                        string parentPath = DisplayVHDProperties(diskSettings, "ParentPath");

                        Globals.DiskInfo evhd = new Globals.DiskInfo();
                        evhd.Path = vhdPath;
                        Utility.log("Aggiunto VHD : " + evhd.Path);
                        evhd.Size = size;
                        // This is the only point where a v2 disk enters the list, so VHD_List ends
                        // up ordered from the attached disk down to the root of its chain.
                        VHD_List.Add(evhd);

                        if (parentPath != "")
                        {
                            GetVirtualHardDiskSettingDataV2(parentPath, ref VHD_List);
                        }
                        else
                        {
                            Utility.log("End ricerca VHD");
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.log("Failed ricerca VHD." + ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                        varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                    }
                }
                outParams.Dispose();
                inParams.Dispose();
                imageService.Dispose();
            }
            catch (Exception ex)
            {
                // This outer catch covers failures outside disk parsing, such as the service
                // lookup or InvokeMethod. The inner catch above covers parsing and the size query.
                Utility.log("ERRORE : GetVirtualHardDiskSettingData " + ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
            }
        }

        /// <summary>
        /// Builds the saved-state file paths of a v1 VM or snapshot as a pipe-terminated string.
        /// For example, root "D:\VMs\Virtual Machines" and ID "X" give "D:\VMs\Virtual
        /// Machines\X\X.vsv|D:\VMs\Virtual Machines\X\X.bin|".
        /// </summary>
        private static String getConfigurationFiles(String ConfigurationDataRoot, String ConfigurationID)
        {
            String CfgPaths = "";
            string SubPath = "";

            // Each path ends with "|", so results can be appended directly onto ConfPath, which is
            // built the same way.
            SubPath = ConfigurationDataRoot + "\\" + ConfigurationID + "\\" + ConfigurationID + ".vsv";
            CfgPaths = CfgPaths + SubPath + "|";

            SubPath = ConfigurationDataRoot + "\\" + ConfigurationID + "\\" + ConfigurationID + ".bin";
            CfgPaths = CfgPaths + SubPath + "|";


            return CfgPaths;
        }

        /// <summary>
        /// The v2 overload picks the runtime-state file names by the VM configuration Version. It
        /// returns .vsv and .bin paths for the listed versions and a single .VMRS path for any
        /// other.
        /// </summary>
        private static String getConfigurationFiles(String VMVersione, String ConfigurationDataRoot, string ConfigurationFile, String ConfigurationID)
        {
            String CfgPaths = "";
            String SubPath = "";

            // The comparison is on exact strings, so "5.0" matches but "5.00" or a null Version
            // would take the .VMRS branch.
            if (VMVersione == "5.0" || VMVersione == "4.0" || VMVersione == "3.0" || VMVersione == "2.0" || VMVersione == "1.0")
            {
                // Path.GetDirectoryName keeps only the folder part of ConfigurationFile. For
                // example, "Virtual Machines\X.xml" with ID X gives root\Virtual Machines\X\X.vsv.
                SubPath = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + "\\" + ConfigurationID + ".vsv";
                CfgPaths = CfgPaths + SubPath + "|";

                SubPath = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + "\\" + ConfigurationID + ".bin";
                CfgPaths = CfgPaths + SubPath + "|";
            }
            else
            {
                // For example, version "8.0" with ConfigurationFile "Virtual Machines\X.vmcx" and
                // ID X gives root\Virtual Machines\X.VMRS|.
                SubPath = ConfigurationDataRoot + "\\" + Path.GetDirectoryName(ConfigurationFile) + "\\" + ConfigurationID + ".VMRS";
                CfgPaths = CfgPaths + SubPath + "|";
            }

            return CfgPaths;
        }


        /// <summary>
        /// Ricerca macchine virtuali
        /// </summary>
        static Dictionary<string, Globals.ElementVM> GetListWM()
        {
            // Enumerates the VMs through Globals.manScope and collects name, ID, state, memory,
            // the KVP component state, configuration paths, snapshot count and disk chain for each
            // one. Each property is read in its own try block, so one failing field leaves its
            // default and the VM is still processed.
            Utility.log("Elaborazione richiesta lista macchine virtuali host : " + CommandLine.Parameters.Host);
            string sqlRequest;
            int numSavedState = 0;


            Dictionary<string, Globals.ElementVM> ListWM = new Dictionary<string, Globals.ElementVM>();

            // v2 filters on VirtualSystemType to get the realized VM settings, while v1 uses
            // SettingType = 3. Snapshot settings are excluded here and collected separately below.
            if (Globals.UseMIV2)
            {
                sqlRequest = ("SELECT * FROM Msvm_VirtualSystemSettingData WHERE " +
                                    "VirtualSystemType = 'Microsoft:Hyper-V:System:Realized' ");
            }
            else
            {
                sqlRequest = ("SELECT * FROM Msvm_VirtualSystemSettingData WHERE SettingType = 3 ");
            }
                ObjectQuery RequestWMI = new ObjectQuery(sqlRequest);

                // collection.Count is read here and again on each iteration for the progress log.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(Globals.manScope, RequestWMI);
                ManagementObjectCollection collection = searcher.Get();

                Utility.log("Macchine Virtuali totali :" + collection.Count);
                // numWM is one-based, so the log shows "1 / N" for the first VM.
                int numWM = 1;
                List<string> ConfPaths = new List<string>();

                foreach (ManagementObject obj in collection)
                {
                    // Per-VM values are reset on each iteration so that nothing carries over from
                    // the previous VM when a read fails.
                    numSavedState = 0;
                    Utility.log("Informazioni macchina " + numWM + " / " + collection.Count);
                    numWM++;
                    List<Globals.DiskInfo> allVHD = new List<Globals.DiskInfo>();
                    string ID = "";
                    string Name = "";
                    ulong MemoryLimit = 0;
                    bool VssEnabled = false;
                    ushort MachineState = 0;
                    string ConfPath = "";
                    String Version = "";

                    ConfPaths.Clear();
                    // If ElementName cannot be read, Name stays "". The lookup by name below then
                    // finds no VM, and the state read fails in turn.
                    try
                    {
                        Name = obj["ElementName"].ToString();
                    }
                    catch (Exception ex)
                    {
                        Utility.log("ERRORE nome Macchina virtuale : " + ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                        varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                    }
                    Utility.log("Nome Macchina virtuale : " + Name);
                    // v2 identifies a VM by VirtualSystemIdentifier and v1 by SystemName. This ID
                    // is then used in the Msvm_Memory and KVP queries and in the v1 configuration
                    // paths.
                    try
                    {
                        if (Globals.UseMIV2)
                        {
                            ID = obj["VirtualSystemIdentifier"].ToString();
                        }
                        else
                        {
                            ID = obj["SystemName"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.log("ERRORE ID Macchina virtuale : " + ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                        varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                    }
                    Utility.log("ID Macchina virtuale : " + ID);
                    // comp can be null when no VM matches Name. Reading EnabledState from it then
                    // throws inside the try, leaving MachineState at 0.
                    ManagementObject comp = UtilityV1.GetTargetComputer(Name, Globals.manScope);

                    try
                    {
                        MachineState = (ushort)comp["EnabledState"];
                    }
                    catch (Exception ex)
                    {
                        Utility.log("ERRORE Stato Macchina virtuale : " + ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                        varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                        varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                    }
                    Utility.log("Stato Macchina virtuale : " + MachineState);
                    // Memory is read from the NumberOfBlocks property of Msvm_Memory for this
                    // system. If several rows come back, the last one wins, and with none
                    // MemoryLimit stays 0.
                    ObjectQuery memoryQuery = new ObjectQuery("SELECT * FROM Msvm_Memory WHERE SystemName='" + ID + "'");
                    ManagementObjectSearcher memorySearcher = new ManagementObjectSearcher(Globals.manScope, memoryQuery);
                    foreach (ManagementObject memory in memorySearcher.Get())
                    {
                        try
                        {
                            MemoryLimit = (ulong)memory["NumberOfBlocks"];
                        }
                        catch (Exception ex)
                        {
                            Utility.log("ERRORE RAM Macchina virtuale : " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }
                    }
                    Utility.log("RAM Macchina virtuale : " + MemoryLimit);

                    // VssEnabled is true only when the Msvm_KvpExchangeComponent for this system
                    // reports EnabledState 2. With no row it stays false.
                    ObjectQuery VssQuery = new ObjectQuery("SELECT * FROM Msvm_KvpExchangeComponent WHERE SystemName='" + ID + "'");
                    ManagementObjectSearcher VssSearcher = new ManagementObjectSearcher(Globals.manScope, VssQuery);
                    foreach (ManagementObject VSS in VssSearcher.Get())
                    {
                        try
                        {
                            VssEnabled = ((ushort)VSS["EnabledState"] == 2);
                        }
                        catch (Exception ex)
                        {
                            Utility.log("ERRORE VSS Macchina virtuale : " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }
                    }
                    Utility.log("VSS Macchina virtuale : " + VssEnabled);

                    

                    // v2 reads configuration paths straight from the settings object. v1 further
                    // down needs a separate Msvm_VirtualSystemGlobalSettingData query.
                    if (Globals.UseMIV2)
                    {
                        Utility.log("Recupero file configurazione (Versione " + obj["Version"] + ")");
                        Version = (string)obj["Version"];
                        try
                        {
                            // ConfPath starts with the main configuration file, followed by the
                            // runtime-state files from getConfigurationFiles. Every segment is
                            // pipe-terminated.
                            ConfPath = obj["ConfigurationDataRoot"] + "\\" + obj["ConfigurationFile"] + "|";
                            ConfPath = ConfPath + getConfigurationFiles((string)obj["Version"], (string)obj["ConfigurationDataRoot"], (string)obj["ConfigurationFile"], (string)obj["ConfigurationID"]);
                            // Snapshots are searched only when the settings object has a Parent.
                            // Each snapshot setting found adds its own configuration and state
                            // paths and increments numSavedState.
                            if (obj["Parent"] != null)
                            {
                                //Snapshots check
                                ObjectQuery snapQuery = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemIdentifier='" + obj["VirtualSystemIdentifier"] +"'" +
                                                                                "  AND VirtualSystemType <> 'Microsoft:Hyper-V:System:Realized' ");
                                ManagementObjectSearcher snapSearcher = new ManagementObjectSearcher(Globals.manScope, snapQuery);

                                // The query matches the same VirtualSystemIdentifier but any
                                // non-realized type, so every snapshot setting of this VM is
                                // counted once.
                                foreach (ManagementObject snap in snapSearcher.Get())
                                {
                                    ConfPath = ConfPath + snap["ConfigurationDataRoot"] + "\\" + snap["ConfigurationFile"] + "|";
                                    ConfPath = ConfPath + getConfigurationFiles((string)snap["Version"], (string)snap["ConfigurationDataRoot"], (string)snap["ConfigurationFile"], (string)snap["ConfigurationID"]);
                                    numSavedState++;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.log("ERRORE Recupero file configurazione " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }

                        try
                        {
                            Utility.log("Recupero informazioni dischi : " + Name);

                            // The VM is looked up by ConfigurationID to reach its disk settings. A
                            // null result is only logged, and allVHD then stays empty.
                            ManagementObject vm = WmiUtilities.GetVirtualMachine((string)obj["ConfigurationID"], "name", Globals.manScope);
                            if (vm != null)
                            {
                                //Ricerca Dischi
                                ManagementObject[] vhdSettings = WmiUtilities.GetVhdSettings(vm);
                                Utility.log("VHDs");
                                if (vhdSettings != null && vhdSettings.Length != 0)
                                {
                                    foreach (ManagementObject vhdSetting in vhdSettings)
                                    {
                                        // Only settings of the virtual hard disk subtype are
                                        // followed. Each one's first HostResource entry is the
                                        // path handed to the v2 disk walk.
                                        if ((string)vhdSetting["ResourceSubType"] == "Microsoft:Hyper-V:Virtual Hard Disk")
                                        {
                                            string[] paths = (string[]) vhdSetting["HostResource"];
                                            Utility.log("Ricerca informazioni (V2) VHD ");
                                            GetVirtualHardDiskSettingDataV2(paths[0].ToString(), ref allVHD);
                                        }
                                    }
                                }
                                else
                                    Utility.log("Nessun disco trovato");
                            }
                            else
                                Utility.log("Macchina virtuale non trovata: " + Name);
                        }
                        catch (Exception ex)
                        {
                            Utility.log("ERRORE informazioni dischi " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }
                    }
                    else
                    {
                        // allObj stays null if the lookup throws. The foreach in the next try then
                        // throws and is caught there, so this VM gets no disks.
                        List<ManagementObject> allObj = null;
                        try
                        {
                            // The arguments 21 and "Microsoft Virtual Hard Disk" select the v1
                            // disk resource allocations attached to comp.
                            allObj = UtilityV1.GetResourcesAllocationsettingData(comp, 21, "Microsoft Virtual Hard Disk");
                        }
                        catch (Exception ex)
                        {
                            Utility.log(" Errore ciclo GetResourceAllocationsettingData " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }


                        

                        try
                        {
                            // For each allocation, only a non-null Connection property is used.
                            // Its first element is the disk path for the v1 walk.
                            foreach (ManagementObject item in allObj)
                            {
                                foreach (PropertyData objProperty in item.Properties)
                                {
                                    if (objProperty.Value != null && objProperty.Name.ToString() == "Connection")
                                    {
                                        GetVirtualHardDiskInfoV1(((string[])objProperty.Value)[0].ToString(), ref allVHD);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.log(" Errore ciclo PropertyData " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }
                        Utility.log("Informazioni sui dischi reperite correttamente");

                        try
                        {
                            //Config Files
                            ObjectQuery configQuery = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemGlobalSettingData WHERE SystemName ='" + ID + "'");
                            ManagementObjectSearcher configSearcher = new ManagementObjectSearcher(Globals.manScope, configQuery);
                            
                            // Configuration paths for v1 are built under ExternalDataRoot\Virtual
                            // Machines, keyed by the VM ID, for example root\Virtual
                            // Machines\ID.xml|root\Virtual Machines\ID\ID.vsv|root\Virtual
                            // Machines\ID\ID.bin|.
                            foreach (ManagementObject config in configSearcher.Get())
                            {
                                ConfPath = ConfPath + config["ExternalDataRoot"] + @"\Virtual Machines\" + ID + ".xml|";
                                ConfPath = ConfPath + getConfigurationFiles(config["ExternalDataRoot"] + @"\Virtual Machines", ID);
                                // Snapshots go through the same Parent check as v2, but they are
                                // queried with SettingType 5 and placed under
                                // SnapshotDataRoot\Snapshots.
                                if (obj["Parent"] != null)
                                {
                                    //Snapshots check

                                    ObjectQuery snapQuery = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE SettingType = 5 AND SystemName='" + ID + "' ");
                                    ManagementObjectSearcher snapSearcher = new ManagementObjectSearcher(Globals.manScope, snapQuery);
                                    foreach (ManagementBaseObject snap in snapSearcher.Get())
                                    {
                                        // Only the text after the first ':' of InstanceID is used.
                                        // For example, "Prefix:ABC" gives "ABC", which then names
                                        // ABC.xml and the ABC folder. An InstanceID without a
                                        // colon makes the index throw into the catch below.
                                        string snapGUID = (string)((ManagementObject)snap)["InstanceID"];
                                        snapGUID = snapGUID.Split(':')[1];
                                        ConfPath = ConfPath + config["SnapshotDataRoot"] + @"\Snapshots\" + snapGUID + ".xml|";
                                        ConfPath = ConfPath + getConfigurationFiles(config["SnapshotDataRoot"] + @"\Snapshots", snapGUID);
                                        numSavedState++;
                                    }

                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.log("Errore lettura file di configurazione " + Name + " : " + ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                        }
                    }
                    // A VM is added to the result only if at least one disk was collected, so VMs
                    // without disks never appear in the output.
                    if (allVHD.Count > 0)
                    {
                        UtilityVarie.AddToListVM(ref ListWM, ID, Name, MemoryLimit, VssEnabled, allVHD, MachineState, ConfPath, Version, numSavedState);
                    }
                    
                }
            
            Utility.log("Elaborazione richiesta lista macchine virtuali conclusa");
            return ListWM;
        }
        #endregion

        //Azioni Metodo principale
        public static void List()
        {

            // The start time is captured before any work, so the "Start application" entry written
            // at the end reflects when the run began.
            string dataT = DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff");
            try
            {


                // The parameters are parsed first. The status file path and the command checked
                // below both come from CommandLine.Parameters.
                bool res = CommandLine.CheckParameters();

                try
                {
                    // A non-empty Statusfilename overrides Globals.PFIni. Any exception while
                    // reading it is swallowed, and the default path is kept.
                    if (CommandLine.Parameters.Statusfilename != "")
                    {
                        Globals.PFIni = CommandLine.Parameters.Statusfilename;
                    }
                }
                catch { }

                // The old status file is removed before anything writes to it, so the INI holds
                // only this run's keys.
                if (File.Exists(Globals.PFIni))
                    File.Delete(Globals.PFIni);

                // With invalid parameters, nothing is queried. The error is recorded in Globals
                // and written by the summary block at the end.
                if (!res)
                {
                    Globals.Risultato = "Error";
                    Globals.Error = "L'applicazione deve essere chiamata esclusivamente da Ixlebex Backup!";
                }
                else
                {

                    if (CommandLine.checkCMD(CommandLine.Parameters.Command.ToUpper()))
                    {
                        // Explicit credentials are set only when a user is given. Otherwise every
                        // ManagementScope is built without ConnectionOptions and uses the current
                        // identity.
                        if (CommandLine.Parameters.User != "")
                        {
                            Globals.connOpts = new System.Management.ConnectionOptions();
                            Globals.connOpts.Username = CommandLine.Parameters.User;
                            // The "ntlmdomain:" authority selects NTLM authentication with no
                            // domain named after the colon.
                            Globals.connOpts.Authority = "ntlmdomain:";
                            Globals.connOpts.Password = (string)CommandLine.Parameters.Password;
                        }

                        try
                        {



                            // LIST is the only command handled here. Any other command that passes
                            // checkCMD leaves Globals.Risultato unchanged and reaches the summary
                            // block.
                            switch (CommandLine.Parameters.Command.ToUpper())
                            {

                                case "LIST":
                                    // The order matters: SetScope fills Globals.manScope,
                                    // manScopeCim and UseMIV2, and GetListWM reads all three.
                                    SetScope(CommandLine.Parameters.Host);
                                    Dictionary<string, Globals.ElementVM> ListWM = new Dictionary<string, Globals.ElementVM>();
                                    ListWM = GetListWM();
                                    // Status F with Result O is written only after the whole list
                                    // has been built. Earlier per-field errors may already have
                                    // set Result E, and this line overwrites it.
                                    varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                                    varglobal.FIni.IniWriteValue("STATUS", "Result", "O");
                                    Globals.Risultato = "Success";
                                    UtilityVarie.StampaListVM(ListWM);
                                    break;
                                
                            }

                        }
                        catch (UnauthorizedAccessException ex)
                        {

                            // Access-denied failures also store the exception's HRESULT in
                            // Globals.ErrorID, which is written as ErrorID at the end.
                            Globals.Risultato = "Error";
                            Globals.Error = ex.Message;
                            Globals.ErrorID = Marshal.GetHRForException(ex).ToString();

                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");

                        }

                        catch (Exception ex)
                        {
                            // Marshal.GetHRForException gives the HRESULT carried by the
                            // exception, which is recorded as ErrorID.
                            int iHRes = Marshal.GetHRForException(ex);

                            varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                            varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                            varglobal.FIni.IniWriteValue("STATUS", "Status", "F");


                            Globals.Risultato = "Error";
                            Globals.Error = ex.Message;
                            Globals.ErrorID = iHRes.ToString();

                        }

                    }
                    else
                    {
                        Utility.log("Errore: comando non riconosciuto");
                        Globals.Risultato = "Error";
                        Globals.Error = "Comando non riconosciuto";
                    }
                }

            }
            catch (Exception ex)
            {
                // The outer catch adds the inner exception's message to Globals.Error, while the
                // INI Error key written here gets only the outer message.
                string errorMessage = ex.Message;
                if (ex.InnerException != null)
                    errorMessage = errorMessage + " " + ex.InnerException.Message;
                Utility.log("ERRORE :" + errorMessage);
                Globals.Risultato = "Error";
                Globals.Error = errorMessage;
                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");

            }

            //record ixlebex.ini
            varglobal.FIni = new IniFile(Globals.PFIni);
            // The INI object is re-created from Globals.PFIni before the summary. This makes the
            // summary work even when the run failed before UseWMIV2NameSpace created it.
            varglobal.FIni.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            varglobal.FIni.IniWriteValue("STATUS", "Application Version", Globals.AppVersion);
            varglobal.FIni.IniWriteValue("STATUS", "Start application", dataT);
            varglobal.FIni.IniWriteValue("STATUS", "Stop application", DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
            varglobal.FIni.IniWriteValue("STATUS", "Release", "SI");
            // Any result other than "Success" overwrites Error, ErrorID, Result and Status with
            // the values held in Globals. On success, the keys written during the run stay as they
            // are.
            if (Globals.Risultato != "Success")
            {
                varglobal.FIni.IniWriteValue("STATUS", "ErrorID", Globals.ErrorID);
                varglobal.FIni.IniWriteValue("STATUS", "Error", Globals.Error);
                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
            }

        }
    }
            
        
}
