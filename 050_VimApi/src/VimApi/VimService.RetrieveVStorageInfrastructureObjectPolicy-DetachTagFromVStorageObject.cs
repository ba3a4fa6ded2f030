#pragma warning disable 1591

namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public vslmInfrastructureObjectPolicy[] RetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Invoke serializes the array by position against this method's parameters, so _this
            // must come before datastore. It blocks until the reply arrives and throws on a SOAP
            // fault or transport error instead of returning.
            object[] results = this.Invoke("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore});
            // results[0] holds the deserialized returnval. If it is null, the cast yields a null
            // array instead of throwing, so callers should allow for null.
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller. The returned IAsyncResult must
        /// later go to EndRetrieveVStorageInfrastructureObjectPolicy to obtain the policies.
        /// callback runs once the reply is in, and asyncState comes back unchanged as
        /// IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke waits if the call has not finished yet, then rethrows any fault or transport
        /// error captured during the call. On the Begin path, errors therefore surface here rather
        /// than inside the callback.
        /// </summary>
        public vslmInfrastructureObjectPolicy[] EndRetrieveVStorageInfrastructureObjectPolicy(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((vslmInfrastructureObjectPolicy[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the completed event's UserState is null and handlers
        /// cannot tell overlapping calls of this operation apart.
        /// </summary>
        public void RetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.RetrieveVStorageInfrastructureObjectPolicyAsync(_this, datastore, null);
        }
        
        /// <summary>
        /// The callback field is created on the first event-based call and reused afterwards, so
        /// every later call shares one delegate bound to
        /// OnRetrieveVStorageInfrastructureObjectPolicyOperationCompleted.
        /// </summary>
        public void RetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted == null)) {
                this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageInfrastructureObjectPolicyOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or an error arrives, the base class
            // posts the stored callback through the synchronization context that was current when
            // the call started, so a call made on a UI thread completes on that thread.
            this.InvokeAsync("RetrieveVStorageInfrastructureObjectPolicy", new object[] {
                        _this,
                        datastore}, this.RetrieveVStorageInfrastructureObjectPolicyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the base class's untyped completion to the public
        /// RetrieveVStorageInfrastructureObjectPolicyCompleted event. With no subscriber, both the
        /// result and any Error are dropped without notice.
        /// </summary>
        private void OnRetrieveVStorageInfrastructureObjectPolicyOperationCompleted(object arg) {
            if ((this.RetrieveVStorageInfrastructureObjectPolicyCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, which is why the
                // cast from object holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors arrive in Error instead of being thrown, so a handler should check Error
                // and Cancelled before using the result carried in Results.
                this.RetrieveVStorageInfrastructureObjectPolicyCompleted(this, new RetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same binding as the policy lookup above. The value returned is the
        /// ManagedObjectReference the server places in returnval, and the synchronous call returns
        /// as soon as that reply is received.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // The array is typed object[], so a wrong order of _this, id and datastore still
            // compiles. It only fails or misbehaves when the base class serializes it by position
            // against this signature.
            object[] results = this.Invoke("DeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore});
            // A null returnval comes back as a null reference, since a cast of null to a class
            // type does not throw.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same three arguments in the same order as the synchronous call. Pair the returned
        /// IAsyncResult with EndDeleteVStorageObject_Task.
        /// </summary>
        public System.IAsyncResult BeginDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from the completed call, and rethrows here any error raised while
        /// it ran.
        /// </summary>
        public ManagedObjectReference EndDeleteVStorageObject_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, leaving UserState null in the completed event.
        /// </summary>
        public void DeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.DeleteVStorageObject_TaskAsync(_this, id, datastore, null);
        }
        
        /// <summary>
        /// DeleteVStorageObject_TaskOperationCompleted is filled only when empty, so repeated calls
        /// reuse one callback bound to OnDeleteVStorageObject_TaskOperationCompleted.
        /// </summary>
        public void DeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.DeleteVStorageObject_TaskOperationCompleted == null)) {
                this.DeleteVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVStorageObject_TaskOperationCompleted);
            }
            // The operation name must stay identical to the synchronous method's name, or the base
            // class cannot find the attribute metadata used to build the request.
            this.InvokeAsync("DeleteVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore}, this.DeleteVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteVStorageObject_TaskCompleted only when someone subscribes; otherwise the
        /// outcome, including an error, is discarded.
        /// </summary>
        private void OnDeleteVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.DeleteVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed event
                // arguments unchanged.
                this.DeleteVStorageObject_TaskCompleted(this, new DeleteVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// diskInfoFlags carries an XmlElement attribute, so each string is written as its own
        /// diskInfoFlags element directly inside the wrapper, with no enclosing array element. A
        /// null or empty array writes none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObject RetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("diskInfoFlags")] string[] diskInfoFlags) {
            // diskInfoFlags goes fourth, matching its place in the signature. The base class pairs
            // array slots with parameters by index.
            object[] results = this.Invoke("RetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags});
            // A null returnval becomes a null VStorageObject, so callers should check for null
            // before reading members.
            return ((VStorageObject)(results[0]));
        }
        
        /// <summary>
        /// This overload has no XmlElement attribute on diskInfoFlags. It still passes the name
        /// RetrieveVStorageObject, so the synchronous method's attribute governs serialization and
        /// the element name stays diskInfoFlags.
        /// </summary>
        public System.IAsyncResult BeginRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginRetrieveVStorageObject finishes, then casts the
        /// first result. Faults surface here as exceptions.
        /// </summary>
        public VStorageObject EndRetrieveVStorageObject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObject)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags) {
            this.RetrieveVStorageObjectAsync(_this, id, datastore, diskInfoFlags, null);
        }
        
        /// <summary>
        /// As in the other operations here, the shared callback is created lazily on the first
        /// event-based call and kept for later ones.
        /// </summary>
        public void RetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, object userState) {
            if ((this.RetrieveVStorageObjectOperationCompleted == null)) {
                this.RetrieveVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectOperationCompleted);
            }
            // Returns immediately. The reply is delivered through
            // RetrieveVStorageObjectOperationCompleted on the captured synchronization context.
            this.InvokeAsync("RetrieveVStorageObject", new object[] {
                        _this,
                        id,
                        datastore,
                        diskInfoFlags}, this.RetrieveVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion in RetrieveVStorageObjectCompletedEventArgs, but only when
        /// RetrieveVStorageObjectCompleted has a subscriber.
        /// </summary>
        private void OnRetrieveVStorageObjectOperationCompleted(object arg) {
            if ((this.RetrieveVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled and Error are passed through unchanged, so a handler can tell an error
                // or a cancellation from a successful reply.
                this.RetrieveVStorageObjectCompleted(this, new RetrieveVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same id and datastore pair as RetrieveVStorageObject but sends no flags. The
        /// answer is read from returnval as a VStorageObjectStateInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectStateInfo RetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            // Order _this, id, datastore, matching the parameter list that Invoke reads by index.
            object[] results = this.Invoke("RetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore});
            // The cast passes a null returnval through as null.
            return ((VStorageObjectStateInfo)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of RetrieveVStorageObjectState. End it with
        /// EndRetrieveVStorageObjectState using the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call and otherwise returns the state object found in
        /// results[0].
        /// </summary>
        public VStorageObjectStateInfo EndRetrieveVStorageObjectState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectStateInfo)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
            this.RetrieveVStorageObjectStateAsync(_this, id, datastore, null);
        }
        
        /// <summary>
        /// Reuses RetrieveVStorageObjectStateOperationCompleted once it has been created, so all
        /// event-based calls of this operation share one delegate.
        /// </summary>
        public void RetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
            if ((this.RetrieveVStorageObjectStateOperationCompleted == null)) {
                this.RetrieveVStorageObjectStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectStateOperationCompleted);
            }
            // The completion is delivered later through the stored callback. This call itself
            // never throws for a server fault.
            this.InvokeAsync("RetrieveVStorageObjectState", new object[] {
                        _this,
                        id,
                        datastore}, this.RetrieveVStorageObjectStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the outcome silently when no handler is attached to
        /// RetrieveVStorageObjectStateCompleted.
        /// </summary>
        private void OnRetrieveVStorageObjectStateOperationCompleted(object arg) {
            if ((this.RetrieveVStorageObjectStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed arguments from InvokeCompletedEventArgs, keeping Results as the
                // raw array for the typed wrapper to read.
                this.RetrieveVStorageObjectStateCompleted(this, new RetrieveVStorageObjectStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This call works on a batch: each RetrieveVStorageObjSpec in ids is written as its own
        /// ids element under the wrapper, and the reply's returnval elements are read as an array
        /// of VStorageObjectAssociations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VStorageObjectAssociations[] RetrieveVStorageObjectAssociations(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("ids")] RetrieveVStorageObjSpec[] ids) {
            // Only _this and ids are sent. Any datastore detail travels inside each spec rather
            // than as a separate argument.
            object[] results = this.Invoke("RetrieveVStorageObjectAssociations", new object[] {
                        _this,
                        ids});
            // A null result casts to a null array, so callers should check before iterating.
            return ((VStorageObjectAssociations[])(results[0]));
        }
        
        /// <summary>
        /// Begin form of the batch lookup. The ids array is handed to the base class, and its
        /// contents are serialized when the request is sent.
        /// </summary>
        public System.IAsyncResult BeginRetrieveVStorageObjectAssociations(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveVStorageObjectAssociations", new object[] {
                        _this,
                        ids}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the associations array from the finished call, or throws the error that ended
        /// it.
        /// </summary>
        public VStorageObjectAssociations[] EndRetrieveVStorageObjectAssociations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VStorageObjectAssociations[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RetrieveVStorageObjectAssociationsAsync(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids) {
            this.RetrieveVStorageObjectAssociationsAsync(_this, ids, null);
        }
        
        /// <summary>
        /// Stores the callback on first use, then reuses it for every later call of this operation.
        /// </summary>
        public void RetrieveVStorageObjectAssociationsAsync(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids, object userState) {
            if ((this.RetrieveVStorageObjectAssociationsOperationCompleted == null)) {
                this.RetrieveVStorageObjectAssociationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectAssociationsOperationCompleted);
            }
            // Same operation name and argument order as the synchronous method. Changing either
            // breaks the lookup or the serialization.
            this.InvokeAsync("RetrieveVStorageObjectAssociations", new object[] {
                        _this,
                        ids}, this.RetrieveVStorageObjectAssociationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveVStorageObjectAssociationsCompleted only if it has subscribers.
        /// </summary>
        private void OnRetrieveVStorageObjectAssociationsOperationCompleted(object arg) {
            if ((this.RetrieveVStorageObjectAssociationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event arguments carry the raw Results array together with the error,
                // cancellation and user state.
                this.RetrieveVStorageObjectAssociationsCompleted(this, new RetrieveVStorageObjectAssociationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the datastore reference and reads the reply's returnval elements as an array
        /// of ID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ID[] ListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore) {
            // Two arguments, _this then datastore, in signature order.
            object[] results = this.Invoke("ListVStorageObject", new object[] {
                        _this,
                        datastore});
            // A reply with a null result gives a null array after the cast.
            return ((ID[])(results[0]));
        }
        
        /// <summary>
        /// Starts the listing without blocking. EndListVStorageObject returns the IDs.
        /// </summary>
        public System.IAsyncResult BeginListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListVStorageObject", new object[] {
                        _this,
                        datastore}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed, rethrows errors, and casts the first result to ID[].
        /// </summary>
        public ID[] EndListVStorageObject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ID[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
            this.ListVStorageObjectAsync(_this, datastore, null);
        }
        
        /// <summary>
        /// Lazily creates ListVStorageObjectOperationCompleted the first time an event-based
        /// listing is made.
        /// </summary>
        public void ListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
            if ((this.ListVStorageObjectOperationCompleted == null)) {
                this.ListVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListVStorageObjectOperationCompleted);
            }
            // Returns at once. Results are delivered later through the stored callback.
            this.InvokeAsync("ListVStorageObject", new object[] {
                        _this,
                        datastore}, this.ListVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber on ListVStorageObjectCompleted means the listing result is dropped.
        /// </summary>
        private void OnListVStorageObjectOperationCompleted(object arg) {
            if ((this.ListVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The IDs stay inside the Results array that is passed to
                // ListVStorageObjectCompletedEventArgs.
                this.ListVStorageObjectCompleted(this, new ListVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a VslmCloneSpec as the fourth argument and returns the ManagedObjectReference found
        /// in returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
            // spec must stay last, matching the signature, because Invoke binds array slots to
            // parameters by index.
            object[] results = this.Invoke("CloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec});
            // A null returnval yields a null reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form taking the same four arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from the finished clone call, or rethrows its error.
        /// </summary>
        public ManagedObjectReference EndCloneVStorageObject_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
            this.CloneVStorageObject_TaskAsync(_this, id, datastore, spec, null);
        }
        
        /// <summary>
        /// Shares one lazily created callback among all event-based clone calls.
        /// </summary>
        public void CloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, object userState) {
            if ((this.CloneVStorageObject_TaskOperationCompleted == null)) {
                this.CloneVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVStorageObject_TaskOperationCompleted);
            }
            // The request is sent asynchronously, and the outcome arrives through
            // CloneVStorageObject_TaskOperationCompleted.
            this.InvokeAsync("CloneVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, this.CloneVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CloneVStorageObject_TaskCompleted only when it has handlers.
        /// </summary>
        private void OnCloneVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.CloneVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged alongside the raw Results.
                this.CloneVStorageObject_TaskCompleted(this, new CloneVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors CloneVStorageObject_Task but takes a VslmRelocateSpec. The reference returned is
        /// read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
            // Argument order _this, id, datastore, spec must match this signature.
            object[] results = this.Invoke("RelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec});
            // A null returnval becomes a null reference after the cast.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking relocate. Finish it with EndRelocateVStorageObject_Task.
        /// </summary>
        public System.IAsyncResult BeginRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error from the call and otherwise returns the reference in results[0].
        /// </summary>
        public ManagedObjectReference EndRelocateVStorageObject_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
            this.RelocateVStorageObject_TaskAsync(_this, id, datastore, spec, null);
        }
        
        /// <summary>
        /// The completion callback is created once and reused for later relocate calls.
        /// </summary>
        public void RelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, object userState) {
            if ((this.RelocateVStorageObject_TaskOperationCompleted == null)) {
                this.RelocateVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVStorageObject_TaskOperationCompleted);
            }
            // Returns at once. The reply is marshalled back through
            // RelocateVStorageObject_TaskOperationCompleted.
            this.InvokeAsync("RelocateVStorageObject_Task", new object[] {
                        _this,
                        id,
                        datastore,
                        spec}, this.RelocateVStorageObject_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Skips raising the event, and so drops the outcome, when
        /// RelocateVStorageObject_TaskCompleted has no subscriber.
        /// </summary>
        private void OnRelocateVStorageObject_TaskOperationCompleted(object arg) {
            if ((this.RelocateVStorageObject_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments wrap the raw Results array for handlers.
                this.RelocateVStorageObject_TaskCompleted(this, new RelocateVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// There is no return-value attribute because this operation yields nothing. Each string in
        /// controlFlags becomes its own controlFlags element, and a null or empty array writes
        /// none.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            // The array Invoke returns is ignored, but a fault still throws, so a normal return
            // means the server accepted the request.
            this.Invoke("SetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <summary>
        /// Begin form of the flag update. It must still be completed with
        /// EndSetVStorageObjectControlFlags.
        /// </summary>
        public System.IAsyncResult BeginSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Nothing is returned, yet this call is still needed: it waits for the call and rethrows
        /// any error from it.
        /// </summary>
        public void EndSetVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void SetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            this.SetVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <summary>
        /// Creates SetVStorageObjectControlFlagsOperationCompleted on first use and reuses it
        /// afterwards.
        /// </summary>
        public void SetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            if ((this.SetVStorageObjectControlFlagsOperationCompleted == null)) {
                this.SetVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVStorageObjectControlFlagsOperationCompleted);
            }
            // The flags array is the fourth argument, in the same position as in the synchronous
            // method.
            this.InvokeAsync("SetVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.SetVStorageObjectControlFlagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetVStorageObjectControlFlagsCompleted when it has subscribers; otherwise errors
        /// go unseen.
        /// </summary>
        private void OnSetVStorageObjectControlFlagsOperationCompleted(object arg) {
            if ((this.SetVStorageObjectControlFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A plain AsyncCompletedEventArgs without Results is enough here because there is
                // no return value. Success means Error is null and Cancelled is false.
                this.SetVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The counterpart of SetVStorageObjectControlFlags, with the same arguments, binding and
        /// element name for controlFlags. It returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
            // The reply is ignored, and a fault surfaces as an exception.
            this.Invoke("ClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags});
        }
        
        /// <summary>
        /// Begin form. Pair it with EndClearVStorageObjectControlFlags to observe errors.
        /// </summary>
        public System.IAsyncResult BeginClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, callback, asyncState);
        }
        
        /// <summary>
        /// Only waits and rethrows errors, since no value comes back.
        /// </summary>
        public void EndClearVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
            this.ClearVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
        }
        
        /// <summary>
        /// Lazily creates the shared completion callback for this operation.
        /// </summary>
        public void ClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
            if ((this.ClearVStorageObjectControlFlagsOperationCompleted == null)) {
                this.ClearVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearVStorageObjectControlFlagsOperationCompleted);
            }
            // Sends the request without blocking, in the order _this, id, datastore, controlFlags.
            this.InvokeAsync("ClearVStorageObjectControlFlags", new object[] {
                        _this,
                        id,
                        datastore,
                        controlFlags}, this.ClearVStorageObjectControlFlagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The completion is dropped when ClearVStorageObjectControlFlagsCompleted has no handler.
        /// </summary>
        private void OnClearVStorageObjectControlFlagsOperationCompleted(object arg) {
            if ((this.ClearVStorageObjectControlFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only error, cancellation and user state, because the operation returns
                // no data.
                this.ClearVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the other id-based operations here, no datastore is sent. The object is named by
        /// id alone, and the tag is given as a category and tag string pair. Nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AttachTagToVStorageObject(ManagedObjectReference _this, ID id, string category, string tag) {
            // Four arguments in signature order. A fault throws, and a normal return means the
            // request succeeded.
            this.Invoke("AttachTagToVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag});
        }
        
        /// <summary>
        /// Begin form of tag attachment. Finish it with EndAttachTagToVStorageObject.
        /// </summary>
        public System.IAsyncResult BeginAttachTagToVStorageObject(ManagedObjectReference _this, ID id, string category, string tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AttachTagToVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call and rethrows any error it produced.
        /// </summary>
        public void EndAttachTagToVStorageObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AttachTagToVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag) {
            this.AttachTagToVStorageObjectAsync(_this, id, category, tag, null);
        }
        
        /// <summary>
        /// Creates AttachTagToVStorageObjectOperationCompleted once and reuses it for later attach
        /// calls.
        /// </summary>
        public void AttachTagToVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag, object userState) {
            if ((this.AttachTagToVStorageObjectOperationCompleted == null)) {
                this.AttachTagToVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachTagToVStorageObjectOperationCompleted);
            }
            // Returns at once. The outcome arrives through the stored callback on the captured
            // context.
            this.InvokeAsync("AttachTagToVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag}, this.AttachTagToVStorageObjectOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AttachTagToVStorageObjectCompleted only if subscribed; otherwise the outcome is
        /// discarded.
        /// </summary>
        private void OnAttachTagToVStorageObjectOperationCompleted(object arg) {
            if ((this.AttachTagToVStorageObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs suffices because there is no result to carry.
                this.AttachTagToVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reverses AttachTagToVStorageObject with the same id, category and tag arguments and the
        /// same binding. It returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DetachTagFromVStorageObject(ManagedObjectReference _this, ID id, string category, string tag) {
            // A fault surfaces here as an exception, and the reply body is ignored.
            this.Invoke("DetachTagFromVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag});
        }
        
        /// <summary>
        /// Begin form of tag detachment. It must be completed with EndDetachTagFromVStorageObject.
        /// </summary>
        public System.IAsyncResult BeginDetachTagFromVStorageObject(ManagedObjectReference _this, ID id, string category, string tag, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachTagFromVStorageObject", new object[] {
                        _this,
                        id,
                        category,
                        tag}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion and rethrows any error, since no value comes back.
        /// </summary>
        public void EndDetachTagFromVStorageObject(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards to the overload that takes a userState, passing null, so the completed event's
        /// UserState is null.
        /// </summary>
        public void DetachTagFromVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag) {
            this.DetachTagFromVStorageObjectAsync(_this, id, category, tag, null);
        }
    }
}

#pragma warning restore 1591
