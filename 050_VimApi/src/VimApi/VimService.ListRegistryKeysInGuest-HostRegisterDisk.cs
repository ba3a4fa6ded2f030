namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public void ListRegistryKeysInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, string matchPattern, object userState) {
            if ((this.ListRegistryKeysInGuestOperationCompleted == null)) {
                this.ListRegistryKeysInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRegistryKeysInGuestOperationCompleted);
            }
            this.InvokeAsync("ListRegistryKeysInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive,
                        matchPattern}, this.ListRegistryKeysInGuestOperationCompleted, userState);
        }
        
        private void OnListRegistryKeysInGuestOperationCompleted(object arg) {
            if ((this.ListRegistryKeysInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListRegistryKeysInGuestCompleted(this, new ListRegistryKeysInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive) {
            this.Invoke("DeleteRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive});
        }
        
        public System.IAsyncResult BeginDeleteRegistryKeyInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive}, callback, asyncState);
        }
        
        public void EndDeleteRegistryKeyInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive) {
            this.DeleteRegistryKeyInGuestAsync(_this, vm, auth, keyName, recursive, null);
        }
        
        public void DeleteRegistryKeyInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool recursive, object userState) {
            if ((this.DeleteRegistryKeyInGuestOperationCompleted == null)) {
                this.DeleteRegistryKeyInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRegistryKeyInGuestOperationCompleted);
            }
            this.InvokeAsync("DeleteRegistryKeyInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        recursive}, this.DeleteRegistryKeyInGuestOperationCompleted, userState);
        }
        
        private void OnDeleteRegistryKeyInGuestOperationCompleted(object arg) {
            if ((this.DeleteRegistryKeyInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteRegistryKeyInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value) {
            this.Invoke("SetRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        value});
        }
        
        public System.IAsyncResult BeginSetRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        value}, callback, asyncState);
        }
        
        public void EndSetRegistryValueInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value) {
            this.SetRegistryValueInGuestAsync(_this, vm, auth, value, null);
        }
        
        public void SetRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueSpec value, object userState) {
            if ((this.SetRegistryValueInGuestOperationCompleted == null)) {
                this.SetRegistryValueInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRegistryValueInGuestOperationCompleted);
            }
            this.InvokeAsync("SetRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        value}, this.SetRegistryValueInGuestOperationCompleted, userState);
        }
        
        private void OnSetRegistryValueInGuestOperationCompleted(object arg) {
            if ((this.SetRegistryValueInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetRegistryValueInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestRegValueSpec[] ListRegistryValuesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern) {
            object[] results = this.Invoke("ListRegistryValuesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        expandStrings,
                        matchPattern});
            return ((GuestRegValueSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginListRegistryValuesInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListRegistryValuesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        expandStrings,
                        matchPattern}, callback, asyncState);
        }
        
        public GuestRegValueSpec[] EndListRegistryValuesInGuest(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((GuestRegValueSpec[])(results[0]));
        }
        
        public void ListRegistryValuesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern) {
            this.ListRegistryValuesInGuestAsync(_this, vm, auth, keyName, expandStrings, matchPattern, null);
        }
        
        public void ListRegistryValuesInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegKeyNameSpec keyName, bool expandStrings, string matchPattern, object userState) {
            if ((this.ListRegistryValuesInGuestOperationCompleted == null)) {
                this.ListRegistryValuesInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRegistryValuesInGuestOperationCompleted);
            }
            this.InvokeAsync("ListRegistryValuesInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        keyName,
                        expandStrings,
                        matchPattern}, this.ListRegistryValuesInGuestOperationCompleted, userState);
        }
        
        private void OnListRegistryValuesInGuestOperationCompleted(object arg) {
            if ((this.ListRegistryValuesInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListRegistryValuesInGuestCompleted(this, new ListRegistryValuesInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName) {
            this.Invoke("DeleteRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        valueName});
        }
        
        public System.IAsyncResult BeginDeleteRegistryValueInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        valueName}, callback, asyncState);
        }
        
        public void EndDeleteRegistryValueInGuest(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeleteRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName) {
            this.DeleteRegistryValueInGuestAsync(_this, vm, auth, valueName, null);
        }
        
        public void DeleteRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName, object userState) {
            if ((this.DeleteRegistryValueInGuestOperationCompleted == null)) {
                this.DeleteRegistryValueInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRegistryValueInGuestOperationCompleted);
            }
            this.InvokeAsync("DeleteRegistryValueInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        valueName}, this.DeleteRegistryValueInGuestOperationCompleted, userState);
        }
        
        private void OnDeleteRegistryValueInGuestOperationCompleted(object arg) {
            if ((this.DeleteRegistryValueInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteRegistryValueInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference VStorageObjectExtendDiskEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            object[] results = this.Invoke("VStorageObjectExtendDiskEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginVStorageObjectExtendDiskEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VStorageObjectExtendDiskEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, callback, asyncState);
        }
        
        public ManagedObjectReference EndVStorageObjectExtendDiskEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void VStorageObjectExtendDiskEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            this.VStorageObjectExtendDiskEx_TaskAsync(_this, id, datastore, newCapacityInMB, null);
        }
        
        public void VStorageObjectExtendDiskEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, object userState) {
            if ((this.VStorageObjectExtendDiskEx_TaskOperationCompleted == null)) {
                this.VStorageObjectExtendDiskEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVStorageObjectExtendDiskEx_TaskOperationCompleted);
            }
            this.InvokeAsync("VStorageObjectExtendDiskEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, this.VStorageObjectExtendDiskEx_TaskOperationCompleted, userState);
        }
        
        private void OnVStorageObjectExtendDiskEx_TaskOperationCompleted(object arg) {
            if ((this.VStorageObjectExtendDiskEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VStorageObjectExtendDiskEx_TaskCompleted(this, new VStorageObjectExtendDiskEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public vslmVClockInfo RenameVStorageObjectEx(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            object[] results = this.Invoke("RenameVStorageObjectEx", new object[] {
                        _this,
                        id,
                        datastore,
                        name});
            return ((vslmVClockInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginRenameVStorageObjectEx(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameVStorageObjectEx", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, callback, asyncState);
        }
        
        public vslmVClockInfo EndRenameVStorageObjectEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((vslmVClockInfo)(results[0]));
        }
        
        public void RenameVStorageObjectExAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            this.RenameVStorageObjectExAsync(_this, id, datastore, name, null);
        }
        
        public void RenameVStorageObjectExAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, object userState) {
            if ((this.RenameVStorageObjectExOperationCompleted == null)) {
                this.RenameVStorageObjectExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameVStorageObjectExOperationCompleted);
            }
            this.InvokeAsync("RenameVStorageObjectEx", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, this.RenameVStorageObjectExOperationCompleted, userState);
        }
        
        private void OnRenameVStorageObjectExOperationCompleted(object arg) {
            if ((this.RenameVStorageObjectExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameVStorageObjectExCompleted(this, new RenameVStorageObjectExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference VStorageObjectCreateSnapshotEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            object[] results = this.Invoke("VStorageObjectCreateSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginVStorageObjectCreateSnapshotEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VStorageObjectCreateSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, callback, asyncState);
        }
        
        public ManagedObjectReference EndVStorageObjectCreateSnapshotEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void VStorageObjectCreateSnapshotEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            this.VStorageObjectCreateSnapshotEx_TaskAsync(_this, id, datastore, description, null);
        }
        
        public void VStorageObjectCreateSnapshotEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, object userState) {
            if ((this.VStorageObjectCreateSnapshotEx_TaskOperationCompleted == null)) {
                this.VStorageObjectCreateSnapshotEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVStorageObjectCreateSnapshotEx_TaskOperationCompleted);
            }
            this.InvokeAsync("VStorageObjectCreateSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, this.VStorageObjectCreateSnapshotEx_TaskOperationCompleted, userState);
        }
        
        private void OnVStorageObjectCreateSnapshotEx_TaskOperationCompleted(object arg) {
            if ((this.VStorageObjectCreateSnapshotEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VStorageObjectCreateSnapshotEx_TaskCompleted(this, new VStorageObjectCreateSnapshotEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference VStorageObjectDeleteSnapshotEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            object[] results = this.Invoke("VStorageObjectDeleteSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginVStorageObjectDeleteSnapshotEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("VStorageObjectDeleteSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        public ManagedObjectReference EndVStorageObjectDeleteSnapshotEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void VStorageObjectDeleteSnapshotEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            this.VStorageObjectDeleteSnapshotEx_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        public void VStorageObjectDeleteSnapshotEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.VStorageObjectDeleteSnapshotEx_TaskOperationCompleted == null)) {
                this.VStorageObjectDeleteSnapshotEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVStorageObjectDeleteSnapshotEx_TaskOperationCompleted);
            }
            this.InvokeAsync("VStorageObjectDeleteSnapshotEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.VStorageObjectDeleteSnapshotEx_TaskOperationCompleted, userState);
        }
        
        private void OnVStorageObjectDeleteSnapshotEx_TaskOperationCompleted(object arg) {
            if ((this.VStorageObjectDeleteSnapshotEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.VStorageObjectDeleteSnapshotEx_TaskCompleted(this, new VStorageObjectDeleteSnapshotEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RevertVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            object[] results = this.Invoke("RevertVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginRevertVStorageObjectEx_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RevertVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        public ManagedObjectReference EndRevertVStorageObjectEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void RevertVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            this.RevertVStorageObjectEx_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        public void RevertVStorageObjectEx_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.RevertVStorageObjectEx_TaskOperationCompleted == null)) {
                this.RevertVStorageObjectEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertVStorageObjectEx_TaskOperationCompleted);
            }
            this.InvokeAsync("RevertVStorageObjectEx_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.RevertVStorageObjectEx_TaskOperationCompleted, userState);
        }
        
        private void OnRevertVStorageObjectEx_TaskOperationCompleted(object arg) {
            if ((this.RevertVStorageObjectEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevertVStorageObjectEx_TaskCompleted(this, new RevertVStorageObjectEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec) {
            object[] results = this.Invoke("HostCreateDisk_Task", new object[] {
                        _this,
                        spec});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginHostCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostCreateDisk_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndHostCreateDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void HostCreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec) {
            this.HostCreateDisk_TaskAsync(_this, spec, null);
        }
        
        public void HostCreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec, object userState) {
            if ((this.HostCreateDisk_TaskOperationCompleted == null)) {
                this.HostCreateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostCreateDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("HostCreateDisk_Task", new object[] {
                        _this,
                        spec}, this.HostCreateDisk_TaskOperationCompleted, userState);
        }
        
        private void OnHostCreateDisk_TaskOperationCompleted(object arg) {
            if ((this.HostCreateDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostCreateDisk_TaskCompleted(this, new HostCreateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObject HostRegisterDisk(ManagedObjectReference _this, string path, string name, bool modifyControlFlags, [System.Xml.Serialization.XmlIgnoreAttribute()] bool modifyControlFlagsSpecified) {
            object[] results = this.Invoke("HostRegisterDisk", new object[] {
                        _this,
                        path,
                        name,
                        modifyControlFlags,
                        modifyControlFlagsSpecified});
            return ((VStorageObject)(results[0]));
        }
        
        public System.IAsyncResult BeginHostRegisterDisk(ManagedObjectReference _this, string path, string name, bool modifyControlFlags, bool modifyControlFlagsSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostRegisterDisk", new object[] {
                        _this,
                        path,
                        name,
                        modifyControlFlags,
                        modifyControlFlagsSpecified}, callback, asyncState);
        }
    }
}
