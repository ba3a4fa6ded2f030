namespace VimSpsApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SpsBinding", Namespace="urn:sps")]
    public class SpsService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private vcSessionCookie vcSessionCookieValueField;
        
        private operationID operationIDValueField;
        
        private System.Threading.SendOrPostCallback CreateCustomLabelCapabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryLabelCapabilityInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyCapabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStorageLabelCapabilityInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssociateDatastoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryDatastoreCapabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProfileConfigInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateStorageProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateStorageProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback DestroyStorageProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryStorageProfileConfigOperationCompleted;
        
        /// <remarks/>
        public SpsService() {
            this.Url = "https://localhost/sps/sdk/spsService";
        }
        
        public vcSessionCookie vcSessionCookieValue {
            get {
                return this.vcSessionCookieValueField;
            }
            set {
                this.vcSessionCookieValueField = value;
            }
        }
        
        public operationID operationIDValue {
            get {
                return this.operationIDValueField;
            }
            set {
                this.operationIDValueField = value;
            }
        }
        
        /// <remarks/>
        public event CreateCustomLabelCapabilityCompletedEventHandler CreateCustomLabelCapabilityCompleted;
        
        /// <remarks/>
        public event QueryLabelCapabilityInfoCompletedEventHandler QueryLabelCapabilityInfoCompleted;
        
        /// <remarks/>
        public event DestroyCapabilityCompletedEventHandler DestroyCapabilityCompleted;
        
        /// <remarks/>
        public event QueryStorageLabelCapabilityInformationCompletedEventHandler QueryStorageLabelCapabilityInformationCompleted;
        
        /// <remarks/>
        public event AssociateDatastoreCompletedEventHandler AssociateDatastoreCompleted;
        
        /// <remarks/>
        public event QueryDatastoreCapabilityCompletedEventHandler QueryDatastoreCapabilityCompleted;
        
        /// <remarks/>
        public event QueryProfileConfigInfoCompletedEventHandler QueryProfileConfigInfoCompleted;
        
        /// <remarks/>
        public event CreateStorageProfileCompletedEventHandler CreateStorageProfileCompleted;
        
        /// <remarks/>
        public event UpdateStorageProfileCompletedEventHandler UpdateStorageProfileCompleted;
        
        /// <remarks/>
        public event DestroyStorageProfileCompletedEventHandler DestroyStorageProfileCompleted;
        
        /// <remarks/>
        public event QueryProfileCompletedEventHandler QueryProfileCompleted;
        
        /// <remarks/>
        public event QueryStorageProfileConfigCompletedEventHandler QueryStorageProfileConfigCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCustomLabelCapability(ManagedObjectReference _this, string label, string description) {
            object[] results = this.Invoke("CreateCustomLabelCapability", new object[] {
                        _this,
                        label,
                        description});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCustomLabelCapability(ManagedObjectReference _this, string label, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCustomLabelCapability", new object[] {
                        _this,
                        label,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateCustomLabelCapability(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCustomLabelCapabilityAsync(ManagedObjectReference _this, string label, string description) {
            this.CreateCustomLabelCapabilityAsync(_this, label, description, null);
        }
        
        /// <remarks/>
        public void CreateCustomLabelCapabilityAsync(ManagedObjectReference _this, string label, string description, object userState) {
            if ((this.CreateCustomLabelCapabilityOperationCompleted == null)) {
                this.CreateCustomLabelCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCustomLabelCapabilityOperationCompleted);
            }
            this.InvokeAsync("CreateCustomLabelCapability", new object[] {
                        _this,
                        label,
                        description}, this.CreateCustomLabelCapabilityOperationCompleted, userState);
        }
        
        private void OnCreateCustomLabelCapabilityOperationCompleted(object arg) {
            if ((this.CreateCustomLabelCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateCustomLabelCapabilityCompleted(this, new CreateCustomLabelCapabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatastoreCustomLabelCapabilityInfo[] QueryLabelCapabilityInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryLabelCapabilityInfo", new object[] {
                        _this});
            return ((DatastoreCustomLabelCapabilityInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryLabelCapabilityInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryLabelCapabilityInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapabilityInfo[] EndQueryLabelCapabilityInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DatastoreCustomLabelCapabilityInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryLabelCapabilityInfoAsync(ManagedObjectReference _this) {
            this.QueryLabelCapabilityInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryLabelCapabilityInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryLabelCapabilityInfoOperationCompleted == null)) {
                this.QueryLabelCapabilityInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLabelCapabilityInfoOperationCompleted);
            }
            this.InvokeAsync("QueryLabelCapabilityInfo", new object[] {
                        _this}, this.QueryLabelCapabilityInfoOperationCompleted, userState);
        }
        
        private void OnQueryLabelCapabilityInfoOperationCompleted(object arg) {
            if ((this.QueryLabelCapabilityInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryLabelCapabilityInfoCompleted(this, new QueryLabelCapabilityInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyCapability(ManagedObjectReference _this) {
            this.Invoke("DestroyCapability", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyCapability(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyCapability", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyCapability(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyCapabilityAsync(ManagedObjectReference _this) {
            this.DestroyCapabilityAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyCapabilityAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyCapabilityOperationCompleted == null)) {
                this.DestroyCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyCapabilityOperationCompleted);
            }
            this.InvokeAsync("DestroyCapability", new object[] {
                        _this}, this.DestroyCapabilityOperationCompleted, userState);
        }
        
        private void OnDestroyCapabilityOperationCompleted(object arg) {
            if ((this.DestroyCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyCapabilityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatastoreCustomLabelCapabilityInfo QueryStorageLabelCapabilityInformation(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryStorageLabelCapabilityInformation", new object[] {
                        _this});
            return ((DatastoreCustomLabelCapabilityInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryStorageLabelCapabilityInformation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryStorageLabelCapabilityInformation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapabilityInfo EndQueryStorageLabelCapabilityInformation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DatastoreCustomLabelCapabilityInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryStorageLabelCapabilityInformationAsync(ManagedObjectReference _this) {
            this.QueryStorageLabelCapabilityInformationAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryStorageLabelCapabilityInformationAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryStorageLabelCapabilityInformationOperationCompleted == null)) {
                this.QueryStorageLabelCapabilityInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStorageLabelCapabilityInformationOperationCompleted);
            }
            this.InvokeAsync("QueryStorageLabelCapabilityInformation", new object[] {
                        _this}, this.QueryStorageLabelCapabilityInformationOperationCompleted, userState);
        }
        
        private void OnQueryStorageLabelCapabilityInformationOperationCompleted(object arg) {
            if ((this.QueryStorageLabelCapabilityInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryStorageLabelCapabilityInformationCompleted(this, new QueryStorageLabelCapabilityInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AssociateDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.Invoke("AssociateDatastore", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssociateDatastore", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAssociateDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AssociateDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.AssociateDatastoreAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void AssociateDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.AssociateDatastoreOperationCompleted == null)) {
                this.AssociateDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateDatastoreOperationCompleted);
            }
            this.InvokeAsync("AssociateDatastore", new object[] {
                        _this,
                        datastore}, this.AssociateDatastoreOperationCompleted, userState);
        }
        
        private void OnAssociateDatastoreOperationCompleted(object arg) {
            if ((this.AssociateDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatastoreCustomLabelCapability QueryDatastoreCapability(ManagedObjectReference _this, ManagedObjectReference datastore) {
            object[] results = this.Invoke("QueryDatastoreCapability", new object[] {
                        _this,
                        datastore});
            return ((DatastoreCustomLabelCapability)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryDatastoreCapability(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDatastoreCapability", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public DatastoreCustomLabelCapability EndQueryDatastoreCapability(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DatastoreCustomLabelCapability)(results[0]));
        }
        
        /// <remarks/>
        public void QueryDatastoreCapabilityAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.QueryDatastoreCapabilityAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void QueryDatastoreCapabilityAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.QueryDatastoreCapabilityOperationCompleted == null)) {
                this.QueryDatastoreCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDatastoreCapabilityOperationCompleted);
            }
            this.InvokeAsync("QueryDatastoreCapability", new object[] {
                        _this,
                        datastore}, this.QueryDatastoreCapabilityOperationCompleted, userState);
        }
        
        private void OnQueryDatastoreCapabilityOperationCompleted(object arg) {
            if ((this.QueryDatastoreCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDatastoreCapabilityCompleted(this, new QueryDatastoreCapabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StorageProfileConfigInfo[] QueryProfileConfigInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryProfileConfigInfo", new object[] {
                        _this});
            return ((StorageProfileConfigInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProfileConfigInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryProfileConfigInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public StorageProfileConfigInfo[] EndQueryProfileConfigInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StorageProfileConfigInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryProfileConfigInfoAsync(ManagedObjectReference _this) {
            this.QueryProfileConfigInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProfileConfigInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryProfileConfigInfoOperationCompleted == null)) {
                this.QueryProfileConfigInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProfileConfigInfoOperationCompleted);
            }
            this.InvokeAsync("QueryProfileConfigInfo", new object[] {
                        _this}, this.QueryProfileConfigInfoOperationCompleted, userState);
        }
        
        private void OnQueryProfileConfigInfoOperationCompleted(object arg) {
            if ((this.QueryProfileConfigInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryProfileConfigInfoCompleted(this, new QueryProfileConfigInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SpsStorageProfile CreateStorageProfile(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase createSpec) {
            object[] results = this.Invoke("CreateStorageProfile", new object[] {
                        _this,
                        createSpec});
            return ((SpsStorageProfile)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateStorageProfile(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateStorageProfile", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public SpsStorageProfile EndCreateStorageProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SpsStorageProfile)(results[0]));
        }
        
        /// <remarks/>
        public void CreateStorageProfileAsync(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase createSpec) {
            this.CreateStorageProfileAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void CreateStorageProfileAsync(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase createSpec, object userState) {
            if ((this.CreateStorageProfileOperationCompleted == null)) {
                this.CreateStorageProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateStorageProfileOperationCompleted);
            }
            this.InvokeAsync("CreateStorageProfile", new object[] {
                        _this,
                        createSpec}, this.CreateStorageProfileOperationCompleted, userState);
        }
        
        private void OnCreateStorageProfileOperationCompleted(object arg) {
            if ((this.CreateStorageProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateStorageProfileCompleted(this, new CreateStorageProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateStorageProfile(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase spec) {
            this.Invoke("UpdateStorageProfile", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateStorageProfile(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateStorageProfile", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateStorageProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateStorageProfileAsync(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase spec) {
            this.UpdateStorageProfileAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void UpdateStorageProfileAsync(ManagedObjectReference _this, SpsStorageProfileLabelConfigSpecBase spec, object userState) {
            if ((this.UpdateStorageProfileOperationCompleted == null)) {
                this.UpdateStorageProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateStorageProfileOperationCompleted);
            }
            this.InvokeAsync("UpdateStorageProfile", new object[] {
                        _this,
                        spec}, this.UpdateStorageProfileOperationCompleted, userState);
        }
        
        private void OnUpdateStorageProfileOperationCompleted(object arg) {
            if ((this.UpdateStorageProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateStorageProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyStorageProfile(ManagedObjectReference _this) {
            this.Invoke("DestroyStorageProfile", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyStorageProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyStorageProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyStorageProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyStorageProfileAsync(ManagedObjectReference _this) {
            this.DestroyStorageProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyStorageProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyStorageProfileOperationCompleted == null)) {
                this.DestroyStorageProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyStorageProfileOperationCompleted);
            }
            this.InvokeAsync("DestroyStorageProfile", new object[] {
                        _this}, this.DestroyStorageProfileOperationCompleted, userState);
        }
        
        private void OnDestroyStorageProfileOperationCompleted(object arg) {
            if ((this.DestroyStorageProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyStorageProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SpsStorageProfile[] QueryProfile(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryProfile", new object[] {
                        _this});
            return ((SpsStorageProfile[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public SpsStorageProfile[] EndQueryProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SpsStorageProfile[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryProfileAsync(ManagedObjectReference _this) {
            this.QueryProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProfileAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryProfileOperationCompleted == null)) {
                this.QueryProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProfileOperationCompleted);
            }
            this.InvokeAsync("QueryProfile", new object[] {
                        _this}, this.QueryProfileOperationCompleted, userState);
        }
        
        private void OnQueryProfileOperationCompleted(object arg) {
            if ((this.QueryProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryProfileCompleted(this, new QueryProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("operationIDValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("vcSessionCookieValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:sps/1.0", RequestNamespace="urn:sps", ResponseNamespace="urn:sps", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StorageProfileConfigInfo QueryStorageProfileConfig(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryStorageProfileConfig", new object[] {
                        _this});
            return ((StorageProfileConfigInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryStorageProfileConfig(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryStorageProfileConfig", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public StorageProfileConfigInfo EndQueryStorageProfileConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StorageProfileConfigInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryStorageProfileConfigAsync(ManagedObjectReference _this) {
            this.QueryStorageProfileConfigAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryStorageProfileConfigAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryStorageProfileConfigOperationCompleted == null)) {
                this.QueryStorageProfileConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStorageProfileConfigOperationCompleted);
            }
            this.InvokeAsync("QueryStorageProfileConfig", new object[] {
                        _this}, this.QueryStorageProfileConfigOperationCompleted, userState);
        }
        
        private void OnQueryStorageProfileConfigOperationCompleted(object arg) {
            if ((this.QueryStorageProfileConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryStorageProfileConfigCompleted(this, new QueryStorageProfileConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
