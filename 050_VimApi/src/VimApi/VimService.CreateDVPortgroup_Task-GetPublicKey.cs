namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public ManagedObjectReference EndCreateDVPortgroup_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            this.CreateDVPortgroup_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec, object userState) {
            if ((this.CreateDVPortgroup_TaskOperationCompleted == null)) {
                this.CreateDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDVPortgroup_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateDVPortgroup_Task", new object[] {
                        _this,
                        spec}, this.CreateDVPortgroup_TaskOperationCompleted, userState);
        }
        
        private void OnCreateDVPortgroup_TaskOperationCompleted(object arg) {
            if ((this.CreateDVPortgroup_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDVPortgroup_TaskCompleted(this, new CreateDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateDVSHealthCheckConfig_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("healthCheckConfig")] DVSHealthCheckConfig[] healthCheckConfig) {
            object[] results = this.Invoke("UpdateDVSHealthCheckConfig_Task", new object[] {
                        _this,
                        healthCheckConfig});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDVSHealthCheckConfig_Task(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDVSHealthCheckConfig_Task", new object[] {
                        _this,
                        healthCheckConfig}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateDVSHealthCheckConfig_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateDVSHealthCheckConfig_TaskAsync(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig) {
            this.UpdateDVSHealthCheckConfig_TaskAsync(_this, healthCheckConfig, null);
        }
        
        /// <remarks/>
        public void UpdateDVSHealthCheckConfig_TaskAsync(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig, object userState) {
            if ((this.UpdateDVSHealthCheckConfig_TaskOperationCompleted == null)) {
                this.UpdateDVSHealthCheckConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDVSHealthCheckConfig_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateDVSHealthCheckConfig_Task", new object[] {
                        _this,
                        healthCheckConfig}, this.UpdateDVSHealthCheckConfig_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateDVSHealthCheckConfig_TaskOperationCompleted(object arg) {
            if ((this.UpdateDVSHealthCheckConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDVSHealthCheckConfig_TaskCompleted(this, new UpdateDVSHealthCheckConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference LookupDvPortGroup(ManagedObjectReference _this, string portgroupKey) {
            object[] results = this.Invoke("LookupDvPortGroup", new object[] {
                        _this,
                        portgroupKey});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupDvPortGroup(ManagedObjectReference _this, string portgroupKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupDvPortGroup", new object[] {
                        _this,
                        portgroupKey}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndLookupDvPortGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void LookupDvPortGroupAsync(ManagedObjectReference _this, string portgroupKey) {
            this.LookupDvPortGroupAsync(_this, portgroupKey, null);
        }
        
        /// <remarks/>
        public void LookupDvPortGroupAsync(ManagedObjectReference _this, string portgroupKey, object userState) {
            if ((this.LookupDvPortGroupOperationCompleted == null)) {
                this.LookupDvPortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLookupDvPortGroupOperationCompleted);
            }
            this.InvokeAsync("LookupDvPortGroup", new object[] {
                        _this,
                        portgroupKey}, this.LookupDvPortGroupOperationCompleted, userState);
        }
        
        private void OnLookupDvPortGroupOperationCompleted(object arg) {
            if ((this.LookupDvPortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LookupDvPortGroupCompleted(this, new LookupDvPortGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOptionDescriptor[] QueryConfigOptionDescriptor(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryConfigOptionDescriptor", new object[] {
                        _this});
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigOptionDescriptor(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConfigOptionDescriptor", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOptionDescriptor[] EndQueryConfigOptionDescriptor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this) {
            this.QueryConfigOptionDescriptorAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryConfigOptionDescriptorOperationCompleted == null)) {
                this.QueryConfigOptionDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionDescriptorOperationCompleted);
            }
            this.InvokeAsync("QueryConfigOptionDescriptor", new object[] {
                        _this}, this.QueryConfigOptionDescriptorOperationCompleted, userState);
        }
        
        private void OnQueryConfigOptionDescriptorOperationCompleted(object arg) {
            if ((this.QueryConfigOptionDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfigOptionDescriptorCompleted(this, new QueryConfigOptionDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOption QueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host});
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOption EndQueryConfigOption(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host) {
            this.QueryConfigOptionAsync(_this, key, host, null);
        }
        
        /// <remarks/>
        public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host, object userState) {
            if ((this.QueryConfigOptionOperationCompleted == null)) {
                this.QueryConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionOperationCompleted);
            }
            this.InvokeAsync("QueryConfigOption", new object[] {
                        _this,
                        key,
                        host}, this.QueryConfigOptionOperationCompleted, userState);
        }
        
        private void OnQueryConfigOptionOperationCompleted(object arg) {
            if ((this.QueryConfigOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfigOptionCompleted(this, new QueryConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOption QueryConfigOptionEx(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec) {
            object[] results = this.Invoke("QueryConfigOptionEx", new object[] {
                        _this,
                        spec});
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigOptionEx(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConfigOptionEx", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineConfigOption EndQueryConfigOptionEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineConfigOption)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigOptionExAsync(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec) {
            this.QueryConfigOptionExAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void QueryConfigOptionExAsync(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec, object userState) {
            if ((this.QueryConfigOptionExOperationCompleted == null)) {
                this.QueryConfigOptionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionExOperationCompleted);
            }
            this.InvokeAsync("QueryConfigOptionEx", new object[] {
                        _this,
                        spec}, this.QueryConfigOptionExOperationCompleted, userState);
        }
        
        private void OnQueryConfigOptionExOperationCompleted(object arg) {
            if ((this.QueryConfigOptionExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfigOptionExCompleted(this, new QueryConfigOptionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ConfigTarget QueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryConfigTarget", new object[] {
                        _this,
                        host});
            return ((ConfigTarget)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConfigTarget", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ConfigTarget EndQueryConfigTarget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ConfigTarget)(results[0]));
        }
        
        /// <remarks/>
        public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryConfigTargetAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryConfigTargetOperationCompleted == null)) {
                this.QueryConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigTargetOperationCompleted);
            }
            this.InvokeAsync("QueryConfigTarget", new object[] {
                        _this,
                        host}, this.QueryConfigTargetOperationCompleted, userState);
        }
        
        private void OnQueryConfigTargetOperationCompleted(object arg) {
            if ((this.QueryConfigTargetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryConfigTargetCompleted(this, new QueryConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostCapability QueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryTargetCapabilities", new object[] {
                        _this,
                        host});
            return ((HostCapability)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryTargetCapabilities", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostCapability EndQueryTargetCapabilities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostCapability)(results[0]));
        }
        
        /// <remarks/>
        public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryTargetCapabilitiesAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryTargetCapabilitiesOperationCompleted == null)) {
                this.QueryTargetCapabilitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryTargetCapabilitiesOperationCompleted);
            }
            this.InvokeAsync("QueryTargetCapabilities", new object[] {
                        _this,
                        host}, this.QueryTargetCapabilitiesOperationCompleted, userState);
        }
        
        private void OnQueryTargetCapabilitiesOperationCompleted(object arg) {
            if ((this.QueryTargetCapabilitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryTargetCapabilitiesCompleted(this, new QueryTargetCapabilitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void setCustomValue(ManagedObjectReference _this, string key, string value) {
            this.Invoke("setCustomValue", new object[] {
                        _this,
                        key,
                        value});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginsetCustomValue(ManagedObjectReference _this, string key, string value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("setCustomValue", new object[] {
                        _this,
                        key,
                        value}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndsetCustomValue(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void setCustomValueAsync(ManagedObjectReference _this, string key, string value) {
            this.setCustomValueAsync(_this, key, value, null);
        }
        
        /// <remarks/>
        public void setCustomValueAsync(ManagedObjectReference _this, string key, string value, object userState) {
            if ((this.setCustomValueOperationCompleted == null)) {
                this.setCustomValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetCustomValueOperationCompleted);
            }
            this.InvokeAsync("setCustomValue", new object[] {
                        _this,
                        key,
                        value}, this.setCustomValueOperationCompleted, userState);
        }
        
        private void OnsetCustomValueOperationCompleted(object arg) {
            if ((this.setCustomValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setCustomValueCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterExtension(ManagedObjectReference _this, string extensionKey) {
            this.Invoke("UnregisterExtension", new object[] {
                        _this,
                        extensionKey});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterExtension", new object[] {
                        _this,
                        extensionKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnregisterExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey) {
            this.UnregisterExtensionAsync(_this, extensionKey, null);
        }
        
        /// <remarks/>
        public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
            if ((this.UnregisterExtensionOperationCompleted == null)) {
                this.UnregisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterExtensionOperationCompleted);
            }
            this.InvokeAsync("UnregisterExtension", new object[] {
                        _this,
                        extensionKey}, this.UnregisterExtensionOperationCompleted, userState);
        }
        
        private void OnUnregisterExtensionOperationCompleted(object arg) {
            if ((this.UnregisterExtensionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnregisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Extension FindExtension(ManagedObjectReference _this, string extensionKey) {
            object[] results = this.Invoke("FindExtension", new object[] {
                        _this,
                        extensionKey});
            return ((Extension)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindExtension", new object[] {
                        _this,
                        extensionKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public Extension EndFindExtension(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Extension)(results[0]));
        }
        
        /// <remarks/>
        public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey) {
            this.FindExtensionAsync(_this, extensionKey, null);
        }
        
        /// <remarks/>
        public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
            if ((this.FindExtensionOperationCompleted == null)) {
                this.FindExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindExtensionOperationCompleted);
            }
            this.InvokeAsync("FindExtension", new object[] {
                        _this,
                        extensionKey}, this.FindExtensionOperationCompleted, userState);
        }
        
        private void OnFindExtensionOperationCompleted(object arg) {
            if ((this.FindExtensionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindExtensionCompleted(this, new FindExtensionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RegisterExtension(ManagedObjectReference _this, Extension extension) {
            this.Invoke("RegisterExtension", new object[] {
                        _this,
                        extension});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterExtension", new object[] {
                        _this,
                        extension}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRegisterExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension) {
            this.RegisterExtensionAsync(_this, extension, null);
        }
        
        /// <remarks/>
        public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
            if ((this.RegisterExtensionOperationCompleted == null)) {
                this.RegisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterExtensionOperationCompleted);
            }
            this.InvokeAsync("RegisterExtension", new object[] {
                        _this,
                        extension}, this.RegisterExtensionOperationCompleted, userState);
        }
        
        private void OnRegisterExtensionOperationCompleted(object arg) {
            if ((this.RegisterExtensionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateExtension(ManagedObjectReference _this, Extension extension) {
            this.Invoke("UpdateExtension", new object[] {
                        _this,
                        extension});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateExtension", new object[] {
                        _this,
                        extension}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateExtension(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension) {
            this.UpdateExtensionAsync(_this, extension, null);
        }
        
        /// <remarks/>
        public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
            if ((this.UpdateExtensionOperationCompleted == null)) {
                this.UpdateExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateExtensionOperationCompleted);
            }
            this.InvokeAsync("UpdateExtension", new object[] {
                        _this,
                        extension}, this.UpdateExtensionOperationCompleted, userState);
        }
        
        private void OnUpdateExtensionOperationCompleted(object arg) {
            if ((this.UpdateExtensionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GetPublicKey(ManagedObjectReference _this) {
            object[] results = this.Invoke("GetPublicKey", new object[] {
                        _this});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPublicKey(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublicKey", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetPublicKey(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPublicKeyAsync(ManagedObjectReference _this) {
            this.GetPublicKeyAsync(_this, null);
        }
        
        /// <remarks/>
        public void GetPublicKeyAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetPublicKeyOperationCompleted == null)) {
                this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
            }
            this.InvokeAsync("GetPublicKey", new object[] {
                        _this}, this.GetPublicKeyOperationCompleted, userState);
        }
        
        private void OnGetPublicKeyOperationCompleted(object arg) {
            if ((this.GetPublicKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
