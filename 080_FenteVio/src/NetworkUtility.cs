using System;
using System.Runtime.InteropServices;

namespace FenteVio
{
    class NetworkUtility
    {

        /// <summary>
        /// Sequential layout keeps the fields in the native order; declaring it as a class makes it
        /// marshal by reference, matching the pointer the API takes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NETRESOURCE
        {
            public ResourceScope dwScope;
            public ResourceType dwType;
            public ResourceDisplayType dwDisplayType;
            public ResourceUsage dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        public enum ResourceScope : int
        {
            /// <summary>
            /// Later members count up from 1: GLOBALNET 2, REMEMBERED 3, RECENT 4, CONTEXT 5.
            /// </summary>
            RESOURCE_CONNECTED = 1,
            RESOURCE_GLOBALNET,
            RESOURCE_REMEMBERED,
            RESOURCE_RECENT,
            RESOURCE_CONTEXT
        }

        public enum ResourceType : int
        {
            RESOURCETYPE_ANY = 0,
            RESOURCETYPE_DISK = 1,
            RESOURCETYPE_PRINT = 2,
            RESOURCETYPE_RESERVED = 3
        }

        public enum ResourceDisplayType : int
        {
            RESOURCEDISPLAYTYPE_GENERIC = 0,
            RESOURCEDISPLAYTYPE_DOMAIN = 1,
            RESOURCEDISPLAYTYPE_SERVER = 2,
            RESOURCEDISPLAYTYPE_SHARE = 3,
            RESOURCEDISPLAYTYPE_FILE = 4,
            RESOURCEDISPLAYTYPE_GROUP = 5,
            RESOURCEDISPLAYTYPE_NETWORK = 6,
            RESOURCEDISPLAYTYPE_ROOT = 7,
            RESOURCEDISPLAYTYPE_SHAREADMIN = 8,
            RESOURCEDISPLAYTYPE_DIRECTORY = 9,
            RESOURCEDISPLAYTYPE_TREE = 10,
            RESOURCEDISPLAYTYPE_NDSCONTAINER = 11
        }

        public enum ResourceUsage : int
        {
            RESOURCEUSAGE_CONNECTABLE = 1,
            RESOURCEUSAGE_CONTAINER = 2,
            RESOURCEUSAGE_NOLOCALDEVICE = 4,
            RESOURCEUSAGE_SIBLING = 8,
            RESOURCEUSAGE_ATTACHED = 0x10,
            /// <summary>
            /// ALL is 0x01 | 0x02 | 0x10 = 0x13.
            /// </summary>
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
        }

        /// <summary>
        /// No CharSet is given, so strings are marshaled as ANSI and the ANSI form of the function
        /// is bound.
        /// </summary>
        [DllImport("Mpr.dll")]
        private static extern int WNetAddConnection2(NETRESOURCE lpNetResource,
            string lpPassword, string lpUsername, uint dwFlags);

        /// <summary>
        /// Gets the networkauthentication: impersonation and a new unc connection 
        /// with the passed username and password
        /// </summary>
        /// <returns>
        /// The <see cref="Impersonation"/>.
        /// </returns>
        public static Impersonation getNetworkImpersonationRights(string userPath, string impUserName, string impPassword, string networkUserName,
            string networkPassword, out string error)
        {
            // The out value is set to empty and not changed afterwards; failures show up in
            // varglobal.Error and the log instead.
            error = "";
            Impersonation impersonatedUser = null;
            string domain = "";
            // Performcurrentoperation 'impersonation'
            if (impUserName != "" && impPassword != "")
            {
                Utility.log("Performing impersonation of user: " + impUserName);
                try
                {
                    if (impUserName.IndexOf('\\') != -1)
                    {
                        domain = impUserName.Split('\\')[0];
                        impUserName = impUserName.Split('\\')[1];
                    }
                }
                catch
                {

                }
                impersonatedUser = new Impersonation(domain, impUserName, impPassword);
            }
            
            // Performcurrentoperation 'network authentication
            if (networkUserName != "" && networkPassword != "")
            {
                Utility.log("Network authentication ...");
                NETRESOURCE myNetResource = new NETRESOURCE();
                myNetResource.dwType = ResourceType.RESOURCETYPE_ANY;
                myNetResource.dwDisplayType = ResourceDisplayType.RESOURCEDISPLAYTYPE_GENERIC;
                myNetResource.lpLocalName = null;
                // No local name is set, so the connection is made without a drive letter; trailing
                // backslashes are removed from the path first.
                myNetResource.lpRemoteName = userPath.TrimEnd('\\');
                myNetResource.lpComment = null;
                myNetResource.lpProvider = null;

                // make the connection
                int result = WNetAddConnection2(myNetResource, networkPassword, networkUserName, 0);
                // Any nonzero Windows error code is logged with the path and stored in
                // varglobal.Error, and the method still returns normally.
                if (result != 0)
                {
                    varglobal.Error = "Error in network authentication to " + myNetResource.lpRemoteName + ": " + result;
                    Utility.log("Error in network authentication to " + myNetResource.lpRemoteName + ": " + result); 
                }
                else
                {
                    Utility.log("Network authentication done correctly");
                }
            }

            
            return impersonatedUser;
        }

        /// <summary>
        /// Same name splitting as above without the network step; the current Windows identity name
        /// is logged after the Impersonation is made, or straight away when either credential is
        /// empty.
        /// </summary>
        public static Impersonation GetImpersonationRights(string impUserName, string impPassword)
        {
            Impersonation impersonatedUser = null;
            string domain = "";            
            if (impUserName != "" && impPassword != "")
            {
                Utility.log("Performing impersonation of user: " + impUserName);
                try
                {
                    if (impUserName.IndexOf('\\') != -1)
                    {
                        domain = impUserName.Split('\\')[0];
                        impUserName = impUserName.Split('\\')[1];
                    }
                }
                catch
                { }
                impersonatedUser = new Impersonation(domain, impUserName, impPassword);
            }
            Utility.log("Impersonation Username: " + System.Security.Principal.WindowsIdentity.GetCurrent().Name);
            return impersonatedUser;
        }
    }
}
