namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public System.IAsyncResult BeginCreateDiagnosticPartition(VimApi.ManagedObjectReference _this, VimApi.HostDiagnosticPartitionCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDiagnosticPartition", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public void EndCreateDiagnosticPartition(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void CreateDiagnosticPartitionAsync(VimApi.ManagedObjectReference _this, VimApi.HostDiagnosticPartitionCreateSpec spec) {
            this.CreateDiagnosticPartitionAsync(_this, spec, null);
        }

        /// <remarks/>
        public void CreateDiagnosticPartitionAsync(VimApi.ManagedObjectReference _this, VimApi.HostDiagnosticPartitionCreateSpec spec, object userState) {
            if ((this.CreateDiagnosticPartitionOperationCompleted == null)) {
                this.CreateDiagnosticPartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDiagnosticPartitionOperationCompleted);
            }
            this.InvokeAsync("CreateDiagnosticPartition", new object[] {
                        _this,
                        spec}, this.CreateDiagnosticPartitionOperationCompleted, userState);
        }

        private void OnCreateDiagnosticPartitionOperationCompleted(object arg) {
            if ((this.CreateDiagnosticPartitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDiagnosticPartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EsxAgentHostManagerUpdateConfig(VimApi.ManagedObjectReference _this, VimApi.HostEsxAgentHostManagerConfigInfo configInfo) {
            this.Invoke("EsxAgentHostManagerUpdateConfig", new object[] {
                        _this,
                        configInfo});
        }

        /// <remarks/>
        public System.IAsyncResult BeginEsxAgentHostManagerUpdateConfig(VimApi.ManagedObjectReference _this, VimApi.HostEsxAgentHostManagerConfigInfo configInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EsxAgentHostManagerUpdateConfig", new object[] {
                        _this,
                        configInfo}, callback, asyncState);
        }

        /// <remarks/>
        public void EndEsxAgentHostManagerUpdateConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void EsxAgentHostManagerUpdateConfigAsync(VimApi.ManagedObjectReference _this, VimApi.HostEsxAgentHostManagerConfigInfo configInfo) {
            this.EsxAgentHostManagerUpdateConfigAsync(_this, configInfo, null);
        }

        /// <remarks/>
        public void EsxAgentHostManagerUpdateConfigAsync(VimApi.ManagedObjectReference _this, VimApi.HostEsxAgentHostManagerConfigInfo configInfo, object userState) {
            if ((this.EsxAgentHostManagerUpdateConfigOperationCompleted == null)) {
                this.EsxAgentHostManagerUpdateConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEsxAgentHostManagerUpdateConfigOperationCompleted);
            }
            this.InvokeAsync("EsxAgentHostManagerUpdateConfig", new object[] {
                        _this,
                        configInfo}, this.EsxAgentHostManagerUpdateConfigOperationCompleted, userState);
        }

        private void OnEsxAgentHostManagerUpdateConfigOperationCompleted(object arg) {
            if ((this.EsxAgentHostManagerUpdateConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EsxAgentHostManagerUpdateConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDefaultPolicy(VimApi.ManagedObjectReference _this, VimApi.HostFirewallDefaultPolicy defaultPolicy) {
            this.Invoke("UpdateDefaultPolicy", new object[] {
                        _this,
                        defaultPolicy});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateDefaultPolicy(VimApi.ManagedObjectReference _this, VimApi.HostFirewallDefaultPolicy defaultPolicy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDefaultPolicy", new object[] {
                        _this,
                        defaultPolicy}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdateDefaultPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateDefaultPolicyAsync(VimApi.ManagedObjectReference _this, VimApi.HostFirewallDefaultPolicy defaultPolicy) {
            this.UpdateDefaultPolicyAsync(_this, defaultPolicy, null);
        }

        /// <remarks/>
        public void UpdateDefaultPolicyAsync(VimApi.ManagedObjectReference _this, VimApi.HostFirewallDefaultPolicy defaultPolicy, object userState) {
            if ((this.UpdateDefaultPolicyOperationCompleted == null)) {
                this.UpdateDefaultPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDefaultPolicyOperationCompleted);
            }
            this.InvokeAsync("UpdateDefaultPolicy", new object[] {
                        _this,
                        defaultPolicy}, this.UpdateDefaultPolicyOperationCompleted, userState);
        }

        private void OnUpdateDefaultPolicyOperationCompleted(object arg) {
            if ((this.UpdateDefaultPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDefaultPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableRuleset(VimApi.ManagedObjectReference _this, string id) {
            this.Invoke("EnableRuleset", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginEnableRuleset(VimApi.ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableRuleset", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndEnableRuleset(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void EnableRulesetAsync(VimApi.ManagedObjectReference _this, string id) {
            this.EnableRulesetAsync(_this, id, null);
        }

        /// <remarks/>
        public void EnableRulesetAsync(VimApi.ManagedObjectReference _this, string id, object userState) {
            if ((this.EnableRulesetOperationCompleted == null)) {
                this.EnableRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableRulesetOperationCompleted);
            }
            this.InvokeAsync("EnableRuleset", new object[] {
                        _this,
                        id}, this.EnableRulesetOperationCompleted, userState);
        }

        private void OnEnableRulesetOperationCompleted(object arg) {
            if ((this.EnableRulesetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableRuleset(VimApi.ManagedObjectReference _this, string id) {
            this.Invoke("DisableRuleset", new object[] {
                        _this,
                        id});
        }

        /// <remarks/>
        public System.IAsyncResult BeginDisableRuleset(VimApi.ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableRuleset", new object[] {
                        _this,
                        id}, callback, asyncState);
        }

        /// <remarks/>
        public void EndDisableRuleset(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void DisableRulesetAsync(VimApi.ManagedObjectReference _this, string id) {
            this.DisableRulesetAsync(_this, id, null);
        }

        /// <remarks/>
        public void DisableRulesetAsync(VimApi.ManagedObjectReference _this, string id, object userState) {
            if ((this.DisableRulesetOperationCompleted == null)) {
                this.DisableRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableRulesetOperationCompleted);
            }
            this.InvokeAsync("DisableRuleset", new object[] {
                        _this,
                        id}, this.DisableRulesetOperationCompleted, userState);
        }

        private void OnDisableRulesetOperationCompleted(object arg) {
            if ((this.DisableRulesetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateRuleset(VimApi.ManagedObjectReference _this, string id, VimApi.HostFirewallRulesetRulesetSpec spec) {
            this.Invoke("UpdateRuleset", new object[] {
                        _this,
                        id,
                        spec});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateRuleset(VimApi.ManagedObjectReference _this, string id, VimApi.HostFirewallRulesetRulesetSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateRuleset", new object[] {
                        _this,
                        id,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUpdateRuleset(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UpdateRulesetAsync(VimApi.ManagedObjectReference _this, string id, VimApi.HostFirewallRulesetRulesetSpec spec) {
            this.UpdateRulesetAsync(_this, id, spec, null);
        }

        /// <remarks/>
        public void UpdateRulesetAsync(VimApi.ManagedObjectReference _this, string id, VimApi.HostFirewallRulesetRulesetSpec spec, object userState) {
            if ((this.UpdateRulesetOperationCompleted == null)) {
                this.UpdateRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateRulesetOperationCompleted);
            }
            this.InvokeAsync("UpdateRuleset", new object[] {
                        _this,
                        id,
                        spec}, this.UpdateRulesetOperationCompleted, userState);
        }

        private void OnUpdateRulesetOperationCompleted(object arg) {
            if ((this.UpdateRulesetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshFirewall(VimApi.ManagedObjectReference _this) {
            this.Invoke("RefreshFirewall", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshFirewall(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshFirewall", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRefreshFirewall(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RefreshFirewallAsync(VimApi.ManagedObjectReference _this) {
            this.RefreshFirewallAsync(_this, null);
        }

        /// <remarks/>
        public void RefreshFirewallAsync(VimApi.ManagedObjectReference _this, object userState) {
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetFirmwareToFactoryDefaults(VimApi.ManagedObjectReference _this) {
            this.Invoke("ResetFirmwareToFactoryDefaults", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginResetFirmwareToFactoryDefaults(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetFirmwareToFactoryDefaults", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndResetFirmwareToFactoryDefaults(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ResetFirmwareToFactoryDefaultsAsync(VimApi.ManagedObjectReference _this) {
            this.ResetFirmwareToFactoryDefaultsAsync(_this, null);
        }

        /// <remarks/>
        public void ResetFirmwareToFactoryDefaultsAsync(VimApi.ManagedObjectReference _this, object userState) {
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string BackupFirmwareConfiguration(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("BackupFirmwareConfiguration", new object[] {
                        _this});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginBackupFirmwareConfiguration(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BackupFirmwareConfiguration", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public string EndBackupFirmwareConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void BackupFirmwareConfigurationAsync(VimApi.ManagedObjectReference _this) {
            this.BackupFirmwareConfigurationAsync(_this, null);
        }

        /// <remarks/>
        public void BackupFirmwareConfigurationAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.BackupFirmwareConfigurationOperationCompleted == null)) {
                this.BackupFirmwareConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBackupFirmwareConfigurationOperationCompleted);
            }
            this.InvokeAsync("BackupFirmwareConfiguration", new object[] {
                        _this}, this.BackupFirmwareConfigurationOperationCompleted, userState);
        }

        private void OnBackupFirmwareConfigurationOperationCompleted(object arg) {
            if ((this.BackupFirmwareConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BackupFirmwareConfigurationCompleted(this, new VimApi.BackupFirmwareConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryFirmwareConfigUploadURL(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryFirmwareConfigUploadURL", new object[] {
                        _this});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryFirmwareConfigUploadURL(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFirmwareConfigUploadURL", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public string EndQueryFirmwareConfigUploadURL(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void QueryFirmwareConfigUploadURLAsync(VimApi.ManagedObjectReference _this) {
            this.QueryFirmwareConfigUploadURLAsync(_this, null);
        }

        /// <remarks/>
        public void QueryFirmwareConfigUploadURLAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.QueryFirmwareConfigUploadURLOperationCompleted == null)) {
                this.QueryFirmwareConfigUploadURLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFirmwareConfigUploadURLOperationCompleted);
            }
            this.InvokeAsync("QueryFirmwareConfigUploadURL", new object[] {
                        _this}, this.QueryFirmwareConfigUploadURLOperationCompleted, userState);
        }

        private void OnQueryFirmwareConfigUploadURLOperationCompleted(object arg) {
            if ((this.QueryFirmwareConfigUploadURLCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFirmwareConfigUploadURLCompleted(this, new VimApi.QueryFirmwareConfigUploadURLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestoreFirmwareConfiguration(VimApi.ManagedObjectReference _this, bool force) {
            this.Invoke("RestoreFirmwareConfiguration", new object[] {
                        _this,
                        force});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRestoreFirmwareConfiguration(VimApi.ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestoreFirmwareConfiguration", new object[] {
                        _this,
                        force}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRestoreFirmwareConfiguration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RestoreFirmwareConfigurationAsync(VimApi.ManagedObjectReference _this, bool force) {
            this.RestoreFirmwareConfigurationAsync(_this, force, null);
        }

        /// <remarks/>
        public void RestoreFirmwareConfigurationAsync(VimApi.ManagedObjectReference _this, bool force, object userState) {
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.VirtualMachineVgpuDeviceInfo[] RetrieveVgpuDeviceInfo(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveVgpuDeviceInfo", new object[] {
                        _this});
            return ((VimApi.VirtualMachineVgpuDeviceInfo[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveVgpuDeviceInfo(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVgpuDeviceInfo", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public VimApi.VirtualMachineVgpuDeviceInfo[] EndRetrieveVgpuDeviceInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.VirtualMachineVgpuDeviceInfo[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveVgpuDeviceInfoAsync(VimApi.ManagedObjectReference _this) {
            this.RetrieveVgpuDeviceInfoAsync(_this, null);
        }

        /// <remarks/>
        public void RetrieveVgpuDeviceInfoAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.RetrieveVgpuDeviceInfoOperationCompleted == null)) {
                this.RetrieveVgpuDeviceInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVgpuDeviceInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveVgpuDeviceInfo", new object[] {
                        _this}, this.RetrieveVgpuDeviceInfoOperationCompleted, userState);
        }

        private void OnRetrieveVgpuDeviceInfoOperationCompleted(object arg) {
            if ((this.RetrieveVgpuDeviceInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveVgpuDeviceInfoCompleted(this, new VimApi.RetrieveVgpuDeviceInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VimApi.VirtualMachineVgpuProfileInfo[] RetrieveVgpuProfileInfo(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveVgpuProfileInfo", new object[] {
                        _this});
            return ((VimApi.VirtualMachineVgpuProfileInfo[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveVgpuProfileInfo(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVgpuProfileInfo", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public VimApi.VirtualMachineVgpuProfileInfo[] EndRetrieveVgpuProfileInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VimApi.VirtualMachineVgpuProfileInfo[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveVgpuProfileInfoAsync(VimApi.ManagedObjectReference _this) {
            this.RetrieveVgpuProfileInfoAsync(_this, null);
        }

        /// <remarks/>
        public void RetrieveVgpuProfileInfoAsync(VimApi.ManagedObjectReference _this, object userState) {
            if ((this.RetrieveVgpuProfileInfoOperationCompleted == null)) {
                this.RetrieveVgpuProfileInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVgpuProfileInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveVgpuProfileInfo", new object[] {
                        _this}, this.RetrieveVgpuProfileInfoOperationCompleted, userState);
        }

        private void OnRetrieveVgpuProfileInfoOperationCompleted(object arg) {
            if ((this.RetrieveVgpuProfileInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveVgpuProfileInfoCompleted(this, new VimApi.RetrieveVgpuProfileInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshGraphicsManager(VimApi.ManagedObjectReference _this) {
            this.Invoke("RefreshGraphicsManager", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshGraphicsManager(VimApi.ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshGraphicsManager", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRefreshGraphicsManager(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RefreshGraphicsManagerAsync(VimApi.ManagedObjectReference _this) {
            this.RefreshGraphicsManagerAsync(_this, null);
        }

        /// <remarks/>
        public void RefreshGraphicsManagerAsync(VimApi.ManagedObjectReference _this, object userState) {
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool IsSharedGraphicsActive(VimApi.ManagedObjectReference _this) {
            object[] results = this.Invoke("IsSharedGraphicsActive", new object[] {
                        _this});
            return ((bool)(results[0]));
        }
    }
}
