// Stand-in for System.Configuration.Install's install events: the data an installer hands its
// AfterInstall handlers.
using System.Collections;

namespace System.Configuration.Install
{
    public delegate void InstallEventHandler(object sender, InstallEventArgs e);

    public class InstallEventArgs : EventArgs
    {
        public InstallEventArgs(IDictionary savedState)
        {
            SavedState = savedState;
        }

        public IDictionary SavedState { get; private set; }
    }
}
