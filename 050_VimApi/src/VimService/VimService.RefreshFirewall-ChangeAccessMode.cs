namespace VimService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback RefreshFirewallOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetFirmwareToFactoryDefaultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback BackupFirmwareConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueryFirmwareConfigUploadURLOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestoreFirmwareConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVgpuDeviceInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveVgpuProfileInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshGraphicsManagerOperationCompleted;
        
        private System.Threading.SendOrPostCallback IsSharedGraphicsActiveOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateGraphicsConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback RefreshHealthStatusSystemOperationCompleted;
        
        private System.Threading.SendOrPostCallback ResetSystemHealthInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ClearSystemEventLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchSystemEventLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveHostAccessControlEntriesOperationCompleted;

        public void RefreshFirewallAsync(ManagedObjectReference _this) {
            this.RefreshFirewallAsync(_this, null);
        }

        public void RefreshFirewallAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshFirewallOperationCompleted == null)) {
                this.RefreshFirewallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshFirewallOperationCompleted);
            }
            this.InvokeAsync("RefreshFirewall", new object[] {
                        _this}, this.RefreshFirewallOperationCompleted, userState);
        }
        
        private void OnRefreshFirewallOperationCompleted(object arg) {
            if ((this.RefreshFirewallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshFirewallCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetFirmwareToFactoryDefaults(ManagedObjectReference _this) {
            this.Invoke("ResetFirmwareToFactoryDefaults", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetFirmwareToFactoryDefaults(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetFirmwareToFactoryDefaults", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetFirmwareToFactoryDefaults(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ResetFirmwareToFactoryDefaultsAsync(ManagedObjectReference _this) {
            this.ResetFirmwareToFactoryDefaultsAsync(_this, null);
        }

        public void ResetFirmwareToFactoryDefaultsAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetFirmwareToFactoryDefaultsOperationCompleted == null)) {
                this.ResetFirmwareToFactoryDefaultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetFirmwareToFactoryDefaultsOperationCompleted);
            }
            this.InvokeAsync("ResetFirmwareToFactoryDefaults", new object[] {
                        _this}, this.ResetFirmwareToFactoryDefaultsOperationCompleted, userState);
        }
        
        private void OnResetFirmwareToFactoryDefaultsOperationCompleted(object arg) {
            if ((this.ResetFirmwareToFactoryDefaultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetFirmwareToFactoryDefaultsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string BackupFirmwareConfiguration(ManagedObjectReference _this) {
            object[] results = this.Invoke("BackupFirmwareConfiguration", new object[] {
                        _this});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBackupFirmwareConfiguration(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BackupFirmwareConfiguration", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndBackupFirmwareConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void BackupFirmwareConfigurationAsync(ManagedObjectReference _this) {
            this.BackupFirmwareConfigurationAsync(_this, null);
        }
        
        public void BackupFirmwareConfigurationAsync(ManagedObjectReference _this, object userState) {
            if ((this.BackupFirmwareConfigurationOperationCompleted == null)) {
                this.BackupFirmwareConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBackupFirmwareConfigurationOperationCompleted);
            }
            this.InvokeAsync("BackupFirmwareConfiguration", new object[] {
                        _this}, this.BackupFirmwareConfigurationOperationCompleted, userState);
        }
        
        private void OnBackupFirmwareConfigurationOperationCompleted(object arg) {
            if ((this.BackupFirmwareConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BackupFirmwareConfigurationCompleted(this, new BackupFirmwareConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryFirmwareConfigUploadURL(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryFirmwareConfigUploadURL", new object[] {
                        _this});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryFirmwareConfigUploadURL(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFirmwareConfigUploadURL", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryFirmwareConfigUploadURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void QueryFirmwareConfigUploadURLAsync(ManagedObjectReference _this) {
            this.QueryFirmwareConfigUploadURLAsync(_this, null);
        }
        
        public void QueryFirmwareConfigUploadURLAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryFirmwareConfigUploadURLOperationCompleted == null)) {
                this.QueryFirmwareConfigUploadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFirmwareConfigUploadURLOperationCompleted);
            }
            this.InvokeAsync("QueryFirmwareConfigUploadURL", new object[] {
                        _this}, this.QueryFirmwareConfigUploadURLOperationCompleted, userState);
        }
        
        private void OnQueryFirmwareConfigUploadURLOperationCompleted(object arg) {
            if ((this.QueryFirmwareConfigUploadURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFirmwareConfigUploadURLCompleted(this, new QueryFirmwareConfigUploadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestoreFirmwareConfiguration(ManagedObjectReference _this, bool force) {
            this.Invoke("RestoreFirmwareConfiguration", new object[] {
                        _this,
                        force});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRestoreFirmwareConfiguration(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestoreFirmwareConfiguration", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRestoreFirmwareConfiguration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void RestoreFirmwareConfigurationAsync(ManagedObjectReference _this, bool force) {
            this.RestoreFirmwareConfigurationAsync(_this, force, null);
        }

        public void RestoreFirmwareConfigurationAsync(ManagedObjectReference _this, bool force, object userState) {
            if ((this.RestoreFirmwareConfigurationOperationCompleted == null)) {
                this.RestoreFirmwareConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestoreFirmwareConfigurationOperationCompleted);
            }
            this.InvokeAsync("RestoreFirmwareConfiguration", new object[] {
                        _this,
                        force}, this.RestoreFirmwareConfigurationOperationCompleted, userState);
        }
        
        private void OnRestoreFirmwareConfigurationOperationCompleted(object arg) {
            if ((this.RestoreFirmwareConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestoreFirmwareConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineVgpuDeviceInfo[] RetrieveVgpuDeviceInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveVgpuDeviceInfo", new object[] {
                        _this});
            return ((VirtualMachineVgpuDeviceInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveVgpuDeviceInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVgpuDeviceInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineVgpuDeviceInfo[] EndRetrieveVgpuDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineVgpuDeviceInfo[])(results[0]));
        }
        
        public void RetrieveVgpuDeviceInfoAsync(ManagedObjectReference _this) {
            this.RetrieveVgpuDeviceInfoAsync(_this, null);
        }
        
        public void RetrieveVgpuDeviceInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveVgpuDeviceInfoOperationCompleted == null)) {
                this.RetrieveVgpuDeviceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVgpuDeviceInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveVgpuDeviceInfo", new object[] {
                        _this}, this.RetrieveVgpuDeviceInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveVgpuDeviceInfoOperationCompleted(object arg) {
            if ((this.RetrieveVgpuDeviceInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveVgpuDeviceInfoCompleted(this, new RetrieveVgpuDeviceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineVgpuProfileInfo[] RetrieveVgpuProfileInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveVgpuProfileInfo", new object[] {
                        _this});
            return ((VirtualMachineVgpuProfileInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveVgpuProfileInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVgpuProfileInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VirtualMachineVgpuProfileInfo[] EndRetrieveVgpuProfileInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineVgpuProfileInfo[])(results[0]));
        }
        
        public void RetrieveVgpuProfileInfoAsync(ManagedObjectReference _this) {
            this.RetrieveVgpuProfileInfoAsync(_this, null);
        }
        
        public void RetrieveVgpuProfileInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveVgpuProfileInfoOperationCompleted == null)) {
                this.RetrieveVgpuProfileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVgpuProfileInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveVgpuProfileInfo", new object[] {
                        _this}, this.RetrieveVgpuProfileInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveVgpuProfileInfoOperationCompleted(object arg) {
            if ((this.RetrieveVgpuProfileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveVgpuProfileInfoCompleted(this, new RetrieveVgpuProfileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshGraphicsManager(ManagedObjectReference _this) {
            this.Invoke("RefreshGraphicsManager", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshGraphicsManager(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshGraphicsManager", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshGraphicsManager(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void RefreshGraphicsManagerAsync(ManagedObjectReference _this) {
            this.RefreshGraphicsManagerAsync(_this, null);
        }

        public void RefreshGraphicsManagerAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshGraphicsManagerOperationCompleted == null)) {
                this.RefreshGraphicsManagerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshGraphicsManagerOperationCompleted);
            }
            this.InvokeAsync("RefreshGraphicsManager", new object[] {
                        _this}, this.RefreshGraphicsManagerOperationCompleted, userState);
        }
        
        private void OnRefreshGraphicsManagerOperationCompleted(object arg) {
            if ((this.RefreshGraphicsManagerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshGraphicsManagerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool IsSharedGraphicsActive(ManagedObjectReference _this) {
            object[] results = this.Invoke("IsSharedGraphicsActive", new object[] {
                        _this});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsSharedGraphicsActive(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsSharedGraphicsActive", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsSharedGraphicsActive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void IsSharedGraphicsActiveAsync(ManagedObjectReference _this) {
            this.IsSharedGraphicsActiveAsync(_this, null);
        }
        
        public void IsSharedGraphicsActiveAsync(ManagedObjectReference _this, object userState) {
            if ((this.IsSharedGraphicsActiveOperationCompleted == null)) {
                this.IsSharedGraphicsActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsSharedGraphicsActiveOperationCompleted);
            }
            this.InvokeAsync("IsSharedGraphicsActive", new object[] {
                        _this}, this.IsSharedGraphicsActiveOperationCompleted, userState);
        }
        
        private void OnIsSharedGraphicsActiveOperationCompleted(object arg) {
            if ((this.IsSharedGraphicsActiveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsSharedGraphicsActiveCompleted(this, new IsSharedGraphicsActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateGraphicsConfig(ManagedObjectReference _this, HostGraphicsConfig config) {
            this.Invoke("UpdateGraphicsConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateGraphicsConfig(ManagedObjectReference _this, HostGraphicsConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateGraphicsConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateGraphicsConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void UpdateGraphicsConfigAsync(ManagedObjectReference _this, HostGraphicsConfig config) {
            this.UpdateGraphicsConfigAsync(_this, config, null);
        }

        public void UpdateGraphicsConfigAsync(ManagedObjectReference _this, HostGraphicsConfig config, object userState) {
            if ((this.UpdateGraphicsConfigOperationCompleted == null)) {
                this.UpdateGraphicsConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateGraphicsConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateGraphicsConfig", new object[] {
                        _this,
                        config}, this.UpdateGraphicsConfigOperationCompleted, userState);
        }
        
        private void OnUpdateGraphicsConfigOperationCompleted(object arg) {
            if ((this.UpdateGraphicsConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateGraphicsConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshHealthStatusSystem(ManagedObjectReference _this) {
            this.Invoke("RefreshHealthStatusSystem", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshHealthStatusSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshHealthStatusSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshHealthStatusSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void RefreshHealthStatusSystemAsync(ManagedObjectReference _this) {
            this.RefreshHealthStatusSystemAsync(_this, null);
        }

        public void RefreshHealthStatusSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshHealthStatusSystemOperationCompleted == null)) {
                this.RefreshHealthStatusSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshHealthStatusSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshHealthStatusSystem", new object[] {
                        _this}, this.RefreshHealthStatusSystemOperationCompleted, userState);
        }
        
        private void OnRefreshHealthStatusSystemOperationCompleted(object arg) {
            if ((this.RefreshHealthStatusSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshHealthStatusSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetSystemHealthInfo(ManagedObjectReference _this) {
            this.Invoke("ResetSystemHealthInfo", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetSystemHealthInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetSystemHealthInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetSystemHealthInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ResetSystemHealthInfoAsync(ManagedObjectReference _this) {
            this.ResetSystemHealthInfoAsync(_this, null);
        }

        public void ResetSystemHealthInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetSystemHealthInfoOperationCompleted == null)) {
                this.ResetSystemHealthInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetSystemHealthInfoOperationCompleted);
            }
            this.InvokeAsync("ResetSystemHealthInfo", new object[] {
                        _this}, this.ResetSystemHealthInfoOperationCompleted, userState);
        }
        
        private void OnResetSystemHealthInfoOperationCompleted(object arg) {
            if ((this.ResetSystemHealthInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetSystemHealthInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearSystemEventLog(ManagedObjectReference _this) {
            this.Invoke("ClearSystemEventLog", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearSystemEventLog(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearSystemEventLog", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearSystemEventLog(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void ClearSystemEventLogAsync(ManagedObjectReference _this) {
            this.ClearSystemEventLogAsync(_this, null);
        }

        public void ClearSystemEventLogAsync(ManagedObjectReference _this, object userState) {
            if ((this.ClearSystemEventLogOperationCompleted == null)) {
                this.ClearSystemEventLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearSystemEventLogOperationCompleted);
            }
            this.InvokeAsync("ClearSystemEventLog", new object[] {
                        _this}, this.ClearSystemEventLogOperationCompleted, userState);
        }
        
        private void OnClearSystemEventLogOperationCompleted(object arg) {
            if ((this.ClearSystemEventLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearSystemEventLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SystemEventInfo[] FetchSystemEventLog(ManagedObjectReference _this) {
            object[] results = this.Invoke("FetchSystemEventLog", new object[] {
                        _this});
            return ((SystemEventInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFetchSystemEventLog(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FetchSystemEventLog", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public SystemEventInfo[] EndFetchSystemEventLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SystemEventInfo[])(results[0]));
        }
        
        public void FetchSystemEventLogAsync(ManagedObjectReference _this) {
            this.FetchSystemEventLogAsync(_this, null);
        }
        
        public void FetchSystemEventLogAsync(ManagedObjectReference _this, object userState) {
            if ((this.FetchSystemEventLogOperationCompleted == null)) {
                this.FetchSystemEventLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchSystemEventLogOperationCompleted);
            }
            this.InvokeAsync("FetchSystemEventLog", new object[] {
                        _this}, this.FetchSystemEventLogOperationCompleted, userState);
        }
        
        private void OnFetchSystemEventLogOperationCompleted(object arg) {
            if ((this.FetchSystemEventLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchSystemEventLogCompleted(this, new FetchSystemEventLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostAccessControlEntry[] RetrieveHostAccessControlEntries(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveHostAccessControlEntries", new object[] {
                        _this});
            return ((HostAccessControlEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHostAccessControlEntries(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveHostAccessControlEntries", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostAccessControlEntry[] EndRetrieveHostAccessControlEntries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostAccessControlEntry[])(results[0]));
        }
        
        public void RetrieveHostAccessControlEntriesAsync(ManagedObjectReference _this) {
            this.RetrieveHostAccessControlEntriesAsync(_this, null);
        }
        
        public void RetrieveHostAccessControlEntriesAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveHostAccessControlEntriesOperationCompleted == null)) {
                this.RetrieveHostAccessControlEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostAccessControlEntriesOperationCompleted);
            }
            this.InvokeAsync("RetrieveHostAccessControlEntries", new object[] {
                        _this}, this.RetrieveHostAccessControlEntriesOperationCompleted, userState);
        }
        
        private void OnRetrieveHostAccessControlEntriesOperationCompleted(object arg) {
            if ((this.RetrieveHostAccessControlEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveHostAccessControlEntriesCompleted(this, new RetrieveHostAccessControlEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeAccessMode(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode) {
            this.Invoke("ChangeAccessMode", new object[] {
                        _this,
                        principal,
                        isGroup,
                        accessMode});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginChangeAccessMode(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeAccessMode", new object[] {
                        _this,
                        principal,
                        isGroup,
                        accessMode}, callback, asyncState);
        }
    }
}
