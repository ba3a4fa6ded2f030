using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.Utils;
using RemoteDesktopManager.Business.Shared.Managers;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The unlock steps that the lock service calls.
    /// </summary>
    public static partial class LockManager
    {
        /// <summary>
        /// The stored lock (the application password's hash) in Base64; empty when none is set.
        /// </summary>
        public static string LockKey64 => OptionManager.OptionEncryption.Hash.IsNullOrEmpty() ? string.Empty : Convert.ToBase64String(OptionManager.OptionEncryption.Hash);

        /// <summary>
        /// What the lock is checked against: the legacy lock info, else the stored hash (hex).
        /// </summary>
        public static void VerifyUnlockStringLength(out string unlockString)
        {
            ExtractLockInfo(out unlockString);
            if (string.IsNullOrEmpty(unlockString) && !OptionManager.OptionEncryption.Hash.IsNullOrEmpty())
            {
                unlockString = OptionManager.OptionEncryption.Hash.ByteArrayToHexString();
            }
        }

        /// <summary>
        /// The lock is the system account's password (integrated) rather than an application password.
        /// </summary>
        public static bool ValidEncryptedPassword(string unlockString)
        {
            return IsIntegratedSecurityPassword(unlockString);
        }

        public static bool VerifyWindowsPassword(string userName, string password)
        {
            return ValidateIntegratedSecurity(userName, password);
        }

        public static bool VerifyApplicationPassword(string password)
        {
            return ValidateApplicationLogon(password);
        }

        /// <summary>
        /// The password that unlocked the application opens its encrypted options.
        /// </summary>
        public static void SetAuthenticationString(string password)
        {
            DecryptOptions(password);
        }
    }

    public static class UnsafeEncryptionManager
    {
        public static string CalculateMD5(string value)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty)).ByteArrayToHexString();
            }
        }
    }

    /// <summary>
    /// Encryption under the application password: EncryptionInfo holds the salt (5 bytes), the
    /// iteration count and a check of the key derived from the password (PBKDF2); the key is the
    /// master key while the application is unlocked.
    /// </summary>
    public static class UnsafeAdvancedEncryptionManager
    {
        public static byte[] Masterkey
        {
            get { return AdvancedEncryptionManager.Masterkey; }
            set { AdvancedEncryptionManager.Masterkey = value; }
        }

        public static void GenerateEncryptionInfo(string password, int iterations = 1000)
        {
            var salt = new byte[5];
            var current = string.IsNullOrEmpty(OptionManager.Options.EncryptionInfo) ? new byte[0] : Convert.FromBase64String(OptionManager.Options.EncryptionInfo);
            if (current.Length >= 5)
            {
                Buffer.BlockCopy(current, 0, salt, 0, 5);
            }
            else
            {
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(salt);
                }
            }

            Masterkey = Derive(password, salt, iterations);
            OptionManager.Options.EncryptionInfo = Convert.ToBase64String(salt.Concat(BitConverter.GetBytes(iterations)).Concat(Check(Masterkey)).ToArray());
        }

        public static bool VerifyApplicationPassword(string password)
        {
            var info = Convert.FromBase64String(OptionManager.Options.EncryptionInfo);
            if (info.Length < 9 + 32)
            {
                return false;
            }

            var key = Derive(password, info.Take(5).ToArray(), BitConverter.ToInt32(info, 5));
            if (!Check(key).AreEqual(info.Skip(9).ToArray()))
            {
                return false;
            }

            Masterkey = key;
            return true;
        }

        public static byte[] ApplicationPasswordEncrypt(byte[] value, byte[] key)
        {
            return value == null ? null : Encoding.UTF8.GetBytes(Cryptography.Managed.EncryptWithKeyAsBase64String(Convert.ToBase64String(value), key ?? Masterkey, CipherVersion.Latest));
        }

        public static byte[] ApplicationPasswordDecrypt(byte[] value, byte[] key)
        {
            return value == null ? null : Convert.FromBase64String(Cryptography.Managed.DecryptWithKeyAsUtf8String(Encoding.UTF8.GetString(value), key ?? Masterkey));
        }

        /// <summary>
        /// A value of the options encrypted under a password; null when the password does not open it.
        /// </summary>
        public static string LocalDecryptWithPassword(string value, string password)
        {
            try
            {
                return Cryptography.Managed.DecryptWithKeyAsUtf8String(value, Derive(password, new byte[5], 1000));
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static byte[] Derive(string password, byte[] salt, int iterations)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(password ?? string.Empty), salt.Concat(new byte[8]).ToArray(), iterations))
            {
                return pbkdf2.GetBytes(32);
            }
        }

        private static byte[] Check(byte[] key)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(key);
            }
        }
    }

    /// <summary>
    /// The system account's password check (integrated lock). No system authority answers this
    /// client here: it refuses.
    /// </summary>
    public static class AuthenticationService
    {
        public static bool AuthenticateUser(string userName, string password)
        {
            LogManager.LogDebug("No system authentication for " + userName);
            return false;
        }
    }
}

namespace RemoteDesktopManager.Business.Shared.Managers
{
    /// <summary>
    /// The key that encrypts this machine's local data; stored in the option encryption file,
    /// itself encrypted under the application password once a lock is set.
    /// </summary>
    public static class LocalEncryptionManager
    {
        private static byte[] key;

        public static byte[] Key
        {
            get
            {
                if (key == null)
                {
                    key = new byte[32];
                    using (var random = RandomNumberGenerator.Create())
                    {
                        random.GetBytes(key);
                    }
                }

                return key;
            }
            set { key = value; }
        }
    }
}

namespace MacCore
{
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum AutoDisconnectState { None, IdleTimeOut, Wake }

    /// <summary>
    /// OptionsEncryption.xml: the application password's hash and the stored local key.
    /// </summary>
    [Serializable]
    public class OptionEncryption
    {
        public byte[] Hash { get; set; }

        public byte[] LocalKeyStored { get; set; }

        public bool IsEncryptedByLock { get; set; }
    }

    /// <summary>
    /// The options that hold secrets (the data sources with their lock settings).
    /// </summary>
    public class OptionSensitive
    {
        public BaseConnectionDataSource[] DataSources => Managers.OptionManager.Options.DataSourceList.ToArray();
    }
}
