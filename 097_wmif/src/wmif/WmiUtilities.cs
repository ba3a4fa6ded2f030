using System.Collections.Generic;
using System.Management;

namespace wmif
{
    class WmiUtilities
    {
        // Msvm_ComputerSystem la cui proprieta' propertyName vale value, null se non esiste
        public static ManagementObject GetVirtualMachine(string value, string propertyName, ManagementScope scope)
        {
            string query = "SELECT * FROM Msvm_ComputerSystem WHERE " + propertyName + " = '" + Utility.Escape(value) + "'";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject vm in searcher.Get())
                    return vm;
            }
            return null;
        }

        // Dischi (Msvm_StorageAllocationSettingData) delle impostazioni correnti della VM (v2)
        public static ManagementObject[] GetVhdSettings(ManagementObject vm)
        {
            List<ManagementObject> disks = new List<ManagementObject>();
            foreach (ManagementObject setting in vm.GetRelated("Msvm_VirtualSystemSettingData"))
            {
                foreach (ManagementObject disk in setting.GetRelated("Msvm_StorageAllocationSettingData"))
                    disks.Add(disk);
            }
            return disks.ToArray();
        }
    }
}
