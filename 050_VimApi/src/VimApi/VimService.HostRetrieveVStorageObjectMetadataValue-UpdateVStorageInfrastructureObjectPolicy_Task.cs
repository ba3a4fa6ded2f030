namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string HostRetrieveVStorageObjectMetadataValue(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key) {
            object[] results = this.Invoke("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageObjectMetadataValue(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key}, callback, asyncState);
        }

        /// <remarks/>
        public string EndHostRetrieveVStorageObjectMetadataValue(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataValueAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key) {
            this.HostRetrieveVStorageObjectMetadataValueAsync(_this, id, datastore, snapshotId, key, null);
        }

        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataValueAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string key, object userState) {
            if ((this.HostRetrieveVStorageObjectMetadataValueOperationCompleted == null)) {
                this.HostRetrieveVStorageObjectMetadataValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectMetadataValueOperationCompleted);
            }
            this.InvokeAsync("HostRetrieveVStorageObjectMetadataValue", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        key}, this.HostRetrieveVStorageObjectMetadataValueOperationCompleted, userState);
        }

        private void OnHostRetrieveVStorageObjectMetadataValueOperationCompleted(object arg) {
            if ((this.HostRetrieveVStorageObjectMetadataValueCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostRetrieveVStorageObjectMetadataValueCompleted(this, new HostRetrieveVStorageObjectMetadataValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostDeleteVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            object[] results = this.Invoke("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostDeleteVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostDeleteVStorageObjectEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostDeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.HostDeleteVStorageObjectEx_TaskAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostDeleteVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.HostDeleteVStorageObjectEx_TaskOperationCompleted == null)) {
                this.HostDeleteVStorageObjectEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostDeleteVStorageObjectEx_TaskOperationCompleted);
            }
            this.InvokeAsync("HostDeleteVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.HostDeleteVStorageObjectEx_TaskOperationCompleted, userState);
        }
        
        private void OnHostDeleteVStorageObjectEx_TaskOperationCompleted(object arg) {
            if ((this.HostDeleteVStorageObjectEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostDeleteVStorageObjectEx_TaskCompleted(this, new HostDeleteVStorageObjectEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostUpdateVStorageObjectMetadataEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("metadata")] KeyValue[] metadata, [System.Xml.Serialization.XmlElementAttribute("deleteKeys")] string[] deleteKeys) {
            object[] results = this.Invoke("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostUpdateVStorageObjectMetadataEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostUpdateVStorageObjectMetadataEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys) {
            this.HostUpdateVStorageObjectMetadataEx_TaskAsync(_this, id, datastore, metadata, deleteKeys, null);
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadataEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, object userState) {
            if ((this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted == null)) {
                this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostUpdateVStorageObjectMetadataEx_TaskOperationCompleted);
            }
            this.InvokeAsync("HostUpdateVStorageObjectMetadataEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, this.HostUpdateVStorageObjectMetadataEx_TaskOperationCompleted, userState);
        }
        
        private void OnHostUpdateVStorageObjectMetadataEx_TaskOperationCompleted(object arg) {
            if ((this.HostUpdateVStorageObjectMetadataEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostUpdateVStorageObjectMetadataEx_TaskCompleted(this, new HostUpdateVStorageObjectMetadataEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec) {
            object[] results = this.Invoke("CreateDisk_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDisk_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec) {
            this.CreateDisk_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec, object userState) {
            if ((this.CreateDisk_TaskOperationCompleted == null)) {
                this.CreateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("CreateDisk_Task", new object[] {
                        _this,
                        spec}, this.CreateDisk_TaskOperationCompleted, userState);
        }
        
        private void OnCreateDisk_TaskOperationCompleted(object arg) {
            if ((this.CreateDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDisk_TaskCompleted(this, new CreateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObject RegisterDisk(ManagedObjectReference _this, string path, string name) {
            object[] results = this.Invoke("RegisterDisk", new object[] {
                        _this,
                        path,
                        name});
            return ((VStorageObject)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterDisk(ManagedObjectReference _this, string path, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterDisk", new object[] {
                        _this,
                        path,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObject EndRegisterDisk(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObject)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterDiskAsync(ManagedObjectReference _this, string path, string name) {
            this.RegisterDiskAsync(_this, path, name, null);
        }
        
        /// <remarks/>
        public void RegisterDiskAsync(ManagedObjectReference _this, string path, string name, object userState) {
            if ((this.RegisterDiskOperationCompleted == null)) {
                this.RegisterDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterDiskOperationCompleted);
            }
            this.InvokeAsync("RegisterDisk", new object[] {
                        _this,
                        path,
                        name}, this.RegisterDiskOperationCompleted, userState);
        }
        
        private void OnRegisterDiskOperationCompleted(object arg) {
            if ((this.RegisterDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterDiskCompleted(this, new RegisterDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            object[] results = this.Invoke("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExtendDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            this.ExtendDisk_TaskAsync(_this, id, datastore, newCapacityInMB, null);
        }
        
        /// <remarks/>
        public void ExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, object userState) {
            if ((this.ExtendDisk_TaskOperationCompleted == null)) {
                this.ExtendDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("ExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, this.ExtendDisk_TaskOperationCompleted, userState);
        }
        
        private void OnExtendDisk_TaskOperationCompleted(object arg) {
            if ((this.ExtendDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtendDisk_TaskCompleted(this, new ExtendDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            object[] results = this.Invoke("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndInflateDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void InflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.InflateDisk_TaskAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void InflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.InflateDisk_TaskOperationCompleted == null)) {
                this.InflateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("InflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.InflateDisk_TaskOperationCompleted, userState);
        }
        
        private void OnInflateDisk_TaskOperationCompleted(object arg) {
            if ((this.InflateDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InflateDisk_TaskCompleted(this, new InflateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            this.Invoke("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRenameVStorageObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            this.RenameVStorageObjectAsync(_this, id, datastore, name, null);
        }
        
        /// <remarks/>
        public void RenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, object userState) {
            if ((this.RenameVStorageObjectOperationCompleted == null)) {
                this.RenameVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameVStorageObjectOperationCompleted);
            }
            this.InvokeAsync("RenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, this.RenameVStorageObjectOperationCompleted, userState);
        }
        
        private void OnRenameVStorageObjectOperationCompleted(object arg) {
            if ((this.RenameVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVStorageObjectPolicy_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile) {
            object[] results = this.Invoke("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVStorageObjectPolicy_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateVStorageObjectPolicy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVStorageObjectPolicy_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile) {
            this.UpdateVStorageObjectPolicy_TaskAsync(_this, id, datastore, profile, null);
        }
        
        /// <remarks/>
        public void UpdateVStorageObjectPolicy_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, object userState) {
            if ((this.UpdateVStorageObjectPolicy_TaskOperationCompleted == null)) {
                this.UpdateVStorageObjectPolicy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageObjectPolicy_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageObjectPolicy_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile}, this.UpdateVStorageObjectPolicy_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateVStorageObjectPolicy_TaskOperationCompleted(object arg) {
            if ((this.UpdateVStorageObjectPolicy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVStorageObjectPolicy_TaskCompleted(this, new UpdateVStorageObjectPolicy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVStorageObjectCrypto_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto) {
            object[] results = this.Invoke("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVStorageObjectCrypto_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateVStorageObjectCrypto_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVStorageObjectCrypto_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto) {
            this.UpdateVStorageObjectCrypto_TaskAsync(_this, id, datastore, profile, disksCrypto, null);
        }
        
        /// <remarks/>
        public void UpdateVStorageObjectCrypto_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VirtualMachineProfileSpec[] profile, DiskCryptoSpec disksCrypto, object userState) {
            if ((this.UpdateVStorageObjectCrypto_TaskOperationCompleted == null)) {
                this.UpdateVStorageObjectCrypto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageObjectCrypto_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageObjectCrypto_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        profile,
                        disksCrypto}, this.UpdateVStorageObjectCrypto_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateVStorageObjectCrypto_TaskOperationCompleted(object arg) {
            if ((this.UpdateVStorageObjectCrypto_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVStorageObjectCrypto_TaskCompleted(this, new UpdateVStorageObjectCrypto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVStorageInfrastructureObjectPolicy_Task(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec) {
            object[] results = this.Invoke("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVStorageInfrastructureObjectPolicy_Task(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateVStorageInfrastructureObjectPolicy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVStorageInfrastructureObjectPolicy_TaskAsync(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec) {
            this.UpdateVStorageInfrastructureObjectPolicy_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void UpdateVStorageInfrastructureObjectPolicy_TaskAsync(ManagedObjectReference _this, vslmInfrastructureObjectPolicySpec spec, object userState) {
            if ((this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted == null)) {
                this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVStorageInfrastructureObjectPolicy_Task", new object[] {
                        _this,
                        spec}, this.UpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateVStorageInfrastructureObjectPolicy_TaskOperationCompleted(object arg) {
            if ((this.UpdateVStorageInfrastructureObjectPolicy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVStorageInfrastructureObjectPolicy_TaskCompleted(this, new UpdateVStorageInfrastructureObjectPolicy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
