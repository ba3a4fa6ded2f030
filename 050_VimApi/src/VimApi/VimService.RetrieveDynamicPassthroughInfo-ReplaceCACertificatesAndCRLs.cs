#pragma warning disable 1591

namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineDynamicPassthroughInfo[] RetrieveDynamicPassthroughInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveDynamicPassthroughInfo", new object[] {
                        _this});
            return ((VirtualMachineDynamicPassthroughInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDynamicPassthroughInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveDynamicPassthroughInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineDynamicPassthroughInfo[] EndRetrieveDynamicPassthroughInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineDynamicPassthroughInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveDynamicPassthroughInfoAsync(ManagedObjectReference _this) {
            this.RetrieveDynamicPassthroughInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveDynamicPassthroughInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveDynamicPassthroughInfoOperationCompleted == null)) {
                this.RetrieveDynamicPassthroughInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDynamicPassthroughInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveDynamicPassthroughInfo", new object[] {
                        _this}, this.RetrieveDynamicPassthroughInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveDynamicPassthroughInfoOperationCompleted(object arg) {
            if ((this.RetrieveDynamicPassthroughInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveDynamicPassthroughInfoCompleted(this, new RetrieveDynamicPassthroughInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineVendorDeviceGroupInfo[] RetrieveVendorDeviceGroupInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveVendorDeviceGroupInfo", new object[] {
                        _this});
            return ((VirtualMachineVendorDeviceGroupInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveVendorDeviceGroupInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVendorDeviceGroupInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineVendorDeviceGroupInfo[] EndRetrieveVendorDeviceGroupInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineVendorDeviceGroupInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveVendorDeviceGroupInfoAsync(ManagedObjectReference _this) {
            this.RetrieveVendorDeviceGroupInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveVendorDeviceGroupInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveVendorDeviceGroupInfoOperationCompleted == null)) {
                this.RetrieveVendorDeviceGroupInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVendorDeviceGroupInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveVendorDeviceGroupInfo", new object[] {
                        _this}, this.RetrieveVendorDeviceGroupInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveVendorDeviceGroupInfoOperationCompleted(object arg) {
            if ((this.RetrieveVendorDeviceGroupInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveVendorDeviceGroupInfoCompleted(this, new RetrieveVendorDeviceGroupInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAssignableHardwareConfig(ManagedObjectReference _this, HostAssignableHardwareConfig config) {
            this.Invoke("UpdateAssignableHardwareConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAssignableHardwareConfig(ManagedObjectReference _this, HostAssignableHardwareConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAssignableHardwareConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAssignableHardwareConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAssignableHardwareConfigAsync(ManagedObjectReference _this, HostAssignableHardwareConfig config) {
            this.UpdateAssignableHardwareConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateAssignableHardwareConfigAsync(ManagedObjectReference _this, HostAssignableHardwareConfig config, object userState) {
            if ((this.UpdateAssignableHardwareConfigOperationCompleted == null)) {
                this.UpdateAssignableHardwareConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAssignableHardwareConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateAssignableHardwareConfig", new object[] {
                        _this,
                        config}, this.UpdateAssignableHardwareConfigOperationCompleted, userState);
        }
        
        private void OnUpdateAssignableHardwareConfigOperationCompleted(object arg) {
            if ((this.UpdateAssignableHardwareConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssignableHardwareConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureAutostart(ManagedObjectReference _this, HostAutoStartManagerConfig spec) {
            this.Invoke("ReconfigureAutostart", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureAutostart(ManagedObjectReference _this, HostAutoStartManagerConfig spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureAutostart", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureAutostart(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureAutostartAsync(ManagedObjectReference _this, HostAutoStartManagerConfig spec) {
            this.ReconfigureAutostartAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigureAutostartAsync(ManagedObjectReference _this, HostAutoStartManagerConfig spec, object userState) {
            if ((this.ReconfigureAutostartOperationCompleted == null)) {
                this.ReconfigureAutostartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureAutostartOperationCompleted);
            }
            this.InvokeAsync("ReconfigureAutostart", new object[] {
                        _this,
                        spec}, this.ReconfigureAutostartOperationCompleted, userState);
        }
        
        private void OnReconfigureAutostartOperationCompleted(object arg) {
            if ((this.ReconfigureAutostartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureAutostartCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoStartPowerOn(ManagedObjectReference _this) {
            this.Invoke("AutoStartPowerOn", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAutoStartPowerOn(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoStartPowerOn", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAutoStartPowerOn(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AutoStartPowerOnAsync(ManagedObjectReference _this) {
            this.AutoStartPowerOnAsync(_this, null);
        }
        
        /// <remarks/>
        public void AutoStartPowerOnAsync(ManagedObjectReference _this, object userState) {
            if ((this.AutoStartPowerOnOperationCompleted == null)) {
                this.AutoStartPowerOnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutoStartPowerOnOperationCompleted);
            }
            this.InvokeAsync("AutoStartPowerOn", new object[] {
                        _this}, this.AutoStartPowerOnOperationCompleted, userState);
        }
        
        private void OnAutoStartPowerOnOperationCompleted(object arg) {
            if ((this.AutoStartPowerOnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutoStartPowerOnCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AutoStartPowerOff(ManagedObjectReference _this) {
            this.Invoke("AutoStartPowerOff", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAutoStartPowerOff(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AutoStartPowerOff", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAutoStartPowerOff(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AutoStartPowerOffAsync(ManagedObjectReference _this) {
            this.AutoStartPowerOffAsync(_this, null);
        }
        
        /// <remarks/>
        public void AutoStartPowerOffAsync(ManagedObjectReference _this, object userState) {
            if ((this.AutoStartPowerOffOperationCompleted == null)) {
                this.AutoStartPowerOffOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAutoStartPowerOffOperationCompleted);
            }
            this.InvokeAsync("AutoStartPowerOff", new object[] {
                        _this}, this.AutoStartPowerOffOperationCompleted, userState);
        }
        
        private void OnAutoStartPowerOffOperationCompleted(object arg) {
            if ((this.AutoStartPowerOffCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AutoStartPowerOffCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostBootDeviceInfo QueryBootDevices(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryBootDevices", new object[] {
                        _this});
            return ((HostBootDeviceInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryBootDevices(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryBootDevices", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostBootDeviceInfo EndQueryBootDevices(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostBootDeviceInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryBootDevicesAsync(ManagedObjectReference _this) {
            this.QueryBootDevicesAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryBootDevicesAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryBootDevicesOperationCompleted == null)) {
                this.QueryBootDevicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryBootDevicesOperationCompleted);
            }
            this.InvokeAsync("QueryBootDevices", new object[] {
                        _this}, this.QueryBootDevicesOperationCompleted, userState);
        }
        
        private void OnQueryBootDevicesOperationCompleted(object arg) {
            if ((this.QueryBootDevicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryBootDevicesCompleted(this, new QueryBootDevicesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateBootDevice(ManagedObjectReference _this, string key) {
            this.Invoke("UpdateBootDevice", new object[] {
                        _this,
                        key});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateBootDevice(ManagedObjectReference _this, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateBootDevice", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateBootDevice(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateBootDeviceAsync(ManagedObjectReference _this, string key) {
            this.UpdateBootDeviceAsync(_this, key, null);
        }
        
        /// <remarks/>
        public void UpdateBootDeviceAsync(ManagedObjectReference _this, string key, object userState) {
            if ((this.UpdateBootDeviceOperationCompleted == null)) {
                this.UpdateBootDeviceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBootDeviceOperationCompleted);
            }
            this.InvokeAsync("UpdateBootDevice", new object[] {
                        _this,
                        key}, this.UpdateBootDeviceOperationCompleted, userState);
        }
        
        private void OnUpdateBootDeviceOperationCompleted(object arg) {
            if ((this.UpdateBootDeviceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBootDeviceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureHostCache_Task(ManagedObjectReference _this, HostCacheConfigurationSpec spec) {
            object[] results = this.Invoke("ConfigureHostCache_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureHostCache_Task(ManagedObjectReference _this, HostCacheConfigurationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureHostCache_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureHostCache_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConfigureHostCache_TaskAsync(ManagedObjectReference _this, HostCacheConfigurationSpec spec) {
            this.ConfigureHostCache_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ConfigureHostCache_TaskAsync(ManagedObjectReference _this, HostCacheConfigurationSpec spec, object userState) {
            if ((this.ConfigureHostCache_TaskOperationCompleted == null)) {
                this.ConfigureHostCache_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureHostCache_TaskOperationCompleted);
            }
            this.InvokeAsync("ConfigureHostCache_Task", new object[] {
                        _this,
                        spec}, this.ConfigureHostCache_TaskOperationCompleted, userState);
        }
        
        private void OnConfigureHostCache_TaskOperationCompleted(object arg) {
            if ((this.ConfigureHostCache_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureHostCache_TaskCompleted(this, new ConfigureHostCache_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostCertificateManagerCertificateInfo[] RetrieveCertificateInfoList(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveCertificateInfoList", new object[] {
                        _this});
            return ((HostCertificateManagerCertificateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveCertificateInfoList(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveCertificateInfoList", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostCertificateManagerCertificateInfo[] EndRetrieveCertificateInfoList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostCertificateManagerCertificateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveCertificateInfoListAsync(ManagedObjectReference _this) {
            this.RetrieveCertificateInfoListAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveCertificateInfoListAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveCertificateInfoListOperationCompleted == null)) {
                this.RetrieveCertificateInfoListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveCertificateInfoListOperationCompleted);
            }
            this.InvokeAsync("RetrieveCertificateInfoList", new object[] {
                        _this}, this.RetrieveCertificateInfoListOperationCompleted, userState);
        }
        
        private void OnRetrieveCertificateInfoListOperationCompleted(object arg) {
            if ((this.RetrieveCertificateInfoListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveCertificateInfoListCompleted(this, new RetrieveCertificateInfoListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GenerateCertificateSigningRequest(ManagedObjectReference _this, bool useIpAddressAsCommonName, HostCertificateManagerCertificateSpec spec) {
            object[] results = this.Invoke("GenerateCertificateSigningRequest", new object[] {
                        _this,
                        useIpAddressAsCommonName,
                        spec});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateCertificateSigningRequest(ManagedObjectReference _this, bool useIpAddressAsCommonName, HostCertificateManagerCertificateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateCertificateSigningRequest", new object[] {
                        _this,
                        useIpAddressAsCommonName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGenerateCertificateSigningRequest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateCertificateSigningRequestAsync(ManagedObjectReference _this, bool useIpAddressAsCommonName, HostCertificateManagerCertificateSpec spec) {
            this.GenerateCertificateSigningRequestAsync(_this, useIpAddressAsCommonName, spec, null);
        }
        
        /// <remarks/>
        public void GenerateCertificateSigningRequestAsync(ManagedObjectReference _this, bool useIpAddressAsCommonName, HostCertificateManagerCertificateSpec spec, object userState) {
            if ((this.GenerateCertificateSigningRequestOperationCompleted == null)) {
                this.GenerateCertificateSigningRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateCertificateSigningRequestOperationCompleted);
            }
            this.InvokeAsync("GenerateCertificateSigningRequest", new object[] {
                        _this,
                        useIpAddressAsCommonName,
                        spec}, this.GenerateCertificateSigningRequestOperationCompleted, userState);
        }
        
        private void OnGenerateCertificateSigningRequestOperationCompleted(object arg) {
            if ((this.GenerateCertificateSigningRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateCertificateSigningRequestCompleted(this, new GenerateCertificateSigningRequestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string GenerateCertificateSigningRequestByDn(ManagedObjectReference _this, string distinguishedName, HostCertificateManagerCertificateSpec spec) {
            object[] results = this.Invoke("GenerateCertificateSigningRequestByDn", new object[] {
                        _this,
                        distinguishedName,
                        spec});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateCertificateSigningRequestByDn(ManagedObjectReference _this, string distinguishedName, HostCertificateManagerCertificateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GenerateCertificateSigningRequestByDn", new object[] {
                        _this,
                        distinguishedName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGenerateCertificateSigningRequestByDn(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateCertificateSigningRequestByDnAsync(ManagedObjectReference _this, string distinguishedName, HostCertificateManagerCertificateSpec spec) {
            this.GenerateCertificateSigningRequestByDnAsync(_this, distinguishedName, spec, null);
        }
        
        /// <remarks/>
        public void GenerateCertificateSigningRequestByDnAsync(ManagedObjectReference _this, string distinguishedName, HostCertificateManagerCertificateSpec spec, object userState) {
            if ((this.GenerateCertificateSigningRequestByDnOperationCompleted == null)) {
                this.GenerateCertificateSigningRequestByDnOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateCertificateSigningRequestByDnOperationCompleted);
            }
            this.InvokeAsync("GenerateCertificateSigningRequestByDn", new object[] {
                        _this,
                        distinguishedName,
                        spec}, this.GenerateCertificateSigningRequestByDnOperationCompleted, userState);
        }
        
        private void OnGenerateCertificateSigningRequestByDnOperationCompleted(object arg) {
            if ((this.GenerateCertificateSigningRequestByDnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GenerateCertificateSigningRequestByDnCompleted(this, new GenerateCertificateSigningRequestByDnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InstallServerCertificate(ManagedObjectReference _this, string cert) {
            this.Invoke("InstallServerCertificate", new object[] {
                        _this,
                        cert});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInstallServerCertificate(ManagedObjectReference _this, string cert, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallServerCertificate", new object[] {
                        _this,
                        cert}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndInstallServerCertificate(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void InstallServerCertificateAsync(ManagedObjectReference _this, string cert) {
            this.InstallServerCertificateAsync(_this, cert, null);
        }
        
        /// <remarks/>
        public void InstallServerCertificateAsync(ManagedObjectReference _this, string cert, object userState) {
            if ((this.InstallServerCertificateOperationCompleted == null)) {
                this.InstallServerCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallServerCertificateOperationCompleted);
            }
            this.InvokeAsync("InstallServerCertificate", new object[] {
                        _this,
                        cert}, this.InstallServerCertificateOperationCompleted, userState);
        }
        
        private void OnInstallServerCertificateOperationCompleted(object arg) {
            if ((this.InstallServerCertificateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallServerCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReplaceCACertificatesAndCRLs(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("caCert")] string[] caCert, [System.Xml.Serialization.XmlElementAttribute("caCrl")] string[] caCrl) {
            this.Invoke("ReplaceCACertificatesAndCRLs", new object[] {
                        _this,
                        caCert,
                        caCrl});
        }
    }
}

#pragma warning restore 1591
