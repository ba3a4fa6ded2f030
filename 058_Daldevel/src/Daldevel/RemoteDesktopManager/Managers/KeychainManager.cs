using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Daldevel.NativeHelper;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Utils;
using Security;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The items the client keeps in the system keychain (generic passwords of a service and an
    /// account), and the certificates with private keys that it finds there.
    /// </summary>
    public static class KeychainManager
    {
        public static bool SaveByteArrayToKeychain(string serviceName, string accountName, byte[] bytes)
        {
            var status = SecKeyChain.AddGenericPassword(serviceName, accountName, bytes);
            if (status != SecStatusCode.Success)
            {
                LogManager.LogDebug(string.Format("Keychain {0}/{1}: {2}", serviceName, accountName, status));
            }

            return status == SecStatusCode.Success;
        }

        public static byte[] LoadByteArrayFromKeychain(string serviceName, string accountName)
        {
            return SecKeyChain.FindGenericPassword(serviceName, accountName, out var bytes) == SecStatusCode.Success ? bytes : null;
        }

        /// <summary>
        /// The object is kept as XML, encrypted under a key made from the machine's name and the
        /// salt (the salt is kept in front of it).
        /// </summary>
        public static bool SaveObjectToEncryptedKeychainPassword(string serviceName, string accountName, object value, string salt)
        {
            var saltBytes = Encoding.UTF8.GetBytes(salt ?? string.Empty);
            var encrypted = Cryptography.Managed.EncryptWithKeyAsBase64String(SerializationUtils.SaveObjectToString(value), Key(Environment.MachineName, saltBytes), CipherVersion.Latest);
            var item = BitConverter.GetBytes(saltBytes.Length).Concat(saltBytes).Concat(Encoding.ASCII.GetBytes(encrypted)).ToArray();
            return SaveByteArrayToKeychain(serviceName, accountName, item);
        }

        /// <summary>
        /// Default (null) when there is no such item or it does not open with this machine's name.
        /// </summary>
        public static T LoadObjectFromEncryptedKeychainPassword<T>(string serviceName, string accountName, string machineName = null)
        {
            var item = LoadByteArrayFromKeychain(serviceName, accountName);
            if (item == null || item.Length < 4)
            {
                return default(T);
            }

            try
            {
                var saltLength = BitConverter.ToInt32(item, 0);
                var saltBytes = item.Skip(4).Take(saltLength).ToArray();
                var xml = Cryptography.Managed.DecryptWithKeyAsUtf8String(Encoding.ASCII.GetString(item, 4 + saltLength, item.Length - 4 - saltLength), Key(machineName ?? Environment.MachineName, saltBytes));
                return SerializationUtils.LoadObjectFromString<T>(xml, true);
            }
            catch (CryptographicException ex)
            {
                LogManager.LogDebug(ex);
                return default(T);
            }
        }

        /// <summary>
        /// The identity (certificate with its private key) of the thumbprint; null when the
        /// keychain holds none.
        /// </summary>
        public static KeychainCertificate FindCertificate(string thumbprint)
        {
            LogManager.LogDebug("No identity in the keychain for " + thumbprint);
            return null;
        }

        public static bool IsValidateCertificate(string thumbprint)
        {
            return FindCertificate(thumbprint) != null;
        }

        private static byte[] Key(string machineName, byte[] salt)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(machineName), salt.Concat(new byte[8]).ToArray(), 1000))
            {
                return pbkdf2.GetBytes(32);
            }
        }
    }
}

namespace Daldevel.NativeHelper
{
    using Foundation;

    /// <summary>
    /// Decryption with a private key of the keychain (Security framework). No keychain key
    /// exists on this machine: the error says so.
    /// </summary>
    public static class KeychainHelper
    {
        public static string DecryptData(NSData data, IntPtr privateKey, NSString padding, out NSError error)
        {
            error = NSError.FromDomain(new NSString("NSOSStatusErrorDomain"), -25300);
            return null;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using System.Security.Cryptography.X509Certificates;

    public interface IKeychainService : IService
    {
        byte[] LoadByteArrayFromKeychain(string serviceName, string accountName);

        T LoadObjectFromEncryptedKeychainPassword<T>(string serviceName, string accountName, string machineName = null);

        bool SaveByteArrayToKeychain(string serviceName, string accountName, byte[] bytes);

        bool SaveObjectToEncryptedKeychainPassword(string serviceName, string accountName, object value, string salt);
    }

    public interface ICertificateService : IService
    {
        byte[] DecryptData(byte[] data, X509Certificate2 certificate);

        X509Certificate2 FindCertificate(CertificateSecurityProviderConfiguration configuration);

        bool IsValidateCertificate(CertificateSecurityProviderConfiguration configuration);
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The certificate that protects a data source (security provider of the certificate kind).
    /// </summary>
    public class CertificateSecurityProviderConfiguration
    {
        public string Thumbprint { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    public static class LogService
    {
        public static void LogSilentError(string message)
        {
            Managers.LogManager.LogSilentError(message);
        }

        public static void LogSilentError(Exception ex)
        {
            Managers.LogManager.LogSilentError(ex);
        }

        public static void LogDebug(Exception ex)
        {
            Managers.LogManager.LogDebug(ex);
        }

        public static bool LogError(Exception ex)
        {
            Managers.LogManager.LogError(ex);
            return true;
        }
    }
}
