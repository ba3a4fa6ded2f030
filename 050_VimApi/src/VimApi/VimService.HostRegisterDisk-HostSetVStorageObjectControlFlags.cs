/*
 * Client stubs that send vim25 SOAP operations acting on disk storage objects through a host:
 * registering, extending, inflating, renaming, deleting, retrieving, listing, cloning, relocating
 * and setting control flags. Each operation is offered in up to three styles on the shared
 * base-class pipeline: a blocking call through Invoke, a Begin/End pair through BeginInvoke and
 * EndInvoke, and an event-based ...Async call through InvokeAsync. The event-based style reports
 * back through a private On...Completed handler, which raises the public ...Completed event. Every
 * style packs the arguments into an object array in parameter order and names the operation by
 * string, and results come back as object arrays whose first element is cast to the declared
 * return type.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public VStorageObject EndHostRegisterDisk(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the call started by BeginInvoke for HostRegisterDisk
            // finishes, and rethrows any SOAP fault or transport error here rather than at the
            // Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // The wrapped response yields a single value at index 0; if that value is null, the
            // cast lets it through as null instead of throwing.
            return ((VStorageObject)(results[0]));
        }
        
        /// <remarks/>
        public void HostRegisterDiskAsync(ManagedObjectReference _this, string path, string name, bool modifyControlFlags, bool modifyControlFlagsSpecified) {
            // Forwards with a null userState, so the completion event reports a null UserState and
            // callers cannot tell concurrent HostRegisterDisk calls apart by token.
            this.HostRegisterDiskAsync(_this, path, name, modifyControlFlags, modifyControlFlagsSpecified, null);
        }
        
        /// <remarks/>
        public void HostRegisterDiskAsync(ManagedObjectReference _this, string path, string name, bool modifyControlFlags, bool modifyControlFlagsSpecified, object userState) {
            // The completion delegate is built on first use and stored in the field, so later
            // HostRegisterDiskAsync calls reuse the same SendOrPostCallback instead of allocating
            // a new one.
            if ((this.HostRegisterDiskOperationCompleted == null)) {
                this.HostRegisterDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRegisterDiskOperationCompleted);
            }
            // modifyControlFlagsSpecified is sent with modifyControlFlags because, under the
            // XmlSerializer Specified convention, a false value leaves the optional flag out of
            // the request. InvokeAsync returns at once and later posts the outcome through the
            // stored callback.
            this.InvokeAsync("HostRegisterDisk", new object[] {
                        _this,
                        path,
                        name,
                        modifyControlFlags,
                        modifyControlFlagsSpecified}, this.HostRegisterDiskOperationCompleted, userState);
        }
        
        /// <summary>
        /// The cast below assumes arg is the InvokeCompletedEventArgs that the base class hands to
        /// the stored SendOrPostCallback.
        /// </summary>
        private void OnHostRegisterDiskOperationCompleted(object arg) {
            // If nothing has subscribed, the outcome, including any Error, is dropped without
            // being surfaced anywhere.
            if ((this.HostRegisterDiskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The proxy is the sender, and the results array, error, cancellation flag and
                // caller token are handed on unchanged in the operation-specific event args.
                this.HostRegisterDiskCompleted(this, new HostRegisterDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            // Invoke serializes these four values, in this order, as children of the
            // HostExtendDisk_Task wrapper element, then blocks for the reply. The array order must
            // match the parameter order, or the values land in the wrong elements.
            object[] results = this.Invoke("HostExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB});
            // The return attribute maps the reply element returnval to this single
            // ManagedObjectReference, which is read from index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The callback, if given, runs when it
            // completes, and the IAsyncResult must later be passed to EndHostExtendDisk_Task to
            // get the result or fault.
            return this.BeginInvoke("HostExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostExtendDisk_Task(System.IAsyncResult asyncResult) {
            // Completes a BeginHostExtendDisk_Task call. A server fault surfaces here as an
            // exception, because BeginInvoke only starts the exchange.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
            // Same as the overload below, with a null userState.
            this.HostExtendDisk_TaskAsync(_this, id, datastore, newCapacityInMB, null);
        }
        
        /// <remarks/>
        public void HostExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, object userState) {
            // Lazy one-time creation of the callback, so repeated calls for this operation share
            // one delegate.
            if ((this.HostExtendDisk_TaskOperationCompleted == null)) {
                this.HostExtendDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostExtendDisk_TaskOperationCompleted);
            }
            // No IAsyncResult is returned. The outcome arrives only through
            // HostExtendDisk_TaskCompleted, and userState is the token the base class's
            // CancelAsync takes to abort this particular call.
            this.InvokeAsync("HostExtendDisk_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        newCapacityInMB}, this.HostExtendDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base-class completion callback to the public HostExtendDisk_TaskCompleted
        /// event.
        /// </summary>
        private void OnHostExtendDisk_TaskOperationCompleted(object arg) {
            // The null check means an unsubscribed call still runs to completion, but its result
            // and any error are discarded.
            if ((this.HostExtendDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results array in the operation's own event-args type, alongside
                // Error, Cancelled and UserState.
                this.HostExtendDisk_TaskCompleted(this, new HostExtendDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Sends three arguments; unlike HostExtendDisk_Task there is no capacity value, only
            // the object ID and its datastore.
            object[] results = this.Invoke("HostInflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore});
            // The reply's returnval is cast to ManagedObjectReference; a type mismatch here would
            // throw InvalidCastException.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // The name string picks the method whose SOAP attributes shape the message, so it must
            // match the blocking method's name exactly.
            return this.BeginInvoke("HostInflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostInflateDisk_Task(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginHostInflateDisk_Task; it blocks if the call
            // is still running and rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostInflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Delegates with a null userState.
            this.HostInflateDisk_TaskAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostInflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            // The callback field stays null until the first event-based call, then is reused.
            if ((this.HostInflateDisk_TaskOperationCompleted == null)) {
                this.HostInflateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostInflateDisk_TaskOperationCompleted);
            }
            // Same argument order as the blocking form; completion is routed to
            // OnHostInflateDisk_TaskOperationCompleted.
            this.InvokeAsync("HostInflateDisk_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.HostInflateDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the generic completion into a HostInflateDisk_TaskCompleted event.
        /// </summary>
        private void OnHostInflateDisk_TaskOperationCompleted(object arg) {
            if ((this.HostInflateDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed through whole; the event args decide how to read index 0.
                this.HostInflateDisk_TaskCompleted(this, new HostInflateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            // Returns nothing, so the object array Invoke produces is ignored. A server fault
            // still surfaces as an exception from Invoke.
            this.Invoke("HostRenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, System.AsyncCallback callback, object asyncState) {
            // Begins the rename without waiting; the fourth element, name, is the value sent for
            // the rename.
            return this.BeginInvoke("HostRenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostRenameVStorageObject(System.IAsyncResult asyncResult) {
            // Even with no result, EndInvoke should still be called, because it is where errors
            // from the rename are rethrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostRenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
            // Overload with no caller token; passes null as userState.
            this.HostRenameVStorageObjectAsync(_this, id, datastore, name, null);
        }
        
        /// <remarks/>
        public void HostRenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, object userState) {
            // Create the completion callback once and keep it for later rename calls.
            if ((this.HostRenameVStorageObjectOperationCompleted == null)) {
                this.HostRenameVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRenameVStorageObjectOperationCompleted);
            }
            // Completion is reported through OnHostRenameVStorageObjectOperationCompleted once the
            // reply arrives or the call fails.
            this.InvokeAsync("HostRenameVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        name}, this.HostRenameVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HostRenameVStorageObjectCompleted if anyone listens; otherwise the result is
        /// dropped.
        /// </summary>
        private void OnHostRenameVStorageObjectOperationCompleted(object arg) {
            if ((this.HostRenameVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value, the plain AsyncCompletedEventArgs carries only error,
                // cancellation and user state, and invokeArgs.Results is not forwarded.
                this.HostRenameVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public vslmInfrastructureObjectPolicy[] HostRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Takes only the target object and a datastore, with no ID, so the request covers the
            // datastore as a whole.
            object[] results = this.Invoke("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore});
            // The reply is cast to an array of vslmInfrastructureObjectPolicy; a null reply stays
            // null, so callers should check before iterating.
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Two-argument request started in the background; pair it with
            // EndHostRetrieveVStorageInfrastructureObjectPolicy.
            return this.BeginInvoke("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public vslmInfrastructureObjectPolicy[] EndHostRetrieveVStorageInfrastructureObjectPolicy(System.IAsyncResult asyncResult) {
            // Blocks until the matching Begin call completes, then rethrows its fault if there was
            // one.
            object[] results = this.EndInvoke(asyncResult);
            // The same array cast as the blocking form, applied to the deferred results.
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Calls the userState overload with null.
            this.HostRetrieveVStorageInfrastructureObjectPolicyAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Builds the completion delegate lazily on the first event-based call for this
            // operation.
            if ((this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted == null)) {
                this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted);
            }
            // The outcome is delivered later through
            // HostRetrieveVStorageInfrastructureObjectPolicyCompleted.
            this.InvokeAsync("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked by the base class when the policy request finishes.
        /// </summary>
        private void OnHostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted(object arg) {
            if ((this.HostRetrieveVStorageInfrastructureObjectPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results array so the policy array can be read from the event args.
                this.HostRetrieveVStorageInfrastructureObjectPolicyCompleted(this, new HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Like HostInflateDisk_Task, sends the target, the object ID and the datastore, and
            // returns one ManagedObjectReference.
            object[] results = this.Invoke("HostDeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore});
            // Index 0 holds the reply's returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Begins the delete in the background; the callback and asyncState are passed straight
            // to BeginInvoke.
            return this.BeginInvoke("HostDeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostDeleteVStorageObject_Task(System.IAsyncResult asyncResult) {
            // Completes the asynchronous delete and yields the reference the server returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostDeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // A null-userState shortcut to the overload below.
            this.HostDeleteVStorageObject_TaskAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostDeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            // One callback instance per proxy for this operation, created on first need.
            if ((this.HostDeleteVStorageObject_TaskOperationCompleted == null)) {
                this.HostDeleteVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostDeleteVStorageObject_TaskOperationCompleted);
            }
            // Sends the same three values as the blocking form, reporting back through the stored
            // callback.
            this.InvokeAsync("HostDeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.HostDeleteVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HostDeleteVStorageObject_TaskCompleted with the outcome, or drops it if there is
        /// no handler.
        /// </summary>
        private void OnHostDeleteVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.HostDeleteVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostDeleteVStorageObject_TaskCompleted(this, new HostDeleteVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObject HostRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("diskInfoFlags")] string[] diskInfoFlags) {
            // Because of the XmlElement attribute on the parameter, each diskInfoFlags string
            // becomes its own repeated diskInfoFlags element with no wrapping array element.
            object[] results = this.Invoke("HostRetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags});
            // Returns the storage object described by the reply, or null if returnval was null.
            return ((VStorageObject)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, System.AsyncCallback callback, object asyncState) {
            // This parameter lacks the XmlElement attribute, but the request is still shaped by
            // the blocking method's attributes, because the operation is looked up by the name
            // string.
            return this.BeginInvoke("HostRetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObject EndHostRetrieveVStorageObject(System.IAsyncResult asyncResult) {
            // Yields the VStorageObject from a finished BeginHostRetrieveVStorageObject call,
            // rethrowing any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObject)(results[0]));
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags) {
            // Passes null as userState.
            this.HostRetrieveVStorageObjectAsync(_this, id, datastore, diskInfoFlags, null);
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, object userState) {
            // Lazily creates and caches the completion callback for this operation.
            if ((this.HostRetrieveVStorageObjectOperationCompleted == null)) {
                this.HostRetrieveVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectOperationCompleted);
            }
            // The flag array is passed as a single element of the argument array, not spread out;
            // serialization expands it into repeated elements.
            this.InvokeAsync("HostRetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags}, this.HostRetrieveVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts base-class completion into the HostRetrieveVStorageObjectCompleted event.
        /// </summary>
        private void OnHostRetrieveVStorageObjectOperationCompleted(object arg) {
            if ((this.HostRetrieveVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The VStorageObject sits in the forwarded Results array at index 0.
                this.HostRetrieveVStorageObjectCompleted(this, new HostRetrieveVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectStateInfo HostRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Retrieves state information rather than the object itself, using the same
            // three-argument shape as the delete and inflate calls.
            object[] results = this.Invoke("HostRetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore});
            // Cast to VStorageObjectStateInfo; a null reply passes through.
            return ((VStorageObjectStateInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Starts the state query in the background.
            return this.BeginInvoke("HostRetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public VStorageObjectStateInfo EndHostRetrieveVStorageObjectState(System.IAsyncResult asyncResult) {
            // Finishes the state query, blocking if needed, and rethrows failures.
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectStateInfo)(results[0]));
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Null-userState overload.
            this.HostRetrieveVStorageObjectStateAsync(_this, id, datastore, null);
        }
        
        /// <remarks/>
        public void HostRetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            // Create the callback once, then reuse it.
            if ((this.HostRetrieveVStorageObjectStateOperationCompleted == null)) {
                this.HostRetrieveVStorageObjectStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectStateOperationCompleted);
            }
            // Completion flows to OnHostRetrieveVStorageObjectStateOperationCompleted.
            this.InvokeAsync("HostRetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore}, this.HostRetrieveVStorageObjectStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HostRetrieveVStorageObjectStateCompleted when there is a subscriber.
        /// </summary>
        private void OnHostRetrieveVStorageObjectStateOperationCompleted(object arg) {
            if ((this.HostRetrieveVStorageObjectStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw results to the state-specific event args.
                this.HostRetrieveVStorageObjectStateCompleted(this, new HostRetrieveVStorageObjectStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ID[] HostListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Lists by datastore only, so the request carries just the target and the datastore.
            object[] results = this.Invoke("HostListVStorageObject", new object[] {
                        _this,
                        datastore});
            // The reply is an array of ID; a null reply is returned as null rather than as an
            // empty array.
            return ((ID[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            // Begins the listing; collect the IDs with EndHostListVStorageObject.
            return this.BeginInvoke("HostListVStorageObject", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <remarks/>
        public ID[] EndHostListVStorageObject(System.IAsyncResult asyncResult) {
            // Blocks for the listing result and rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ID[])(results[0]));
        }
        
        /// <remarks/>
        public void HostListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Uses a null userState.
            this.HostListVStorageObjectAsync(_this, datastore, null);
        }
        
        /// <remarks/>
        public void HostListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            // Lazy callback initialization shared by all later listing calls on this proxy.
            if ((this.HostListVStorageObjectOperationCompleted == null)) {
                this.HostListVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostListVStorageObjectOperationCompleted);
            }
            // The result arrives through HostListVStorageObjectCompleted, not as a return value.
            this.InvokeAsync("HostListVStorageObject", new object[] {
                        _this,
                        datastore}, this.HostListVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the listing completion to its public event.
        /// </summary>
        private void OnHostListVStorageObjectOperationCompleted(object arg) {
            if ((this.HostListVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results so the ID array can be read by handlers.
                this.HostListVStorageObjectCompleted(this, new HostListVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
            // The fourth argument, spec, is a VslmCloneSpec serialized as a nested element after
            // datastore.
            object[] results = this.Invoke("HostCloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec});
            // The reply's returnval is a single ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of the clone with the same four-value order.
            return this.BeginInvoke("HostCloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostCloneVStorageObject_Task(System.IAsyncResult asyncResult) {
            // Completes the clone call, returning the reference or throwing the server's fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostCloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
            // Delegates with null userState.
            this.HostCloneVStorageObject_TaskAsync(_this, id, datastore, spec, null);
        }
        
        /// <remarks/>
        public void HostCloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, object userState) {
            // Creates the clone completion callback on first use.
            if ((this.HostCloneVStorageObject_TaskOperationCompleted == null)) {
                this.HostCloneVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostCloneVStorageObject_TaskOperationCompleted);
            }
            // Reports back through OnHostCloneVStorageObject_TaskOperationCompleted.
            this.InvokeAsync("HostCloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, this.HostCloneVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HostCloneVStorageObject_TaskCompleted, or ignores the outcome when unsubscribed.
        /// </summary>
        private void OnHostCloneVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.HostCloneVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostCloneVStorageObject_TaskCompleted(this, new HostCloneVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference HostRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
            // Same shape as the clone call, but the spec is a VslmRelocateSpec.
            object[] results = this.Invoke("HostRelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec});
            // Index 0 of the reply holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begins the relocate request without waiting.
            return this.BeginInvoke("HostRelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndHostRelocateVStorageObject_Task(System.IAsyncResult asyncResult) {
            // Finishes the relocate; faults are rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void HostRelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
            // Null-userState convenience overload.
            this.HostRelocateVStorageObject_TaskAsync(_this, id, datastore, spec, null);
        }
        
        /// <remarks/>
        public void HostRelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, object userState) {
            // The callback is cached after the first event-based relocate call.
            if ((this.HostRelocateVStorageObject_TaskOperationCompleted == null)) {
                this.HostRelocateVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRelocateVStorageObject_TaskOperationCompleted);
            }
            // The result is delivered later through HostRelocateVStorageObject_TaskCompleted.
            this.InvokeAsync("HostRelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, this.HostRelocateVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base-class completion into the public relocate event.
        /// </summary>
        private void OnHostRelocateVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.HostRelocateVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes all four completion values to the relocate-specific args.
                this.HostRelocateVStorageObject_TaskCompleted(this, new HostRelocateVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            // Each controlFlags string is serialized as a repeated controlFlags element. There is
            // no return value, so only an exception from Invoke signals failure.
            this.Invoke("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            // As with diskInfoFlags, the element naming comes from the blocking method that the
            // name string selects, not from this method's own parameter.
            return this.BeginInvoke("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndHostSetVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            // Called only to finish the exchange and rethrow any error, since no result is
            // returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void HostSetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            // Overload that passes null as userState.
            this.HostSetVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <remarks/>
        public void HostSetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            // The completion delegate points at
            // OnHostSetVStorageObjectControlFlagsOperationCompleted and is created only once.
            if ((this.HostSetVStorageObjectControlFlagsOperationCompleted == null)) {
                this.HostSetVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostSetVStorageObjectControlFlagsOperationCompleted);
            }
            // Starts the request and returns at once; the outcome is posted later through the
            // stored callback along with userState.
            this.InvokeAsync("HostSetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.HostSetVStorageObjectControlFlagsOperationCompleted, userState);
        }
    }
}
