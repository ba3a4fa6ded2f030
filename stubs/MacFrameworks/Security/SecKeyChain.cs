// Stand-in for the macOS keychain's generic passwords (the Security framework's keychain items of
// a service and an account): each item is a file of the keychain folder, named after its service
// and account. The folder is the environment variable MACFRAMEWORKS_KEYCHAIN, else
// ~/.local/share/MacFrameworks/keychain. The keychain holds no certificates or identities.
using System;
using System.IO;
using System.Text;

namespace Security
{
	public enum SecStatusCode
	{
		Success = 0,
		ItemNotFound = -25300,
		Param = -50,
	}

	public static class SecKeyChain
	{
		static string Folder
		{
			get
			{
				var folder = Environment.GetEnvironmentVariable("MACFRAMEWORKS_KEYCHAIN");
				return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".local", "share", "MacFrameworks", "keychain") : folder;
			}
		}

		static string ItemPath(string serviceName, string accountName)
		{
			return Path.Combine(Folder, Convert.ToBase64String(Encoding.UTF8.GetBytes(serviceName + "\n" + accountName)).Replace('/', '_'));
		}

		public static SecStatusCode AddGenericPassword(string serviceName, string accountName, byte[] password)
		{
			if (string.IsNullOrEmpty(serviceName) || password == null)
			{
				return SecStatusCode.Param;
			}
			Directory.CreateDirectory(Folder);
			File.WriteAllBytes(ItemPath(serviceName, accountName), password);
			return SecStatusCode.Success;
		}

		public static SecStatusCode FindGenericPassword(string serviceName, string accountName, out byte[] password)
		{
			var path = ItemPath(serviceName, accountName);
			password = File.Exists(path) ? File.ReadAllBytes(path) : null;
			return password == null ? SecStatusCode.ItemNotFound : SecStatusCode.Success;
		}
	}
}
