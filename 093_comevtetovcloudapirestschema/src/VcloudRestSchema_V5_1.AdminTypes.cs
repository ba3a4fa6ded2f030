namespace com.evteto.vcloud.api.rest.schema {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("CreateVdcParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CreateVdcParamsType : ParamsType {
        
        private string allocationModelField;
        
        private ComputeCapacityType computeCapacityField;
        
        private int nicQuotaField;
        
        private int networkQuotaField;
        
        private int vmQuotaField;
        
        private bool vmQuotaFieldSpecified;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private VdcStorageProfileParamsType[] vdcStorageProfileField;
        
        private double resourceGuaranteedMemoryField;
        
        private bool resourceGuaranteedMemoryFieldSpecified;
        
        private double resourceGuaranteedCpuField;
        
        private bool resourceGuaranteedCpuFieldSpecified;
        
        private long vCpuInMhzField;
        
        private bool vCpuInMhzFieldSpecified;
        
        private bool isThinProvisionField;
        
        private bool isThinProvisionFieldSpecified;
        
        private ReferenceType networkPoolReferenceField;
        
        private ReferenceType providerVdcReferenceField;
        
        private bool usesFastProvisioningField;
        
        private bool usesFastProvisioningFieldSpecified;
        
        private bool overCommitAllowedField;
        
        public CreateVdcParamsType() {
            this.overCommitAllowedField = true;
        }
        
        public string AllocationModel {
            get {
                return this.allocationModelField;
            }
            set {
                this.allocationModelField = value;
            }
        }
        
        public ComputeCapacityType ComputeCapacity {
            get {
                return this.computeCapacityField;
            }
            set {
                this.computeCapacityField = value;
            }
        }
        
        public int NicQuota {
            get {
                return this.nicQuotaField;
            }
            set {
                this.nicQuotaField = value;
            }
        }
        
        public int NetworkQuota {
            get {
                return this.networkQuotaField;
            }
            set {
                this.networkQuotaField = value;
            }
        }
        
        public int VmQuota {
            get {
                return this.vmQuotaField;
            }
            set {
                this.vmQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VmQuotaSpecified {
            get {
                return this.vmQuotaFieldSpecified;
            }
            set {
                this.vmQuotaFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute("VdcStorageProfile")]
        public VdcStorageProfileParamsType[] VdcStorageProfile {
            get {
                return this.vdcStorageProfileField;
            }
            set {
                this.vdcStorageProfileField = value;
            }
        }
        
        public double ResourceGuaranteedMemory {
            get {
                return this.resourceGuaranteedMemoryField;
            }
            set {
                this.resourceGuaranteedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedMemorySpecified {
            get {
                return this.resourceGuaranteedMemoryFieldSpecified;
            }
            set {
                this.resourceGuaranteedMemoryFieldSpecified = value;
            }
        }
        
        public double ResourceGuaranteedCpu {
            get {
                return this.resourceGuaranteedCpuField;
            }
            set {
                this.resourceGuaranteedCpuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedCpuSpecified {
            get {
                return this.resourceGuaranteedCpuFieldSpecified;
            }
            set {
                this.resourceGuaranteedCpuFieldSpecified = value;
            }
        }
        
        public long VCpuInMhz {
            get {
                return this.vCpuInMhzField;
            }
            set {
                this.vCpuInMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCpuInMhzSpecified {
            get {
                return this.vCpuInMhzFieldSpecified;
            }
            set {
                this.vCpuInMhzFieldSpecified = value;
            }
        }
        
        public bool IsThinProvision {
            get {
                return this.isThinProvisionField;
            }
            set {
                this.isThinProvisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsThinProvisionSpecified {
            get {
                return this.isThinProvisionFieldSpecified;
            }
            set {
                this.isThinProvisionFieldSpecified = value;
            }
        }
        
        public ReferenceType NetworkPoolReference {
            get {
                return this.networkPoolReferenceField;
            }
            set {
                this.networkPoolReferenceField = value;
            }
        }
        
        public ReferenceType ProviderVdcReference {
            get {
                return this.providerVdcReferenceField;
            }
            set {
                this.providerVdcReferenceField = value;
            }
        }
        
        public bool UsesFastProvisioning {
            get {
                return this.usesFastProvisioningField;
            }
            set {
                this.usesFastProvisioningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsesFastProvisioningSpecified {
            get {
                return this.usesFastProvisioningFieldSpecified;
            }
            set {
                this.usesFastProvisioningFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool OverCommitAllowed {
            get {
                return this.overCommitAllowedField;
            }
            set {
                this.overCommitAllowedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VdcStorageProfileParams", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VdcStorageProfileParamsType : VCloudExtensibleType {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string unitsField;
        
        private long limitField;
        
        private bool defaultField;
        
        private ReferenceType providerVdcStorageProfileField;
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        public long Limit {
            get {
                return this.limitField;
            }
            set {
                this.limitField = value;
            }
        }
        
        public bool Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        public ReferenceType ProviderVdcStorageProfile {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminVdc", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdminVdcType : VdcType {
        
        private double resourceGuaranteedMemoryField;
        
        private bool resourceGuaranteedMemoryFieldSpecified;
        
        private double resourceGuaranteedCpuField;
        
        private bool resourceGuaranteedCpuFieldSpecified;
        
        private long vCpuInMhzField;
        
        private bool vCpuInMhzFieldSpecified;
        
        private bool isThinProvisionField;
        
        private bool isThinProvisionFieldSpecified;
        
        private ReferenceType networkPoolReferenceField;
        
        private VendorServicesType vendorServicesField;
        
        private ReferenceType providerVdcReferenceField;
        
        private bool usesFastProvisioningField;
        
        private bool usesFastProvisioningFieldSpecified;
        
        private bool overCommitAllowedField;
        
        public AdminVdcType() {
            this.overCommitAllowedField = true;
        }
        
        public double ResourceGuaranteedMemory {
            get {
                return this.resourceGuaranteedMemoryField;
            }
            set {
                this.resourceGuaranteedMemoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedMemorySpecified {
            get {
                return this.resourceGuaranteedMemoryFieldSpecified;
            }
            set {
                this.resourceGuaranteedMemoryFieldSpecified = value;
            }
        }
        
        public double ResourceGuaranteedCpu {
            get {
                return this.resourceGuaranteedCpuField;
            }
            set {
                this.resourceGuaranteedCpuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResourceGuaranteedCpuSpecified {
            get {
                return this.resourceGuaranteedCpuFieldSpecified;
            }
            set {
                this.resourceGuaranteedCpuFieldSpecified = value;
            }
        }
        
        public long VCpuInMhz {
            get {
                return this.vCpuInMhzField;
            }
            set {
                this.vCpuInMhzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VCpuInMhzSpecified {
            get {
                return this.vCpuInMhzFieldSpecified;
            }
            set {
                this.vCpuInMhzFieldSpecified = value;
            }
        }
        
        public bool IsThinProvision {
            get {
                return this.isThinProvisionField;
            }
            set {
                this.isThinProvisionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsThinProvisionSpecified {
            get {
                return this.isThinProvisionFieldSpecified;
            }
            set {
                this.isThinProvisionFieldSpecified = value;
            }
        }
        
        public ReferenceType NetworkPoolReference {
            get {
                return this.networkPoolReferenceField;
            }
            set {
                this.networkPoolReferenceField = value;
            }
        }
        
        public VendorServicesType VendorServices {
            get {
                return this.vendorServicesField;
            }
            set {
                this.vendorServicesField = value;
            }
        }
        
        public ReferenceType ProviderVdcReference {
            get {
                return this.providerVdcReferenceField;
            }
            set {
                this.providerVdcReferenceField = value;
            }
        }
        
        public bool UsesFastProvisioning {
            get {
                return this.usesFastProvisioningField;
            }
            set {
                this.usesFastProvisioningField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsesFastProvisioningSpecified {
            get {
                return this.usesFastProvisioningFieldSpecified;
            }
            set {
                this.usesFastProvisioningFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool OverCommitAllowed {
            get {
                return this.overCommitAllowedField;
            }
            set {
                this.overCommitAllowedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VdcReferences", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VdcReferencesType : ResourceType {
        
        private ReferenceType[] vdcReferenceField;
              
        [System.Xml.Serialization.XmlElementAttribute("VdcReference")]
        public ReferenceType[] VdcReference {
            get {
                return this.vdcReferenceField;
            }
            set {
                this.vdcReferenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("ProviderVdcStorageProfile", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcStorageProfileType))]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ProviderVdcStorageProfileType : EntityType {
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private string unitsField;
        
        private double capacityTotalField;
        
        private bool capacityTotalFieldSpecified;
        
        private double capacityUsedField;
        
        private bool capacityUsedFieldSpecified;
        
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
        
        public string Units {
            get {
                return this.unitsField;
            }
            set {
                this.unitsField = value;
            }
        }
        
        public double CapacityTotal {
            get {
                return this.capacityTotalField;
            }
            set {
                this.capacityTotalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacityTotalSpecified {
            get {
                return this.capacityTotalFieldSpecified;
            }
            set {
                this.capacityTotalFieldSpecified = value;
            }
        }
        
        public double CapacityUsed {
            get {
                return this.capacityUsedField;
            }
            set {
                this.capacityUsedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacityUsedSpecified {
            get {
                return this.capacityUsedFieldSpecified;
            }
            set {
                this.capacityUsedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/extension/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VELLATROProviderVdcStorageProfile", Namespace="http://www.evteto.com/vcloud/extension/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VELLATROProviderVdcStorageProfileType : ProviderVdcStorageProfileType {
        
        private VimObjectRefType vimStorageProfileField;
               
        public VimObjectRefType VimStorageProfile {
            get {
                return this.vimStorageProfileField;
            }
            set {
                this.vimStorageProfileField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminVdcStorageProfile", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdminVdcStorageProfileType : VdcStorageProfileType {
        
        private ReferenceType providerVdcStorageProfileField;
              
        public ReferenceType ProviderVdcStorageProfile {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("UpdateVdcStorageProfiles", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UpdateVdcStorageProfilesType : ParamsType {
        
        private VdcStorageProfileParamsType[] addStorageProfileField;
        
        private ReferenceType[] removeStorageProfileField;
        
        [System.Xml.Serialization.XmlElementAttribute("AddStorageProfile")]
        public VdcStorageProfileParamsType[] AddStorageProfile {
            get {
                return this.addStorageProfileField;
            }
            set {
                this.addStorageProfileField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("RemoveStorageProfile")]
        public ReferenceType[] RemoveStorageProfile {
            get {
                return this.removeStorageProfileField;
            }
            set {
                this.removeStorageProfileField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("User", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class UserType : EntityType {
        
        private string fullNameField;
        
        private string emailAddressField;
        
        private string telephoneField;
        
        private bool isEnabledField;
        
        private bool isEnabledFieldSpecified;
        
        private bool isLockedField;
        
        private bool isLockedFieldSpecified;
        
        private string imField;
        
        private string nameInSourceField;
        
        private bool isAlertEnabledField;
        
        private bool isAlertEnabledFieldSpecified;
        
        private string alertEmailPrefixField;
        
        private string alertEmailField;
        
        private bool isExternalField;
        
        private bool isExternalFieldSpecified;
        
        private string providerTypeField;
        
        private bool isDefaultCachedField;
        
        private bool isDefaultCachedFieldSpecified;
        
        private bool isGroupRoleField;
        
        private bool isGroupRoleFieldSpecified;
        
        private int storedVmQuotaField;
        
        private bool storedVmQuotaFieldSpecified;
        
        private int deployedVmQuotaField;
        
        private bool deployedVmQuotaFieldSpecified;
        
        private ReferenceType roleField;
        
        private string passwordField;
        
        private GroupsListType groupReferencesField;
               
        public string FullName {
            get {
                return this.fullNameField;
            }
            set {
                this.fullNameField = value;
            }
        }
        
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        public string Telephone {
            get {
                return this.telephoneField;
            }
            set {
                this.telephoneField = value;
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
        
        public bool IsLocked {
            get {
                return this.isLockedField;
            }
            set {
                this.isLockedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsLockedSpecified {
            get {
                return this.isLockedFieldSpecified;
            }
            set {
                this.isLockedFieldSpecified = value;
            }
        }
        
        public string IM {
            get {
                return this.imField;
            }
            set {
                this.imField = value;
            }
        }
        
        public string NameInSource {
            get {
                return this.nameInSourceField;
            }
            set {
                this.nameInSourceField = value;
            }
        }
        
        public bool IsAlertEnabled {
            get {
                return this.isAlertEnabledField;
            }
            set {
                this.isAlertEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsAlertEnabledSpecified {
            get {
                return this.isAlertEnabledFieldSpecified;
            }
            set {
                this.isAlertEnabledFieldSpecified = value;
            }
        }
        
        public string AlertEmailPrefix {
            get {
                return this.alertEmailPrefixField;
            }
            set {
                this.alertEmailPrefixField = value;
            }
        }
        
        public string AlertEmail {
            get {
                return this.alertEmailField;
            }
            set {
                this.alertEmailField = value;
            }
        }
        
        public bool IsExternal {
            get {
                return this.isExternalField;
            }
            set {
                this.isExternalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsExternalSpecified {
            get {
                return this.isExternalFieldSpecified;
            }
            set {
                this.isExternalFieldSpecified = value;
            }
        }
        
        public string ProviderType {
            get {
                return this.providerTypeField;
            }
            set {
                this.providerTypeField = value;
            }
        }
        
        public bool IsDefaultCached {
            get {
                return this.isDefaultCachedField;
            }
            set {
                this.isDefaultCachedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsDefaultCachedSpecified {
            get {
                return this.isDefaultCachedFieldSpecified;
            }
            set {
                this.isDefaultCachedFieldSpecified = value;
            }
        }
        
        public bool IsGroupRole {
            get {
                return this.isGroupRoleField;
            }
            set {
                this.isGroupRoleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsGroupRoleSpecified {
            get {
                return this.isGroupRoleFieldSpecified;
            }
            set {
                this.isGroupRoleFieldSpecified = value;
            }
        }
        
        public int StoredVmQuota {
            get {
                return this.storedVmQuotaField;
            }
            set {
                this.storedVmQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoredVmQuotaSpecified {
            get {
                return this.storedVmQuotaFieldSpecified;
            }
            set {
                this.storedVmQuotaFieldSpecified = value;
            }
        }
        
        public int DeployedVmQuota {
            get {
                return this.deployedVmQuotaField;
            }
            set {
                this.deployedVmQuotaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeployedVmQuotaSpecified {
            get {
                return this.deployedVmQuotaFieldSpecified;
            }
            set {
                this.deployedVmQuotaFieldSpecified = value;
            }
        }
        
        public ReferenceType Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public GroupsListType GroupReferences {
            get {
                return this.groupReferencesField;
            }
            set {
                this.groupReferencesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Group", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GroupType : EntityType {
        
        private string nameInSourceField;
        
        private UsersListType usersListField;
        
        private string providerTypeField;
        
        private ReferenceType roleField;
              
        public string NameInSource {
            get {
                return this.nameInSourceField;
            }
            set {
                this.nameInSourceField = value;
            }
        }
        
        public UsersListType UsersList {
            get {
                return this.usersListField;
            }
            set {
                this.usersListField = value;
            }
        }
        
        public string ProviderType {
            get {
                return this.providerTypeField;
            }
            set {
                this.providerTypeField = value;
            }
        }
        
        public ReferenceType Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Role", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class RoleType : EntityType {
        
        private RightReferencesType rightReferencesField;
              
        public RightReferencesType RightReferences {
            get {
                return this.rightReferencesField;
            }
            set {
                this.rightReferencesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("VCloud", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VCloudType : EntityType {
        
        private OrganizationReferencesType organizationReferencesField;
        
        private ProviderVdcReferencesType providerVdcReferencesField;
        
        private RightReferencesType rightReferencesField;
        
        private RoleReferencesType roleReferencesField;
        
        private NetworksType networksField;
        
        public OrganizationReferencesType OrganizationReferences {
            get {
                return this.organizationReferencesField;
            }
            set {
                this.organizationReferencesField = value;
            }
        }
        
        public ProviderVdcReferencesType ProviderVdcReferences {
            get {
                return this.providerVdcReferencesField;
            }
            set {
                this.providerVdcReferencesField = value;
            }
        }
        
        public RightReferencesType RightReferences {
            get {
                return this.rightReferencesField;
            }
            set {
                this.rightReferencesField = value;
            }
        }
        
        public RoleReferencesType RoleReferences {
            get {
                return this.roleReferencesField;
            }
            set {
                this.roleReferencesField = value;
            }
        }
        
        public NetworksType Networks {
            get {
                return this.networksField;
            }
            set {
                this.networksField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("AdminOrg", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdminOrgType : OrgType {
        
        private OrgSettingsType settingsField;
        
        private UsersListType usersField;
        
        private GroupsListType groupsField;
        
        private CatalogsListType catalogsField;
        
        private VdcsType vdcsField;
        
        private NetworksType networksField;
        
        public OrgSettingsType Settings {
            get {
                return this.settingsField;
            }
            set {
                this.settingsField = value;
            }
        }
        
        public UsersListType Users {
            get {
                return this.usersField;
            }
            set {
                this.usersField = value;
            }
        }
        
        public GroupsListType Groups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }
        
        public CatalogsListType Catalogs {
            get {
                return this.catalogsField;
            }
            set {
                this.catalogsField = value;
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
        
        public NetworksType Networks {
            get {
                return this.networksField;
            }
            set {
                this.networksField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("OrgSettings", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class OrgSettingsType : ResourceType {
        
        private OrgGeneralSettingsType orgGeneralSettingsField;
        
        private OrgLeaseSettingsType vAppLeaseSettingsField;
        
        private OrgVAppTemplateLeaseSettingsType vAppTemplateLeaseSettingsField;
        
        private OrgLdapSettingsType orgLdapSettingsField;
        
        private OrgEmailSettingsType orgEmailSettingsField;
        
        private OrgPasswordPolicySettingsType orgPasswordPolicySettingsField;
        
        private OrgOperationLimitsSettingsType orgOperationLimitsSettingsField;
        
        private OrgFederationSettingsType orgFederationSettingsField;
        
        public OrgGeneralSettingsType OrgGeneralSettings {
            get {
                return this.orgGeneralSettingsField;
            }
            set {
                this.orgGeneralSettingsField = value;
            }
        }
        
        public OrgLeaseSettingsType VAppLeaseSettings {
            get {
                return this.vAppLeaseSettingsField;
            }
            set {
                this.vAppLeaseSettingsField = value;
            }
        }
        
        public OrgVAppTemplateLeaseSettingsType VAppTemplateLeaseSettings {
            get {
                return this.vAppTemplateLeaseSettingsField;
            }
            set {
                this.vAppTemplateLeaseSettingsField = value;
            }
        }
        
        public OrgLdapSettingsType OrgLdapSettings {
            get {
                return this.orgLdapSettingsField;
            }
            set {
                this.orgLdapSettingsField = value;
            }
        }
        
        public OrgEmailSettingsType OrgEmailSettings {
            get {
                return this.orgEmailSettingsField;
            }
            set {
                this.orgEmailSettingsField = value;
            }
        }
        
        public OrgPasswordPolicySettingsType OrgPasswordPolicySettings {
            get {
                return this.orgPasswordPolicySettingsField;
            }
            set {
                this.orgPasswordPolicySettingsField = value;
            }
        }
        
        public OrgOperationLimitsSettingsType OrgOperationLimitsSettings {
            get {
                return this.orgOperationLimitsSettingsField;
            }
            set {
                this.orgOperationLimitsSettingsField = value;
            }
        }
        
        public OrgFederationSettingsType OrgFederationSettings {
            get {
                return this.orgFederationSettingsField;
            }
            set {
                this.orgFederationSettingsField = value;
            }
        }
    }
}
