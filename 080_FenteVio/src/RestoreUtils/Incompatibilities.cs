/*
 * Repairs incompatibilities reported through WMI by matching each report's error ID to a
 * corrective action against one shared management scope. FixIncompatibility is the entry point:
 * one ID clears a snapshot's saved state, while two others remove a resource setting through the
 * virtual system management service. If that removal fails, it clears the saved state of a rebuilt
 * Msvm_VirtualSystemSettingData object and retries the removal once. Every helper takes a WMI
 * object path string, logs its outcome and returns true only on success.
 */
using System.Management;

namespace FenteVio.RestoreUtils
{
    public class Incompatibilities
    {
        /// <summary>
        /// Scope used for every service call and as the prefix of rebuilt object paths in
        /// FixIncompatibility.
        /// </summary>
        ManagementScope _scope;

        public Incompatibilities(ManagementScope scope)
        {
            this._scope = scope;
        }

        #region Private methods
        /// <summary>
        /// Calls ClearSnapshotState on the snapshot service for the snapshot at manObjectPath. It
        /// succeeds on return code 0, or on 4096 if the job then completes; any other code logs,
        /// sets Globals.Risultato and returns false.
        /// </summary>
        private bool ClearSnapshotSavedState(string manObjectPath)
        {
            bool retVal = false;
            using (ManagementObject svcVirtSysSetting = RCTHyperV.VmSnapshot.GetVirtualMachineSnapshotService(this._scope))
            using (ManagementObject snapshotToClear = new ManagementObject(manObjectPath))
            {
                //method result
                ManagementBaseObject inParameters = svcVirtSysSetting.GetMethodParameters("ClearSnapshotState");
                inParameters["SnapshotSettingData"] = snapshotToClear;
                ManagementBaseObject methodResult = svcVirtSysSetting.InvokeMethod("ClearSnapshotState", inParameters, null);
                if ((uint)methodResult["ReturnValue"] == 4096u) //job started
                {
                    // Whether a started job counts as success rests entirely on
                    // UtilityV1.JobCompleted, given the first result and the scope.
                    if (UtilityV1.JobCompleted(methodResult, this._scope))
                    {
                        Utility.log("Clear snapshot operation completed with success.");
                        retVal = true;
                    }
                    else
                    {
                        // The code logged here is still 4096, because methodResult is not
                        // refreshed by the job check.
                        Utility.log("Error during clear snapshot operation. -> cod " + methodResult["ReturnValue"].ToString());
                        Globals.Risultato = "Error during clear snapshot operation. -> cod " + methodResult["ReturnValue"].ToString();
                        retVal = false;
                    }
                }
                else if ((uint)methodResult["ReturnValue"] == 0u)
                {
                    Utility.log("Clear snapshot operation completed with success.");
                    retVal = true;
                }
                else
                {
                    Utility.log("Error during clear snapshot operation. -> cod " + methodResult["ReturnValue"].ToString());
                    Globals.Risultato = "Error during clear snapshot operation. -> cod " + methodResult["ReturnValue"].ToString();
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Removes the resource setting at manObjectPath and returns RemoveResourceSettings' result
        /// as is.
        /// </summary>
        private bool RemoveEthernetSwitch(string manObjectPath)
        {
            bool retVal = false;
            using (Infrastructure.VirtualSystemManagementServiceV2 svc = new Infrastructure.VirtualSystemManagementServiceV2(this._scope))
            {
                ManagementObject eth = new ManagementObject(manObjectPath);
                retVal = svc.RemoveResourceSettings(eth);
                Utility.log("Removing Ethernet Switch result: " + retVal.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Same steps as RemoveEthernetSwitch; only the log text differs.
        /// </summary>
        private bool RemoveStorageSetting(string manObjectPath)
        {
            bool retVal = false;
            using (Infrastructure.VirtualSystemManagementServiceV2 svc = new Infrastructure.VirtualSystemManagementServiceV2(this._scope))
            {
                ManagementObject eth = new ManagementObject(manObjectPath);
                retVal = svc.RemoveResourceSettings(eth);
                Utility.log("Removing storage result: " + retVal.ToString());
            }
            return retVal;
        }
        #endregion

        #region public methods
        public bool FixIncompatibility(ErrorWmi incomp)
        {
            bool retVal = false;
            // An ErrorId matching no case leaves retVal false, so unknown incompatibilities report
            // as not fixed.
            switch (incomp.ErrorId)
            {
                case "24004"://saved state set
                    //svuoto lo stato precedentemente salvato
                    retVal = ClearSnapshotSavedState(incomp.ErrorSource);
                    break;
                case "33012"://cambio scheda di rete
                            //rimuovo la scheda di rete
                    retVal = RemoveEthernetSwitch(incomp.ErrorSource);
                    // When the direct removal fails, the saved state is cleared first and the
                    // removal is tried once more.
                    if (!retVal)
                    {
                        //rimozione scheda non riuscita, provo a rimuovere lo stato precedentemente salvato
                        ManagementObject obj = new ManagementObject(incomp.ErrorSource);
                        string instanceID = (string)obj.Properties["InstanceId"].Value;
                        string path = this._scope.Path != null ? this._scope.Path.ToString() : null;
                        // With scope path \\HOST\root\virtualization\v2 this yields
                        // \\HOST\root\virtualization\v2:Msvm_VirtualSystemSettingData.InstanceID="..."
                        // holding the first 46 characters of InstanceId; an InstanceId shorter
                        // than 46 characters makes Substring throw.
                        string manObjectPath = path + ":" +
                            "Msvm_VirtualSystemSettingData.InstanceID=\"" +
                            instanceID.Substring(0, 46) + "\"";
                        retVal = ClearSnapshotSavedState(manObjectPath);
                        // The second removal attempt's result is the final result, and there is no
                        // further retry.
                        if (retVal)
                            retVal = RemoveEthernetSwitch(incomp.ErrorSource);
                        else
                        {
                            Utility.log("Cannot remove ethernet switch, nor clearing saved state. Incompatibility not fixable.");
                            retVal = false;
                        }
                    }
                    break;
                case "40010":
                    // Same remove, clear and retry sequence as the ethernet case, applied to a
                    // storage setting.
                    retVal = RemoveStorageSetting(incomp.ErrorSource);
                    if (!retVal)
                    {
                        //non riuscito a rimuovere lo storage, cancello lo stato salvato
                        ManagementObject obj = new ManagementObject(incomp.ErrorSource);
                        string instanceID = (string)obj.Properties["InstanceId"].Value;
                        string path = this._scope.Path != null ? this._scope.Path.ToString() : null;
                        string manObjectPath = path + ":" +
                            "Msvm_VirtualSystemSettingData.InstanceID=\"" +
                            instanceID.Substring(0, 46) + "\"";
                        // The saved state to clear is found the same way as in the ethernet case,
                        // from the first 46 characters of the setting's InstanceId.
                        retVal = ClearSnapshotSavedState(manObjectPath);
                        if (retVal)
                        {
                            retVal = RemoveStorageSetting(incomp.ErrorSource);
                        }
                        else
                        {
                            Utility.log("Cannot remove storage, nor clearing saved state. Incompatibility not fixable.");
                            retVal = false;
                        }
                    }
                    break;
            }
            return retVal;
        }
        #endregion
    }
}
