using System.Management;

namespace RCTHyperV
{
    /// <summary>
    /// Checkpoints for backups through Msvm_VirtualSystemSnapshotService: a recovery checkpoint
    /// of the machine, turned into a reference point for change tracking, or removed.
    /// </summary>
    public static class VmSnapshot
    {
        public enum ConsistencyLevel : ushort
        {
            Unknown = 0,
            ApplicationConsistent = 1,
            CrashConsistent = 2,
        }

        private const ushort RecoverySnapshot = 32768;

        public static ManagementObject GetVirtualMachineSnapshotService(ManagementScope scope)
        {
            return Jobs.First(scope, "SELECT * FROM Msvm_VirtualSystemSnapshotService");
        }

        /// <summary>The new checkpoint's settings, or null when it could not be taken.</summary>
        public static ManagementObject CreateSnapshot(ManagementObject snapshotService, string vmId, ConsistencyLevel level)
        {
            ManagementObject vm = Jobs.First(snapshotService.Scope, "SELECT * FROM Msvm_ComputerSystem WHERE Name='" + vmId.Replace("'", "\\'") + "'");
            if (vm == null)
                return null;
            ManagementObject settings = new ManagementClass(snapshotService.Scope, new ManagementPath("Msvm_VirtualSystemSnapshotSettingData"), null).CreateInstance();
            settings["ConsistencyLevel"] = (ushort)level;
            settings["IgnoreNonSnapshottableDisks"] = true;
            ManagementBaseObject inParams = snapshotService.GetMethodParameters("CreateSnapshot");
            inParams["AffectedSystem"] = vm.Path.Path;
            inParams["SnapshotSettings"] = settings.GetText(TextFormat.WmiDtd20);
            inParams["SnapshotType"] = RecoverySnapshot;
            return Jobs.Resulting(snapshotService, "CreateSnapshot", inParams, "ResultingSnapshot");
        }

        /// <summary>The reference point made from the checkpoint, or null on failure.</summary>
        public static ManagementObject ConvertToReferencePoint(ManagementObject snapshotService, ManagementObject snapshot)
        {
            ManagementBaseObject inParams = snapshotService.GetMethodParameters("ConvertToReferencePoint");
            inParams["AffectedSnapshot"] = snapshot.Path.Path;
            return Jobs.Resulting(snapshotService, "ConvertToReferencePoint", inParams, "ResultingReferencePoint");
        }

        public static bool DeleteSnapshot(ManagementObject snapshotService, ManagementObject snapshot)
        {
            ManagementBaseObject inParams = snapshotService.GetMethodParameters("DestroySnapshot");
            inParams["AffectedSnapshot"] = snapshot.Path.Path;
            return Jobs.Run(snapshotService, "DestroySnapshot", inParams) != null;
        }
    }

    /// <summary>Calls on host services that answer at once (0) or through a job (4096).</summary>
    internal static class Jobs
    {
        internal static ManagementObject First(ManagementScope scope, string query)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject found in searcher.Get())
                    return found;
            }
            return null;
        }

        internal static ManagementBaseObject Run(ManagementObject service, string method, ManagementBaseObject inParams)
        {
            ManagementBaseObject outParams = service.InvokeMethod(method, inParams, null);
            uint ret = (uint)outParams["ReturnValue"];
            if (ret == 4096u && FenteVio.GenericWmi.JobCompleted(outParams, service.Scope))
                return outParams;
            if (ret != 0u)
            {
                FenteVio.Utility.log(method + " failed -> cod " + ret);
                return null;
            }
            return outParams;
        }

        internal static ManagementObject Resulting(ManagementObject service, string method, ManagementBaseObject inParams, string name)
        {
            ManagementBaseObject outParams = Run(service, method, inParams);
            if (outParams == null || outParams[name] == null)
                return null;
            ManagementObject result = new ManagementObject(service.Scope, new ManagementPath((string)outParams[name]), null);
            result.Get();
            return result;
        }
    }
}
