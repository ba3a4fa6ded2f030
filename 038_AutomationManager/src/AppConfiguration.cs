using System;
using Contracts.Rpc;

namespace AutomationManager
{
    /// <summary>
    /// Where the automation manager agent serves its RPC interface: on this machine, on the named
    /// pipe endpoint of its service name.
    /// </summary>
    public class AppConfiguration : IAppConfiguration
    {
        public static readonly Guid AutomationManagerInterfaceId = new Guid("7a3c1f52-58e4-4b7d-9a61-2f0d5c8e4b19");

        public AppConfiguration()
        {
            IId = AutomationManagerInterfaceId;
            Protocol = RpcProtocol.NamedPipe;
            Id = dradaria.agent.common.Constants.AMAGENT_SERVICENAME;
            Address = "localhost";
            FallbackAddress = null;
        }

        public Guid IId { get; set; }
        public RpcProtocol Protocol { get; set; }
        public string Id { get; set; }
        public string Address { get; set; }
        public string FallbackAddress { get; set; }
    }
}
