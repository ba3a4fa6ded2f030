/*
 * Named integer codes for polling task kinds; only standard polling, 1, exists.
 */
namespace ValteMex.VIM.Common.Constants
{
	public class PollingTaskTypes 
	{
		public const int StandardPolling = 1;
	}
}
