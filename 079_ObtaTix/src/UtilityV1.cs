using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;

namespace ObtaTix
{
    /// <summary>
    /// Helpers on a virtualization host's WMI classes: machines by name, service objects, resource
    /// settings and waiting for asynchronous jobs.
    /// </summary>
    public class UtilityV1
    {
        private const ushort JobStarting = 3;
        private const ushort JobRunning = 4;
        private const ushort JobCompletedState = 7;

        /// <summary>The Msvm_ComputerSystem whose ElementName is vmElementName, or null.</summary>
        public static ManagementObject GetTargetComputer(string vmElementName, ManagementScope scope)
        {
            string query = "SELECT * FROM Msvm_ComputerSystem WHERE ElementName = '" + (vmElementName ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject vm in searcher.Get())
                    return vm;
            }
            return null;
        }

        /// <summary>The first instance of the service class, or null.</summary>
        public static ManagementObject GetServiceObject(ManagementScope scope, string serviceName)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM " + serviceName)))
            {
                foreach (ManagementObject service in searcher.Get())
                    return service;
            }
            return null;
        }

        /// <summary>
        /// The resource settings of the machine's current settings (SettingType 3) of the given
        /// type and subtype (a null subtype takes any).
        /// </summary>
        public static List<ManagementObject> GetResourcesAllocationsettingData(ManagementObject vm, ushort resourceType, string resourceSubType)
        {
            List<ManagementObject> resources = new List<ManagementObject>();
            foreach (ManagementObject setting in vm.GetRelated("Msvm_VirtualSystemSettingData"))
            {
                if (Convert.ToUInt16(setting["SettingType"]) != 3)
                    continue;
                foreach (ManagementObject rasd in setting.GetRelated("Msvm_ResourceAllocationSettingData"))
                {
                    if (Convert.ToUInt16(rasd["ResourceType"]) == resourceType && (resourceSubType == null || (string)rasd["ResourceSubType"] == resourceSubType))
                        resources.Add(rasd);
                }
            }
            return resources;
        }

        /// <summary>Waits for the job that the method started; true when it completed.</summary>
        public static bool JobCompleted(ManagementBaseObject outParams, ManagementScope scope)
        {
            ManagementObject job = new ManagementObject(scope, new ManagementPath((string)outParams["Job"]), null);
            job.Get();
            while (Convert.ToUInt16(job["JobState"]) == JobStarting || Convert.ToUInt16(job["JobState"]) == JobRunning)
            {
                Thread.Sleep(1000);
                job.Get();
            }
            return Convert.ToUInt16(job["JobState"]) == JobCompletedState;
        }
    }
}
