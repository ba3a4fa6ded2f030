using com.selsarex.module.tunnel_common.interfaces;
using com.selsarex.module.tunnel_common.util;
using com.selsarex.module.tunnel_target.common;

namespace com.selsarex.module.tunnel_target.https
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
    }
}
