using System.Management;

namespace RCTHyperV
{
    /// <summary>Export of a machine through Msvm_VirtualSystemManagementService.</summary>
    public static class VmManagement
    {
        public enum SnapshotConfiguration : byte
        {
            ExportAllSnapshots = 0,
            ExportNoSnapshots = 1,
            ExportOneSnapshot = 2,
            ExportOneSnapshotUseVmId = 3,
        }

        public static ManagementObject GetVirtualSystemManagementService(ManagementScope scope)
        {
            return Jobs.First(scope, "SELECT * FROM Msvm_VirtualSystemManagementService");
        }

        /// <summary>
        /// Exports the machine's checkpoint into folder: all of it, or with a reference point only
        /// what changed since then.
        /// </summary>
        public static bool ExportSystemDefinition(ManagementObject managementService, string vmId, string folder, SnapshotConfiguration configuration, ManagementObject snapshot, ManagementObject referencePoint)
        {
            ManagementObject vm = Jobs.First(managementService.Scope, "SELECT * FROM Msvm_ComputerSystem WHERE Name='" + vmId.Replace("'", "\\'") + "'");
            if (vm == null)
                return false;
            ManagementObject settings = new ManagementClass(managementService.Scope, new ManagementPath("Msvm_VirtualSystemExportSettingData"), null).CreateInstance();
            settings["CopySnapshotConfiguration"] = (byte)configuration;
            settings["CopyVmRuntimeInformation"] = false;
            settings["CopyVmStorage"] = true;
            settings["CreateVmExportSubdirectory"] = false;
            settings["SnapshotVirtualSystem"] = snapshot != null ? snapshot.Path.Path : null;
            settings["DifferentialBackupBase"] = referencePoint != null ? referencePoint.Path.Path : null;
            ManagementBaseObject inParams = managementService.GetMethodParameters("ExportSystemDefinition");
            inParams["ComputerSystem"] = vm.Path.Path;
            inParams["ExportDirectory"] = folder;
            inParams["ExportSettingData"] = settings.GetText(TextFormat.WmiDtd20);
            return Jobs.Run(managementService, "ExportSystemDefinition", inParams) != null;
        }
    }
}
