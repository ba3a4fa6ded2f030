using Session             = com.selsarex.module.tunnel_common.session.Session;
using com.selsarex.module.tunnel_common.interfaces;

namespace com.selsarex.module.tunnel_target.common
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
	}
}
