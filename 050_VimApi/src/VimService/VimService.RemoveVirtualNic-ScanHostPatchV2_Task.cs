namespace VimService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RemoveVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestartServiceConsoleVirtualNicOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshNetworkSystemOperationCompleted;

        private System.Threading.SendOrPostCallback CreateNvdimmNamespace_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback CreateNvdimmPMemNamespace_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback DeleteNvdimmNamespace_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback DeleteNvdimmBlockNamespaces_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback CheckHostPatch_TaskOperationCompleted;

        private System.Threading.SendOrPostCallback ScanHostPatch_TaskOperationCompleted;

        public void RemoveVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RemoveVirtualNicOperationCompleted == null)) {
                this.RemoveVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RemoveVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveVirtualNicOperationCompleted, userState);
        }
        
        private void OnRemoveVirtualNicOperationCompleted(object arg) {
            if ((this.RemoveVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.Invoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        public System.IAsyncResult BeginUpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        public void EndUpdateVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.UpdateVirtualNicAsync(_this, device, nic, null);
        }
        
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, object userState) {
            if ((this.UpdateVirtualNicOperationCompleted == null)) {
                this.UpdateVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualNicOperationCompleted);
            }
            this.InvokeAsync("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateVirtualNicOperationCompleted, userState);
        }
        
        private void OnUpdateVirtualNicOperationCompleted(object arg) {
            if ((this.UpdateVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            object[] results = this.Invoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, callback, asyncState);
        }
        
        public string EndAddServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            this.AddServiceConsoleVirtualNicAsync(_this, portgroup, nic, null);
        }
        
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, object userState) {
            if ((this.AddServiceConsoleVirtualNicOperationCompleted == null)) {
                this.AddServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, this.AddServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnAddServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.AddServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddServiceConsoleVirtualNicCompleted(this, new AddServiceConsoleVirtualNicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device) {
            this.Invoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginRemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndRemoveServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device) {
            this.RemoveServiceConsoleVirtualNicAsync(_this, device, null);
        }
        
        public void RemoveServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RemoveServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RemoveServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnRemoveServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.RemoveServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServiceConsoleVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.Invoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        public System.IAsyncResult BeginUpdateServiceConsoleVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        public void EndUpdateServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            this.UpdateServiceConsoleVirtualNicAsync(_this, device, nic, null);
        }
        
        public void UpdateServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, object userState) {
            if ((this.UpdateServiceConsoleVirtualNicOperationCompleted == null)) {
                this.UpdateServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("UpdateServiceConsoleVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnUpdateServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.UpdateServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestartServiceConsoleVirtualNic(ManagedObjectReference _this, string device) {
            this.Invoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginRestartServiceConsoleVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndRestartServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RestartServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device) {
            this.RestartServiceConsoleVirtualNicAsync(_this, device, null);
        }
        
        public void RestartServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.RestartServiceConsoleVirtualNicOperationCompleted == null)) {
                this.RestartServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceConsoleVirtualNicOperationCompleted);
            }
            this.InvokeAsync("RestartServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, this.RestartServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        private void OnRestartServiceConsoleVirtualNicOperationCompleted(object arg) {
            if ((this.RestartServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestartServiceConsoleVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshNetworkSystem(ManagedObjectReference _this) {
            this.Invoke("RefreshNetworkSystem", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginRefreshNetworkSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshNetworkSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndRefreshNetworkSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshNetworkSystemAsync(ManagedObjectReference _this) {
            this.RefreshNetworkSystemAsync(_this, null);
        }
        
        public void RefreshNetworkSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshNetworkSystemOperationCompleted == null)) {
                this.RefreshNetworkSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshNetworkSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshNetworkSystem", new object[] {
                        _this}, this.RefreshNetworkSystemOperationCompleted, userState);
        }
        
        private void OnRefreshNetworkSystemOperationCompleted(object arg) {
            if ((this.RefreshNetworkSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshNetworkSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateNvdimmNamespace_Task(ManagedObjectReference _this, NvdimmNamespaceCreateSpec createSpec) {
            object[] results = this.Invoke("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateNvdimmNamespace_Task(ManagedObjectReference _this, NvdimmNamespaceCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateNvdimmNamespace_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateNvdimmNamespace_TaskAsync(ManagedObjectReference _this, NvdimmNamespaceCreateSpec createSpec) {
            this.CreateNvdimmNamespace_TaskAsync(_this, createSpec, null);
        }
        
        public void CreateNvdimmNamespace_TaskAsync(ManagedObjectReference _this, NvdimmNamespaceCreateSpec createSpec, object userState) {
            if ((this.CreateNvdimmNamespace_TaskOperationCompleted == null)) {
                this.CreateNvdimmNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvdimmNamespace_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateNvdimmNamespace_Task", new object[] {
                        _this,
                        createSpec}, this.CreateNvdimmNamespace_TaskOperationCompleted, userState);
        }
        
        private void OnCreateNvdimmNamespace_TaskOperationCompleted(object arg) {
            if ((this.CreateNvdimmNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNvdimmNamespace_TaskCompleted(this, new CreateNvdimmNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateNvdimmPMemNamespace_Task(ManagedObjectReference _this, NvdimmPMemNamespaceCreateSpec createSpec) {
            object[] results = this.Invoke("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateNvdimmPMemNamespace_Task(ManagedObjectReference _this, NvdimmPMemNamespaceCreateSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateNvdimmPMemNamespace_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateNvdimmPMemNamespace_TaskAsync(ManagedObjectReference _this, NvdimmPMemNamespaceCreateSpec createSpec) {
            this.CreateNvdimmPMemNamespace_TaskAsync(_this, createSpec, null);
        }
        
        public void CreateNvdimmPMemNamespace_TaskAsync(ManagedObjectReference _this, NvdimmPMemNamespaceCreateSpec createSpec, object userState) {
            if ((this.CreateNvdimmPMemNamespace_TaskOperationCompleted == null)) {
                this.CreateNvdimmPMemNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvdimmPMemNamespace_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateNvdimmPMemNamespace_Task", new object[] {
                        _this,
                        createSpec}, this.CreateNvdimmPMemNamespace_TaskOperationCompleted, userState);
        }
        
        private void OnCreateNvdimmPMemNamespace_TaskOperationCompleted(object arg) {
            if ((this.CreateNvdimmPMemNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNvdimmPMemNamespace_TaskCompleted(this, new CreateNvdimmPMemNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteNvdimmNamespace_Task(ManagedObjectReference _this, NvdimmNamespaceDeleteSpec deleteSpec) {
            object[] results = this.Invoke("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteNvdimmNamespace_Task(ManagedObjectReference _this, NvdimmNamespaceDeleteSpec deleteSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDeleteNvdimmNamespace_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DeleteNvdimmNamespace_TaskAsync(ManagedObjectReference _this, NvdimmNamespaceDeleteSpec deleteSpec) {
            this.DeleteNvdimmNamespace_TaskAsync(_this, deleteSpec, null);
        }
        
        public void DeleteNvdimmNamespace_TaskAsync(ManagedObjectReference _this, NvdimmNamespaceDeleteSpec deleteSpec, object userState) {
            if ((this.DeleteNvdimmNamespace_TaskOperationCompleted == null)) {
                this.DeleteNvdimmNamespace_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteNvdimmNamespace_TaskOperationCompleted);
            }
            this.InvokeAsync("DeleteNvdimmNamespace_Task", new object[] {
                        _this,
                        deleteSpec}, this.DeleteNvdimmNamespace_TaskOperationCompleted, userState);
        }
        
        private void OnDeleteNvdimmNamespace_TaskOperationCompleted(object arg) {
            if ((this.DeleteNvdimmNamespace_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteNvdimmNamespace_TaskCompleted(this, new DeleteNvdimmNamespace_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteNvdimmBlockNamespaces_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteNvdimmBlockNamespaces_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDeleteNvdimmBlockNamespaces_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DeleteNvdimmBlockNamespaces_TaskAsync(ManagedObjectReference _this) {
            this.DeleteNvdimmBlockNamespaces_TaskAsync(_this, null);
        }
        
        public void DeleteNvdimmBlockNamespaces_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted == null)) {
                this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteNvdimmBlockNamespaces_TaskOperationCompleted);
            }
            this.InvokeAsync("DeleteNvdimmBlockNamespaces_Task", new object[] {
                        _this}, this.DeleteNvdimmBlockNamespaces_TaskOperationCompleted, userState);
        }
        
        private void OnDeleteNvdimmBlockNamespaces_TaskOperationCompleted(object arg) {
            if ((this.DeleteNvdimmBlockNamespaces_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteNvdimmBlockNamespaces_TaskCompleted(this, new DeleteNvdimmBlockNamespaces_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckHostPatch_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            object[] results = this.Invoke("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckHostPatch_Task(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCheckHostPatch_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CheckHostPatch_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            this.CheckHostPatch_TaskAsync(_this, metaUrls, bundleUrls, spec, null);
        }
        
        public void CheckHostPatch_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            if ((this.CheckHostPatch_TaskOperationCompleted == null)) {
                this.CheckHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("CheckHostPatch_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, this.CheckHostPatch_TaskOperationCompleted, userState);
        }
        
        private void OnCheckHostPatch_TaskOperationCompleted(object arg) {
            if ((this.CheckHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckHostPatch_TaskCompleted(this, new CheckHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ScanHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, [System.Xml.Serialization.XmlElementAttribute("updateID")] string[] updateID) {
            object[] results = this.Invoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginScanHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, callback, asyncState);
        }
        
        public ManagedObjectReference EndScanHostPatch_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ScanHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID) {
            this.ScanHostPatch_TaskAsync(_this, repository, updateID, null);
        }
        
        public void ScanHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string[] updateID, object userState) {
            if ((this.ScanHostPatch_TaskOperationCompleted == null)) {
                this.ScanHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("ScanHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID}, this.ScanHostPatch_TaskOperationCompleted, userState);
        }
        
        private void OnScanHostPatch_TaskOperationCompleted(object arg) {
            if ((this.ScanHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanHostPatch_TaskCompleted(this, new ScanHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ScanHostPatchV2_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            object[] results = this.Invoke("ScanHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginScanHostPatchV2_Task(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScanHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndScanHostPatchV2_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ScanHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            this.ScanHostPatchV2_TaskAsync(_this, metaUrls, bundleUrls, spec, null);
        }
    }
}
