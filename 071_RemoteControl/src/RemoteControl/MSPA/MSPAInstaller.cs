using System;
using System.Diagnostics;
using System.IO;
using log4net;
using dradaria.agent.framework;
using dradaria.agent.framework.rpc;
using dradaria.agent.framework.AssetDiscovery;
using dradaria.agent.framework.util;

namespace RemoteControl.MSPA
{
    /// <summary>
    /// Installs the remote-support agent (MSPA) by running its installer silently into the MSPA install
    /// folder ("/S /D=folder"); it counts as installed while its service program is there.
    /// </summary>
    public class MSPAInstaller : IMSPAInstaller
    {
        private const int INSTALL_TIMEOUT_MS = 600000;

        private readonly AgentLog logger = new AgentLog(LogManager.GetLogger(typeof(MSPAInstaller)));
        private readonly IWatcher installWatcher;
        private readonly string serviceExecutablePath;

        public MSPAInstaller(IWatcher installWatcher, string serviceExecutablePath)
        {
            this.installWatcher = installWatcher;
            this.serviceExecutablePath = serviceExecutablePath;
        }

        public bool IsAlreadyInstalled()
        {
            return File.Exists(serviceExecutablePath);
        }

        /// <summary>
        /// Runs the installer; a failure (exit code other than 0) throws. After a first install the
        /// install watcher waits for the agent's secret key.
        /// </summary>
        public void Install(string installerPath, bool isUpgrade)
        {
            string arguments = "/S /D=" + Path.GetDirectoryName(serviceExecutablePath);
            logger.InfoFormat("MSPA installer: {0} {1}", installerPath, arguments);
            ProcessReturnInfo result = ProcessUtil.ExecuteProcess(installerPath, arguments, INSTALL_TIMEOUT_MS);
            if (result.ExitCode != 0)
            {
                throw new Exception(string.Format("MSPA installer {0} ended with exit code {1}: {2}", installerPath, result.ExitCode, result.StandartOutput));
            }
            logger.InfoFormat("MSPA agent installed: {0}", serviceExecutablePath);
            if (!isUpgrade && string.IsNullOrWhiteSpace(RCConfig.Instance.MSPASecretKey) && !installWatcher.WatcherIsRegistered())
            {
                installWatcher.RegisterForChanges();
            }
        }

        /// <summary>Whether the service information service offers a newer version than the installed program's.</summary>
        public bool IsSISVersionHigher(string sisVersion)
        {
            Version offered;
            if (!Version.TryParse(sisVersion, out offered))
            {
                return false;
            }
            Version installed;
            Version.TryParse(FileVersionInfo.GetVersionInfo(serviceExecutablePath).FileVersion, out installed);
            return installed == null || offered > installed;
        }
    }

    /// <summary>
    /// Removes the remote-support agent with its uninstaller ("/S") and tells the server.
    /// </summary>
    public class MSPAUninstaller : IMSPAUninstaller
    {
        private const int UNINSTALL_TIMEOUT_MS = 600000;

        private readonly AgentLog logger = new AgentLog(LogManager.GetLogger(typeof(MSPAUninstaller)));
        private readonly string uninstallerPath;
        private readonly ServerProxy serverProxy;

        public MSPAUninstaller(string uninstallerPath, ServerProxy serverProxy)
        {
            this.uninstallerPath = uninstallerPath;
            this.serverProxy = serverProxy;
        }

        public MSPAUninstallResult Uninstall()
        {
            if (!File.Exists(uninstallerPath))
            {
                logger.WarnFormat("MSPA uninstaller {0} not found", uninstallerPath);
                return MSPAUninstallResult.UninstallerMissing;
            }
            ProcessReturnInfo result = ProcessUtil.ExecuteProcess(uninstallerPath, "/S", UNINSTALL_TIMEOUT_MS);
            if (result.ExitCode != 0)
            {
                logger.WarnFormat("MSPA uninstaller ended with exit code {0}: {1}", result.ExitCode, result.StandartOutput);
                return MSPAUninstallResult.UninstallFailed;
            }
            RCConfig.Instance.MSPASecretKey = null;
            RCConfig.Instance.Save();
            new MSPAEvent(serverProxy, MSPAEvent.UNINSTALLED).AddEvent();
            return MSPAUninstallResult.Uninstalled;
        }
    }

