using System.Management;

namespace FenteVio
{
    class UtilitiesWMI
    {
        /// <summary>
        /// Points varglobal.manScope at the host's virtualization namespace (v2) and
        /// varglobal.manScopeCim at its CIMV2 namespace, with varglobal.connOpts when set.
        /// </summary>
        public static void SetScope(string host)
        {
            varglobal.stringConn = string.Format("\\\\{0}\\root\\virtualization\\v2", host);
            varglobal.UseMIV2 = true;
            string cim = string.Format("\\\\{0}\\root\\CIMV2", host);
            varglobal.manScope = varglobal.connOpts != null ? new ManagementScope(varglobal.stringConn, varglobal.connOpts) : new ManagementScope(varglobal.stringConn);
            varglobal.manScopeCim = varglobal.connOpts != null ? new ManagementScope(cim, varglobal.connOpts) : new ManagementScope(cim);
            varglobal.manScope.Connect();
        }

        /// <summary>
        /// The first object of the collection, or null when it is empty; with logEmpty an empty
        /// collection is logged.
        /// </summary>
        public static ManagementObject GetFirstObjectFromCollection(ManagementObjectCollection collection, bool logEmpty)
        {
            foreach (ManagementObject managementObject in collection)
                return managementObject;
            if (logEmpty)
                Utility.log("The collection contains no objects");
            return null;
        }
    }
}
