using System.Management;

namespace FenteVio
{
    class WmiUtilities
    {
        public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection)
        {
            return UtilitiesWMI.GetFirstObjectFromCollection(collection, false);
        }

        public static ManagementObject GetPlannedVirtualMachineById(string vmId, ManagementScope scope)
        {
            ObjectQuery query = new ObjectQuery("SELECT * FROM Msvm_PlannedComputerSystem WHERE Name='" + vmId.Replace("\\", "\\\\").Replace("'", "\\'") + "'");
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query))
                return GetFirstObjectFromCollection(searcher.Get());
        }
    }
}