    /// <summary>Installs the agent again (from the installer in the cache) after removing it.</summary>
    public class MSPAReinstaller
    {
        private readonly AgentLog logger = new AgentLog(LogManager.GetLogger(typeof(MSPAReinstaller)));
        private readonly IMSPAInstaller installer;
        private readonly IMSPAUninstaller uninstaller;
        private readonly IRCConfig config;

        public MSPAReinstaller(IMSPAInstaller installer, IMSPAUninstaller uninstaller, IRCConfig config)
        {
            this.installer = installer;
            this.uninstaller = uninstaller;
            this.config = config;
        }

        public bool Reinstall()
        {
            string installerPath = MSPADownloader.InstallerPath(false);
            if (!config.MSPAAllowInstall || !File.Exists(installerPath))
            {
                logger.WarnFormat("MSPA reinstall skipped: install allowed {0}, installer {1}", config.MSPAAllowInstall, installerPath);
                return false;
            }
            logger.InfoFormat("MSPA reinstall: uninstall {0}", uninstaller.Uninstall());
            installer.Install(installerPath, false);
            return true;
        }
    }

    /// <summary>Downloads the agent's installer (or update) named by the generic files catalog into the cache folder.</summary>
    public class MSPADownloader : IMSPADownloader
    {
        public static string InstallerPath(bool isUpdate)
        {
            return Path.Combine(Utility.GetCacheFolder(), isUpdate ? "MSPAUpdate.exe" : "MSPAInstaller.exe");
        }

        public void DownloadMSPAAgent(GenericFileComponent component, bool isUpdate, out string mspaInstallerPath)
        {
            mspaInstallerPath = InstallerPath(isUpdate);
            AbstractDownloader.Download(component.FileInfo.ResourcePath, mspaInstallerPath);
        }
    }

    /// <summary>An event of the remote-support agent reported to the server (installed by default).</summary>
    public class MSPAEvent
    {
        public const int INSTALLED = 1;
        public const int UNINSTALLED = 2;

        private readonly ServerProxy serverProxy;
        private readonly int mspaEvent;

        public MSPAEvent() : this(ServerProxy.Instance, INSTALLED)
        {
        }

        public MSPAEvent(ServerProxy serverProxy, int mspaEvent)
        {
            this.serverProxy = serverProxy;
            this.mspaEvent = mspaEvent;
        }

        public void AddEvent()
        {
            serverProxy.MspaEvent(mspaEvent);
        }
    }

    /// <summary>
    /// Writes the agent's settings from RCConfig for the remote-support agent to read: "Name=Value"
    /// lines (UTF-8).
    /// </summary>
    public class MSPAAgentParametersSerializer
    {
        public void SerializeAgentParameters(string path)
        {
            IRCConfig config = RCConfig.Instance;
            File.WriteAllLines(path, new[]
            {
                "ServerUniqueID=" + config.MSPAServerUniqueID,
                "RequireLocalUserApproval=" + config.MSPARequireLocalUserApproval,
                "LocalUserApprovalMessage=" + config.MSPALocalUserApprovalMessage,
                "LocalUserApprovalTimeout=" + config.MSPALocalUserApprovalTimeout,
                "ActionAfterUserApprovalTimeout=" + config.MSPAActionAfterUserApprovalTimeout,
                "LockComputerOnSessionEnd=" + config.MSPALockComputerOnSessionEnd,
                "AuthenticationMethod=" + config.MSPAuthenticationMethod,
                "Password=" + config.MSPAPassword,
                "OptimizeDisplay=" + config.MSPAOptimizeDisplay,
                "DisableAdvancedDisplayOptions=" + config.MSPADisableAdvancedDisplayOptions,
                "AutoDetectHWAcceleration=" + config.MSPAAutoDetectHWAcceleration,
                "LimitCPUUsage=" + config.MSPALimitCPUUsage,
                "VisualIndicator=" + config.MSPAVisualIndicator,
            });
        }
    }
}
