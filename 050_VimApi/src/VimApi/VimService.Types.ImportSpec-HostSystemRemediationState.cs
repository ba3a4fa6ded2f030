using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ImportSpec : DynamicData {
        private VAppEntityConfigInfo entityConfigField;
        private OvfConsumerOstNode instantiationOstField;

        /// <remarks/>
        public VAppEntityConfigInfo entityConfig {
            get {
                return this.entityConfigField;
            }
            set {
                this.entityConfigField = value;
            }
        }

        /// <remarks/>
        public OvfConsumerOstNode instantiationOst {
            get {
                return this.instantiationOstField;
            }
            set {
                this.instantiationOstField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineImportSpec : ImportSpec {
        private VirtualMachineConfigSpec configSpecField;
        private ManagedObjectReference resPoolEntityField;

        /// <remarks/>
        public VirtualMachineConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }

        /// <remarks/>
        public ManagedObjectReference resPoolEntity {
            get {
                return this.resPoolEntityField;
            }
            set {
                this.resPoolEntityField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualAppImportSpec : ImportSpec {
        private string nameField;
        private VAppConfigSpec vAppConfigSpecField;
        private ResourceConfigSpec resourcePoolSpecField;
        private ImportSpec[] childField;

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
        public VAppConfigSpec vAppConfigSpec {
            get {
                return this.vAppConfigSpecField;
            }
            set {
                this.vAppConfigSpecField = value;
            }
        }

        /// <remarks/>
        public ResourceConfigSpec resourcePoolSpec {
            get {
                return this.resourcePoolSpecField;
            }
            set {
                this.resourcePoolSpecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("child")]
        public ImportSpec[] child {
            get {
                return this.childField;
            }
            set {
                this.childField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class OvfValidateHostResult : DynamicData {
        private long downloadSizeField;
        
        private bool downloadSizeFieldSpecified;
        
        private long flatDeploymentSizeField;
        
        private bool flatDeploymentSizeFieldSpecified;
        
        private long sparseDeploymentSizeField;
        
        private bool sparseDeploymentSizeFieldSpecified;
        
        private LocalizedMethodFault[] errorField;
        
        private LocalizedMethodFault[] warningField;
        
        private string[] supportedDiskProvisioningField;
        
        /// <remarks/>
        public long downloadSize {
            get {
                return this.downloadSizeField;
            }
            set {
                this.downloadSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool downloadSizeSpecified {
            get {
                return this.downloadSizeFieldSpecified;
            }
            set {
                this.downloadSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long flatDeploymentSize {
            get {
                return this.flatDeploymentSizeField;
            }
            set {
                this.flatDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flatDeploymentSizeSpecified {
            get {
                return this.flatDeploymentSizeFieldSpecified;
            }
            set {
                this.flatDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long sparseDeploymentSize {
            get {
                return this.sparseDeploymentSizeField;
            }
            set {
                this.sparseDeploymentSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sparseDeploymentSizeSpecified {
            get {
                return this.sparseDeploymentSizeFieldSpecified;
            }
            set {
                this.sparseDeploymentSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("warning")]
        public LocalizedMethodFault[] warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedDiskProvisioning")]
        public string[] supportedDiskProvisioning {
            get {
                return this.supportedDiskProvisioningField;
            }
            set {
                this.supportedDiskProvisioningField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class LicenseUsageInfo : DynamicData {
        private LicenseSource sourceField;
        private bool sourceAvailableField;
        private LicenseReservationInfo[] reservationInfoField;
        private LicenseFeatureInfo[] featureInfoField;
        
        /// <remarks/>
        public LicenseSource source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        public bool sourceAvailable {
            get {
                return this.sourceAvailableField;
            }
            set {
                this.sourceAvailableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("reservationInfo")]
        public LicenseReservationInfo[] reservationInfo {
            get {
                return this.reservationInfoField;
            }
            set {
                this.reservationInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("featureInfo")]
        public LicenseFeatureInfo[] featureInfo {
            get {
                return this.featureInfoField;
            }
            set {
                this.featureInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class LicenseReservationInfo : DynamicData {
        private string keyField;
        private LicenseReservationInfoState stateField;
        private int requiredField;
        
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
        public LicenseReservationInfoState state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        /// <remarks/>
        public int required {
            get {
                return this.requiredField;
            }
            set {
                this.requiredField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class LicenseDiagnostics : DynamicData {
        private System.DateTime sourceLastChangedField;
        private string sourceLostField;
        private float sourceLatencyField;
        private string licenseRequestsField;
        private string licenseRequestFailuresField;
        private string licenseFeatureUnknownsField;
        private LicenseManagerState opStateField;
        private System.DateTime lastStatusUpdateField;
        private string opFailureMessageField;
        /// <remarks/>
        public System.DateTime sourceLastChanged {
            get {
                return this.sourceLastChangedField;
            }
            set {
                this.sourceLastChangedField = value;
            }
        }
        
        /// <remarks/>
        public string sourceLost {
            get {
                return this.sourceLostField;
            }
            set {
                this.sourceLostField = value;
            }
        }
        
        /// <remarks/>
        public float sourceLatency {
            get {
                return this.sourceLatencyField;
            }
            set {
                this.sourceLatencyField = value;
            }
        }
        
        /// <remarks/>
        public string licenseRequests {
            get {
                return this.licenseRequestsField;
            }
            set {
                this.licenseRequestsField = value;
            }
        }
        
        /// <remarks/>
        public string licenseRequestFailures {
            get {
                return this.licenseRequestFailuresField;
            }
            set {
                this.licenseRequestFailuresField = value;
            }
        }
        
        /// <remarks/>
        public string licenseFeatureUnknowns {
            get {
                return this.licenseFeatureUnknownsField;
            }
            set {
                this.licenseFeatureUnknownsField = value;
            }
        }
        
        /// <remarks/>
        public LicenseManagerState opState {
            get {
                return this.opStateField;
            }
            set {
                this.opStateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastStatusUpdate {
            get {
                return this.lastStatusUpdateField;
            }
            set {
                this.lastStatusUpdateField = value;
            }
        }
        
        /// <remarks/>
        public string opFailureMessage {
            get {
                return this.opFailureMessageField;
            }
            set {
                this.opFailureMessageField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class IoFilterQueryIssueResult : DynamicData {
        private string opTypeField;
        private IoFilterHostIssue[] hostIssueField;
        
        /// <remarks/>
        public string opType {
            get {
                return this.opTypeField;
            }
            set {
                this.opTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostIssue")]
        public IoFilterHostIssue[] hostIssue {
            get {
                return this.hostIssueField;
            }
            set {
                this.hostIssueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class IoFilterHostIssue : DynamicData {
        private ManagedObjectReference hostField;
        private LocalizedMethodFault[] issueField;
        
        /// <remarks/>
        public ManagedObjectReference host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("issue")]
        public LocalizedMethodFault[] issue {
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
    public class HttpNfcLeaseCapabilities : DynamicData {
        private bool pullModeSupportedField;

        private bool corsSupportedField;

        /// <remarks/>
        public bool pullModeSupported {
            get {
                return this.pullModeSupportedField;
            }
            set {
                this.pullModeSupportedField = value;
            }
        }

        /// <remarks/>
        public bool corsSupported {
            get {
                return this.corsSupportedField;
            }
            set {
                this.corsSupportedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HttpNfcLeaseInfo : DynamicData {
        private ManagedObjectReference leaseField;
        private ManagedObjectReference entityField;
        private HttpNfcLeaseDeviceUrl[] deviceUrlField;
        private long totalDiskCapacityInKBField;
        private int leaseTimeoutField;
        private HttpNfcLeaseDatastoreLeaseInfo[] hostMapField;
        /// <remarks/>
        public ManagedObjectReference lease {
            get {
                return this.leaseField;
            }
            set {
                this.leaseField = value;
            }
        }
        
        /// <remarks/>
        public ManagedObjectReference entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deviceUrl")]
        public HttpNfcLeaseDeviceUrl[] deviceUrl {
            get {
                return this.deviceUrlField;
            }
            set {
                this.deviceUrlField = value;
            }
        }
        
        /// <remarks/>
        public long totalDiskCapacityInKB {
            get {
                return this.totalDiskCapacityInKBField;
            }
            set {
                this.totalDiskCapacityInKBField = value;
            }
        }
        
        /// <remarks/>
        public int leaseTimeout {
            get {
                return this.leaseTimeoutField;
            }
            set {
                this.leaseTimeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostMap")]
        public HttpNfcLeaseDatastoreLeaseInfo[] hostMap {
            get {
                return this.hostMapField;
            }
            set {
                this.hostMapField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HttpNfcLeaseDeviceUrl : DynamicData {
        private string keyField;
        private string importKeyField;
        private string urlField;
        private string sslThumbprintField;
        private bool diskField;
        
        private bool diskFieldSpecified;
        
        private string targetIdField;
        private string datastoreKeyField;
        private long fileSizeField;
        
        private bool fileSizeFieldSpecified;
        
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
        public string importKey {
            get {
                return this.importKeyField;
            }
            set {
                this.importKeyField = value;
            }
        }
        
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }
        
        /// <remarks/>
        public bool disk {
            get {
                return this.diskField;
            }
            set {
                this.diskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool diskSpecified {
            get {
                return this.diskFieldSpecified;
            }
            set {
                this.diskFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string targetId {
            get {
                return this.targetIdField;
            }
            set {
                this.targetIdField = value;
            }
        }
        
        /// <remarks/>
        public string datastoreKey {
            get {
                return this.datastoreKeyField;
            }
            set {
                this.datastoreKeyField = value;
            }
        }
        
        /// <remarks/>
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileSizeSpecified {
            get {
                return this.fileSizeFieldSpecified;
            }
            set {
                this.fileSizeFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HttpNfcLeaseDatastoreLeaseInfo : DynamicData {
        private string datastoreKeyField;
        private HttpNfcLeaseHostInfo[] hostsField;
        
        /// <remarks/>
        public string datastoreKey {
            get {
                return this.datastoreKeyField;
            }
            set {
                this.datastoreKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hosts")]
        public HttpNfcLeaseHostInfo[] hosts {
            get {
                return this.hostsField;
            }
            set {
                this.hostsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HttpNfcLeaseHostInfo : DynamicData {
        private string urlField;
        private string sslThumbprintField;
        /// <remarks/>
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        public string sslThumbprint {
            get {
                return this.sslThumbprintField;
            }
            set {
                this.sslThumbprintField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSystemComplianceCheckState : DynamicData {
        private string stateField;
        private System.DateTime checkTimeField;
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
        public System.DateTime checkTime {
            get {
                return this.checkTimeField;
            }
            set {
                this.checkTimeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostSystemRemediationState : DynamicData {
        private string stateField;
        private System.DateTime operationTimeField;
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
        public System.DateTime operationTime {
            get {
                return this.operationTimeField;
            }
            set {
                this.operationTimeField = value;
            }
        }
    }
}
