using dradaria.agent.framework.AssetDiscovery;
using dradaria.agent.framework.util;

namespace RemoteControl.MSPA
{
    /// <summary>Something the maintenance watches while the remote-support agent may be installed.</summary>
    public interface IWatcher
    {
        void RegisterForChanges();
        void StopMonitoring();
        bool WatcherIsRegistered();
    }

    public interface IMSPAInstaller
    {
        bool IsAlreadyInstalled();
        void Install(string installerPath, bool isUpgrade);
        bool IsSISVersionHigher(string sisVersion);
    }

    public interface IMSPAUninstaller
    {
        MSPAUninstallResult Uninstall();
    }

    public interface IMSPADownloader
    {
        void DownloadMSPAAgent(GenericFileComponent component, bool isUpdate, out string mspaInstallerPath);
    }

    public enum MSPAUninstallResult
    {
        Uninstalled,
        UninstallerMissing,
        UninstallFailed
    }
}
