using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The policies a data source imposes on every client that opens it (stored in the data
    /// source itself, as XML).
    /// </summary>
    [Serializable]
    public class DataSourceSettings
    {
        public string DBID { get; set; }

        [DefaultValue(true)]
        public bool AllowAccessMacRDM { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowAttachments { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowClipboardPassword { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowConnectionLogs { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowConnectionStates { get; set; } = true;

        public bool AllowCredentialRepositoryInPrivateVault { get; set; }

        public bool AllowDatasourceDomainVariable { get; set; }

        public bool AllowDatasourcePasswordVariable { get; set; }

        public bool AllowDatasourceUsernameVariable { get; set; }

        public bool AllowLocalSpecificSettings { get; set; }

        /// <summary>
        /// Users who are not administrators may not export entries.
        /// </summary>
        public bool DisableExport { get; set; }

        /// <summary>
        /// Passwords are not shown (nor exported) to users who are not administrators.
        /// </summary>
        public bool DisablePasswordReveal { get; set; }

        public bool AllowLogCommentsEditing { get; set; }

        [DefaultValue(true)]
        public bool AllowOfflineCaching { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowOfflineEdit { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowOfflineMode { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowRevealPassword { get; set; } = true;

        public bool AllowRightsPropagationByRole { get; set; }

        [DefaultValue(true)]
        public bool AllowSendKeyPassword { get; set; } = true;

        [DefaultValue(true)]
        public bool AllowShortcuts { get; set; } = true;

        public bool AllowUserSpecificSettings { get; set; }

        public bool AutoLockOnIdle { get; set; }

        public bool AutoLockOnMinimize { get; set; }

        public int AutoLockTimeOut { get; set; }

        public DefaultBoolean AutoLockGoOfflineIfAvailable { get; set; }

        public DefaultBoolean AutoLockAutomaticallyReconnectOnActivity { get; set; }

        public DefaultBoolean AutoLockOnStandby { get; set; }

        public bool CheckMinimalVersion { get; set; }

        public bool CheckMinimalVersionMac { get; set; }

        public bool CheckMaximalVersionMac { get; set; }

        public string ConnectionUnsafePassword { get; set; }

        public bool DisableAutoUpdate { get; set; }

        public bool DisableDataSourcePassword { get; set; }

        public bool DisableDragAndDrop { get; set; }

        public bool DisableLocalPassword { get; set; }

        public bool DisablePasswordVariable { get; set; }

        public bool DisablePrivateVault { get; set; }

        public bool DisableRdmAgentAndJump { get; set; }

        public bool DisableSharedFavorites { get; set; }

        public bool DisableSharedPassword { get; set; }

        public bool DisableToolPassword { get; set; }

        public bool DisableUserSpecificSettingsPassword { get; set; }

        public bool EnableConnectionAfterExpiration { get; set; }

        public bool EnableSynchronizationByNonAdministrators { get; set; }

        /// <summary>
        /// Entry types the data source refuses, separated by ";".
        /// </summary>
        public string ExcludedTypes { get; set; }

        public bool ForceApplicationPasswordWindows { get; set; }

        public bool HideRegistration { get; set; }

        public string Serial { get; set; }

        public string JumpSerial { get; set; }

        public DataSourceLicense[] Licenses { get; set; }

        [DefaultValue(OfflineMode.ReadWrite)]
        public OfflineMode OfflineMode { get; set; } = OfflineMode.ReadWrite;

        /// <summary>
        /// Days an offline copy stays usable (0: no limit).
        /// </summary>
        public int OfflineModeExpiration { get; set; }

        public int PasswordClipboard { get; set; }

        public bool PasswordHistory { get; set; }

        public string RDMInstallerPath { get; set; }

        public string RDMInstallerPathMac { get; set; }

        public string RDMMinimalVersion { get; set; }

        public string RDMMinimalVersionMac { get; set; }

        public string RDMMaximalVersionMac { get; set; }

        public bool ResolveCredentialsInOverview { get; set; }

        public int SSHSessionRecordingType { get; set; }

        public string SecurityProviderName { get; set; }

        public string SecurityProviderSettings { get; set; }

        public string SystemMessage { get; set; }

        public bool UseLegacySecurity { get; set; }

        public TimeBasedConnectionUsageDays TimeBasedUsageDays { get; set; } = TimeBasedConnectionUsageDays.None;

        public TimeBasedUsageSettings ToTimeBasedUsageSettings()
        {
            return new TimeBasedUsageSettings { TimeBasedUsageDays = TimeBasedUsageDays, TimeBasedUsageHours = TimeBasedConnectionUsageHours.None };
        }
    }

    /// <summary>
    /// A licence registered in the data source for its users.
    /// </summary>
    [Serializable]
    public class DataSourceLicense
    {
        public string Serial { get; set; }

        public string DatabaseInformation { get; set; }
    }

    [Serializable]
    public partial class TwoFactorInfo
    {
        public string Type { get; set; }

        public string Data { get; set; }
    }

    /// <summary>
    /// When an entry may be used (days and hours).
    /// </summary>
    public class TimeBasedUsageSettings
    {
        public TimeBasedConnectionUsageDays TimeBasedUsageDays { get; set; }

        public TimeBasedConnectionUsageHours TimeBasedUsageHours { get; set; }

        public DateTime TimeBasedUsageStartTime { get; set; }

        public DateTime TimeBasedUsageEndTime { get; set; }
    }
}
