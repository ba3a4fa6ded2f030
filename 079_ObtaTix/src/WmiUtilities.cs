using System.Collections.Generic;
using System.Management;

namespace ObtaTix
{
    class WmiUtilities
    {
        /// <summary>The Msvm_ComputerSystem whose propertyName is value, or null.</summary>
        public static ManagementObject GetVirtualMachine(string value, string propertyName, ManagementScope scope)
        {
            string query = "SELECT * FROM Msvm_ComputerSystem WHERE " + propertyName + " = '" + (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject vm in searcher.Get())
                    return vm;
            }
            return null;
        }

        /// <summary>The storage settings (disks) of the machine's settings.</summary>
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
