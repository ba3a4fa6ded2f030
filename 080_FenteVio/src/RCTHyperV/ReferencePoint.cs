using System.Management;

namespace RCTHyperV
{
    /// <summary>Reference points (Msvm_VirtualSystemReferencePoint) of a machine.</summary>
    public static class ReferencePoint
    {
        public static ManagementObject GetVirtualSystemReferencePointService(ManagementScope scope)
        {
            return Jobs.First(scope, "SELECT * FROM Msvm_VirtualSystemReferencePointService");
        }

        /// <summary>The machine's reference point with the given id, or null.</summary>
        public static ManagementObject GetReferecencePointById(string vmId, string referencePointId, ManagementScope scope)
        {
            return Jobs.First(scope, "SELECT * FROM Msvm_VirtualSystemReferencePoint WHERE InstanceId='" + referencePointId.Replace("\\", "\\\\").Replace("'", "\\'")
                + "' AND VirtualSystemIdentifier='" + vmId.Replace("'", "\\'") + "'");
        }
    }
}
