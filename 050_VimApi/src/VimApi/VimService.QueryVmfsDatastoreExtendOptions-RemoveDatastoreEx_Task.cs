namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, object userState) {
            if ((this.QueryVmfsDatastoreExtendOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreExtendOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExtendOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryVmfsDatastoreExtendOptions", new object[] {
                        _this,
                        datastore,
                        devicePath,
                        suppressExpandCandidates,
                        suppressExpandCandidatesSpecified}, this.QueryVmfsDatastoreExtendOptionsOperationCompleted, userState);
        }
        
        private void OnQueryVmfsDatastoreExtendOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreExtendOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVmfsDatastoreExtendOptionsCompleted(this, new QueryVmfsDatastoreExtendOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsDatastoreOption[] QueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore) {
            object[] results = this.Invoke("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore});
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsDatastoreOption[] EndQueryVmfsDatastoreExpandOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VmfsDatastoreOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.QueryVmfsDatastoreExpandOptionsAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.QueryVmfsDatastoreExpandOptionsOperationCompleted == null)) {
                this.QueryVmfsDatastoreExpandOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExpandOptionsOperationCompleted);
            }
            this.InvokeAsync("QueryVmfsDatastoreExpandOptions", new object[] {
                        _this,
                        datastore}, this.QueryVmfsDatastoreExpandOptionsOperationCompleted, userState);
        }
        
        private void OnQueryVmfsDatastoreExpandOptionsOperationCompleted(object arg) {
            if ((this.QueryVmfsDatastoreExpandOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVmfsDatastoreExpandOptionsCompleted(this, new QueryVmfsDatastoreExpandOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExtendVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec) {
            object[] results = this.Invoke("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginExtendVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndExtendVmfsDatastore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ExtendVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec) {
            this.ExtendVmfsDatastoreAsync(_this, datastore, spec, null);
        }

        /// <remarks/>
        public void ExtendVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec, object userState) {
            if ((this.ExtendVmfsDatastoreOperationCompleted == null)) {
                this.ExtendVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVmfsDatastoreOperationCompleted);
            }
            this.InvokeAsync("ExtendVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, this.ExtendVmfsDatastoreOperationCompleted, userState);
        }
        
        private void OnExtendVmfsDatastoreOperationCompleted(object arg) {
            if ((this.ExtendVmfsDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtendVmfsDatastoreCompleted(this, new ExtendVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.Invoke("EnableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableClusteredVmdkSupport(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.EnableClusteredVmdkSupportAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void EnableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.EnableClusteredVmdkSupportOperationCompleted == null)) {
                this.EnableClusteredVmdkSupportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableClusteredVmdkSupportOperationCompleted);
            }
            this.InvokeAsync("EnableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore}, this.EnableClusteredVmdkSupportOperationCompleted, userState);
        }
        
        private void OnEnableClusteredVmdkSupportOperationCompleted(object arg) {
            if ((this.EnableClusteredVmdkSupportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableClusteredVmdkSupportCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DisableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.Invoke("DisableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDisableClusteredVmdkSupport(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DisableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.DisableClusteredVmdkSupportAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void DisableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.DisableClusteredVmdkSupportOperationCompleted == null)) {
                this.DisableClusteredVmdkSupportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableClusteredVmdkSupportOperationCompleted);
            }
            this.InvokeAsync("DisableClusteredVmdkSupport", new object[] {
                        _this,
                        datastore}, this.DisableClusteredVmdkSupportOperationCompleted, userState);
        }
        
        private void OnDisableClusteredVmdkSupportOperationCompleted(object arg) {
            if ((this.DisableClusteredVmdkSupportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisableClusteredVmdkSupportCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExpandVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec) {
            object[] results = this.Invoke("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExpandVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExpandVmfsDatastore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExpandVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec) {
            this.ExpandVmfsDatastoreAsync(_this, datastore, spec, null);
        }
        
        /// <remarks/>
        public void ExpandVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExpandSpec spec, object userState) {
            if ((this.ExpandVmfsDatastoreOperationCompleted == null)) {
                this.ExpandVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpandVmfsDatastoreOperationCompleted);
            }
            this.InvokeAsync("ExpandVmfsDatastore", new object[] {
                        _this,
                        datastore,
                        spec}, this.ExpandVmfsDatastoreOperationCompleted, userState);
        }
        
        private void OnExpandVmfsDatastoreOperationCompleted(object arg) {
            if ((this.ExpandVmfsDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExpandVmfsDatastoreCompleted(this, new ExpandVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateNasDatastore(ManagedObjectReference _this, HostNasVolumeSpec spec) {
            object[] results = this.Invoke("CreateNasDatastore", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNasDatastore(ManagedObjectReference _this, HostNasVolumeSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateNasDatastore", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateNasDatastore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateNasDatastoreAsync(ManagedObjectReference _this, HostNasVolumeSpec spec) {
            this.CreateNasDatastoreAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateNasDatastoreAsync(ManagedObjectReference _this, HostNasVolumeSpec spec, object userState) {
            if ((this.CreateNasDatastoreOperationCompleted == null)) {
                this.CreateNasDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNasDatastoreOperationCompleted);
            }
            this.InvokeAsync("CreateNasDatastore", new object[] {
                        _this,
                        spec}, this.CreateNasDatastoreOperationCompleted, userState);
        }
        
        private void OnCreateNasDatastoreOperationCompleted(object arg) {
            if ((this.CreateNasDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateNasDatastoreCompleted(this, new CreateNasDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateLocalDatastore(ManagedObjectReference _this, string name, string path) {
            object[] results = this.Invoke("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateLocalDatastore(ManagedObjectReference _this, string name, string path, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateLocalDatastore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateLocalDatastoreAsync(ManagedObjectReference _this, string name, string path) {
            this.CreateLocalDatastoreAsync(_this, name, path, null);
        }
        
        /// <remarks/>
        public void CreateLocalDatastoreAsync(ManagedObjectReference _this, string name, string path, object userState) {
            if ((this.CreateLocalDatastoreOperationCompleted == null)) {
                this.CreateLocalDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateLocalDatastoreOperationCompleted);
            }
            this.InvokeAsync("CreateLocalDatastore", new object[] {
                        _this,
                        name,
                        path}, this.CreateLocalDatastoreOperationCompleted, userState);
        }
        
        private void OnCreateLocalDatastoreOperationCompleted(object arg) {
            if ((this.CreateLocalDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateLocalDatastoreCompleted(this, new CreateLocalDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateVvolDatastore(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec) {
            object[] results = this.Invoke("CreateVvolDatastore", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateVvolDatastore(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateVvolDatastore", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateVvolDatastore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateVvolDatastoreAsync(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec) {
            this.CreateVvolDatastoreAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateVvolDatastoreAsync(ManagedObjectReference _this, HostDatastoreSystemVvolDatastoreSpec spec, object userState) {
            if ((this.CreateVvolDatastoreOperationCompleted == null)) {
                this.CreateVvolDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVvolDatastoreOperationCompleted);
            }
            this.InvokeAsync("CreateVvolDatastore", new object[] {
                        _this,
                        spec}, this.CreateVvolDatastoreOperationCompleted, userState);
        }
        
        private void OnCreateVvolDatastoreOperationCompleted(object arg) {
            if ((this.CreateVvolDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateVvolDatastoreCompleted(this, new CreateVvolDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.Invoke("RemoveDatastore", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDatastore", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.RemoveDatastoreAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void RemoveDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.RemoveDatastoreOperationCompleted == null)) {
                this.RemoveDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDatastoreOperationCompleted);
            }
            this.InvokeAsync("RemoveDatastore", new object[] {
                        _this,
                        datastore}, this.RemoveDatastoreOperationCompleted, userState);
        }
        
        private void OnRemoveDatastoreOperationCompleted(object arg) {
            if ((this.RemoveDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth) {
            this.Invoke("SetMaxQueueDepth", new object[] {
                        _this,
                        datastore,
                        maxQdepth});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetMaxQueueDepth", new object[] {
                        _this,
                        datastore,
                        maxQdepth}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetMaxQueueDepth(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth) {
            this.SetMaxQueueDepthAsync(_this, datastore, maxQdepth, null);
        }
        
        /// <remarks/>
        public void SetMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, long maxQdepth, object userState) {
            if ((this.SetMaxQueueDepthOperationCompleted == null)) {
                this.SetMaxQueueDepthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetMaxQueueDepthOperationCompleted);
            }
            this.InvokeAsync("SetMaxQueueDepth", new object[] {
                        _this,
                        datastore,
                        maxQdepth}, this.SetMaxQueueDepthOperationCompleted, userState);
        }
        
        private void OnSetMaxQueueDepthOperationCompleted(object arg) {
            if ((this.SetMaxQueueDepthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetMaxQueueDepthCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore) {
            object[] results = this.Invoke("QueryMaxQueueDepth", new object[] {
                        _this,
                        datastore});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMaxQueueDepth(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMaxQueueDepth", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndQueryMaxQueueDepth(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void QueryMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.QueryMaxQueueDepthAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void QueryMaxQueueDepthAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.QueryMaxQueueDepthOperationCompleted == null)) {
                this.QueryMaxQueueDepthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMaxQueueDepthOperationCompleted);
            }
            this.InvokeAsync("QueryMaxQueueDepth", new object[] {
                        _this,
                        datastore}, this.QueryMaxQueueDepthOperationCompleted, userState);
        }
        
        private void OnQueryMaxQueueDepthOperationCompleted(object arg) {
            if ((this.QueryMaxQueueDepthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMaxQueueDepthCompleted(this, new QueryMaxQueueDepthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RemoveDatastoreEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("datastore")] ManagedObjectReference[] datastore) {
            object[] results = this.Invoke("RemoveDatastoreEx_Task", new object[] {
                        _this,
                        datastore});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveDatastoreEx_Task(ManagedObjectReference _this, ManagedObjectReference[] datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveDatastoreEx_Task", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRemoveDatastoreEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveDatastoreEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] datastore) {
            this.RemoveDatastoreEx_TaskAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void RemoveDatastoreEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] datastore, object userState) {
            if ((this.RemoveDatastoreEx_TaskOperationCompleted == null)) {
                this.RemoveDatastoreEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveDatastoreEx_TaskOperationCompleted);
            }
            this.InvokeAsync("RemoveDatastoreEx_Task", new object[] {
                        _this,
                        datastore}, this.RemoveDatastoreEx_TaskOperationCompleted, userState);
        }
        
        private void OnRemoveDatastoreEx_TaskOperationCompleted(object arg) {
            if ((this.RemoveDatastoreEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveDatastoreEx_TaskCompleted(this, new RemoveDatastoreEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
