using System.Collections.Generic;
using System.Linq;

namespace ObtaTix
{
    class UtilityVarie
    {
        public static void AddToListVM(ref Dictionary<string, Globals.ElementVM> elements, string ID, string Name, ulong RAM, bool VSS, List<Globals.DiskInfo> VHD, ushort Stato, string PathConfig, string Version, int number_snapshot)
        {
            elements[ID] = new Globals.ElementVM { Name = Name, RAM = RAM, VSS = VSS, VHD = VHD, Stato = Stato, PathConfig = PathConfig, VMVersion = Version, Number_Snapshot = number_snapshot };
        }

        /// <summary>
        /// Writes the list to the status file: VirtualMachines (Count, WMn = name) and a WMn
        /// section for each machine.
        /// </summary>
        public static void StampaListVM(Dictionary<string, Globals.ElementVM> lista)
        {
            varglobal.FIni.IniWriteValue("VirtualMachines", "Count", lista.Count.ToString());
            int n = 1;
            foreach (var pair in lista)
            {
                string section = "WM" + n;
                Globals.ElementVM vm = pair.Value;
                varglobal.FIni.IniWriteValue("VirtualMachines", section, vm.Name);
                varglobal.FIni.IniWriteValue(section, "GUID", pair.Key);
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
                n++;
            }
        }
    }
}
