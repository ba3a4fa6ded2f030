using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// A connection to a share of another machine (\\host\ADMIN$) with an account, through the network
    /// provider (mpr.dll WNetAddConnection2 / WNetCancelConnection2).
    /// </summary>
    public class WNetConnection
    {
        private const int RESOURCETYPE_DISK = 1;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType = RESOURCETYPE_DISK;
            public int dwDisplayType;
            public int dwUsage;
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE netResource, string password, string username, int flags);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);

        private readonly string userName;
        private readonly string password;
        private readonly string sharePath;

        public WNetConnection(string userName, string password, string sharePath)
        {
            this.userName = userName;
            this.password = password;
            this.sharePath = sharePath;
        }

        public bool Connected { get; private set; }

        public void Connect()
        {
            NETRESOURCE resource = new NETRESOURCE();
            resource.lpRemoteName = sharePath;
            int result = WNetAddConnection2(resource, password, userName, 0);
            if (result != 0)
            {
                throw new Win32Exception(result, "Connecting to " + sharePath + ": " + new Win32Exception(result).Message);
            }
            Connected = true;
        }

        public void Disconnect()
        {
            if (Connected)
            {
                WNetCancelConnection2(sharePath, 0, true);
                Connected = false;
            }
        }
    }
}
