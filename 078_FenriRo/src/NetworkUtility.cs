/*
 * Prepares access to a location under separate credentials. getNetworkImpersonationRights can
 * build an Impersonation for a user, and it can separately open an authenticated connection to the
 * path through the Windows WNetAddConnection2 API. Each step runs only when its own username and
 * password pair is non-empty, so a caller can ask for either step, both or neither. NETRESOURCE
 * and the enums mirror the native structure that the API takes. A failed network connection is
 * reported only through varglobal.Error and the log, never through the returned object.
 */
using System;
using System.Runtime.InteropServices;

namespace FenriRo
{
    class NetworkUtility
    {
        /// <summary>
        /// SetLastError is false, so the integer the function returns is the only error information
        /// used; a nonzero value is logged as it is.
        /// </summary>
        [DllImport("Mpr.dll", SetLastError = false)]
        private static extern int WNetAddConnection2(NETRESOURCE lpNetResource, string lpPassword, string lpUsername, uint dwFlags);

        /// <summary>
        /// Returns null when no impersonation credentials are given, otherwise the new
        /// Impersonation; this method neither disposes nor reverts it.
        /// </summary>
        public static Impersonation getNetworkImpersonationRights(string userPath, string impUserName, string impPassword, string networkUserName, string networkPassword, out string error)
        {
            error = "";
            Impersonation imp = null;
            string impUserDomain = "";

            // Impersonation is attempted only when both the name and the password differ from the
            // empty string.
            if (impUserName != "" && impPassword != "")
            {
                Utility.log("Performing impersonation of user: " + impUserName);
                try
                {
                    if (impUserName.IndexOf('\\') != -1)
                    {
                        impUserDomain = impUserName.Split('\\')[0];
                        impUserName = impUserName.Split('\\')[1];
                    }
                }
                catch
                {

                }
                imp = new Impersonation(impUserDomain, impUserName, impPassword);
            }

            if (networkUserName != "" && networkPassword != "")
            {
                Utility.log("Network authentication ...");
                NETRESOURCE nr = new NETRESOURCE();
                nr.dwType = ResourceType.RESOURCETYPE_ANY;
                nr.lpLocalName = null;
                // Trailing backslashes are removed, so \\srv\share\ becomes \\srv\share before it
                // is passed as the remote name.
                nr.lpRemoteName = userPath.TrimEnd('\\');
                nr.lpProvider = null;

                // With a null local name no drive letter is redirected, so the call only
                // authenticates to the remote path; flags 0 requests no extra connection options.
                int iret = WNetAddConnection2(nr, networkPassword, networkUserName, 0);
                // A nonzero return is a Win32 error code; the method still goes on and returns imp
                // either way.
                if (iret != 0)
                {
                    varglobal.Error = "Error in network authentication to " + nr.lpRemoteName + ": " + iret.ToString();
                    Utility.log("Error in network authentication to " + nr.lpRemoteName + ": " + iret.ToString());
                }
                else
                {
                    Utility.log("Network authentication done correctly");
                }
            }

            return imp;
        }

        /// <summary>
        /// Field order and types must match the native NETRESOURCE layout or marshalling breaks;
        /// because this is a class, the API receives it by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NETRESOURCE
        {
            public ResourceScope dwScope = 0;
            public ResourceType dwType = 0;
            public ResourceDisplayType dwDisplayType = 0;
            public ResourceUsage dwUsage = 0;
            public string lpLocalName = null;
            public string lpRemoteName = null;
            public string lpComment = null;
            public string lpProvider = null;
        }

        public enum ResourceScope : int
        {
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
            RESOURCEUSAGE_CONNECTABLE = 0x00000001,
            RESOURCEUSAGE_CONTAINER = 0x00000002,
            RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
            RESOURCEUSAGE_SIBLING = 0x00000008,
            RESOURCEUSAGE_ATTACHED = 0x00000010,
            /// <summary>
            /// ALL combines the connectable, container and attached bits, which gives 0x13.
            /// </summary>
            RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),
        }
    }
}
