/*
 * Gives access to OnePassword vaults, keychains and entry selection. Each call goes to the static
 * OnePasswordManager, which holds the vaults and any session state; this class has no fields. The
 * GetKeyChain overloads find a keychain by database name, by name with a password, or from a
 * CredentialsConnection. The two Initialize overloads differ only in taking a URL string or an
 * OnePasswordWebEndpoint, and both return the manager's success flag.
 */
using PasswordManagerAccess.OnePassword;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
	public partial class OnePasswordService : IOnePasswordService, IService
	{
		public OnePasswordService()
		{
		}

		public string ServiceName
		{
			get { return ReverseString("resUdrowssaIenO"); }
		}

		/// <summary>
		/// Read from the manager on each access, so it reflects whatever vaults the manager
		/// currently holds.
		/// </summary>
		public Vault[] Vaults
		{
			get { return OnePasswordManager.Vaults; }
		}

		public OnePasswordManagement.Keychain GetKeyChain(string databaseName)
		{
			return OnePasswordManager.GetKeyChain(databaseName);
		}

		public OnePasswordManagement.Keychain GetKeyChain(string databaseName, string password)
		{
			return OnePasswordManager.GetKeyChain(databaseName, password);
		}

		public OnePasswordManagement.Keychain GetKeyChain(CredentialsConnection credentialsConnection)
		{
			return OnePasswordManager.GetKeyChain(credentialsConnection);
		}

		public OnePasswordManagement.KeychainItem SelectOnePasswordEntry(CredentialsConnection credentialConnection)
		{
			return OnePasswordManager.SelectOnePasswordEntry(credentialConnection);
		}

		public bool Initialize(string username, string password, string accountKey, string uuid, string url)
		{
			return OnePasswordManager.Initialize(username, password, accountKey, uuid, url);
		}

		public bool Initialize(string username, string password, string accountKey, string uuid, OnePasswordWebEndpoint endpoint)
		{
			return OnePasswordManager.Initialize(username, password, accountKey, uuid, endpoint);
		}
	}
}
