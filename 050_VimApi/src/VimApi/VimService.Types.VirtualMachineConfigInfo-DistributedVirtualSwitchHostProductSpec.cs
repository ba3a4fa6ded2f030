namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class VirtualMachineConfigInfo : DynamicData {
        private string changeVersionField;

        private System.DateTime modifiedField;

        private string nameField;

        private string guestFullNameField;

        private string versionField;

        private string uuidField;

        private System.DateTime createDateField;

        private bool createDateFieldSpecified;

        private string instanceUuidField;

        private long[] npivNodeWorldWideNameField;

        private long[] npivPortWorldWideNameField;

        private string npivWorldWideNameTypeField;

        private short npivDesiredNodeWwnsField;

        private bool npivDesiredNodeWwnsFieldSpecified;

        private short npivDesiredPortWwnsField;

        private bool npivDesiredPortWwnsFieldSpecified;

        private bool npivTemporaryDisabledField;

        private bool npivTemporaryDisabledFieldSpecified;

        private bool npivOnNonRdmDisksField;

        private bool npivOnNonRdmDisksFieldSpecified;

        private string locationIdField;

        private bool templateField;

        private string guestIdField;

        private string alternateGuestNameField;

        private string annotationField;

        private VirtualMachineFileInfo filesField;

        private ToolsConfigInfo toolsField;

        private VirtualMachineFlagInfo flagsField;

        private VirtualMachineConsolePreferences consolePreferencesField;

        private VirtualMachineDefaultPowerOpInfo defaultPowerOpsField;

        private bool rebootPowerOffField;

        private bool rebootPowerOffFieldSpecified;

        private VirtualHardware hardwareField;

        private VirtualMachineVcpuConfig[] vcpuConfigField;

        private ResourceAllocationInfo cpuAllocationField;

        private ResourceAllocationInfo memoryAllocationField;

        private LatencySensitivity latencySensitivityField;

        private bool memoryHotAddEnabledField;

        private bool memoryHotAddEnabledFieldSpecified;

        private bool cpuHotAddEnabledField;

        private bool cpuHotAddEnabledFieldSpecified;

        private bool cpuHotRemoveEnabledField;

        private bool cpuHotRemoveEnabledFieldSpecified;

        private long hotPlugMemoryLimitField;

        private bool hotPlugMemoryLimitFieldSpecified;

        private long hotPlugMemoryIncrementSizeField;

        private bool hotPlugMemoryIncrementSizeFieldSpecified;

        private VirtualMachineAffinityInfo cpuAffinityField;

        private VirtualMachineAffinityInfo memoryAffinityField;

        private VirtualMachineNetworkShaperInfo networkShaperField;

        private OptionValue[] extraConfigField;

        private HostCpuIdInfo[] cpuFeatureMaskField;

        private VirtualMachineConfigInfoDatastoreUrlPair[] datastoreUrlField;

        private string swapPlacementField;

        private VirtualMachineBootOptions bootOptionsField;

        private FaultToleranceConfigInfo ftInfoField;

        private ReplicationConfigSpec repConfigField;

        private VmConfigInfo vAppConfigField;

        private bool vAssertsEnabledField;

        private bool vAssertsEnabledFieldSpecified;

        private bool changeTrackingEnabledField;

        private bool changeTrackingEnabledFieldSpecified;

        private string firmwareField;

        private int maxMksConnectionsField;

        private bool maxMksConnectionsFieldSpecified;

        private bool guestAutoLockEnabledField;

        private bool guestAutoLockEnabledFieldSpecified;

        private ManagedByInfo managedByField;

        private bool memoryReservationLockedToMaxField;

        private bool memoryReservationLockedToMaxFieldSpecified;

        private VirtualMachineConfigInfoOverheadInfo initialOverheadField;

        private bool nestedHVEnabledField;

        private bool nestedHVEnabledFieldSpecified;

        private bool vPMCEnabledField;

        private bool vPMCEnabledFieldSpecified;

        private ScheduledHardwareUpgradeInfo scheduledHardwareUpgradeInfoField;

        private VirtualMachineForkConfigInfo forkConfigInfoField;

        private long vFlashCacheReservationField;

        private bool vFlashCacheReservationFieldSpecified;

        private byte[] vmxConfigChecksumField;

        private bool messageBusTunnelEnabledField;

        private bool messageBusTunnelEnabledFieldSpecified;

        private string vmStorageObjectIdField;

        private string swapStorageObjectIdField;

        private CryptoKeyId keyIdField;

        private VirtualMachineGuestIntegrityInfo guestIntegrityInfoField;

        private string migrateEncryptionField;

        private VirtualMachineSgxInfo sgxInfoField;

        private VirtualMachineContentLibraryItemInfo contentLibItemInfoField;

        private string ftEncryptionModeField;

        private VirtualMachineGuestMonitoringModeInfo guestMonitoringModeInfoField;

        private bool sevEnabledField;

        private bool sevEnabledFieldSpecified;

        private VirtualMachineVirtualNumaInfo numaInfoField;

        private bool pmemFailoverEnabledField;

        private bool pmemFailoverEnabledFieldSpecified;

        private bool vmxStatsCollectionEnabledField;

        private bool vmxStatsCollectionEnabledFieldSpecified;

        private bool vmOpNotificationToAppEnabledField;

        private bool vmOpNotificationToAppEnabledFieldSpecified;

        private long vmOpNotificationTimeoutField;

        private bool vmOpNotificationTimeoutFieldSpecified;

        private VirtualMachineVirtualDeviceSwap deviceSwapField;

        private VirtualMachineVirtualPMem pmemField;

        private VirtualMachineVirtualDeviceGroups deviceGroupsField;

        private bool fixedPassthruHotPlugEnabledField;

        private bool fixedPassthruHotPlugEnabledFieldSpecified;

        public string changeVersion {
            get {
                return this.changeVersionField;
            }
            set {
                this.changeVersionField = value;
            }
        }

        public System.DateTime modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string guestFullName {
            get {
                return this.guestFullNameField;
            }
            set {
                this.guestFullNameField = value;
            }
        }

        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        public System.DateTime createDate {
            get {
                return this.createDateField;
            }
            set {
                this.createDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createDateSpecified {
            get {
                return this.createDateFieldSpecified;
            }
            set {
                this.createDateFieldSpecified = value;
            }
        }

        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("npivNodeWorldWideName")]
        public long[] npivNodeWorldWideName {
            get {
                return this.npivNodeWorldWideNameField;
            }
            set {
                this.npivNodeWorldWideNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("npivPortWorldWideName")]
        public long[] npivPortWorldWideName {
            get {
                return this.npivPortWorldWideNameField;
            }
            set {
                this.npivPortWorldWideNameField = value;
            }
        }

        public string npivWorldWideNameType {
            get {
                return this.npivWorldWideNameTypeField;
            }
            set {
                this.npivWorldWideNameTypeField = value;
            }
        }

        public short npivDesiredNodeWwns {
            get {
                return this.npivDesiredNodeWwnsField;
            }
            set {
                this.npivDesiredNodeWwnsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool npivDesiredNodeWwnsSpecified {
            get {
                return this.npivDesiredNodeWwnsFieldSpecified;
            }
            set {
                this.npivDesiredNodeWwnsFieldSpecified = value;
            }
        }

        public short npivDesiredPortWwns {
            get {
                return this.npivDesiredPortWwnsField;
            }
            set {
                this.npivDesiredPortWwnsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool npivDesiredPortWwnsSpecified {
            get {
                return this.npivDesiredPortWwnsFieldSpecified;
            }
            set {
                this.npivDesiredPortWwnsFieldSpecified = value;
            }
        }

        public bool npivTemporaryDisabled {
            get {
                return this.npivTemporaryDisabledField;
            }
            set {
                this.npivTemporaryDisabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool npivTemporaryDisabledSpecified {
            get {
                return this.npivTemporaryDisabledFieldSpecified;
            }
            set {
                this.npivTemporaryDisabledFieldSpecified = value;
            }
        }

        public bool npivOnNonRdmDisks {
            get {
                return this.npivOnNonRdmDisksField;
            }
            set {
                this.npivOnNonRdmDisksField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool npivOnNonRdmDisksSpecified {
            get {
                return this.npivOnNonRdmDisksFieldSpecified;
            }
            set {
                this.npivOnNonRdmDisksFieldSpecified = value;
            }
        }

        public string locationId {
            get {
                return this.locationIdField;
            }
            set {
                this.locationIdField = value;
            }
        }

        public bool template {
            get {
                return this.templateField;
            }
            set {
                this.templateField = value;
            }
        }

        public string guestId {
            get {
                return this.guestIdField;
            }
            set {
                this.guestIdField = value;
            }
        }

        public string alternateGuestName {
            get {
                return this.alternateGuestNameField;
            }
            set {
                this.alternateGuestNameField = value;
            }
        }

        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }

        public VirtualMachineFileInfo files {
            get {
                return this.filesField;
            }
            set {
                this.filesField = value;
            }
        }

        public ToolsConfigInfo tools {
            get {
                return this.toolsField;
            }
            set {
                this.toolsField = value;
            }
        }

        public VirtualMachineFlagInfo flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }

        public VirtualMachineConsolePreferences consolePreferences {
            get {
                return this.consolePreferencesField;
            }
            set {
                this.consolePreferencesField = value;
            }
        }

        public VirtualMachineDefaultPowerOpInfo defaultPowerOps {
            get {
                return this.defaultPowerOpsField;
            }
            set {
                this.defaultPowerOpsField = value;
            }
        }

        public bool rebootPowerOff {
            get {
                return this.rebootPowerOffField;
            }
            set {
                this.rebootPowerOffField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rebootPowerOffSpecified {
            get {
                return this.rebootPowerOffFieldSpecified;
            }
            set {
                this.rebootPowerOffFieldSpecified = value;
            }
        }

        public VirtualHardware hardware {
            get {
                return this.hardwareField;
            }
            set {
                this.hardwareField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vcpuConfig")]
        public VirtualMachineVcpuConfig[] vcpuConfig {
            get {
                return this.vcpuConfigField;
            }
            set {
                this.vcpuConfigField = value;
            }
        }

        public ResourceAllocationInfo cpuAllocation {
            get {
                return this.cpuAllocationField;
            }
            set {
                this.cpuAllocationField = value;
            }
        }

        public ResourceAllocationInfo memoryAllocation {
            get {
                return this.memoryAllocationField;
            }
            set {
                this.memoryAllocationField = value;
            }
        }

        public LatencySensitivity latencySensitivity {
            get {
                return this.latencySensitivityField;
            }
            set {
                this.latencySensitivityField = value;
            }
        }

        public bool memoryHotAddEnabled {
            get {
                return this.memoryHotAddEnabledField;
            }
            set {
                this.memoryHotAddEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryHotAddEnabledSpecified {
            get {
                return this.memoryHotAddEnabledFieldSpecified;
            }
            set {
                this.memoryHotAddEnabledFieldSpecified = value;
            }
        }

        public bool cpuHotAddEnabled {
            get {
                return this.cpuHotAddEnabledField;
            }
            set {
                this.cpuHotAddEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuHotAddEnabledSpecified {
            get {
                return this.cpuHotAddEnabledFieldSpecified;
            }
            set {
                this.cpuHotAddEnabledFieldSpecified = value;
            }
        }

        public bool cpuHotRemoveEnabled {
            get {
                return this.cpuHotRemoveEnabledField;
            }
            set {
                this.cpuHotRemoveEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cpuHotRemoveEnabledSpecified {
            get {
                return this.cpuHotRemoveEnabledFieldSpecified;
            }
            set {
                this.cpuHotRemoveEnabledFieldSpecified = value;
            }
        }

        public long hotPlugMemoryLimit {
            get {
                return this.hotPlugMemoryLimitField;
            }
            set {
                this.hotPlugMemoryLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotPlugMemoryLimitSpecified {
            get {
                return this.hotPlugMemoryLimitFieldSpecified;
            }
            set {
                this.hotPlugMemoryLimitFieldSpecified = value;
            }
        }

        public long hotPlugMemoryIncrementSize {
            get {
                return this.hotPlugMemoryIncrementSizeField;
            }
            set {
                this.hotPlugMemoryIncrementSizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hotPlugMemoryIncrementSizeSpecified {
            get {
                return this.hotPlugMemoryIncrementSizeFieldSpecified;
            }
            set {
                this.hotPlugMemoryIncrementSizeFieldSpecified = value;
            }
        }

        public VirtualMachineAffinityInfo cpuAffinity {
            get {
                return this.cpuAffinityField;
            }
            set {
                this.cpuAffinityField = value;
            }
        }

        public VirtualMachineAffinityInfo memoryAffinity {
            get {
                return this.memoryAffinityField;
            }
            set {
                this.memoryAffinityField = value;
            }
        }

        public VirtualMachineNetworkShaperInfo networkShaper {
            get {
                return this.networkShaperField;
            }
            set {
                this.networkShaperField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("extraConfig")]
        public OptionValue[] extraConfig {
            get {
                return this.extraConfigField;
            }
            set {
                this.extraConfigField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("cpuFeatureMask")]
        public HostCpuIdInfo[] cpuFeatureMask {
            get {
                return this.cpuFeatureMaskField;
            }
            set {
                this.cpuFeatureMaskField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("datastoreUrl")]
        public VirtualMachineConfigInfoDatastoreUrlPair[] datastoreUrl {
            get {
                return this.datastoreUrlField;
            }
            set {
                this.datastoreUrlField = value;
            }
        }

        public string swapPlacement {
            get {
                return this.swapPlacementField;
            }
            set {
                this.swapPlacementField = value;
            }
        }

        public VirtualMachineBootOptions bootOptions {
            get {
                return this.bootOptionsField;
            }
            set {
                this.bootOptionsField = value;
            }
        }

        public FaultToleranceConfigInfo ftInfo {
            get {
                return this.ftInfoField;
            }
            set {
                this.ftInfoField = value;
            }
        }

        public ReplicationConfigSpec repConfig {
            get {
                return this.repConfigField;
            }
            set {
                this.repConfigField = value;
            }
        }

        public VmConfigInfo vAppConfig {
            get {
                return this.vAppConfigField;
            }
            set {
                this.vAppConfigField = value;
            }
        }

        public bool vAssertsEnabled {
            get {
                return this.vAssertsEnabledField;
            }
            set {
                this.vAssertsEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vAssertsEnabledSpecified {
            get {
                return this.vAssertsEnabledFieldSpecified;
            }
            set {
                this.vAssertsEnabledFieldSpecified = value;
            }
        }

        public bool changeTrackingEnabled {
            get {
                return this.changeTrackingEnabledField;
            }
            set {
                this.changeTrackingEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changeTrackingEnabledSpecified {
            get {
                return this.changeTrackingEnabledFieldSpecified;
            }
            set {
                this.changeTrackingEnabledFieldSpecified = value;
            }
        }

        public string firmware {
            get {
                return this.firmwareField;
            }
            set {
                this.firmwareField = value;
            }
        }

        public int maxMksConnections {
            get {
                return this.maxMksConnectionsField;
            }
            set {
                this.maxMksConnectionsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxMksConnectionsSpecified {
            get {
                return this.maxMksConnectionsFieldSpecified;
            }
            set {
                this.maxMksConnectionsFieldSpecified = value;
            }
        }

        public bool guestAutoLockEnabled {
            get {
                return this.guestAutoLockEnabledField;
            }
            set {
                this.guestAutoLockEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guestAutoLockEnabledSpecified {
            get {
                return this.guestAutoLockEnabledFieldSpecified;
            }
            set {
                this.guestAutoLockEnabledFieldSpecified = value;
            }
        }

        public ManagedByInfo managedBy {
            get {
                return this.managedByField;
            }
            set {
                this.managedByField = value;
            }
        }

        public bool memoryReservationLockedToMax {
            get {
                return this.memoryReservationLockedToMaxField;
            }
            set {
                this.memoryReservationLockedToMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryReservationLockedToMaxSpecified {
            get {
                return this.memoryReservationLockedToMaxFieldSpecified;
            }
            set {
                this.memoryReservationLockedToMaxFieldSpecified = value;
            }
        }

        public VirtualMachineConfigInfoOverheadInfo initialOverhead {
            get {
                return this.initialOverheadField;
            }
            set {
                this.initialOverheadField = value;
            }
        }

        public bool nestedHVEnabled {
            get {
                return this.nestedHVEnabledField;
            }
            set {
                this.nestedHVEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nestedHVEnabledSpecified {
            get {
                return this.nestedHVEnabledFieldSpecified;
            }
            set {
                this.nestedHVEnabledFieldSpecified = value;
            }
        }

        public bool vPMCEnabled {
            get {
                return this.vPMCEnabledField;
            }
            set {
                this.vPMCEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vPMCEnabledSpecified {
            get {
                return this.vPMCEnabledFieldSpecified;
            }
            set {
                this.vPMCEnabledFieldSpecified = value;
            }
        }

        public ScheduledHardwareUpgradeInfo scheduledHardwareUpgradeInfo {
            get {
                return this.scheduledHardwareUpgradeInfoField;
            }
            set {
                this.scheduledHardwareUpgradeInfoField = value;
            }
        }

        public VirtualMachineForkConfigInfo forkConfigInfo {
            get {
                return this.forkConfigInfoField;
            }
            set {
                this.forkConfigInfoField = value;
            }
        }

        public long vFlashCacheReservation {
            get {
                return this.vFlashCacheReservationField;
            }
            set {
                this.vFlashCacheReservationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vFlashCacheReservationSpecified {
            get {
                return this.vFlashCacheReservationFieldSpecified;
            }
            set {
                this.vFlashCacheReservationFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] vmxConfigChecksum {
            get {
                return this.vmxConfigChecksumField;
            }
            set {
                this.vmxConfigChecksumField = value;
            }
        }

        public bool messageBusTunnelEnabled {
            get {
                return this.messageBusTunnelEnabledField;
            }
            set {
                this.messageBusTunnelEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool messageBusTunnelEnabledSpecified {
            get {
                return this.messageBusTunnelEnabledFieldSpecified;
            }
            set {
                this.messageBusTunnelEnabledFieldSpecified = value;
            }
        }

        public string vmStorageObjectId {
            get {
                return this.vmStorageObjectIdField;
            }
            set {
                this.vmStorageObjectIdField = value;
            }
        }

        public string swapStorageObjectId {
            get {
                return this.swapStorageObjectIdField;
            }
            set {
                this.swapStorageObjectIdField = value;
            }
        }

        public CryptoKeyId keyId {
            get {
                return this.keyIdField;
            }
            set {
                this.keyIdField = value;
            }
        }

        public VirtualMachineGuestIntegrityInfo guestIntegrityInfo {
            get {
                return this.guestIntegrityInfoField;
            }
            set {
                this.guestIntegrityInfoField = value;
            }
        }

        public string migrateEncryption {
            get {
                return this.migrateEncryptionField;
            }
            set {
                this.migrateEncryptionField = value;
            }
        }

        public VirtualMachineSgxInfo sgxInfo {
            get {
                return this.sgxInfoField;
            }
            set {
                this.sgxInfoField = value;
            }
        }

        public VirtualMachineContentLibraryItemInfo contentLibItemInfo {
            get {
                return this.contentLibItemInfoField;
            }
            set {
                this.contentLibItemInfoField = value;
            }
        }

        public string ftEncryptionMode {
            get {
                return this.ftEncryptionModeField;
            }
            set {
                this.ftEncryptionModeField = value;
            }
        }

        public VirtualMachineGuestMonitoringModeInfo guestMonitoringModeInfo {
            get {
                return this.guestMonitoringModeInfoField;
            }
            set {
                this.guestMonitoringModeInfoField = value;
            }
        }

        public bool sevEnabled {
            get {
                return this.sevEnabledField;
            }
            set {
                this.sevEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sevEnabledSpecified {
            get {
                return this.sevEnabledFieldSpecified;
            }
            set {
                this.sevEnabledFieldSpecified = value;
            }
        }

        public VirtualMachineVirtualNumaInfo numaInfo {
            get {
                return this.numaInfoField;
            }
            set {
                this.numaInfoField = value;
            }
        }

        public bool pmemFailoverEnabled {
            get {
                return this.pmemFailoverEnabledField;
            }
            set {
                this.pmemFailoverEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pmemFailoverEnabledSpecified {
            get {
                return this.pmemFailoverEnabledFieldSpecified;
            }
            set {
                this.pmemFailoverEnabledFieldSpecified = value;
            }
        }

        public bool vmxStatsCollectionEnabled {
            get {
                return this.vmxStatsCollectionEnabledField;
            }
            set {
                this.vmxStatsCollectionEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmxStatsCollectionEnabledSpecified {
            get {
                return this.vmxStatsCollectionEnabledFieldSpecified;
            }
            set {
                this.vmxStatsCollectionEnabledFieldSpecified = value;
            }
        }

        public bool vmOpNotificationToAppEnabled {
            get {
                return this.vmOpNotificationToAppEnabledField;
            }
            set {
                this.vmOpNotificationToAppEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmOpNotificationToAppEnabledSpecified {
            get {
                return this.vmOpNotificationToAppEnabledFieldSpecified;
            }
            set {
                this.vmOpNotificationToAppEnabledFieldSpecified = value;
            }
        }

        public long vmOpNotificationTimeout {
            get {
                return this.vmOpNotificationTimeoutField;
            }
            set {
                this.vmOpNotificationTimeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmOpNotificationTimeoutSpecified {
            get {
                return this.vmOpNotificationTimeoutFieldSpecified;
            }
            set {
                this.vmOpNotificationTimeoutFieldSpecified = value;
            }
        }

        public VirtualMachineVirtualDeviceSwap deviceSwap {
            get {
                return this.deviceSwapField;
            }
            set {
                this.deviceSwapField = value;
            }
        }

        public VirtualMachineVirtualPMem pmem {
            get {
                return this.pmemField;
            }
            set {
                this.pmemField = value;
            }
        }

        public VirtualMachineVirtualDeviceGroups deviceGroups {
            get {
                return this.deviceGroupsField;
            }
            set {
                this.deviceGroupsField = value;
            }
        }

        public bool fixedPassthruHotPlugEnabled {
            get {
                return this.fixedPassthruHotPlugEnabledField;
            }
            set {
                this.fixedPassthruHotPlugEnabledField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fixedPassthruHotPlugEnabledSpecified {
            get {
                return this.fixedPassthruHotPlugEnabledFieldSpecified;
            }
            set {
                this.fixedPassthruHotPlugEnabledFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class VirtualMachineConfigInfoDatastoreUrlPair : DynamicData {
        private string nameField;

        private string urlField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class VsanHostDecommissionMode : DynamicData {
        private string objectActionField;

        public string objectAction {
            get {
                return this.objectActionField;
            }
            set {
                this.objectActionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostMaintenanceSpec : DynamicData {
        private VsanHostDecommissionMode vsanModeField;

        private string purposeField;

        public VsanHostDecommissionMode vsanMode {
            get {
                return this.vsanModeField;
            }
            set {
                this.vsanModeField = value;
            }
        }

        public string purpose {
            get {
                return this.purposeField;
            }
            set {
                this.purposeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class HostSystemReconnectSpec : DynamicData {
        private bool syncStateField;

        private bool syncStateFieldSpecified;

        public bool syncState {
            get {
                return this.syncStateField;
            }
            set {
                this.syncStateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool syncStateSpecified {
            get {
                return this.syncStateFieldSpecified;
            }
            set {
                this.syncStateFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class DVSCreateSpec : DynamicData {
        private DVSConfigSpec configSpecField;

        private DistributedVirtualSwitchProductSpec productInfoField;

        private DVSCapability capabilityField;

        public DVSConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }

        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }

        public DVSCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class DVSCapability : DynamicData {
        private bool dvsOperationSupportedField;

        private bool dvsOperationSupportedFieldSpecified;

        private bool dvPortGroupOperationSupportedField;

        private bool dvPortGroupOperationSupportedFieldSpecified;

        private bool dvPortOperationSupportedField;

        private bool dvPortOperationSupportedFieldSpecified;

        private DistributedVirtualSwitchHostProductSpec[] compatibleHostComponentProductInfoField;

        private DVSFeatureCapability featuresSupportedField;

        public bool dvsOperationSupported {
            get {
                return this.dvsOperationSupportedField;
            }
            set {
                this.dvsOperationSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dvsOperationSupportedSpecified {
            get {
                return this.dvsOperationSupportedFieldSpecified;
            }
            set {
                this.dvsOperationSupportedFieldSpecified = value;
            }
        }

        public bool dvPortGroupOperationSupported {
            get {
                return this.dvPortGroupOperationSupportedField;
            }
            set {
                this.dvPortGroupOperationSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dvPortGroupOperationSupportedSpecified {
            get {
                return this.dvPortGroupOperationSupportedFieldSpecified;
            }
            set {
                this.dvPortGroupOperationSupportedFieldSpecified = value;
            }
        }

        public bool dvPortOperationSupported {
            get {
                return this.dvPortOperationSupportedField;
            }
            set {
                this.dvPortOperationSupportedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dvPortOperationSupportedSpecified {
            get {
                return this.dvPortOperationSupportedFieldSpecified;
            }
            set {
                this.dvPortOperationSupportedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("compatibleHostComponentProductInfo")]
        public DistributedVirtualSwitchHostProductSpec[] compatibleHostComponentProductInfo {
            get {
                return this.compatibleHostComponentProductInfoField;
            }
            set {
                this.compatibleHostComponentProductInfoField = value;
            }
        }

        public DVSFeatureCapability featuresSupported {
            get {
                return this.featuresSupportedField;
            }
            set {
                this.featuresSupportedField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public partial class DistributedVirtualSwitchHostProductSpec : DynamicData {
        private string productLineIdField;

        private string versionField;

        public string productLineId {
            get {
                return this.productLineIdField;
            }
            set {
                this.productLineIdField = value;
            }
        }

        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
