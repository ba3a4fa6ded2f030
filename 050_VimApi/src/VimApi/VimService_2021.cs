namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
            object[] results = this.Invoke("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginInstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, callback, asyncState);
        }
        
        public ManagedObjectReference EndInstallHostPatch_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified) {
            this.InstallHostPatch_TaskAsync(_this, repository, updateID, force, forceSpecified, null);
        }
        
        public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, object userState) {
            if ((this.InstallHostPatch_TaskOperationCompleted == null)) {
                this.InstallHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("InstallHostPatch_Task", new object[] {
                        _this,
                        repository,
                        updateID,
                        force,
                        forceSpecified}, this.InstallHostPatch_TaskOperationCompleted, userState);
        }
        
        private void OnInstallHostPatch_TaskOperationCompleted(object arg) {
            if ((this.InstallHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallHostPatch_TaskCompleted(this, new InstallHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InstallHostPatchV2_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, [System.Xml.Serialization.XmlElementAttribute("vibUrls")] string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            object[] results = this.Invoke("InstallHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginInstallHostPatchV2_Task(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InstallHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndInstallHostPatchV2_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void InstallHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
            this.InstallHostPatchV2_TaskAsync(_this, metaUrls, bundleUrls, vibUrls, spec, null);
        }
        
        public void InstallHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            if ((this.InstallHostPatchV2_TaskOperationCompleted == null)) {
                this.InstallHostPatchV2_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatchV2_TaskOperationCompleted);
            }
            this.InvokeAsync("InstallHostPatchV2_Task", new object[] {
                        _this,
                        metaUrls,
                        bundleUrls,
                        vibUrls,
                        spec}, this.InstallHostPatchV2_TaskOperationCompleted, userState);
        }
        
        private void OnInstallHostPatchV2_TaskOperationCompleted(object arg) {
            if ((this.InstallHostPatchV2_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InstallHostPatchV2_TaskCompleted(this, new InstallHostPatchV2_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UninstallHostPatch_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("bulletinIds")] string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec) {
            object[] results = this.Invoke("UninstallHostPatch_Task", new object[] {
                        _this,
                        bulletinIds,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginUninstallHostPatch_Task(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UninstallHostPatch_Task", new object[] {
                        _this,
                        bulletinIds,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndUninstallHostPatch_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void UninstallHostPatch_TaskAsync(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec) {
            this.UninstallHostPatch_TaskAsync(_this, bulletinIds, spec, null);
        }
        
        public void UninstallHostPatch_TaskAsync(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            if ((this.UninstallHostPatch_TaskOperationCompleted == null)) {
                this.UninstallHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("UninstallHostPatch_Task", new object[] {
                        _this,
                        bulletinIds,
                        spec}, this.UninstallHostPatch_TaskOperationCompleted, userState);
        }
        
        private void OnUninstallHostPatch_TaskOperationCompleted(object arg) {
            if ((this.UninstallHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UninstallHostPatch_TaskCompleted(this, new UninstallHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryHostPatch_Task(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec) {
            object[] results = this.Invoke("QueryHostPatch_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryHostPatch_Task(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryHostPatch_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndQueryHostPatch_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void QueryHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec) {
            this.QueryHostPatch_TaskAsync(_this, spec, null);
        }
        
        public void QueryHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
            if ((this.QueryHostPatch_TaskOperationCompleted == null)) {
                this.QueryHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostPatch_TaskOperationCompleted);
            }
            this.InvokeAsync("QueryHostPatch_Task", new object[] {
                        _this,
                        spec}, this.QueryHostPatch_TaskOperationCompleted, userState);
        }
        
        private void OnQueryHostPatch_TaskOperationCompleted(object arg) {
            if ((this.QueryHostPatch_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHostPatch_TaskCompleted(this, new QueryHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Refresh(ManagedObjectReference _this) {
            this.Invoke("Refresh", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginRefresh(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Refresh", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndRefresh(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshAsync(ManagedObjectReference _this) {
            this.RefreshAsync(_this, null);
        }
        
        public void RefreshAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshOperationCompleted == null)) {
                this.RefreshOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshOperationCompleted);
            }
            this.InvokeAsync("Refresh", new object[] {
                        _this}, this.RefreshOperationCompleted, userState);
        }
        
        private void OnRefreshOperationCompleted(object arg) {
            if ((this.RefreshCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePassthruConfig(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("config")] HostPciPassthruConfig[] config) {
            this.Invoke("UpdatePassthruConfig", new object[] {
                        _this,
                        config});
        }
        
        public System.IAsyncResult BeginUpdatePassthruConfig(ManagedObjectReference _this, HostPciPassthruConfig[] config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdatePassthruConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        public void EndUpdatePassthruConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config) {
            this.UpdatePassthruConfigAsync(_this, config, null);
        }
        
        public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config, object userState) {
            if ((this.UpdatePassthruConfigOperationCompleted == null)) {
                this.UpdatePassthruConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePassthruConfigOperationCompleted);
            }
            this.InvokeAsync("UpdatePassthruConfig", new object[] {
                        _this,
                        config}, this.UpdatePassthruConfigOperationCompleted, userState);
        }
        
        private void OnUpdatePassthruConfigOperationCompleted(object arg) {
            if ((this.UpdatePassthruConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePassthruConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigurePowerPolicy(ManagedObjectReference _this, int key) {
            this.Invoke("ConfigurePowerPolicy", new object[] {
                        _this,
                        key});
        }
        
        public System.IAsyncResult BeginConfigurePowerPolicy(ManagedObjectReference _this, int key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigurePowerPolicy", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        public void EndConfigurePowerPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ConfigurePowerPolicyAsync(ManagedObjectReference _this, int key) {
            this.ConfigurePowerPolicyAsync(_this, key, null);
        }
        
        public void ConfigurePowerPolicyAsync(ManagedObjectReference _this, int key, object userState) {
            if ((this.ConfigurePowerPolicyOperationCompleted == null)) {
                this.ConfigurePowerPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigurePowerPolicyOperationCompleted);
            }
            this.InvokeAsync("ConfigurePowerPolicy", new object[] {
                        _this,
                        key}, this.ConfigurePowerPolicyOperationCompleted, userState);
        }
        
        private void OnConfigurePowerPolicyOperationCompleted(object arg) {
            if ((this.ConfigurePowerPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigurePowerPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateServicePolicy(ManagedObjectReference _this, string id, string policy) {
            this.Invoke("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy});
        }
        
        public System.IAsyncResult BeginUpdateServicePolicy(ManagedObjectReference _this, string id, string policy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy}, callback, asyncState);
        }
        
        public void EndUpdateServicePolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy) {
            this.UpdateServicePolicyAsync(_this, id, policy, null);
        }
        
        public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy, object userState) {
            if ((this.UpdateServicePolicyOperationCompleted == null)) {
                this.UpdateServicePolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServicePolicyOperationCompleted);
            }
            this.InvokeAsync("UpdateServicePolicy", new object[] {
                        _this,
                        id,
                        policy}, this.UpdateServicePolicyOperationCompleted, userState);
        }
        
        private void OnUpdateServicePolicyOperationCompleted(object arg) {
            if ((this.UpdateServicePolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateServicePolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StartService(ManagedObjectReference _this, string id) {
            this.Invoke("StartService", new object[] {
                        _this,
                        id});
        }
        
        public System.IAsyncResult BeginStartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StartService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        public void EndStartService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void StartServiceAsync(ManagedObjectReference _this, string id) {
            this.StartServiceAsync(_this, id, null);
        }
        
        public void StartServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.StartServiceOperationCompleted == null)) {
                this.StartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartServiceOperationCompleted);
            }
            this.InvokeAsync("StartService", new object[] {
                        _this,
                        id}, this.StartServiceOperationCompleted, userState);
        }
        
        private void OnStartServiceOperationCompleted(object arg) {
            if ((this.StartServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void StopService(ManagedObjectReference _this, string id) {
            this.Invoke("StopService", new object[] {
                        _this,
                        id});
        }
        
        public System.IAsyncResult BeginStopService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StopService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        public void EndStopService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void StopServiceAsync(ManagedObjectReference _this, string id) {
            this.StopServiceAsync(_this, id, null);
        }
        
        public void StopServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.StopServiceOperationCompleted == null)) {
                this.StopServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopServiceOperationCompleted);
            }
            this.InvokeAsync("StopService", new object[] {
                        _this,
                        id}, this.StopServiceOperationCompleted, userState);
        }
        
        private void OnStopServiceOperationCompleted(object arg) {
            if ((this.StopServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StopServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RestartService(ManagedObjectReference _this, string id) {
            this.Invoke("RestartService", new object[] {
                        _this,
                        id});
        }
        
        public System.IAsyncResult BeginRestartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RestartService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        public void EndRestartService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RestartServiceAsync(ManagedObjectReference _this, string id) {
            this.RestartServiceAsync(_this, id, null);
        }
        
        public void RestartServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.RestartServiceOperationCompleted == null)) {
                this.RestartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceOperationCompleted);
            }
            this.InvokeAsync("RestartService", new object[] {
                        _this,
                        id}, this.RestartServiceOperationCompleted, userState);
        }
        
        private void OnRestartServiceOperationCompleted(object arg) {
            if ((this.RestartServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RestartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UninstallService(ManagedObjectReference _this, string id) {
            this.Invoke("UninstallService", new object[] {
                        _this,
                        id});
        }
        
        public System.IAsyncResult BeginUninstallService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UninstallService", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        public void EndUninstallService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UninstallServiceAsync(ManagedObjectReference _this, string id) {
            this.UninstallServiceAsync(_this, id, null);
        }
        
        public void UninstallServiceAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.UninstallServiceOperationCompleted == null)) {
                this.UninstallServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallServiceOperationCompleted);
            }
            this.InvokeAsync("UninstallService", new object[] {
                        _this,
                        id}, this.UninstallServiceOperationCompleted, userState);
        }
        
        private void OnUninstallServiceOperationCompleted(object arg) {
            if ((this.UninstallServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UninstallServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshServices(ManagedObjectReference _this) {
            this.Invoke("RefreshServices", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginRefreshServices(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshServices", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndRefreshServices(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshServicesAsync(ManagedObjectReference _this) {
            this.RefreshServicesAsync(_this, null);
        }
        
        public void RefreshServicesAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshServicesOperationCompleted == null)) {
                this.RefreshServicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshServicesOperationCompleted);
            }
            this.InvokeAsync("RefreshServices", new object[] {
                        _this}, this.RefreshServicesOperationCompleted, userState);
        }
        
        private void OnRefreshServicesOperationCompleted(object arg) {
            if ((this.RefreshServicesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshServicesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            this.Invoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndReconfigureSnmpAgent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            this.ReconfigureSnmpAgentAsync(_this, spec, null);
        }
        
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec, object userState) {
            if ((this.ReconfigureSnmpAgentOperationCompleted == null)) {
                this.ReconfigureSnmpAgentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureSnmpAgentOperationCompleted);
            }
            this.InvokeAsync("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, this.ReconfigureSnmpAgentOperationCompleted, userState);
        }
    }
}
