namespace VimApi {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateConsoleIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config) {
            this.Invoke("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDnsConfig(ManagedObjectReference _this, HostDnsConfig config) {
            this.Invoke("UpdateDnsConfig", new object[] {
                        _this,
                        config});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config) {
            this.Invoke("UpdateIpRouteConfig", new object[] {
                        _this,
                        config});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpRouteTableConfig(ManagedObjectReference _this, HostIpRouteTableConfig config) {
            this.Invoke("UpdateIpRouteTableConfig", new object[] {
                        _this,
                        config});
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostNetworkConfigResult UpdateNetworkConfig(ManagedObjectReference _this, HostNetworkConfig config, string changeMode) {
            object[] results = this.Invoke("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode});
            return ((HostNetworkConfigResult)(results[0]));
        }

        public System.IAsyncResult BeginUpdateConsoleIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }

        public void EndUpdateConsoleIpRouteConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public System.IAsyncResult BeginUpdateDnsConfig(ManagedObjectReference _this, HostDnsConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDnsConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }

        public void EndUpdateDnsConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public System.IAsyncResult BeginUpdateIpRouteConfig(ManagedObjectReference _this, HostIpRouteConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpRouteConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }

        public void EndUpdateIpRouteConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public System.IAsyncResult BeginUpdateNetworkConfig(ManagedObjectReference _this, HostNetworkConfig config, string changeMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode}, callback, asyncState);
        }

