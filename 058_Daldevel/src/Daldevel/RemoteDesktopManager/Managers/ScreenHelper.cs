/*
 * Forwards the destination-screen lookup for a DisplayMonitor to ScreenHelperService and returns
 * its IScreen.
 */
using Core;
using Daldevel.RemoteDesktopManager.Kernel;

namespace Daldevel.RemoteDesktopManager.Managers
{
	internal static class ScreenHelper
	{

		internal static IScreen GetDestinationScreen(DisplayMonitor displayMonitor)
		{
			return ScreenHelperService.GetDestinationScreen(displayMonitor);
		}
	}
}
