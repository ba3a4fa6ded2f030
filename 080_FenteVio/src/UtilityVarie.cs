using System.Collections.Generic;
using System.Linq;

namespace FenteVio
{
    class UtilityVarie
    {
        public static void AddToListVM(ref Dictionary<string, Globals.ElementVM> elements, string ID, string Name, ulong RAM, bool VSS, List<Globals.DiskInfo> VHD, ushort Stato, string PathConfig, string Version, int number_snapshot)
        {
            elements[ID] = new Globals.ElementVM { Name = Name, RAM = RAM, VSS = VSS, VHD = VHD, Stato = Stato, PathConfig = PathConfig, VMVersion = Version, Number_Snapshot = number_snapshot };
        }

        /// <summary>
        /// Writes the machines of a single host: VirtualMachines (Count, WMn = name) and one WMn
        /// section each.
        /// </summary>
        public static void StampaListVM(Dictionary<string, Globals.ElementVM> lista)
        {
            varglobal.FIni.IniWriteValue("VirtualMachines", "Count", lista.Count.ToString());
            int n = 1;
            foreach (var pair in lista)
            {
                varglobal.FIni.IniWriteValue("VirtualMachines", "WM" + n, pair.Value.Name);
                WriteVm("WM" + n, pair.Key, pair.Value);
                n++;
            }
        }

        /// <summary>
        /// Writes the machines of cluster node idxnd as NDn_WMm sections, each with the shared
        /// volume (CSV) that holds its configuration, if any.
        /// </summary>
        public static void StampaListVM_ClusterNode_V2(Dictionary<string, Globals.ElementVM> lista, int idxnd, List<Cluster.CSV> csvList)
        {
            varglobal.FIni.IniWriteValue("ND" + idxnd, "VmListCount", lista.Count.ToString());
            int n = 1;
            foreach (var pair in lista)
            {
                string section = "ND" + idxnd + "_WM" + n;
                WriteVm(section, pair.Key, pair.Value);
                Cluster.CSV csv = csvList.FirstOrDefault(c => pair.Value.PathConfig.ToUpper().Contains(c.Name.ToUpper()));
                varglobal.FIni.IniWriteValue(section, "Csv", csv != null ? csv.Name + "|" + csv.VolumeName : "");
                n++;
            }
        }

        private static void WriteVm(string section, string id, Globals.ElementVM vm)
        {
            varglobal.FIni.IniWriteValue(section, "GUID", id);
            varglobal.FIni.IniWriteValue(section, "Version", vm.VMVersion);
            varglobal.FIni.IniWriteValue(section, "Name", vm.Name);
            varglobal.FIni.IniWriteValue(section, "RAM", vm.RAM.ToString());
            varglobal.FIni.IniWriteValue(section, "IS", vm.VSS.ToString());
            varglobal.FIni.IniWriteValue(section, "IsOn", (vm.Stato == 2).ToString());
            varglobal.FIni.IniWriteValue(section, "State", vm.Stato.ToString());
            varglobal.FIni.IniWriteValue(section, "FileConfig", vm.PathConfig);
            varglobal.FIni.IniWriteValue(section, "Snapshots", vm.Number_Snapshot.ToString());
            varglobal.FIni.IniWriteValue(section, "DiskNames", string.Concat(vm.VHD.Select(d => d.Path + "|")));
            varglobal.FIni.IniWriteValue(section, "DiskSizes", string.Concat(vm.VHD.Select(d => d.Size + "|")));
        }
    }
}
