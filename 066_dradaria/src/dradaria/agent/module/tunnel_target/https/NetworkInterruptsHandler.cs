namespace dradaria.agent.module.tunnel_target.https
{
	/// <summary> Handles interrupts in the communication with the server.
	/// 
	/// </summary>
	public class NetworkInterruptsHandler
	{
		/// <summary>
		/// Static and shared by every handler, so failures from all sessions add up to one limit.
		/// </summary>
		private static int numberOfConnectionAttempts = 0;
		private static int maxNumberOfConnectionAttemps = 60;
		private static int waitTimeBeforeReconecting = 1000; // 1 second
		
		public static void  HandleHttpCallInterruption(ITargetHttps iTarget)
		{
            iTarget.getLogger().Info(" *** ERROR: Communication to server Failed: Number Of Connection Attempts" + numberOfConnectionAttempts);
            
			numberOfConnectionAttempts++;
			System.Threading.Thread.Sleep(waitTimeBeforeReconecting);
			// Equality check, so stop is called only on the 60th consecutive failure. Failures
			// after that keep counting without stopping, until a success resets the count.
			if (numberOfConnectionAttempts == maxNumberOfConnectionAttemps)
			{
                iTarget.getLogger().Info(" *** ERROR: Stopping HTTP tunnel by network interrupt handler.");
				iTarget.stop();
			}
		}
		
		public static void  ResetNumberOfHttpConnectionAttempts()
		{
			numberOfConnectionAttempts = 0;
		}
	}
}
