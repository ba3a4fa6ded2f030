namespace VimApi {
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public void VstorageObjectVCenterQueryChangedDiskAreasAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, long startOffset, string changeId, object userState) {
            if ((this.VstorageObjectVCenterQueryChangedDiskAreasOperationCompleted == null)) {
                this.VstorageObjectVCenterQueryChangedDiskAreasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVstorageObjectVCenterQueryChangedDiskAreasOperationCompleted);
            }
            this.InvokeAsync("VstorageObjectVCenterQueryChangedDiskAreas", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        startOffset,
                        changeId}, this.VstorageObjectVCenterQueryChangedDiskAreasOperationCompleted, userState);
        }
        
        private void OnVstorageObjectVCenterQueryChangedDiskAreasOperationCompleted(object arg) {
            if ((this.VstorageObjectVCenterQueryChangedDiskAreasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VstorageObjectVCenterQueryChangedDiskAreasCompleted(this, new VstorageObjectVCenterQueryChangedDiskAreasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            object[] results = this.Invoke("DeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDeleteVStorageObjectEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.DeleteVStorageObjectEx_TaskAsync(_this, id, datastore, null);
        }
        
        public void DeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.DeleteVStorageObjectEx_TaskOperationCompleted == null)) {
                this.DeleteVStorageObjectEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVStorageObjectEx_TaskOperationCompleted);
            }
            this.InvokeAsync("DeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.DeleteVStorageObjectEx_TaskOperationCompleted, userState);
        }
        
        private void OnDeleteVStorageObjectEx_TaskOperationCompleted(object arg) {
            if ((this.DeleteVStorageObjectEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteVStorageObjectEx_TaskCompleted(this, new DeleteVStorageObjectEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference VCenterUpdateVStorageObjectMetadataEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("metadata")] KeyValue[] metadata, [System.Xml.Serialization.XmlElementAttribute("deleteKeys")] string[] deleteKeys) {
            object[] results = this.Invoke("VCenterUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginVCenterUpdateVStorageObjectMetadataEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VCenterUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, callback, asyncState);
        }
        
        public ManagedObjectReference EndVCenterUpdateVStorageObjectMetadataEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void VCenterUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys) {
            this.VCenterUpdateVStorageObjectMetadataEx_TaskAsync(_this, id, datastore, metadata, deleteKeys, null);
        }
        
        public void VCenterUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, object userState) {
            if ((this.VCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted == null)) {
                this.VCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted);
            }
            this.InvokeAsync("VCenterUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, this.VCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted, userState);
        }
        
        private void OnVCenterUpdateVStorageObjectMetadataEx_TaskOperationCompleted(object arg) {
            if ((this.VCenterUpdateVStorageObjectMetadataEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VCenterUpdateVStorageObjectMetadataEx_TaskCompleted(this, new VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            object[] results = this.Invoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
            this.CreateFilterAsync(_this, spec, partialUpdates, null);
        }
        
        public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, object userState) {
            if ((this.CreateFilterOperationCompleted == null)) {
                this.CreateFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFilterOperationCompleted);
            }
            this.InvokeAsync("CreateFilter", new object[] {
                        _this,
                        spec,
                        partialUpdates}, this.CreateFilterOperationCompleted, userState);
        }
        
        private void OnCreateFilterOperationCompleted(object arg) {
            if ((this.CreateFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateFilterCompleted(this, new CreateFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet) {
            object[] results = this.Invoke("RetrieveProperties", new object[] {
                        _this,
                        specSet});
            return ((ObjectContent[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveProperties", new object[] {
                        _this,
                        specSet}, callback, asyncState);
        }
        
        public ObjectContent[] EndRetrieveProperties(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ObjectContent[])(results[0]));
        }
        
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet) {
            this.RetrievePropertiesAsync(_this, specSet, null);
        }
        
        public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, object userState) {
            if ((this.RetrievePropertiesOperationCompleted == null)) {
                this.RetrievePropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesOperationCompleted);
            }
            this.InvokeAsync("RetrieveProperties", new object[] {
                        _this,
                        specSet}, this.RetrievePropertiesOperationCompleted, userState);
        }
        
        private void OnRetrievePropertiesOperationCompleted(object arg) {
            if ((this.RetrievePropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrievePropertiesCompleted(this, new RetrievePropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet CheckForUpdates(ManagedObjectReference _this, string version) {
            object[] results = this.Invoke("CheckForUpdates", new object[] {
                        _this,
                        version});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        public UpdateSet EndCheckForUpdates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version) {
            this.CheckForUpdatesAsync(_this, version, null);
        }
        
        public void CheckForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.CheckForUpdatesOperationCompleted == null)) {
                this.CheckForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForUpdatesOperationCompleted);
            }
            this.InvokeAsync("CheckForUpdates", new object[] {
                        _this,
                        version}, this.CheckForUpdatesOperationCompleted, userState);
        }
        
        private void OnCheckForUpdatesOperationCompleted(object arg) {
            if ((this.CheckForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckForUpdatesCompleted(this, new CheckForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdates(ManagedObjectReference _this, string version) {
            object[] results = this.Invoke("WaitForUpdates", new object[] {
                        _this,
                        version});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForUpdates", new object[] {
                        _this,
                        version}, callback, asyncState);
        }
        
        public UpdateSet EndWaitForUpdates(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version) {
            this.WaitForUpdatesAsync(_this, version, null);
        }
        
        public void WaitForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
            if ((this.WaitForUpdatesOperationCompleted == null)) {
                this.WaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesOperationCompleted);
            }
            this.InvokeAsync("WaitForUpdates", new object[] {
                        _this,
                        version}, this.WaitForUpdatesOperationCompleted, userState);
        }
        
        private void OnWaitForUpdatesOperationCompleted(object arg) {
            if ((this.WaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForUpdatesCompleted(this, new WaitForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelWaitForUpdates(ManagedObjectReference _this) {
            this.Invoke("CancelWaitForUpdates", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginCancelWaitForUpdates(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelWaitForUpdates", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndCancelWaitForUpdates(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this) {
            this.CancelWaitForUpdatesAsync(_this, null);
        }
        
        public void CancelWaitForUpdatesAsync(ManagedObjectReference _this, object userState) {
            if ((this.CancelWaitForUpdatesOperationCompleted == null)) {
                this.CancelWaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelWaitForUpdatesOperationCompleted);
            }
            this.InvokeAsync("CancelWaitForUpdates", new object[] {
                        _this}, this.CancelWaitForUpdatesOperationCompleted, userState);
        }
        
        private void OnCancelWaitForUpdatesOperationCompleted(object arg) {
            if ((this.CancelWaitForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelWaitForUpdatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UpdateSet WaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options) {
            object[] results = this.Invoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options});
            return ((UpdateSet)(results[0]));
        }
        
        public System.IAsyncResult BeginWaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options}, callback, asyncState);
        }
        
        public UpdateSet EndWaitForUpdatesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((UpdateSet)(results[0]));
        }
        
        public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options) {
            this.WaitForUpdatesExAsync(_this, version, options, null);
        }
        
        public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options, object userState) {
            if ((this.WaitForUpdatesExOperationCompleted == null)) {
                this.WaitForUpdatesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesExOperationCompleted);
            }
            this.InvokeAsync("WaitForUpdatesEx", new object[] {
                        _this,
                        version,
                        options}, this.WaitForUpdatesExOperationCompleted, userState);
        }
        
        private void OnWaitForUpdatesExOperationCompleted(object arg) {
            if ((this.WaitForUpdatesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.WaitForUpdatesExCompleted(this, new WaitForUpdatesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult RetrievePropertiesEx(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet, RetrieveOptions options) {
            object[] results = this.Invoke("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options});
            return ((RetrieveResult)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrievePropertiesEx(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options}, callback, asyncState);
        }
        
        public RetrieveResult EndRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RetrieveResult)(results[0]));
        }
        
        public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options) {
            this.RetrievePropertiesExAsync(_this, specSet, options, null);
        }
        
        public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, object userState) {
            if ((this.RetrievePropertiesExOperationCompleted == null)) {
                this.RetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("RetrievePropertiesEx", new object[] {
                        _this,
                        specSet,
                        options}, this.RetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.RetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrievePropertiesExCompleted(this, new RetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public RetrieveResult ContinueRetrievePropertiesEx(ManagedObjectReference _this, string token) {
            object[] results = this.Invoke("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token});
            return ((RetrieveResult)(results[0]));
        }
        
        public System.IAsyncResult BeginContinueRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token}, callback, asyncState);
        }
        
        public RetrieveResult EndContinueRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((RetrieveResult)(results[0]));
        }
        
        public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
            this.ContinueRetrievePropertiesExAsync(_this, token, null);
        }
        
        public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
            if ((this.ContinueRetrievePropertiesExOperationCompleted == null)) {
                this.ContinueRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContinueRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("ContinueRetrievePropertiesEx", new object[] {
                        _this,
                        token}, this.ContinueRetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnContinueRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.ContinueRetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ContinueRetrievePropertiesExCompleted(this, new ContinueRetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelRetrievePropertiesEx(ManagedObjectReference _this, string token) {
            this.Invoke("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token});
        }
        
        public System.IAsyncResult BeginCancelRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token}, callback, asyncState);
        }
        
        public void EndCancelRetrievePropertiesEx(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
            this.CancelRetrievePropertiesExAsync(_this, token, null);
        }
        
        public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
            if ((this.CancelRetrievePropertiesExOperationCompleted == null)) {
                this.CancelRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelRetrievePropertiesExOperationCompleted);
            }
            this.InvokeAsync("CancelRetrievePropertiesEx", new object[] {
                        _this,
                        token}, this.CancelRetrievePropertiesExOperationCompleted, userState);
        }
        
        private void OnCancelRetrievePropertiesExOperationCompleted(object arg) {
            if ((this.CancelRetrievePropertiesExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelRetrievePropertiesExCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreatePropertyCollector(ManagedObjectReference _this) {
            object[] results = this.Invoke("CreatePropertyCollector", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreatePropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreatePropertyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreatePropertyCollector(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreatePropertyCollectorAsync(ManagedObjectReference _this) {
            this.CreatePropertyCollectorAsync(_this, null);
        }
        
        public void CreatePropertyCollectorAsync(ManagedObjectReference _this, object userState) {
            if ((this.CreatePropertyCollectorOperationCompleted == null)) {
                this.CreatePropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePropertyCollectorOperationCompleted);
            }
            this.InvokeAsync("CreatePropertyCollector", new object[] {
                        _this}, this.CreatePropertyCollectorOperationCompleted, userState);
        }
        
        private void OnCreatePropertyCollectorOperationCompleted(object arg) {
            if ((this.CreatePropertyCollectorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreatePropertyCollectorCompleted(this, new CreatePropertyCollectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyPropertyCollector(ManagedObjectReference _this) {
            this.Invoke("DestroyPropertyCollector", new object[] {
                        _this});
        }
    }
}
