#pragma warning disable 1591

namespace Vim25Api {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Diagnostics;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HostSetVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostClearVStorageObjectControlFlagsOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostReconcileDatastoreInventory_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostScheduleReconcileDatastoreInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectCreateSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectDeleteSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectRetrieveSnapshotInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostVStorageObjectRevert_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostUpdateVStorageObjectMetadata_TaskOperationCompleted;
        
        private System.Threading.SendOrPostCallback HostRetrieveVStorageObjectMetadataOperationCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            this.Invoke("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostSetVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostSetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            this.HostSetVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <remarks/>
        public void HostSetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            if ((this.HostSetVStorageObjectControlFlagsOperationCompleted == null)) {
                this.HostSetVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostSetVStorageObjectControlFlagsOperationCompleted);
            }
            this.InvokeAsync("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.HostSetVStorageObjectControlFlagsOperationCompleted, userState);
        }
        
        private void OnHostSetVStorageObjectControlFlagsOperationCompleted(object arg) {
            if ((this.HostSetVStorageObjectControlFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostSetVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            this.Invoke("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostClearVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            this.HostClearVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <remarks/>
        public void HostClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            if ((this.HostClearVStorageObjectControlFlagsOperationCompleted == null)) {
                this.HostClearVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostClearVStorageObjectControlFlagsOperationCompleted);
            }
            this.InvokeAsync("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.HostClearVStorageObjectControlFlagsOperationCompleted, userState);
        }
        
        private void OnHostClearVStorageObjectControlFlagsOperationCompleted(object arg) {
            if ((this.HostClearVStorageObjectControlFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostClearVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore) {
            object[] results = this.Invoke("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostReconcileDatastoreInventory_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.HostReconcileDatastoreInventory_TaskAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.HostReconcileDatastoreInventory_TaskOperationCompleted == null)) {
                this.HostReconcileDatastoreInventory_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostReconcileDatastoreInventory_TaskOperationCompleted);
            }
            this.InvokeAsync("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, this.HostReconcileDatastoreInventory_TaskOperationCompleted, userState);
        }
        
        private void OnHostReconcileDatastoreInventory_TaskOperationCompleted(object arg) {
            if ((this.HostReconcileDatastoreInventory_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostReconcileDatastoreInventory_TaskCompleted(this, new HostReconcileDatastoreInventory_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.Invoke("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostScheduleReconcileDatastoreInventory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.HostScheduleReconcileDatastoreInventoryAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.HostScheduleReconcileDatastoreInventoryOperationCompleted == null)) {
                this.HostScheduleReconcileDatastoreInventoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostScheduleReconcileDatastoreInventoryOperationCompleted);
            }
            this.InvokeAsync("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, this.HostScheduleReconcileDatastoreInventoryOperationCompleted, userState);
        }
        
        private void OnHostScheduleReconcileDatastoreInventoryOperationCompleted(object arg) {
            if ((this.HostScheduleReconcileDatastoreInventoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostScheduleReconcileDatastoreInventoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            object[] results = this.Invoke("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectCreateSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            this.HostVStorageObjectCreateSnapshot_TaskAsync(_this, id, datastore, description, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, object userState) {
            if ((this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectCreateSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnHostVStorageObjectCreateSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectCreateSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostVStorageObjectCreateSnapshot_TaskCompleted(this, new HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectDeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            object[] results = this.Invoke("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectDeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectDeleteSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectDeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            this.HostVStorageObjectDeleteSnapshot_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectDeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectDeleteSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnHostVStorageObjectDeleteSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectDeleteSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostVStorageObjectDeleteSnapshot_TaskCompleted(this, new HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectSnapshotInfo HostVStorageObjectRetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            object[] results = this.Invoke("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore});
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectRetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObjectSnapshotInfo EndHostVStorageObjectRetrieveSnapshotInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectRetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.HostVStorageObjectRetrieveSnapshotInfoAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectRetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted == null)) {
                this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectRetrieveSnapshotInfoOperationCompleted);
            }
            this.InvokeAsync("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted, userState);
        }
        
        private void OnHostVStorageObjectRetrieveSnapshotInfoOperationCompleted(object arg) {
            if ((this.HostVStorageObjectRetrieveSnapshotInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostVStorageObjectRetrieveSnapshotInfoCompleted(this, new HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectCreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType) {
            object[] results = this.Invoke("HostVStorageObjectCreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path,
                        provisioningType});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectCreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostVStorageObjectCreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path,
                        provisioningType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectCreateDiskFromSnapshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType) {
            this.HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(_this, id, datastore, snapshotId, name, profile, crypto, path, provisioningType, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType, object userState) {
            if ((this.HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted);
            }
            this.InvokeAsync("HostVStorageObjectCreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path,
                        provisioningType}, this.HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnHostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted(this, new HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectRevert_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            object[] results = this.Invoke("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectRevert_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectRevert_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectRevert_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            this.HostVStorageObjectRevert_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectRevert_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.HostVStorageObjectRevert_TaskOperationCompleted == null)) {
                this.HostVStorageObjectRevert_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectRevert_TaskOperationCompleted);
            }
            this.InvokeAsync("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.HostVStorageObjectRevert_TaskOperationCompleted, userState);
        }
        
        private void OnHostVStorageObjectRevert_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectRevert_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostVStorageObjectRevert_TaskCompleted(this, new HostVStorageObjectRevert_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostUpdateVStorageObjectMetadata_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("metadata")] KeyValue[] metadata, [System.Xml.Serialization.XmlElementAttribute("deleteKeys")] string[] deleteKeys) {
            object[] results = this.Invoke("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostUpdateVStorageObjectMetadata_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostUpdateVStorageObjectMetadata_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadata_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys) {
            this.HostUpdateVStorageObjectMetadata_TaskAsync(_this, id, datastore, metadata, deleteKeys, null);
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadata_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, object userState) {
            if ((this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted == null)) {
                this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostUpdateVStorageObjectMetadata_TaskOperationCompleted);
            }
            this.InvokeAsync("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted, userState);
        }
        
        private void OnHostUpdateVStorageObjectMetadata_TaskOperationCompleted(object arg) {
            if ((this.HostUpdateVStorageObjectMetadata_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostUpdateVStorageObjectMetadata_TaskCompleted(this, new HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public KeyValue[] HostRetrieveVStorageObjectMetadata(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix) {
            object[] results = this.Invoke("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix});
            return ((KeyValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageObjectMetadata(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValue[] EndHostRetrieveVStorageObjectMetadata(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((KeyValue[])(results[0]));
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix) {
            this.HostRetrieveVStorageObjectMetadataAsync(_this, id, datastore, snapshotId, prefix, null);
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix, object userState) {
            if ((this.HostRetrieveVStorageObjectMetadataOperationCompleted == null)) {
                this.HostRetrieveVStorageObjectMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectMetadataOperationCompleted);
            }
            this.InvokeAsync("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix}, this.HostRetrieveVStorageObjectMetadataOperationCompleted, userState);
        }
        
        private void OnHostRetrieveVStorageObjectMetadataOperationCompleted(object arg) {
            if ((this.HostRetrieveVStorageObjectMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostRetrieveVStorageObjectMetadataCompleted(this, new HostRetrieveVStorageObjectMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostReconcileDatastoreInventory_TaskCompletedEventHandler(object sender, HostReconcileDatastoreInventory_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostReconcileDatastoreInventory_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostReconcileDatastoreInventory_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostSetVStorageObjectControlFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostClearVStorageObjectControlFlagsCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostScheduleReconcileDatastoreInventoryCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostVStorageObjectCreateSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostVStorageObjectDeleteSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostVStorageObjectRetrieveSnapshotInfoCompletedEventHandler(object sender, HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public VStorageObjectSnapshotInfo Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((VStorageObjectSnapshotInfo)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventHandler(object sender, HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostVStorageObjectRevert_TaskCompletedEventHandler(object sender, HostVStorageObjectRevert_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostVStorageObjectRevert_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostVStorageObjectRevert_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostUpdateVStorageObjectMetadata_TaskCompletedEventHandler(object sender, HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public ManagedObjectReference Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ManagedObjectReference)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    public delegate void HostRetrieveVStorageObjectMetadataCompletedEventHandler(object sender, HostRetrieveVStorageObjectMetadataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HostRetrieveVStorageObjectMetadataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal HostRetrieveVStorageObjectMetadataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public KeyValue[] Returnval {
            get {
                this.RaiseExceptionIfNecessary();
                return ((KeyValue[])(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
