/*
 * Wraps one incompatibility reported by a Hyper-V VM compatibility check and tries to resolve it
 * based on its message id. The explicit conversion copies Message, MessageId and Source out of a
 * PSObject. SolveIncompatibilities then acts on Source: for 33012 it runs
 * Disconnect-VMNetworkAdapter on it, for 40010 it removes the matching resource allocation setting
 * over WMI, and it ignores other ids.
 */
using System.Management;
using System.Management.Automation;

namespace FenteVio.Infrastructure.PSObjects_HyperV
{
    public class VMCompatibilityError
    {

        public PSObject VMCompatibilityErrorObject;

        public string Message { get; set; }
        public long MessageId { get; set; }
        public PSObject Source { get; set; }

        public static explicit operator VMCompatibilityError(PSObject vmCompErrObj)
        {
            var vmCompErr = new VMCompatibilityError();

            // A missing MessageId yields null rather than a half-filled object; the other
            // properties are then assumed present, and the casts require Message to be a string
            // and MessageId a boxed long.
            if (vmCompErrObj.Properties["MessageId"] == null)
                return null;
            else
            {
                vmCompErr.Message = (string)vmCompErrObj.Properties["Message"].Value;
                vmCompErr.MessageId = (long)vmCompErrObj.Properties["MessageId"].Value;
                vmCompErr.Source = new PSObject(vmCompErrObj.Properties["Source"].Value);
            }
            return vmCompErr;
        }

        internal void SolveIncompatibilities()
        {
            switch (this.MessageId)
            {
                case 33012:
                    Utility.log("Solving Network Adapter incompatibility");
                    using (PowerShell ps = PowerShell.Create())
                    {
                        ps.AddCommand("Disconnect-VMNetworkAdapter").AddParameter("VMNetworkAdapter", Source).Invoke();
                    }
                    break;

                case 40010:
                    Utility.log("Solving Virtual Hard Disk incompatibility...");
                    // Source's Id is matched against InstanceId in the shared WMI scope, so Source
                    // has to be the object whose Id equals that setting's InstanceId.
                    ManagementBaseObject oResassetData =
                        GenericWmi.GetObjectByProperty((string)this.Source.Properties["Id"].Value,
                            "InstanceId", "Msvm_ResourceAllocationSettingData", varglobal.manScope);

                    VirtualSystemManagementServiceV2 MgmtSvc = new VirtualSystemManagementServiceV2(varglobal.manScope);
                    MgmtSvc.RemoveResourceSettings(oResassetData);
                    break;
                default:
                    break;
            }

        }
    }
}
