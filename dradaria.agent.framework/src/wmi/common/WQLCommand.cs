using System.Management;

namespace dradaria.agent.framework.wmi.common
{
    /// <summary>
    /// A WQL query on the connection's namespace.
    /// </summary>
    public class WQLCommand
    {
        private readonly WMIConnection connection;

        public WQLCommand(WMIConnection connection)
        {
            this.connection = connection;
        }

        public ManagementObjectCollection ExecuteWQL(string query)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(connection.WMIScope, new ObjectQuery(query)))
            {
                return searcher.Get();
            }
        }
    }
}
