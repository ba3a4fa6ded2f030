using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;
namespace EvteTo.Vim {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RegisterChildVM_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback ImportVAppOperationCompleted;
        private System.Threading.SendOrPostCallback QueryResourceConfigOptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshRuntimeOperationCompleted;
        private System.Threading.SendOrPostCallback FindByUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByDatastorePathOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByDnsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindByInventoryPathOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindChildOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByUuidOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByDnsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback FindAllByIpOperationCompleted;
        
        private System.Threading.SendOrPostCallback CurrentTimeOperationCompleted;
        public void RegisterChildVM_TaskAsync(ManagedObjectReference _this, string path, string name, ManagedObjectReference host) {
            this.RegisterChildVM_TaskAsync(_this, path, name, host, null);
        }

        /// <remarks/>
        public void RegisterChildVM_TaskAsync(ManagedObjectReference _this, string path, string name, ManagedObjectReference host, object userState) {
            if ((this.RegisterChildVM_TaskOperationCompleted == null)) {
                this.RegisterChildVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterChildVM_TaskOperationCompleted);
            }
            this.InvokeAsync("RegisterChildVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        host}, this.RegisterChildVM_TaskOperationCompleted, userState);
        }
        
        private void OnRegisterChildVM_TaskOperationCompleted(object arg) {
            if ((this.RegisterChildVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterChildVM_TaskCompleted(this, new RegisterChildVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ImportVApp(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host) {
            object[] results = this.Invoke("ImportVApp", new object[] {
                        _this,
                        spec,
                        folder,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginImportVApp(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportVApp", new object[] {
                        _this,
                        spec,
                        folder,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndImportVApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ImportVAppAsync(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host) {
            this.ImportVAppAsync(_this, spec, folder, host, null);
        }
        
        /// <remarks/>
        public void ImportVAppAsync(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host, object userState) {
            if ((this.ImportVAppOperationCompleted == null)) {
                this.ImportVAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportVAppOperationCompleted);
            }
            this.InvokeAsync("ImportVApp", new object[] {
                        _this,
                        spec,
                        folder,
                        host}, this.ImportVAppOperationCompleted, userState);
        }
        
        private void OnImportVAppOperationCompleted(object arg) {
            if ((this.ImportVAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ImportVAppCompleted(this, new ImportVAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ResourceConfigOption QueryResourceConfigOption(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryResourceConfigOption", new object[] {
                        _this});
            return ((ResourceConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryResourceConfigOption(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryResourceConfigOption", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ResourceConfigOption EndQueryResourceConfigOption(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public void QueryResourceConfigOptionAsync(ManagedObjectReference _this) {
            this.QueryResourceConfigOptionAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryResourceConfigOptionAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryResourceConfigOptionOperationCompleted == null)) {
                this.QueryResourceConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryResourceConfigOptionOperationCompleted);
            }
            this.InvokeAsync("QueryResourceConfigOption", new object[] {
                        _this}, this.QueryResourceConfigOptionOperationCompleted, userState);
        }
        
        private void OnQueryResourceConfigOptionOperationCompleted(object arg) {
            if ((this.QueryResourceConfigOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryResourceConfigOptionCompleted(this, new QueryResourceConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshRuntime(ManagedObjectReference _this) {
            this.Invoke("RefreshRuntime", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshRuntime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshRuntime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshRuntime(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshRuntimeAsync(ManagedObjectReference _this) {
            this.RefreshRuntimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshRuntimeAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshRuntimeOperationCompleted == null)) {
                this.RefreshRuntimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshRuntimeOperationCompleted);
            }
            this.InvokeAsync("RefreshRuntime", new object[] {
                        _this}, this.RefreshRuntimeOperationCompleted, userState);
        }
        
        private void OnRefreshRuntimeOperationCompleted(object arg) {
            if ((this.RefreshRuntimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshRuntimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, [System.Xml.Serialization.XmlIgnoreAttribute()] bool instanceUuidSpecified) {
            object[] results = this.Invoke("FindByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified) {
            this.FindByUuidAsync(_this, datacenter, uuid, vmSearch, instanceUuid, instanceUuidSpecified, null);
        }
        
        /// <remarks/>
        public void FindByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, object userState) {
            if ((this.FindByUuidOperationCompleted == null)) {
                this.FindByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByUuidOperationCompleted);
            }
            this.InvokeAsync("FindByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified}, this.FindByUuidOperationCompleted, userState);
        }
        
        private void OnFindByUuidOperationCompleted(object arg) {
            if ((this.FindByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByUuidCompleted(this, new FindByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByDatastorePath(ManagedObjectReference _this, ManagedObjectReference datacenter, string path) {
            object[] results = this.Invoke("FindByDatastorePath", new object[] {
                        _this,
                        datacenter,
                        path});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindByDatastorePath(ManagedObjectReference _this, ManagedObjectReference datacenter, string path, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByDatastorePath", new object[] {
                        _this,
                        datacenter,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindByDatastorePath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindByDatastorePathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string path) {
            this.FindByDatastorePathAsync(_this, datacenter, path, null);
        }
        
        /// <remarks/>
        public void FindByDatastorePathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string path, object userState) {
            if ((this.FindByDatastorePathOperationCompleted == null)) {
                this.FindByDatastorePathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByDatastorePathOperationCompleted);
            }
            this.InvokeAsync("FindByDatastorePath", new object[] {
                        _this,
                        datacenter,
                        path}, this.FindByDatastorePathOperationCompleted, userState);
        }
        
        private void OnFindByDatastorePathOperationCompleted(object arg) {
            if ((this.FindByDatastorePathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByDatastorePathCompleted(this, new FindByDatastorePathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            object[] results = this.Invoke("FindByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindByDnsName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            this.FindByDnsNameAsync(_this, datacenter, dnsName, vmSearch, null);
        }
        
        /// <remarks/>
        public void FindByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, object userState) {
            if ((this.FindByDnsNameOperationCompleted == null)) {
                this.FindByDnsNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByDnsNameOperationCompleted);
            }
            this.InvokeAsync("FindByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch}, this.FindByDnsNameOperationCompleted, userState);
        }
        
        private void OnFindByDnsNameOperationCompleted(object arg) {
            if ((this.FindByDnsNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByDnsNameCompleted(this, new FindByDnsNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            object[] results = this.Invoke("FindByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindByIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            this.FindByIpAsync(_this, datacenter, ip, vmSearch, null);
        }
        
        /// <remarks/>
        public void FindByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, object userState) {
            if ((this.FindByIpOperationCompleted == null)) {
                this.FindByIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByIpOperationCompleted);
            }
            this.InvokeAsync("FindByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch}, this.FindByIpOperationCompleted, userState);
        }
        
        private void OnFindByIpOperationCompleted(object arg) {
            if ((this.FindByIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByIpCompleted(this, new FindByIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath) {
            object[] results = this.Invoke("FindByInventoryPath", new object[] {
                        _this,
                        inventoryPath});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindByInventoryPath(ManagedObjectReference _this, string inventoryPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByInventoryPath", new object[] {
                        _this,
                        inventoryPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindByInventoryPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindByInventoryPathAsync(ManagedObjectReference _this, string inventoryPath) {
            this.FindByInventoryPathAsync(_this, inventoryPath, null);
        }
        
        /// <remarks/>
        public void FindByInventoryPathAsync(ManagedObjectReference _this, string inventoryPath, object userState) {
            if ((this.FindByInventoryPathOperationCompleted == null)) {
                this.FindByInventoryPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindByInventoryPathOperationCompleted);
            }
            this.InvokeAsync("FindByInventoryPath", new object[] {
                        _this,
                        inventoryPath}, this.FindByInventoryPathOperationCompleted, userState);
        }
        
        private void OnFindByInventoryPathOperationCompleted(object arg) {
            if ((this.FindByInventoryPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindByInventoryPathCompleted(this, new FindByInventoryPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindChild(ManagedObjectReference _this, ManagedObjectReference entity, string name) {
            object[] results = this.Invoke("FindChild", new object[] {
                        _this,
                        entity,
                        name});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindChild(ManagedObjectReference _this, ManagedObjectReference entity, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindChild", new object[] {
                        _this,
                        entity,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndFindChild(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void FindChildAsync(ManagedObjectReference _this, ManagedObjectReference entity, string name) {
            this.FindChildAsync(_this, entity, name, null);
        }
        
        /// <remarks/>
        public void FindChildAsync(ManagedObjectReference _this, ManagedObjectReference entity, string name, object userState) {
            if ((this.FindChildOperationCompleted == null)) {
                this.FindChildOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindChildOperationCompleted);
            }
            this.InvokeAsync("FindChild", new object[] {
                        _this,
                        entity,
                        name}, this.FindChildOperationCompleted, userState);
        }
        
        private void OnFindChildOperationCompleted(object arg) {
            if ((this.FindChildCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindChildCompleted(this, new FindChildCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, [System.Xml.Serialization.XmlIgnoreAttribute()] bool instanceUuidSpecified) {
            object[] results = this.Invoke("FindAllByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindAllByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindAllByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndFindAllByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void FindAllByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified) {
            this.FindAllByUuidAsync(_this, datacenter, uuid, vmSearch, instanceUuid, instanceUuidSpecified, null);
        }
        
        /// <remarks/>
        public void FindAllByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, object userState) {
            if ((this.FindAllByUuidOperationCompleted == null)) {
                this.FindAllByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByUuidOperationCompleted);
            }
            this.InvokeAsync("FindAllByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified}, this.FindAllByUuidOperationCompleted, userState);
        }
        
        private void OnFindAllByUuidOperationCompleted(object arg) {
            if ((this.FindAllByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByUuidCompleted(this, new FindAllByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            object[] results = this.Invoke("FindAllByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindAllByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindAllByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndFindAllByDnsName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void FindAllByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            this.FindAllByDnsNameAsync(_this, datacenter, dnsName, vmSearch, null);
        }
        
        /// <remarks/>
        public void FindAllByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, object userState) {
            if ((this.FindAllByDnsNameOperationCompleted == null)) {
                this.FindAllByDnsNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByDnsNameOperationCompleted);
            }
            this.InvokeAsync("FindAllByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch}, this.FindAllByDnsNameOperationCompleted, userState);
        }
        
        private void OnFindAllByDnsNameOperationCompleted(object arg) {
            if ((this.FindAllByDnsNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByDnsNameCompleted(this, new FindAllByDnsNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] FindAllByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            object[] results = this.Invoke("FindAllByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindAllByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindAllByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndFindAllByIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void FindAllByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            this.FindAllByIpAsync(_this, datacenter, ip, vmSearch, null);
        }
        
        /// <remarks/>
        public void FindAllByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, object userState) {
            if ((this.FindAllByIpOperationCompleted == null)) {
                this.FindAllByIpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindAllByIpOperationCompleted);
            }
            this.InvokeAsync("FindAllByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch}, this.FindAllByIpOperationCompleted, userState);
        }
        
        private void OnFindAllByIpOperationCompleted(object arg) {
            if ((this.FindAllByIpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindAllByIpCompleted(this, new FindAllByIpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public System.DateTime CurrentTime(ManagedObjectReference _this) {
            object[] results = this.Invoke("CurrentTime", new object[] {
                        _this});
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCurrentTime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CurrentTime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public System.DateTime EndCurrentTime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.DateTime)(results[0]));
        }
        
        /// <remarks/>
        public void CurrentTimeAsync(ManagedObjectReference _this) {
            this.CurrentTimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void CurrentTimeAsync(ManagedObjectReference _this, object userState) {
            if ((this.CurrentTimeOperationCompleted == null)) {
                this.CurrentTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCurrentTimeOperationCompleted);
            }
            this.InvokeAsync("CurrentTime", new object[] {
                        _this}, this.CurrentTimeOperationCompleted, userState);
        }
        
        private void OnCurrentTimeOperationCompleted(object arg) {
            if ((this.CurrentTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CurrentTimeCompleted(this, new CurrentTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceContent RetrieveServiceContent(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveServiceContent", new object[] {
                        _this});
            return ((ServiceContent)(results[0]));
        }
    }
}
