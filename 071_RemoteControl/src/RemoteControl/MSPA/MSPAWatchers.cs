using System;
using System.IO;
using log4net;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.util;

namespace RemoteControl.MSPA
{
    /// <summary>
    /// Watches a folder for files (or folders) of a name pattern and handles each one that appears, also
    /// the ones already there when watching starts.
    /// </summary>
    public abstract class MSPAFolderWatcher : IWatcher
    {
        protected readonly AgentLog logger;
        private readonly string folder;
        private readonly string filter;
        private FileSystemWatcher watcher;

        protected MSPAFolderWatcher(string folder, string filter)
        {
            this.folder = folder;
            this.filter = filter;
            logger = new AgentLog(LogManager.GetLogger(GetType()));
        }

        public void RegisterForChanges()
        {
            lock (this)
            {
                if (watcher != null)
                {
                    return;
                }
                Directory.CreateDirectory(folder);
                watcher = new FileSystemWatcher(folder, filter);
                watcher.Created += (sender, e) => Handle(e.FullPath, false);
                watcher.Changed += (sender, e) => Handle(e.FullPath, false);
                watcher.Deleted += (sender, e) => Handle(e.FullPath, true);
                watcher.EnableRaisingEvents = true;
                logger.InfoFormat("Watching {0} for {1}", folder, filter);
            }
            foreach (string existing in Directory.GetFileSystemEntries(folder, filter))
            {
                Handle(existing, false);
            }
        }

        public void StopMonitoring()
        {
            lock (this)
            {
                if (watcher != null)
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                    watcher = null;
                }
            }
        }

        public bool WatcherIsRegistered()
        {
            lock (this)
            {
                return watcher != null;
            }
        }

        private void Handle(string path, bool deleted)
        {
            try
            {
                lock (folder)
                {
                    OnChange(path, deleted);
                }
            }
            catch (Exception e)
            {
                logger.Error("Handling " + path + " failed", e);
            }
        }

        protected abstract void OnChange(string path, bool deleted);
    }

    /// <summary>
    /// After an install, waits for the agent's secret key (temp.bin in the MSPA config folder), keeps it
    /// in RCConfig and stops watching.
    /// </summary>
    public class MSPAInstallWatcher : MSPAFolderWatcher
    {
        public MSPAInstallWatcher() : base(Utility.GetMSPAConfigFolder(), "temp.bin")
        {
        }

        protected override void OnChange(string path, bool deleted)
        {
            string key = deleted || !File.Exists(path) ? null : File.ReadAllText(path).Trim();
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            RCConfig.Instance.MSPASecretKey = key;
            RCConfig.Instance.Save();
            File.Delete(path);
            logger.Info("MSPA secret key stored");
            StopMonitoring();
        }
    }

    /// <summary>
    /// While the agent is installed, notices its install folder being removed (uninstalled from outside):
    /// forgets its key, tells the server and waits for the next install's key.
    /// </summary>
    public class MSPAUninstallerWatcher : MSPAFolderWatcher
    {
        private readonly IWatcher installWatcher;

        public MSPAUninstallerWatcher(IWatcher installWatcher)
            : base(Path.GetDirectoryName(Utility.GetMSPAInstallFolder()), Path.GetFileName(Utility.GetMSPAInstallFolder()))
        {
            this.installWatcher = installWatcher;
        }

        protected override void OnChange(string path, bool deleted)
        {
            if (!deleted)
            {
                return;
            }
            logger.Warn("MSPA install folder removed: " + path);
            RCConfig.Instance.MSPASecretKey = null;
            RCConfig.Instance.Save();
            new MSPAEvent(ServerProxy.Instance, MSPAEvent.UNINSTALLED).AddEvent();
            StopMonitoring();
            installWatcher.RegisterForChanges();
        }
    }

    /// <summary>Reinstalls the agent when it asks for it (reinstall.bin in the MSPA config folder).</summary>
    public class MSPAReinstallWatcher : MSPAFolderWatcher
    {
        private readonly MSPAReinstaller reinstaller;
        private readonly IRCConfig config;

        public MSPAReinstallWatcher(MSPAReinstaller reinstaller, IRCConfig config) : base(Utility.GetMSPAConfigFolder(), "reinstall.bin")
        {
            this.reinstaller = reinstaller;
            this.config = config;
        }

        protected override void OnChange(string path, bool deleted)
        {
            if (deleted || !File.Exists(path))
            {
                return;
            }
            File.Delete(path);
            logger.InfoFormat("MSPA reinstall requested (install allowed: {0})", config.MSPAAllowInstall);
            reinstaller.Reinstall();
        }
    }

    /// <summary>
    /// Sends the events the agent leaves (*.event files in the MSPA config folder, an event number each)
    /// to the server.
    /// </summary>
    public class MSPADataSendingWatcher : MSPAFolderWatcher
    {
        public MSPADataSendingWatcher() : base(Utility.GetMSPAConfigFolder(), "*.event")
        {
        }

        protected override void OnChange(string path, bool deleted)
        {
            int mspaEvent;
            if (deleted || !File.Exists(path) || !Int32.TryParse(File.ReadAllText(path).Trim(), out mspaEvent))
            {
                return;
            }
            new MSPAEvent(ServerProxy.Instance, mspaEvent).AddEvent();
            File.Delete(path);
            logger.InfoFormat("MSPA event {0} sent", mspaEvent);
        }
    }
}
