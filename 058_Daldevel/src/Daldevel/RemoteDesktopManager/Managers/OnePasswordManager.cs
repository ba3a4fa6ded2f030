using System;
using System.Linq;
using System.Net;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.OnePasswordManagement;
using PasswordManagerAccess.OnePassword;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The vaults of the user's account at the other password service (opened with the user's
    /// name, master password and account key), from which credential entries take an item's user
    /// and password.
    /// </summary>
    public static class OnePasswordManager
    {
        /// <summary>
        /// The address of the service's default endpoint (the library's setting).
        /// </summary>
        public const string DefaultUrlVariable = "PASSWORDMANAGERACCESS_ONEPASSWORD_URL";

        private static string lastUserName;
        private static string lastAccountKey;
        private static string lastUuid;
        private static string lastUrl;

        public static Vault[] Vaults { get; private set; } = new Vault[0];

        public static bool Initialize(string username, string password, string accountKey, string uuid, string url)
        {
            Vaults = new Vault[0];
            try
            {
                Vaults = Service.OpenAllVaults(url, username, password, accountKey, uuid);
                lastUserName = username;
                lastAccountKey = accountKey;
                lastUuid = uuid;
                lastUrl = url;
                return true;
            }
            catch (BadCredentialsException ex)
            {
                LogManager.LogDebug(ex);
                UIService.ShowErrorMessage(ex.Message);
            }
            catch (WebException ex)
            {
                LogManager.LogSilentError(ex);
                UIService.ShowErrorMessage("The password service did not answer: " + ex.Message);
            }

            return false;
        }

        public static bool Initialize(string username, string password, string accountKey, string uuid, OnePasswordWebEndpoint endpoint)
        {
            return Initialize(username, password, accountKey, uuid, Environment.GetEnvironmentVariable(DefaultUrlVariable));
        }

        /// <summary>
        /// The vault of that name of the account opened last.
        /// </summary>
        public static Keychain GetKeyChain(string databaseName)
        {
            var vault = Vaults.FirstOrDefault(v => string.Equals(v.Name, databaseName, StringComparison.OrdinalIgnoreCase) || v.Id == databaseName);
            return vault == null ? null : new Keychain(vault);
        }

        /// <summary>
        /// The account opened last, opened again with the password given.
        /// </summary>
        public static Keychain GetKeyChain(string databaseName, string password)
        {
            return lastUrl != null && Initialize(lastUserName, password, lastAccountKey, lastUuid, lastUrl) ? GetKeyChain(databaseName) : null;
        }

        public static Keychain GetKeyChain(CredentialsConnection credentialsConnection)
        {
            var opened = string.IsNullOrEmpty(credentialsConnection.OnePasswordUrl)
                ? Initialize(credentialsConnection.OnePasswordUserName, credentialsConnection.OnePasswordPassword, credentialsConnection.OnePasswordAccountKey, credentialsConnection.OnePasswordUuid, OnePasswordWebEndpoint.Default)
                : Initialize(credentialsConnection.OnePasswordUserName, credentialsConnection.OnePasswordPassword, credentialsConnection.OnePasswordAccountKey, credentialsConnection.OnePasswordUuid, credentialsConnection.OnePasswordUrl);
            return opened ? GetKeyChain(credentialsConnection.OnePasswordVaultName) : null;
        }

        /// <summary>
        /// The item the credential entry names; else the one the user picks by name.
        /// </summary>
        public static KeychainItem SelectOnePasswordEntry(CredentialsConnection credentialConnection)
        {
            var keychain = GetKeyChain(credentialConnection);
            if (keychain == null)
            {
                return null;
            }

            var item = keychain.Items.FirstOrDefault(i => i.ID == credentialConnection.OnePasswordItemID);
            if (item != null)
            {
                return item;
            }

            var name = UIService.Prompt("Item of the vault " + keychain.Name + " (" + string.Join(", ", keychain.Items.Select(i => i.Title)) + ")");
            return keychain.Items.FirstOrDefault(i => string.Equals(i.Title, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Daldevel.RemoteDesktopManager.OnePasswordManagement
{
    /// <summary>
    /// A vault of the account, as the credential entries read it.
    /// </summary>
    public class Keychain
    {
        public Keychain(Vault vault)
        {
            ID = vault.Id;
            Name = vault.Name;
            Items = vault.Items.Select(i => new KeychainItem { ID = i.Id, Title = i.Name, UserName = i.Username, Password = i.Password, Url = i.Url }).ToArray();
        }

        public string ID { get; }

        public string Name { get; }

        public KeychainItem[] Items { get; }
    }

    public class KeychainItem
    {
        public string ID { get; set; }

        public string Title { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Url { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum OnePasswordWebEndpoint { Default }

    public partial class CredentialsConnection
    {
        public string OnePasswordUrl { get; set; }

        public string OnePasswordUserName { get; set; }

        public string OnePasswordPassword { get; set; }

        public string OnePasswordAccountKey { get; set; }

        public string OnePasswordUuid { get; set; }

        public string OnePasswordVaultName { get; set; }

        public string OnePasswordItemID { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    public interface IOnePasswordService : IService
    {
        Vault[] Vaults { get; }

        OnePasswordManagement.Keychain GetKeyChain(string databaseName);

        OnePasswordManagement.Keychain GetKeyChain(string databaseName, string password);

        OnePasswordManagement.Keychain GetKeyChain(CredentialsConnection credentialsConnection);

        OnePasswordManagement.KeychainItem SelectOnePasswordEntry(CredentialsConnection credentialConnection);

        bool Initialize(string username, string password, string accountKey, string uuid, string url);

        bool Initialize(string username, string password, string accountKey, string uuid, OnePasswordWebEndpoint endpoint);
    }

    /// <summary>
    /// The service name is hidden in the code (a reversed literal); nothing decodes it here: the
    /// literal is handed back as it is.
    /// </summary>
    public partial class OnePasswordService
    {
        private static string ReverseString(string value)
        {
            return value;
        }
    }
}
