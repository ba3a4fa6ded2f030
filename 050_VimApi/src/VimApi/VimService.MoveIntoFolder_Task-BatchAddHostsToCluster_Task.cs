namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private void OnCreateFolderOperationCompleted(object arg) {
            if ((this.CreateFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFolderCompleted(this, new CreateFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveIntoFolder_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("list")] ManagedObjectReference[] list) {
            object[] results = this.Invoke("MoveIntoFolder_Task", new object[] {
                        _this,
                        list});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveIntoFolder_Task(ManagedObjectReference _this, ManagedObjectReference[] list, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveIntoFolder_Task", new object[] {
                        _this,
                        list}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMoveIntoFolder_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list) {
            this.MoveIntoFolder_TaskAsync(_this, list, null);
        }
        
        /// <remarks/>
        public void MoveIntoFolder_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] list, object userState) {
            if ((this.MoveIntoFolder_TaskOperationCompleted == null)) {
                this.MoveIntoFolder_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveIntoFolder_TaskOperationCompleted);
            }
            this.InvokeAsync("MoveIntoFolder_Task", new object[] {
                        _this,
                        list}, this.MoveIntoFolder_TaskOperationCompleted, userState);
        }
        
        private void OnMoveIntoFolder_TaskOperationCompleted(object arg) {
            if ((this.MoveIntoFolder_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveIntoFolder_TaskCompleted(this, new MoveIntoFolder_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) {
            object[] results = this.Invoke("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVM_Task(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host) {
            this.CreateVM_TaskAsync(_this, config, pool, host, null);
        }
        
        /// <remarks/>
        public void CreateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec config, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            if ((this.CreateVM_TaskOperationCompleted == null)) {
                this.CreateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVM_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateVM_Task", new object[] {
                        _this,
                        config,
                        pool,
                        host}, this.CreateVM_TaskOperationCompleted, userState);
        }
        
        private void OnCreateVM_TaskOperationCompleted(object arg) {
            if ((this.CreateVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateVM_TaskCompleted(this, new CreateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RegisterVM_Task(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host) {
            object[] results = this.Invoke("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterVM_Task(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRegisterVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterVM_TaskAsync(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host) {
            this.RegisterVM_TaskAsync(_this, path, name, asTemplate, pool, host, null);
        }
        
        /// <remarks/>
        public void RegisterVM_TaskAsync(ManagedObjectReference _this, string path, string name, bool asTemplate, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
            if ((this.RegisterVM_TaskOperationCompleted == null)) {
                this.RegisterVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterVM_TaskOperationCompleted);
            }
            this.InvokeAsync("RegisterVM_Task", new object[] {
                        _this,
                        path,
                        name,
                        asTemplate,
                        pool,
                        host}, this.RegisterVM_TaskOperationCompleted, userState);
        }
        
        private void OnRegisterVM_TaskOperationCompleted(object arg) {
            if ((this.RegisterVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterVM_TaskCompleted(this, new RegisterVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCluster(ManagedObjectReference _this, string name, ClusterConfigSpec spec) {
            object[] results = this.Invoke("CreateCluster", new object[] {
                        _this,
                        name,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCluster(ManagedObjectReference _this, string name, ClusterConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCluster", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateCluster(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateClusterAsync(ManagedObjectReference _this, string name, ClusterConfigSpec spec) {
            this.CreateClusterAsync(_this, name, spec, null);
        }
        
        /// <remarks/>
        public void CreateClusterAsync(ManagedObjectReference _this, string name, ClusterConfigSpec spec, object userState) {
            if ((this.CreateClusterOperationCompleted == null)) {
                this.CreateClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateClusterOperationCompleted);
            }
            this.InvokeAsync("CreateCluster", new object[] {
                        _this,
                        name,
                        spec}, this.CreateClusterOperationCompleted, userState);
        }
        
        private void OnCreateClusterOperationCompleted(object arg) {
            if ((this.CreateClusterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateClusterCompleted(this, new CreateClusterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            object[] results = this.Invoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateClusterEx(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateClusterEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec) {
            this.CreateClusterExAsync(_this, name, spec, null);
        }
        
        /// <remarks/>
        public void CreateClusterExAsync(ManagedObjectReference _this, string name, ClusterConfigSpecEx spec, object userState) {
            if ((this.CreateClusterExOperationCompleted == null)) {
                this.CreateClusterExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateClusterExOperationCompleted);
            }
            this.InvokeAsync("CreateClusterEx", new object[] {
                        _this,
                        name,
                        spec}, this.CreateClusterExOperationCompleted, userState);
        }
        
        private void OnCreateClusterExOperationCompleted(object arg) {
            if ((this.CreateClusterExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateClusterExCompleted(this, new CreateClusterExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            object[] results = this.Invoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddStandaloneHost_Task(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAddStandaloneHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license) {
            this.AddStandaloneHost_TaskAsync(_this, spec, compResSpec, addConnected, license, null);
        }
        
        /// <remarks/>
        public void AddStandaloneHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, ComputeResourceConfigSpec compResSpec, bool addConnected, string license, object userState) {
            if ((this.AddStandaloneHost_TaskOperationCompleted == null)) {
                this.AddStandaloneHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddStandaloneHost_TaskOperationCompleted);
            }
            this.InvokeAsync("AddStandaloneHost_Task", new object[] {
                        _this,
                        spec,
                        compResSpec,
                        addConnected,
                        license}, this.AddStandaloneHost_TaskOperationCompleted, userState);
        }
        
        private void OnAddStandaloneHost_TaskOperationCompleted(object arg) {
            if ((this.AddStandaloneHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddStandaloneHost_TaskCompleted(this, new AddStandaloneHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDatacenter(ManagedObjectReference _this, string name) {
            object[] results = this.Invoke("CreateDatacenter", new object[] {
                        _this,
                        name});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDatacenter(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDatacenter", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDatacenter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name) {
            this.CreateDatacenterAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void CreateDatacenterAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.CreateDatacenterOperationCompleted == null)) {
                this.CreateDatacenterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDatacenterOperationCompleted);
            }
            this.InvokeAsync("CreateDatacenter", new object[] {
                        _this,
                        name}, this.CreateDatacenterOperationCompleted, userState);
        }
        
        private void OnCreateDatacenterOperationCompleted(object arg) {
            if ((this.CreateDatacenterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDatacenterCompleted(this, new CreateDatacenterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnregisterAndDestroy_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("UnregisterAndDestroy_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterAndDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterAndDestroy_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnregisterAndDestroy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this) {
            this.UnregisterAndDestroy_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.UnregisterAndDestroy_TaskOperationCompleted == null)) {
                this.UnregisterAndDestroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterAndDestroy_TaskOperationCompleted);
            }
            this.InvokeAsync("UnregisterAndDestroy_Task", new object[] {
                        _this}, this.UnregisterAndDestroy_TaskOperationCompleted, userState);
        }
        
        private void OnUnregisterAndDestroy_TaskOperationCompleted(object arg) {
            if ((this.UnregisterAndDestroy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterAndDestroy_TaskCompleted(this, new UnregisterAndDestroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDVS_Task(ManagedObjectReference _this, DVSCreateSpec spec) {
            object[] results = this.Invoke("CreateDVS_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDVS_Task(ManagedObjectReference _this, DVSCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDVS_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDVS_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDVS_TaskAsync(ManagedObjectReference _this, DVSCreateSpec spec) {
            this.CreateDVS_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateDVS_TaskAsync(ManagedObjectReference _this, DVSCreateSpec spec, object userState) {
            if ((this.CreateDVS_TaskOperationCompleted == null)) {
                this.CreateDVS_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDVS_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateDVS_Task", new object[] {
                        _this,
                        spec}, this.CreateDVS_TaskOperationCompleted, userState);
        }
        
        private void OnCreateDVS_TaskOperationCompleted(object arg) {
            if ((this.CreateDVS_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDVS_TaskCompleted(this, new CreateDVS_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateStoragePod(ManagedObjectReference _this, string name) {
            object[] results = this.Invoke("CreateStoragePod", new object[] {
                        _this,
                        name});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateStoragePod(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateStoragePod", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateStoragePod(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateStoragePodAsync(ManagedObjectReference _this, string name) {
            this.CreateStoragePodAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void CreateStoragePodAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.CreateStoragePodOperationCompleted == null)) {
                this.CreateStoragePodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateStoragePodOperationCompleted);
            }
            this.InvokeAsync("CreateStoragePod", new object[] {
                        _this,
                        name}, this.CreateStoragePodOperationCompleted, userState);
        }
        
        private void OnCreateStoragePodOperationCompleted(object arg) {
            if ((this.CreateStoragePodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateStoragePodCompleted(this, new CreateStoragePodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference BatchAddStandaloneHosts_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("newHosts")] FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected) {
            object[] results = this.Invoke("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBatchAddStandaloneHosts_Task(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndBatchAddStandaloneHosts_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void BatchAddStandaloneHosts_TaskAsync(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected) {
            this.BatchAddStandaloneHosts_TaskAsync(_this, newHosts, compResSpec, addConnected, null);
        }
        
        /// <remarks/>
        public void BatchAddStandaloneHosts_TaskAsync(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected, object userState) {
            if ((this.BatchAddStandaloneHosts_TaskOperationCompleted == null)) {
                this.BatchAddStandaloneHosts_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchAddStandaloneHosts_TaskOperationCompleted);
            }
            this.InvokeAsync("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected}, this.BatchAddStandaloneHosts_TaskOperationCompleted, userState);
        }
        
        private void OnBatchAddStandaloneHosts_TaskOperationCompleted(object arg) {
            if ((this.BatchAddStandaloneHosts_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BatchAddStandaloneHosts_TaskCompleted(this, new BatchAddStandaloneHosts_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference BatchAddHostsToCluster_Task(ManagedObjectReference _this, ManagedObjectReference cluster, [System.Xml.Serialization.XmlElementAttribute("newHosts")] FolderNewHostSpec[] newHosts, [System.Xml.Serialization.XmlElementAttribute("existingHosts")] ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState) {
            object[] results = this.Invoke("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBatchAddHostsToCluster_Task(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndBatchAddHostsToCluster_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void BatchAddHostsToCluster_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState) {
            this.BatchAddHostsToCluster_TaskAsync(_this, cluster, newHosts, existingHosts, compResSpec, desiredState, null);
        }
    }
}
