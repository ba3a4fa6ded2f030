/*
 * Exposes keychain storage to the rest of the app through IKeychainService. Each call passes
 * unchanged to the static KeychainManager, which does the actual work. Byte arrays and encrypted
 * objects are both addressed by a service name and an account name. Every loaded value or success
 * flag comes straight back from the manager, so empty or failed lookups behave exactly as
 * KeychainManager defines them.
 */
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class KeychainService : IKeychainService
    {

        #region Clients.IKeychainService Implementation

        public string ServiceName
        {
            get
            {
                return "KeychainService";
            }
        }

        public byte[] LoadByteArrayFromKeychain(string serviceName, string accountName)
        {
            return KeychainManager.LoadByteArrayFromKeychain(serviceName, accountName);
        }

        public T LoadObjectFromEncryptedKeychainPassword<T>(string serviceName, string accountName, string machineName = null)
        {
            return KeychainManager.LoadObjectFromEncryptedKeychainPassword<T>(serviceName, accountName, machineName);
        }

        public bool SaveByteArrayToKeychain(string serviceName, string accountName, byte[] bytes)
        {
            return KeychainManager.SaveByteArrayToKeychain(serviceName, accountName, bytes);
        }

        public bool SaveObjectToEncryptedKeychainPassword(string serviceName, string accountName, object value, string salt)
        {
            return KeychainManager.SaveObjectToEncryptedKeychainPassword(serviceName, accountName, value, salt); 
        }

        #endregion
    }
}
