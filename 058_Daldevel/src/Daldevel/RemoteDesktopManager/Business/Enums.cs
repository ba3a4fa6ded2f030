namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ConnectionType
    {
        Undefined = 0,
        RDPConfigured = 1,
        Group = 2,
        VNC = 3,
        Putty = 4,
        SSHShell = 5,
        SSHSFTP = 6,
        WebBrowser = 7,
        Web = 8,
        Credential = 9,
        CredentialEntryDependant = 10,
        DataEntry = 11,
        Document = 12,
        Contact = 13,
        VPN = 14,
        Synchronizer = 15,
        Macro = 16,
        SessionTool = 17,
        Tel = 18,
        SecureNote = 19,
        ActiveDirectory = 20,
        VirtualGroup = 21,
        RootDevice = 22,
        Legacy = 23,
        AddOn = 24,
        IntegratedSessionAddOn = 25,
        WindowsExplorer = 26,
        AzureStorageExplorer = 27,
        VMRC = 28,
        PasswordPublicLink = 29,
        Shortcut = 30,
        SSHTunnel = 31,
        SSHPortForward = 32,
        TelnetShell = 33,
        RemoteCommand = 34,
        PrivateCredential = 35,
        PleaseWait = 36,
        ExternalRdp = 37,
        ExternalVnc = 38,
        ITerm = 39,
        MacTerminal = 40,
        MacIterm = 41,
        MacKeepass = 42,
        MacTerminus = 43,
        RebexTermBlackMac = 44,
        RebexTermWhiteMac = 45,
        RebexTermVGA = 46,
    }

    public enum GroupConnectionType { Folder, Company, Customer, Device, Domain, Server, Site, SqlServer, Workstation, Identity }

    public enum DocumentConnectionType { Document, Certificate, Image, Pdf }

    public enum CredentialResolverConnectionType { Default, CredentialSqlServer, MyPersonalCredentials, Windows_PrivateKey, ConnectionString, PrivateSenssionCloud, Database = Default }

    public enum ConnectionStateType { None = 0, Opened = 1, Running = 2, Closed = 3, CheckOut = 4, LockEdit = 5 }

    public enum SearchItemType { Invalid, ConnectionType, DateType, CreationDateType, Text, IntegrationText, PasswordOnly, HasAttachment, Name, Host }

    public enum SearchItemText { Any, AnyBegining, AnyPosition, AnyEnd, Contains, NotContains, Equal, NotEqual }

    public enum SearchField { Name, Group, Host, Username, Domain, Credentials }

    public enum ProfilerLevel { System, Cache, InnerConnectioncache, SqlCommand, Diag, Verbose, Custom_0 }

    public enum DebugLevel { None = 0, Low = 1, Information = 2, ConnectionService = 3, CredentialsRepositoryOCP = 4, IntelligentCache = 5, Verbose = 6, Error = Low }

    public enum DataSourceType { XML, SQLite, SQLServer, MySQLDatabase, MariaDB, RDMO, RDMS, RDP, Dps, Web, WebDav, Ftp, SFTP, S3, GoogleDrive, DropBox, DaldevelOnlineDrive }

    public enum DataSourceCategory { Local, Database, RemoteDesktopManager, Cloud, Web }

    public enum DataSourceCategoryDetail { Local, FullDatabaseSupport, RemoteDesktopManagerCloud, RemoteDesktopManagerServer, Web }

    public enum DataSourceUsage { General, Production, Personal }

    public enum DataSourceLocation { Private, Shared }

    public enum ServerType { SQLite, SQLServer, MySQL, MariaDB, Web }

    public enum UserRoamingSettingType { Favorites = 1, ConnectionOverrides = 2, Layout = 3, Filters = 4 }

    public enum SerializationMode { None, Normal, Xml }

    public enum IntelligentCacheAction { None, Update, Delete }

    public enum SessionCachingType { None, ServerSession, Offline }

    public enum OpenConnectionMode { Default, Normal, Embedded, External, JumpTo, Jump, BypassTunnel, RdmJump, Forced, Console, AdminMode, RestrictedAdminMode, RemoteCredentialGuard }

    public enum JumpType { None, Tunnel, ConnectionId }

    public enum VPNApplication { None, OpenVPN, FortiClient, Teams, RDMForceExistingRDPSession }

    public enum ConnectionLogMessage { ConnectionOpened, ConnectionClosed, VPNOpened, VPNClosed, VpnOpened, VpnClosed, MacroScriptToolExecution, ScriptExecution, AdministrationAudit, ServerLog }

    public enum SaveConnectionLogResult { None, NewConnection, ConnectionInfo, Password, Both }

    public enum ConnectionLogCloseMode { DoNotTrack, Track, Embedded, External }

    public enum LogConnectionClosedMode { Unknown, UserClose, OutOfProcessClose, ApplicationClose }

    public enum OfflineAction { None, New, Updated, Removed }

    public enum DataSourceSettingsSections { General, Security, Offline, Logs, Policies }

    public enum PingOnlineMethod { Default, None, Port, Ping }

    public enum PingConnectionMethod { Async, Icmp, IcmpTcp, IcmpUdp, Tcp }

    public enum AlternateHostMode { None, Failover, FailoverUdp, Dialog }

    public enum DomainOverrideType { None, Host, MetaInformation, HostCredential }

    public enum ConnectionUserNameFormat { None, DomainUser, UserAtDomain, UserOnly }

    public enum CredentialRepositoryDestination { UseOverrideCredential, UseCredential, Kernel, Terminal }

    public enum CredentialResolveMode { Default, UseDynamicConnectionPlaceHolder, Update, Background }

    public enum OverrideMode { ConnectionList, OpenConnection }

    public enum ConnectionDisplayMode { External, Embedded, EmbeddedInDocument, Window, Undocked }

    public enum CredentialSourceMode { NONE, USE_EMBEDDED_DATA, CONNECTION_CREDENTIAL, CONNECTION_CREDENTIAL_PRIVATE, USE_PRIVATE_VAULT, USE_GENERATOR, PROMPT_ON_CONNECT, PROMPT_PASSWORD, SYSTEM_CREDENTIALS, None = NONE, Specific = USE_EMBEDDED_DATA, InheritedCredential = CONNECTION_CREDENTIAL, MyPersonalCredentials = CONNECTION_CREDENTIAL_PRIVATE, PrivateVaultCredentials = USE_PRIVATE_VAULT, Ask = PROMPT_ON_CONNECT, AskPassword = PROMPT_PASSWORD, MySystemCredentials = SYSTEM_CREDENTIALS }

    public enum OTPCombineMode { None, PasteOTPOnCurrentPassword, PasteOTPBeforeCurrentPassword }

    public enum OTPHashAlgorithm { Sha1, Sha256, Sha512 }

    public enum OTPCodeSize { Code6Digits = 6, Code8Digits = 8, Six = Code6Digits, Eight = Code8Digits }

    public enum DataEntryWalletType { Wallet, PassportNumber, SocialSecurity, CreditCard }

    public enum SecureNoteType { Text, Rtf, Html }

    public enum ConnectionStringDataSourceType { MicrosoftSQLServer, MicrosoftSQLServerFile, OracleDatabase, MicrosoftAccess, MicrosoftOdbc }

    public enum ConnectionStringDataProviderType { SqlClient, OleDb, Oracle, Odbc }

    public enum ConnectionStatusBehavior { None, Warning, Locked, Expired, Disabled }

    public enum RegistrationError { None, InvalidSerial, GlobalIsTrial, ExpiredTrial, Expired }

    public enum UserHasAccessMode { List, View, Edit, Add, Delete }

    public enum SqlServerLoginMode { Windows, Database }

    public enum CipherVersion { V1 = 1, V2 = 2, Latest = 2 }

    public enum OpenVPNTwoFactorAuthenticatorType { NoTwoFactorAuthenticator, ETS_PacketiX_OTP }

    public enum OpenVPNOTPSource { NoOTP, COPY_OTP_OF_THIS_CONNECTION_CREDENTIAL }

    public enum TimeBasedConnectionUsageDays { Inherit, None, AllDays, WeekDays, Custom }

    public enum TimeBasedConnectionUsageHours { Inherit, None, AllHours, Custom }

    public enum SaveResult { Error, Success, Saved, Updated, Deleted, AccessDenied, NotFound }

    public enum RDMOApplyLicenseResult { Success, Error, Error_Login, Error_InvalidLicense }

    public enum RDMOLoginResult { Error, Success, UserRegistered, InvalidCredentials, Locked, UserAlreadyLogged, Granted = Success }

    public enum RDMOSubscriptionType { None, Free, TrialExpired, Team, Professional, Enterprise }

    public enum RDMOConnectionMode { Cloud, AppToken }

    public enum VNCType { UltraVNC, RealVNC, TightVNC, AppleRemoteDesktop }

    public enum IntelAMTAuthMethodType { HTTPDigest, Kerberos }

    public enum IntelAMTWebSecurityType { None, TLS, Tls = TLS }

    public enum IntelAMTKVMRedirectionType { WindowsApp, VNC }


    public enum TelnetColors { Black, White, Red, Green, Blue, Yellow, Gray }

    public enum UIElementVisibility { Always, Never, Minimized }

    public enum ClipboardCopyMethod { Parameters, ParametersEscapeNewLine }

    public enum CredentialCopyOptionMode { UserName, Password, Both }

    public enum DateFilter { Today, Today7Days, Month, Year, All }

    public enum LocalLogRecordType { None, Error, Warning, Information }

    public enum PingConnectionMode { None, Ping, Port }

    public enum LogConnectionType { None, All, Sessions }

    public enum KeePassNameFilteringMode { Contains, ContainsSensitive, Equals }

    public enum OfflineSecurity { None, AES }


    public enum RDPVersion { Auto, v708 }

    public enum RDPLogOffMethod { None, OpenConnectionWithoutPassword }

    public enum RDPLogOffMacroType { None, Both }

    public enum VNCSelectDisplayMode { Default, KeepAspect }

    public enum AmazonRegionEndpoint { USEast1, USWest1, EUWest1 }

    public enum ItemTypeEnum { Connection, Group, Credential }

    public enum CertificateKeySize { KeySize1024, KeySize2048, KeySize4096 }

    public enum RDPClientSpec { Auto, RDP }

    public enum ApplicationIntegrationMode { RDPFile, Parameters }

    public enum RDPEngineMac { freeRDPMac, Native }

    public enum FreeRDPGatewayTransport { Auto, HTTP_RPC }

    public enum FreeRDPCodecLevel { Low, Medium, High }

    public enum GroupDashboardDisplayMode { Top8, All }

    public enum PowerShellExecutionMode { Restricted, RemoteSigned, Unrestricted }

    public enum PowerShellMode { InProcess, External }

    public enum RemoteEventLog { Application, System, Security }

    public enum RemoteEventType { Error, Warning, Information }

    public enum ScreenConnectVersion { V5, V6 }

    public enum AutoUpdateType { StableVersion, BetaVersion, DailyBuild, Beta = BetaVersion }

    public enum ConnectionConstructorType { Standard, Advanced }

    public enum VideoRecorderFrameSize { Source, Half }

    public enum VideoRecorderSource { Application, Screen }

    public enum PasswordManagerProFilterMode { Match, Contains }

    public enum CloseAllConnectionAction { CloseAllConnections, Prompt }

    public enum RemoteCommandMode { WebApi, PowerShell }

    public enum SSHEngine { Default, TabbySSH }

    public enum WaykLogLevel { Off, Error, Warn, Info, Debug }

    public enum SecretServerVersion { Default, V10 }
}

namespace Daldevel.RemoteDesktopManager
{
    /// <summary>
    /// Whether a data source is used from its offline copy, and how.
    /// </summary>
    public enum OfflineMode { Disabled, ReadOnly, ReadWrite, TryOffline, Force, ForceOffline }
}
