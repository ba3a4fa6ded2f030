using System.Collections.Generic;
using System.IO;
using System.Management;

namespace FenteVio
{
    class FixUpUtilities
    {
        public static void FixVhdPaths(string plannedVmName, string vhdFolder)
        {
            FixVhdPaths(plannedVmName, vhdFolder, varglobal.manScope);
        }

        /// <summary>
        /// Points every virtual hard disk of the planned machine at the file of the same name in
        /// vhdFolder.
        /// </summary>
        public static void FixVhdPaths(string plannedVmName, string vhdFolder, ManagementScope scope)
        {
            ManagementObject planned = WmiUtilities.GetPlannedVirtualMachineById(plannedVmName, scope);
            using (var service = new Infrastructure.VirtualSystemManagementServiceV2(scope))
            {
                ManagementObject settings = service.GetPlannedSystemSettings(planned);
                foreach (ManagementObject disk in service.GetStorageAllocationData(settings))
                {
                    string[] hostResource = (string[])disk["HostResource"];
                    if (hostResource == null || hostResource.Length == 0)
                        continue;
                    string fixedPath = vhdFolder.TrimEnd('\\') + "\\" + Path.GetFileName(hostResource[0].Replace('\\', '/'));
                    Utility.log("Virtual hard disk " + hostResource[0] + " -> " + fixedPath);
                    disk["HostResource"] = new[] { fixedPath };
                    service.ModifyResourceSettings(disk);
                }
            }
        }

        /// <summary>The snapshot settings of a planned machine.</summary>
        public static List<ManagementObject> GetPlannedSnapshotSettings(ManagementObject plannedVm)
        {
            var snapshots = new List<ManagementObject>();
            foreach (ManagementObject settings in plannedVm.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SnapshotOfVirtualSystem", null, null, null, null, false, null))
                snapshots.Add(settings);
            return snapshots;
        }
    }
}
