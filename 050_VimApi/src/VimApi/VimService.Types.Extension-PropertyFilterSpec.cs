using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization.Advanced;


namespace VimApi {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class Extension : DynamicData {
        
        private Description descriptionField;
        
        private string keyField;
        
        private string companyField;

        private string typeField;

        private string versionField;

        private string subjectNameField;

        private ExtensionServerInfo[] serverField;

        private ExtensionClientInfo[] clientField;

        private ExtensionTaskTypeInfo[] taskListField;

        private ExtensionEventTypeInfo[] eventListField;

        private ExtensionFaultTypeInfo[] faultListField;

        private ExtensionPrivilegeInfo[] privilegeListField;

        private ExtensionResourceInfo[] resourceListField;

        private System.DateTime lastHeartbeatTimeField;

        private ExtensionHealthInfo healthInfoField;

        private ExtensionOvfConsumerInfo ovfConsumerInfoField;

        private ExtExtendedProductInfo extendedProductInfoField;

        private ExtManagedEntityInfo[] managedEntityInfoField;

        private bool shownInSolutionManagerField;
        
        private bool shownInSolutionManagerFieldSpecified;
        
        private ExtSolutionManagerInfo solutionManagerInfoField;
        
        public Description description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string company {
            get {
                return this.companyField;
            }
            set {
                this.companyField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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
        
        public string subjectName {
            get {
                return this.subjectNameField;
            }
            set {
                this.subjectNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("server")]
        public ExtensionServerInfo[] server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("client")]
        public ExtensionClientInfo[] client {
            get {
                return this.clientField;
            }
            set {
                this.clientField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("taskList")]
        public ExtensionTaskTypeInfo[] taskList {
            get {
                return this.taskListField;
            }
            set {
                this.taskListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eventList")]
        public ExtensionEventTypeInfo[] eventList {
            get {
                return this.eventListField;
            }
            set {
                this.eventListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("faultList")]
        public ExtensionFaultTypeInfo[] faultList {
            get {
                return this.faultListField;
            }
            set {
                this.faultListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilegeList")]
        public ExtensionPrivilegeInfo[] privilegeList {
            get {
                return this.privilegeListField;
            }
            set {
                this.privilegeListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("resourceList")]
        public ExtensionResourceInfo[] resourceList {
            get {
                return this.resourceListField;
            }
            set {
                this.resourceListField = value;
            }
        }
        
        public System.DateTime lastHeartbeatTime {
            get {
                return this.lastHeartbeatTimeField;
            }
            set {
                this.lastHeartbeatTimeField = value;
            }
        }
        
        public ExtensionHealthInfo healthInfo {
            get {
                return this.healthInfoField;
            }
            set {
                this.healthInfoField = value;
            }
        }
        
        public ExtensionOvfConsumerInfo ovfConsumerInfo {
            get {
                return this.ovfConsumerInfoField;
            }
            set {
                this.ovfConsumerInfoField = value;
            }
        }
        
        public ExtExtendedProductInfo extendedProductInfo {
            get {
                return this.extendedProductInfoField;
            }
            set {
                this.extendedProductInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("managedEntityInfo")]
        public ExtManagedEntityInfo[] managedEntityInfo {
            get {
                return this.managedEntityInfoField;
            }
            set {
                this.managedEntityInfoField = value;
            }
        }
        
        public bool shownInSolutionManager {
            get {
                return this.shownInSolutionManagerField;
            }
            set {
                this.shownInSolutionManagerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shownInSolutionManagerSpecified {
            get {
                return this.shownInSolutionManagerFieldSpecified;
            }
            set {
                this.shownInSolutionManagerFieldSpecified = value;
            }
        }
        
        public ExtSolutionManagerInfo solutionManagerInfo {
            get {
                return this.solutionManagerInfoField;
            }
            set {
                this.solutionManagerInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DiagnosticManagerBundleInfo : DynamicData {
        
        private ManagedObjectReference systemField;
        
        private string urlField;

        public ManagedObjectReference system {
            get {
                return this.systemField;
            }
            set {
                this.systemField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DiagnosticManagerLogDescriptor : DynamicData {
        
        private string keyField;

        private string fileNameField;
        
        private string creatorField;

        private string formatField;

        private string mimeTypeField;

        private Description infoField;

        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        public string creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        public string format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        public string mimeType {
            get {
                return this.mimeTypeField;
            }
            set {
                this.mimeTypeField = value;
            }
        }
        
        public Description info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatastoreVVolContainerFailoverPair : DynamicData {
        
        private string srcContainerField;
        
        private string tgtContainerField;
        
        private KeyValue[] vvolMappingField;
        
        public string srcContainer {
            get {
                return this.srcContainerField;
            }
            set {
                this.srcContainerField = value;
            }
        }
        
        public string tgtContainer {
            get {
                return this.tgtContainerField;
            }
            set {
                this.tgtContainerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vvolMapping")]
        public KeyValue[] vvolMapping {
            get {
                return this.vvolMappingField;
            }
            set {
                this.vvolMappingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatastoreMountPathDatastorePair : DynamicData {
        
        private string oldMountPathField;
        
        private ManagedObjectReference datastoreField;
        
        public string oldMountPath {
            get {
                return this.oldMountPathField;
            }
            set {
                this.oldMountPathField = value;
            }
        }
        
        public ManagedObjectReference datastore {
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatastoreHostMount : DynamicData {
        
        private ManagedObjectReference keyField;
        
        private HostMountInfo mountInfoField;
        
        public ManagedObjectReference key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public HostMountInfo mountInfo {
            get {
                return this.mountInfoField;
            }
            set {
                this.mountInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DatacenterBasicConnectInfo : DynamicData {
        
        private string hostnameField;
        
        private LocalizedMethodFault errorField;
        
        private string serverIpField;
        
        private int numVmField;

        private bool numVmFieldSpecified;

        private int numPoweredOnVmField;
        
        private bool numPoweredOnVmFieldSpecified;

        private AboutInfo hostProductInfoField;

        private string hardwareVendorField;
        
        private string hardwareModelField;
        
        public string hostname {
            get {
                return this.hostnameField;
            }
            set {
                this.hostnameField = value;
            }
        }
        
        public LocalizedMethodFault error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public string serverIp {
            get {
                return this.serverIpField;
            }
            set {
                this.serverIpField = value;
            }
        }
        
        public int numVm {
            get {
                return this.numVmField;
            }
            set {
                this.numVmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numVmSpecified {
            get {
                return this.numVmFieldSpecified;
            }
            set {
                this.numVmFieldSpecified = value;
            }
        }
        
        public int numPoweredOnVm {
            get {
                return this.numPoweredOnVmField;
            }
            set {
                this.numPoweredOnVmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numPoweredOnVmSpecified {
            get {
                return this.numPoweredOnVmFieldSpecified;
            }
            set {
                this.numPoweredOnVmFieldSpecified = value;
            }
        }
        
        public AboutInfo hostProductInfo {
            get {
                return this.hostProductInfoField;
            }
            set {
                this.hostProductInfoField = value;
            }
        }
        
        public string hardwareVendor {
            get {
                return this.hardwareVendorField;
            }
            set {
                this.hardwareVendorField = value;
            }
        }
        
        public string hardwareModel {
            get {
                return this.hardwareModelField;
            }
            set {
                this.hardwareModelField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PrivilegePolicyDef : DynamicData {
        
        private string createPrivilegeField;
        
        private string readPrivilegeField;

        private string updatePrivilegeField;

        private string deletePrivilegeField;

        public string createPrivilege {
            get {
                return this.createPrivilegeField;
            }
            set {
                this.createPrivilegeField = value;
            }
        }
        
        public string readPrivilege {
            get {
                return this.readPrivilegeField;
            }
            set {
                this.readPrivilegeField = value;
            }
        }
        
        public string updatePrivilege {
            get {
                return this.updatePrivilegeField;
            }
            set {
                this.updatePrivilegeField = value;
            }
        }
        
        public string deletePrivilege {
            get {
                return this.deletePrivilegeField;
            }
            set {
                this.deletePrivilegeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class CustomFieldDef : DynamicData {
        
        private int keyField;
        
        private string nameField;
        
        private string typeField;
        
        private string managedObjectTypeField;

        private PrivilegePolicyDef fieldDefPrivilegesField;

        private PrivilegePolicyDef fieldInstancePrivilegesField;

        public int key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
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

        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string managedObjectType {
            get {
                return this.managedObjectTypeField;
            }
            set {
                this.managedObjectTypeField = value;
            }
        }
        
        public PrivilegePolicyDef fieldDefPrivileges {
            get {
                return this.fieldDefPrivilegesField;
            }
            set {
                this.fieldDefPrivilegesField = value;
            }
        }
        
        public PrivilegePolicyDef fieldInstancePrivileges {
            get {
                return this.fieldInstancePrivilegesField;
            }
            set {
                this.fieldInstancePrivilegesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterComputeResourceValidationResultBase : DynamicData {
        
        private LocalizableMessage[] infoField;
        
        [System.Xml.Serialization.XmlElementAttribute("info")]
        public LocalizableMessage[] info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterComputeResourceDVSConfigurationValidation : ClusterComputeResourceValidationResultBase {
        
        private bool isDvsValidField;
        
        private bool isDvpgValidField;
        
        public bool isDvsValid {
            get {
                return this.isDvsValidField;
            }
            set {
                this.isDvsValidField = value;
            }
        }
        
        public bool isDvpgValid {
            get {
                return this.isDvpgValidField;
            }
            set {
                this.isDvpgValidField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterComputeResourceHostConfigurationValidation : ClusterComputeResourceValidationResultBase {
        
        private ManagedObjectReference hostField;
        
        private bool isDvsSettingValidField;

        private bool isDvsSettingValidFieldSpecified;
        
        private bool isVmknicSettingValidField;
        
        private bool isVmknicSettingValidFieldSpecified;
        
        private bool isNtpSettingValidField;
        
        private bool isNtpSettingValidFieldSpecified;
        
        private bool isLockdownModeValidField;
        
        private bool isLockdownModeValidFieldSpecified;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        public bool isDvsSettingValid {
            get {
                return this.isDvsSettingValidField;
            }
            set {
                this.isDvsSettingValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isDvsSettingValidSpecified {
            get {
                return this.isDvsSettingValidFieldSpecified;
            }
            set {
                this.isDvsSettingValidFieldSpecified = value;
            }
        }
        
        public bool isVmknicSettingValid {
            get {
                return this.isVmknicSettingValidField;
            }
            set {
                this.isVmknicSettingValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isVmknicSettingValidSpecified {
            get {
                return this.isVmknicSettingValidFieldSpecified;
            }
            set {
                this.isVmknicSettingValidFieldSpecified = value;
            }
        }
        
        public bool isNtpSettingValid {
            get {
                return this.isNtpSettingValidField;
            }
            set {
                this.isNtpSettingValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isNtpSettingValidSpecified {
            get {
                return this.isNtpSettingValidFieldSpecified;
            }
            set {
                this.isNtpSettingValidFieldSpecified = value;
            }
        }
        
        public bool isLockdownModeValid {
            get {
                return this.isLockdownModeValidField;
            }
            set {
                this.isLockdownModeValidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isLockdownModeValidSpecified {
            get {
                return this.isLockdownModeValidFieldSpecified;
            }
            set {
                this.isLockdownModeValidFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterComputeResourceHostConfigurationInput : DynamicData {
        
        private ManagedObjectReference hostField;
        
        private ClusterComputeResourceHostVmkNicInfo[] hostVmkNicsField;

        private bool allowedInNonMaintenanceModeField;
        
        private bool allowedInNonMaintenanceModeFieldSpecified;
        
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hostVmkNics")]
        public ClusterComputeResourceHostVmkNicInfo[] hostVmkNics {
            get {
                return this.hostVmkNicsField;
            }
            set {
                this.hostVmkNicsField = value;
            }
        }

        public bool allowedInNonMaintenanceMode {
            get {
                return this.allowedInNonMaintenanceModeField;
            }
            set {
                this.allowedInNonMaintenanceModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allowedInNonMaintenanceModeSpecified {
            get {
                return this.allowedInNonMaintenanceModeFieldSpecified;
            }
            set {
                this.allowedInNonMaintenanceModeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ClusterComputeResourceHostVmkNicInfo : DynamicData {
        
        private HostVirtualNicSpec nicSpecField;

        private string serviceField;
        
        public HostVirtualNicSpec nicSpec {
            get {
                return this.nicSpecField;
            }
            set {
                this.nicSpecField = value;
            }
        }
        
        public string service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class EntityPrivilege : DynamicData {
        
        private ManagedObjectReference entityField;
        
        private PrivilegeAvailability[] privAvailabilityField;
        
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privAvailability")]
        public PrivilegeAvailability[] privAvailability {
            get {
                return this.privAvailabilityField;
            }
            set {
                this.privAvailabilityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PrivilegeAvailability : DynamicData {
        
        private string privIdField;
        
        private bool isGrantedField;
        
        public string privId {
            get {
                return this.privIdField;
            }
            set {
                this.privIdField = value;
            }
        }
        
        public bool isGranted {
            get {
                return this.isGrantedField;
            }
            set {
                this.isGrantedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class AuthorizationPrivilege : DynamicData {
        
        private string privIdField;
        
        private bool onParentField;
        
        private string nameField;

        private string privGroupNameField;
        
        public string privId {
            get {
                return this.privIdField;
            }
            set {
                this.privIdField = value;
            }
        }
        
        public bool onParent {
            get {
                return this.onParentField;
            }
            set {
                this.onParentField = value;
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
        
        public string privGroupName {
            get {
                return this.privGroupNameField;
            }
            set {
                this.privGroupNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class AuthorizationRole : DynamicData {
        
        private int roleIdField;
        
        private bool systemField;
        
        private string nameField;
        
        private Description infoField;

        private string[] privilegeField;
        
        public int roleId {
            get {
                return this.roleIdField;
            }
            set {
                this.roleIdField = value;
            }
        }
        
        public bool system {
            get {
                return this.systemField;
            }
            set {
                this.systemField = value;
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
        
        public Description info {
            get {
                return this.infoField;
            }
            set {
                this.infoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("privilege")]
        public string[] privilege {
            get {
                return this.privilegeField;
            }
            set {
                this.privilegeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class RetrieveOptions : DynamicData {
        
        private int maxObjectsField;

        private bool maxObjectsFieldSpecified;
        
        public int maxObjects {
            get {
                return this.maxObjectsField;
            }
            set {
                this.maxObjectsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxObjectsSpecified {
            get {
                return this.maxObjectsFieldSpecified;
            }
            set {
                this.maxObjectsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class WaitOptions : DynamicData {
        
        private int maxWaitSecondsField;
        
        private bool maxWaitSecondsFieldSpecified;
        
        private int maxObjectUpdatesField;

        private bool maxObjectUpdatesFieldSpecified;
        
        public int maxWaitSeconds {
            get {
                return this.maxWaitSecondsField;
            }
            set {
                this.maxWaitSecondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxWaitSecondsSpecified {
            get {
                return this.maxWaitSecondsFieldSpecified;
            }
            set {
                this.maxWaitSecondsFieldSpecified = value;
            }
        }
        
        public int maxObjectUpdates {
            get {
                return this.maxObjectUpdatesField;
            }
            set {
                this.maxObjectUpdatesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxObjectUpdatesSpecified {
            get {
                return this.maxObjectUpdatesFieldSpecified;
            }
            set {
                this.maxObjectUpdatesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class SelectionSpec : DynamicData {
        
        private string nameField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class TraversalSpec : SelectionSpec {
        
        private string typeField;
        
        private string pathField;
        
        private bool skipField;

        private bool skipFieldSpecified;
        
        private SelectionSpec[] selectSetField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public bool skip {
            get {
                return this.skipField;
            }
            set {
                this.skipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool skipSpecified {
            get {
                return this.skipFieldSpecified;
            }
            set {
                this.skipFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("selectSet")]
        public SelectionSpec[] selectSet {
            get {
                return this.selectSetField;
            }
            set {
                this.selectSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PropertySpec : DynamicData {
        
        private string typeField;
        
        private bool allField;

        private bool allFieldSpecified;
        
        private string[] pathSetField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public bool all {
            get {
                return this.allField;
            }
            set {
                this.allField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool allSpecified {
            get {
                return this.allFieldSpecified;
            }
            set {
                this.allFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pathSet")]
        public string[] pathSet {
            get {
                return this.pathSetField;
            }
            set {
                this.pathSetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class PropertyFilterSpec : DynamicData {
        
        private PropertySpec[] propSetField;
        
        private ObjectSpec[] objectSetField;
        
        private bool reportMissingObjectsInResultsField;
        
        private bool reportMissingObjectsInResultsFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("propSet")]
        public PropertySpec[] propSet {
            get {
                return this.propSetField;
            }
            set {
                this.propSetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("objectSet")]
        public ObjectSpec[] objectSet {
            get {
                return this.objectSetField;
            }
            set {
                this.objectSetField = value;
            }
        }
        
        public bool reportMissingObjectsInResults {
            get {
                return this.reportMissingObjectsInResultsField;
            }
            set {
                this.reportMissingObjectsInResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reportMissingObjectsInResultsSpecified {
            get {
                return this.reportMissingObjectsInResultsFieldSpecified;
            }
            set {
                this.reportMissingObjectsInResultsFieldSpecified = value;
            }
        }
    }
}
