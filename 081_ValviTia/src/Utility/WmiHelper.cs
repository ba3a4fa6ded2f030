using System.Management;

namespace ValviTia.Utility
{
    /// <summary>
    /// The WMI connection of the run (root\cimv2 of the machine), kept in varglobal.mainScope for
    /// the disk and volume queries.
    /// </summary>
    public static class WmiHelper
    {
        internal static ManagementScope Connect(string server)
        {
            varglobal.connOpts = new ConnectionOptions();
            varglobal.stringConn = @"\\" + (string.IsNullOrEmpty(server) ? "." : server) + @"\root\cimv2";
            varglobal.mainScope = new ManagementScope(varglobal.stringConn, varglobal.connOpts);
            varglobal.mainScope.Connect();
            return varglobal.mainScope;
        }
    }
}
