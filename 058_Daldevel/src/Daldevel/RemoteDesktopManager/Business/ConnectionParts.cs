using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    [Serializable]
    public class VPNConnection
    {
        public bool UseUnifiedVPN { get; set; }

        public VPNMode Mode { get; set; }

        [DefaultValue(false)]
        public bool Enabled { get; set; }

        [DefaultValue(VPNApplication.None)]
        public VPNApplication Application { get; set; }

        [DefaultValue(false)]
        public bool AutoClose { get; set; }

        public string CloseMode { get; set; }

        public string VPNGroupName { get; set; }

        public string ExistingSessionID { get; set; }

        public string ExistingGatewayID { get; set; }

        public string VPNCredentialConnectionID { get; set; }

        public AddOnConnection AddOn { get; set; } = new AddOnConnection();
    }

    [Serializable]
    public class JumpConnection
    {
        [DefaultValue(JumpType.None)]
        public JumpType JumpType { get; set; }

        public Guid ConnectionID { get; set; }

        [DefaultValue(ConnectionType.Undefined)]
        public ConnectionType ConnectionType { get; set; }

        [XmlIgnore]
        public JumpCommand JumpCommand { get; } = new JumpCommand();
    }

    /// <summary>
    /// The session a jump goes through, known while it is opened.
    /// </summary>
    public class JumpCommand
    {
        public Guid ID { get; set; } = Guid.NewGuid();

        public Guid DataSourceID { get; set; }

        public Connection ParentConnection { get; set; }
    }

    [Serializable]
    public class ConnectionMetaInformation
    {
        [DefaultValue(false)]
        public bool IsJumpHost { get; set; }

        [DefaultValue(false)]
        public bool JumpForceNewSession { get; set; }

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean AllowMultipleConnections { get; set; }

        public string Domain { get; set; }

        public DateTime? Expiration { get; set; }

        /// <summary>
        /// The machine's network card address (for wake-on-LAN).
        /// </summary>
        public string MAC { get; set; }
    }

    public enum CheckOutMode { Default, Never, Optional, Required, Automatic }

    /// <summary>
    /// What an entry requires of its users: check-out, allowed hours, offline use.
    /// </summary>
    [Serializable]
    public class ConnectionSecurity
    {
        [DefaultValue(CheckOutMode.Default)]
        public CheckOutMode CheckOutMode { get; set; }

        [DefaultValue(true)]
        public bool AllowOffline { get; set; } = true;

        [DefaultValue(TimeBasedConnectionUsageDays.Inherit)]
        public TimeBasedConnectionUsageDays TimeBasedUsageDays { get; set; }

        [DefaultValue(TimeBasedConnectionUsageHours.Inherit)]
        public TimeBasedConnectionUsageHours TimeBasedUsageHours { get; set; }

        public DateTime TimeBasedUsageStartTime { get; set; }

        public DateTime TimeBasedUsageEndTime { get; set; }

        public TimeBasedUsageSettings ToTimeBasedUsageSettings()
        {
            return new TimeBasedUsageSettings
            {
                TimeBasedUsageDays = TimeBasedUsageDays,
                TimeBasedUsageHours = TimeBasedUsageHours,
                TimeBasedUsageStartTime = TimeBasedUsageStartTime,
                TimeBasedUsageEndTime = TimeBasedUsageEndTime,
            };
        }
    }

    [Serializable]
    public class RDPConnection
    {
        /// <summary>
        /// The entry these settings belong to: its user name and domain are the session's.
        /// </summary>
        [XmlIgnore]
        public Connection Owner { get; set; }

        [XmlIgnore]
        public string UserName
        {
            get { return Owner?.HostUserName; }
            set { Owner.HostUserName = value; }
        }

        [XmlIgnore]
        public string Domain
        {
            get { return Owner?.HostDomain; }
            set { Owner.HostDomain = value; }
        }

        /// <summary>
        /// DOMAIN\user, or the user alone without a domain.
        /// </summary>
        [XmlIgnore]
        public string UserNameFull => string.IsNullOrEmpty(Domain) ? UserName : Domain + "\\" + UserName;

        [DefaultValue(RDPType.Normal)]
        public RDPType RDPType { get; set; }

        [DefaultValue(true)]
        public bool Compression { get; set; } = true;

        [DefaultValue(true)]
        public bool NetworkAutoDetect { get; set; } = true;

        [DefaultValue(true)]
        public bool BandWidthAutoDetect { get; set; } = true;

        [DefaultValue(DefaultBoolean.Default)]
        public DefaultBoolean EnableCredSSPSupport { get; set; }

        public bool NetworkLevelAuthentication { get; set; }

        public bool BarPinned { get; set; }

        [DefaultValue(RDPScreenSizingMode.Default)]
        public RDPScreenSizingMode ScreenSizingMode { get; set; }

        public int CustomWidth { get; set; }

        public int CustomHeight { get; set; }

        public bool MultiMonitors { get; set; }

        public bool RedirectDirectX { get; set; }

        public bool AudioCaptureRedirectionMode { get; set; }

        [DefaultValue(RDPVideoPlaybackMode.HighQuality)]
        public RDPVideoPlaybackMode VideoPlaybackMode { get; set; }

        [DefaultValue(RDPNetworkConnectionType.Default)]
        public RDPNetworkConnectionType ConnectionType { get; set; }

        /// <summary>
        /// The drives a session redirects; empty (or "True" first) means all.
        /// </summary>
        public string[] RedirectedDrives { get; set; }

        public bool PromptCredentialOnce { get; set; }

        [DefaultValue(RDPGatewayCredentialsSource.UserPass)]
        public RDPGatewayCredentialsSource GatewayCredentialsSource { get; set; }

        public string GatewayAccessToken { get; set; }

        public string GatewayCredentialConnectionID { get; set; }

        public bool RemoteApp { get; set; }

        public string RemoteApplicationProgram { get; set; }

        public string RemoteApplicationCmdLine { get; set; }

        public string LoadBalanceInfo { get; set; }

        public string WorkspaceId { get; set; }

        public string AlternateFullAddress { get; set; }

        public bool UseRedirectionServerName { get; set; }

        public string AzureRoleName { get; set; }

        public int AzureInstanceID { get; set; }

        public string GatewayHostname { get; set; }

        [DefaultValue(RDPGatewayProfileUsageMethod.Default)]
        public RDPGatewayProfileUsageMethod GatewayProfileUsageMethod { get; set; }

        [DefaultValue(RDPGatewayUsageMethod.Never)]
        public RDPGatewayUsageMethod GatewayUsageMethod { get; set; }

        [DefaultValue(false)]
        public bool PingForGateway { get; set; }
    }

    [Serializable]
    public class GroupConnection
    {
        [DefaultValue(GroupConnectionType.Folder)]
        public GroupConnectionType GroupType { get; set; }

        [DefaultValue(false)]
        public bool IsVirtual { get; set; }
    }

    [Serializable]
    public partial class CredentialsConnection
    {
        [DefaultValue(CredentialResolverConnectionType.Default)]
        public CredentialResolverConnectionType CredentialType { get; set; }

        /// <summary>
        /// The database connection string of a SQL server credential, folder or macro entry.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// A connection string an imported file gives in clear text.
        /// </summary>
        public string ClearTextConnectionString { get; set; }

        [DefaultValue(ConnectionStringDataProviderType.SqlClient)]
        public ConnectionStringDataProviderType DataProviderType { get; set; }

        [DefaultValue(PrivateKeyType.None)]
        public PrivateKeyType PrivateKeyType { get; set; }

        public string PrivateKeyFileName { get; set; }

        public string PrivateKeyData { get; set; }

        public string PrivateKeyPassPhrase { get; set; }

        public bool PrivateKeyPromptForPassPhrase { get; set; }

        public bool PrivateKeyAutomaticallyLoadToKeyAgent { get; set; }

        public string PrivateKeyOverrideUsername { get; set; }

        public string PrivateKeyOverridePassword { get; set; }
    }

    public enum DocumentDataMode { Embedded, Link }

    [Serializable]
    public class DocumentConnection
    {
        [DefaultValue(DocumentConnectionType.Document)]
        public DocumentConnectionType DocumentType { get; set; }

        public string Filename { get; set; }

        [DefaultValue(DocumentDataMode.Embedded)]
        public DocumentDataMode DocumentDataMode { get; set; }
    }

    /// <summary>
    /// A named value of a data entry (an alarm or a custom field).
    /// </summary>
    [Serializable]
    public class DataEntryValue
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    /// <summary>
    /// One kind held by a data entry; older entries keep their values in SafeData as
    /// "name=value" lines.
    /// </summary>
    [Serializable]
    public class DataEntryConnectionTypeInfo
    {
        public DataEntryConnectionType DataEntryConnectionType { get; set; }

        public string SubConnectionType { get; set; }

        public string SafeData { get; set; }

        internal DataEntryValue[] ParseSafeData()
        {
            return (SafeData ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split(new[] { '=' }, 2))
                .Select(parts => new DataEntryValue { Name = parts[0], Value = parts.Length > 1 ? parts[1] : string.Empty })
                .ToArray();
        }
    }

    [Serializable]
    public class DataEntryConnection
    {
        public List<DataEntryConnectionTypeInfo> ConnectionTypes { get; set; } = new List<DataEntryConnectionTypeInfo>();

        public DataEntryValue[] Alarms { get; set; }

        public DataEntryValue[] Others { get; set; }

        public string SecureNoteRtf { get; set; }

        /// <summary>
        /// A secure note an imported file gives in clear text; the import stores it as RTF.
        /// </summary>
        public string ClearTextSecureNote { get; set; }

        public string Url { get; set; }

        public string CredentialConnectionID { get; set; }

        [DefaultValue(SecureNoteType.Text)]
        public SecureNoteType SecureNoteType { get; set; }

        [DefaultValue(DataEntryWalletType.Wallet)]
        public DataEntryWalletType WalletType { get; set; }

        public string WebOTPKey { get; set; }

        public string WebOTPAccount { get; set; }

        [DefaultValue(30)]
        public int WebOTPTimeStep { get; set; } = 30;

        [DefaultValue(OTPCodeSize.Code6Digits)]
        public OTPCodeSize WebOTPCodeSize { get; set; } = OTPCodeSize.Code6Digits;

        [DefaultValue(OTPHashAlgorithm.Sha1)]
        public OTPHashAlgorithm WebOTPHashAlgorithm { get; set; }

        public string WebOTPApplication { get; set; }

        public string WebOTPCredentialId { get; set; }

        public string WebOTPPrivateVaultSearchString { get; set; }

        public bool HasType(DataEntryConnectionType type)
        {
            return Find(type) != null;
        }

        public DataEntryConnectionTypeInfo Find(DataEntryConnectionType type)
        {
            return ConnectionTypes.FirstOrDefault(t => t.DataEntryConnectionType == type);
        }

        public DataEntryValue[] GetDataEntryAlarmValues()
        {
            return Find(DataEntryConnectionType.Alarm)?.ParseSafeData() ?? new DataEntryValue[0];
        }

        public DataEntryValue[] GetDataEntryOtherValues()
        {
            return Find(DataEntryConnectionType.Custom)?.ParseSafeData() ?? new DataEntryValue[0];
        }
    }

    /// <summary>
    /// Settings an add-on keeps for an entry, as its own XML.
    /// </summary>
    [Serializable]
    public class AddOnConnection
    {
        public string Properties { get; set; }
    }

    [Serializable]
    public class AzureStorageConnection
    {
        public string AccountName { get; set; }

        public string AccountSharedKey { get; set; }

        public string Container { get; set; }

        public bool ForceNodeRefresh { get; set; }

        public string LocalPath { get; set; }

        public bool ShowFilesInTreeView { get; set; }

        public bool ShowLocalFiles { get; set; }

        public bool UseDevelopmentStorage { get; set; }

        public bool UseSSL { get; set; }

        public bool UseXLargeImageForRoot { get; set; }
    }

    [Serializable]
    public class VMRCConnection
    {
        public bool AuthPassthrough { get; set; }

        public string Domain { get; set; }

        public bool Fullsreen { get; set; }

        public string Hostname { get; set; }

        public string Password { get; set; }

        public bool PromptForVMName { get; set; }

        public string UserName { get; set; }

        public bool UseVMPlayer { get; set; }

        public string VMid { get; set; }

        public string VMName { get; set; }

        public string VMPathAndFile { get; set; }

        public bool EvteToConsole { get; set; }
    }

    [Serializable]
    public partial class WebConnection
    {
        public string OTPKey { get; set; }

        public string OTPAccount { get; set; }

        [DefaultValue(30)]
        public int OTPTimeStep { get; set; } = 30;

        [DefaultValue(OTPCodeSize.Code6Digits)]
        public OTPCodeSize OTPCodeSize { get; set; } = OTPCodeSize.Code6Digits;

        [DefaultValue(OTPHashAlgorithm.Sha1)]
        public OTPHashAlgorithm OTPHashAlgorithm { get; set; }

        public string OTPApplication { get; set; }

        public string OTPCredentialId { get; set; }

        public string OTPPrivateVaultSearchString { get; set; }

        public string Services { get; set; }
    }

    [Serializable]
    public class FileExplorerConnection
    {
        public bool CloseSessionIfCannotNavigate { get; set; }

        public string Domain { get; set; }

        public string Folder { get; set; }

        public bool HideNavigationPane { get; set; }

        public string Host { get; set; }

        public string Password { get; set; }

        public bool RunAsAdmin { get; set; }

        public bool ShowHiddenFiles { get; set; }

        public bool UseRemote { get; set; }

        public string UserName { get; set; }

        public int ViewStyle { get; set; }
    }

    /// <summary>
    /// Where an entry takes its one-time code from.
    /// </summary>
    [Serializable]
    public class OTPConnection
    {
        [DefaultValue(CredentialSourceMode.USE_EMBEDDED_DATA)]
        public CredentialSourceMode SourceMode { get; set; } = CredentialSourceMode.USE_EMBEDDED_DATA;

        public string ConnectionID { get; set; }

        [DefaultValue(OTPCombineMode.None)]
        public OTPCombineMode CombineMode { get; set; }

        public string PrivateVaultSearchString { get; set; }

        public string Key { get; set; }

        [DefaultValue(30)]
        public int TimeStep { get; set; } = 30;

        [DefaultValue(OTPHashAlgorithm.Sha1)]
        public OTPHashAlgorithm HashAlgorithm { get; set; }

        [DefaultValue(OTPCodeSize.Code6Digits)]
        public OTPCodeSize CodeSize { get; set; } = OTPCodeSize.Code6Digits;

        public string QRCodeAccountName { get; set; }

        public string QRCodeApplicationName { get; set; }
    }

    /// <summary>
    /// How an entry is copied for another listing (one per folder).
    /// </summary>
    [Serializable]
    public class ConnectionCopyParameters
    {
        public bool ResetGroupName { get; set; }
    }
}
