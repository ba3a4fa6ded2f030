using System;

using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimSpsApi
{
    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlRoot(Namespace="urn:sps", IsNullable=false), XmlType(AnonymousType=true, Namespace="urn:sps")]
    public class operationID : SoapHeader
    {
        private string valueField;
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ManagedObjectReference
    {
        private string typeField;
        
        private string serverGuidField;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlAttribute()]
        public string serverGuid {
            get {
                return this.serverGuidField;
            }
            set {
                this.serverGuidField = value;
            }
        }
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlRoot(Namespace="urn:sps", IsNullable=false), XmlType(AnonymousType=true, Namespace="urn:sps")]
    public class vcSessionCookie : SoapHeader
    {
        private string valueField;
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class DynamicData
    {
        private string dynamicTypeField;
        
        private DynamicProperty[] dynamicPropertyField;
        
        /// <remarks/>
        public string dynamicType {
            get {
                return this.dynamicTypeField;
            }
            set {
                this.dynamicTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("dynamicProperty")]
        public DynamicProperty[] dynamicProperty {
            get {
                return this.dynamicPropertyField;
            }
            set {
                this.dynamicPropertyField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class DynamicProperty
    {
        private string nameField;
        
        private object valField;
        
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
        public object val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class MethodFault
    {
        private string dynamicTypeField;
        
        private DynamicProperty[] dynamicPropertyField;
        
        private LocalizedMethodFault faultCauseField;
        
        private LocalizableMessage[] faultMessageField;
        
        /// <remarks/>
        public string dynamicType {
            get {
                return this.dynamicTypeField;
            }
            set {
                this.dynamicTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("dynamicProperty")]
        public DynamicProperty[] dynamicProperty {
            get {
                return this.dynamicPropertyField;
            }
            set {
                this.dynamicPropertyField = value;
            }
        }
        
        /// <remarks/>
        public LocalizedMethodFault faultCause {
            get {
                return this.faultCauseField;
            }
            set {
                this.faultCauseField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("faultMessage")]
        public LocalizableMessage[] faultMessage {
            get {
                return this.faultMessageField;
            }
            set {
                this.faultMessageField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class LocalizedMethodFault : DynamicData
    {
        private MethodFault faultField;
        
        private string localizedMessageField;
        
        /// <remarks/>
        public MethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
        
        /// <remarks/>
        public string localizedMessage {
            get {
                return this.localizedMessageField;
            }
            set {
                this.localizedMessageField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class LocalizableMessage : DynamicData
    {
        private string keyField;
        
        private KeyAnyValue[] argField;
        
        private string messageField;
        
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
        [XmlElement("arg")]
        public KeyAnyValue[] arg {
            get {
                return this.argField;
            }
            set {
                this.argField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class KeyAnyValue : DynamicData
    {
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

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    [XmlInclude(typeof(SpsStorageProfileLabelConfigSpec))]
    public class SpsStorageProfileLabelConfigSpecBase
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class SpsStorageProfileLabelConfigSpec : SpsStorageProfileLabelConfigSpecBase
    {
        private string nameField;
        
        private string annotationField;
        
        private string[] customLabelField;
        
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
        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("customLabel")]
        public string[] customLabel {
            get {
                return this.customLabelField;
            }
            set {
                this.customLabelField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class MethodNotFound : InvalidRequest
    {
        private ManagedObjectReference receiverField;
        
        private string methodField;
        
        /// <remarks/>
        public ManagedObjectReference receiver {
            get {
                return this.receiverField;
            }
            set {
                this.receiverField = value;
            }
        }
        
        /// <remarks/>
        public string method {
            get {
                return this.methodField;
            }
            set {
                this.methodField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class VimFault : MethodFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class AlreadyExists : VimFault
    {
        private string nameField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class InvalidArgument : RuntimeFault
    {
        private string invalidPropertyField;
        
        /// <remarks/>
        public string invalidProperty {
            get {
                return this.invalidPropertyField;
            }
            set {
                this.invalidPropertyField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class RuntimeFault : MethodFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class UnexpectedFault : RuntimeFault
    {
        private string faultNameField;
        
        private LocalizedMethodFault faultField;
        
        /// <remarks/>
        public string faultName {
            get {
                return this.faultNameField;
            }
            set {
                this.faultNameField = value;
            }
        }
        
        /// <remarks/>
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class InvalidRequest : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class DynamicArray
    {
        private string dynamicTypeField;
        
        private object[] valField;
        
        /// <remarks/>
        public string dynamicType {
            get {
                return this.dynamicTypeField;
            }
            set {
                this.dynamicTypeField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("val")]
        public object[] val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class SystemError : RuntimeFault
    {
        private string reasonField;
        
        /// <remarks/>
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class SecurityError : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ManagedObjectNotFound : RuntimeFault
    {
        private ManagedObjectReference objField;
        
        /// <remarks/>
        public ManagedObjectReference obj {
            get {
                return this.objField;
            }
            set {
                this.objField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class RequestCanceled : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class NotSupported : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class NotImplemented : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class NotEnoughLicenses : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class InvalidType : InvalidRequest
    {
        private string argumentField;
        
        /// <remarks/>
        public string argument {
            get {
                return this.argumentField;
            }
            set {
                this.argumentField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class HostCommunication : RuntimeFault
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class HostNotReachable : HostCommunication
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class HostNotConnected : HostCommunication
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class Datastore
    {
        private string typeField;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class StorageProfilePolicy
    {
        private string idField;
        
        private StorageProfilePolicyOption policyOptionField;
        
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
        public StorageProfilePolicyOption policyOption {
            get {
                return this.policyOptionField;
            }
            set {
                this.policyOptionField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class StorageProfilePolicyOption
    {
        private string idField;
        
        private KeyAnyValue parameterField;
        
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
        public KeyAnyValue parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class DatastoreCustomLabelCapability
    {
        private string typeField;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class DatastoreCustomLabelCapabilityInfo
    {
        private DatastoreCustomLabelCapability capabilityField;
        
        private string labelField;
        
        private string descriptionField;
        
        private Datastore[] datastoreField;
        
        /// <remarks/>
        public DatastoreCustomLabelCapability capability {
            get {
                return this.capabilityField;
            }
            set {
                this.capabilityField = value;
            }
        }
        
        /// <remarks/>
        public string label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("datastore")]
        public Datastore[] datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class SpsStorageProfile
    {
        private string typeField;
        
        private string valueField;
        
        /// <remarks/>
        [XmlAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [XmlText()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ApplyProfile : DynamicData
    {
        private bool enabledField;
        
        private ProfilePolicy[] policyField;
        
        private string profileTypeNameField;
        
        private string profileVersionField;
        
        private ProfileApplyProfileProperty[] propertyField;
        
        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("policy")]
        public ProfilePolicy[] policy {
            get {
                return this.policyField;
            }
            set {
                this.policyField = value;
            }
        }
        
        /// <remarks/>
        public string profileTypeName {
            get {
                return this.profileTypeNameField;
            }
            set {
                this.profileTypeNameField = value;
            }
        }
        
        /// <remarks/>
        public string profileVersion {
            get {
                return this.profileVersionField;
            }
            set {
                this.profileVersionField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("property")]
        public ProfileApplyProfileProperty[] property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ProfilePolicy : DynamicData
    {
        private string idField;
        
        private PolicyOption policyOptionField;
        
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
        public PolicyOption policyOption {
            get {
                return this.policyOptionField;
            }
            set {
                this.policyOptionField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class PolicyOption : DynamicData
    {
        private string idField;
        
        private KeyAnyValue[] parameterField;
        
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
        [XmlElement("parameter")]
        public KeyAnyValue[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class StorageProfileConfigInfo : ProfileConfigInfo
    {
        private SpsStorageProfile storageProfileField;
        
        private StorageProfileConfigPolicyInfo profileField;
        
        /// <remarks/>
        public SpsStorageProfile storageProfile {
            get {
                return this.storageProfileField;
            }
            set {
                this.storageProfileField = value;
            }
        }
        
        /// <remarks/>
        public StorageProfileConfigPolicyInfo profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ProfileConfigInfo : DynamicData
    {
        private string nameField;
        
        private string annotationField;
        
        private bool enabledField;
        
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
        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }
        
        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:sps")]
    public class StorageProfileConfigPolicyInfo : ApplyProfile
    {
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ProfileApplyProfileProperty : DynamicData
    {
        private string propertyNameField;
        
        private bool arrayField;
        
        private ApplyProfile[] profileField;
        
        /// <remarks/>
        public string propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
        
        /// <remarks/>
        public bool array {
            get {
                return this.arrayField;
            }
            set {
                this.arrayField = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("profile")]
        public ApplyProfile[] profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }
    }

    [Serializable(), GeneratedCode("wsdl", "4.6.1586.0"), DebuggerStepThrough(), DesignerCategory("code"), XmlType(Namespace="urn:vim25")]
    public class ProfileCreateSpec : DynamicData
    {
        private string nameField;
        
        private string annotationField;
        
        private bool enabledField;

        private bool enabledFieldSpecified;
        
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
        public string annotation {
            get {
                return this.annotationField;
            }
            set {
                this.annotationField = value;
            }
        }
        
        /// <remarks/>
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool enabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [GeneratedCode("wsdl", "4.6.1586.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class CreateCustomLabelCapabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal CreateCustomLabelCapabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCode("wsdl", "4.6.1586.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class QueryLabelCapabilityInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal QueryLabelCapabilityInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapabilityInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DatastoreCustomLabelCapabilityInfo[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCode("wsdl", "4.6.1586.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class QueryStorageLabelCapabilityInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal QueryStorageLabelCapabilityInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapabilityInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DatastoreCustomLabelCapabilityInfo)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [GeneratedCode("wsdl", "4.6.1586.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public class QueryDatastoreCapabilityCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal QueryDatastoreCapabilityCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapability Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((DatastoreCustomLabelCapability)(this.results[0]));
            }
        }
    }
}
