/*
 * Controls the application lock. It decides which lock methods are configured, stores or clears
 * the application password and its derived keys, and validates entered passwords. It also reacts
 * to sleep, wake and idle time by disconnecting and reconnecting the data source. Most state lives
 * in OptionManager's Options and OptionEncryption, and two nullable fields here cache the password
 * checks; SaveApplicationLogon and ClearApplicationLogon reset those caches so the next read
 * recomputes them. Two-factor getters call BackwardCompatibilityUpgrade first so values held on
 * the first legacy data source are copied into the newer options before being read.
 * DisconnectDataSource records an AutoDisconnectState that ReconnectDataSource must match before
 * it reconnects.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AppKit;
using Daldevel.RemoteDesktopManager.Properties;
using MacCore;
using Foundation;
using RemoteDesktopManager.Business.Shared.Managers;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business;
using System.Windows.Forms;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class LockManager
    {
        /// <summary>
        /// Its MD5 is computed once into IntegratedFlag and compared against stored lock values to
        /// recognise the integrated (Windows password) mode.
        /// </summary>
        public const string IntegratedValue = "[INTEGRATED]";

        /// <summary>
        /// Lazy caches for the two password checks; null means not yet computed, and both are reset
        /// to null whenever the logon is saved or cleared.
        /// </summary>
        private static bool? canLockWithApplicationPassword;
        private static bool? canLockWithWindowsPassword;
        /// <summary>
        /// Re-entrance guard for CheckDisconnectState, reset in its finally block.
        /// </summary>
        private static bool checkingDisconnectState;
        /// <summary>
        /// Set once by Hook so the sleep and wake observers are registered a single time.
        /// </summary>
        private static bool hooked;
        private static string integratedFlag;
        /// <summary>
        /// Backing value for ProtectWithFingerprint; CanLockWithFingerprint reads the first data
        /// source instead of this field.
        /// </summary>
        private static bool protectWithFingerprint;

        /// <summary>
        /// Numeric values match the constants named in each trailing comment, so they must not be
        /// renumbered.
        /// </summary>
        internal enum LogonProvider
        {
            Default = 0, // LOGON32_PROVIDER_DEFAULT
            WinNT35 = 1, // LOGON32_PROVIDER_WINNT35
            WinNT40 = 2, // LOGON32_PROVIDER_WINNT40
            WinNT50 = 3, // LOGON32_PROVIDER_WINNT50
        }

        /// <summary>
        /// As with LogonProvider, each value is fixed by the constant in its trailing comment.
        /// </summary>
        internal enum LogonType : int
        {
            Interactive = 2, // LOGON32_LOGON_INTERACTIVE
            Network = 3, // LOGON32_LOGON_NETWORK
            Batch = 4, // LOGON32_LOGON_BATCH
            Service = 5, // LOGON32_LOGON_SERVICE
            Unlock = 7, // LOGON32_LOGON_UNLOCK
            NetworkClearText = 8, // LOGON32_LOGON_NETWORK_CLEARTEXT
            NewCredentials = 9, // LOGON32_LOGON_NEW_CREDENTIALS
        }
 
        /// <summary>
        /// Returns the version stamp that ExtractLockInfo takes from the first legacy data source,
        /// or an empty string, never null; reading it also updates VersionStamp.
        /// </summary>
        public static string ApplicationPassword
        {
            get
            {
                string password;
                ExtractLockInfo(out password);

                if (string.IsNullOrEmpty(password))
                {
                    return string.Empty;
                }

                return password;
            }
        }

        public static AutoDisconnectState AutoDisconnectState { get; set; }

        /// <summary>
        /// True when at least one lock method is configured, and Lock refuses to lock otherwise.
        /// The Windows check can only pass if the application password check does.
        /// </summary>
        public static bool CanLockApplication
        {
            get
            {
                return CanLockWithApplicationPassword
                        || CanLockWithWindowsPassword
                        || CanLockWithDuo
                        || CanLockWithYubikey
                        || CanLockWithGoogleAuthenticator
                        || CanLockWithFingerprint;

            }
        }

        /// <summary>
        /// Computed once and cached. With ApplicationPasswordEncrypt set it is true without looking
        /// further; otherwise it needs either a legacy version stamp or a non-empty stored hash.
        /// </summary>
        public static bool CanLockWithApplicationPassword
        {
            get
            {
                if (canLockWithApplicationPassword == null)
                {
                    if (Managers.OptionManager.Options.ApplicationPasswordEncrypt)
                    {
                        canLockWithApplicationPassword = true;
                    }
                    else
                    {
                        string password;
                        ExtractLockInfo(out password);
                        canLockWithApplicationPassword = !string.IsNullOrEmpty(password) || !OptionManager.OptionEncryption.Hash.IsNullOrEmpty();
                    }
                    
                }

                return canLockWithApplicationPassword.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Each two-factor getter first runs the one-time upgrade, so a value still held only on
        /// the legacy data source is copied into Options before it is read.
        /// </summary>
        public static bool CanLockWithDuo
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return !string.IsNullOrEmpty(Managers.OptionManager.Options.TwoFactorDuo);
            }
        }

        public static bool CanLockWithFingerprint
        {
            get
            {
                // With no data sources fingerprint locking is off; otherwise only the first data
                // source's flag counts.
                if (Managers.OptionManager.OptionSensitive.DataSources.Length == 0)
                {
                    return false;
                }
    
                return Managers.OptionManager.OptionSensitive.DataSources[0].ProtectWithFingerprint;
            }
        }

        public static bool CanLockWithGoogleAuthenticator
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return !string.IsNullOrEmpty(Managers.OptionManager.Options.TwoFactorGoogleAuthenticator);
            }
        }

        public static bool CanLockWithWindowsPassword
        {
            get
            {
                // Windows-password locking builds on the application password, so it is never
                // reported without it.
                if (!CanLockWithApplicationPassword)
                {
                    return false;
                }
                
                if (canLockWithWindowsPassword == null)
                {
                    string password;
                    ExtractLockInfo(out password);
                    // IsIntegratedSecurityPassword can also write OptionEncryption.Hash when the
                    // legacy stamp equals IntegratedFlag, so this first read may change the
                    // in-memory hash.
                    canLockWithWindowsPassword = IsIntegratedSecurityPassword(password);
                }

                return canLockWithWindowsPassword.GetValueOrDefault();
            }
        }

        public static bool CanLockWithYubikey
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return !string.IsNullOrEmpty(Managers.OptionManager.Options.TwoFactorYubiKey);
            }
        }

        public static string DuoAuthenticationAccountName
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return Managers.OptionManager.Options.TwoFactorDuo;
            }
            set
            {
                Managers.OptionManager.Options.TwoFactorDuo = value;
            }
        }

        public static string DuoKey
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return Managers.OptionManager.Options.TwoFactorDuo;
            }
            set
            {
                Managers.OptionManager.Options.TwoFactorDuo = value;
            }
        }

        public static string GoogleAuthenticatorKey
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return Managers.OptionManager.Options.TwoFactorGoogleAuthenticator;
            }
            set
            {
                Managers.OptionManager.Options.TwoFactorGoogleAuthenticator = value;
            }
        }

        public static bool IsLocked { get; set; }

        /// <summary>
        /// Setting writes the value to every data source in OptionSensitive and saves those
        /// sensitive options, so each assignment triggers a save.
        /// </summary>
        public static bool ProtectWithFingerprint
        {
            get
            {
                return LockManager.protectWithFingerprint;
            }
            set
            {
                LockManager.protectWithFingerprint = value;

                foreach (BaseConnectionDataSource dataSource in Managers.OptionManager.OptionSensitive.DataSources)
                {
                    dataSource.ProtectWithFingerprint = value;
                }

                Managers.OptionManager.SaveOptionsSensitive();
            }
        }

        public static string VersionStamp { get; set; }

        public static string Yubikey
        {
            get
            {
                LockManager.BackwardCompatibilityUpgrade();

                return Managers.OptionManager.Options.TwoFactorYubiKey;
            }
            set
            {
                Managers.OptionManager.Options.TwoFactorYubiKey = value;
            }
        }

        /// <summary>
        /// MD5 of IntegratedValue, computed on first use and reused. It is compared as a string
        /// with legacy stamps and, converted from hex to bytes, with OptionEncryption.Hash.
        /// </summary>
        private static string IntegratedFlag
        {
            get
            {
                if (integratedFlag == null)
                {
                    integratedFlag = Managers.UnsafeEncryptionManager.CalculateMD5(IntegratedValue);
                }
                return LockManager.integratedFlag;
            }
        }

        /// <summary>
        /// One-time migration guarded by NewTwoFactorUpgrade. The flag is set before anything is
        /// copied, so later calls return at once. When legacy data sources exist, the first one's
        /// version stamp and its Yubikey, Google Authenticator and Duo values replace the current
        /// two-factor options. The options are then saved even if nothing was copied.
        /// </summary>
        public static void BackwardCompatibilityUpgrade()
        {
            if (Managers.OptionManager.Options.NewTwoFactorUpgrade)
            {
                return;
            }

            Managers.OptionManager.Options.NewTwoFactorUpgrade = true;

            if (OptionManager.Options.DataSourcesLegacy.Length != 0)
            {
                LockManager.VersionStamp = Managers.OptionManager.Options.DataSourcesLegacy[0].VersionStamp;
                Managers.OptionManager.Options.TwoFactorYubiKey = Managers.OptionManager.Options.DataSourcesLegacy[0].Yubikey;
                Managers.OptionManager.Options.TwoFactorGoogleAuthenticator = Managers.OptionManager.Options.DataSourcesLegacy[0].GoogleAuthenticator;
                Managers.OptionManager.Options.TwoFactorDuo = Managers.OptionManager.Options.DataSourcesLegacy[0].Duo;
            }
            Managers.OptionManager.SaveOptions(true);
        }

        /// <summary>
        /// Idle check that reconnects a data source disconnected for IdleTimeOut unless the idle
        /// time has reached the auto-lock timeout. The timeout is multiplied by 60000, so a timeout
        /// of 5 gives 300000: an idleTime of 120000 reaches ReconnectDataSource, while 300000 or
        /// more returns.
        /// </summary>
        public static void CheckDisconnectState(uint idleTime)
        {
            // Skips calls that arrive while a previous call is still running; the finally block
            // clears the flag even on the early return or an exception.
            if (checkingDisconnectState)
            {
                return;
            }

            checkingDisconnectState = true;

            try
            {
                if (EngineCurrencyManager.DataSourceEngine != null)
                {
                    DataSourceSettings dataSourceSettings = EngineCurrencyManager.DataSourceEngine.DataSourceSettings;

                    if (idleTime >= dataSourceSettings.AutoLockTimeOut * 1000 * 60)
                    {
                        return;
                    }
                }

                LockManager.ReconnectDataSource(AutoDisconnectState.IdleTimeOut);
            }
            finally
            {
                checkingDisconnectState = false;
            }
        }

        /// <summary>
        /// Removes the application password and undoes what SaveApplicationLogon set up. Stamps,
        /// password, encryption flag, hash and the lock encryption of the local key are cleared,
        /// tokens and personal files are rekeyed from the master key to none, and the master key is
        /// wiped.
        /// </summary>
        public static void ClearApplicationLogon()
        {
            VersionStamp = string.Empty;

            // update the actual version stamp of each data sources
            foreach (BaseConnectionDataSource dataSource in Managers.DataSourceManager.DataSources)
            {
                dataSource.VersionStamp = string.Empty;
            }

            bool backwardCompatibility = Managers.OptionManager.Options.ApplicationPasswordEncrypt;

            //Remove salt
            if (!string.IsNullOrEmpty(OptionManager.Options.EncryptionInfo))
            {
                // Keeps only the first five bytes of the decoded EncryptionInfo and stores them
                // back as Base64; a decoded value shorter than five bytes makes Buffer.BlockCopy
                // throw.
                byte[] fullSalt = Convert.FromBase64String(OptionManager.Options.EncryptionInfo);
                byte[] salt = new byte[5];
                Buffer.BlockCopy(fullSalt, 0, salt, 0, salt.Length);
                OptionManager.Options.EncryptionInfo = Convert.ToBase64String(salt);
            }

            Managers.OptionManager.Options.ApplicationPassword = null;
            Managers.OptionManager.Options.ApplicationPasswordEncrypt = false;

            // Clearing the caches makes the CanLockWith properties recompute from the now-empty
            // password state.
            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;

            //Change local key encryption to unlocked
            OptionManager.OptionEncryption.LocalKeyStored = global::RemoteDesktopManager.Business.Shared.Managers.LocalEncryptionManager.Key;

            OptionManager.OptionEncryption.Hash = null;
            OptionManager.OptionEncryption.IsEncryptedByLock = false;

            //Rekey
            Managers.OptionManager.Options.RekeyLucidRefreshTokens(UnsafeAdvancedEncryptionManager.Masterkey, null);

            Managers.OptionManager.SaveOptions(saveOptionsSensitive: false);

            //Rekey
            if(UnsafeAdvancedEncryptionManager.Masterkey != null)
            {
                // Runs only while a master key exists, since that key is the old key when personal
                // files are rekeyed to none.
                Managers.TemplateManager.RekeyMyPersonnalFiles(UnsafeAdvancedEncryptionManager.Masterkey, null);
                // Overwrites the key bytes with zeros before dropping the reference, so the array
                // no longer holds the key once it is released.
                for(int i = 0; i < UnsafeAdvancedEncryptionManager.Masterkey.Length; i++)
                {
                    UnsafeAdvancedEncryptionManager.Masterkey[i] = 0;
                }
                UnsafeAdvancedEncryptionManager.Masterkey = null;
            }
            
        }
 
        /// <summary>
        /// Acts only when options are password-encrypted and no password is held yet, so repeated
        /// calls after an unlock do nothing. It stores the password, reassigns each encrypted field
        /// from its Plain counterpart, then obtains the local key.
        /// </summary>
        public static void DecryptOptions(string password)
        {
            LockManager.BackwardCompatibilityUpgrade();

            if (OptionManager.Options.ApplicationPasswordEncrypt && OptionManager.Options.ApplicationPassword == null)
            {
                Managers.OptionManager.Options.ApplicationPassword = Utils.StringUtils.ToSecureString(password);
                Managers.OptionManager.Options.EncryptedDataSources = Managers.OptionManager.Options.EncryptedDataSourcesPlain;
                Managers.OptionManager.Options.EncryptedTwoFactorDuo = Managers.OptionManager.Options.EncryptedTwoFactorDuoPlain;
                Managers.OptionManager.Options.EncryptedTwoFactorYubiKey = Managers.OptionManager.Options.EncryptedTwoFactorYubiKeyPlain;
                Managers.OptionManager.Options.EncryptedTwoFactorGoogleAuthenticator = Managers.OptionManager.Options.EncryptedTwoFactorGoogleAuthenticatorPlain;

                // If the local key is already encrypted by the lock, it is decrypted. Otherwise
                // this is the first unlock since encryption: the stored key is used as-is, then
                // replaced by its encrypted form, flagged and saved, so the next call takes the
                // decrypt path.
                if (OptionManager.OptionEncryption.IsEncryptedByLock)
                {
                    LocalEncryptionManager.Key = UnsafeAdvancedEncryptionManager.ApplicationPasswordDecrypt(OptionManager.OptionEncryption.LocalKeyStored, null);
                }
                else
                {
                    LocalEncryptionManager.Key = OptionManager.OptionEncryption.LocalKeyStored;
                    OptionManager.OptionEncryption.LocalKeyStored = UnsafeAdvancedEncryptionManager.ApplicationPasswordEncrypt(LocalEncryptionManager.Key, null);
                    OptionManager.OptionEncryption.IsEncryptedByLock = true;
                    OptionManager.SaveOptionsEncryption();
                }
            }
        }

        /// <summary>
        /// Goes offline when AutoLockGoOfflineIfAvailable is True and logs off otherwise; the state
        /// recorded afterwards is what ReconnectDataSource later checks.
        /// </summary>
        public static void DisconnectDataSource(AutoDisconnectState state)
        {
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockGoOfflineIfAvailable == DefaultBoolean.True)
            {
                OfflineManager.GoOffline(EngineCurrencyManager.CurrentUIEngine, true);
            }
            else
            {
                ConnectionManager.Logoff();
            }

            AutoDisconnectState = state;
        }

        /// <summary>
        /// Returns false only when the data source is two-factor locked and unlocking fails; an
        /// unlocked source returns true without prompting.
        /// </summary>
        public static bool EnsureDataSourceUnlockedTwoFactor(BaseConnectionDataSource dataSource)
        {
            if (dataSource.IsTwoFactorLocked)
            {
                if (!dataSource.UnlockTwoFactor(false))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the first legacy data source's version stamp as password, or an empty string
        /// when there is no legacy source or no stamp. It also overwrites the static VersionStamp,
        /// with null or empty when the stamp is missing.
        /// </summary>
        public static void ExtractLockInfo(out string password)
        {
            password = string.Empty;

            if (Managers.OptionManager.Options.DataSourcesLegacy.Length == 0)
            {
                return;
            }

            LockManager.VersionStamp = Managers.OptionManager.Options.DataSourcesLegacy[0].VersionStamp;

            if (string.IsNullOrEmpty(VersionStamp))
            {
                return;
            }

            password = VersionStamp;
        }

        /// <summary>
        /// Registers the macOS workspace sleep and wake observers once.
        /// </summary>
        public static void Hook()
        {
            if (hooked)
            {
                return;
            }
        
            hooked = true;

            NSWorkspace.Notifications.ObserveWillSleep((a, b) => OnWillSleepNotification());
            NSWorkspace.Notifications.ObserveDidWake((a, b) => OnDidWakeNotification());
        }

        /// <summary>
        /// On wake, reconnects only if automatic reconnect and lock-on-standby are both True, and
        /// ReconnectDataSource acts only if the sleep handler recorded Wake.
        /// </summary>
        private static void OnDidWakeNotification()
        {
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockAutomaticallyReconnectOnActivity == DefaultBoolean.True &&
                EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockOnStandby == DefaultBoolean.True)
            {
                LockManager.ReconnectDataSource(AutoDisconnectState.Wake);
            }
        }

        /// <summary>
        /// Records Wake as the disconnect state so the wake handler can undo this disconnect.
        /// </summary>
        private static void OnWillSleepNotification()
        {
            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockOnStandby == DefaultBoolean.True)
            {
                LockManager.DisconnectDataSource(AutoDisconnectState.Wake);
            }
        }

        /// <summary>
        /// An empty flag means no integrated mode. A password equal to the flag string converts the
        /// hex flag to bytes and stores them as OptionEncryption.Hash before returning true. Any
        /// other password returns whether the stored hash already equals those bytes.
        /// </summary>
        public static bool IsIntegratedSecurityPassword(string password)
        {
            if (string.IsNullOrEmpty(LockManager.IntegratedFlag))
            {
                return false;
            }

            if (password == LockManager.IntegratedFlag)
            {
                OptionManager.OptionEncryption.Hash = Utils.StringUtils.HexStringToByteArray(LockManager.IntegratedFlag);
                return true;
            }

            return OptionManager.OptionEncryption.Hash.AreEqual(Utils.StringUtils.HexStringToByteArray(LockManager.IntegratedFlag));
        }

        /// <summary>
        /// An already locked application returns at once. With no lock method configured, a manual
        /// lock queues a message through ThreadManager.Push with 500, while an automatic one
        /// returns silently. Otherwise IsLocked is set before the UI locks.
        /// </summary>
        public static void Lock(bool minimize, bool isAutomatic = false)
        {
            if (IsLocked)
            {
                return;
            }

            if (!CanLockApplication)
            {
                if (!isAutomatic)
                {
                    Managers.ThreadManager.Push(() =>
                    {
                        UIService.ShowMessage(MsgResources.TheApplicationLockMustBeConfigured);
                    }, 500);
                }
                return;
            }

            IsLocked = true;
            UIService.LockUI();
        }

        /// <summary>
        /// Reconnects only for the state recorded by DisconnectDataSource, and only when
        /// AutoLockAutomaticallyReconnectOnActivity is True. A mismatch leaves the recorded state
        /// untouched. Past both checks, finally resets the state to None even if the refresh
        /// throws, so a second call for the same event does nothing.
        /// </summary>
        public static void ReconnectDataSource(AutoDisconnectState state)
        {
            if (AutoDisconnectState != state)
            {
                return;
            }

            if (EngineCurrencyManager.DataSourceEngine.DataSourceSettings.AutoLockAutomaticallyReconnectOnActivity != DefaultBoolean.True)
            {
                return;
            }

            try
            {
                Managers.ThreadManager.Invoke(() =>
                {
                    // The view is refreshed only when RefreshConnections reports success.
                    if (Managers.ConnectionManager.RefreshConnections())
                    {
                        UIService.RefreshView();
                    }
                });
            }
            finally
            {
                AutoDisconnectState = AutoDisconnectState.None;
            }
        }
 
        /// <summary>
        /// With ApplicationPasswordEncrypt, this derives new encryption info from the password with
        /// nIterations, encrypts the local key and rekeys tokens and personal files from no key to
        /// the new master key. Otherwise it stores only a password hash made with 10000, and
        /// nIterations has no effect. Both paths save the options and encryption options and reset
        /// the cached lock checks.
        /// </summary>
        public static void SaveApplicationLogon(string password, int nIterations = 1000)
        {
            if (OptionManager.Options.ApplicationPasswordEncrypt)
            {
                //Store the password so it can be use to future encryption
                OptionManager.Options.ApplicationPassword = StringUtils.ToSecureString(password);

                //Create salt, hash, masterkey
                UnsafeAdvancedEncryptionManager.GenerateEncryptionInfo(password, nIterations);

                //Encrypt local encryption options
                OptionManager.OptionEncryption.LocalKeyStored = UnsafeAdvancedEncryptionManager.ApplicationPasswordEncrypt(global::RemoteDesktopManager.Business.Shared.Managers.LocalEncryptionManager.Key, null);
                OptionManager.OptionEncryption.IsEncryptedByLock = true;

                //Rekey
                OptionManager.Options.RekeyLucidRefreshTokens(null, UnsafeAdvancedEncryptionManager.Masterkey);
                TemplateManager.RekeyMyPersonnalFiles(null, UnsafeAdvancedEncryptionManager.Masterkey);
            }
            else
            {
                byte[] masterkey = Cryptography.Utils.StringToUtf8ByteArray(password);

                OptionManager.OptionEncryption.Hash = Cryptography.Managed.HashPassword(masterkey, 10000);

            }

            OptionManager.SaveOptions(false);
            OptionManager.SaveOptionsEncryption();

            canLockWithApplicationPassword = null;
            canLockWithWindowsPassword = null;
        }

        /// <summary>
        /// Stores the integrated flag's bytes as the hash, which IsIntegratedSecurityPassword later
        /// recognises, then saves the encryption options.
        /// </summary>
        public static void SaveIntegratedFlag()
        {
            OptionManager.OptionEncryption.Hash = Utils.StringUtils.HexStringToByteArray(LockManager.IntegratedFlag);
            OptionManager.SaveOptionsEncryption();
        }
 
        /// <summary>
        /// Checks a password against whichever logon format is stored and migrates older formats
        /// when they match.
        /// </summary>
        public static bool ValidateApplicationLogon(string password)
        {
            //Use new logon (Masterkey)
            if (OptionManager.Options.ApplicationPasswordEncrypt)
            {
                // When EncryptionInfo exists, the encryption manager verifies the password
                // directly.
                if (!string.IsNullOrEmpty(OptionManager.Options.EncryptionInfo))
                {
                    return UnsafeAdvancedEncryptionManager.VerifyApplicationPassword(password);
                }
                //Backward compatibility upgrade
                else if (OptionManager.Options.ApplicationPassword == null)
                {
                    //If the options are saved with an old password, migrate to new logon without changing the datasource key
                    if (UnsafeAdvancedEncryptionManager.LocalDecryptWithPassword(OptionManager.Options.EncryptedDataSourcesPlain[0], password) != null)
                    {
                        // A successful decrypt of the first encrypted data source counts as proof
                        // of the password. Generating and saving encryption info makes later calls
                        // take the EncryptionInfo path.
                        UnsafeAdvancedEncryptionManager.GenerateEncryptionInfo(password);
                        OptionManager.SaveOptions(true);
                        return true;
                    }

                    return false;
                }

                //Use Legacy logon
                else
                {
                    // Compares with the password already held in memory from an earlier unlock.
                    return password == StringUtils.FromSecureString(Managers.OptionManager.Options.ApplicationPassword);
                }

            }
            else
            {
                // Legacy path: the MD5 of the password is compared with the first legacy data
                // source's version stamp.
                string mac = Managers.UnsafeEncryptionManager.CalculateMD5(password);

                byte[] passwordBytes = Cryptography.Utils.StringToUtf8ByteArray(password);
                
                string password2 = null;
                ExtractLockInfo(out password2);

                // A legacy stamp takes precedence over the stored hash. On a match the hash is
                // replaced with one made with 10000 from the password bytes, and the stamps of the
                // current data sources are set to null.
                if (!string.IsNullOrEmpty(password2))
                {
                    if (Daldevel.Utils.StringUtils.NullToEmpty(mac) == Daldevel.Utils.StringUtils.NullToEmpty(password2))
                    {
                        //Migrate to PBKF2 after using legacy logon
                        Managers.OptionManager.OptionEncryption.Hash = Cryptography.Managed.HashPassword(passwordBytes, 10000);

                        //Remove the version stamp to all legacy data source
                        if (Managers.DataSourceManager.DataSources.Length != 0)
                        {
                            foreach (var dataSource in Managers.DataSourceManager.DataSources)
                            {
                                dataSource.VersionStamp = null;
                            }
                        }

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // With no legacy stamp, the password is verified against the stored hash.
                    return Cryptography.Managed.VerifyPassword(passwordBytes, OptionManager.OptionEncryption.Hash);
                }
            }
        }
 
        /// <summary>
        /// Delegates the username and password to AuthenticationService.
        /// </summary>
        public static bool ValidateIntegratedSecurity(string username, string password)
        {
            return AuthenticationService.AuthenticateUser(username, password);
        }
    }
}
