using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace ValviTia
{
    /// <summary>
    /// Access to a destination folder on a share with other credentials, and running as another
    /// user. A user may be given as DOMAIN\user.
    /// </summary>
    public static class MyNetworkUtility
    {
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType = 1;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE netResource, string password, string username, int flags);

        /// <summary>
        /// Connects the share of a UNC path with the given credentials; a local path needs none.
        /// </summary>
        internal static void GetNetworkAccess(string path, string user, string password)
        {
            if (string.IsNullOrEmpty(path) || !path.StartsWith(@"\\"))
            {
                Utilities.log("Destination " + path + " is local: no network connection needed.");
                return;
            }
            string[] parts = path.TrimStart('\\').Split('\\');
            string share = @"\\" + parts[0] + (parts.Length > 1 ? @"\" + parts[1] : "");
            int result = WNetAddConnection2(new NETRESOURCE { lpRemoteName = share }, password, user, 0);
            if (result != 0 && result != 1219)
                throw new Win32Exception(result);
            Utilities.log("Network connection created for " + share);
        }

        /// <summary>
        /// Runs the thread as the user until the result is disposed; null when the logon fails.
        /// </summary>
        internal static Impersonation GetImpersonationRights(string user, string password)
        {
            try
            {
                string domain = ".";
                if (user.Contains("\\"))
                {
                    domain = user.Substring(0, user.IndexOf('\\'));
                    user = user.Substring(user.IndexOf('\\') + 1);
                }
                return new Impersonation(domain, user, password);
            }
            catch (Exception ex)
            {
                Utilities.log("Impersonation of " + user + " failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Impersonates the user (when given), then connects the destination's share with the
        /// network credentials (when given). error gets the message of a failure.
        /// </summary>
        internal static Impersonation getNetworkImpersonationRights(string path, string impUser, string impPassword, string netUser, string netPassword, out string error)
        {
            error = "";
            Impersonation impersonation = null;
            if (!string.IsNullOrEmpty(impUser) && !string.IsNullOrEmpty(impPassword))
                impersonation = GetImpersonationRights(impUser, impPassword);
            try
            {
                if (!string.IsNullOrEmpty(netUser) && !string.IsNullOrEmpty(netPassword))
                    GetNetworkAccess(path, netUser, netPassword);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                Utilities.log("Network connection to " + path + " failed: " + ex.Message);
            }
            return impersonation;
        }
    }
}

namespace ValviTia
{
    /// <summary>
    /// Runs the thread as another Windows user until disposed: the impersonation of 078.
    /// </summary>
    class Impersonation : FenriRo.Impersonation
    {
        public Impersonation(string domain, string user, string password)
            : base(domain, user, password)
        {
        }
    }
}
