/*
 * Holds the application's settings as one serializable object, with a default assigned in the
 * constructor and attributes that steer XML serialization. XmlSerializer builds the object through
 * the parameterless constructor and then assigns only the members it finds in the input, so any
 * setting missing from saved data keeps the constructor's default. DefaultValue attributes let the
 * serializer skip a member whose value equals the attribute, so each attribute has to agree with
 * what the constructor assigns, or a skipped value would reload differently. Collection settings
 * live in private readonly lists, and array properties such as AddOnGlobalSettings copy their
 * contents in and out of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Security;
using System.Xml.Serialization;
using Daldevel.IdentityModel.Networking;
using Daldevel.Utils;
using System.Security.Cryptography;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    [XmlSerializerAssembly("Services.XmlSerializers")]
    public partial class Option : IOption
    {
        /// <summary>
        /// These plain fields have no initializer, so each holds the CLR default (zero, null or the
        /// first enum member) until the constructor or a setter assigns it.
        /// </summary>
        private int autoLockTimeOut;
        private ConnectionConstructorType connectionConstructorType;
        private string rdmoUrl;
        private SecretServerVersion secretServerVersion;
        /// <summary>
        /// The readonly modifier fixes only the list reference for the lifetime of the instance;
        /// the contents can still change. A setter replaces the contents in place, as
        /// AddOnGlobalSettings does, so any code holding the same list sees the new items.
        /// </summary>
        private readonly List<OptionGlobalAddOnSettings> addOnGlobalSettings = new List<OptionGlobalAddOnSettings>();
        private readonly List<string> connectionStatusReportSelectedStatusIDs = new List<string>();
        private readonly List<CustomInstallationPath> customInstallationPathList = new List<CustomInstallationPath>();
        /// <summary>
        /// The SortableBindingList fields follow the same rule as the readonly List fields: one
        /// collection per instance, created with the object and never swapped for another.
        /// </summary>
        private readonly SortableBindingList<ApplicationToolCustom> customToolList = new SortableBindingList<ApplicationToolCustom>();
        private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();
        private readonly List<string> deleteOnStartUp = new List<string>();
        private readonly List<string> excludedTypes = new List<string>();
        private readonly List<CustomInstallationPath> executableOverrideList = new List<CustomInstallationPath>();
        private readonly SortableBindingList<string> filters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logMessageFilters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logOnCloseCommentsFilters = new SortableBindingList<string>();
        private readonly SortableBindingList<string> logOnOpenCommentsFilters = new SortableBindingList<string>();
        private readonly List<string> lucidRefreshTokens = new List<string>();
        private readonly SortableBindingList<string> quickConnect = new SortableBindingList<string>();
        private readonly List<OptionReport> reports = new List<OptionReport>();
        private readonly List<LogFilter> savedLogFilterList = new List<LogFilter>();
        private readonly List<SearchItemParameters> savedSearchItemParameters = new List<SearchItemParameters>();
        private readonly List<OptionSessionTool> sessionTools = new List<OptionSessionTool>();
        private readonly List<ShortcutDefinition> shortcutDefinitions = new List<ShortcutDefinition>();
        private readonly SortableBindingList<Connection> templates = new SortableBindingList<Connection>();
        private readonly SortableBindingList<UserInfoTemplate> userTemplates = new SortableBindingList<UserInfoTemplate>();
        private readonly List<OptionVariable> variables = new List<OptionVariable>();
        /// <summary>
        /// Unlike the lists above, these three fields are not readonly, so their objects can be
        /// replaced outright and not only changed in place. Each one starts as a fresh empty
        /// instance rather than null.
        /// </summary>
        private DuplicateEntryReportConfiguration duplicateEntryReportConfiguration = new DuplicateEntryReportConfiguration();
        private List<PasswordConfiguration> passwordConfigurationTemplates = new List<PasswordConfiguration>();
        private PasswordConfiguration passwordGenerator = new PasswordConfiguration();

        /// <summary>
        /// The property initializer runs before the constructor body, and the constructor never
        /// reassigns this property. That leaves true as the starting value, which matches the
        /// DefaultValue attribute, so a true value is left out of XML and comes back as true.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowRepositoryImageInTreeView { get; set; } = true;

        /// <summary>
        /// These lists sit after a property, but field initializers still run in textual order
        /// before the constructor body. That means all three exist before any constructor code can
        /// touch them.
        /// </summary>
        private readonly List<ApplicationShortcut> applicationShortcuts = new List<ApplicationShortcut>();
        private readonly List<IgnoredKeyCombination> ignoredKeyCombinations = new List<IgnoredKeyCombination>();
        private readonly List<MappedShortcut> rdpMappedShortcuts = new List<MappedShortcut>();

        /// <summary>
        /// XmlIgnore keeps this array out of XML, and the property has only a getter, so callers
        /// cannot swap it. Every instance therefore gets the same three entries from this
        /// initializer. The first two entries use named key and modifier constants; the third
        /// passes raw numeric values to the other IgnoredKeyCombination constructor overload.
        /// </summary>
        [XmlIgnore] public IgnoredKeyCombination[] DefaultIgnoredKeyCombinations { get; } = new IgnoredKeyCombination[]
        {
            new IgnoredKeyCombination(Keys.vkTab, VirtualKeyModifiers.Control),
            new IgnoredKeyCombination(Keys.vkF4, VirtualKeyModifiers.Control),
            new IgnoredKeyCombination(50, 1048576u)
        };

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before it assigns any stored values,
        /// so every value set here acts as the fallback for a setting that was never saved. A saved
        /// value replaces it. When you change a default here, change the matching DefaultValue
        /// attribute too, otherwise a value the serializer skipped as "default" would load back as
        /// something else.
        /// </summary>
        public Option()
        {
            ForceRestoreWithDesktopShortcut = true;
            UILayoutOption = new OptionUILayout();
            IncludeDocumentsInFilter = true;
            IncludeContactsInFilter = true;
            IncludeCredentialsInFilter = true;
            IncludeSessionToolsInFilter = true;
            IncludeSessionsInFilter = true;
            IncludeShortcutsInFilter = true;
            IncludeVPNInFilter = true;
            IncludeDataEntryInFilter = true;
            IncludeSyncInFilter = true;

            IncludeExpiredEntryInReport = true;

            IncludeExpiredWarrantyInReport = true;

            IncludeExpiredSoftwareRenewalInReport = true;

            IncludeStatusMessageInReport = true;

            IncludeExpiredPassportInReport = true;

            IncludeExpiringEntryInReport = true;

            IncludeExpiringWarrantyInReport = true;

            IncludeExpiringSoftwareRenewalInReport = true;

            IncludeExpiringPassportInReport = true;
            // This count is set to 3 here. Whatever reads it gets 3 until a saved value overrides
            // it.
            IsOnlineVPNPacketCount = 3;
            AppActivateAutoFocus = true;
            AutoFocusDashboard = true;
            AutoFocusTabOnItemSelect = true;
            AutoFocusItemOnTabSelect = true;
            ForceFullReconnectWithRDPGateway = true;
            ClipboardSecureCopyDelay = 100;
            ClipboardCopy = ClipboardCopyMethod.ParametersEscapeNewLine;
            CredentialCopyOption = CredentialCopyOptionMode.Both;
            DefaultConnectionTabVisibility = DefaultBoolean.True;
            LocalLogDateFilter = DateFilter.Today7Days;
            LocalLogDateUsed = true;
            // Text settings start as string.Empty rather than null. Where a property carries
            // DefaultValue(""), as ApplicationLogPath does below, an empty value matches its
            // default and the serializer leaves it out.
            LocalLogVersion = string.Empty;
            LocalLogMessage = string.Empty;
            LocalLogRecord = LocalLogRecordType.Error;
            LogGlobalDateFilter = DateFilter.Today7Days;
            ReOpenLastDatasource = true;
            UseDefaultRegistration = true;
            FindRDPGatewayInWindowsVault = true;
            ServerRemoteManagementWebBrowserEmbedded = true;
            CurrentLanguage = "";
            // A null password here agrees with DefaultValue(null) on ApplicationPassword. That
            // property is XmlIgnore, so XML loading never fills it, and it stays null unless code
            // assigns it after construction.
            ApplicationPassword = null;
            ApplicationPasswordEncrypt = false;
            EncryptionInfo = string.Empty;
            ApplicationLogPath = string.Empty;
            AutoUpdateSuffix = string.Empty;
            CustomSettings = string.Empty;
            DefaultScreenShotFolder = string.Empty;
            DefaultSaveAsDocumentPath = string.Empty;
            DownloadRecordingPath = string.Empty;
            DefaultImagePath = string.Empty;
            DefaultTemplatePath = string.Empty;
            LastOpenedPlayList = string.Empty;
            RDMOUserName = string.Empty;
            SelectedNewEntryItem = string.Empty;
            CheckForUpdateVersionToSkip = string.Empty;
            AutoRefreshStateInterval = 60;
            LoadCredentialsInSessions = true;
            LoadSessionToolInSessions = true;
            UseConnectionLoaderManager = true;
            ProfilerLevel = 1;
            ProfilerShowByThread = true;
            TodoFilterOption = new TodoFilterOption();
            CheckForUpdateAtStartup = true;
            PingConnectionMode = PingConnectionMode.Ping;
            RDClientAdditionalParameters = string.Empty;
            RDClientInstallationPath = string.Empty;
            ErrorName = string.Empty;
            ErrorCompany = string.Empty;
            ErrorEmail = string.Empty;
            UseTempFolder = true;
            ConfirmExit = true;
            ShowSplashscreen = true;
            ShowFavoriteInConnectionList = true;
            LogConnection = LogConnectionType.All;
            PingTimeout = 100;
            PingContinuousWaitTime = 500;
            PingConnectionMethod = PingConnectionMethod.Async;
            PortGeneratorBoundaries = true;
            // The port generator range starts at 1024 and ends at 65535, the largest value a TCP
            // or UDP port number can hold. PortGeneratorBoundaries is set to true alongside it.
            PortGeneratorFromValue = 1024;
            PortGeneratorToValue = 65535;
            ShowSubTemplateInAddEntry = true;
            BatchOpenWaitInterval = 1;
            // All of these maximum item counts start at the same value, 10. Each is a separate
            // property, so changing one leaves the others as they are.
            FilterMaxItem = 10;
            MRUMaxItem = 10;
            MRUPasswordPatternMaxItem = 10;
            QuickConnectMaxItem = 10;
            LogMessageFilterMaxItem = 10;
            LogOnOpenCommentsFilterMaxItem = 10;
            LogOnCloseCommentsFilterMaxItem = 10;
            QuickConnectPrefix = "prefix-";
            ScreenshotJpegQuality = 94;
            OpenedConnectionAutoRefreshInterval = 10000;
            RefreshBeforeEdit = true;
            UpdateRepositoryUri = "https://updates.daldevel.net/RemoteDesktopManager/10.0.x/";
            DefaultMD5Hash = string.Empty;
            EnsureKeePassPresent = true;
            EnsurePasswordVaultManagerPresent = true;
            RDMOUrl = @"https://cloud.daldevel.net/rdm/";
            KeePassDelay = 60;
            KeePassNameFilteringMode = KeePassNameFilteringMode.ContainsSensitive;
            KeePassNameFilteringCaseSensitive = DefaultBoolean.False;
            TreeViewFullRowSelect = true;
            CommandLineCodePage = 850;
            KeepOpenedOnDisconnectPingWait = 2000;
            OfflineSafePassword = string.Empty;
            OfflineSecurity = OfflineSecurity.AES;
            PlayListConfirmationAtStartup = true;
            EmbeddedSplitterDistance = 310;
            TrayiconIncludeDataSources = true;
            TrayiconIncludeVaults = true;
            TrayiconIncludeFilter = true;
            TrayiconIncludeMaximize = true;
            TrayiconIncludeMRU = true;
            TrayiconIncludeOpenedSessions = true;
            TrayiconIncludePlayList = true;
            TrayiconIncludeRestore = true;
            TrayiconIncludeSessions = true;
            TrayiconIncludeQuickConnect = true;
            TrayiconIncludeExternalTools = true;
            GrabInput = true;
            QuickConnectSorted = true;
            QuickConnectType = "RDP";
            AutoCloseTabOnDisconnect = true;
            UseRDPGenericCredential = true;
            UseRDPGatewayGenericCredential = true;
            ResetNavigationPaneLayout = true;
            ResetFilterSettings = true;
            ResetQuickAccessToolBarLayout = true;
            ResetWindowsLayout = true;
            ResetTreeColumns = true;
            ResetFormsPlacement = true;
            ShowHeaderSectionPane = true;
            ShowFooterSectionPane = true;
            ShowSessionSectionPane = true;
            ShowTabbedSectionPane = true;
            ShowTabbedGroupSectionPane = true;
            ShowTabbedGroupSectionBar = true;
            ShowImageInTabPage = true;
            ShowDashboardSectionPane = true;
            ShowTopSectionPane = true;
            ShowStatusBar = true;
            FavoriteShowSubConnections = true;
            BroadcastCopyMessage = true;
            // The backing field autoLockTimeOut is declared above without an initializer. This
            // constructor assignment gives the timeout a starting value of 5.
            AutoLockTimeOut = 5;
            UseSQLConnection = true;
            ShowTabTitleInApplicationBar = true;
            ApplicationNameOverride = string.Empty;

            EmbeddedDelay = 1200;

            UseBoldFontInTreeView = true;
            CheckOpenedConnectionOnClose = true;
            CheckCheckedOutConnectionOnClose = true;
            RDPScreenSizingMode = RDPScreenSizingMode.Custom;
            RDPVersion = RDPVersion.v708;
            RDPLogOffMethod = RDPLogOffMethod.OpenConnectionWithoutPassword;
            RDPLogOffMacroType = RDPLogOffMacroType.Both;
            RDPKeyboardLayout = string.Empty;
            UseSmartReconnectAction = true;
            VPNExistingSessionWaitTime = 5;
            DetailsRefreshDelay = 300;
            DefaultProxy = new ProxySettings();
            VirtualMachineThumbnailHeight = 240;
            VirtualMachineThumbnailWidth = 320;
            DefaultMailToSubject = string.Empty;
            DefaultMailToBody = string.Empty;
            DefaultPlayList = string.Empty;
            TaskbarVisibility = UIElementVisibility.Always;
            TrayiconVisibility = UIElementVisibility.Always;
            // DateTime.Today is read once, while the object is being built, and holds the local
            // date with a time of midnight. For example, an object built on any afternoon gets
            // that day at 00:00. A stored value assigned after construction, such as one from a
            // deserializer, replaces it.
            CreationDate = DateTime.Today;
            MultiOpenConnectionWarning = true;
            MultiOpenConnectionWarningCount = 1;
            TeamViewerManagerDatabaseInfo = string.Empty;
            TeamViewerIsIDAutoFormated = true;
            LoadSubConnectionInTreeView = true;
            ClearRDPPasswordOnDisconnect = true;
            GoogleAuthenticatorAccountNameOverride = string.Empty;
            RoboFormDevideId = string.Empty;
            AMTKVMDisplayMode = ConnectionDisplayMode.External;
            AMTKVMVNCType = VNCType.UltraVNC;
            AMTKVMRedirectionType = IntelAMTKVMRedirectionType.WindowsApp;
            DefaultVNCSelectDisplayMode = VNCSelectDisplayMode.KeepAspect;
            UseDirectXRenderingInVNC = true;
            AMTDisplayMode = ConnectionDisplayMode.External;
            AMTWebSecurityType = IntelAMTWebSecurityType.TLS;
            AMTWebAuthMethodType = IntelAMTAuthMethodType.HTTPDigest;
            ShareUsageData = true;
            DefaultAWSConsoleRegion = AmazonRegionEndpoint.USEast1;
            TrueKeyDeviceToken = string.Empty;
            TrueKeyDeviceID = string.Empty;
            SynchronizerAutomaticRefreshTimer = 10;
            CheckForServerAvailabilityRefreshTimer = 10;
            SynchronizerEnableExecution = true;
            HttpBrowserLinkerRDMPort = 19443;
            HttpBrowserLinkerPVMPort = 19444;
            ConfirmOnDragAndDropMove = true;
            WakeOnLanPort = 7;
            WakeOnLanAutoCloseMessageSeconds = 10;
            WakeOnLanAutoCloseMessage = true;
            PortScanTimeout = 5;
            IntelAMTKVMRedirectionType = IntelAMTKVMRedirectionType.WindowsApp;
            OpenSessionShortcutSilent = true;
            StandardRegistrationEmail = string.Empty;
            StandardRegistrationTag = string.Empty;
            StandardRegistrationDate = string.Empty;
            FilterInterval = 300;
            ClearClipboardDelay = 10;
            RibbonExpanded = true;
            DefaultOpenEmbedded = true;
            ShowCredentialInTrayIcon = true;
            SelectedNewEntryNode = ItemTypeEnum.Connection;
            DefaultDataEntryDisplayMode = ConnectionDisplayMode.EmbeddedInDocument;
            DataSourceLocation = DataSourceLocation.Private;
            TreeViewItemHeight = 20;
            UseConnectionColorInTabText = true;
            ShowWelcomePage = true;
            ShowDataSourceNameInTreeView = true;
            LogGlobalDateUsed = true;
            LogGlobalGroupName = string.Empty;
            LogGlobalMachineName = string.Empty;
            LogGlobalMessage = string.Empty;
            LogGlobalOnOpenComments = string.Empty;
            LogGlobalOnCloseComments = string.Empty;
            LogGlobalUserName = string.Empty;
            ShowFilterDialogOnDoubleClick = true;
            IncludeKeywordInFilter = true;
            ClearFilterWhenOpeningPrivateVault = true;
            KeepSelectionOnClearFilter = true;
            LogMeInProcessTime = 400;
            DefaultCertificateCommonName = "RDM";
            DefaultCertificateKeySize = CertificateKeySize.KeySize2048;
            TodoRefreshDelay = 2;
            AllowEmptyRDPPassword = true;

            DefaultRDPClientSpec = RDPClientSpec.Auto;
            RDPDisplayMode = ConnectionDisplayMode.EmbeddedInDocument;
            RDPDisplayMonitor = DisplayMonitor.SpanAllDisplays;
            RDPApplicationIntegrationMode = ApplicationIntegrationMode.RDPFile;
            RDPLoadAddOnsMode = DefaultBoolean.False;
            RDPReconnectOnWorkAreaMonitorChange = true;
            EngineMac = RDPEngineMac.freeRDPMac;
            FreeRDPGatewayTransport = FreeRDPGatewayTransport.HTTP_RPC;
            FreeRDPCodecLevel = FreeRDPCodecLevel.High;
            RDPSendInputAsUnicode = DefaultBoolean.False;
            // Width and height start at 0, even though the sizing mode is set to Custom above.
            // Code that reads these two values sees zero until something assigns them.
            RDPCustomWidth = 0;
            RDPCustomHeight = 0;
            NotificationExpiringDays = 30;
            NotificationExpiringPassportDays = 30;
            NotificationExpiringWarrantyDays = 30;
            NotificationExpiringSoftwareRenewalDays = 30;
            NotificationTodoDueDays = 7;
            WebBrowserUseLegacyClick = DefaultBoolean.False;
            EnablePluginsInEmbeddedChrome = true;
            GroupDashboardDisplayMode = GroupDashboardDisplayMode.Top8;
            GroupDashboardDisplayMax = 250;
            PowerShellBufferSizeRows = 4000;
            PowerShellBufferSizeCols = 192;
            PowerShellWindowSizeRows = 84;
            PowerShellWindowSizeCols = 192;
            PowerShellExecutionMode = PowerShellExecutionMode.RemoteSigned;
            PowerShellMode = PowerShellMode.InProcess;
            TerminalColorBackground = TelnetColors.Black;
            TerminalColorForeground = TelnetColors.White;
            TerminalColorBold = TelnetColors.White;
            TerminalColorSingleUnderline = TelnetColors.White;
            TerminalColorDoubleUnderline = TelnetColors.White;
            // The custom terminal colours are plain text, each holding three comma-separated
            // numbers. They are not parsed here, only stored.
            TerminalColorCustomBackground = "32,32,32";
            TerminalColorCustomForeground = "192,192,192";
            TerminalColorCustomBold = "192,192,192";
            TerminalColorCustomSingleUnderline = "192,192,192";
            TerminalColorCustomDoubleUnderline = "192,192,192";
            TerminalFont = string.Empty;
            TerminalFontSize = 12;
            TerminalEncoding = "UTF-8";
            UsePuttyActiveX = true;
            AgentConnectionTimeOut = 15;
            DuplicateEntrySuffix = " Copy";
            WakeOnLANBroadcastIPAddress = string.Empty;

            NavBarDefaultOpenConnectionMode = OpenConnectionMode.Default;
            CapitalizeRibbonTitles = true;
            RemoteEventLog = RemoteEventLog.Application;
            RemoteEventType = RemoteEventType.Error;
            RemoteEventDateFilter = DateFilter.Year;
            ScreenConnectVersion = ScreenConnectVersion.V6;
            CheckForUpdateType = AutoUpdateType.StableVersion;
            // This call runs partway through the defaults. It sees only the values assigned above
            // it, and any property it sets can be overwritten by a later assignment in this
            // constructor.
            DefaultLucidLinkPath();
            LoginAttemptDateFilter = DateFilter.Year;
            ConnectionConstructorType = ConnectionConstructorType.Standard;
            Terminal = new TerminalOption();
            Inventory = new InventoryOption();
            VideoRecorderFrameSize = VideoRecorderFrameSize.Source;
            VideoRecorderFrameRate = 5;
            VideoRecorderShowCursor = true;
            VideoRecorderOpenFileLocation = true;
            VideoRecorderSource = VideoRecorderSource.Application;
            ContextMenuIncludeFavorite = true;
            ContextMenuIncludePlayList = true;
            ContextMenuIncludeImportExport = true;
            ContextMenuIncludeTreeView = true;
            ContextMenuIncludeProperties = true;
            CopyOptionParameters = new ConnectionCopyParameters();
            PasswordManagerProFilterMode = PasswordManagerProFilterMode.Match;
            LastPassIsDesktopMode = true;
            PromptForCredentialsOnEmptyPrivateVaultSearchResult = true;
            CloseAllConnectionAction = CloseAllConnectionAction.CloseAllConnections;
            FavoriteListViewShowGroups = true;
            RemoteToolsMode = RemoteCommandMode.WebApi;
            RemoteToolsCustomProxyServerPort = 8999;
            ErrorIncludeDiagnostic = true;
            ForceLocalhostWithDynamicPort = DefaultBoolean.False;
            SSHEngine = SSHEngine.TabbySSH;
            // SetDefaultSSHTerminalColor runs right after SSHEngine is set, so it sees the
            // TabbySSH engine value. It runs before the Wayk and two-factor defaults that follow
            // it.
            SetDefaultSSHTerminalColor();
            WaykNowDefaultFriendlyName = string.Empty;
            WaykNowLogPath = string.Empty;
            WaykNowLogFilter = string.Empty;
            WaykNowLogLevel = WaykLogLevel.Warn;
            TwoFactorYubiKey = "";
            EncryptedTwoFactorYubiKey = "";
            TwoFactorGoogleAuthenticator = "";
            EncryptedTwoFactorGoogleAuthenticator = "";
            // The two-factor secrets, both plain and encrypted, start as empty text, and
            // NewTwoFactorUpgrade starts false. Assigning these in the constructor means the same
            // starting state applies to new and deserialized instances before any stored values
            // arrive.
            NewTwoFactorUpgrade = false;
            DisableUserGravatar = true;
        }

        /// <summary>
        /// No constructor assignment is needed here: the CLR default for bool is false, which
        /// already matches the DefaultValue attribute.
        /// </summary>
        [DefaultValue(false)]
        public bool AddAttachmentWithPrompt { get; set; }

        /// <summary>
        /// Exposes the add-on settings list as an array. For array-typed members, XmlSerializer
        /// builds the whole array and hands it to the setter, which is why the setter copies the
        /// array into the private list.
        /// </summary>
        public OptionGlobalAddOnSettings[] AddOnGlobalSettings
        {
            // ToArray returns a new array on every call. Editing that array does not change the
            // list; to change the settings, assign a new array back to the property.
            get { return addOnGlobalSettings.ToArray(); }
            set
            {
                // The list is cleared first, so an assignment replaces the contents rather than
                // appending. Assigning the same three items twice leaves three items, not six.
                addOnGlobalSettings.Clear();
                // Items are added only when the IsNullOrEmpty check rejects the value. Otherwise
                // the list stays cleared, so assigning such a value empties the settings.
                if (!value.IsNullOrEmpty())
                {
                    addOnGlobalSettings.AddRange(value);
                }
            }
        }

        [DefaultValue(false)]
        public bool AdvancedUIMode { get; set; }

        /// <summary>
        /// The attribute value of 15 matches the constructor's assignment of 15. A timeout of 15 is
        /// therefore left out of XML and reloads as 15 through the constructor.
        /// </summary>
        [DefaultValue(15)]
        public int AgentConnectionTimeOut { get; set; }

        [DefaultValue(true)]
        public bool AllowEmptyRDPPassword { get; set; }

        /// <summary>
        /// XmlAttribute makes this flag serialize as an attribute on the option element rather than
        /// as a child element. With DefaultValue(false), the attribute is written only when the
        /// flag is true.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public bool AllowMultiInstance { get; set; }

        [DefaultValue(false)]
        public bool AllowMultipleConnectionPerSession { get; set; }

        [DefaultValue(false)]
        public bool AllowNonUpgradedDataSource { get; set; }

        [DefaultValue(false)]
        public bool AllowSpecialOpenInDashboard { get; set; }

        [DefaultValue(false)]
        public bool AllowTreeViewcolumnSorting { get; set; }

        [DefaultValue(false)]
        public bool AlwaysOnTop { get; set; }

        [DefaultValue(false)]
        public bool AlwaysRestoreWhenOpeningExternal { get; set; }

        [DefaultValue(false)]
        public bool AlwaysShowGoOfflineButton { get; set; }

        /// <summary>
        /// Each AMT default attribute here repeats the value the constructor assigns. For example,
        /// External appears both here and in the constructor's AMTDisplayMode assignment.
        /// </summary>
        [DefaultValue(ConnectionDisplayMode.External)]
        public ConnectionDisplayMode AMTDisplayMode { get; set; }

        [DefaultValue(ConnectionDisplayMode.External)]
        public ConnectionDisplayMode AMTKVMDisplayMode { get; set; }

        [DefaultValue(IntelAMTKVMRedirectionType.WindowsApp)]
        public IntelAMTKVMRedirectionType AMTKVMRedirectionType { get; set; }

        [DefaultValue(VNCType.UltraVNC)]
        public VNCType AMTKVMVNCType { get; set; }

        [DefaultValue(IntelAMTAuthMethodType.HTTPDigest)]
        public IntelAMTAuthMethodType AMTWebAuthMethodType { get; set; }

        [DefaultValue(IntelAMTWebSecurityType.TLS)]
        public IntelAMTWebSecurityType AMTWebSecurityType { get; set; }

        [DefaultValue(true)]
        public bool AppActivateAutoFocus { get; set; }

        /// <summary>
        /// The constructor sets this path to string.Empty, which equals the attribute's "" default.
        /// An unset path is therefore not written to XML.
        /// </summary>
        [DefaultValue("")]
        public string ApplicationLogPath { get; set; }

        [DefaultValue("")]
        public string ApplicationNameOverride { get; set; }

        /// <summary>
        /// SecureString is excluded from XML by XmlIgnore, so the password never goes into the
        /// serialized settings. It exists only in memory, starting as null from the constructor.
        /// </summary>
        [DefaultValue(null)]
        [XmlIgnore]
        public SecureString ApplicationPassword { get; set; }
    }
}
