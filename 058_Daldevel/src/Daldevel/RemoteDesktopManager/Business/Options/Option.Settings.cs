using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The settings that the constructor in Options.cs sets, with the lists it keeps and the calls
    /// made on them.
    /// </summary>
    public partial class Option
    {
        [DefaultValue(true)]
        public bool ForceRestoreWithDesktopShortcut { get; set; }

        public OptionUILayout UILayoutOption { get; set; }

        [DefaultValue(true)]
        public bool IncludeDocumentsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeContactsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeCredentialsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionToolsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSessionsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeShortcutsInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeVPNInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeDataEntryInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeSyncInFilter { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredWarrantyInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeStatusMessageInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiredPassportInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringEntryInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringWarrantyInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringSoftwareRenewalInReport { get; set; }

        [DefaultValue(true)]
        public bool IncludeExpiringPassportInReport { get; set; }

        [DefaultValue(3)]
        public int IsOnlineVPNPacketCount { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusDashboard { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusTabOnItemSelect { get; set; }

        [DefaultValue(true)]
        public bool AutoFocusItemOnTabSelect { get; set; }

        [DefaultValue(true)]
        public bool ForceFullReconnectWithRDPGateway { get; set; }

        [DefaultValue(100)]
        public int ClipboardSecureCopyDelay { get; set; }

        [DefaultValue(ClipboardCopyMethod.ParametersEscapeNewLine)]
        public ClipboardCopyMethod ClipboardCopy { get; set; }

        [DefaultValue(CredentialCopyOptionMode.Both)]
        public CredentialCopyOptionMode CredentialCopyOption { get; set; }

        [DefaultValue(DefaultBoolean.True)]
        public DefaultBoolean DefaultConnectionTabVisibility { get; set; }

        [DefaultValue(DateFilter.Today7Days)]
        public DateFilter LocalLogDateFilter { get; set; }

        [DefaultValue(true)]
        public bool LocalLogDateUsed { get; set; }

        [DefaultValue("")]
        public string LocalLogVersion { get; set; }

        [DefaultValue("")]
        public string LocalLogMessage { get; set; }

        [DefaultValue(LocalLogRecordType.Error)]
        public LocalLogRecordType LocalLogRecord { get; set; }

        [DefaultValue(DateFilter.Today7Days)]
        public DateFilter LogGlobalDateFilter { get; set; }

        [DefaultValue(true)]
        public bool ReOpenLastDatasource { get; set; }

        [DefaultValue(true)]
        public bool UseDefaultRegistration { get; set; }

        [DefaultValue(true)]
        public bool FindRDPGatewayInWindowsVault { get; set; }

        [DefaultValue(true)]
        public bool ServerRemoteManagementWebBrowserEmbedded { get; set; }

        [DefaultValue("")]
        public string CurrentLanguage { get; set; }

        [DefaultValue(false)]
        public bool ApplicationPasswordEncrypt { get; set; }

        [DefaultValue("")]
        public string EncryptionInfo { get; set; }

        [DefaultValue("")]
        public string AutoUpdateSuffix { get; set; }

        [DefaultValue("")]
        public string CustomSettings { get; set; }

        [DefaultValue("")]
        public string DefaultScreenShotFolder { get; set; }

        [DefaultValue("")]
        public string DefaultSaveAsDocumentPath { get; set; }

        [DefaultValue("")]
        public string DownloadRecordingPath { get; set; }

        [DefaultValue("")]
        public string DefaultImagePath { get; set; }

        [DefaultValue("")]
        public string DefaultTemplatePath { get; set; }

        [DefaultValue("")]
        public string LastOpenedPlayList { get; set; }

        [DefaultValue("")]
        public string RDMOUserName { get; set; }

        [DefaultValue("")]
        public string SelectedNewEntryItem { get; set; }

        [DefaultValue("")]
        public string CheckForUpdateVersionToSkip { get; set; }

        [DefaultValue(60)]
        public int AutoRefreshStateInterval { get; set; }

        [DefaultValue(true)]
        public bool LoadCredentialsInSessions { get; set; }

        [DefaultValue(true)]
        public bool LoadSessionToolInSessions { get; set; }

        [DefaultValue(true)]
        public bool UseConnectionLoaderManager { get; set; }

        [DefaultValue(1)]
        public int ProfilerLevel { get; set; }

        [DefaultValue(true)]
        public bool ProfilerShowByThread { get; set; }

        public TodoFilterOption TodoFilterOption { get; set; }

        [DefaultValue(true)]
        public bool CheckForUpdateAtStartup { get; set; }

        public bool CheckForUpdateIncludeBeta { get; set; }

        /// <summary>
        /// The next start looks for an update whatever the settings say.
        /// </summary>
        public bool ForceUpdate { get; set; }

        [DefaultValue(PingConnectionMode.Ping)]
        public PingConnectionMode PingConnectionMode { get; set; }

        [DefaultValue("")]
        public string RDClientAdditionalParameters { get; set; }

        [DefaultValue("")]
        public string RDClientInstallationPath { get; set; }

        [DefaultValue("")]
        public string ErrorName { get; set; }

        [DefaultValue("")]
        public string ErrorCompany { get; set; }

        [DefaultValue("")]
        public string ErrorEmail { get; set; }

        [DefaultValue(true)]
        public bool UseTempFolder { get; set; }

        [DefaultValue(true)]
        public bool ConfirmExit { get; set; }

        [DefaultValue(true)]
        public bool ShowSplashscreen { get; set; }

        [DefaultValue(true)]
        public bool ShowFavoriteInConnectionList { get; set; }

        [DefaultValue(LogConnectionType.All)]
        public LogConnectionType LogConnection { get; set; }

        [DefaultValue(100)]
        public int PingTimeout { get; set; }

        [DefaultValue(500)]
        public int PingContinuousWaitTime { get; set; }

        [DefaultValue(PingConnectionMethod.Async)]
        public PingConnectionMethod PingConnectionMethod { get; set; }

        [DefaultValue(true)]
        public bool PortGeneratorBoundaries { get; set; }

        [DefaultValue(1024)]
        public int PortGeneratorFromValue { get; set; }

        [DefaultValue(65535)]
        public int PortGeneratorToValue { get; set; }

        [DefaultValue(true)]
        public bool ShowSubTemplateInAddEntry { get; set; }

        [DefaultValue(1)]
        public int BatchOpenWaitInterval { get; set; }

        [DefaultValue(10)]
        public int FilterMaxItem { get; set; }

        [DefaultValue(10)]
        public int MRUMaxItem { get; set; }

        [DefaultValue(10)]
        public int MRUPasswordPatternMaxItem { get; set; }

        [DefaultValue(10)]
        public int QuickConnectMaxItem { get; set; }

        [DefaultValue(10)]
        public int LogMessageFilterMaxItem { get; set; }

        [DefaultValue(10)]
        public int LogOnOpenCommentsFilterMaxItem { get; set; }

        [DefaultValue(10)]
        public int LogOnCloseCommentsFilterMaxItem { get; set; }

        [DefaultValue("prefix-")]
        public string QuickConnectPrefix { get; set; }

        [DefaultValue(94)]
        public int ScreenshotJpegQuality { get; set; }

        [DefaultValue(10000)]
        public int OpenedConnectionAutoRefreshInterval { get; set; }

        [DefaultValue(true)]
        public bool RefreshBeforeEdit { get; set; }

        [DefaultValue("https://updates.daldevel.net/RemoteDesktopManager/10.0.x/")]
        public string UpdateRepositoryUri { get; set; }

        [DefaultValue("")]
        public string DefaultMD5Hash { get; set; }

        [DefaultValue(true)]
        public bool EnsureKeePassPresent { get; set; }

        [DefaultValue(true)]
        public bool EnsurePasswordVaultManagerPresent { get; set; }


        [DefaultValue(60)]
        public int KeePassDelay { get; set; }

        [DefaultValue(KeePassNameFilteringMode.ContainsSensitive)]
        public KeePassNameFilteringMode KeePassNameFilteringMode { get; set; }

        [DefaultValue(DefaultBoolean.False)]
        public DefaultBoolean KeePassNameFilteringCaseSensitive { get; set; }

        [DefaultValue(true)]
        public bool TreeViewFullRowSelect { get; set; }

        [DefaultValue(850)]
        public int CommandLineCodePage { get; set; }

        [DefaultValue(2000)]
        public int KeepOpenedOnDisconnectPingWait { get; set; }

        [DefaultValue("")]
        public string OfflineSafePassword { get; set; }

        [DefaultValue(OfflineSecurity.AES)]
        public OfflineSecurity OfflineSecurity { get; set; }

        [DefaultValue(true)]
        public bool PlayListConfirmationAtStartup { get; set; }

        [DefaultValue(310)]
        public int EmbeddedSplitterDistance { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeDataSources { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeVaults { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeFilter { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeMaximize { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeMRU { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeOpenedSessions { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludePlayList { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeRestore { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeSessions { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeQuickConnect { get; set; }

        [DefaultValue(true)]
        public bool TrayiconIncludeExternalTools { get; set; }

        [DefaultValue(true)]
        public bool GrabInput { get; set; }

        [DefaultValue(true)]
        public bool QuickConnectSorted { get; set; }

        [DefaultValue("RDP")]
        public string QuickConnectType { get; set; }

        [DefaultValue(true)]
        public bool AutoCloseTabOnDisconnect { get; set; }

        [DefaultValue(true)]
        public bool UseRDPGenericCredential { get; set; }

        [DefaultValue(true)]
        public bool UseRDPGatewayGenericCredential { get; set; }

        [DefaultValue(true)]
        public bool ResetNavigationPaneLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetFilterSettings { get; set; }

        [DefaultValue(true)]
        public bool ResetQuickAccessToolBarLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetWindowsLayout { get; set; }

        [DefaultValue(true)]
        public bool ResetTreeColumns { get; set; }

        [DefaultValue(true)]
        public bool ResetFormsPlacement { get; set; }

        [DefaultValue(true)]
        public bool ShowHeaderSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowFooterSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowSessionSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedGroupSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTabbedGroupSectionBar { get; set; }

        [DefaultValue(true)]
        public bool ShowImageInTabPage { get; set; }

        [DefaultValue(true)]
        public bool ShowDashboardSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowTopSectionPane { get; set; }

        [DefaultValue(true)]
        public bool ShowStatusBar { get; set; }

        [DefaultValue(true)]
        public bool FavoriteShowSubConnections { get; set; }

        [DefaultValue(true)]
        public bool BroadcastCopyMessage { get; set; }

        [DefaultValue(5)]
        public int AutoLockTimeOut { get { return autoLockTimeOut; } set { autoLockTimeOut = value; } }

        [DefaultValue(true)]
        public bool UseSQLConnection { get; set; }

        [DefaultValue(true)]
        public bool ShowTabTitleInApplicationBar { get; set; }

        [DefaultValue(1200)]
        public int EmbeddedDelay { get; set; }

        [DefaultValue(true)]
        public bool UseBoldFontInTreeView { get; set; }

        [DefaultValue(true)]
        public bool CheckOpenedConnectionOnClose { get; set; }

        [DefaultValue(true)]
        public bool CheckCheckedOutConnectionOnClose { get; set; }

        [DefaultValue(RDPScreenSizingMode.Custom)]
        public RDPScreenSizingMode RDPScreenSizingMode { get; set; }

        /// <summary>
        /// The .rdp files written leave the window's place to the remote desktop client.
        /// </summary>
        public bool DisableRDPWinposstr { get; set; }

        [DefaultValue(RDPVersion.v708)]
        public RDPVersion RDPVersion { get; set; }

        [DefaultValue(RDPLogOffMethod.OpenConnectionWithoutPassword)]
        public RDPLogOffMethod RDPLogOffMethod { get; set; }

        [DefaultValue(RDPLogOffMacroType.Both)]
        public RDPLogOffMacroType RDPLogOffMacroType { get; set; }

        [DefaultValue("")]
        public string RDPKeyboardLayout { get; set; }

        [DefaultValue(true)]
        public bool UseSmartReconnectAction { get; set; }

        [DefaultValue(5)]
        public int VPNExistingSessionWaitTime { get; set; }

        [DefaultValue(300)]
        public int DetailsRefreshDelay { get; set; }

        public ProxySettings DefaultProxy { get; set; }

        [DefaultValue(240)]
        public int VirtualMachineThumbnailHeight { get; set; }

        [DefaultValue(320)]
        public int VirtualMachineThumbnailWidth { get; set; }

        [DefaultValue("")]
        public string DefaultMailToSubject { get; set; }

        [DefaultValue("")]
        public string DefaultMailToBody { get; set; }

        [DefaultValue("")]
        public string DefaultPlayList { get; set; }

        [DefaultValue(UIElementVisibility.Always)]
        public UIElementVisibility TaskbarVisibility { get; set; }

        [DefaultValue(UIElementVisibility.Always)]
        public UIElementVisibility TrayiconVisibility { get; set; }

        public DateTime CreationDate { get; set; }

        [DefaultValue(true)]
        public bool MultiOpenConnectionWarning { get; set; }

        [DefaultValue(1)]
        public int MultiOpenConnectionWarningCount { get; set; }

        [DefaultValue("")]
        public string TeamViewerManagerDatabaseInfo { get; set; }

        [DefaultValue(true)]
        public bool TeamViewerIsIDAutoFormated { get; set; }

        [DefaultValue(true)]
        public bool LoadSubConnectionInTreeView { get; set; }

        [DefaultValue(true)]
        public bool ClearRDPPasswordOnDisconnect { get; set; }

        [DefaultValue("")]
        public string GoogleAuthenticatorAccountNameOverride { get; set; }

        [DefaultValue("")]
        public string RoboFormDevideId { get; set; }

        [DefaultValue(VNCSelectDisplayMode.KeepAspect)]
        public VNCSelectDisplayMode DefaultVNCSelectDisplayMode { get; set; }

        [DefaultValue(true)]
        public bool UseDirectXRenderingInVNC { get; set; }

        [DefaultValue(true)]
        public bool ShareUsageData { get; set; }

        [DefaultValue(AmazonRegionEndpoint.USEast1)]
        public AmazonRegionEndpoint DefaultAWSConsoleRegion { get; set; }

        [DefaultValue("")]
        public string TrueKeyDeviceToken { get; set; }

        [DefaultValue("")]
        public string TrueKeyDeviceID { get; set; }

        [DefaultValue(10)]
        public int SynchronizerAutomaticRefreshTimer { get; set; }

        [DefaultValue(10)]
        public int CheckForServerAvailabilityRefreshTimer { get; set; }

        [DefaultValue(true)]
        public bool SynchronizerEnableExecution { get; set; }

        [DefaultValue(19443)]
        public int HttpBrowserLinkerRDMPort { get; set; }

        [DefaultValue(19444)]
        public int HttpBrowserLinkerPVMPort { get; set; }

        [DefaultValue(true)]
        public bool ConfirmOnDragAndDropMove { get; set; }

        [DefaultValue(7)]
        public int WakeOnLanPort { get; set; }

        [DefaultValue(10)]
        public int WakeOnLanAutoCloseMessageSeconds { get; set; }

        [DefaultValue(true)]
        public bool WakeOnLanAutoCloseMessage { get; set; }

        [DefaultValue(5)]
        public int PortScanTimeout { get; set; }

        [DefaultValue(IntelAMTKVMRedirectionType.WindowsApp)]
        public IntelAMTKVMRedirectionType IntelAMTKVMRedirectionType { get; set; }

        [DefaultValue(true)]
        public bool OpenSessionShortcutSilent { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationEmail { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationTag { get; set; }

        [DefaultValue("")]
        public string StandardRegistrationDate { get; set; }

        [DefaultValue(300)]
        public int FilterInterval { get; set; }

        [DefaultValue(10)]
        public int ClearClipboardDelay { get; set; }

        [DefaultValue(true)]
        public bool RibbonExpanded { get; set; }

        [DefaultValue(true)]
        public bool DefaultOpenEmbedded { get; set; }

        [DefaultValue(true)]
        public bool ShowCredentialInTrayIcon { get; set; }

        [DefaultValue(ItemTypeEnum.Connection)]
        public ItemTypeEnum SelectedNewEntryNode { get; set; }

        [DefaultValue(ConnectionDisplayMode.EmbeddedInDocument)]
        public ConnectionDisplayMode DefaultDataEntryDisplayMode { get; set; }

        [DefaultValue(DataSourceLocation.Private)]
        public DataSourceLocation DataSourceLocation { get; set; }

        [DefaultValue(20)]
        public int TreeViewItemHeight { get; set; }

        [DefaultValue(true)]
        public bool UseConnectionColorInTabText { get; set; }

        [DefaultValue(true)]
        public bool ShowWelcomePage { get; set; }

        [DefaultValue(true)]
        public bool ShowDataSourceNameInTreeView { get; set; }

        [DefaultValue(true)]
        public bool LogGlobalDateUsed { get; set; }

        [DefaultValue("")]
        public string LogGlobalGroupName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMachineName { get; set; }

        [DefaultValue("")]
        public string LogGlobalMessage { get; set; }

        [DefaultValue("")]
        public string LogGlobalOnOpenComments { get; set; }

        [DefaultValue("")]
        public string LogGlobalOnCloseComments { get; set; }

        [DefaultValue("")]
        public string LogGlobalUserName { get; set; }

        [DefaultValue(true)]
        public bool ShowFilterDialogOnDoubleClick { get; set; }

        [DefaultValue(true)]
        public bool IncludeKeywordInFilter { get; set; }

        [DefaultValue(true)]
        public bool ClearFilterWhenOpeningPrivateVault { get; set; }

        [DefaultValue(true)]
        public bool KeepSelectionOnClearFilter { get; set; }

        [DefaultValue(400)]
        public int LogMeInProcessTime { get; set; }

        [DefaultValue("RDM")]
        public string DefaultCertificateCommonName { get; set; }

        [DefaultValue(CertificateKeySize.KeySize2048)]
        public CertificateKeySize DefaultCertificateKeySize { get; set; }

        [DefaultValue(2)]
        public int TodoRefreshDelay { get; set; }

        [DefaultValue(RDPClientSpec.Auto)]
        public RDPClientSpec DefaultRDPClientSpec { get; set; }

        [DefaultValue(ConnectionDisplayMode.EmbeddedInDocument)]
        public ConnectionDisplayMode RDPDisplayMode { get; set; }

        [DefaultValue(DisplayMonitor.SpanAllDisplays)]
        public DisplayMonitor RDPDisplayMonitor { get; set; }

        [DefaultValue(ApplicationIntegrationMode.RDPFile)]
        public ApplicationIntegrationMode RDPApplicationIntegrationMode { get; set; }

        [DefaultValue(DefaultBoolean.False)]
        public DefaultBoolean RDPLoadAddOnsMode { get; set; }

        [DefaultValue(true)]
        public bool RDPReconnectOnWorkAreaMonitorChange { get; set; }

        [DefaultValue(RDPEngineMac.freeRDPMac)]
        public RDPEngineMac EngineMac { get; set; }

        [DefaultValue(FreeRDPGatewayTransport.HTTP_RPC)]
        public FreeRDPGatewayTransport FreeRDPGatewayTransport { get; set; }

        [DefaultValue(FreeRDPCodecLevel.High)]
        public FreeRDPCodecLevel FreeRDPCodecLevel { get; set; }

        [DefaultValue(DefaultBoolean.False)]
        public DefaultBoolean RDPSendInputAsUnicode { get; set; }

        [DefaultValue(0)]
        public int RDPCustomWidth { get; set; }

        [DefaultValue(0)]
        public int RDPCustomHeight { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringPassportDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringWarrantyDays { get; set; }

        [DefaultValue(30)]
        public int NotificationExpiringSoftwareRenewalDays { get; set; }

        [DefaultValue(7)]
        public int NotificationTodoDueDays { get; set; }

        [DefaultValue(DefaultBoolean.False)]
        public DefaultBoolean WebBrowserUseLegacyClick { get; set; }

        [DefaultValue(true)]
        public bool EnablePluginsInEmbeddedChrome { get; set; }

        [DefaultValue(GroupDashboardDisplayMode.Top8)]
        public GroupDashboardDisplayMode GroupDashboardDisplayMode { get; set; }

        [DefaultValue(250)]
        public int GroupDashboardDisplayMax { get; set; }

        [DefaultValue(4000)]
        public int PowerShellBufferSizeRows { get; set; }

        [DefaultValue(192)]
        public int PowerShellBufferSizeCols { get; set; }

        [DefaultValue(84)]
        public int PowerShellWindowSizeRows { get; set; }

        [DefaultValue(192)]
        public int PowerShellWindowSizeCols { get; set; }

        [DefaultValue(PowerShellExecutionMode.RemoteSigned)]
        public PowerShellExecutionMode PowerShellExecutionMode { get; set; }

        [DefaultValue(PowerShellMode.InProcess)]
        public PowerShellMode PowerShellMode { get; set; }

        [DefaultValue(TelnetColors.Black)]
        public TelnetColors TerminalColorBackground { get; set; }

        [DefaultValue(TelnetColors.White)]
        public TelnetColors TerminalColorForeground { get; set; }

        [DefaultValue(TelnetColors.White)]
        public TelnetColors TerminalColorBold { get; set; }

        [DefaultValue(TelnetColors.White)]
        public TelnetColors TerminalColorSingleUnderline { get; set; }

        [DefaultValue(TelnetColors.White)]
        public TelnetColors TerminalColorDoubleUnderline { get; set; }

        [DefaultValue("32,32,32")]
        public string TerminalColorCustomBackground { get; set; }

        [DefaultValue("192,192,192")]
        public string TerminalColorCustomForeground { get; set; }

        [DefaultValue("192,192,192")]
        public string TerminalColorCustomBold { get; set; }

        [DefaultValue("192,192,192")]
        public string TerminalColorCustomSingleUnderline { get; set; }

        [DefaultValue("192,192,192")]
        public string TerminalColorCustomDoubleUnderline { get; set; }

        [DefaultValue("")]
        public string TerminalFont { get; set; }

        [DefaultValue(12)]
        public int TerminalFontSize { get; set; }

        [DefaultValue("UTF-8")]
        public string TerminalEncoding { get; set; }

        [DefaultValue(true)]
        public bool UsePuttyActiveX { get; set; }

        [DefaultValue(" Copy")]
        public string DuplicateEntrySuffix { get; set; }

        [DefaultValue("")]
        public string WakeOnLANBroadcastIPAddress { get; set; }

        [DefaultValue(OpenConnectionMode.Default)]
        public OpenConnectionMode NavBarDefaultOpenConnectionMode { get; set; }

        [DefaultValue(true)]
        public bool CapitalizeRibbonTitles { get; set; }

        [DefaultValue(RemoteEventLog.Application)]
        public RemoteEventLog RemoteEventLog { get; set; }

        [DefaultValue(RemoteEventType.Error)]
        public RemoteEventType RemoteEventType { get; set; }

        [DefaultValue(DateFilter.Year)]
        public DateFilter RemoteEventDateFilter { get; set; }

        [DefaultValue(ScreenConnectVersion.V6)]
        public ScreenConnectVersion ScreenConnectVersion { get; set; }

        [DefaultValue(AutoUpdateType.StableVersion)]
        public AutoUpdateType CheckForUpdateType { get; set; }

        [DefaultValue(DateFilter.Year)]
        public DateFilter LoginAttemptDateFilter { get; set; }

        [DefaultValue(ConnectionConstructorType.Standard)]
        public ConnectionConstructorType ConnectionConstructorType { get { return connectionConstructorType; } set { connectionConstructorType = value; } }

        public TerminalOption Terminal { get; set; }

        public InventoryOption Inventory { get; set; }

        [DefaultValue(VideoRecorderFrameSize.Source)]
        public VideoRecorderFrameSize VideoRecorderFrameSize { get; set; }

        [DefaultValue(5)]
        public int VideoRecorderFrameRate { get; set; }

        [DefaultValue(true)]
        public bool VideoRecorderShowCursor { get; set; }

        [DefaultValue(true)]
        public bool VideoRecorderOpenFileLocation { get; set; }

        [DefaultValue(VideoRecorderSource.Application)]
        public VideoRecorderSource VideoRecorderSource { get; set; }

        [DefaultValue(true)]
        public bool ContextMenuIncludeFavorite { get; set; }

        [DefaultValue(true)]
        public bool ContextMenuIncludePlayList { get; set; }

        [DefaultValue(true)]
        public bool ContextMenuIncludeImportExport { get; set; }

        [DefaultValue(true)]
        public bool ContextMenuIncludeTreeView { get; set; }

        [DefaultValue(true)]
        public bool ContextMenuIncludeProperties { get; set; }

        public ConnectionCopyParameters CopyOptionParameters { get; set; }

        [DefaultValue(PasswordManagerProFilterMode.Match)]
        public PasswordManagerProFilterMode PasswordManagerProFilterMode { get; set; }

        [DefaultValue(true)]
        public bool LastPassIsDesktopMode { get; set; }

        [DefaultValue(true)]
        public bool PromptForCredentialsOnEmptyPrivateVaultSearchResult { get; set; }

        [DefaultValue(CloseAllConnectionAction.CloseAllConnections)]
        public CloseAllConnectionAction CloseAllConnectionAction { get; set; }

        [DefaultValue(true)]
        public bool FavoriteListViewShowGroups { get; set; }

        [DefaultValue(RemoteCommandMode.WebApi)]
        public RemoteCommandMode RemoteToolsMode { get; set; }

        [DefaultValue(8999)]
        public int RemoteToolsCustomProxyServerPort { get; set; }

        [DefaultValue(true)]
        public bool ErrorIncludeDiagnostic { get; set; }

        [DefaultValue(DefaultBoolean.False)]
        public DefaultBoolean ForceLocalhostWithDynamicPort { get; set; }

        [DefaultValue(SSHEngine.TabbySSH)]
        public SSHEngine SSHEngine { get; set; }

        [DefaultValue("")]
        public string WaykNowDefaultFriendlyName { get; set; }

        [DefaultValue("")]
        public string WaykNowLogPath { get; set; }

        [DefaultValue("")]
        public string WaykNowLogFilter { get; set; }

        [DefaultValue(WaykLogLevel.Warn)]
        public WaykLogLevel WaykNowLogLevel { get; set; }

        [DefaultValue("")]
        public string TwoFactorYubiKey { get; set; }

        [DefaultValue("")]
        public string EncryptedTwoFactorYubiKey { get; set; }

        [DefaultValue("")]
        public string TwoFactorGoogleAuthenticator { get; set; }

        [DefaultValue("")]
        public string EncryptedTwoFactorGoogleAuthenticator { get; set; }

        [DefaultValue(false)]
        public bool NewTwoFactorUpgrade { get; set; }

        [DefaultValue(true)]
        public bool DisableUserGravatar { get; set; }

        [DefaultValue(0)]
        public int DebugLevel { get; set; }

        [DefaultValue("")]
        public string CustomTitle { get; set; }

        [DefaultValue(0)]
        public int StartupDelay { get; set; }

        [DefaultValue(false)]
        public bool DisableMultiThreadLoading { get; set; }

        [DefaultValue(false)]
        public bool UseLegacyLoginMethod { get; set; }

        [DefaultValue(0)]
        public int OfflineEngineType { get; set; }

        public string RDMOUrl
        {
            get { return rdmoUrl; }
            set { rdmoUrl = value; }
        }

        public SecretServerVersion SecretServerVersion
        {
            get { return secretServerVersion; }
            set { secretServerVersion = value; }
        }

        [XmlIgnore]
        public SortableBindingList<BaseConnectionDataSource> DataSourceList
        {
            get { return dataSourceList; }
        }

        /// <summary>
        /// The serialized form of DataSourceList: the getter hands out a copy and the setter refills
        /// the list in place.
        /// </summary>
        [XmlArrayItem(typeof(SQLiteConnectionDataSource))]
        [XmlArrayItem(typeof(MySQLConnectionDataSource))]
        [XmlArrayItem(typeof(MariaDBConnectionDataSource))]
        [XmlArrayItem(typeof(SQLServerConnectionDataSource))]
        [XmlArrayItem(typeof(RDMOConnectionDataSource))]
        [XmlArrayItem(typeof(RDMSConnectionDataSource))]
        [XmlArrayItem(typeof(XmlConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
        {
            get { return dataSourceList.ToArray(); }
            set
            {
                dataSourceList.Clear();
                if (value != null)
                {
                    foreach (var dataSource in value)
                    {
                        dataSourceList.Add(dataSource);
                    }
                }
            }
        }

        [XmlIgnore]
        public SortableBindingList<string> QuickConnect
        {
            get { return quickConnect; }
        }

        [XmlArray("QuickConnect")]
        public string[] QuickConnectItems
        {
            get { return quickConnect.ToArray(); }
            set
            {
                quickConnect.Clear();
                if (value != null)
                {
                    foreach (var item in value)
                    {
                        quickConnect.Add(item);
                    }
                }
            }
        }

        [XmlIgnore]
        public SortableBindingList<Connection> Templates
        {
            get { return templates; }
        }

        [XmlArray("Templates")]
        public Connection[] TemplateItems
        {
            get { return templates.ToArray(); }
            set
            {
                templates.Clear();
                if (value != null)
                {
                    foreach (var template in value)
                    {
                        templates.Add(template);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as "user|token" lines, one per user name (compared without case).
        /// </summary>
        public string[] LucidRefreshTokens
        {
            get { return lucidRefreshTokens.ToArray(); }
            set
            {
                lucidRefreshTokens.Clear();
                if (value != null)
                {
                    lucidRefreshTokens.AddRange(value);
                }
            }
        }

        public string RegistrationName { get; set; }

        public string LucidLinkPath { get; set; }

        [XmlIgnore]
        public OptionVariable[] Variables
        {
            get { return variables.ToArray(); }
        }

        [XmlArray("Variables")]
        public OptionVariable[] VariableItems
        {
            get { return variables.ToArray(); }
            set
            {
                variables.Clear();
                if (value != null)
                {
                    variables.AddRange(value);
                }
            }
        }

        public ApplicationShortcut[] ApplicationShortcuts
        {
            get { return applicationShortcuts.ToArray(); }
            set
            {
                applicationShortcuts.Clear();
                if (value != null)
                {
                    applicationShortcuts.AddRange(value);
                }
            }
        }

        public IgnoredKeyCombination[] IgnoredKeyCombinations
        {
            get { return ignoredKeyCombinations.ToArray(); }
            set
            {
                ignoredKeyCombinations.Clear();
                if (value != null)
                {
                    ignoredKeyCombinations.AddRange(value);
                }
            }
        }

        /// <summary>
        /// The user's ignored key combinations, or the default ones when the user set none.
        /// </summary>
        [XmlIgnore]
        public List<IgnoredKeyCombination> ResolvedIgnoredKeyCombinations => ignoredKeyCombinations.Count > 0 ? ignoredKeyCombinations : DefaultIgnoredKeyCombinations.ToList();

        /// <summary>
        /// The folder where the client keeps the links it opens, under the user's documents.
        /// </summary>
        private void DefaultLucidLinkPath()
        {
            LucidLinkPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Links");
        }

        /// <summary>
        /// The custom terminal colours start as the engine's own.
        /// </summary>
        private void SetDefaultSSHTerminalColor()
        {
            TerminalColorCustomBackground = "0,0,0";
            TerminalColorCustomForeground = "192,192,192";
        }

        public bool IsDebugLevel(Daldevel.RemoteDesktopManager.Business.DebugLevel level)
        {
            return DebugLevel >= (int)level;
        }

        public void AddLucidRefreshToken(string username, string refreshToken)
        {
            RemoveLucidRefreshToken(username);
            if (!string.IsNullOrEmpty(refreshToken))
            {
                lucidRefreshTokens.Add((username ?? string.Empty) + "|" + refreshToken);
            }
        }

        public string GetLucidRefreshToken(string username)
        {
            var prefix = (username ?? string.Empty) + "|";
            var entry = lucidRefreshTokens.FirstOrDefault(t => t.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            return entry == null ? string.Empty : entry.Substring(prefix.Length);
        }

        public void RemoveLucidRefreshToken(string username)
        {
            var prefix = (username ?? string.Empty) + "|";
            lucidRefreshTokens.RemoveAll(t => t.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
        }
    }
}
