/*
 * Gives callers the LastPass accounts through the static LastPassManager, which holds all state;
 * this class has no fields and only forwards calls. IsInitialized reports the manager's state, so
 * callers can check it before they read accounts.
 */
using System.Collections.Generic;
using PasswordManagerAccess.LastPass;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
	public partial class LastPassService : ILastPassService, IService
	{
		public LastPassService()
		{
		}

		public bool IsInitialized
		{
			get { return LastPassManager.IsInitialized; }
		}

		public string ServiceName
		{
			get { return ReverseString("eceivreSssaPtsaL"); }
		}

		public IEnumerable<Account> AccountList()
		{
			return LastPassManager.AccountList();
		}

		public void Init(CredentialsConnection credentialsConnection)
		{
			// Always requests background credential resolution. Callers of this service cannot
			// choose another CredentialResolveMode.
			LastPassManager.Init(credentialsConnection, CredentialResolveMode.Background);
		}

		public Account SelectLastPassEntry(CredentialsConnection credentialConnection)
		{
			return LastPassManager.SelectLastPassEntry(credentialConnection);
		}

		/// <summary>
		/// Follows the Try pattern: the bool says whether the manager found the id, and account
		/// carries what the manager assigned.
		/// </summary>
		public bool TryGetItem(string accountId, out Account account)
		{
			return LastPassManager.TryGetItem(accountId, out account);
		}
	}
}
