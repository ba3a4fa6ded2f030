namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostConfigInfo : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private AboutInfo productField;
        
        private HostDeploymentInfo deploymentInfoField;
        
        private HostHyperThreadScheduleInfo hyperThreadField;
        
        private ServiceConsoleReservationInfo consoleReservationField;
        
        private VirtualMachineMemoryReservationInfo virtualMachineReservationField;
        
        private HostStorageDeviceInfo storageDeviceField;
        
        private HostMultipathStateInfo multipathStateField;
        
        private HostFileSystemVolumeInfo fileSystemVolumeField;
        
        private string[] systemFileField;
        
        private HostNetworkInfo networkField;
        
        private HostVMotionInfo vmotionField;
        
        private HostVirtualNicManagerInfo virtualNicManagerInfoField;
        
        private HostNetCapabilities capabilitiesField;
        
        private HostDatastoreSystemCapabilities datastoreCapabilitiesField;
        
        private HostNetOffloadCapabilities offloadCapabilitiesField;
        
        private HostServiceInfo serviceField;
        
        private HostFirewallInfo firewallField;
        
        private HostAutoStartManagerConfig autoStartField;
        
        private HostDiagnosticPartition activeDiagnosticPartitionField;
        
        private OptionValue[] optionField;
        
        private OptionDef[] optionDefField;
        
        private string datastorePrincipalField;
        
        private ManagedObjectReference localSwapDatastoreField;
        
        private HostSystemSwapConfiguration systemSwapConfigurationField;
        
        private HostSystemResourceInfo systemResourcesField;
        
        private HostDateTimeInfo dateTimeInfoField;
        
        private HostFlagInfo flagsField;
        
        private bool adminDisabledField;
        
        private bool adminDisabledFieldSpecified;
        
        private HostLockdownMode lockdownModeField;
        
        private bool lockdownModeFieldSpecified;
        
        private HostIpmiInfo ipmiField;
        
        private HostSslThumbprintInfo sslThumbprintInfoField;

        private HostSslThumbprintInfo[] sslThumbprintDataField;

        private sbyte[] certificateField;

        private HostPciPassthruInfo[] pciPassthruInfoField;
        
        private HostAuthenticationManagerInfo authenticationManagerInfoField;
        
        private HostFeatureVersionInfo[] featureVersionField;
        
        private PowerSystemCapability powerSystemCapabilityField;
        
        private PowerSystemInfo powerSystemInfoField;
        
        private HostCacheConfigurationInfo[] cacheConfigurationInfoField;
        
        private bool wakeOnLanCapableField;
        
        private bool wakeOnLanCapableFieldSpecified;
        
        private HostFeatureCapability[] featureCapabilityField;
        
        private HostFeatureCapability[] maskedFeatureCapabilityField;
        
        private HostVFlashManagerVFlashConfigInfo vFlashConfigInfoField;
        
        private VsanHostConfigInfo vsanHostConfigField;
        
        private string[] domainListField;
        
        private byte[] scriptCheckSumField;
        
        private byte[] hostConfigCheckSumField;
        
        private byte[] descriptionTreeCheckSumField;
        
        private HostGraphicsInfo[] graphicsInfoField;
        
        private string[] sharedPassthruGpuTypesField;
        
        private HostGraphicsConfig graphicsConfigField;
        
        private HostSharedGpuCapabilities[] sharedGpuCapabilitiesField;
        
        private HostIoFilterInfo[] ioFilterInfoField;
        
        private HostSriovDevicePoolInfo[] sriovDevicePoolField;
        
        private HostAssignableHardwareBinding[] assignableHardwareBindingField;
        
        private HostAssignableHardwareConfig assignableHardwareConfigField;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public AboutInfo product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        public HostDeploymentInfo deploymentInfo {
            get {
                return this.deploymentInfoField;
            }
            set {
                this.deploymentInfoField = value;
            }
        }
        
        public HostHyperThreadScheduleInfo hyperThread {
            get {
                return this.hyperThreadField;
            }
            set {
                this.hyperThreadField = value;
            }
        }
        
        public ServiceConsoleReservationInfo consoleReservation {
            get {
                return this.consoleReservationField;
            }
            set {
                this.consoleReservationField = value;
            }
        }
        
        public VirtualMachineMemoryReservationInfo virtualMachineReservation {
            get {
                return this.virtualMachineReservationField;
            }
            set {
                this.virtualMachineReservationField = value;
            }
        }
        
        public HostStorageDeviceInfo storageDevice {
            get {
                return this.storageDeviceField;
            }
            set {
                this.storageDeviceField = value;
            }
        }
        
        public HostMultipathStateInfo multipathState {
            get {
                return this.multipathStateField;
            }
            set {
                this.multipathStateField = value;
            }
        }
        
        public HostFileSystemVolumeInfo fileSystemVolume {
            get {
                return this.fileSystemVolumeField;
            }
            set {
                this.fileSystemVolumeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("systemFile")]
        public string[] systemFile {
            get {
                return this.systemFileField;
            }
            set {
                this.systemFileField = value;
            }
        }
        
        public HostNetworkInfo network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public HostVMotionInfo vmotion {
            get {
                return this.vmotionField;
            }
            set {
                this.vmotionField = value;
            }
        }
        
        public HostVirtualNicManagerInfo virtualNicManagerInfo {
            get {
                return this.virtualNicManagerInfoField;
            }
            set {
                this.virtualNicManagerInfoField = value;
            }
        }
        
        public HostNetCapabilities capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        public HostDatastoreSystemCapabilities datastoreCapabilities {
            get {
                return this.datastoreCapabilitiesField;
            }
            set {
                this.datastoreCapabilitiesField = value;
            }
        }
        
        public HostNetOffloadCapabilities offloadCapabilities {
            get {
                return this.offloadCapabilitiesField;
            }
            set {
                this.offloadCapabilitiesField = value;
            }
        }
        
        public HostServiceInfo service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public HostFirewallInfo firewall {
            get {
                return this.firewallField;
            }
            set {
                this.firewallField = value;
            }
        }
        
        public HostAutoStartManagerConfig autoStart {
            get {
                return this.autoStartField;
            }
            set {
                this.autoStartField = value;
            }
        }
        
        public HostDiagnosticPartition activeDiagnosticPartition {
            get {
                return this.activeDiagnosticPartitionField;
            }
            set {
                this.activeDiagnosticPartitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public OptionValue[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("optionDef")]
        public OptionDef[] optionDef {
            get {
                return this.optionDefField;
            }
            set {
                this.optionDefField = value;
            }
        }
        
        public string datastorePrincipal {
            get {
                return this.datastorePrincipalField;
            }
            set {
                this.datastorePrincipalField = value;
            }
        }
        
        public ManagedObjectReference localSwapDatastore {
            get {
                return this.localSwapDatastoreField;
            }
            set {
                this.localSwapDatastoreField = value;
            }
        }
        
        public HostSystemSwapConfiguration systemSwapConfiguration {
            get {
                return this.systemSwapConfigurationField;
            }
            set {
                this.systemSwapConfigurationField = value;
            }
        }
        
        public HostSystemResourceInfo systemResources {
            get {
                return this.systemResourcesField;
            }
            set {
                this.systemResourcesField = value;
            }
        }
        
        public HostDateTimeInfo dateTimeInfo {
            get {
                return this.dateTimeInfoField;
            }
            set {
                this.dateTimeInfoField = value;
            }
        }
        
        public HostFlagInfo flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
            }
        }
        
        public bool adminDisabled {
            get {
                return this.adminDisabledField;
            }
            set {
                this.adminDisabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool adminDisabledSpecified {
            get {
                return this.adminDisabledFieldSpecified;
            }
            set {
                this.adminDisabledFieldSpecified = value;
            }
        }
        
        public HostLockdownMode lockdownMode {
            get {
                return this.lockdownModeField;
            }
            set {
                this.lockdownModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lockdownModeSpecified {
            get {
                return this.lockdownModeFieldSpecified;
            }
            set {
                this.lockdownModeFieldSpecified = value;
            }
        }
        
        public HostIpmiInfo ipmi {
            get {
                return this.ipmiField;
            }
            set {
                this.ipmiField = value;
            }
        }
        
        public HostSslThumbprintInfo sslThumbprintInfo {
            get {
                return this.sslThumbprintInfoField;
            }
            set {
                this.sslThumbprintInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sslThumbprintData")]
        public HostSslThumbprintInfo[] sslThumbprintData {
            get {
                return this.sslThumbprintDataField;
            }
            set {
                this.sslThumbprintDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("certificate")]
        public sbyte[] certificate {
            get {
                return this.certificateField;
            }
            set {
                this.certificateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pciPassthruInfo")]
        public HostPciPassthruInfo[] pciPassthruInfo {
            get {
                return this.pciPassthruInfoField;
            }
            set {
                this.pciPassthruInfoField = value;
            }
        }
        
        public HostAuthenticationManagerInfo authenticationManagerInfo {
            get {
                return this.authenticationManagerInfoField;
            }
            set {
                this.authenticationManagerInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureVersion")]
        public HostFeatureVersionInfo[] featureVersion {
            get {
                return this.featureVersionField;
            }
            set {
                this.featureVersionField = value;
            }
        }
        
        public PowerSystemCapability powerSystemCapability {
            get {
                return this.powerSystemCapabilityField;
            }
            set {
                this.powerSystemCapabilityField = value;
            }
        }
        
        public PowerSystemInfo powerSystemInfo {
            get {
                return this.powerSystemInfoField;
            }
            set {
                this.powerSystemInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cacheConfigurationInfo")]
        public HostCacheConfigurationInfo[] cacheConfigurationInfo {
            get {
                return this.cacheConfigurationInfoField;
            }
            set {
                this.cacheConfigurationInfoField = value;
            }
        }
        
        public bool wakeOnLanCapable {
            get {
                return this.wakeOnLanCapableField;
            }
            set {
                this.wakeOnLanCapableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wakeOnLanCapableSpecified {
            get {
                return this.wakeOnLanCapableFieldSpecified;
            }
            set {
                this.wakeOnLanCapableFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("featureCapability")]
        public HostFeatureCapability[] featureCapability {
            get {
                return this.featureCapabilityField;
            }
            set {
                this.featureCapabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maskedFeatureCapability")]
        public HostFeatureCapability[] maskedFeatureCapability {
            get {
                return this.maskedFeatureCapabilityField;
            }
            set {
                this.maskedFeatureCapabilityField = value;
            }
        }
        
        public HostVFlashManagerVFlashConfigInfo vFlashConfigInfo {
            get {
                return this.vFlashConfigInfoField;
            }
            set {
                this.vFlashConfigInfoField = value;
            }
        }
        
        public VsanHostConfigInfo vsanHostConfig {
            get {
                return this.vsanHostConfigField;
            }
            set {
                this.vsanHostConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("domainList")]
        public string[] domainList {
            get {
                return this.domainListField;
            }
            set {
                this.domainListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] scriptCheckSum {
            get {
                return this.scriptCheckSumField;
            }
            set {
                this.scriptCheckSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] hostConfigCheckSum {
            get {
                return this.hostConfigCheckSumField;
            }
            set {
                this.hostConfigCheckSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] descriptionTreeCheckSum {
            get {
                return this.descriptionTreeCheckSumField;
            }
            set {
                this.descriptionTreeCheckSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("graphicsInfo")]
        public HostGraphicsInfo[] graphicsInfo {
            get {
                return this.graphicsInfoField;
            }
            set {
                this.graphicsInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sharedPassthruGpuTypes")]
        public string[] sharedPassthruGpuTypes {
            get {
                return this.sharedPassthruGpuTypesField;
            }
            set {
                this.sharedPassthruGpuTypesField = value;
            }
        }
        
        public HostGraphicsConfig graphicsConfig {
            get {
                return this.graphicsConfigField;
            }
            set {
                this.graphicsConfigField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sharedGpuCapabilities")]
        public HostSharedGpuCapabilities[] sharedGpuCapabilities {
            get {
                return this.sharedGpuCapabilitiesField;
            }
            set {
                this.sharedGpuCapabilitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ioFilterInfo")]
        public HostIoFilterInfo[] ioFilterInfo {
            get {
                return this.ioFilterInfoField;
            }
            set {
                this.ioFilterInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sriovDevicePool")]
        public HostSriovDevicePoolInfo[] sriovDevicePool {
            get {
                return this.sriovDevicePoolField;
            }
            set {
                this.sriovDevicePoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("assignableHardwareBinding")]
        public HostAssignableHardwareBinding[] assignableHardwareBinding {
            get {
                return this.assignableHardwareBindingField;
            }
            set {
                this.assignableHardwareBindingField = value;
            }
        }
        
        public HostAssignableHardwareConfig assignableHardwareConfig {
            get {
                return this.assignableHardwareConfigField;
            }
            set {
                this.assignableHardwareConfigField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostAutoStartManagerConfig : DynamicData {
        
        private AutoStartDefaults defaultsField;
        
        private AutoStartPowerInfo[] powerInfoField;
        
        public AutoStartDefaults defaults {
            get {
                return this.defaultsField;
            }
            set {
                this.defaultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("powerInfo")]
        public AutoStartPowerInfo[] powerInfo {
            get {
                return this.powerInfoField;
            }
            set {
                this.powerInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AutoStartDefaults : DynamicData {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private int startDelayField;
        
        private bool startDelayFieldSpecified;
        
        private int stopDelayField;
        
        private bool stopDelayFieldSpecified;
        
        private bool waitForHeartbeatField;
        
        private bool waitForHeartbeatFieldSpecified;
        
        private string stopActionField;
        
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public int startDelay {
            get {
                return this.startDelayField;
            }
            set {
                this.startDelayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startDelaySpecified {
            get {
                return this.startDelayFieldSpecified;
            }
            set {
                this.startDelayFieldSpecified = value;
            }
        }
        
        public int stopDelay {
            get {
                return this.stopDelayField;
            }
            set {
                this.stopDelayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stopDelaySpecified {
            get {
                return this.stopDelayFieldSpecified;
            }
            set {
                this.stopDelayFieldSpecified = value;
            }
        }
        
        public bool waitForHeartbeat {
            get {
                return this.waitForHeartbeatField;
            }
            set {
                this.waitForHeartbeatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waitForHeartbeatSpecified {
            get {
                return this.waitForHeartbeatFieldSpecified;
            }
            set {
                this.waitForHeartbeatFieldSpecified = value;
            }
        }
        
        public string stopAction {
            get {
                return this.stopActionField;
            }
            set {
                this.stopActionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AutoStartPowerInfo : DynamicData {
        
        private ManagedObjectReference keyField;
        
        private int startOrderField;
        
        private int startDelayField;
        
        private AutoStartWaitHeartbeatSetting waitForHeartbeatField;
        
        private string startActionField;
        
        private int stopDelayField;
        
        private string stopActionField;
        
        public ManagedObjectReference key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public int startOrder {
            get {
                return this.startOrderField;
            }
            set {
                this.startOrderField = value;
            }
        }
        
        public int startDelay {
            get {
                return this.startDelayField;
            }
            set {
                this.startDelayField = value;
            }
        }
        
        public AutoStartWaitHeartbeatSetting waitForHeartbeat {
            get {
                return this.waitForHeartbeatField;
            }
            set {
                this.waitForHeartbeatField = value;
            }
        }
        
        public string startAction {
            get {
                return this.startActionField;
            }
            set {
                this.startActionField = value;
            }
        }
        
        public int stopDelay {
            get {
                return this.stopDelayField;
            }
            set {
                this.stopDelayField = value;
            }
        }
        
        public string stopAction {
            get {
                return this.stopActionField;
            }
            set {
                this.stopActionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostDiagnosticPartition : DynamicData {
        
        private string storageTypeField;

        private string diagnosticTypeField;

        private int slotsField;

        private HostScsiDiskPartition idField;
        
        public string storageType {
            get {
                return this.storageTypeField;
            }
            set {
                this.storageTypeField = value;
            }
        }
        
        public string diagnosticType {
            get {
                return this.diagnosticTypeField;
            }
            set {
                this.diagnosticTypeField = value;
            }
        }
        
        public int slots {
            get {
                return this.slotsField;
            }
            set {
                this.slotsField = value;
            }
        }
        
        public HostScsiDiskPartition id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfiguration : DynamicData {
        
        private HostSystemSwapConfigurationSystemSwapOption[] optionField;
        
        [System.Xml.Serialization.XmlElementAttribute("option")]
        public HostSystemSwapConfigurationSystemSwapOption[] option {
            get {
                return this.optionField;
            }
            set {
                this.optionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfigurationSystemSwapOption : DynamicData {
        
        private int keyField;
        
        public int key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfigurationDatastoreOption : HostSystemSwapConfigurationSystemSwapOption {
        
        private string datastoreField;
        
        public string datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfigurationHostLocalSwapOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfigurationHostCacheOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemSwapConfigurationDisabledOption : HostSystemSwapConfigurationSystemSwapOption {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSystemResourceInfo : DynamicData {
        
        private string keyField;
        
        private ResourceConfigSpec configField;
        
        private HostSystemResourceInfo[] childField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public ResourceConfigSpec config {
            get {
                return this.configField;
            }
            set {
                this.configField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("child")]
        public HostSystemResourceInfo[] child {
            get {
                return this.childField;
            }
            set {
                this.childField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ResourceConfigSpec : DynamicData {
        
        private ManagedObjectReference entityField;
        
        private string changeVersionField;
        
        private System.DateTime lastModifiedField;
        
        private bool lastModifiedFieldSpecified;
        
        private ResourceAllocationInfo cpuAllocationField;
        
        private ResourceAllocationInfo memoryAllocationField;
        
        private string scaleDescendantsSharesField;
        
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        public string changeVersion {
            get {
                return this.changeVersionField;
            }
            set {
                this.changeVersionField = value;
            }
        }
        
        public System.DateTime lastModified {
            get {
                return this.lastModifiedField;
            }
            set {
                this.lastModifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lastModifiedSpecified {
            get {
                return this.lastModifiedFieldSpecified;
            }
            set {
                this.lastModifiedFieldSpecified = value;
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
        
        public string scaleDescendantsShares {
            get {
                return this.scaleDescendantsSharesField;
            }
            set {
                this.scaleDescendantsSharesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSslThumbprintInfo : DynamicData {
        
        private string principalField;
        
        private string ownerTagField;
        
        private string[] sslThumbprintsField;
        
        public string principal {
            get {
                return this.principalField;
            }
            set {
                this.principalField = value;
            }
        }
        
        public string ownerTag {
            get {
                return this.ownerTagField;
            }
            set {
                this.ownerTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sslThumbprints")]
        public string[] sslThumbprints {
            get {
                return this.sslThumbprintsField;
            }
            set {
                this.sslThumbprintsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostPciPassthruInfo : DynamicData {
        
        private string idField;
        
        private string dependentDeviceField;
        
        private bool passthruEnabledField;
        
        private bool passthruCapableField;
        
        private bool passthruActiveField;
        
        private string hardwareLabelField;
        
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string dependentDevice {
            get {
                return this.dependentDeviceField;
            }
            set {
                this.dependentDeviceField = value;
            }
        }
        
        public bool passthruEnabled {
            get {
                return this.passthruEnabledField;
            }
            set {
                this.passthruEnabledField = value;
            }
        }
        
        public bool passthruCapable {
            get {
                return this.passthruCapableField;
            }
            set {
                this.passthruCapableField = value;
            }
        }
        
        public bool passthruActive {
            get {
                return this.passthruActiveField;
            }
            set {
                this.passthruActiveField = value;
            }
        }
        
        public string hardwareLabel {
            get {
                return this.hardwareLabelField;
            }
            set {
                this.hardwareLabelField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostSriovInfo : HostPciPassthruInfo {
        
        private bool sriovEnabledField;
        
        private bool sriovCapableField;
        
        private bool sriovActiveField;
        
        private int numVirtualFunctionRequestedField;
        
        private int numVirtualFunctionField;
        
        private int maxVirtualFunctionSupportedField;
        
        public bool sriovEnabled {
            get {
                return this.sriovEnabledField;
            }
            set {
                this.sriovEnabledField = value;
            }
        }
        
        public bool sriovCapable {
            get {
                return this.sriovCapableField;
            }
            set {
                this.sriovCapableField = value;
            }
        }
        
        public bool sriovActive {
            get {
                return this.sriovActiveField;
            }
            set {
                this.sriovActiveField = value;
            }
        }
        
        public int numVirtualFunctionRequested {
            get {
                return this.numVirtualFunctionRequestedField;
            }
            set {
                this.numVirtualFunctionRequestedField = value;
            }
        }
        
        public int numVirtualFunction {
            get {
                return this.numVirtualFunctionField;
            }
            set {
                this.numVirtualFunctionField = value;
            }
        }
        
        public int maxVirtualFunctionSupported {
            get {
                return this.maxVirtualFunctionSupportedField;
            }
            set {
                this.maxVirtualFunctionSupportedField = value;
            }
        }
    }
}
