/*
 * Exposes the guest-operation calls of a SOAP service as methods on the partial VimService proxy.
 * They list aliases, validate, acquire and release guest credentials, and make, delete, move or
 * create temporary files and directories inside the guest named by vm. Each operation has a
 * blocking call that passes an ordered argument array to SoapHttpClientProtocol.Invoke and casts
 * element 0 of the reply, a Begin/End pair over BeginInvoke/EndInvoke, and two event-based
 * overloads over InvokeAsync. Those overloads route completion through a per-operation
 * SendOrPostCallback field into a Completed event. Every variant names its operation by string, so
 * all of them take their SOAP binding from the attributed synchronous method with that name.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Threading;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestAliases[] ListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
            // Invoke finds the method named "ListGuestAliases" on this class and serializes the
            // array positionally against its parameters, so the entries must stay in signature
            // order: _this, vm, auth, username. The request body is wrapped in an element named
            // after the operation in the urn:vim25 namespace. A SOAP fault from the server is
            // thrown as an exception here instead of being returned in the result array.
            object[] results = this.Invoke("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username});
            // Element 0 holds whatever was read from the "returnval" element named by the return
            // attribute above. The cast assumes that content deserialized as a GuestAliases array;
            // a reply of another shape would fail here with an invalid cast.
            return ((GuestAliases[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking and returns the IAsyncResult that must later
            // be handed to EndListGuestAliases. The callback and asyncState are passed through
            // untouched. The SOAP binding still comes from the synchronous ListGuestAliases
            // method, because BeginInvoke looks it up by the same name.
            return this.BeginInvoke("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username}, callback, asyncState);
        }
        
        /// <remarks/>
        public GuestAliases[] EndListGuestAliases(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any error raised by it,
            // so faults surface at the End call rather than at Begin. Each IAsyncResult is meant
            // to be ended once, by the End method paired with the Begin that produced it.
            object[] results = this.EndInvoke(asyncResult);
            // Same unwrapping as the blocking call: element 0 is the deserialized return value,
            // cast to the array type.
            return ((GuestAliases[])(results[0]));
        }
        
        /// <remarks/>
        public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
            // Passing null as userState means the completion event carries no state to tell
            // overlapping calls apart. Use the overload below with a distinct userState when
            // several requests may be in flight at once.
            this.ListGuestAliasesAsync(_this, vm, auth, username, null);
        }
        
        /// <remarks/>
        public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, object userState) {
            // The completion delegate is created on the first asynchronous call and kept in a
            // field, so later calls on the same proxy reuse that one delegate rather than
            // allocating a new one each time.
            if ((this.ListGuestAliasesOperationCompleted == null)) {
                this.ListGuestAliasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGuestAliasesOperationCompleted);
            }
            // InvokeAsync returns at once. When the request finishes, the stored callback is
            // posted through the synchronization context captured at this call, so
            // OnListGuestAliasesOperationCompleted and the event it raises run there rather than
            // on the network thread.
            this.InvokeAsync("ListGuestAliases", new object[] {
                        _this,
                        vm,
                        auth,
                        username}, this.ListGuestAliasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the posted completion. If no handler is subscribed to
        /// ListGuestAliasesCompleted, the outcome, including any error, is dropped without being
        /// raised anywhere.
        /// </summary>
        private void OnListGuestAliasesOperationCompleted(object arg) {
            if ((this.ListGuestAliasesCompleted != null)) {
                // The posted argument is the InvokeCompletedEventArgs built by InvokeAsync. It
                // carries the raw result array, any exception, the cancelled flag and the
                // userState given at the call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is forwarded so that the typed event-args class can read
                // the return value from it. An Error is passed to the handler rather than thrown,
                // so handlers should check it before reading the result.
                this.ListGuestAliasesCompleted(this, new ListGuestAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestMappedAliases[] ListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // This operation takes no username, so the array has three entries, again in the same
            // order as the method's parameters, which Invoke matches by position.
            object[] results = this.Invoke("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth});
            // Element 0 is the "returnval" content, cast to the mapped-alias array type declared
            // by the return attribute.
            return ((GuestMappedAliases[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the same call. Its IAsyncResult belongs to
            // EndListGuestMappedAliases, and the wire format comes from the synchronous method
            // found by name.
            return this.BeginInvoke("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <remarks/>
        public GuestMappedAliases[] EndListGuestMappedAliases(System.IAsyncResult asyncResult) {
            // Blocks until the request completes and rethrows any failure from it here.
            object[] results = this.EndInvoke(asyncResult);
            // Unwraps element 0 the same way the blocking variant does.
            return ((GuestMappedAliases[])(results[0]));
        }
        
        /// <remarks/>
        public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Forwards a null userState, so completion events from overlapping calls cannot be
            // told apart by their state.
            this.ListGuestMappedAliasesAsync(_this, vm, auth, null);
        }
        
        /// <remarks/>
        public void ListGuestMappedAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            // Lazily creates the shared completion delegate on first use; later calls reuse the
            // stored instance.
            if ((this.ListGuestMappedAliasesOperationCompleted == null)) {
                this.ListGuestMappedAliasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGuestMappedAliasesOperationCompleted);
            }
            // Queues the request and returns immediately; completion is posted back through the
            // context captured at this point.
            this.InvokeAsync("ListGuestMappedAliases", new object[] {
                        _this,
                        vm,
                        auth}, this.ListGuestMappedAliasesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the outcome if nobody subscribed to ListGuestMappedAliasesCompleted; otherwise it
        /// repackages the completion for the typed event.
        /// </summary>
        private void OnListGuestMappedAliasesOperationCompleted(object arg) {
            if ((this.ListGuestMappedAliasesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results go to the typed args class, which exposes the return value. Error and
                // Cancelled are passed through unchanged for the handler to inspect.
                this.ListGuestMappedAliasesCompleted(this, new ListGuestMappedAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // The operation returns nothing, so the result array from Invoke is discarded. Success
            // shows only as the absence of an exception, and invalid credentials or other
            // server-side failures arrive as a thrown fault.
            this.Invoke("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            // Starts validation without blocking; the returned IAsyncResult must be passed to
            // EndValidateCredentialsInGuest to finish the call.
            return this.BeginInvoke("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndValidateCredentialsInGuest(System.IAsyncResult asyncResult) {
            // Called only to complete the request and rethrow any error it produced; there is no
            // value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Uses a null userState, which leaves completions of concurrent validations
            // indistinguishable in the event.
            this.ValidateCredentialsInGuestAsync(_this, vm, auth, null);
        }
        
        /// <remarks/>
        public void ValidateCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            // Builds the completion delegate once per proxy instance and reuses it afterwards.
            if ((this.ValidateCredentialsInGuestOperationCompleted == null)) {
                this.ValidateCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateCredentialsInGuestOperationCompleted);
            }
            // Returns immediately; the outcome arrives later through
            // ValidateCredentialsInGuestCompleted on the captured context.
            this.InvokeAsync("ValidateCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, this.ValidateCredentialsInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Ignores the completion when no handler is attached, so a failed validation started this
        /// way goes unnoticed without a subscriber.
        /// </summary>
        private void OnValidateCredentialsInGuestOperationCompleted(object arg) {
            if ((this.ValidateCredentialsInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no return value, the plain AsyncCompletedEventArgs carries only the error,
                // cancelled flag and userState. Results is not forwarded.
                this.ValidateCredentialsInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public GuestAuthentication AcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sessionIDSpecified) {
            // Both sessionID and sessionIDSpecified go into the array. The XmlIgnore attribute
            // keeps the flag from being written as its own element, and the serializer uses it to
            // decide whether sessionID is sent. For example, sessionIDSpecified false with
            // sessionID 42 sends no sessionID element at all, while true sends 42.
            object[] results = this.Invoke("AcquireCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        requestedAuth,
                        sessionID,
                        sessionIDSpecified});
            // The reply is deserialized into a new GuestAuthentication object, separate from the
            // requestedAuth instance passed in. Callers that need the acquired credentials must
            // use this return value.
            return ((GuestAuthentication)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified, System.AsyncCallback callback, object asyncState) {
            // The Begin parameter has no XmlIgnore of its own. The flag is still handled the same
            // way because BeginInvoke serializes against the attributed synchronous method of the
            // same name.
            return this.BeginInvoke("AcquireCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        requestedAuth,
                        sessionID,
                        sessionIDSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public GuestAuthentication EndAcquireCredentialsInGuest(System.IAsyncResult asyncResult) {
            // Waits for completion, rethrowing any fault, and returns the raw result array.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the acquired authentication object, cast to GuestAuthentication.
            return ((GuestAuthentication)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified) {
            // Passes sessionIDSpecified through unchanged with a null userState; leaving it false
            // omits sessionID whatever its value.
            this.AcquireCredentialsInGuestAsync(_this, vm, requestedAuth, sessionID, sessionIDSpecified, null);
        }
        
        /// <remarks/>
        public void AcquireCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication requestedAuth, long sessionID, bool sessionIDSpecified, object userState) {
            // One completion delegate per proxy, created on the first event-based acquisition and
            // reused afterwards.
            if ((this.AcquireCredentialsInGuestOperationCompleted == null)) {
                this.AcquireCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCredentialsInGuestOperationCompleted);
            }
            // The argument order here must mirror the synchronous signature, including the flag
            // after sessionID, because InvokeAsync also matches entries by position.
            this.InvokeAsync("AcquireCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        requestedAuth,
                        sessionID,
                        sessionIDSpecified}, this.AcquireCredentialsInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber to AcquireCredentialsInGuestCompleted, the acquired credentials
        /// from an event-based call are lost.
        /// </summary>
        private void OnAcquireCredentialsInGuestOperationCompleted(object arg) {
            if ((this.AcquireCredentialsInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the typed args class can expose the GuestAuthentication
                // that came back; Error is also passed and should be checked first.
                this.AcquireCredentialsInGuestCompleted(this, new AcquireCredentialsInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            // Void operation: the result array is discarded, and a fault such as one for unknown
            // credentials surfaces as an exception.
            this.Invoke("ReleaseCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReleaseCredentialsInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
            // Non-blocking release, finished by EndReleaseCredentialsInGuest with the returned
            // IAsyncResult.
            return this.BeginInvoke("ReleaseCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReleaseCredentialsInGuest(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any error; nothing is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReleaseCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
            this.ReleaseCredentialsInGuestAsync(_this, vm, auth, null);
        }
        
        /// <remarks/>
        public void ReleaseCredentialsInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
            // Creates the completion delegate once and stores it for later release calls.
            if ((this.ReleaseCredentialsInGuestOperationCompleted == null)) {
                this.ReleaseCredentialsInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseCredentialsInGuestOperationCompleted);
            }
            // Returns immediately; the completion is reported through
            // ReleaseCredentialsInGuestCompleted on the captured context.
            this.InvokeAsync("ReleaseCredentialsInGuest", new object[] {
                        _this,
                        vm,
                        auth}, this.ReleaseCredentialsInGuestOperationCompleted, userState);
        }
        
        private void OnReleaseCredentialsInGuestOperationCompleted(object arg) {
            if ((this.ReleaseCredentialsInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancelled and userState are reported, since the operation produces
                // no result.
                this.ReleaseCredentialsInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MakeDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories) {
            // createParentDirectories is a plain bool with no Specified flag, so its value is
            // always written, false included. Its position after directoryPath must match the
            // signature.
            this.Invoke("MakeDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        createParentDirectories});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMakeDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories, System.AsyncCallback callback, object asyncState) {
            // Begin variant of the directory creation; the argument order repeats the synchronous
            // one exactly.
            return this.BeginInvoke("MakeDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        createParentDirectories}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMakeDirectoryInGuest(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the server, for example a fault about the path, at this
            // point.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MakeDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories) {
            this.MakeDirectoryInGuestAsync(_this, vm, auth, directoryPath, createParentDirectories, null);
        }
        
        /// <remarks/>
        public void MakeDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool createParentDirectories, object userState) {
            // Completion delegate created on first use and shared by later calls on this proxy.
            if ((this.MakeDirectoryInGuestOperationCompleted == null)) {
                this.MakeDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakeDirectoryInGuestOperationCompleted);
            }
            // Queues the request; the outcome arrives through MakeDirectoryInGuestCompleted.
            this.InvokeAsync("MakeDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        createParentDirectories}, this.MakeDirectoryInGuestOperationCompleted, userState);
        }
        
        /// <summary>
        /// No subscriber means the outcome is discarded, including errors.
        /// </summary>
        private void OnMakeDirectoryInGuestOperationCompleted(object arg) {
            if ((this.MakeDirectoryInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MakeDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath) {
            // Sends the four arguments in signature order. The method returns nothing, so only a
            // thrown exception reports that the file could not be deleted.
            this.Invoke("DeleteFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, System.AsyncCallback callback, object asyncState) {
            // Non-blocking delete; the IAsyncResult must be ended with EndDeleteFileInGuest.
            return this.BeginInvoke("DeleteFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteFileInGuest(System.IAsyncResult asyncResult) {
            // Surfaces any error from the delete; there is no result value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath) {
            this.DeleteFileInGuestAsync(_this, vm, auth, filePath, null);
        }
        
        /// <remarks/>
        public void DeleteFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string filePath, object userState) {
            // Creates the shared completion delegate the first time and then reuses it.
            if ((this.DeleteFileInGuestOperationCompleted == null)) {
                this.DeleteFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileInGuestOperationCompleted);
            }
            // Returns at once; DeleteFileInGuestCompleted is raised later on the captured context.
            this.InvokeAsync("DeleteFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        filePath}, this.DeleteFileInGuestOperationCompleted, userState);
        }
        
        private void OnDeleteFileInGuestOperationCompleted(object arg) {
            if ((this.DeleteFileInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports only error, cancelled and userState, as a void operation has no result
                // to forward.
                this.DeleteFileInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive) {
            // recursive is always sent, true or false, after directoryPath. Swapping entries in
            // this array would attach values to the wrong parameter names, since elements are
            // named from the method's parameters by position.
            this.Invoke("DeleteDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        recursive});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive, System.AsyncCallback callback, object asyncState) {
            // Begin variant; the positional order matches the synchronous signature.
            return this.BeginInvoke("DeleteDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        recursive}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteDirectoryInGuest(System.IAsyncResult asyncResult) {
            // Ends the call and rethrows any fault it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive) {
            this.DeleteDirectoryInGuestAsync(_this, vm, auth, directoryPath, recursive, null);
        }
        
        /// <remarks/>
        public void DeleteDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string directoryPath, bool recursive, object userState) {
            // Lazily creates the completion delegate for directory deletion and reuses it
            // afterwards.
            if ((this.DeleteDirectoryInGuestOperationCompleted == null)) {
                this.DeleteDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDirectoryInGuestOperationCompleted);
            }
            // Queues the request; completion goes to DeleteDirectoryInGuestCompleted.
            this.InvokeAsync("DeleteDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        directoryPath,
                        recursive}, this.DeleteDirectoryInGuestOperationCompleted, userState);
        }
        
        private void OnDeleteDirectoryInGuestOperationCompleted(object arg) {
            if ((this.DeleteDirectoryInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain completion args, with no results, for this void operation.
                this.DeleteDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath) {
            // The source comes before the destination. Swapping the two array entries would send
            // each path under the other's element name and reverse the direction of the move.
            this.Invoke("MoveDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcDirectoryPath,
                        dstDirectoryPath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath, System.AsyncCallback callback, object asyncState) {
            // Begin variant with the same source-then-destination order.
            return this.BeginInvoke("MoveDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcDirectoryPath,
                        dstDirectoryPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveDirectoryInGuest(System.IAsyncResult asyncResult) {
            // Rethrows any server error for the move.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath) {
            this.MoveDirectoryInGuestAsync(_this, vm, auth, srcDirectoryPath, dstDirectoryPath, null);
        }
        
        /// <remarks/>
        public void MoveDirectoryInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcDirectoryPath, string dstDirectoryPath, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.MoveDirectoryInGuestOperationCompleted == null)) {
                this.MoveDirectoryInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDirectoryInGuestOperationCompleted);
            }
            // Returns immediately; the outcome is reported via MoveDirectoryInGuestCompleted.
            this.InvokeAsync("MoveDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcDirectoryPath,
                        dstDirectoryPath}, this.MoveDirectoryInGuestOperationCompleted, userState);
        }
        
        private void OnMoveDirectoryInGuestOperationCompleted(object arg) {
            if ((this.MoveDirectoryInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports error, cancelled and userState only.
                this.MoveDirectoryInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MoveFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite) {
            // Six arguments in signature order. overwrite is always serialized, so false is sent
            // explicitly rather than left out.
            this.Invoke("MoveFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcFilePath,
                        dstFilePath,
                        overwrite});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite, System.AsyncCallback callback, object asyncState) {
            // Begin variant; it must keep the same six-entry order as the synchronous call.
            return this.BeginInvoke("MoveFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcFilePath,
                        dstFilePath,
                        overwrite}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMoveFileInGuest(System.IAsyncResult asyncResult) {
            // Completes the move and rethrows any fault from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MoveFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite) {
            this.MoveFileInGuestAsync(_this, vm, auth, srcFilePath, dstFilePath, overwrite, null);
        }
        
        /// <remarks/>
        public void MoveFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string srcFilePath, string dstFilePath, bool overwrite, object userState) {
            // Creates the completion delegate on first use and reuses it afterwards.
            if ((this.MoveFileInGuestOperationCompleted == null)) {
                this.MoveFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveFileInGuestOperationCompleted);
            }
            // Queues the move; completion arrives through MoveFileInGuestCompleted.
            this.InvokeAsync("MoveFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        srcFilePath,
                        dstFilePath,
                        overwrite}, this.MoveFileInGuestOperationCompleted, userState);
        }
        
        private void OnMoveFileInGuestOperationCompleted(object arg) {
            if ((this.MoveFileInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so only the completion status reaches the handler.
                this.MoveFileInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateTemporaryFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath) {
            // prefix, suffix and directoryPath follow auth in this order. Because matching is
            // positional, swapping prefix and suffix here would send each value under the other's
            // name.
            object[] results = this.Invoke("CreateTemporaryFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath});
            // The server's "returnval" is a single string, cast directly from element 0; it is the
            // value callers should use to refer to the created file.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateTemporaryFileInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, System.AsyncCallback callback, object asyncState) {
            // Begin variant with the identical argument order.
            return this.BeginInvoke("CreateTemporaryFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndCreateTemporaryFileInGuest(System.IAsyncResult asyncResult) {
            // Waits if needed and rethrows any fault before the string is read.
            object[] results = this.EndInvoke(asyncResult);
            // Unwraps the string result from element 0, as the blocking variant does.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTemporaryFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath) {
            // Null userState, so overlapping completions carry no distinguishing state.
            this.CreateTemporaryFileInGuestAsync(_this, vm, auth, prefix, suffix, directoryPath, null);
        }
        
        /// <remarks/>
        public void CreateTemporaryFileInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath, object userState) {
            // Shared completion delegate, created once per proxy instance.
            if ((this.CreateTemporaryFileInGuestOperationCompleted == null)) {
                this.CreateTemporaryFileInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTemporaryFileInGuestOperationCompleted);
            }
            // Queues the request; the created name is delivered later through
            // CreateTemporaryFileInGuestCompleted.
            this.InvokeAsync("CreateTemporaryFileInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath}, this.CreateTemporaryFileInGuestOperationCompleted, userState);
        }
        
        private void OnCreateTemporaryFileInGuestOperationCompleted(object arg) {
            if ((this.CreateTemporaryFileInGuestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the typed args can expose the returned string; Error is
                // passed along and should be checked first.
                this.CreateTemporaryFileInGuestCompleted(this, new CreateTemporaryFileInGuestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateTemporaryDirectoryInGuest(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string prefix, string suffix, string directoryPath) {
            // Same argument shape and order as the temporary-file call, sent under the
            // "CreateTemporaryDirectoryInGuest" operation name. Invoke uses that name to find this
            // method's attributes, so the strings and methods must stay in step.
            object[] results = this.Invoke("CreateTemporaryDirectoryInGuest", new object[] {
                        _this,
                        vm,
                        auth,
                        prefix,
                        suffix,
                        directoryPath});
            // Returns the string read from "returnval"; a fault from the server is thrown before
            // this line is reached.
            return ((string)(results[0]));
        }
    }
}
