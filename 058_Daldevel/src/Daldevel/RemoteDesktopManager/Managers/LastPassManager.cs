using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using PasswordManagerAccess.LastPass;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The accounts of the user's password-manager vault (opened with the credential entry's user
    /// and master password), from which credential entries take their user and password.
    /// </summary>
    public static class LastPassManager
    {
        private static Vault vault;

        public static bool IsInitialized => vault != null;

        public static void Init(CredentialsConnection credentialsConnection, CredentialResolveMode mode)
        {
            vault = null;
            try
            {
                vault = Vault.Open(credentialsConnection.LastPassUserName, credentialsConnection.LastPassPassword);
            }
            catch (BadCredentialsException ex)
            {
                LogManager.LogDebug(ex);
                UIService.ShowErrorMessage(ex.Message);
            }
            catch (NetworkErrorException ex)
            {
                LogManager.LogSilentError(ex);
                UIService.ShowErrorMessage(ex.Message);
            }
        }

        public static IEnumerable<Account> AccountList()
        {
            return vault?.Accounts ?? new Account[0];
        }

        /// <summary>
        /// The account the credential entry names; else the one the user picks by name.
        /// </summary>
        public static Account SelectLastPassEntry(CredentialsConnection credentialConnection)
        {
            if (TryGetItem(credentialConnection.LastPassAccountID, out var account))
            {
                return account;
            }

            var name = UIService.Prompt("Account of the vault (" + string.Join(", ", AccountList().Select(a => a.Name)) + ")");
            return AccountList().FirstOrDefault(a => string.Equals(a.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public static bool TryGetItem(string accountId, out Account account)
        {
            account = AccountList().FirstOrDefault(a => a.Id == accountId);
            return account != null;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public partial class CredentialsConnection
    {
        public string LastPassUserName { get; set; }

        public string LastPassPassword { get; set; }

        public string LastPassAccountID { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    public interface ILastPassService : IService
    {
        bool IsInitialized { get; }

        IEnumerable<Account> AccountList();

        void Init(CredentialsConnection credentialsConnection);

        Account SelectLastPassEntry(CredentialsConnection credentialConnection);

        bool TryGetItem(string accountId, out Account account);
    }

    /// <summary>
    /// The service name is hidden in the code (a reversed literal); nothing decodes it here: the
    /// literal is handed back as it is.
    /// </summary>
    public partial class LastPassService
    {
        private static string ReverseString(string value)
        {
            return value;
        }
    }
}
