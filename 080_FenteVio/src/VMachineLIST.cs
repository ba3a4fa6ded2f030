using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Xml;

namespace FenteVio
{
    /// <summary>
    /// Lists the virtual machines of a host (or of each node of its cluster) into the list INI
    /// named by Statusfilename, and pauses or resumes one machine.
    /// </summary>
    class VMachineLIST
    {
        /// <summary>
        /// Writes the host's machines (sections VirtualMachines and WMn: GUID, Name, RAM, IsOn,
        /// State, FileConfig, DiskNames, DiskSizes, Snapshots); on a cluster, the cluster with
        /// its disks, volumes, nodes and each node's machines. STATUS gets Result and Release.
        /// </summary>
        public static void List()
        {
            string dataT = DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff");
            if (CommandLine.Parameters.Statusfilename != "")
                Globals.PFIni = CommandLine.Parameters.Statusfilename;
            if (File.Exists(Globals.PFIni))
                File.Delete(Globals.PFIni);
            varglobal.FIni = new IniFile(Globals.PFIni, true);
            try
            {
                ConnectionOptions(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password));
                UtilitiesWMI.SetScope(CommandLine.Parameters.Host);
                Globals.manScope = varglobal.manScope;
                Globals.clusterManScope = Globals.connOpts != null
                    ? new ManagementScope(string.Format("\\\\{0}\\root\\MSCluster", CommandLine.Parameters.Host), Globals.connOpts)
                    : new ManagementScope(string.Format("\\\\{0}\\root\\MSCluster", CommandLine.Parameters.Host));
                bool resetIniFile;
                if (!Cluster.WmiCluster.ListClustersW(out resetIniFile) && !resetIniFile)
                    UtilityVarie.StampaListVM(GetListWM(varglobal.manScope));
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
                varglobal.FIni.IniWriteValue("STATUS", "Result", resetIniFile ? "E" : "O");
            }
            catch (Exception ex)
            {
                Utility.log("Error in listing virtual machines: " + ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Result", "E");
                varglobal.FIni.IniWriteValue("STATUS", "Error", ex.Message);
                varglobal.FIni.IniWriteValue("STATUS", "Status", "F");
            }
            varglobal.FIni.IniWriteValue("STATUS", "Command", CommandLine.Parameters.Command);
            varglobal.FIni.IniWriteValue("STATUS", "Application Version", varglobal.program_version);
            varglobal.FIni.IniWriteValue("STATUS", "Start application", dataT);
            varglobal.FIni.IniWriteValue("STATUS", "Stop application", DateTime.Now.ToString("dd-MM-yyyy HH:mm:sss.ffff"));
            varglobal.FIni.IniWriteValue("STATUS", "Release", "SI");
        }

        /// <summary>
        /// SAVE pauses (saves) the named machine, START resumes it; Result and Release go to the
        /// status INI.
        /// </summary>
        public static void ChangeStatus(string vmName, string command)
        {
            try
            {
                ConnectionOptions(CommandLine.Parameters.User, Utility.HextoString(CommandLine.Parameters.Password));
                UtilitiesWMI.SetScope(CommandLine.Parameters.Host);
                Globals.manScope = varglobal.manScope;
                ManagementObject vm = UtilityV1.GetTargetComputer(vmName, varglobal.manScope);
                if (vm == null)
                    throw new Exception("Virtual machine not found: " + vmName);
                ManagementBaseObject inParams = vm.GetMethodParameters("RequestStateChange");
                inParams["RequestedState"] = command.ToUpper() == "SAVE" ? (ushort)6 : (ushort)2;
                ManagementBaseObject outParams = vm.InvokeMethod("RequestStateChange", inParams, null);
                uint ret = (uint)outParams["ReturnValue"];
                if (ret != 0 && !(ret == 4096 && UtilityV1.JobCompleted(outParams, varglobal.manScope)))
                    throw new Exception("Error while changing the state of " + vmName + " -> cod " + ret);
                Utility.log(vmName + ": state changed (" + command + ")");
                varglobal.ini.IniWriteValue("STATUS", "Result", "O");
            }
            catch (Exception ex)
            {
                Utility.log(ex.Message);
                varglobal.ini.IniWriteValue("STATUS", "Result", "E");
                varglobal.ini.IniWriteValue("STATUS", "Error", ex.Message);
            }
            varglobal.ini.IniWriteValue("STATUS", "Status", "F");
            varglobal.ini.IniWriteValue("STATUS", "Release", "SI");
        }

