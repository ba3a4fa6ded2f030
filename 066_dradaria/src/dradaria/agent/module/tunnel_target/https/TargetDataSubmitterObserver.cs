using System;

using dradaria.agent.module.tunnel_common.interfaces;

namespace dradaria.agent.module.tunnel_target.https
{
	/// <summary> 
	/// Class Name: TargetDataSubmitterObserver
	/// Description: This class encapsulates the logic that handles responses from the server.
	/// </summary>
	public sealed class TargetDataSubmitterObserver : IObserver
	{
		private TargetDataSubmitter targetDataSubmitter;
        private ITargetHttps iTarget;

        /// <summary> Constructs a TargetDataSubmitterObserver with IN_targetDataSubmitter and IN_iTarget.
        /// Assertion: IN_targetDataSubmitter can't be null.
        /// Assertion: IN_iTarget can't be null.
        /// 
        /// </summary>
        /// <param name="IN_targetDataSubmitter">
        /// 
        /// </param>
        public TargetDataSubmitterObserver(TargetDataSubmitter IN_targetDataSubmitter, ITargetHttps IN_iTarget)
        {
            if (IN_targetDataSubmitter == null)
                throw new System.ArgumentNullException("Argument can not be null TargetDataSubmitter");

            if (IN_iTarget == null)
                throw new System.ArgumentNullException("Argument can not be null IClient");

            iTarget = IN_iTarget;
            targetDataSubmitter = IN_targetDataSubmitter;
        }

        /// <summary>
        /// State 0 passes the reply on for routing. State 1 stops the target.
        /// </summary>
        public void update()
        {
            int postDataExchangeResult = targetDataSubmitter.State;

            if (postDataExchangeResult == 0)
            {
                iTarget.processResponse(targetDataSubmitter.HttpResponse);
            }
            else if (postDataExchangeResult == 1)
            {
                iTarget.stop();
            }
        }

        public void update(System.Object object_Renamed)
        {
            throw new System.Exception("Currently no operations are being supported for this method in this call: ");
        }
	}
}
