namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostVFlashManagerVFlashResourceRunTimeInfo : DynamicData {
        
        private long usageField;
        
        private long capacityField;
        
        private bool accessibleField;
        
        private long capacityForVmCacheField;
        
        private long freeForVmCacheField;
        
        /// <remarks/>
        public long usage {
            get {
                return this.usageField;
            }
            set {
                this.usageField = value;
            }
        }
        
        /// <remarks/>
        public long capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
        
        /// <remarks/>
        public bool accessible {
            get {
                return this.accessibleField;
            }
            set {
                this.accessibleField = value;
            }
        }
        
        /// <remarks/>
        public long capacityForVmCache {
            get {
                return this.capacityForVmCacheField;
            }
            set {
                this.capacityForVmCacheField = value;
            }
        }
        
        /// <remarks/>
        public long freeForVmCache {
            get {
                return this.freeForVmCacheField;
            }
            set {
                this.freeForVmCacheField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNetworkResourceRuntime : DynamicData {
        
        private HostPnicNetworkResourceInfo[] pnicResourceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pnicResourceInfo")]
        public HostPnicNetworkResourceInfo[] pnicResourceInfo {
            get {
                return this.pnicResourceInfoField;
            }
            set {
                this.pnicResourceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPnicNetworkResourceInfo : DynamicData {
        
        private string pnicDeviceField;

        private long availableBandwidthForVMTrafficField;
        
        private bool availableBandwidthForVMTrafficFieldSpecified;
        
        private long unusedBandwidthForVMTrafficField;
        
        private bool unusedBandwidthForVMTrafficFieldSpecified;
        
        private HostPlacedVirtualNicIdentifier[] placedVirtualNicsField;
        
        /// <remarks/>
        public string pnicDevice {
            get {
                return this.pnicDeviceField;
            }
            set {
                this.pnicDeviceField = value;
            }
        }
        
        /// <remarks/>
        public long availableBandwidthForVMTraffic {
            get {
                return this.availableBandwidthForVMTrafficField;
            }
            set {
                this.availableBandwidthForVMTrafficField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool availableBandwidthForVMTrafficSpecified {
            get {
                return this.availableBandwidthForVMTrafficFieldSpecified;
            }
            set {
                this.availableBandwidthForVMTrafficFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long unusedBandwidthForVMTraffic {
            get {
                return this.unusedBandwidthForVMTrafficField;
            }
            set {
                this.unusedBandwidthForVMTrafficField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unusedBandwidthForVMTrafficSpecified {
            get {
                return this.unusedBandwidthForVMTrafficFieldSpecified;
            }
            set {
                this.unusedBandwidthForVMTrafficFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("placedVirtualNics")]
        public HostPlacedVirtualNicIdentifier[] placedVirtualNics {
            get {
                return this.placedVirtualNicsField;
            }
            set {
                this.placedVirtualNicsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostPlacedVirtualNicIdentifier : DynamicData {
        
        private ManagedObjectReference vmField;
        
        private string vnicKeyField;
        
        private int reservationField;
        
        private bool reservationFieldSpecified;
        
        /// <remarks/>
        public ManagedObjectReference vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }
        
        /// <remarks/>
        public string vnicKey {
            get {
                return this.vnicKeyField;
            }
            set {
                this.vnicKeyField = value;
            }
        }
        
        /// <remarks/>
        public int reservation {
            get {
                return this.reservationField;
            }
            set {
                this.reservationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reservationSpecified {
            get {
                return this.reservationFieldSpecified;
            }
            set {
                this.reservationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostRuntimeInfoNetworkRuntimeInfo : DynamicData {
        
        private HostRuntimeInfoNetStackInstanceRuntimeInfo[] netStackInstanceRuntimeInfoField;

        private HostNetworkResourceRuntime networkResourceRuntimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("netStackInstanceRuntimeInfo")]
        public HostRuntimeInfoNetStackInstanceRuntimeInfo[] netStackInstanceRuntimeInfo {
            get {
                return this.netStackInstanceRuntimeInfoField;
            }
            set {
                this.netStackInstanceRuntimeInfoField = value;
            }
        }
        
        /// <remarks/>
        public HostNetworkResourceRuntime networkResourceRuntime {
            get {
                return this.networkResourceRuntimeField;
            }
            set {
                this.networkResourceRuntimeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostRuntimeInfoNetStackInstanceRuntimeInfo : DynamicData {
        
        private string netStackInstanceKeyField;
        
        private string stateField;
        
        private string[] vmknicKeysField;
        
        private int maxNumberOfConnectionsField;

        private bool maxNumberOfConnectionsFieldSpecified;
        
        private bool currentIpV6EnabledField;
        
        private bool currentIpV6EnabledFieldSpecified;
        
        /// <remarks/>
        public string netStackInstanceKey {
            get {
                return this.netStackInstanceKeyField;
            }
            set {
                this.netStackInstanceKeyField = value;
            }
        }
        
        /// <remarks/>
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmknicKeys")]
        public string[] vmknicKeys {
            get {
                return this.vmknicKeysField;
            }
            set {
                this.vmknicKeysField = value;
            }
        }
        
        /// <remarks/>
        public int maxNumberOfConnections {
            get {
                return this.maxNumberOfConnectionsField;
            }
            set {
                this.maxNumberOfConnectionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxNumberOfConnectionsSpecified {
            get {
                return this.maxNumberOfConnectionsFieldSpecified;
            }
            set {
                this.maxNumberOfConnectionsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool currentIpV6Enabled {
            get {
                return this.currentIpV6EnabledField;
            }
            set {
                this.currentIpV6EnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currentIpV6EnabledSpecified {
            get {
                return this.currentIpV6EnabledFieldSpecified;
            }
            set {
                this.currentIpV6EnabledFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VsanHostRuntimeInfo : DynamicData {
        
        private VsanHostMembershipInfo[] membershipListField;
        
        private VsanHostRuntimeInfoDiskIssue[] diskIssuesField;
        
        private int accessGenNoField;

        private bool accessGenNoFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("membershipList")]
        public VsanHostMembershipInfo[] membershipList {
            get {
                return this.membershipListField;
            }
            set {
                this.membershipListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("diskIssues")]
        public VsanHostRuntimeInfoDiskIssue[] diskIssues {
            get {
                return this.diskIssuesField;
            }
            set {
                this.diskIssuesField = value;
            }
        }
        
        /// <remarks/>
        public int accessGenNo {
            get {
                return this.accessGenNoField;
            }
            set {
                this.accessGenNoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accessGenNoSpecified {
            get {
                return this.accessGenNoFieldSpecified;
            }
            set {
                this.accessGenNoFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VsanHostMembershipInfo : DynamicData {
        
        private string nodeUuidField;
        
        private string hostnameField;
        
        /// <remarks/>
        public string nodeUuid {
            get {
                return this.nodeUuidField;
            }
            set {
                this.nodeUuidField = value;
            }
        }
        
        /// <remarks/>
        public string hostname {
            get {
                return this.hostnameField;
            }
            set {
                this.hostnameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VsanHostRuntimeInfoDiskIssue : DynamicData {
        
        private string diskIdField;
        
        private string issueField;
        
        /// <remarks/>
        public string diskId {
            get {
                return this.diskIdField;
            }
            set {
                this.diskIdField = value;
            }
        }
        
        /// <remarks/>
        public string issue {
            get {
                return this.issueField;
            }
            set {
                this.issueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DpuStatusInfo : HostHardwareElementInfo {
        
        private string dpuIdField;
        
        private HostFru fruField;

        private DpuStatusInfoOperationalInfo[] sensorsField;
        
        /// <remarks/>
        public string dpuId {
            get {
                return this.dpuIdField;
            }
            set {
                this.dpuIdField = value;
            }
        }
        
        /// <remarks/>
        public HostFru fru {
            get {
                return this.fruField;
            }
            set {
                this.fruField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sensors")]
        public DpuStatusInfoOperationalInfo[] sensors {
            get {
                return this.sensorsField;
            }
            set {
                this.sensorsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostFru : DynamicData {
        
        private string typeField;
        
        private string partNameField;
        
        private string partNumberField;
        
        private string manufacturerField;
        
        private string serialNumberField;
        
        private System.DateTime mfgTimeStampField;

        private bool mfgTimeStampFieldSpecified;
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string partName {
            get {
                return this.partNameField;
            }
            set {
                this.partNameField = value;
            }
        }
        
        /// <remarks/>
        public string partNumber {
            get {
                return this.partNumberField;
            }
            set {
                this.partNumberField = value;
            }
        }
        
        /// <remarks/>
        public string manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        /// <remarks/>
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime mfgTimeStamp {
            get {
                return this.mfgTimeStampField;
            }
            set {
                this.mfgTimeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mfgTimeStampSpecified {
            get {
                return this.mfgTimeStampFieldSpecified;
            }
            set {
                this.mfgTimeStampFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DpuStatusInfoOperationalInfo : DynamicData {
        
        private string sensorIdField;
        
        private ElementDescription healthStateField;
        
        private string readingField;
        
        private string unitsField;
        
        private System.DateTime timeStampField;

        private bool timeStampFieldSpecified;
        
        /// <remarks/>
        public string sensorId {
            get {
                return this.sensorIdField;
            }
            set {
                this.sensorIdField = value;
            }
        }
        
        /// <remarks/>
        public ElementDescription healthState {
            get {
                return this.healthStateField;
            }
            set {
                this.healthStateField = value;
            }
        }
        
        /// <remarks/>
        public string reading {
            get {
                return this.readingField;
            }
            set {
                this.readingField = value;
            }
        }
        
        /// <remarks/>
        public string units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeStampSpecified {
            get {
                return this.timeStampFieldSpecified;
            }
            set {
                this.timeStampFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostStorageElementInfo : HostHardwareElementInfo {
        
        private HostStorageOperationalInfo[] operationalInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("operationalInfo")]
        public HostStorageOperationalInfo[] operationalInfo {
            get {
                return this.operationalInfoField;
            }
            set {
                this.operationalInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostStorageOperationalInfo : DynamicData {
        
        private string propertyField;
        
        private string valueField;
        
        /// <remarks/>
        public string property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
        
        /// <remarks/>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSystemHealthInfo : DynamicData {
        
        private HostNumericSensorInfo[] numericSensorInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("numericSensorInfo")]
        public HostNumericSensorInfo[] numericSensorInfo {
            get {
                return this.numericSensorInfoField;
            }
            set {
                this.numericSensorInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostNumericSensorInfo : DynamicData {
        
        private string nameField;
        
        private ElementDescription healthStateField;
        
        private long currentReadingField;
        
        private int unitModifierField;
        
        private string baseUnitsField;
        
        private string rateUnitsField;
        
        private string sensorTypeField;
        
        private string idField;
        
        private long sensorNumberField;
        
        private bool sensorNumberFieldSpecified;
        
        private string timeStampField;
        
        private HostFru fruField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public ElementDescription healthState {
            get {
                return this.healthStateField;
            }
            set {
                this.healthStateField = value;
            }
        }
        
        /// <remarks/>
        public long currentReading {
            get {
                return this.currentReadingField;
            }
            set {
                this.currentReadingField = value;
            }
        }
        
        /// <remarks/>
        public int unitModifier {
            get {
                return this.unitModifierField;
            }
            set {
                this.unitModifierField = value;
            }
        }
        
        /// <remarks/>
        public string baseUnits {
            get {
                return this.baseUnitsField;
            }
            set {
                this.baseUnitsField = value;
            }
        }
        
        /// <remarks/>
        public string rateUnits {
            get {
                return this.rateUnitsField;
            }
            set {
                this.rateUnitsField = value;
            }
        }
        
        /// <remarks/>
        public string sensorType {
            get {
                return this.sensorTypeField;
            }
            set {
                this.sensorTypeField = value;
            }
        }
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public long sensorNumber {
            get {
                return this.sensorNumberField;
            }
            set {
                this.sensorNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sensorNumberSpecified {
            get {
                return this.sensorNumberFieldSpecified;
            }
            set {
                this.sensorNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string timeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        /// <remarks/>
        public HostFru fru {
            get {
                return this.fruField;
            }
            set {
                this.fruField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HealthSystemRuntime : DynamicData {
        
        private HostSystemHealthInfo systemHealthInfoField;
        
        private HostHardwareStatusInfo hardwareStatusInfoField;

        /// <remarks/>
        public HostSystemHealthInfo systemHealthInfo {
            get {
                return this.systemHealthInfoField;
            }
            set {
                this.systemHealthInfoField = value;
            }
        }
        
        /// <remarks/>
        public HostHardwareStatusInfo hardwareStatusInfo {
            get {
                return this.hardwareStatusInfoField;
            }
            set {
                this.hardwareStatusInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostRuntimeInfo : DynamicData {
        
        private HostSystemConnectionState connectionStateField;
        
        private HostSystemPowerState powerStateField;
        
        private string standbyModeField;
        
        private bool inMaintenanceModeField;
        
        private bool inQuarantineModeField;
        
        private bool inQuarantineModeFieldSpecified;
        
        private 
        System.DateTime bootTimeField;
        
        private bool bootTimeFieldSpecified;
        
        private HealthSystemRuntime healthSystemRuntimeField;
        
        private ClusterDasFdmHostState dasHostStateField;
        
        private HostTpmDigestInfo[] tpmPcrValuesField;
        
        private VsanHostRuntimeInfo vsanRuntimeInfoField;
        
        private HostRuntimeInfoNetworkRuntimeInfo networkRuntimeInfoField;
        
        private HostVFlashManagerVFlashResourceRunTimeInfo vFlashResourceRuntimeInfoField;
        
        private 
        long hostMaxVirtualDiskCapacityField;

        private bool hostMaxVirtualDiskCapacityFieldSpecified;
        
        private string cryptoStateField;
        
        private CryptoKeyId cryptoKeyIdField;
        
        private string statelessNvdsMigrationReadyField;
        
        private HostRuntimeInfoStateEncryptionInfo stateEncryptionField;
        
        /// <remarks/>
        public HostSystemConnectionState connectionState {
            get {
                return this.connectionStateField;
            }
            set {
                this.connectionStateField = value;
            }
        }
        
        /// <remarks/>
        public HostSystemPowerState powerState {
            get {
                return this.powerStateField;
            }
            set {
                this.powerStateField = value;
            }
        }
        
        /// <remarks/>
        public string standbyMode {
            get {
                return this.standbyModeField;
            }
            set {
                this.standbyModeField = value;
            }
        }
        
        /// <remarks/>
        public bool inMaintenanceMode {
            get {
                return this.inMaintenanceModeField;
            }
            set {
                this.inMaintenanceModeField = value;
            }
        }
        
        /// <remarks/>
        public bool inQuarantineMode {
            get {
                return this.inQuarantineModeField;
            }
            set {
                this.inQuarantineModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inQuarantineModeSpecified {
            get {
                return this.inQuarantineModeFieldSpecified;
            }
            set {
                this.inQuarantineModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime bootTime {
            get {
                return this.bootTimeField;
            }
            set {
                this.bootTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bootTimeSpecified {
            get {
                return this.bootTimeFieldSpecified;
            }
            set {
                this.bootTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public HealthSystemRuntime healthSystemRuntime {
            get {
                return this.healthSystemRuntimeField;
            }
            set {
                this.healthSystemRuntimeField = value;
            }
        }
        
        /// <remarks/>
        public ClusterDasFdmHostState dasHostState {
            get {
                return this.dasHostStateField;
            }
            set {
                this.dasHostStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("tpmPcrValues")]
        public HostTpmDigestInfo[] tpmPcrValues {
            get {
                return this.tpmPcrValuesField;
            }
            set {
                this.tpmPcrValuesField = value;
            }
        }
        
        /// <remarks/>
        public VsanHostRuntimeInfo vsanRuntimeInfo {
            get {
                return this.vsanRuntimeInfoField;
            }
            set {
                this.vsanRuntimeInfoField = value;
            }
        }

        /// <remarks/>
        public HostRuntimeInfoNetworkRuntimeInfo networkRuntimeInfo {
            get {
                return this.networkRuntimeInfoField;
            }
            set {
                this.networkRuntimeInfoField = value;
            }
        }

        /// <remarks/>
        public HostVFlashManagerVFlashResourceRunTimeInfo vFlashResourceRuntimeInfo {
            get {
                return this.vFlashResourceRuntimeInfoField;
            }
            set {
                this.vFlashResourceRuntimeInfoField = value;
            }
        }
        
        /// <remarks/>
        public long hostMaxVirtualDiskCapacity {
            get {
                return this.hostMaxVirtualDiskCapacityField;
            }
            set {
                this.hostMaxVirtualDiskCapacityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hostMaxVirtualDiskCapacitySpecified {
            get {
                return this.hostMaxVirtualDiskCapacityFieldSpecified;
            }
            set {
                this.hostMaxVirtualDiskCapacityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string cryptoState {
            get {
                return this.cryptoStateField;
            }
            set {
                this.cryptoStateField = value;
            }
        }
        
        /// <remarks/>
        public CryptoKeyId cryptoKeyId {
            get {
                return this.cryptoKeyIdField;
            }
            set {
                this.cryptoKeyIdField = value;
            }
        }
        
        /// <remarks/>
        public string statelessNvdsMigrationReady {
            get {
                return this.statelessNvdsMigrationReadyField;
            }
            set {
                this.statelessNvdsMigrationReadyField = value;
            }
        }
        
        /// <remarks/>
        public HostRuntimeInfoStateEncryptionInfo stateEncryption {
            get {
                return this.stateEncryptionField;
            }
            set {
                this.stateEncryptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterDasFdmHostState : DynamicData {
        
        private string stateField;
        
        private ManagedObjectReference stateReporterField;
        
        /// <remarks/>
        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference stateReporter {
            get {
                return this.stateReporterField;
            }
            set {
                this.stateReporterField = value;
            }
        }
    }
}
