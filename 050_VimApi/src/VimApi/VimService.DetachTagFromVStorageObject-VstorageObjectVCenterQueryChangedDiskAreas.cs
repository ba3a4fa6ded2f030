/*
 * Client-side calls for vim25 SOAP operations on storage objects, tags, snapshots and datastore
 * inventory, each offered in three calling styles that all end in the SoapHttpClientProtocol base
 * class. The synchronous method carries the SoapDocumentMethod metadata. It calls Invoke with its
 * own name and an argument array, then casts the first result. The Begin/End pairs pass the same
 * name and array through BeginInvoke and EndInvoke. The event-based Async overloads call
 * InvokeAsync with a per-operation SendOrPostCallback, created on first use, that routes to a
 * private On...Completed handler, which raises the matching public event; those callback fields
 * and events are the only state the methods share. Every style depends on the name string naming a
 * synchronous proxy method and on the array listing arguments in that method's parameter order.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Each operation has its own callback field, which stays null until the first event-based
        /// call of that operation. Sharing one field between operations would send a completion to
        /// the wrong event.
        /// </summary>
        /// <remarks/>
        public void DetachTagFromVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag, object userState) {
            // The delegate is built on the first event-based DetachTagFromVStorageObject call and
            // reused afterwards, so repeated calls skip the allocation; it always targets
            // OnDetachTagFromVStorageObjectOperationCompleted.
            if ((this.DetachTagFromVStorageObjectOperationCompleted == null)) {
                this.DetachTagFromVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachTagFromVStorageObjectOperationCompleted);
            }
            // InvokeAsync returns at once and serializes the four arguments in this order against
            // the parameter list of the proxy method named by the string. The callback later runs
            // on the SynchronizationContext that was current when this call was made, so a caller
            // on a UI thread receives the event on that thread. userState passes through unchanged
            // to the event.
            this.InvokeAsync("DetachTagFromVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag}, this.DetachTagFromVStorageObjectOperationCompleted, userState);
        }
        
        private void OnDetachTagFromVStorageObjectOperationCompleted(object arg) {
            // If nothing is subscribed to DetachTagFromVStorageObjectCompleted, the outcome is
            // dropped without notice, including any server fault held in Error.
            if ((this.DetachTagFromVStorageObjectCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast holds
                // for every callback created in the Async method above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This operation returns nothing, so plain AsyncCompletedEventArgs is enough: only
                // Error, Cancelled and UserState are forwarded and invokeArgs.Results is not used.
                this.DetachTagFromVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ID[] ListVStorageObjectsAttachedToTag(ManagedObjectReference _this, string category, string tag) {
            // Invoke blocks until the reply arrives. The string selects this method's own metadata
            // (the SoapDocumentMethod attribute and parameter list), so it must stay equal to the
            // method name. A SOAP fault from the server surfaces here as a SoapException instead
            // of a return value.
            object[] results = this.Invoke("ListVStorageObjectsAttachedToTag", new object[] {
                        _this,
                        category,
                        tag});
            // Index 0 holds the deserialized returnval element; for example, a reply listing three
            // storage object IDs arrives as an ID[] of length 3.
            return ((ID[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListVStorageObjectsAttachedToTag(ManagedObjectReference _this, string category, string tag, System.AsyncCallback callback, object asyncState) {
            // The argument array matches the synchronous call, but BeginInvoke returns an
            // IAsyncResult immediately. callback fires when the reply is in, and asyncState comes
            // back as IAsyncResult.AsyncState.
            return this.BeginInvoke("ListVStorageObjectsAttachedToTag", new object[] {
                        _this,
                        category,
                        tag}, callback, asyncState);
        }
        
        /// <remarks/>
        public ID[] EndListVStorageObjectsAttachedToTag(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by the matching Begin finishes and rethrows
            // any fault raised during it, so errors only become visible once End is called with
            // that same IAsyncResult.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as in the synchronous path: index 0 is the returnval array.
            return ((ID[])(results[0]));
        }
        
        /// <remarks/>
        public void ListVStorageObjectsAttachedToTagAsync(ManagedObjectReference _this, string category, string tag) {
            // This overload forwards a null userState, so the completion event's UserState is null
            // and overlapping calls cannot be told apart by it.
            this.ListVStorageObjectsAttachedToTagAsync(_this, category, tag, null);
        }
        
        /// <remarks/>
        public void ListVStorageObjectsAttachedToTagAsync(ManagedObjectReference _this, string category, string tag, object userState) {
            // Lazily created, as for every operation here: the first event-based call for this
            // operation allocates the delegate and later calls reuse it.
            if ((this.ListVStorageObjectsAttachedToTagOperationCompleted == null)) {
                this.ListVStorageObjectsAttachedToTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListVStorageObjectsAttachedToTagOperationCompleted);
            }
            // The three arguments keep the same order as in ListVStorageObjectsAttachedToTag,
            // because serialization follows that method's parameter list.
            this.InvokeAsync("ListVStorageObjectsAttachedToTag", new object[] {
                        _this,
                        category,
                        tag}, this.ListVStorageObjectsAttachedToTagOperationCompleted, userState);
        }
        
        private void OnListVStorageObjectsAttachedToTagOperationCompleted(object arg) {
            // No subscriber means the ID[] result and any error are discarded.
            if ((this.ListVStorageObjectsAttachedToTagCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the typed event args receive the whole
                // invokeArgs.Results array together with error, cancel flag and userState, so
                // handlers can reach the returned data.
                this.ListVStorageObjectsAttachedToTagCompleted(this, new ListVStorageObjectsAttachedToTagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VslmTagEntry[] ListTagsAttachedToVStorageObject(ManagedObjectReference _this, ID id) {
            // Only the storage object id and _this are sent, in that array order: _this first,
            // then id.
            object[] results = this.Invoke("ListTagsAttachedToVStorageObject", new object[] {
                        _this,
                        id});
            // The returnval element is cast to VslmTagEntry[]; an object with two tags, for
            // example, yields an array of length 2.
            return ((VslmTagEntry[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListTagsAttachedToVStorageObject(ManagedObjectReference _this, ID id, System.AsyncCallback callback, object asyncState) {
            // Returns without waiting; the reply is collected through
            // EndListTagsAttachedToVStorageObject with the IAsyncResult returned here.
            return this.BeginInvoke("ListTagsAttachedToVStorageObject", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public VslmTagEntry[] EndListTagsAttachedToVStorageObject(System.IAsyncResult asyncResult) {
            // Blocks until the matching Begin call completes and rethrows a fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((VslmTagEntry[])(results[0]));
        }
        
        /// <remarks/>
        public void ListTagsAttachedToVStorageObjectAsync(ManagedObjectReference _this, ID id) {
            // Forwards null userState, the same as the other parameterless-state overloads.
            this.ListTagsAttachedToVStorageObjectAsync(_this, id, null);
        }
        
        /// <remarks/>
        public void ListTagsAttachedToVStorageObjectAsync(ManagedObjectReference _this, ID id, object userState) {
            if ((this.ListTagsAttachedToVStorageObjectOperationCompleted == null)) {
                // The delegate is cached in this operation's own field, so completions of
                // ListTagsAttachedToVStorageObject never reach another operation's handler.
                this.ListTagsAttachedToVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListTagsAttachedToVStorageObjectOperationCompleted);
            }
            // Runs in the background; the result arrives through
            // ListTagsAttachedToVStorageObjectCompleted on the caller's SynchronizationContext.
            this.InvokeAsync("ListTagsAttachedToVStorageObject", new object[] {
                        _this,
                        id}, this.ListTagsAttachedToVStorageObjectOperationCompleted, userState);
        }
        
        private void OnListTagsAttachedToVStorageObjectOperationCompleted(object arg) {
            // The handler raises the event only when someone is subscribed to it.
            if ((this.ListTagsAttachedToVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // ListTagsAttachedToVStorageObjectCompletedEventArgs is built from the raw Results
                // array, not from a cast value.
                this.ListTagsAttachedToVStorageObjectCompleted(this, new ListTagsAttachedToVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // datastore is the second element of the array and must stay there to line up with the
            // method's second parameter.
            object[] results = this.Invoke("ReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore});
            // The single returned element is a ManagedObjectReference; the cast assumes the reply
            // deserialized to that type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconcileDatastoreInventory_Task(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as the synchronous call, sent without blocking the caller.
            return this.BeginInvoke("ReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconcileDatastoreInventory_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits for completion; a server fault is thrown here, not from the Begin
            // call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Forwards null as userState.
            this.ReconcileDatastoreInventory_TaskAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void ReconcileDatastoreInventory_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.ReconcileDatastoreInventory_TaskOperationCompleted == null)) {
                // Built once on first event-based use and then reused for every later
                // ReconcileDatastoreInventory_Task call.
                this.ReconcileDatastoreInventory_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconcileDatastoreInventory_TaskOperationCompleted);
            }
            // The callback and userState ride along with the request and come back in the
            // completion handler below.
            this.InvokeAsync("ReconcileDatastoreInventory_Task", new object[] {
                        _this,
                        datastore}, this.ReconcileDatastoreInventory_TaskOperationCompleted, userState);
        }
        
        private void OnReconcileDatastoreInventory_TaskOperationCompleted(object arg) {
            // Skipped when there are no handlers, so an error from this operation goes unseen
            // unless someone subscribes before the call finishes.
            if ((this.ReconcileDatastoreInventory_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry Results, so handlers can read the returned reference.
                this.ReconcileDatastoreInventory_TaskCompleted(this, new ReconcileDatastoreInventory_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // The results array is ignored because the operation has no return value, but the call
            // still blocks until the server replies and still throws on a fault.
            this.Invoke("ScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginScheduleReconcileDatastoreInventory(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Begin for a void operation still yields an IAsyncResult that must go to
            // EndScheduleReconcileDatastoreInventory to observe completion.
            return this.BeginInvoke("ScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndScheduleReconcileDatastoreInventory(System.IAsyncResult asyncResult) {
            // Nothing is returned; this call exists to wait for completion and to rethrow any
            // fault from the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Forwards null as userState.
            this.ScheduleReconcileDatastoreInventoryAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void ScheduleReconcileDatastoreInventoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.ScheduleReconcileDatastoreInventoryOperationCompleted == null)) {
                // Cached per operation like the others.
                this.ScheduleReconcileDatastoreInventoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScheduleReconcileDatastoreInventoryOperationCompleted);
            }
            // Starts the request without blocking; completion is reported only through
            // ScheduleReconcileDatastoreInventoryCompleted.
            this.InvokeAsync("ScheduleReconcileDatastoreInventory", new object[] {
                        _this,
                        datastore}, this.ScheduleReconcileDatastoreInventoryOperationCompleted, userState);
        }
        
        private void OnScheduleReconcileDatastoreInventoryOperationCompleted(object arg) {
            // No subscriber means no one learns whether the call failed.
            if ((this.ScheduleReconcileDatastoreInventoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with DetachTagFromVStorageObject, a void operation gets plain
                // AsyncCompletedEventArgs without Results.
                this.ScheduleReconcileDatastoreInventoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference VStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            // Four arguments in fixed order: _this, the object id, the datastore and the free-text
            // description; changing the order would mismatch the parameter list used for
            // serialization.
            object[] results = this.Invoke("VStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description});
            // Index 0 is the returned ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVStorageObjectCreateSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, System.AsyncCallback callback, object asyncState) {
            // Non-blocking counterpart with the same argument order.
            return this.BeginInvoke("VStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndVStorageObjectCreateSnapshot_Task(System.IAsyncResult asyncResult) {
            // Waits for the Begin call to finish and rethrows its fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void VStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description) {
            // Forwards null userState.
            this.VStorageObjectCreateSnapshot_TaskAsync(_this, id, datastore, description, null);
        }
        
        /// <remarks/>
        public void VStorageObjectCreateSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string description, object userState) {
            if ((this.VStorageObjectCreateSnapshot_TaskOperationCompleted == null)) {
                // Created on the first event-based snapshot call and reused afterwards.
                this.VStorageObjectCreateSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnVStorageObjectCreateSnapshot_TaskOperationCompleted);
            }
            // Same four arguments in the same order, plus this operation's own callback and the
            // caller's userState.
            this.InvokeAsync("VStorageObjectCreateSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        description}, this.VStorageObjectCreateSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnVStorageObjectCreateSnapshot_TaskOperationCompleted(object arg) {
            if ((this.VStorageObjectCreateSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args get the raw Results array so handlers can read the returned
                // reference.
                this.VStorageObjectCreateSnapshot_TaskCompleted(this, new VStorageObjectCreateSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // snapshotId picks the snapshot to delete; id and datastore locate the storage object
            // it belongs to.
            object[] results = this.Invoke("DeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            // The returned element is cast to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the synchronous call, without blocking.
            return this.BeginInvoke("DeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDeleteSnapshot_Task(System.IAsyncResult asyncResult) {
            // Blocks until finished; a fault from the server is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Forwards null userState.
            this.DeleteSnapshot_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void DeleteSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.DeleteSnapshot_TaskOperationCompleted == null)) {
                // Cached in this operation's own field.
                this.DeleteSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSnapshot_TaskOperationCompleted);
            }
            // Completion is delivered through DeleteSnapshot_TaskCompleted on the caller's
            // SynchronizationContext.
            this.InvokeAsync("DeleteSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.DeleteSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnDeleteSnapshot_TaskOperationCompleted(object arg) {
            // Raises the event only when a handler is attached.
            if ((this.DeleteSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteSnapshot_TaskCompleted(this, new DeleteSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectSnapshotInfo RetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Three arguments: _this, id and datastore; no snapshot id is needed here, unlike the
            // snapshot-specific calls below.
            object[] results = this.Invoke("RetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore});
            // The reply is cast to VStorageObjectSnapshotInfo; a reply of another type would throw
            // InvalidCastException here.
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveSnapshotInfo(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Non-blocking variant with the same three arguments.
            return this.BeginInvoke("RetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObjectSnapshotInfo EndRetrieveSnapshotInfo(System.IAsyncResult asyncResult) {
            // EndInvoke returns the results array once the call completes, or rethrows its fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectSnapshotInfo)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Forwards null userState.
            this.RetrieveSnapshotInfoAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void RetrieveSnapshotInfoAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.RetrieveSnapshotInfoOperationCompleted == null)) {
                // Built on first use and reused afterwards.
                this.RetrieveSnapshotInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveSnapshotInfoOperationCompleted);
            }
            // The result reaches the caller only through RetrieveSnapshotInfoCompleted.
            this.InvokeAsync("RetrieveSnapshotInfo", new object[] {
                        _this,
                        id,
                        datastore}, this.RetrieveSnapshotInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveSnapshotInfoOperationCompleted(object arg) {
            if ((this.RetrieveSnapshotInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RetrieveSnapshotInfoCompletedEventArgs receives the full Results array along
                // with error, cancel flag and userState.
                this.RetrieveSnapshotInfoCompleted(this, new RetrieveSnapshotInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path) {
            // profile carries XmlElement("profile"), so XmlSerializer writes each array item as
            // its own profile element instead of wrapping them; a null or empty array sends no
            // profile elements. The eight arguments must stay in parameter order.
            object[] results = this.Invoke("CreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path});
            // Index 0 is the returned ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDiskFromSnapshot_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, System.AsyncCallback callback, object asyncState) {
            // This overload's profile parameter has no XmlElement attribute, but encoding follows
            // the metadata of the method named in the string, so profile is written the same way
            // as in the synchronous call.
            return this.BeginInvoke("CreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDiskFromSnapshot_Task(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any fault before casting.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path) {
            // Forwards all eight arguments and a null userState.
            this.CreateDiskFromSnapshot_TaskAsync(_this, id, datastore, snapshotId, name, profile, crypto, path, null);
        }
        
        /// <remarks/>
        public void CreateDiskFromSnapshot_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, string name, VirtualMachineProfileSpec[] profile, CryptoSpec crypto, string path, object userState) {
            if ((this.CreateDiskFromSnapshot_TaskOperationCompleted == null)) {
                // Cached per operation so this completion reaches only its own handler.
                this.CreateDiskFromSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDiskFromSnapshot_TaskOperationCompleted);
            }
            // Argument order matches CreateDiskFromSnapshot_Task, which supplies the serialization
            // metadata.
            this.InvokeAsync("CreateDiskFromSnapshot_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        name,
                        profile,
                        crypto,
                        path}, this.CreateDiskFromSnapshot_TaskOperationCompleted, userState);
        }
        
        private void OnCreateDiskFromSnapshot_TaskOperationCompleted(object arg) {
            if ((this.CreateDiskFromSnapshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args wrap the raw Results array.
                this.CreateDiskFromSnapshot_TaskCompleted(this, new CreateDiskFromSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RevertVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Same argument shape as DeleteSnapshot_Task: _this, id, datastore and snapshotId, in
            // that order.
            object[] results = this.Invoke("RevertVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            // Cast of the returnval element to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRevertVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            // Returns at once; collect the outcome with EndRevertVStorageObject_Task.
            return this.BeginInvoke("RevertVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRevertVStorageObject_Task(System.IAsyncResult asyncResult) {
            // Blocks until the matching call finishes and rethrows a fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RevertVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Forwards null userState.
            this.RevertVStorageObject_TaskAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void RevertVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.RevertVStorageObject_TaskOperationCompleted == null)) {
                // Lazily created once, then reused.
                this.RevertVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertVStorageObject_TaskOperationCompleted);
            }
            // Runs in the background with this operation's own callback.
            this.InvokeAsync("RevertVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.RevertVStorageObject_TaskOperationCompleted, userState);
        }
        
        private void OnRevertVStorageObject_TaskOperationCompleted(object arg) {
            // Without subscribers the outcome and any error are dropped.
            if ((this.RevertVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RevertVStorageObject_TaskCompleted(this, new RevertVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectSnapshotDetails RetrieveSnapshotDetails(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Four arguments identify one snapshot of one storage object on a datastore.
            object[] results = this.Invoke("RetrieveSnapshotDetails", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId});
            // The reply is cast to VStorageObjectSnapshotDetails.
            return ((VStorageObjectSnapshotDetails)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveSnapshotDetails(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking counterpart of RetrieveSnapshotDetails.
            return this.BeginInvoke("RetrieveSnapshotDetails", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObjectSnapshotDetails EndRetrieveSnapshotDetails(System.IAsyncResult asyncResult) {
            // Waits for completion and surfaces any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectSnapshotDetails)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveSnapshotDetailsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId) {
            // Forwards null userState.
            this.RetrieveSnapshotDetailsAsync(_this, id, datastore, snapshotId, null);
        }
        
        /// <remarks/>
        public void RetrieveSnapshotDetailsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, object userState) {
            if ((this.RetrieveSnapshotDetailsOperationCompleted == null)) {
                // Created on first use and reused afterwards.
                this.RetrieveSnapshotDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveSnapshotDetailsOperationCompleted);
            }
            // Completion arrives through RetrieveSnapshotDetailsCompleted.
            this.InvokeAsync("RetrieveSnapshotDetails", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId}, this.RetrieveSnapshotDetailsOperationCompleted, userState);
        }
        
        private void OnRetrieveSnapshotDetailsOperationCompleted(object arg) {
            if ((this.RetrieveSnapshotDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive the full Results array together with error, cancel flag and
                // userState.
                this.RetrieveSnapshotDetailsCompleted(this, new RetrieveSnapshotDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethod("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiskChangeInfo VstorageObjectVCenterQueryChangedDiskAreas(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, long startOffset, string changeId) {
            // Six arguments in fixed order; startOffset is a long, serialized as an xsd:long, so
            // offsets beyond the 32-bit range pass unchanged, and changeId travels as a string.
            object[] results = this.Invoke("VstorageObjectVCenterQueryChangedDiskAreas", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        startOffset,
                        changeId});
            // The returnval element is cast to DiskChangeInfo.
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginVstorageObjectVCenterQueryChangedDiskAreas(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, long startOffset, string changeId, System.AsyncCallback callback, object asyncState) {
            // Same six arguments as the synchronous call, sent without blocking.
            return this.BeginInvoke("VstorageObjectVCenterQueryChangedDiskAreas", new object[] {
                        _this,
                        id,
                        datastore,
                        snapshotId,
                        startOffset,
                        changeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiskChangeInfo EndVstorageObjectVCenterQueryChangedDiskAreas(System.IAsyncResult asyncResult) {
            // Blocks until the matching Begin call ends and rethrows its fault before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public void VstorageObjectVCenterQueryChangedDiskAreasAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, ID snapshotId, long startOffset, string changeId) {
            // Forwards every argument unchanged and adds a null userState, so the completion
            // event's UserState will be null.
            this.VstorageObjectVCenterQueryChangedDiskAreasAsync(_this, id, datastore, snapshotId, startOffset, changeId, null);
        }
    }
}