        public HostNetworkConfigResult EndUpdateNetworkConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostNetworkConfigResult)(results[0]));
        }

        public void UpdateConsoleIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config) {
            this.UpdateConsoleIpRouteConfigAsync(_this, config, null);
        }

        public void UpdateConsoleIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config, object userState) {
            if ((this.UpdateConsoleIpRouteConfigOperationCompleted == null)) {
                this.UpdateConsoleIpRouteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateConsoleIpRouteConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateConsoleIpRouteConfig", new object[] {
                        _this,
                        config}, this.UpdateConsoleIpRouteConfigOperationCompleted, userState);
        }

        private void OnUpdateConsoleIpRouteConfigOperationCompleted(object arg) {
            if ((this.UpdateConsoleIpRouteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateConsoleIpRouteConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public void UpdateDnsConfigAsync(ManagedObjectReference _this, HostDnsConfig config) {
            this.UpdateDnsConfigAsync(_this, config, null);
        }

        public void UpdateDnsConfigAsync(ManagedObjectReference _this, HostDnsConfig config, object userState) {
            if ((this.UpdateDnsConfigOperationCompleted == null)) {
                this.UpdateDnsConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDnsConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateDnsConfig", new object[] {
                        _this,
                        config}, this.UpdateDnsConfigOperationCompleted, userState);
        }

        private void OnUpdateDnsConfigOperationCompleted(object arg) {
            if ((this.UpdateDnsConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDnsConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public void UpdateIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config) {
            this.UpdateIpRouteConfigAsync(_this, config, null);
        }

        public void UpdateIpRouteConfigAsync(ManagedObjectReference _this, HostIpRouteConfig config, object userState) {
            if ((this.UpdateIpRouteConfigOperationCompleted == null)) {
                this.UpdateIpRouteConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpRouteConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateIpRouteConfig", new object[] {
                        _this,
                        config}, this.UpdateIpRouteConfigOperationCompleted, userState);
        }

        private void OnUpdateIpRouteConfigOperationCompleted(object arg) {
            if ((this.UpdateIpRouteConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpRouteConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public void UpdateNetworkConfigAsync(ManagedObjectReference _this, HostNetworkConfig config, string changeMode) {
            this.UpdateNetworkConfigAsync(_this, config, changeMode, null);
        }

        public void UpdateNetworkConfigAsync(ManagedObjectReference _this, HostNetworkConfig config, string changeMode, object userState) {
            if ((this.UpdateNetworkConfigOperationCompleted == null)) {
                this.UpdateNetworkConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateNetworkConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateNetworkConfig", new object[] {
                        _this,
                        config,
                        changeMode}, this.UpdateNetworkConfigOperationCompleted, userState);
        }

        private void OnUpdateNetworkConfigOperationCompleted(object arg) {
            if ((this.UpdateNetworkConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateNetworkConfigCompleted(this, new UpdateNetworkConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class ManagedObjectReference {

        private string typeField;

        private string valueField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VCenterUpdateVStorageObjectMetadataExRequestType {

        private ManagedObjectReference _thisField;

        private ID idField;

        private ManagedObjectReference datastoreField;

        private KeyValue[] metadataField;

        private string[] deleteKeysField;

        /// <remarks/>
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        /// <remarks/>
        public ID id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("metadata")]
        public KeyValue[] metadata {
            get {
                return this.metadataField;
            }
            set {
                this.metadataField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("deleteKeys")]
        public string[] deleteKeys {
            get {
                return this.deleteKeysField;
            }
            set {
                this.deleteKeysField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    public class CustomizationPassword : DynamicData {

        private string valueField;

        private bool plainTextField;

        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        public bool plainText {
            get {
                return this.plainTextField;
            }
            set {
                this.plainTextField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
    public class CustomizationSysprepText : CustomizationIdentitySettings {

        private string valueField;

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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DVSSummary : DynamicData {

        private string nameField;

        private string uuidField;

        private int numPortsField;

        private DistributedVirtualSwitchProductSpec productInfoField;

        private ManagedObjectReference[] hostMemberField;

        private ManagedObjectReference[] vmField;

        private ManagedObjectReference[] hostField;

        private string[] portgroupNameField;

        private string descriptionField;

        private DVSContactInfo contactField;

        private int numHostsField;

        private bool numHostsFieldSpecified;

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
        public string uuid {
            get {
                return this.uuidField;
            }
            set {
                this.uuidField = value;
            }
        }

        /// <remarks/>
        public int numPorts {
            get {
                return this.numPortsField;
            }
            set {
                this.numPortsField = value;
            }
        }

        /// <remarks/>
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("hostMember")]
        public ManagedObjectReference[] hostMember {
            get {
                return this.hostMemberField;
            }
            set {
                this.hostMemberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vm")]
        public ManagedObjectReference[] vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("host")]
        public ManagedObjectReference[] host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portgroupName")]
        public string[] portgroupName {
            get {
                return this.portgroupNameField;
            }
            set {
                this.portgroupNameField = value;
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
        public DVSContactInfo contact {
            get {
                return this.contactField;
            }
            set {
                this.contactField = value;
            }
        }

        /// <remarks/>
        public int numHosts {
            get {
                return this.numHostsField;
            }
            set {
                this.numHostsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numHostsSpecified {
            get {
                return this.numHostsFieldSpecified;
            }
            set {
                this.numHostsFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public class Event : DynamicData
    {

        private int keyField;

        private int chainIdField;

        private System.DateTime createdTimeField;

        private string userNameField;

        private DatacenterEventArgument datacenterField;

        private ComputeResourceEventArgument computeResourceField;

        private HostEventArgument hostField;

        private VmEventArgument vmField;

        private DatastoreEventArgument dsField;

        private NetworkEventArgument netField;

        private DvsEventArgument dvsField;

        private string fullFormattedMessageField;

        private string changeTagField;

        /// <remarks/>
        public int key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        /// <remarks/>
        public int chainId {
            get {
                return this.chainIdField;
            }
            set {
                this.chainIdField = value;
            }
        }

        /// <remarks/>
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }

        /// <remarks/>
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        public DatacenterEventArgument datacenter {
            get {
                return this.datacenterField;
            }
            set {
                this.datacenterField = value;
            }
        }

        /// <remarks/>
        public ComputeResourceEventArgument computeResource {
            get {
                return this.computeResourceField;
            }
            set {
                this.computeResourceField = value;
            }
        }

        /// <remarks/>
        public HostEventArgument host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        /// <remarks/>
        public VmEventArgument vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }

        /// <remarks/>
        public DatastoreEventArgument ds {
            get {
                return this.dsField;
            }
            set {
                this.dsField = value;
            }
        }

        /// <remarks/>
        public NetworkEventArgument net {
            get {
                return this.netField;
            }
            set {
                this.netField = value;
            }
        }

        /// <remarks/>
        public DvsEventArgument dvs {
            get {
                return this.dvsField;
            }
            set {
                this.dvsField = value;
            }
        }

        /// <remarks/>
        public string fullFormattedMessage {
            get {
                return this.fullFormattedMessageField;
            }
            set {
                this.fullFormattedMessageField = value;
            }
        }

        /// <remarks/>
        public string changeTag {
            get {
                return this.changeTagField;
            }
            set {
                this.changeTagField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class VirtualMachineConfigOption : DynamicData {

        private string versionField;

        private string descriptionField;

        private GuestOsDescriptor[] guestOSDescriptorField;

        private int guestOSDefaultIndexField;

        private VirtualHardwareOption hardwareOptionsField;

        private VirtualMachineCapability capabilitiesField;

        private DatastoreOption datastoreField;

        private VirtualDevice[] defaultDeviceField;

        private string[] supportedMonitorTypeField;

        private string[] supportedOvfEnvironmentTransportField;

        private string[] supportedOvfInstallTransportField;

        private VirtualMachinePropertyRelation[] propertyRelationsField;

        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("guestOSDescriptor")]
        public GuestOsDescriptor[] guestOSDescriptor {
            get {
                return this.guestOSDescriptorField;
            }
            set {
                this.guestOSDescriptorField = value;
            }
        }

        /// <remarks/>
        public int guestOSDefaultIndex {
            get {
                return this.guestOSDefaultIndexField;
            }
            set {
                this.guestOSDefaultIndexField = value;
            }
        }

        /// <remarks/>
        public VirtualHardwareOption hardwareOptions {
            get {
                return this.hardwareOptionsField;
            }
            set {
                this.hardwareOptionsField = value;
            }
        }

        /// <remarks/>
        public VirtualMachineCapability capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }

        /// <remarks/>
        public DatastoreOption datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("defaultDevice")]
        public VirtualDevice[] defaultDevice {
            get {
                return this.defaultDeviceField;
            }
            set {
                this.defaultDeviceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedMonitorType")]
        public string[] supportedMonitorType {
            get {
                return this.supportedMonitorTypeField;
            }
            set {
                this.supportedMonitorTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedOvfEnvironmentTransport")]
        public string[] supportedOvfEnvironmentTransport {
            get {
                return this.supportedOvfEnvironmentTransportField;
            }
            set {
                this.supportedOvfEnvironmentTransportField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("supportedOvfInstallTransport")]
        public string[] supportedOvfInstallTransport {
            get {
                return this.supportedOvfInstallTransportField;
            }
            set {
                this.supportedOvfInstallTransportField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("propertyRelations")]
        public VirtualMachinePropertyRelation[] propertyRelations {
            get {
                return this.propertyRelationsField;
            }
            set {
                this.propertyRelationsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class DvsHostInfrastructureTrafficResource : DynamicData {

        private string keyField;

        private string descriptionField;

        private DvsHostInfrastructureTrafficResourceAllocation allocationInfoField;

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
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public DvsHostInfrastructureTrafficResourceAllocation allocationInfo {
            get {
                return this.allocationInfoField;
            }
            set {
                this.allocationInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class EvteToVspanSession : DynamicData {

        private string keyField;

        private string nameField;

        private string descriptionField;

        private bool enabledField;

        private EvteToVspanPort sourcePortTransmittedField;

        private EvteToVspanPort sourcePortReceivedField;

        private EvteToVspanPort destinationPortField;

        private int encapsulationVlanIdField;

        private bool encapsulationVlanIdFieldSpecified;

        private bool stripOriginalVlanField;

        private int mirroredPacketLengthField;

        private bool mirroredPacketLengthFieldSpecified;

        private bool normalTrafficAllowedField;

        private string sessionTypeField;

        private int samplingRateField;

        private bool samplingRateFieldSpecified;

        private string encapTypeField;

        private int erspanIdField;

        private bool erspanIdFieldSpecified;

        private int erspanCOSField;

        private bool erspanCOSFieldSpecified;

        private bool erspanGraNanosecField;

        private bool erspanGraNanosecFieldSpecified;

        private string netstackField;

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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
        public bool enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort sourcePortTransmitted {
            get {
                return this.sourcePortTransmittedField;
            }
            set {
                this.sourcePortTransmittedField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort sourcePortReceived {
            get {
                return this.sourcePortReceivedField;
            }
            set {
                this.sourcePortReceivedField = value;
            }
        }

        /// <remarks/>
        public EvteToVspanPort destinationPort {
            get {
                return this.destinationPortField;
            }
            set {
                this.destinationPortField = value;
            }
        }

        /// <remarks/>
        public int encapsulationVlanId {
            get {
                return this.encapsulationVlanIdField;
            }
            set {
                this.encapsulationVlanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encapsulationVlanIdSpecified {
            get {
                return this.encapsulationVlanIdFieldSpecified;
            }
            set {
                this.encapsulationVlanIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool stripOriginalVlan {
            get {
                return this.stripOriginalVlanField;
            }
            set {
                this.stripOriginalVlanField = value;
            }
        }

        /// <remarks/>
        public int mirroredPacketLength {
            get {
                return this.mirroredPacketLengthField;
            }
            set {
                this.mirroredPacketLengthField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mirroredPacketLengthSpecified {
            get {
                return this.mirroredPacketLengthFieldSpecified;
            }
            set {
                this.mirroredPacketLengthFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool normalTrafficAllowed {
            get {
                return this.normalTrafficAllowedField;
            }
            set {
                this.normalTrafficAllowedField = value;
            }
        }

        /// <remarks/>
        public string sessionType {
            get {
                return this.sessionTypeField;
            }
            set {
                this.sessionTypeField = value;
            }
        }

        /// <remarks/>
        public int samplingRate {
            get {
                return this.samplingRateField;
            }
            set {
                this.samplingRateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool samplingRateSpecified {
            get {
                return this.samplingRateFieldSpecified;
            }
            set {
                this.samplingRateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string encapType {
            get {
                return this.encapTypeField;
            }
            set {
                this.encapTypeField = value;
            }
        }

        /// <remarks/>
        public int erspanId {
            get {
                return this.erspanIdField;
            }
            set {
                this.erspanIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanIdSpecified {
            get {
                return this.erspanIdFieldSpecified;
            }
            set {
                this.erspanIdFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int erspanCOS {
            get {
                return this.erspanCOSField;
            }
            set {
                this.erspanCOSField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanCOSSpecified {
            get {
                return this.erspanCOSFieldSpecified;
            }
            set {
                this.erspanCOSFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool erspanGraNanosec {
            get {
                return this.erspanGraNanosecField;
            }
            set {
                this.erspanGraNanosecField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool erspanGraNanosecSpecified {
            get {
                return this.erspanGraNanosecFieldSpecified;
            }
            set {
                this.erspanGraNanosecFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string netstack {
            get {
                return this.netstackField;
            }
            set {
                this.netstackField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class NetworkRollbackEvent : Event {

        private string methodNameField;

        private string transactionIdField;

        /// <remarks/>
        public string methodName {
            get {
                return this.methodNameField;
            }
            set {
                this.methodNameField = value;
            }
        }

        /// <remarks/>
        public string transactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum HostInternetScsiHbaNetworkBindingSupportType {

        /// <remarks/>
        notsupported,

        /// <remarks/>
        optional,

        /// <remarks/>
        required,
    }

    [System.Serializable()]
    //
    // This source code was auto-generated by wsdl, Version=4.8.4084.0.
    //
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GuestRegValueExpandStringSpec : GuestRegValueDataSpec {

        private string valueField;

        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.Serializable()]
    //
    // This source code was auto-generated by wsdl, Version=4.8.4084.0.
    //
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GuestRegValueStringSpec : GuestRegValueDataSpec {

        private string valueField;

        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.Serializable()]
    //
    // This source code was auto-generated by wsdl, Version=4.8.4084.0.
    //
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GuestRegValueDwordSpec : GuestRegValueDataSpec {

        private int valueField;

        public int value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class AddInternetScsiSendTargetsRequestType {

        private ManagedObjectReference _thisField;

        private string iScsiHbaDeviceField;

        private HostInternetScsiHbaSendTarget[] targetsField;

        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        public string iScsiHbaDevice {
            get {
                return this.iScsiHbaDeviceField;
            }
            set {
                this.iScsiHbaDeviceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("targets")]
        public HostInternetScsiHbaSendTarget[] targets {
            get {
                return this.targetsField;
            }
            set {
                this.targetsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class AddInternetScsiStaticTargetsRequestType {

        private ManagedObjectReference _thisField;

        private string iScsiHbaDeviceField;

        private HostInternetScsiHbaStaticTarget[] targetsField;

        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        public string iScsiHbaDevice {
            get {
                return this.iScsiHbaDeviceField;
            }
            set {
                this.iScsiHbaDeviceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("targets")]
        public HostInternetScsiHbaStaticTarget[] targets {
            get {
                return this.targetsField;
            }
            set {
                this.targetsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:vim25")]
    public class VAppConfigInfo : VmConfigInfo {

        private VAppEntityConfigInfo[] entityConfigField;

        private string annotationField;

        private string instanceUuidField;

        private ManagedByInfo managedByField;

        [XmlElementAttribute("entityConfig")]
        public VAppEntityConfigInfo[] entityConfig {
            get {
                return this.entityConfigField;
            }
            set {
                this.entityConfigField = value;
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

        public string instanceUuid {
            get {
                return this.instanceUuidField;
            }
            set {
                this.instanceUuidField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VStorageObjectCreateSnapshotRequestType {

        private ManagedObjectReference _thisField;

        private ID idField;

        private ManagedObjectReference datastoreField;

        private string descriptionField;

        /// <remarks/>
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }

        /// <remarks/>
        public ID id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        public ManagedObjectReference datastore {
            get {
                return this.datastoreField;
            }
            set {
                this.datastoreField = value;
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
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public enum ObjectUpdateKind {

        /// <remarks/>
        modify,

        /// <remarks/>
        enter,

        /// <remarks/>
        leave,
    }
}
