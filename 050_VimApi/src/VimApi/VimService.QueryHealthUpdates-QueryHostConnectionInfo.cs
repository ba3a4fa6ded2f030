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
        public void QueryHealthUpdatesAsync(ManagedObjectReference _this, string providerId, object userState) {
            if ((this.QueryHealthUpdatesOperationCompleted == null)) {
                this.QueryHealthUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHealthUpdatesOperationCompleted);
            }
            this.InvokeAsync("QueryHealthUpdates", new object[] {
                        _this,
                        providerId}, this.QueryHealthUpdatesOperationCompleted, userState);
        }
        
        private void OnQueryHealthUpdatesOperationCompleted(object arg) {
            if ((this.QueryHealthUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHealthUpdatesCompleted(this, new QueryHealthUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddFilter(ManagedObjectReference _this, string providerId, string filterName, [System.Xml.Serialization.XmlElementAttribute("infoIds")] string[] infoIds) {
            object[] results = this.Invoke("AddFilter", new object[] {
                        _this,
                        providerId,
                        filterName,
                        infoIds});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddFilter(ManagedObjectReference _this, string providerId, string filterName, string[] infoIds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFilter", new object[] {
                        _this,
                        providerId,
                        filterName,
                        infoIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void AddFilterAsync(ManagedObjectReference _this, string providerId, string filterName, string[] infoIds) {
            this.AddFilterAsync(_this, providerId, filterName, infoIds, null);
        }
        
        /// <remarks/>
        public void AddFilterAsync(ManagedObjectReference _this, string providerId, string filterName, string[] infoIds, object userState) {
            if ((this.AddFilterOperationCompleted == null)) {
                this.AddFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFilterOperationCompleted);
            }
            this.InvokeAsync("AddFilter", new object[] {
                        _this,
                        providerId,
                        filterName,
                        infoIds}, this.AddFilterOperationCompleted, userState);
        }
        
        private void OnAddFilterOperationCompleted(object arg) {
            if ((this.AddFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFilterCompleted(this, new AddFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryFilterList(ManagedObjectReference _this, string providerId) {
            object[] results = this.Invoke("QueryFilterList", new object[] {
                        _this,
                        providerId});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryFilterList(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFilterList", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryFilterList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }

        /// <remarks/>
        public void QueryFilterListAsync(ManagedObjectReference _this, string providerId) {
            this.QueryFilterListAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void QueryFilterListAsync(ManagedObjectReference _this, string providerId, object userState) {
            if ((this.QueryFilterListOperationCompleted == null)) {
                this.QueryFilterListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFilterListOperationCompleted);
            }
            this.InvokeAsync("QueryFilterList", new object[] {
                        _this,
                        providerId}, this.QueryFilterListOperationCompleted, userState);
        }
        
        private void OnQueryFilterListOperationCompleted(object arg) {
            if ((this.QueryFilterListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFilterListCompleted(this, new QueryFilterListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryFilterName(ManagedObjectReference _this, string filterId) {
            object[] results = this.Invoke("QueryFilterName", new object[] {
                        _this,
                        filterId});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryFilterName(ManagedObjectReference _this, string filterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFilterName", new object[] {
                        _this,
                        filterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryFilterName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void QueryFilterNameAsync(ManagedObjectReference _this, string filterId) {
            this.QueryFilterNameAsync(_this, filterId, null);
        }
        
        /// <remarks/>
        public void QueryFilterNameAsync(ManagedObjectReference _this, string filterId, object userState) {
            if ((this.QueryFilterNameOperationCompleted == null)) {
                this.QueryFilterNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFilterNameOperationCompleted);
            }
            this.InvokeAsync("QueryFilterName", new object[] {
                        _this,
                        filterId}, this.QueryFilterNameOperationCompleted, userState);
        }
        
        private void OnQueryFilterNameOperationCompleted(object arg) {
            if ((this.QueryFilterNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFilterNameCompleted(this, new QueryFilterNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryFilterInfoIds(ManagedObjectReference _this, string filterId) {
            object[] results = this.Invoke("QueryFilterInfoIds", new object[] {
                        _this,
                        filterId});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryFilterInfoIds(ManagedObjectReference _this, string filterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFilterInfoIds", new object[] {
                        _this,
                        filterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryFilterInfoIds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }

        /// <remarks/>
        public void QueryFilterInfoIdsAsync(ManagedObjectReference _this, string filterId) {
            this.QueryFilterInfoIdsAsync(_this, filterId, null);
        }
        
        /// <remarks/>
        public void QueryFilterInfoIdsAsync(ManagedObjectReference _this, string filterId, object userState) {
            if ((this.QueryFilterInfoIdsOperationCompleted == null)) {
                this.QueryFilterInfoIdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFilterInfoIdsOperationCompleted);
            }
            this.InvokeAsync("QueryFilterInfoIds", new object[] {
                        _this,
                        filterId}, this.QueryFilterInfoIdsOperationCompleted, userState);
        }
        
        private void OnQueryFilterInfoIdsOperationCompleted(object arg) {
            if ((this.QueryFilterInfoIdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFilterInfoIdsCompleted(this, new QueryFilterInfoIdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryFilterEntities(ManagedObjectReference _this, string filterId) {
            object[] results = this.Invoke("QueryFilterEntities", new object[] {
                        _this,
                        filterId});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryFilterEntities(ManagedObjectReference _this, string filterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryFilterEntities", new object[] {
                        _this,
                        filterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndQueryFilterEntities(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public void QueryFilterEntitiesAsync(ManagedObjectReference _this, string filterId) {
            this.QueryFilterEntitiesAsync(_this, filterId, null);
        }
        
        /// <remarks/>
        public void QueryFilterEntitiesAsync(ManagedObjectReference _this, string filterId, object userState) {
            if ((this.QueryFilterEntitiesOperationCompleted == null)) {
                this.QueryFilterEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFilterEntitiesOperationCompleted);
            }
            this.InvokeAsync("QueryFilterEntities", new object[] {
                        _this,
                        filterId}, this.QueryFilterEntitiesOperationCompleted, userState);
        }
        
        private void OnQueryFilterEntitiesOperationCompleted(object arg) {
            if ((this.QueryFilterEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryFilterEntitiesCompleted(this, new QueryFilterEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddFilterEntities(ManagedObjectReference _this, string filterId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            this.Invoke("AddFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddFilterEntities(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddFilterEntities(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void AddFilterEntitiesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities) {
            this.AddFilterEntitiesAsync(_this, filterId, entities, null);
        }
        
        /// <remarks/>
        public void AddFilterEntitiesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities, object userState) {
            if ((this.AddFilterEntitiesOperationCompleted == null)) {
                this.AddFilterEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddFilterEntitiesOperationCompleted);
            }
            this.InvokeAsync("AddFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities}, this.AddFilterEntitiesOperationCompleted, userState);
        }
        
        private void OnAddFilterEntitiesOperationCompleted(object arg) {
            if ((this.AddFilterEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddFilterEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveFilterEntities(ManagedObjectReference _this, string filterId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            this.Invoke("RemoveFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveFilterEntities(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveFilterEntities(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RemoveFilterEntitiesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities) {
            this.RemoveFilterEntitiesAsync(_this, filterId, entities, null);
        }
        
        /// <remarks/>
        public void RemoveFilterEntitiesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference[] entities, object userState) {
            if ((this.RemoveFilterEntitiesOperationCompleted == null)) {
                this.RemoveFilterEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFilterEntitiesOperationCompleted);
            }
            this.InvokeAsync("RemoveFilterEntities", new object[] {
                        _this,
                        filterId,
                        entities}, this.RemoveFilterEntitiesOperationCompleted, userState);
        }
        
        private void OnRemoveFilterEntitiesOperationCompleted(object arg) {
            if ((this.RemoveFilterEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveFilterEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveFilter(ManagedObjectReference _this, string filterId) {
            this.Invoke("RemoveFilter", new object[] {
                        _this,
                        filterId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveFilter(ManagedObjectReference _this, string filterId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveFilter", new object[] {
                        _this,
                        filterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveFilter(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RemoveFilterAsync(ManagedObjectReference _this, string filterId) {
            this.RemoveFilterAsync(_this, filterId, null);
        }
        
        /// <remarks/>
        public void RemoveFilterAsync(ManagedObjectReference _this, string filterId, object userState) {
            if ((this.RemoveFilterOperationCompleted == null)) {
                this.RemoveFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveFilterOperationCompleted);
            }
            this.InvokeAsync("RemoveFilter", new object[] {
                        _this,
                        filterId}, this.RemoveFilterOperationCompleted, userState);
        }
        
        private void OnRemoveFilterOperationCompleted(object arg) {
            if ((this.RemoveFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveFilterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetCollectorPageSize(ManagedObjectReference _this, int maxCount) {
            this.Invoke("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetCollectorPageSize(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetCollectorPageSize(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SetCollectorPageSizeAsync(ManagedObjectReference _this, int maxCount) {
            this.SetCollectorPageSizeAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void SetCollectorPageSizeAsync(ManagedObjectReference _this, int maxCount, object userState) {
            if ((this.SetCollectorPageSizeOperationCompleted == null)) {
                this.SetCollectorPageSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetCollectorPageSizeOperationCompleted);
            }
            this.InvokeAsync("SetCollectorPageSize", new object[] {
                        _this,
                        maxCount}, this.SetCollectorPageSizeOperationCompleted, userState);
        }
        
        private void OnSetCollectorPageSizeOperationCompleted(object arg) {
            if ((this.SetCollectorPageSizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetCollectorPageSizeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RewindCollector(ManagedObjectReference _this) {
            this.Invoke("RewindCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRewindCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RewindCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRewindCollector(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RewindCollectorAsync(ManagedObjectReference _this) {
            this.RewindCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void RewindCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.RewindCollectorOperationCompleted == null)) {
                this.RewindCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRewindCollectorOperationCompleted);
            }
            this.InvokeAsync("RewindCollector", new object[] {
                        _this}, this.RewindCollectorOperationCompleted, userState);
        }
        
        private void OnRewindCollectorOperationCompleted(object arg) {
            if ((this.RewindCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RewindCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetCollector(ManagedObjectReference _this) {
            this.Invoke("ResetCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetCollector(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this) {
            this.ResetCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void ResetCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetCollectorOperationCompleted == null)) {
                this.ResetCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetCollectorOperationCompleted);
            }
            this.InvokeAsync("ResetCollector", new object[] {
                        _this}, this.ResetCollectorOperationCompleted, userState);
        }
        
        private void OnResetCollectorOperationCompleted(object arg) {
            if ((this.ResetCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyCollector(ManagedObjectReference _this) {
            this.Invoke("DestroyCollector", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyCollector(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this) {
            this.DestroyCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyCollectorOperationCompleted == null)) {
                this.DestroyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyCollectorOperationCompleted);
            }
            this.InvokeAsync("DestroyCollector", new object[] {
                        _this}, this.DestroyCollectorOperationCompleted, userState);
        }
        
        private void OnDestroyCollectorOperationCompleted(object arg) {
            if ((this.DestroyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostTpmAttestationReport QueryTpmAttestationReport(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryTpmAttestationReport", new object[] {
                        _this});
            return ((HostTpmAttestationReport)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryTpmAttestationReport(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryTpmAttestationReport", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostTpmAttestationReport EndQueryTpmAttestationReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostTpmAttestationReport)(results[0]));
        }

        /// <remarks/>
        public void QueryTpmAttestationReportAsync(ManagedObjectReference _this) {
            this.QueryTpmAttestationReportAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryTpmAttestationReportAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryTpmAttestationReportOperationCompleted == null)) {
                this.QueryTpmAttestationReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryTpmAttestationReportOperationCompleted);
            }
            this.InvokeAsync("QueryTpmAttestationReport", new object[] {
                        _this}, this.QueryTpmAttestationReportOperationCompleted, userState);
        }
        
        private void OnQueryTpmAttestationReportOperationCompleted(object arg) {
            if ((this.QueryTpmAttestationReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryTpmAttestationReportCompleted(this, new QueryTpmAttestationReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryHostConnectionInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryHostConnectionInfo", new object[] {
                        _this});
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostConnectionInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryHostConnectionInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostConnectInfo EndQueryHostConnectionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostConnectInfo)(results[0]));
        }

        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this) {
            this.QueryHostConnectionInfoAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryHostConnectionInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryHostConnectionInfoOperationCompleted == null)) {
                this.QueryHostConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostConnectionInfoOperationCompleted);
            }
            this.InvokeAsync("QueryHostConnectionInfo", new object[] {
                        _this}, this.QueryHostConnectionInfoOperationCompleted, userState);
        }
        
        private void OnQueryHostConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryHostConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryHostConnectionInfoCompleted(this, new QueryHostConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