        /// <summary>
        /// The machines of one cluster node, read through the node's own virtualization namespace.
        /// </summary>
        public static Dictionary<string, Globals.ElementVM> GetListWM_Cluster(string node)
        {
            ManagementScope scope = Globals.connOpts != null
                ? new ManagementScope(string.Format("\\\\{0}\\root\\virtualization\\v2", node), Globals.connOpts)
                : new ManagementScope(string.Format("\\\\{0}\\root\\virtualization\\v2", node));
            return GetListWM(scope);
        }

        private static void ConnectionOptions(string user, string password)
        {
            if (user == "")
                return;
            varglobal.connOpts = new ConnectionOptions { Username = user, Password = password, Authority = "ntlmdomain:" };
            Globals.connOpts = varglobal.connOpts;
        }

        private static Dictionary<string, Globals.ElementVM> GetListWM(ManagementScope scope)
        {
            var list = new Dictionary<string, Globals.ElementVM>();
            var query = new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemType = 'Microsoft:Hyper-V:System:Realized'");
            using (var searcher = new ManagementObjectSearcher(scope, query))
            {
                foreach (ManagementObject settings in searcher.Get())
                {
                    string id = (string)settings["VirtualSystemIdentifier"];
                    string name = (string)settings["ElementName"];
                    Utility.log("Virtual machine: " + name + " (" + id + ")");
                    ManagementObject vm = UtilityV1.GetTargetComputer(name, scope);
                    ulong ram = 0;
                    foreach (ManagementObject memory in new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Msvm_Memory WHERE SystemName='" + id + "'")).Get())
                        ram = Convert.ToUInt64(memory["NumberOfBlocks"]);
                    bool vss = false;
                    foreach (ManagementObject kvp in new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Msvm_KvpExchangeComponent WHERE SystemName='" + id + "'")).Get())
                        vss = Convert.ToUInt16(kvp["EnabledState"]) == 2;
                    string root = (string)settings["ConfigurationDataRoot"];
                    string configFile = (string)settings["ConfigurationFile"];
                    string confPath = root + "\\" + configFile + "|" + root + "\\" + Path.ChangeExtension(configFile, ".VMRS") + "|";
                    int snapshots = 0;
                    foreach (ManagementObject snap in new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Msvm_VirtualSystemSettingData WHERE VirtualSystemIdentifier='" + id + "' AND VirtualSystemType <> 'Microsoft:Hyper-V:System:Realized'")).Get())
                        snapshots++;
                    var disks = new List<Globals.DiskInfo>();
                    foreach (ManagementObject disk in settings.GetRelated("Msvm_StorageAllocationSettingData"))
                    {
                        if ((string)disk["ResourceSubType"] != "Microsoft:Hyper-V:Virtual Hard Disk")
                            continue;
                        string path = ((string[])disk["HostResource"])[0];
                        disks.Add(new Globals.DiskInfo { Path = path, Size = DiskSize(scope, path) });
                    }
                    UtilityVarie.AddToListVM(ref list, id, name, ram, vss, disks, vm != null ? Convert.ToUInt16(vm["EnabledState"]) : (ushort)0, confPath, (string)settings["Version"], snapshots);
                }
            }
            return list;
        }

        private static ulong DiskSize(ManagementScope scope, string path)
        {
            ManagementObject imageService = GenericWmi.GetImageManagementService(scope);
            ManagementBaseObject inParams = imageService.GetMethodParameters("GetVirtualHardDiskSettingData");
            inParams["Path"] = path;
            ManagementBaseObject outParams = imageService.InvokeMethod("GetVirtualHardDiskSettingData", inParams, null);
            if ((uint)outParams["ReturnValue"] != 0)
                return 0;
            var doc = new XmlDocument();
            doc.LoadXml((string)outParams["SettingData"]);
            XmlNode node = doc.SelectSingleNode("//PROPERTY[@NAME = 'MaxInternalSize']/VALUE");
            return node != null ? Convert.ToUInt64(node.InnerText) : 0;
        }
    }
}
