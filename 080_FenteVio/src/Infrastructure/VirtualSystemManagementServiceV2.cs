using System;
using System.Collections.Generic;
using System.Globalization;
using System.Management;

namespace FenteVio.Infrastructure
{
    /// <summary>
    /// The host's Msvm_VirtualSystemManagementService (virtualization v2): import, validation,
    /// realization and removal of planned machines and changes of their settings. Methods that
    /// start a job wait for it; a failed job's errors go to the ERROR sections of the status INI.
    /// </summary>
    public class VirtualSystemManagementServiceV2 : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly ManagementObject service;

        public VirtualSystemManagementServiceV2(ManagementScope scope)
        {
            this.scope = scope;
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM Msvm_VirtualSystemManagementService")))
                service = WmiUtilities.GetFirstObjectFromCollection(searcher.Get());
            if (service == null)
                throw new ManagementException("Msvm_VirtualSystemManagementService not found");
        }

        private ManagementBaseObject Invoke(string method, Dictionary<string, object> parameters, ref List<ErrorWmi> errors)
        {
            ManagementBaseObject inParams = service.GetMethodParameters(method);
            foreach (var p in parameters)
                inParams[p.Key] = p.Value;
            ManagementBaseObject outParams = service.InvokeMethod(method, inParams, null);
            uint ret = (uint)outParams["ReturnValue"];
            if (ret == 4096u)
            {
                if (!GenericWmi.JobCompleted(outParams, scope, ref errors))
                    return null;
            }
            else if (ret != 0u)
            {
                Utility.log(string.Format(CultureInfo.InvariantCulture, "{0} failed -> cod {1}", method, ret));
                return null;
            }
            return outParams;
        }

        private ManagementBaseObject Invoke(string method, Dictionary<string, object> parameters)
        {
            List<ErrorWmi> errors = new List<ErrorWmi>();
            return Invoke(method, parameters, ref errors);
        }

        private ManagementObject Resulting(ManagementBaseObject outParams, string name)
        {
            if (outParams == null || outParams[name] == null)
                return null;
            ManagementObject result = new ManagementObject(scope, new ManagementPath((string)outParams[name]), null);
            result.Get();
            return result;
        }

        public ManagementObject ImportSystemDefinition(string definitionFile, string snapshotFolder, bool generateNewId)
        {
            ManagementBaseObject outParams = Invoke("ImportSystemDefinition", new Dictionary<string, object>
            {
                { "SystemDefinitionFile", definitionFile }, { "SnapshotFolder", snapshotFolder }, { "GenerateNewSystemIdentifier", generateNewId },
            });
            ManagementObject planned = Resulting(outParams, "ImportedSystem");
            if (planned == null)
                throw new ManagementException("Import of the virtual machine definition failed: " + definitionFile);
            return planned;
        }

        public ManagementObject GetPlannedSystemSettings(ManagementObject plannedSystem)
        {
            foreach (ManagementObject settings in plannedSystem.GetRelated("Msvm_VirtualSystemSettingData", "Msvm_SettingsDefineState", null, null, null, null, false, null))
                return settings;
            return null;
        }

        public ManagementObject GetHostSettingData()
        {
            foreach (ManagementObject settings in service.GetRelated("Msvm_VirtualSystemManagementServiceSettingData"))
                return settings;
            return null;
        }

        public bool ModifySystemSettings(ManagementObject settings)
        {
            return Invoke("ModifySystemSettings", new Dictionary<string, object> { { "SystemSettings", settings.GetText(TextFormat.WmiDtd20) } }) != null;
        }

        public bool ModifyResourceSettings(ManagementObject resource)
        {
            return Invoke("ModifyResourceSettings", new Dictionary<string, object> { { "ResourceSettings", new[] { resource.GetText(TextFormat.WmiDtd20) } } }) != null;
        }

        public bool RemoveResourceSettings(ManagementBaseObject resource)
        {
            string path = resource is ManagementObject ? ((ManagementObject)resource).Path.Path : (string)resource["__PATH"];
            return Invoke("RemoveResourceSettings", new Dictionary<string, object> { { "ResourceSettings", new[] { path } } }) != null;
        }

        /// <summary>
        /// Validates the planned machine; the errors of a failed validation are handed back.
        /// </summary>
        public bool ValidatePlannedSystem(ref ManagementObject plannedSystem, ref List<ErrorWmi> errors)
        {
            errors = new List<ErrorWmi>();
            return Invoke("ValidatePlannedSystem", new Dictionary<string, object> { { "PlannedSystem", plannedSystem.Path.Path } }, ref errors) != null;
        }

        public bool RealizePlannedSystem(ref ManagementObject plannedSystem)
        {
            ManagementObject realized = Resulting(Invoke("RealizePlannedSystem", new Dictionary<string, object> { { "PlannedSystem", plannedSystem.Path.Path } }), "ResultingSystem");
            if (realized == null)
                return false;
            plannedSystem = realized;
            return true;
        }

        public bool DestroySystem(ref ManagementObject system)
        {
            if (system == null)
                return false;
            return Invoke("DestroySystem", new Dictionary<string, object> { { "AffectedSystem", system.Path.Path } }) != null;
        }

        public ManagementObjectCollection GetStorageAllocationData(ManagementObject settings)
        {
            return settings.GetRelated("Msvm_StorageAllocationSettingData", "Msvm_VirtualSystemSettingDataComponent", null, null, null, null, false, null);
        }

        public ManagementObjectCollection GetResourceAllocationSettingData(ManagementObject settings)
        {
            return settings.GetRelated("Msvm_ResourceAllocationSettingData", "Msvm_VirtualSystemSettingDataComponent", null, null, null, null, false, null);
        }

        public void Dispose()
        {
            service.Dispose();
        }
    }
}
