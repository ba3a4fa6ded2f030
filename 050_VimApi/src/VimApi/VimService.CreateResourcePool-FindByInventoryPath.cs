namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private void OnUpdateChildResourceConfigurationOperationCompleted(object arg) {
            if ((this.UpdateChildResourceConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateChildResourceConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateResourcePool(ManagedObjectReference _this, string name, ResourceConfigSpec spec) {
            object[] results = this.Invoke("CreateResourcePool", new object[] {
                        _this,
                        name,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginCreateResourcePool(ManagedObjectReference _this, string name, ResourceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateResourcePool", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndCreateResourcePool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateResourcePoolAsync(ManagedObjectReference _this, string name, ResourceConfigSpec spec) {
            this.CreateResourcePoolAsync(_this, name, spec, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateResourcePoolAsync(ManagedObjectReference _this, string name, ResourceConfigSpec spec, object userState) {
            if ((this.CreateResourcePoolOperationCompleted == null)) {
                this.CreateResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateResourcePoolOperationCompleted);
            }
            this.InvokeAsync("CreateResourcePool", new object[] {
                        _this,
                        name,
                        spec}, this.CreateResourcePoolOperationCompleted, userState);
        }
        
        private void OnCreateResourcePoolOperationCompleted(object arg) {
            if ((this.CreateResourcePoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateResourcePoolCompleted(this, new CreateResourcePoolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyChildren(ManagedObjectReference _this) {
            this.Invoke("DestroyChildren", new object[] {
                        _this});
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginDestroyChildren(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyChildren", new object[] {
                        _this}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void EndDestroyChildren(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void DestroyChildrenAsync(ManagedObjectReference _this) {
            this.DestroyChildrenAsync(_this, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void DestroyChildrenAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyChildrenOperationCompleted == null)) {
                this.DestroyChildrenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyChildrenOperationCompleted);
            }
            this.InvokeAsync("DestroyChildren", new object[] {
                        _this}, this.DestroyChildrenOperationCompleted, userState);
        }
        
        private void OnDestroyChildrenOperationCompleted(object arg) {
            if ((this.DestroyChildrenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyChildrenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVApp(ManagedObjectReference _this, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder) {
            object[] results = this.Invoke("CreateVApp", new object[] {
                        _this,
                        name,
                        resSpec,
                        configSpec,
                        vmFolder});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginCreateVApp(ManagedObjectReference _this, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateVApp", new object[] {
                        _this,
                        name,
                        resSpec,
                        configSpec,
                        vmFolder}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndCreateVApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateVAppAsync(ManagedObjectReference _this, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder) {
            this.CreateVAppAsync(_this, name, resSpec, configSpec, vmFolder, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateVAppAsync(ManagedObjectReference _this, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder, object userState) {
            if ((this.CreateVAppOperationCompleted == null)) {
                this.CreateVAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVAppOperationCompleted);
            }
            this.InvokeAsync("CreateVApp", new object[] {
                        _this,
                        name,
                        resSpec,
                        configSpec,
                        vmFolder}, this.CreateVAppOperationCompleted, userState);
        }
        
        private void OnCreateVAppOperationCompleted(object arg) {
            if ((this.CreateVAppCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateVAppCompleted(this, new CreateVAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateChildVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference host) {
            object[] results = this.Invoke("CreateChildVM_Task", new object[] {
                        _this,
                        config,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginCreateChildVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateChildVM_Task", new object[] {
                        _this,
                        config,
                        host}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndCreateChildVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateChildVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference host) {
            this.CreateChildVM_TaskAsync(_this, config, host, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void CreateChildVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference host, object userState) {
            if ((this.CreateChildVM_TaskOperationCompleted == null)) {
                this.CreateChildVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateChildVM_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateChildVM_Task", new object[] {
                        _this,
                        config,
                        host}, this.CreateChildVM_TaskOperationCompleted, userState);
        }
        
        private void OnCreateChildVM_TaskOperationCompleted(object arg) {
            if ((this.CreateChildVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateChildVM_TaskCompleted(this, new CreateChildVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RegisterChildVM_Task(ManagedObjectReference _this, string path, string name, ManagedObjectReference host) {
            object[] results = this.Invoke("RegisterChildVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginRegisterChildVM_Task(ManagedObjectReference _this, string path, string name, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterChildVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        host}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndRegisterChildVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void RegisterChildVM_TaskAsync(ManagedObjectReference _this, string path, string name, ManagedObjectReference host) {
            this.RegisterChildVM_TaskAsync(_this, path, name, host, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ImportVApp(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host) {
            object[] results = this.Invoke("ImportVApp", new object[] {
                        _this,
                        spec,
                        folder,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginImportVApp(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportVApp", new object[] {
                        _this,
                        spec,
                        folder,
                        host}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndImportVApp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void ImportVAppAsync(ManagedObjectReference _this, ImportSpec spec, ManagedObjectReference folder, ManagedObjectReference host) {
            this.ImportVAppAsync(_this, spec, folder, host, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ResourceConfigOption QueryResourceConfigOption(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryResourceConfigOption", new object[] {
                        _this});
            return ((ResourceConfigOption)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginQueryResourceConfigOption(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryResourceConfigOption", new object[] {
                        _this}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ResourceConfigOption EndQueryResourceConfigOption(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ResourceConfigOption)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void QueryResourceConfigOptionAsync(ManagedObjectReference _this) {
            this.QueryResourceConfigOptionAsync(_this, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshRuntime(ManagedObjectReference _this) {
            this.Invoke("RefreshRuntime", new object[] {
                        _this});
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginRefreshRuntime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshRuntime", new object[] {
                        _this}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void EndRefreshRuntime(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void RefreshRuntimeAsync(ManagedObjectReference _this) {
            this.RefreshRuntimeAsync(_this, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginFindByUuid(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByUuid", new object[] {
                        _this,
                        datacenter,
                        uuid,
                        vmSearch,
                        instanceUuid,
                        instanceUuidSpecified}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndFindByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void FindByUuidAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string uuid, bool vmSearch, bool instanceUuid, bool instanceUuidSpecified) {
            this.FindByUuidAsync(_this, datacenter, uuid, vmSearch, instanceUuid, instanceUuidSpecified, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByDatastorePath(ManagedObjectReference _this, ManagedObjectReference datacenter, string path) {
            object[] results = this.Invoke("FindByDatastorePath", new object[] {
                        _this,
                        datacenter,
                        path});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginFindByDatastorePath(ManagedObjectReference _this, ManagedObjectReference datacenter, string path, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByDatastorePath", new object[] {
                        _this,
                        datacenter,
                        path}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndFindByDatastorePath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void FindByDatastorePathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string path) {
            this.FindByDatastorePathAsync(_this, datacenter, path, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            object[] results = this.Invoke("FindByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginFindByDnsName(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByDnsName", new object[] {
                        _this,
                        datacenter,
                        dnsName,
                        vmSearch}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndFindByDnsName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void FindByDnsNameAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string dnsName, bool vmSearch) {
            this.FindByDnsNameAsync(_this, datacenter, dnsName, vmSearch, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            object[] results = this.Invoke("FindByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch});
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public System.IAsyncResult BeginFindByIp(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindByIp", new object[] {
                        _this,
                        datacenter,
                        ip,
                        vmSearch}, callback, asyncState);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public ManagedObjectReference EndFindByIp(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
        public void FindByIpAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string ip, bool vmSearch) {
            this.FindByIpAsync(_this, datacenter, ip, vmSearch, null);
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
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

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference FindByInventoryPath(ManagedObjectReference _this, string inventoryPath) {
            object[] results = this.Invoke("FindByInventoryPath", new object[] {
                        _this,
                        inventoryPath});
            return ((ManagedObjectReference)(results[0]));
        }
    }
}
