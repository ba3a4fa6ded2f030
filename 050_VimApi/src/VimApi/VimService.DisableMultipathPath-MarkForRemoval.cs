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
        public void DisableMultipathPathAsync(ManagedObjectReference _this, string pathName, object userState) {
            if ((this.DisableMultipathPathOperationCompleted == null)) {
                this.DisableMultipathPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableMultipathPathOperationCompleted);
            }
            this.InvokeAsync("DisableMultipathPath", new object[] {
                        _this,
                        pathName}, this.DisableMultipathPathOperationCompleted, userState);
        }
        
        private void OnDisableMultipathPathOperationCompleted(object arg) {
            if ((this.DisableMultipathPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableMultipathPathCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            this.Invoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetMultipathLunPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy) {
            this.SetMultipathLunPolicyAsync(_this, lunId, policy, null);
        }
        
        /// <remarks/>
        public void SetMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoLogicalUnitPolicy policy, object userState) {
            if ((this.SetMultipathLunPolicyOperationCompleted == null)) {
                this.SetMultipathLunPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMultipathLunPolicyOperationCompleted);
            }
            this.InvokeAsync("SetMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, this.SetMultipathLunPolicyOperationCompleted, userState);
        }
        
        private void OnSetMultipathLunPolicyOperationCompleted(object arg) {
            if ((this.SetMultipathLunPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetMultipathLunPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateHppMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy) {
            this.Invoke("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateHppMultipathLunPolicy(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateHppMultipathLunPolicy(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateHppMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy) {
            this.UpdateHppMultipathLunPolicyAsync(_this, lunId, policy, null);
        }
        
        /// <remarks/>
        public void UpdateHppMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy, object userState) {
            if ((this.UpdateHppMultipathLunPolicyOperationCompleted == null)) {
                this.UpdateHppMultipathLunPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHppMultipathLunPolicyOperationCompleted);
            }
            this.InvokeAsync("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, this.UpdateHppMultipathLunPolicyOperationCompleted, userState);
        }
        
        private void OnUpdateHppMultipathLunPolicyOperationCompleted(object arg) {
            if ((this.UpdateHppMultipathLunPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateHppMultipathLunPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostPathSelectionPolicyOption[] QueryPathSelectionPolicyOptions(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this});
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPathSelectionPolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostPathSelectionPolicyOption[] EndQueryPathSelectionPolicyOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this) {
            this.QueryPathSelectionPolicyOptionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryPathSelectionPolicyOptionsOperationCompleted == null)) {
                this.QueryPathSelectionPolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPathSelectionPolicyOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, this.QueryPathSelectionPolicyOptionsOperationCompleted, userState);
        }
        
        private void OnQueryPathSelectionPolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryPathSelectionPolicyOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPathSelectionPolicyOptionsCompleted(this, new QueryPathSelectionPolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostStorageArrayTypePolicyOption[] QueryStorageArrayTypePolicyOptions(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this});
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryStorageArrayTypePolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostStorageArrayTypePolicyOption[] EndQueryStorageArrayTypePolicyOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this) {
            this.QueryStorageArrayTypePolicyOptionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryStorageArrayTypePolicyOptionsOperationCompleted == null)) {
                this.QueryStorageArrayTypePolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStorageArrayTypePolicyOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, this.QueryStorageArrayTypePolicyOptionsOperationCompleted, userState);
        }
        
        private void OnQueryStorageArrayTypePolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryStorageArrayTypePolicyOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryStorageArrayTypePolicyOptionsCompleted(this, new QueryStorageArrayTypePolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName) {
            this.Invoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateScsiLunDisplayName(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName) {
            this.UpdateScsiLunDisplayNameAsync(_this, lunUuid, displayName, null);
        }
        
        /// <remarks/>
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName, object userState) {
            if ((this.UpdateScsiLunDisplayNameOperationCompleted == null)) {
                this.UpdateScsiLunDisplayNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateScsiLunDisplayNameOperationCompleted);
            }
            this.InvokeAsync("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, this.UpdateScsiLunDisplayNameOperationCompleted, userState);
        }
        
        private void OnUpdateScsiLunDisplayNameOperationCompleted(object arg) {
            if ((this.UpdateScsiLunDisplayNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateScsiLunDisplayNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DetachScsiLun(ManagedObjectReference _this, string lunUuid) {
            this.Invoke("DetachScsiLun", new object[] {
                        _this,
                        lunUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDetachScsiLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachScsiLun", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDetachScsiLun(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DetachScsiLunAsync(ManagedObjectReference _this, string lunUuid) {
            this.DetachScsiLunAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void DetachScsiLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
            if ((this.DetachScsiLunOperationCompleted == null)) {
                this.DetachScsiLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachScsiLunOperationCompleted);
            }
            this.InvokeAsync("DetachScsiLun", new object[] {
                        _this,
                        lunUuid}, this.DetachScsiLunOperationCompleted, userState);
        }
        
        private void OnDetachScsiLunOperationCompleted(object arg) {
            if ((this.DetachScsiLunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetachScsiLunCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DetachScsiLunEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid) {
            object[] results = this.Invoke("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDetachScsiLunEx_Task(ManagedObjectReference _this, string[] lunUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDetachScsiLunEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DetachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid) {
            this.DetachScsiLunEx_TaskAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void DetachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, object userState) {
            if ((this.DetachScsiLunEx_TaskOperationCompleted == null)) {
                this.DetachScsiLunEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachScsiLunEx_TaskOperationCompleted);
            }
            this.InvokeAsync("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, this.DetachScsiLunEx_TaskOperationCompleted, userState);
        }
        
        private void OnDetachScsiLunEx_TaskOperationCompleted(object arg) {
            if ((this.DetachScsiLunEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DetachScsiLunEx_TaskCompleted(this, new DetachScsiLunEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteScsiLunState(ManagedObjectReference _this, string lunCanonicalName) {
            this.Invoke("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteScsiLunState(ManagedObjectReference _this, string lunCanonicalName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteScsiLunState(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteScsiLunStateAsync(ManagedObjectReference _this, string lunCanonicalName) {
            this.DeleteScsiLunStateAsync(_this, lunCanonicalName, null);
        }
        
        /// <remarks/>
        public void DeleteScsiLunStateAsync(ManagedObjectReference _this, string lunCanonicalName, object userState) {
            if ((this.DeleteScsiLunStateOperationCompleted == null)) {
                this.DeleteScsiLunStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteScsiLunStateOperationCompleted);
            }
            this.InvokeAsync("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName}, this.DeleteScsiLunStateOperationCompleted, userState);
        }
        
        private void OnDeleteScsiLunStateOperationCompleted(object arg) {
            if ((this.DeleteScsiLunStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteScsiLunStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AttachScsiLun(ManagedObjectReference _this, string lunUuid) {
            this.Invoke("AttachScsiLun", new object[] {
                        _this,
                        lunUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAttachScsiLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachScsiLun", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAttachScsiLun(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AttachScsiLunAsync(ManagedObjectReference _this, string lunUuid) {
            this.AttachScsiLunAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void AttachScsiLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
            if ((this.AttachScsiLunOperationCompleted == null)) {
                this.AttachScsiLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachScsiLunOperationCompleted);
            }
            this.InvokeAsync("AttachScsiLun", new object[] {
                        _this,
                        lunUuid}, this.AttachScsiLunOperationCompleted, userState);
        }
        
        private void OnAttachScsiLunOperationCompleted(object arg) {
            if ((this.AttachScsiLunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachScsiLunCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AttachScsiLunEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid) {
            object[] results = this.Invoke("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAttachScsiLunEx_Task(ManagedObjectReference _this, string[] lunUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAttachScsiLunEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AttachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid) {
            this.AttachScsiLunEx_TaskAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void AttachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, object userState) {
            if ((this.AttachScsiLunEx_TaskOperationCompleted == null)) {
                this.AttachScsiLunEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachScsiLunEx_TaskOperationCompleted);
            }
            this.InvokeAsync("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, this.AttachScsiLunEx_TaskOperationCompleted, userState);
        }
        
        private void OnAttachScsiLunEx_TaskOperationCompleted(object arg) {
            if ((this.AttachScsiLunEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AttachScsiLunEx_TaskCompleted(this, new AttachScsiLunEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageSystem(ManagedObjectReference _this) {
            this.Invoke("RefreshStorageSystem", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshStorageSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshStorageSystemAsync(ManagedObjectReference _this) {
            this.RefreshStorageSystemAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshStorageSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshStorageSystemOperationCompleted == null)) {
                this.RefreshStorageSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageSystem", new object[] {
                        _this}, this.RefreshStorageSystemOperationCompleted, userState);
        }
        
        private void OnRefreshStorageSystemOperationCompleted(object arg) {
            if ((this.RefreshStorageSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshStorageSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DiscoverFcoeHbas(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec) {
            this.Invoke("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDiscoverFcoeHbas(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDiscoverFcoeHbas(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DiscoverFcoeHbasAsync(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec) {
            this.DiscoverFcoeHbasAsync(_this, fcoeSpec, null);
        }
        
        /// <remarks/>
        public void DiscoverFcoeHbasAsync(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec, object userState) {
            if ((this.DiscoverFcoeHbasOperationCompleted == null)) {
                this.DiscoverFcoeHbasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoverFcoeHbasOperationCompleted);
            }
            this.InvokeAsync("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec}, this.DiscoverFcoeHbasOperationCompleted, userState);
        }
        
        private void OnDiscoverFcoeHbasOperationCompleted(object arg) {
            if ((this.DiscoverFcoeHbasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DiscoverFcoeHbasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkForRemoval(ManagedObjectReference _this, string hbaName, bool remove) {
            this.Invoke("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkForRemoval(ManagedObjectReference _this, string hbaName, bool remove, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkForRemoval(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkForRemovalAsync(ManagedObjectReference _this, string hbaName, bool remove) {
            this.MarkForRemovalAsync(_this, hbaName, remove, null);
        }
        
        /// <remarks/>
        public void MarkForRemovalAsync(ManagedObjectReference _this, string hbaName, bool remove, object userState) {
            if ((this.MarkForRemovalOperationCompleted == null)) {
                this.MarkForRemovalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkForRemovalOperationCompleted);
            }
            this.InvokeAsync("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove}, this.MarkForRemovalOperationCompleted, userState);
        }
    }
}
