using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.util;
using dradaria.agent.module.tunnel_target.common;

namespace dradaria.agent.module.tunnel_target.https
{
    /// <summary>
    /// HTTPS variant of the target channel; registration with the server is set separately from
    /// receiving.
    /// </summary>
    public interface ITargetHttps : ITargetCommon, IImplCommon
    {
        void startReceivingHTTPSPackets();
        void setRegisteredWithServer(bool registrationWithServer);
        TunnelLogger getLogger();

        /// <summary>Routes the packets of a server reply to their sessions.</summary>
        void processResponse(System.Object response);
        void stop();
    }
}
