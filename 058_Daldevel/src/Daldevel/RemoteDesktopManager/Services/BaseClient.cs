using System;
using Daldevel.RemoteDesktopManager.Business;
#if __MACOS__
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.Logging;
#elif __WINDOWS__
using Daldevel.Forms;
#endif

namespace Daldevel.RemoteDesktopManager.Services
{
    public abstract class BaseClient : IDisposable
    {
        public event Action<BaseClient> Started;

        public abstract ApplicationDescriptor ApplicationDescriptor { get; }
        public abstract string ClientID { get; }

        public bool IsStarted { get; private set; } = false;

        protected static string[] Args { get; set; }

        public BaseClient() { }

        public virtual void Dispose()
        {
           
        }

        protected void OnStarted()
        {
            IsStarted = true;
            Started?.Invoke(this);
        }
    }
}
