using System.Diagnostics;
using System.Xml.Serialization;

namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    public class VirtualMachineConfigSpec : DynamicData {
        
        private string changeVersionField;
        
        private string nameField;
        
        private string versionField;
        
        private System.DateTime createDateField;
        
        private bool createDateFieldSpecified;
        
        private string uuidField;
        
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
        
        private string npivWorldWideNameOpField;
        
        private string locationIdField;
        
        private string guestIdField;

        private string alternateGuestNameField;
        
        private string annotationField;
        
        private VirtualMachineFileInfo filesField;
        
        private ToolsConfigInfo toolsField;
        
        private VirtualMachineFlagInfo flagsField;
        
        private VirtualMachineConsolePreferences consolePreferencesField;
        
        private VirtualMachineDefaultPowerOpInfo powerOpInfoField;
        
        private bool rebootPowerOffField;
        
        private bool rebootPowerOffFieldSpecified;
        
        private int numCPUsField;
        
        private bool numCPUsFieldSpecified;
        
        private VirtualMachineVcpuConfig[] vcpuConfigField;
        
        private int numCoresPerSocketField;
        
        private bool numCoresPerSocketFieldSpecified;
        
        private long memoryMBField;
        
        private bool memoryMBFieldSpecified;
        
        private bool memoryHotAddEnabledField;
        
        private bool memoryHotAddEnabledFieldSpecified;
        
        private bool cpuHotAddEnabledField;
        
        private bool cpuHotAddEnabledFieldSpecified;
        
        private bool cpuHotRemoveEnabledField;
        
        private bool cpuHotRemoveEnabledFieldSpecified;
        
        private bool virtualICH7MPresentField;
        
        private bool virtualICH7MPresentFieldSpecified;
        
        private bool virtualSMCPresentField;
        
        private bool virtualSMCPresentFieldSpecified;
        
        private VirtualDeviceConfigSpec[] deviceChangeField;
        
        private ResourceAllocationInfo cpuAllocationField;
        
        private ResourceAllocationInfo memoryAllocationField;
        
        private LatencySensitivity latencySensitivityField;

        private VirtualMachineAffinityInfo cpuAffinityField;
        
        private VirtualMachineAffinityInfo memoryAffinityField;
        
        private VirtualMachineNetworkShaperInfo networkShaperField;
        
        private VirtualMachineCpuIdInfoSpec[] cpuFeatureMaskField;
        
        private OptionValue[] extraConfigField;
        
        private string swapPlacementField;
        
        private VirtualMachineBootOptions bootOptionsField;
        
        private VmConfigSpec vAppConfigField;
        
        private FaultToleranceConfigInfo ftInfoField;
        
        private ReplicationConfigSpec repConfigField;
        
        private bool vAppConfigRemovedField;
        
        private bool vAppConfigRemovedFieldSpecified;
        
        private bool vAssertsEnabledField;
        
        private bool vAssertsEnabledFieldSpecified;
        
        private bool changeTrackingEnabledField;
        
        private bool changeTrackingEnabledFieldSpecified;
        
        private string firmwareField;
        
        private int      maxMksConnectionsField;
        
        private bool     maxMksConnectionsFieldSpecified;
        
        private bool guestAutoLockEnabledField;
        
        private bool guestAutoLockEnabledFieldSpecified;
        
        private ManagedByInfo managedByField;
        
        private bool memoryReservationLockedToMaxField;
        
        private bool memoryReservationLockedToMaxFieldSpecified;
        
        private bool nestedHVEnabledField;
        
        private bool nestedHVEnabledFieldSpecified;
        
        private bool vPMCEnabledField;
        
        private bool vPMCEnabledFieldSpecified;
        
        private ScheduledHardwareUpgradeInfo scheduledHardwareUpgradeInfoField;
        
        private VirtualMachineProfileSpec[] vmProfileField;
        
        private bool messageBusTunnelEnabledField;
        
        private bool messageBusTunnelEnabledFieldSpecified;
        
        private CryptoSpec cryptoField;
        
        private string migrateEncryptionField;
        
        private VirtualMachineSgxInfo sgxInfoField;
        
        private string ftEncryptionModeField;
        
        private VirtualMachineGuestMonitoringModeInfo guestMonitoringModeInfoField;
        
        private bool sevEnabledField;
        
        private bool sevEnabledFieldSpecified;
        
        private VirtualMachineVirtualNuma virtualNumaField;
        
        private string motherboardLayoutField;
        
        private bool pmemFailoverEnabledField;
        
        private bool pmemFailoverEnabledFieldSpecified;
        
        private bool vmxStatsCollectionEnabledField;

        private bool vmxStatsCollectionEnabledFieldSpecified;
        
        private bool vmOpNotificationToAppEnabledField;
        
        private bool vmOpNotificationToAppEnabledFieldSpecified;
        
        private long vmOpNotificationTimeoutField;
        
        private bool vmOpNotificationTimeoutFieldSpecified;
        
        private VirtualMachineVirtualDeviceSwap deviceSwapField;
        
        private int simultaneousThreadsField;
        
        private bool simultaneousThreadsFieldSpecified;
        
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
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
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
        
        public string npivWorldWideNameOp {
            get {
                return this.npivWorldWideNameOpField;
            }
            set {
                this.npivWorldWideNameOpField = value;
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
        
        public VirtualMachineDefaultPowerOpInfo powerOpInfo {
            get {
                return this.powerOpInfoField;
            }
            set {
                this.powerOpInfoField = value;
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
        
        public int numCPUs {
            get {
                return this.numCPUsField;
            }
            set {
                this.numCPUsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numCPUsSpecified {
            get {
                return this.numCPUsFieldSpecified;
            }
            set {
                this.numCPUsFieldSpecified = value;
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
        
        public int numCoresPerSocket {
            get {
                return this.numCoresPerSocketField;
            }
            set {
                this.numCoresPerSocketField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numCoresPerSocketSpecified {
            get {
                return this.numCoresPerSocketFieldSpecified;
            }
            set {
                this.numCoresPerSocketFieldSpecified = value;
            }
        }
        
        public long memoryMB {
            get {
                return this.memoryMBField;
            }
            set {
                this.memoryMBField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool memoryMBSpecified {
            get {
                return this.memoryMBFieldSpecified;
            }
            set {
                this.memoryMBFieldSpecified = value;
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
        
        public bool virtualICH7MPresent {
            get {
                return this.virtualICH7MPresentField;
            }
            set {
                this.virtualICH7MPresentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualICH7MPresentSpecified {
            get {
                return this.virtualICH7MPresentFieldSpecified;
            }
            set {
                this.virtualICH7MPresentFieldSpecified = value;
            }
        }
        
        public bool virtualSMCPresent {
            get {
                return this.virtualSMCPresentField;
            }
            set {
                this.virtualSMCPresentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool virtualSMCPresentSpecified {
            get {
                return this.virtualSMCPresentFieldSpecified;
            }
            set {
                this.virtualSMCPresentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("deviceChange")]
        public VirtualDeviceConfigSpec[] deviceChange {
            get {
                return this.deviceChangeField;
            }
            set {
                this.deviceChangeField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("cpuFeatureMask")]
        public VirtualMachineCpuIdInfoSpec[] cpuFeatureMask {
            get {
                return this.cpuFeatureMaskField;
            }
            set {
                this.cpuFeatureMaskField = value;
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
        
        public VmConfigSpec vAppConfig {
            get {
                return this.vAppConfigField;
            }
            set {
                this.vAppConfigField = value;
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
        
        public bool vAppConfigRemoved {
            get {
                return this.vAppConfigRemovedField;
            }
            set {
                this.vAppConfigRemovedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vAppConfigRemovedSpecified {
            get {
                return this.vAppConfigRemovedFieldSpecified;
            }
            set {
                this.vAppConfigRemovedFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("vmProfile")]
        public VirtualMachineProfileSpec[] vmProfile {
            get {
                return this.vmProfileField;
            }
            set {
                this.vmProfileField = value;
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
        
        public CryptoSpec crypto {
            get {
                return this.cryptoField;
            }
            set {
                this.cryptoField = value;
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
        
        public VirtualMachineVirtualNuma virtualNuma {
            get {
                return this.virtualNumaField;
            }
            set {
                this.virtualNumaField = value;
            }
        }
        
        public string motherboardLayout {
            get {
                return this.motherboardLayoutField;
            }
            set {
                this.motherboardLayoutField = value;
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
        
        public int simultaneousThreads {
            get {
                return this.simultaneousThreadsField;
            }
            set {
                this.simultaneousThreadsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool simultaneousThreadsSpecified {
            get {
                return this.simultaneousThreadsFieldSpecified;
            }
            set {
                this.simultaneousThreadsFieldSpecified = value;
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
}
