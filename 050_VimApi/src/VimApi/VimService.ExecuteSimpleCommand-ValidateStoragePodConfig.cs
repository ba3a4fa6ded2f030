namespace VimApi {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public void ExecuteSimpleCommandAsync(ManagedObjectReference _this, string[] arguments) {
            this.ExecuteSimpleCommandAsync(_this, arguments, null);
        }

        public void ExecuteSimpleCommandAsync(ManagedObjectReference _this, string[] arguments, object userState) {
            if ((this.ExecuteSimpleCommandOperationCompleted == null)) {
                this.ExecuteSimpleCommandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecuteSimpleCommandOperationCompleted);
            }
            this.InvokeAsync("ExecuteSimpleCommand", new object[] {
                        _this,
                        arguments}, this.ExecuteSimpleCommandOperationCompleted, userState);
        }
        
        private void OnExecuteSimpleCommandOperationCompleted(object arg) {
            if ((this.ExecuteSimpleCommandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExecuteSimpleCommandCompleted(this, new ExecuteSimpleCommandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SiteInfo GetSiteInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("GetSiteInfo", new object[] {
                        _this});
            return ((SiteInfo)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginGetSiteInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSiteInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public SiteInfo EndGetSiteInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SiteInfo)(results[0]));
        }

        public void GetSiteInfoAsync(ManagedObjectReference _this) {
            this.GetSiteInfoAsync(_this, null);
        }

        public void GetSiteInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetSiteInfoOperationCompleted == null)) {
                this.GetSiteInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteInfoOperationCompleted);
            }
            this.InvokeAsync("GetSiteInfo", new object[] {
                        _this}, this.GetSiteInfoOperationCompleted, userState);
        }
        
        private void OnGetSiteInfoOperationCompleted(object arg) {
            if ((this.GetSiteInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSiteInfoCompleted(this, new GetSiteInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryHostsWithAttachedLun(ManagedObjectReference _this, string lunUuid) {
            object[] results = this.Invoke("QueryHostsWithAttachedLun", new object[] {
                        _this,
                        lunUuid});
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryHostsWithAttachedLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryHostsWithAttachedLun", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndQueryHostsWithAttachedLun(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        public void QueryHostsWithAttachedLunAsync(ManagedObjectReference _this, string lunUuid) {
            this.QueryHostsWithAttachedLunAsync(_this, lunUuid, null);
        }

        public void QueryHostsWithAttachedLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
            if ((this.QueryHostsWithAttachedLunOperationCompleted == null)) {
                this.QueryHostsWithAttachedLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostsWithAttachedLunOperationCompleted);
            }
            this.InvokeAsync("QueryHostsWithAttachedLun", new object[] {
                        _this,
                        lunUuid}, this.QueryHostsWithAttachedLunOperationCompleted, userState);
        }
        
        private void OnQueryHostsWithAttachedLunOperationCompleted(object arg) {
            if ((this.QueryHostsWithAttachedLunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHostsWithAttachedLunCompleted(this, new QueryHostsWithAttachedLunCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureDatastoreIORM_Task(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec) {
            object[] results = this.Invoke("ConfigureDatastoreIORM_Task", new object[] {
                        _this,
                        datastore,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginConfigureDatastoreIORM_Task(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureDatastoreIORM_Task", new object[] {
                        _this,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureDatastoreIORM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ConfigureDatastoreIORM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec) {
            this.ConfigureDatastoreIORM_TaskAsync(_this, datastore, spec, null);
        }

        public void ConfigureDatastoreIORM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec, object userState) {
            if ((this.ConfigureDatastoreIORM_TaskOperationCompleted == null)) {
                this.ConfigureDatastoreIORM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureDatastoreIORM_TaskOperationCompleted);
            }
            this.InvokeAsync("ConfigureDatastoreIORM_Task", new object[] {
                        _this,
                        datastore,
                        spec}, this.ConfigureDatastoreIORM_TaskOperationCompleted, userState);
        }
        
        private void OnConfigureDatastoreIORM_TaskOperationCompleted(object arg) {
            if ((this.ConfigureDatastoreIORM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureDatastoreIORM_TaskCompleted(this, new ConfigureDatastoreIORM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StorageIORMConfigOption QueryIORMConfigOption(ManagedObjectReference _this, ManagedObjectReference host) {
            object[] results = this.Invoke("QueryIORMConfigOption", new object[] {
                        _this,
                        host});
            return ((StorageIORMConfigOption)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryIORMConfigOption(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIORMConfigOption", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public StorageIORMConfigOption EndQueryIORMConfigOption(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StorageIORMConfigOption)(results[0]));
        }

        public void QueryIORMConfigOptionAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            this.QueryIORMConfigOptionAsync(_this, host, null);
        }

        public void QueryIORMConfigOptionAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            if ((this.QueryIORMConfigOptionOperationCompleted == null)) {
                this.QueryIORMConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIORMConfigOptionOperationCompleted);
            }
            this.InvokeAsync("QueryIORMConfigOption", new object[] {
                        _this,
                        host}, this.QueryIORMConfigOptionOperationCompleted, userState);
        }
        
        private void OnQueryIORMConfigOptionOperationCompleted(object arg) {
            if ((this.QueryIORMConfigOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIORMConfigOptionCompleted(this, new QueryIORMConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StoragePerformanceSummary[] QueryDatastorePerformanceSummary(ManagedObjectReference _this, ManagedObjectReference datastore) {
            object[] results = this.Invoke("QueryDatastorePerformanceSummary", new object[] {
                        _this,
                        datastore});
            return ((StoragePerformanceSummary[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryDatastorePerformanceSummary(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDatastorePerformanceSummary", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public StoragePerformanceSummary[] EndQueryDatastorePerformanceSummary(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoragePerformanceSummary[])(results[0]));
        }

        public void QueryDatastorePerformanceSummaryAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.QueryDatastorePerformanceSummaryAsync(_this, datastore, null);
        }

        public void QueryDatastorePerformanceSummaryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.QueryDatastorePerformanceSummaryOperationCompleted == null)) {
                this.QueryDatastorePerformanceSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDatastorePerformanceSummaryOperationCompleted);
            }
            this.InvokeAsync("QueryDatastorePerformanceSummary", new object[] {
                        _this,
                        datastore}, this.QueryDatastorePerformanceSummaryOperationCompleted, userState);
        }
        
        private void OnQueryDatastorePerformanceSummaryOperationCompleted(object arg) {
            if ((this.QueryDatastorePerformanceSummaryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDatastorePerformanceSummaryCompleted(this, new QueryDatastorePerformanceSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyStorageDrsRecommendationToPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, string key) {
            object[] results = this.Invoke("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                        _this,
                        pod,
                        key});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginApplyStorageDrsRecommendationToPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                        _this,
                        pod,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndApplyStorageDrsRecommendationToPod_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ApplyStorageDrsRecommendationToPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, string key) {
            this.ApplyStorageDrsRecommendationToPod_TaskAsync(_this, pod, key, null);
        }

        public void ApplyStorageDrsRecommendationToPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, string key, object userState) {
            if ((this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted == null)) {
                this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyStorageDrsRecommendationToPod_TaskOperationCompleted);
            }
            this.InvokeAsync("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                        _this,
                        pod,
                        key}, this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted, userState);
        }
        
        private void OnApplyStorageDrsRecommendationToPod_TaskOperationCompleted(object arg) {
            if ((this.ApplyStorageDrsRecommendationToPod_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyStorageDrsRecommendationToPod_TaskCompleted(this, new ApplyStorageDrsRecommendationToPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyStorageDrsRecommendation_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
            object[] results = this.Invoke("ApplyStorageDrsRecommendation_Task", new object[] {
                        _this,
                        key});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginApplyStorageDrsRecommendation_Task(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyStorageDrsRecommendation_Task", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndApplyStorageDrsRecommendation_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ApplyStorageDrsRecommendation_TaskAsync(ManagedObjectReference _this, string[] key) {
            this.ApplyStorageDrsRecommendation_TaskAsync(_this, key, null);
        }

        public void ApplyStorageDrsRecommendation_TaskAsync(ManagedObjectReference _this, string[] key, object userState) {
            if ((this.ApplyStorageDrsRecommendation_TaskOperationCompleted == null)) {
                this.ApplyStorageDrsRecommendation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyStorageDrsRecommendation_TaskOperationCompleted);
            }
            this.InvokeAsync("ApplyStorageDrsRecommendation_Task", new object[] {
                        _this,
                        key}, this.ApplyStorageDrsRecommendation_TaskOperationCompleted, userState);
        }
        
        private void OnApplyStorageDrsRecommendation_TaskOperationCompleted(object arg) {
            if ((this.ApplyStorageDrsRecommendation_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyStorageDrsRecommendation_TaskCompleted(this, new ApplyStorageDrsRecommendation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelStorageDrsRecommendation(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
            this.Invoke("CancelStorageDrsRecommendation", new object[] {
                        _this,
                        key});
        }

        /// <remarks/>
        public System.IAsyncResult BeginCancelStorageDrsRecommendation(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelStorageDrsRecommendation", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCancelStorageDrsRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void CancelStorageDrsRecommendationAsync(ManagedObjectReference _this, string[] key) {
            this.CancelStorageDrsRecommendationAsync(_this, key, null);
        }

        public void CancelStorageDrsRecommendationAsync(ManagedObjectReference _this, string[] key, object userState) {
            if ((this.CancelStorageDrsRecommendationOperationCompleted == null)) {
                this.CancelStorageDrsRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelStorageDrsRecommendationOperationCompleted);
            }
            this.InvokeAsync("CancelStorageDrsRecommendation", new object[] {
                        _this,
                        key}, this.CancelStorageDrsRecommendationOperationCompleted, userState);
        }
        
        private void OnCancelStorageDrsRecommendationOperationCompleted(object arg) {
            if ((this.CancelStorageDrsRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelStorageDrsRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageDrsRecommendation(ManagedObjectReference _this, ManagedObjectReference pod) {
            this.Invoke("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageDrsRecommendation(ManagedObjectReference _this, ManagedObjectReference pod, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageDrsRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void RefreshStorageDrsRecommendationAsync(ManagedObjectReference _this, ManagedObjectReference pod) {
            this.RefreshStorageDrsRecommendationAsync(_this, pod, null);
        }

        public void RefreshStorageDrsRecommendationAsync(ManagedObjectReference _this, ManagedObjectReference pod, object userState) {
            if ((this.RefreshStorageDrsRecommendationOperationCompleted == null)) {
                this.RefreshStorageDrsRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageDrsRecommendationOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod}, this.RefreshStorageDrsRecommendationOperationCompleted, userState);
        }
        
        private void OnRefreshStorageDrsRecommendationOperationCompleted(object arg) {
            if ((this.RefreshStorageDrsRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshStorageDrsRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RefreshStorageDrsRecommendationsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod) {
            object[] results = this.Invoke("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageDrsRecommendationsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRefreshStorageDrsRecommendationsForPod_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void RefreshStorageDrsRecommendationsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod) {
            this.RefreshStorageDrsRecommendationsForPod_TaskAsync(_this, pod, null);
        }

        public void RefreshStorageDrsRecommendationsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, object userState) {
            if ((this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted == null)) {
                this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageDrsRecommendationsForPod_TaskOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod}, this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted, userState);
        }
        
        private void OnRefreshStorageDrsRecommendationsForPod_TaskOperationCompleted(object arg) {
            if ((this.RefreshStorageDrsRecommendationsForPod_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshStorageDrsRecommendationsForPod_TaskCompleted(this, new RefreshStorageDrsRecommendationsForPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureStorageDrsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify) {
            object[] results = this.Invoke("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginConfigureStorageDrsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureStorageDrsForPod_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void ConfigureStorageDrsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify) {
            this.ConfigureStorageDrsForPod_TaskAsync(_this, pod, spec, modify, null);
        }

        public void ConfigureStorageDrsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify, object userState) {
            if ((this.ConfigureStorageDrsForPod_TaskOperationCompleted == null)) {
                this.ConfigureStorageDrsForPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureStorageDrsForPod_TaskOperationCompleted);
            }
            this.InvokeAsync("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify}, this.ConfigureStorageDrsForPod_TaskOperationCompleted, userState);
        }
        
        private void OnConfigureStorageDrsForPod_TaskOperationCompleted(object arg) {
            if ((this.ConfigureStorageDrsForPod_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConfigureStorageDrsForPod_TaskCompleted(this, new ConfigureStorageDrsForPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault ValidateStoragePodConfig(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec) {
            object[] results = this.Invoke("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec});
            return ((LocalizedMethodFault)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginValidateStoragePodConfig(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public LocalizedMethodFault EndValidateStoragePodConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LocalizedMethodFault)(results[0]));
        }

        public void ValidateStoragePodConfigAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec) {
            this.ValidateStoragePodConfigAsync(_this, pod, spec, null);
        }
    }
}
