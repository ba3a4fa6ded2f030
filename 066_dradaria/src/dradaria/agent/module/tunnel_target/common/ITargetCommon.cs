using Session             = dradaria.agent.module.tunnel_common.session.Session;
using dradaria.agent.module.tunnel_common.interfaces;
using dradaria.agent.module.tunnel_common.http;
using dradaria.agent.module.tunnel_common.io;

namespace dradaria.agent.module.tunnel_target.common
{
    /// <summary>
    /// Target side channel towards the local application.
    /// </summary>
    public interface ITargetCommon : IImplCommon
	{
        void submitDataToApplication(Session session); 

        /// <summary>
        /// Opens the session with the local application; expected to happen before any data is
        /// submitted for that session.
        /// </summary>
        void startSessionWithApplication(Session session);

        TargetIdentification TargetIdentification { get; }
        ClientIdentification ClientIdentification { get; }
        TunnelProperties PropertiesLoader { get; }
	}
}
