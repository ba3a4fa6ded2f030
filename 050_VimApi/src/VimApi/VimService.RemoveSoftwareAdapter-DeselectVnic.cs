namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveSoftwareAdapter(ManagedObjectReference _this, string hbaDeviceName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSoftwareAdapter", new object[] {
                        _this,
                        hbaDeviceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveSoftwareAdapter(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveSoftwareAdapterAsync(ManagedObjectReference _this, string hbaDeviceName) {
            this.RemoveSoftwareAdapterAsync(_this, hbaDeviceName, null);
        }
        
        /// <remarks/>
        public void RemoveSoftwareAdapterAsync(ManagedObjectReference _this, string hbaDeviceName, object userState) {
            if ((this.RemoveSoftwareAdapterOperationCompleted == null)) {
                this.RemoveSoftwareAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSoftwareAdapterOperationCompleted);
            }
            this.InvokeAsync("RemoveSoftwareAdapter", new object[] {
                        _this,
                        hbaDeviceName}, this.RemoveSoftwareAdapterOperationCompleted, userState);
        }
        
        private void OnRemoveSoftwareAdapterOperationCompleted(object arg) {
            if ((this.RemoveSoftwareAdapterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSoftwareAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostNvmeDiscoveryLog DiscoverNvmeControllers(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec) {
            object[] results = this.Invoke("DiscoverNvmeControllers", new object[] {
                        _this,
                        discoverSpec});
            return ((HostNvmeDiscoveryLog)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDiscoverNvmeControllers(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DiscoverNvmeControllers", new object[] {
                        _this,
                        discoverSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostNvmeDiscoveryLog EndDiscoverNvmeControllers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostNvmeDiscoveryLog)(results[0]));
        }
        
        /// <remarks/>
        public void DiscoverNvmeControllersAsync(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec) {
            this.DiscoverNvmeControllersAsync(_this, discoverSpec, null);
        }
        
        /// <remarks/>
        public void DiscoverNvmeControllersAsync(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec, object userState) {
            if ((this.DiscoverNvmeControllersOperationCompleted == null)) {
                this.DiscoverNvmeControllersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoverNvmeControllersOperationCompleted);
            }
            this.InvokeAsync("DiscoverNvmeControllers", new object[] {
                        _this,
                        discoverSpec}, this.DiscoverNvmeControllersOperationCompleted, userState);
        }
        
        private void OnDiscoverNvmeControllersOperationCompleted(object arg) {
            if ((this.DiscoverNvmeControllersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DiscoverNvmeControllersCompleted(this, new DiscoverNvmeControllersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConnectNvmeController(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec) {
            this.Invoke("ConnectNvmeController", new object[] {
                        _this,
                        connectSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConnectNvmeController(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConnectNvmeController", new object[] {
                        _this,
                        connectSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConnectNvmeController(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec) {
            this.ConnectNvmeControllerAsync(_this, connectSpec, null);
        }
        
        /// <remarks/>
        public void ConnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec, object userState) {
            if ((this.ConnectNvmeControllerOperationCompleted == null)) {
                this.ConnectNvmeControllerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectNvmeControllerOperationCompleted);
            }
            this.InvokeAsync("ConnectNvmeController", new object[] {
                        _this,
                        connectSpec}, this.ConnectNvmeControllerOperationCompleted, userState);
        }
        
        private void OnConnectNvmeControllerOperationCompleted(object arg) {
            if ((this.ConnectNvmeControllerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConnectNvmeControllerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisconnectNvmeController(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec) {
            this.Invoke("DisconnectNvmeController", new object[] {
                        _this,
                        disconnectSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisconnectNvmeController(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisconnectNvmeController", new object[] {
                        _this,
                        disconnectSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisconnectNvmeController(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisconnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec) {
            this.DisconnectNvmeControllerAsync(_this, disconnectSpec, null);
        }
        
        /// <remarks/>
        public void DisconnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec, object userState) {
            if ((this.DisconnectNvmeControllerOperationCompleted == null)) {
                this.DisconnectNvmeControllerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectNvmeControllerOperationCompleted);
            }
            this.InvokeAsync("DisconnectNvmeController", new object[] {
                        _this,
                        disconnectSpec}, this.DisconnectNvmeControllerOperationCompleted, userState);
        }
        
        private void OnDisconnectNvmeControllerOperationCompleted(object arg) {
            if ((this.DisconnectNvmeControllerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisconnectNvmeControllerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConnectNvmeControllerEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("connectSpec")] HostNvmeConnectSpec[] connectSpec) {
            object[] results = this.Invoke("ConnectNvmeControllerEx_Task", new object[] {
                        _this,
                        connectSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConnectNvmeControllerEx_Task(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConnectNvmeControllerEx_Task", new object[] {
                        _this,
                        connectSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConnectNvmeControllerEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec) {
            this.ConnectNvmeControllerEx_TaskAsync(_this, connectSpec, null);
        }
        
        /// <remarks/>
        public void ConnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec, object userState) {
            if ((this.ConnectNvmeControllerEx_TaskOperationCompleted == null)) {
                this.ConnectNvmeControllerEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectNvmeControllerEx_TaskOperationCompleted);
            }
            this.InvokeAsync("ConnectNvmeControllerEx_Task", new object[] {
                        _this,
                        connectSpec}, this.ConnectNvmeControllerEx_TaskOperationCompleted, userState);
        }
        
        private void OnConnectNvmeControllerEx_TaskOperationCompleted(object arg) {
            if ((this.ConnectNvmeControllerEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConnectNvmeControllerEx_TaskCompleted(this, new ConnectNvmeControllerEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisconnectNvmeControllerEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disconnectSpec")] HostNvmeDisconnectSpec[] disconnectSpec) {
            object[] results = this.Invoke("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisconnectNvmeControllerEx_Task(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDisconnectNvmeControllerEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DisconnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec) {
            this.DisconnectNvmeControllerEx_TaskAsync(_this, disconnectSpec, null);
        }
        
        /// <remarks/>
        public void DisconnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec, object userState) {
            if ((this.DisconnectNvmeControllerEx_TaskOperationCompleted == null)) {
                this.DisconnectNvmeControllerEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectNvmeControllerEx_TaskOperationCompleted);
            }
            this.InvokeAsync("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec}, this.DisconnectNvmeControllerEx_TaskOperationCompleted, userState);
        }
        
        private void OnDisconnectNvmeControllerEx_TaskOperationCompleted(object arg) {
            if ((this.DisconnectNvmeControllerEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisconnectNvmeControllerEx_TaskCompleted(this, new DisconnectNvmeControllerEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureVFlashResourceEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("devicePath")] string[] devicePath) {
            object[] results = this.Invoke("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureVFlashResourceEx_Task(ManagedObjectReference _this, string[] devicePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureVFlashResourceEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConfigureVFlashResourceEx_TaskAsync(ManagedObjectReference _this, string[] devicePath) {
            this.ConfigureVFlashResourceEx_TaskAsync(_this, devicePath, null);
        }
        
        /// <remarks/>
        public void ConfigureVFlashResourceEx_TaskAsync(ManagedObjectReference _this, string[] devicePath, object userState) {
            if ((this.ConfigureVFlashResourceEx_TaskOperationCompleted == null)) {
                this.ConfigureVFlashResourceEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureVFlashResourceEx_TaskOperationCompleted);
            }
            this.InvokeAsync("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath}, this.ConfigureVFlashResourceEx_TaskOperationCompleted, userState);
        }
        
        private void OnConfigureVFlashResourceEx_TaskOperationCompleted(object arg) {
            if ((this.ConfigureVFlashResourceEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureVFlashResourceEx_TaskCompleted(this, new ConfigureVFlashResourceEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostConfigureVFlashResource(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec) {
            this.Invoke("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostConfigureVFlashResource(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostConfigureVFlashResource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostConfigureVFlashResourceAsync(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec) {
            this.HostConfigureVFlashResourceAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void HostConfigureVFlashResourceAsync(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec, object userState) {
            if ((this.HostConfigureVFlashResourceOperationCompleted == null)) {
                this.HostConfigureVFlashResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostConfigureVFlashResourceOperationCompleted);
            }
            this.InvokeAsync("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec}, this.HostConfigureVFlashResourceOperationCompleted, userState);
        }
        
        private void OnHostConfigureVFlashResourceOperationCompleted(object arg) {
            if ((this.HostConfigureVFlashResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostConfigureVFlashResourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostRemoveVFlashResource(ManagedObjectReference _this) {
            this.Invoke("HostRemoveVFlashResource", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRemoveVFlashResource(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostRemoveVFlashResource", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostRemoveVFlashResource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostRemoveVFlashResourceAsync(ManagedObjectReference _this) {
            this.HostRemoveVFlashResourceAsync(_this, null);
        }
        
        /// <remarks/>
        public void HostRemoveVFlashResourceAsync(ManagedObjectReference _this, object userState) {
            if ((this.HostRemoveVFlashResourceOperationCompleted == null)) {
                this.HostRemoveVFlashResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRemoveVFlashResourceOperationCompleted);
            }
            this.InvokeAsync("HostRemoveVFlashResource", new object[] {
                        _this}, this.HostRemoveVFlashResourceOperationCompleted, userState);
        }
        
        private void OnHostRemoveVFlashResourceOperationCompleted(object arg) {
            if ((this.HostRemoveVFlashResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostRemoveVFlashResourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostConfigVFlashCache(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec) {
            this.Invoke("HostConfigVFlashCache", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostConfigVFlashCache(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostConfigVFlashCache", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostConfigVFlashCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostConfigVFlashCacheAsync(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec) {
            this.HostConfigVFlashCacheAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void HostConfigVFlashCacheAsync(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec, object userState) {
            if ((this.HostConfigVFlashCacheOperationCompleted == null)) {
                this.HostConfigVFlashCacheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostConfigVFlashCacheOperationCompleted);
            }
            this.InvokeAsync("HostConfigVFlashCache", new object[] {
                        _this,
                        spec}, this.HostConfigVFlashCacheOperationCompleted, userState);
        }
        
        private void OnHostConfigVFlashCacheOperationCompleted(object arg) {
            if ((this.HostConfigVFlashCacheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostConfigVFlashCacheCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualDiskVFlashCacheConfigInfo HostGetVFlashModuleDefaultConfig(ManagedObjectReference _this, string vFlashModule) {
            object[] results = this.Invoke("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule});
            return ((VirtualDiskVFlashCacheConfigInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostGetVFlashModuleDefaultConfig(ManagedObjectReference _this, string vFlashModule, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualDiskVFlashCacheConfigInfo EndHostGetVFlashModuleDefaultConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualDiskVFlashCacheConfigInfo)(results[0]));
        }
        
        /// <remarks/>
        public void HostGetVFlashModuleDefaultConfigAsync(ManagedObjectReference _this, string vFlashModule) {
            this.HostGetVFlashModuleDefaultConfigAsync(_this, vFlashModule, null);
        }
        
        /// <remarks/>
        public void HostGetVFlashModuleDefaultConfigAsync(ManagedObjectReference _this, string vFlashModule, object userState) {
            if ((this.HostGetVFlashModuleDefaultConfigOperationCompleted == null)) {
                this.HostGetVFlashModuleDefaultConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostGetVFlashModuleDefaultConfigOperationCompleted);
            }
            this.InvokeAsync("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule}, this.HostGetVFlashModuleDefaultConfigOperationCompleted, userState);
        }
        
        private void OnHostGetVFlashModuleDefaultConfigOperationCompleted(object arg) {
            if ((this.HostGetVFlashModuleDefaultConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostGetVFlashModuleDefaultConfigCompleted(this, new HostGetVFlashModuleDefaultConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig) {
            this.Invoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig) {
            this.UpdateIpConfigAsync(_this, ipConfig, null);
        }
        
        /// <remarks/>
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig, object userState) {
            if ((this.UpdateIpConfigOperationCompleted == null)) {
                this.UpdateIpConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, this.UpdateIpConfigOperationCompleted, userState);
        }
        
        private void OnUpdateIpConfigOperationCompleted(object arg) {
            if ((this.UpdateIpConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectVnic(ManagedObjectReference _this, string device) {
            this.Invoke("SelectVnic", new object[] {
                        _this,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSelectVnic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVnic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSelectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SelectVnicAsync(ManagedObjectReference _this, string device) {
            this.SelectVnicAsync(_this, device, null);
        }
        
        /// <remarks/>
        public void SelectVnicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.SelectVnicOperationCompleted == null)) {
                this.SelectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVnicOperationCompleted);
            }
            this.InvokeAsync("SelectVnic", new object[] {
                        _this,
                        device}, this.SelectVnicOperationCompleted, userState);
        }
        
        private void OnSelectVnicOperationCompleted(object arg) {
            if ((this.SelectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeselectVnic(ManagedObjectReference _this) {
            this.Invoke("DeselectVnic", new object[] {
                        _this});
        }
    }
}
