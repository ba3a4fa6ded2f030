namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ApiExtensibility", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ApiExtensibilityType : ResourceType {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ApiDefinition", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ApiDefinitionType : EntityType {
        
        private string entryPointField;
        
        private string namespaceField;
        
        private string apiVendorField;
        
        private VersionsType supportedApiVersionsField;
        
        public string EntryPoint {
            get {
                return this.entryPointField;
            }
            set {
                this.entryPointField = value;
            }
        }
        
        public string Namespace {
            get {
                return this.namespaceField;
            }
            set {
                this.namespaceField = value;
            }
        }
        
        public string ApiVendor {
            get {
                return this.apiVendorField;
            }
            set {
                this.apiVendorField = value;
            }
        }
        
        public VersionsType SupportedApiVersions {
            get {
                return this.supportedApiVersionsField;
            }
            set {
                this.supportedApiVersionsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("FileDescriptor", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class FileDescriptorType : IdentifiableResourceType {
        
        private string descriptionField;
        
        private ReferenceType fileField;
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public ReferenceType File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdc", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcType))]
    public class ProviderVdcType : EntityType {
        
        private RootComputeCapacityType computeCapacityField;
        
        private ProviderVdcCapacityType storageCapacityField;
        
        private AvailableNetworksType availableNetworksField;
        
        private ProviderVdcStorageProfilesType storageProfilesField;
        
        private CapabilitiesType capabilitiesField;
        
        private VdcsType vdcsField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private NetworkPoolReferencesType networkPoolReferencesField;
        
        private int statusField;
        
        private bool statusFieldSpecified;
        
        public RootComputeCapacityType ComputeCapacity {
            get {
                return this.computeCapacityField;
            }
            set {
                this.computeCapacityField = value;
            }
        }
        
        public ProviderVdcCapacityType StorageCapacity {
            get {
                return this.storageCapacityField;
            }
            set {
                this.storageCapacityField = value;
            }
        }
        
        public AvailableNetworksType AvailableNetworks {
            get {
                return this.availableNetworksField;
            }
            set {
                this.availableNetworksField = value;
            }
        }
        
        public ProviderVdcStorageProfilesType StorageProfiles {
            get {
                return this.storageProfilesField;
            }
            set {
                this.storageProfilesField = value;
            }
        }
        
        public CapabilitiesType Capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        public VdcsType Vdcs {
            get {
                return this.vdcsField;
            }
            set {
                this.vdcsField = value;
            }
        }
        
        public bool IsEnabled {
            get {
                return this.isEnabledField;
            }
            set {
                this.isEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsEnabledSpecified {
            get {
                return this.isEnabledFieldSpecified;
            }
            set {
                this.isEnabledFieldSpecified = value;
            }
        }
        
        public NetworkPoolReferencesType NetworkPoolReferences {
            get {
                return this.networkPoolReferencesField;
            }
            set {
                this.networkPoolReferencesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcStorageProfiles", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class ProviderVdcStorageProfilesType : VCloudExtensibleType {
        
        private ReferenceType[] providerVdcStorageProfileField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProviderVdcStorageProfile")]
        public ReferenceType[] ProviderVdcStorageProfile {
            get {
                return this.providerVdcStorageProfileField;
            }
            set {
                this.providerVdcStorageProfileField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VELLATROProviderVdc", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    public class VELLATROProviderVdcType : ProviderVdcType {
        
        private VimObjectRefType[] dataStoreRefsField;
        
        private VimObjectRefType[] resourcePoolRefsField;
        
        private ReferenceType[] vimServerField;
        
        private VELLATROHostReferencesType hostReferencesField;
        
        private string highestSupportedHardwareVersionField;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("VimObjectRef", IsNullable=false)]
        public VimObjectRefType[] DataStoreRefs {
            get {
                return this.dataStoreRefsField;
            }
            set {
                this.dataStoreRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("VimObjectRef", IsNullable=false)]
        public VimObjectRefType[] ResourcePoolRefs {
            get {
                return this.resourcePoolRefsField;
            }
            set {
                this.resourcePoolRefsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("VimServer")]
        public ReferenceType[] VimServer {
            get {
                return this.vimServerField;
            }
            set {
                this.vimServerField = value;
            }
        }
        
        public VELLATROHostReferencesType HostReferences {
            get {
                return this.hostReferencesField;
            }
            set {
                this.hostReferencesField = value;
            }
        }
        
        public string HighestSupportedHardwareVersion {
            get {
                return this.highestSupportedHardwareVersionField;
            }
            set {
                this.highestSupportedHardwareVersionField = value;
            }
        }
    }
}
