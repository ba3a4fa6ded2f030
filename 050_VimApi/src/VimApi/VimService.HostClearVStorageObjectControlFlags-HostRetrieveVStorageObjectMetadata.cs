namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        private void OnHostSetVStorageObjectControlFlagsOperationCompleted(object arg) {
            // InvokeAsync posts this callback back through the SynchronizationContext captured
            // when the call began, so aik runs there, for example on a UI thread. When HostSetVStorageObjectControlFlagsCompleted is null
            // the completion is dropped, including any error.
            if ((this.HostSetVStorageObjectControlFlagsCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast
                // succeeds when the method runs as that callback; called with any other argument
                // it would throw InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The set operation has no return value, so invokeArgs.Results is dropped and only
                // Error, Cancelled and UserState are forwarded; a failed or cancelled call still
                // raises the event, with Error or Cancelled set, instead of throwing.
                this.HostSetVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            object[] results = this.Invoke("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; the returned IAsyncResult must later be
            // passed to EndHostClearVStorageObjectControlFlags to finish the call, and asyncState
            // comes back as its AsyncState.
            return this.BeginInvoke("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostClearVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call begun by BeginHostClearVStorageObjectControlFlags and
            // rethrows any fault or transport error it hit; its result array is discarded since
            // there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            // Forwards with a null userState, so the completed event for a call made this way
            // reports a null UserState.
            this.HostClearVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <remarks/>
        public void HostClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            // The completion delegate is built once and then shared by every later clear-flags
            // call; overlapping calls are told apart by their userState, not by the delegate.
            if ((this.HostClearVStorageObjectControlFlagsOperationCompleted == null)) {
                this.HostClearVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostClearVStorageObjectControlFlagsOperationCompleted);
            }
            // InvokeAsync returns at once; when the reply or an error arrives it passes an
            // InvokeCompletedEventArgs to OnHostClearVStorageObjectControlFlagsOperationCompleted.
            // userState comes back in that event and is the key CancelAsync takes to cancel this
            // call.
            this.InvokeAsync("HostClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.HostClearVStorageObjectControlFlagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback handed to InvokeAsync for the clear-flags call; it turns the base class's
        /// completion record into the public HostClearVStorageObjectControlFlagsCompleted event.
        /// </summary>
        private void OnHostClearVStorageObjectControlFlagsOperationCompleted(object arg) {
            // With no subscriber the outcome of the call, error included, is silently discarded.
            if ((this.HostClearVStorageObjectControlFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs are enough here because the operation has no
                // result to carry; Results is not forwarded.
                this.HostClearVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // The two references are serialized in this order; the reply's returnval element is
            // deserialized into the declared return type and placed at results[0].
            object[] results = this.Invoke("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore});
            // The operation has a single return value, so results[0] is the only entry to read.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Same request as HostReconcileDatastoreInventory_Task but non-blocking; the reference
            // it returns is only available from EndHostReconcileDatastoreInventory_Task.
            return this.BeginInvoke("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostReconcileDatastoreInventory_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits for completion and rethrows any fault, so the cast below runs only
            // after a successful reply.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds the deserialized returnval, exactly as in the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Forwards with a null userState, so completion reports a null UserState.
            this.HostReconcileDatastoreInventory_TaskAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Lazily builds the shared completion delegate on the first Async call of this
            // operation and reuses it afterwards.
            if ((this.HostReconcileDatastoreInventory_TaskOperationCompleted == null)) {
                this.HostReconcileDatastoreInventory_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostReconcileDatastoreInventory_TaskOperationCompleted);
            }
            // Returns immediately; the outcome arrives later through
            // OnHostReconcileDatastoreInventory_TaskOperationCompleted with userState echoed back.
            this.InvokeAsync("HostReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, this.HostReconcileDatastoreInventory_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async reconcile call that raises
        /// HostReconcileDatastoreInventory_TaskCompleted.
        /// </summary>
        private void OnHostReconcileDatastoreInventory_TaskOperationCompleted(object arg) {
            // Nothing is raised and the result is lost when no handler is attached.
            if ((this.HostReconcileDatastoreInventory_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes the raw invokeArgs.Results array, with
                // the returned reference at index 0, to the operation-specific event args together
                // with Error, Cancelled and UserState.
                this.HostReconcileDatastoreInventory_TaskCompleted(this, new HostReconcileDatastoreInventory_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Blocking call with no return value; results is unused and a SOAP fault surfaces as a
            // SoapException.
            object[] results = this.Invoke("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the schedule request; pair the IAsyncResult with
            // EndHostScheduleReconcileDatastoreInventory.
            return this.BeginInvoke("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostScheduleReconcileDatastoreInventory(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows its error; there is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Null userState variant; completion reports a null UserState.
            this.HostScheduleReconcileDatastoreInventoryAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Completion delegate is created once and shared by every later call of this
            // operation.
            if ((this.HostScheduleReconcileDatastoreInventoryOperationCompleted == null)) {
                this.HostScheduleReconcileDatastoreInventoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostScheduleReconcileDatastoreInventoryOperationCompleted);
            }
            // Returns at once; OnHostScheduleReconcileDatastoreInventoryOperationCompleted
            // receives the outcome.
            this.InvokeAsync("HostScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, this.HostScheduleReconcileDatastoreInventoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async schedule call; raises
        /// HostScheduleReconcileDatastoreInventoryCompleted.
        /// </summary>
        private void OnHostScheduleReconcileDatastoreInventoryOperationCompleted(object arg) {
            if ((this.HostScheduleReconcileDatastoreInventoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result exists, so plain AsyncCompletedEventArgs are raised and
                // invokeArgs.Results is not forwarded.
                this.HostScheduleReconcileDatastoreInventoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            // The four arguments go out in this order, with description as a plain string element;
            // the reply's returnval becomes results[0].
            object[] results = this.Invoke("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description});
            // results[0] is the only return value, cast to the declared ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the returned reference can only be read through
            // EndHostVStorageObjectCreateSnapshot_Task.
            return this.BeginInvoke("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectCreateSnapshot_Task(System.IAsyncResult asyncResult) {
            // Blocks until the begun call finishes and rethrows any fault before the cast runs.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            // Null userState variant; completion reports a null UserState.
            this.HostVStorageObjectCreateSnapshot_TaskAsync(_this, id, datastore, description, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, object userState) {
            // Shared completion delegate, built only on the first Async snapshot-create call.
            if ((this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectCreateSnapshot_TaskOperationCompleted);
            }
            // Returns immediately; OnHostVStorageObjectCreateSnapshot_TaskOperationCompleted gets
            // the outcome with userState echoed back.
            this.InvokeAsync("HostVStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, this.HostVStorageObjectCreateSnapshot_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async snapshot-create call; raises
        /// HostVStorageObjectCreateSnapshot_TaskCompleted.
        /// </summary>
        private void OnHostVStorageObjectCreateSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectCreateSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded raw, returned reference at index 0, so the event args can
                // expose it alongside Error and Cancelled.
                this.HostVStorageObjectCreateSnapshot_TaskCompleted(this, new HostVStorageObjectCreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectDeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // id names the storage object and snapshotId the snapshot within it; both are
            // serialized in this position order with the datastore between them.
            object[] results = this.Invoke("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            // Single return value at results[0].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectDeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; finish with EndHostVStorageObjectDeleteSnapshot_Task to get the
            // reference or the error.
            return this.BeginInvoke("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectDeleteSnapshot_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the begun call before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectDeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Null userState variant; completion reports a null UserState.
            this.HostVStorageObjectDeleteSnapshot_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectDeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            // Completion delegate is built once and then reused by every later call of this
            // operation.
            if ((this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectDeleteSnapshot_TaskOperationCompleted);
            }
            // Returns at once; the outcome is delivered to
            // OnHostVStorageObjectDeleteSnapshot_TaskOperationCompleted.
            this.InvokeAsync("HostVStorageObjectDeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.HostVStorageObjectDeleteSnapshot_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async snapshot-delete call; raises
        /// HostVStorageObjectDeleteSnapshot_TaskCompleted.
        /// </summary>
        private void OnHostVStorageObjectDeleteSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectDeleteSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array with the returned reference at index 0.
                this.HostVStorageObjectDeleteSnapshot_TaskCompleted(this, new HostVStorageObjectDeleteSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectSnapshotInfo HostVStorageObjectRetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Three arguments, no snapshotId: the request addresses the storage object itself and
            // the reply's returnval is deserialized as a VStorageObjectSnapshotInfo.
            object[] results = this.Invoke("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore});
            // Unlike the _Task calls, the result here is the snapshot information itself rather
            // than a ManagedObjectReference.
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectRetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the snapshot information is only available from
            // EndHostVStorageObjectRetrieveSnapshotInfo.
            return this.BeginInvoke("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObjectSnapshotInfo EndHostVStorageObjectRetrieveSnapshotInfo(System.IAsyncResult asyncResult) {
            // Waits for the begun call and rethrows its error before the cast.
            object[] results = this.EndInvoke(asyncResult);
            // Cast to the same type as the blocking form's return value.
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectRetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Null userState variant; completion reports a null UserState.
            this.HostVStorageObjectRetrieveSnapshotInfoAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectRetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            // Shared completion delegate for this operation, created on first use.
            if ((this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted == null)) {
                this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectRetrieveSnapshotInfoOperationCompleted);
            }
            // Returns immediately; OnHostVStorageObjectRetrieveSnapshotInfoOperationCompleted
            // receives the outcome.
            this.InvokeAsync("HostVStorageObjectRetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, this.HostVStorageObjectRetrieveSnapshotInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async snapshot-info call; raises
        /// HostVStorageObjectRetrieveSnapshotInfoCompleted.
        /// </summary>
        private void OnHostVStorageObjectRetrieveSnapshotInfoOperationCompleted(object arg) {
            if ((this.HostVStorageObjectRetrieveSnapshotInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array, with the VStorageObjectSnapshotInfo at index 0.
                this.HostVStorageObjectRetrieveSnapshotInfoCompleted(this, new HostVStorageObjectRetrieveSnapshotInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectCreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType) {
            // The nine arguments must stay in exactly this order to line up with the parameter
            // list Invoke reads by name; profile is written as repeated profile elements with no
            // wrapper, so a null or empty array sends none.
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
            // Single return value at results[0].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectCreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same nine arguments in the same order; finish it with
            // EndHostVStorageObjectCreateDiskFromSnapshot_Task.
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
            // Rethrows any fault from the begun call before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType) {
            // Null userState variant; completion reports a null UserState.
            this.HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(_this, id, datastore, snapshotId, name, profile, crypto, path, provisioningType, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectCreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, string provisioningType, object userState) {
            // Completion delegate is created once and shared by every later disk-from-snapshot
            // call.
            if ((this.HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted == null)) {
                this.HostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted);
            }
            // Returns at once; the outcome goes to
            // OnHostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted with userState
            // echoed back.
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
        
        /// <summary>
        /// Callback for the Async disk-from-snapshot call; raises
        /// HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted.
        /// </summary>
        private void OnHostVStorageObjectCreateDiskFromSnapshot_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array, returned reference at index 0.
                this.HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted(this, new HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostVStorageObjectRevert_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Same argument shape as the snapshot delete: object id, datastore, then the snapshot
            // id to revert to.
            object[] results = this.Invoke("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            // Single return value at results[0].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostVStorageObjectRevert_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; finish with EndHostVStorageObjectRevert_Task.
            return this.BeginInvoke("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostVStorageObjectRevert_Task(System.IAsyncResult asyncResult) {
            // Waits for the begun call and rethrows its error first.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostVStorageObjectRevert_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Null userState variant; completion reports a null UserState.
            this.HostVStorageObjectRevert_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void HostVStorageObjectRevert_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            // Shared completion delegate, built only on the first Async revert call.
            if ((this.HostVStorageObjectRevert_TaskOperationCompleted == null)) {
                this.HostVStorageObjectRevert_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostVStorageObjectRevert_TaskOperationCompleted);
            }
            // Returns immediately; OnHostVStorageObjectRevert_TaskOperationCompleted receives the
            // outcome.
            this.InvokeAsync("HostVStorageObjectRevert_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.HostVStorageObjectRevert_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async revert call; raises HostVStorageObjectRevert_TaskCompleted.
        /// </summary>
        private void OnHostVStorageObjectRevert_TaskOperationCompleted(object arg) {
            if ((this.HostVStorageObjectRevert_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array, returned reference at index 0.
                this.HostVStorageObjectRevert_TaskCompleted(this, new HostVStorageObjectRevert_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostUpdateVStorageObjectMetadata_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("metadata")] KeyValue[] metadata, [System.Xml.Serialization.XmlElementAttribute("deleteKeys")] string[] deleteKeys) {
            // metadata and deleteKeys are each written as repeated elements named metadata and
            // deleteKeys with no wrapper, so a null or empty array sends no pairs or no keys; both
            // travel in the same request.
            object[] results = this.Invoke("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys});
            // Single return value at results[0].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostUpdateVStorageObjectMetadata_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; finish with EndHostUpdateVStorageObjectMetadata_Task.
            return this.BeginInvoke("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostUpdateVStorageObjectMetadata_Task(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the begun call before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadata_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys) {
            // Null userState variant; completion reports a null UserState.
            this.HostUpdateVStorageObjectMetadata_TaskAsync(_this, id, datastore, metadata, deleteKeys, null);
        }
        
        /// <remarks/>
        public void HostUpdateVStorageObjectMetadata_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, KeyValue[] metadata, string[] deleteKeys, object userState) {
            // Completion delegate is created once and reused by every later metadata-update call.
            if ((this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted == null)) {
                this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostUpdateVStorageObjectMetadata_TaskOperationCompleted);
            }
            // Returns at once; the outcome is delivered to
            // OnHostUpdateVStorageObjectMetadata_TaskOperationCompleted.
            this.InvokeAsync("HostUpdateVStorageObjectMetadata_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        metadata,
                        deleteKeys}, this.HostUpdateVStorageObjectMetadata_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async metadata-update call; raises
        /// HostUpdateVStorageObjectMetadata_TaskCompleted.
        /// </summary>
        private void OnHostUpdateVStorageObjectMetadata_TaskOperationCompleted(object arg) {
            if ((this.HostUpdateVStorageObjectMetadata_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array, returned reference at index 0.
                this.HostUpdateVStorageObjectMetadata_TaskCompleted(this, new HostUpdateVStorageObjectMetadata_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public KeyValue[] HostRetrieveVStorageObjectMetadata(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix) {
            // snapshotId and prefix are sent as given after the object id and datastore; the
            // reply's returnval elements are collected into one KeyValue array at results[0].
            object[] results = this.Invoke("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix});
            // The whole array is one return value, so it sits at results[0] rather than spread
            // over the results.
            return ((KeyValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageObjectMetadata(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the pairs are only available from
            // EndHostRetrieveVStorageObjectMetadata.
            return this.BeginInvoke("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix}, callback, asyncState);
        }
        
        /// <remarks/>
        public KeyValue[] EndHostRetrieveVStorageObjectMetadata(System.IAsyncResult asyncResult) {
            // Waits for the begun call and rethrows its error before the cast.
            object[] results = this.EndInvoke(asyncResult);
            // Cast to the same KeyValue array type as the blocking form's return value.
            return ((KeyValue[])(results[0]));
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix) {
            // Null userState variant; completion reports a null UserState.
            this.HostRetrieveVStorageObjectMetadataAsync(_this, id, datastore, snapshotId, prefix, null);
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectMetadataAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string prefix, object userState) {
            // Shared completion delegate, created on the first Async metadata-retrieve call.
            if ((this.HostRetrieveVStorageObjectMetadataOperationCompleted == null)) {
                this.HostRetrieveVStorageObjectMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectMetadataOperationCompleted);
            }
            // Returns immediately; OnHostRetrieveVStorageObjectMetadataOperationCompleted receives
            // the outcome with userState echoed back.
            this.InvokeAsync("HostRetrieveVStorageObjectMetadata", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        prefix}, this.HostRetrieveVStorageObjectMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback for the Async metadata-retrieve call; raises
        /// HostRetrieveVStorageObjectMetadataCompleted.
        /// </summary>
        private void OnHostRetrieveVStorageObjectMetadataOperationCompleted(object arg) {
            // With no subscriber the returned pairs and any error are discarded.
            if ((this.HostRetrieveVStorageObjectMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array, with the KeyValue array at index 0, to the
                // operation-specific event args.
                this.HostRetrieveVStorageObjectMetadataCompleted(this, new HostRetrieveVStorageObjectMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
