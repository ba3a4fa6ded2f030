using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// The display a session opens on (the window system's screens; the primary one unless the
    /// secondary one is asked for and there).
    /// </summary>
    public static class ScreenHelperService
    {
        public static IScreen GetDestinationScreen(DisplayMonitor displayMonitor)
        {
            var screens = Screen.AllScreens;
            var screen = displayMonitor == DisplayMonitor.Secondary ? screens.FirstOrDefault(s => !s.Primary) ?? Screen.PrimaryScreen : Screen.PrimaryScreen;
            return new DisplayScreen(screen.Bounds, screen.WorkingArea);
        }

        private class DisplayScreen : IScreen
        {
            public DisplayScreen(Rectangle bounds, Rectangle workingArea)
            {
                Bounds = bounds;
                WorkingArea = workingArea;
            }

            public Rectangle Bounds { get; }

            public Rectangle WorkingArea { get; }
        }
    }

    public static class SystemConstants
    {
        public static string NewLine => System.Environment.NewLine;
    }
}
