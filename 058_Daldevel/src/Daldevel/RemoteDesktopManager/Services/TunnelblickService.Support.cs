using System.IO;

namespace Daldevel.RemoteDesktopManager.Services
{
    public interface ITunnelblickService : IService
    {
        bool Connect(string configuration, bool autofillCredentials, string username, string password, bool autofillPassphrase, string passphrase);

        bool Disconnect(string configuration);
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The texts the client ships beside its program (its script templates among them), read
    /// from where they are installed ("~" is the home folder).
    /// </summary>
    public static class ManifestManager
    {
        public static string GetText(string path)
        {
            var fullPath = FileManager.GetFullPath(path);
            return File.Exists(fullPath) ? File.ReadAllText(fullPath) : string.Empty;
        }
    }
}
