namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ExtendedDescription : Description {
        
        private string messageCatalogKeyPrefixField;
        
        private KeyAnyValue[] messageArgField;
        
        /// <remarks/>
        public string messageCatalogKeyPrefix {
            get {
                return this.messageCatalogKeyPrefixField;
            }
            set {
                this.messageCatalogKeyPrefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("messageArg")]
        public KeyAnyValue[] messageArg {
            get {
                return this.messageArgField;
            }
            set {
                this.messageArgField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class KeyAnyValue : DynamicData {
        
        private string keyField;
        
        private object valueField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public object value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ElementDescription : Description {
        
        private string keyField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OptionDef : ElementDescription {
        
        private OptionType optionTypeField;
        
        /// <remarks/>
        public OptionType optionType {
            get {
                return this.optionTypeField;
            }
            set {
                this.optionTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OptionType : DynamicData {
        
        private bool valueIsReadonlyField;
        
        private bool valueIsReadonlyFieldSpecified;
        
        /// <remarks/>
        public bool valueIsReadonly {
            get {
                return this.valueIsReadonlyField;
            }
            set {
                this.valueIsReadonlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueIsReadonlySpecified {
            get {
                return this.valueIsReadonlyFieldSpecified;
            }
            set {
                this.valueIsReadonlyFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StringOption : OptionType {
        
        private string defaultValueField;
        
        private string validCharactersField;
        
        /// <remarks/>
        public string defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        /// <remarks/>
        public string validCharacters {
            get {
                return this.validCharactersField;
            }
            set {
                this.validCharactersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LongOption : OptionType {
        
        private long minField;
        
        private long maxField;
        
        private long defaultValueField;
        
        /// <remarks/>
        public long min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        public long max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        public long defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IntOption : OptionType {
        
        private int minField;
        
        private int maxField;
        
        private int defaultValueField;
        
        /// <remarks/>
        public int min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        public int max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        public int defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FloatOption : OptionType {
        
        private float minField;
        
        private float maxField;
        
        private float defaultValueField;
        
        /// <remarks/>
        public float min {
            get {
                return this.minField;
            }
            set {
                this.minField = value;
            }
        }
        
        /// <remarks/>
        public float max {
            get {
                return this.maxField;
            }
            set {
                this.maxField = value;
            }
        }
        
        /// <remarks/>
        public float defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChoiceOption : OptionType {
        
        private ElementDescription[] choiceInfoField;
        
        private int defaultIndexField;
        
        private bool defaultIndexFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("choiceInfo")]
        public ElementDescription[] choiceInfo {
            get {
                return this.choiceInfoField;
            }
            set {
                this.choiceInfoField = value;
            }
        }
        
        /// <remarks/>
        public int defaultIndex {
            get {
                return this.defaultIndexField;
            }
            set {
                this.defaultIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultIndexSpecified {
            get {
                return this.defaultIndexFieldSpecified;
            }
            set {
                this.defaultIndexFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BoolOption : OptionType {
        
        private bool supportedField;
        
        private bool defaultValueField;
        
        /// <remarks/>
        public bool supported {
            get {
                return this.supportedField;
            }
            set {
                this.supportedField = value;
            }
        }
        
        /// <remarks/>
        public bool defaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FeatureEVCMode : ElementDescription {
        
        private HostFeatureMask[] maskField;
        
        private HostFeatureCapability[] capabilityField;
        
        private VirtualMachineFeatureRequirement[] requirementField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("mask")]
        public HostFeatureMask[] mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("capability")]
        public HostFeatureCapability[] capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("requirement")]
        public VirtualMachineFeatureRequirement[] requirement {
            get {
                return this.requirementField;
            }
            set {
                this.requirementField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostFeatureMask : DynamicData {
        
        private string keyField;
        
        private string featureNameField;
        
        private string valueField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string featureName {
            get {
                return this.featureNameField;
            }
            set {
                this.featureNameField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostFeatureCapability : DynamicData {
        
        private string keyField;
        
        private string featureNameField;
        
        private string valueField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string featureName {
            get {
                return this.featureNameField;
            }
            set {
                this.featureNameField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineFeatureRequirement : DynamicData {
        
        private string keyField;
        
        private string featureNameField;
        
        private string valueField;
        
        /// <remarks/>
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        /// <remarks/>
        public string featureName {
            get {
                return this.featureNameField;
            }
            set {
                this.featureNameField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ExtendedElementDescription : ElementDescription {
        
        private string messageCatalogKeyPrefixField;
        
        private KeyAnyValue[] messageArgField;
        
        /// <remarks/>
        public string messageCatalogKeyPrefix {
            get {
                return this.messageCatalogKeyPrefixField;
            }
            set {
                this.messageCatalogKeyPrefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("messageArg")]
        public KeyAnyValue[] messageArg {
            get {
                return this.messageArgField;
            }
            set {
                this.messageArgField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EVCMode : ElementDescription {
        
        private HostCpuIdInfo[] guaranteedCPUFeaturesField;
        
        private HostFeatureCapability[] featureCapabilityField;
        
        private HostFeatureMask[] featureMaskField;
        
        private VirtualMachineFeatureRequirement[] featureRequirementField;
        
        private string vendorField;
        
        private string[] trackField;
        
        private int vendorTierField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("guaranteedCPUFeatures")]
        public HostCpuIdInfo[] guaranteedCPUFeatures {
            get {
                return this.guaranteedCPUFeaturesField;
            }
            set {
                this.guaranteedCPUFeaturesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureCapability")]
        public HostFeatureCapability[] featureCapability {
            get {
                return this.featureCapabilityField;
            }
            set {
                this.featureCapabilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureMask")]
        public HostFeatureMask[] featureMask {
            get {
                return this.featureMaskField;
            }
            set {
                this.featureMaskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureRequirement")]
        public VirtualMachineFeatureRequirement[] featureRequirement {
            get {
                return this.featureRequirementField;
            }
            set {
                this.featureRequirementField = value;
            }
        }
        
        /// <remarks/>
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("track")]
        public string[] track {
            get {
                return this.trackField;
            }
            set {
                this.trackField = value;
            }
        }
        
        /// <remarks/>
        public int vendorTier {
            get {
                return this.vendorTierField;
            }
            set {
                this.vendorTierField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostCpuIdInfo : DynamicData {
        
        private int levelField;
        
        private string vendorField;
        
        private string eaxField;
        
        private string ebxField;
        
        private string ecxField;
        
        private string edxField;
        
        /// <remarks/>
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        
        /// <remarks/>
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        public string eax {
            get {
                return this.eaxField;
            }
            set {
                this.eaxField = value;
            }
        }
        
        /// <remarks/>
        public string ebx {
            get {
                return this.ebxField;
            }
            set {
                this.ebxField = value;
            }
        }
        
        /// <remarks/>
        public string ecx {
            get {
                return this.ecxField;
            }
            set {
                this.ecxField = value;
            }
        }
        
        /// <remarks/>
        public string edx {
            get {
                return this.edxField;
            }
            set {
                this.edxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualDeviceConnectInfo : DynamicData {
        
        private string migrateConnectField;
        
        private bool startConnectedField;
        
        private bool allowGuestControlField;
        
        private bool connectedField;
        
        private string statusField;
        
        /// <remarks/>
        public string migrateConnect {
            get {
                return this.migrateConnectField;
            }
            set {
                this.migrateConnectField = value;
            }
        }
        
        /// <remarks/>
        public bool startConnected {
            get {
                return this.startConnectedField;
            }
            set {
                this.startConnectedField = value;
            }
        }
        
        /// <remarks/>
        public bool allowGuestControl {
            get {
                return this.allowGuestControlField;
            }
            set {
                this.allowGuestControlField = value;
            }
        }
        
        /// <remarks/>
        public bool connected {
            get {
                return this.connectedField;
            }
            set {
                this.connectedField = value;
            }
        }
        
        /// <remarks/>
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualDeviceBusSlotInfo : DynamicData {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualDevicePciBusSlotInfo : VirtualDeviceBusSlotInfo {
        
        private int pciSlotNumberField;
        
        /// <remarks/>
        public int pciSlotNumber {
            get {
                return this.pciSlotNumberField;
            }
            set {
                this.pciSlotNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualUSBControllerPciBusSlotInfo : VirtualDevicePciBusSlotInfo {
        
        private int ehciPciSlotNumberField;
        
        private bool ehciPciSlotNumberFieldSpecified;
        
        /// <remarks/>
        public int ehciPciSlotNumber {
            get {
                return this.ehciPciSlotNumberField;
            }
            set {
                this.ehciPciSlotNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ehciPciSlotNumberSpecified {
            get {
                return this.ehciPciSlotNumberFieldSpecified;
            }
            set {
                this.ehciPciSlotNumberFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualDeviceDeviceGroupInfo : DynamicData {

        private int groupInstanceKeyField;
        
        private int sequenceIdField;
        
        /// <remarks/>
        public int groupInstanceKey {
            get {
                return this.groupInstanceKeyField;
            }
            set {
                this.groupInstanceKeyField = value;
            }
        }
        
        /// <remarks/>
        public int sequenceId {
            get {
                return this.sequenceIdField;
            }
            set {
                this.sequenceIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualWDT : VirtualDevice {
        
        private bool runOnBootField;
        
        private bool runningField;
        
        /// <remarks/>
        public bool runOnBoot {
            get {
                return this.runOnBootField;
            }
            set {
                this.runOnBootField = value;
            }
        }
        
        /// <remarks/>
        public bool running {
            get {
                return this.runningField;
            }
            set {
                this.runningField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineVideoCard : VirtualDevice {
        
        private long videoRamSizeInKBField;
        
        private bool videoRamSizeInKBFieldSpecified;
        
        private int numDisplaysField;
        
        private bool numDisplaysFieldSpecified;
        
        private bool useAutoDetectField;
        
        private bool useAutoDetectFieldSpecified;
        
        private bool enable3DSupportField;
        
        private bool enable3DSupportFieldSpecified;
        
        private string use3dRendererField;
        
        private long graphicsMemorySizeInKBField;
        
        private bool graphicsMemorySizeInKBFieldSpecified;
        
        /// <remarks/>
        public long videoRamSizeInKB {
            get {
                return this.videoRamSizeInKBField;
            }
            set {
                this.videoRamSizeInKBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool videoRamSizeInKBSpecified {
            get {
                return this.videoRamSizeInKBFieldSpecified;
            }
            set {
                this.videoRamSizeInKBFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int numDisplays {
            get {
                return this.numDisplaysField;
            }
            set {
                this.numDisplaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numDisplaysSpecified {
            get {
                return this.numDisplaysFieldSpecified;
            }
            set {
                this.numDisplaysFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool useAutoDetect {
            get {
                return this.useAutoDetectField;
            }
            set {
                this.useAutoDetectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useAutoDetectSpecified {
            get {
                return this.useAutoDetectFieldSpecified;
            }
            set {
                this.useAutoDetectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enable3DSupport {
            get {
                return this.enable3DSupportField;
            }
            set {
                this.enable3DSupportField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable3DSupportSpecified {
            get {
                return this.enable3DSupportFieldSpecified;
            }
            set {
                this.enable3DSupportFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string use3dRenderer {
            get {
                return this.use3dRendererField;
            }
            set {
                this.use3dRendererField = value;
            }
        }
        
        /// <remarks/>
        public long graphicsMemorySizeInKB {
            get {
                return this.graphicsMemorySizeInKBField;
            }
            set {
                this.graphicsMemorySizeInKBField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool graphicsMemorySizeInKBSpecified {
            get {
                return this.graphicsMemorySizeInKBFieldSpecified;
            }
            set {
                this.graphicsMemorySizeInKBFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineVMIROM : VirtualDevice {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineVMCIDevice : VirtualDevice {
        
        private long idField;
        
        private bool idFieldSpecified;
        
        private bool allowUnrestrictedCommunicationField;
        
        private bool allowUnrestrictedCommunicationFieldSpecified;
        
        private bool filterEnableField;
        
        private bool filterEnableFieldSpecified;
        
        private VirtualMachineVMCIDeviceFilterInfo filterInfoField;
        
        /// <remarks/>
        public long id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool allowUnrestrictedCommunication {
            get {
                return this.allowUnrestrictedCommunicationField;
            }
            set {
                this.allowUnrestrictedCommunicationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowUnrestrictedCommunicationSpecified {
            get {
                return this.allowUnrestrictedCommunicationFieldSpecified;
            }
            set {
                this.allowUnrestrictedCommunicationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool filterEnable {
            get {
                return this.filterEnableField;
            }
            set {
                this.filterEnableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool filterEnableSpecified {
            get {
                return this.filterEnableFieldSpecified;
            }
            set {
                this.filterEnableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public VirtualMachineVMCIDeviceFilterInfo filterInfo {
            get {
                return this.filterInfoField;
            }
            set {
                this.filterInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineVMCIDeviceFilterInfo : DynamicData {
        
        private VirtualMachineVMCIDeviceFilterSpec[] filtersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("filters")]
        public VirtualMachineVMCIDeviceFilterSpec[] filters {
            get {
                return this.filtersField;
            }
            set {
                this.filtersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualMachineVMCIDeviceFilterSpec : DynamicData {
        
        private long rankField;
        
        private string actionField;
        
        private string protocolField;
        
        private string directionField;
        
        private long lowerDstPortBoundaryField;
        
        private bool lowerDstPortBoundaryFieldSpecified;
        
        private long upperDstPortBoundaryField;
        
        private bool upperDstPortBoundaryFieldSpecified;
        
        /// <remarks/>
        public long rank {
            get {
                return this.rankField;
            }
            set {
                this.rankField = value;
            }
        }
        
        /// <remarks/>
        public string action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        public string protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        /// <remarks/>
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        public long lowerDstPortBoundary {
            get {
                return this.lowerDstPortBoundaryField;
            }
            set {
                this.lowerDstPortBoundaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lowerDstPortBoundarySpecified {
            get {
                return this.lowerDstPortBoundaryFieldSpecified;
            }
            set {
                this.lowerDstPortBoundaryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long upperDstPortBoundary {
            get {
                return this.upperDstPortBoundaryField;
            }
            set {
                this.upperDstPortBoundaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upperDstPortBoundarySpecified {
            get {
                return this.upperDstPortBoundaryFieldSpecified;
            }
            set {
                this.upperDstPortBoundaryFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualUSB : VirtualDevice {
        
        private bool connectedField;
        
        private int vendorField;
        
        private bool vendorFieldSpecified;
        
        private int productField;
        
        private bool productFieldSpecified;
        
        private string[] familyField;
        
        private string[] speedField;
        
        /// <remarks/>
        public bool connected {
            get {
                return this.connectedField;
            }
            set {
                this.connectedField = value;
            }
        }
        
        /// <remarks/>
        public int vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vendorSpecified {
            get {
                return this.vendorFieldSpecified;
            }
            set {
                this.vendorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool productSpecified {
            get {
                return this.productFieldSpecified;
            }
            set {
                this.productFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("family")]
        public string[] family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("speed")]
        public string[] speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualTPM : VirtualDevice {
        
        private byte[][] endorsementKeyCertificateSigningRequestField;
        
        private byte[][] endorsementKeyCertificateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("endorsementKeyCertificateSigningRequest", DataType="base64Binary")]
        public byte[][] endorsementKeyCertificateSigningRequest {
            get {
                return this.endorsementKeyCertificateSigningRequestField;
            }
            set {
                this.endorsementKeyCertificateSigningRequestField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("endorsementKeyCertificate", DataType="base64Binary")]
        public byte[][] endorsementKeyCertificate {
            get {
                return this.endorsementKeyCertificateField;
            }
            set {
                this.endorsementKeyCertificateField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualSoundCard : VirtualDevice {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualSoundBlaster16 : VirtualSoundCard {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class VirtualHdAudioCard : VirtualSoundCard {
    }
}
