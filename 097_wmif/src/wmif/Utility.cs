using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;

namespace wmif
{
    class Utility
    {
        private const ushort JobStarting = 3;
        private const ushort JobRunning = 4;
        private const ushort JobCompletedState = 7;

        // Macchina virtuale per nome visualizzato (ElementName), null se non esiste
        public static ManagementObject GetTargetComputer(string vmElementName, ManagementScope scope)
        {
            string query = "SELECT * FROM Msvm_ComputerSystem WHERE ElementName = '" + Escape(vmElementName) + "'";
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery(query)))
            {
                foreach (ManagementObject vm in searcher.Get())
                    return vm;
            }
            return null;
        }

        public static ManagementObject GetServiceObject(ManagementScope scope, string serviceName)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, new ObjectQuery("SELECT * FROM " + serviceName)))
            {
                foreach (ManagementObject service in searcher.Get())
                    return service;
            }
            return null;
        }

        // Impostazioni delle risorse della VM (v1): ResourceType e ResourceSubType richiesti
        public static List<ManagementObject> GetResourcesAllocationsettingData(ManagementObject vm, ushort resourceType, string resourceSubType, string otherResourceType)
        {
            List<ManagementObject> resources = new List<ManagementObject>();
            foreach (ManagementObject setting in vm.GetRelated("Msvm_VirtualSystemSettingData"))
            {
                if (Convert.ToUInt16(setting["SettingType"]) != 3)
                    continue;
                foreach (ManagementObject rasd in setting.GetRelated("Msvm_ResourceAllocationSettingData"))
                {
                    if (Convert.ToUInt16(rasd["ResourceType"]) == resourceType
                        && (resourceSubType == null || (string)rasd["ResourceSubType"] == resourceSubType)
                        && (otherResourceType == null || (string)rasd["OtherResourceType"] == otherResourceType))
                        resources.Add(rasd);
                }
            }
            return resources;
        }

        // Attende la fine del job restituito da un metodo asincrono
        public static bool JobCompleted(ManagementBaseObject outParams, ManagementScope scope)
        {
            ManagementObject job = new ManagementObject(scope, new ManagementPath((string)outParams["Job"]), null);
            job.Get();
            while (Convert.ToUInt16(job["JobState"]) == JobStarting || Convert.ToUInt16(job["JobState"]) == JobRunning)
            {
                UtilityVarie.ScriviLog("Job in corso: " + Convert.ToString(job["PercentComplete"]) + "%");
                Thread.Sleep(1000);
                job.Get();
            }
            if (Convert.ToUInt16(job["JobState"]) != JobCompletedState)
            {
                UtilityVarie.ScriviLog("Job fallito: ErrorCode " + Convert.ToString(job["ErrorCode"]) + " " + Convert.ToString(job["ErrorDescription"]));
                return false;
            }
            return true;
        }

        internal static string Escape(string value)
        {
            return (value ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
