/*
 * Exposes remote storage operations as methods on a SOAP client. Each method sends its arguments
 * as a wrapped document-literal request in the urn:vim25 namespace and reads any reply from a
 * returnval element. Most operations come in three forms: a blocking call built on Invoke, a
 * Begin/End pair built on BeginInvoke and EndInvoke, and a pair of event-based Async overloads
 * built on InvokeAsync. On the Async path, each operation has one SendOrPostCallback field,
 * created on first use, which points at a private handler that turns the library's
 * InvokeCompletedEventArgs into the operation's completed event. Each form names its operation by
 * a string that must match the synchronous method carrying the SOAP attributes, and an End call
 * needs the IAsyncResult returned by its own Begin call.
 */
namespace Aster.VimClientTmp {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void UpdateHppMultipathLunPolicyAsync(ManagedObjectReference _this, string lunId, HostMultipathInfoHppLogicalUnitPolicy policy, object userState) {
            // The callback delegate is created on the first Async call and kept in the field, so
            // later calls reuse it instead of allocating a new one each time.
            if ((this.UpdateHppMultipathLunPolicyOperationCompleted == null)) {
                this.UpdateHppMultipathLunPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHppMultipathLunPolicyOperationCompleted);
            }
            // The array must follow the parameter order the SOAP metadata for this operation
            // expects, because entries are mapped to request elements by position: _this, then
            // lunId, then policy. InvokeAsync returns at once; userState comes back in the
            // completion event args and is also the key CancelAsync takes to pick out this call.
            this.InvokeAsync("UpdateHppMultipathLunPolicy", new object[] {
                        _this,
                        lunId,
                        policy}, this.UpdateHppMultipathLunPolicyOperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync posts this through the synchronization context captured when the call
        /// started, so on a UI thread the event is raised on that same thread.
        /// </summary>
        private void OnUpdateHppMultipathLunPolicyOperationCompleted(object arg) {
            // With no subscriber the outcome, including any fault, is dropped without notice.
            if ((this.UpdateHppMultipathLunPolicyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so only Error, Cancelled and UserState are
                // carried over and the results array is discarded. A server fault reaches handlers
                // as Error instead of being thrown.
                this.UpdateHppMultipathLunPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostPathSelectionPolicyOption[] QueryPathSelectionPolicyOptions(ManagedObjectReference _this) {
            // Invoke serializes _this into the request, blocks until the reply arrives, and throws
            // on a SOAP fault or transport failure. It returns an object array whose first entry
            // is the deserialized returnval content.
            object[] results = this.Invoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this});
            // A null first entry passes through the cast as null, so callers must allow for a null
            // array. An entry of any other type would throw InvalidCastException.
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryPathSelectionPolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. callback runs when the call completes, and
            // asyncState is exposed on the returned IAsyncResult, which must later be handed to
            // EndQueryPathSelectionPolicyOptions.
            return this.BeginInvoke("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostPathSelectionPolicyOption[] EndQueryPathSelectionPolicyOptions(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running, and any failure of the call is
            // thrown here rather than from the Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // Applies the same first-entry cast as the blocking call, so null and type-mismatch
            // behave the same on both paths.
            return ((HostPathSelectionPolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this) {
            // With a null userState, a handler gets nothing to tell this call apart from others
            // started the same way.
            this.QueryPathSelectionPolicyOptionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryPathSelectionPolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            // The delegate is created only once per client instance and is shared by every later
            // Async call for this operation.
            if ((this.QueryPathSelectionPolicyOptionsOperationCompleted == null)) {
                this.QueryPathSelectionPolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPathSelectionPolicyOptionsOperationCompleted);
            }
            // Completion flows through the callback field into
            // OnQueryPathSelectionPolicyOptionsOperationCompleted below.
            this.InvokeAsync("QueryPathSelectionPolicyOptions", new object[] {
                        _this}, this.QueryPathSelectionPolicyOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the library's completion record into this operation's own event.
        /// </summary>
        private void OnQueryPathSelectionPolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryPathSelectionPolicyOptionsCompleted != null)) {
                // The cast depends on InvokeAsync always handing this callback an
                // InvokeCompletedEventArgs; any other argument type would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the results array is passed on as well, because this
                // operation has a returnval to deliver along with error, cancellation and
                // userState.
                this.QueryPathSelectionPolicyOptionsCompleted(this, new QueryPathSelectionPolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostStorageArrayTypePolicyOption[] QueryStorageArrayTypePolicyOptions(ManagedObjectReference _this) {
            // Has the same shape as the path-selection query: one _this argument, with the reply
            // read from returnval as an array of HostStorageArrayTypePolicyOption.
            object[] results = this.Invoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this});
            // Index 0 holds the return value. A null entry comes through as null, and a mismatched
            // type throws InvalidCastException.
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryStorageArrayTypePolicyOptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The name string, not this method's signature, selects the SOAP metadata, so it must
            // stay identical to the synchronous method's name.
            return this.BeginInvoke("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostStorageArrayTypePolicyOption[] EndQueryStorageArrayTypePolicyOptions(System.IAsyncResult asyncResult) {
            // Any fault or transport error from the background request is thrown at this point.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostStorageArrayTypePolicyOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this) {
            // Forwards to the userState overload with null.
            this.QueryStorageArrayTypePolicyOptionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryStorageArrayTypePolicyOptionsAsync(ManagedObjectReference _this, object userState) {
            // Creates the shared completion delegate on first use only.
            if ((this.QueryStorageArrayTypePolicyOptionsOperationCompleted == null)) {
                this.QueryStorageArrayTypePolicyOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryStorageArrayTypePolicyOptionsOperationCompleted);
            }
            // Returns without waiting; the result arrives through
            // QueryStorageArrayTypePolicyOptionsCompleted.
            this.InvokeAsync("QueryStorageArrayTypePolicyOptions", new object[] {
                        _this}, this.QueryStorageArrayTypePolicyOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Does nothing visible unless a handler is attached to the completed event.
        /// </summary>
        private void OnQueryStorageArrayTypePolicyOptionsOperationCompleted(object arg) {
            if ((this.QueryStorageArrayTypePolicyOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands on the results array so the event args carry the options array together
                // with the status fields.
                this.QueryStorageArrayTypePolicyOptionsCompleted(this, new QueryStorageArrayTypePolicyOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName) {
            // With wrapped style, each parameter becomes a child element named after it, so
            // renaming lunUuid or displayName would change the element names sent. No reply value
            // is read, so the array Invoke returns is ignored and a thrown exception is the only
            // failure signal.
            this.Invoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUpdateScsiLunDisplayName(ManagedObjectReference _this, string lunUuid, string displayName, System.AsyncCallback callback, object asyncState) {
            // The three arguments go in the same order as in the blocking call: _this, lunUuid,
            // displayName.
            return this.BeginInvoke("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateScsiLunDisplayName(System.IAsyncResult asyncResult) {
            // For a void operation, calling End is the only way the Begin/End path surfaces a
            // fault, since nothing is returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName) {
            // Uses a null userState, so completions from separate calls look alike to handlers.
            this.UpdateScsiLunDisplayNameAsync(_this, lunUuid, displayName, null);
        }
        
        /// <remarks/>
        public void UpdateScsiLunDisplayNameAsync(ManagedObjectReference _this, string lunUuid, string displayName, object userState) {
            // Creates the delegate on the first call and reuses it afterwards.
            if ((this.UpdateScsiLunDisplayNameOperationCompleted == null)) {
                this.UpdateScsiLunDisplayNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateScsiLunDisplayNameOperationCompleted);
            }
            // The request runs in the background, and UpdateScsiLunDisplayNameCompleted reports
            // when it ends.
            this.InvokeAsync("UpdateScsiLunDisplayName", new object[] {
                        _this,
                        lunUuid,
                        displayName}, this.UpdateScsiLunDisplayNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the background request ends, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void OnUpdateScsiLunDisplayNameOperationCompleted(object arg) {
            if ((this.UpdateScsiLunDisplayNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the status fields are forwarded, because the operation returns no value.
                this.UpdateScsiLunDisplayNameCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DetachScsiLun(ManagedObjectReference _this, string lunUuid) {
            // Blocks until the server replies. The reply carries no value, so success is simply
            // the absence of an exception.
            this.Invoke("DetachScsiLun", new object[] {
                        _this,
                        lunUuid});
        }

        /// <remarks/>
        public System.IAsyncResult BeginDetachScsiLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
            // Begin form of DetachScsiLun with the same two-element argument array.
            return this.BeginInvoke("DetachScsiLun", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDetachScsiLun(System.IAsyncResult asyncResult) {
            // Rethrows any fault raised by the request started in BeginDetachScsiLun.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DetachScsiLunAsync(ManagedObjectReference _this, string lunUuid) {
            // Passes null as userState to the full overload.
            this.DetachScsiLunAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void DetachScsiLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
            // Creates the shared callback only on the first Async call.
            if ((this.DetachScsiLunOperationCompleted == null)) {
                this.DetachScsiLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachScsiLunOperationCompleted);
            }
            // Returns at once; DetachScsiLunCompleted is raised once the request ends.
            this.InvokeAsync("DetachScsiLun", new object[] {
                        _this,
                        lunUuid}, this.DetachScsiLunOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the library's completion record onto DetachScsiLunCompleted.
        /// </summary>
        private void OnDetachScsiLunOperationCompleted(object arg) {
            if ((this.DetachScsiLunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are dropped, because this operation returns nothing.
                this.DetachScsiLunCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DetachScsiLunEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid) {
            // The XmlElement attribute on lunUuid serializes the array as repeated lunUuid
            // elements with no enclosing wrapper element. For example, an array of three ids
            // produces three sibling lunUuid elements inside the request wrapper.
            object[] results = this.Invoke("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid});
            // Returns the ManagedObjectReference carried in returnval; a null entry yields null.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginDetachScsiLunEx_Task(ManagedObjectReference _this, string[] lunUuid, System.AsyncCallback callback, object asyncState) {
            // Although this signature has no XmlElement attribute on lunUuid, the array is still
            // written as repeated lunUuid elements, because the metadata comes from
            // DetachScsiLunEx_Task, which is found by this name string.
            return this.BeginInvoke("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDetachScsiLunEx_Task(System.IAsyncResult asyncResult) {
            // Any fault from the request is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the same returnval reference that the blocking call would return.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DetachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid) {
            // Uses a null userState.
            this.DetachScsiLunEx_TaskAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void DetachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, object userState) {
            // Lazily creates the delegate that routes completion to
            // OnDetachScsiLunEx_TaskOperationCompleted.
            if ((this.DetachScsiLunEx_TaskOperationCompleted == null)) {
                this.DetachScsiLunEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachScsiLunEx_TaskOperationCompleted);
            }
            // The lunUuid array is placed in the argument array as one entry and expanded into
            // repeated elements during serialization.
            this.InvokeAsync("DetachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, this.DetachScsiLunEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DetachScsiLunEx_TaskCompleted if anyone has subscribed.
        /// </summary>
        private void OnDetachScsiLunEx_TaskOperationCompleted(object arg) {
            if ((this.DetachScsiLunEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is passed on, so the returned reference reaches the handler
                // along with the status fields.
                this.DetachScsiLunEx_TaskCompleted(this, new DetachScsiLunEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteScsiLunState(ManagedObjectReference _this, string lunCanonicalName) {
            // The parameter is sent as an element named lunCanonicalName, not lunUuid, because
            // wrapped style takes element names from parameter names. Nothing is returned, so
            // failures show up only as exceptions.
            this.Invoke("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName});
        }

        /// <remarks/>
        public System.IAsyncResult BeginDeleteScsiLunState(ManagedObjectReference _this, string lunCanonicalName, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same _this and lunCanonicalName arguments.
            return this.BeginInvoke("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteScsiLunState(System.IAsyncResult asyncResult) {
            // Calling this is needed to observe a fault from the background request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteScsiLunStateAsync(ManagedObjectReference _this, string lunCanonicalName) {
            // Forwards to the full overload with a null userState.
            this.DeleteScsiLunStateAsync(_this, lunCanonicalName, null);
        }
        
        /// <remarks/>
        public void DeleteScsiLunStateAsync(ManagedObjectReference _this, string lunCanonicalName, object userState) {
            // Builds the shared callback once, on first use.
            if ((this.DeleteScsiLunStateOperationCompleted == null)) {
                this.DeleteScsiLunStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteScsiLunStateOperationCompleted);
            }
            // Starts the request and returns without waiting.
            this.InvokeAsync("DeleteScsiLunState", new object[] {
                        _this,
                        lunCanonicalName}, this.DeleteScsiLunStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based DeleteScsiLunState path.
        /// </summary>
        private void OnDeleteScsiLunStateOperationCompleted(object arg) {
            if ((this.DeleteScsiLunStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and userState are forwarded, because the operation
                // returns no value.
                this.DeleteScsiLunStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AttachScsiLun(ManagedObjectReference _this, string lunUuid) {
            // Sends _this and one lunUuid and blocks until the reply. A fault from the server is
            // thrown from here.
            this.Invoke("AttachScsiLun", new object[] {
                        _this,
                        lunUuid});
        }

        /// <remarks/>
        public System.IAsyncResult BeginAttachScsiLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the returned IAsyncResult belongs with EndAttachScsiLun.
            return this.BeginInvoke("AttachScsiLun", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAttachScsiLun(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request begun in BeginAttachScsiLun.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AttachScsiLunAsync(ManagedObjectReference _this, string lunUuid) {
            // Null userState overload.
            this.AttachScsiLunAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void AttachScsiLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
            // Creates the completion delegate only when the field is still null.
            if ((this.AttachScsiLunOperationCompleted == null)) {
                this.AttachScsiLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachScsiLunOperationCompleted);
            }
            // Runs in the background and reports through AttachScsiLunCompleted.
            this.InvokeAsync("AttachScsiLun", new object[] {
                        _this,
                        lunUuid}, this.AttachScsiLunOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to AttachScsiLunCompleted when a handler is attached.
        /// </summary>
        private void OnAttachScsiLunOperationCompleted(object arg) {
            if ((this.AttachScsiLunCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is discarded, because this is a void operation.
                this.AttachScsiLunCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AttachScsiLunEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid) {
            // Mirrors DetachScsiLunEx_Task: the lunUuid array goes out as repeated lunUuid
            // elements, one per string, and the reply is read from returnval.
            object[] results = this.Invoke("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid});
            // A null returnval entry casts to null, and a value of another type throws
            // InvalidCastException.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAttachScsiLunEx_Task(ManagedObjectReference _this, string[] lunUuid, System.AsyncCallback callback, object asyncState) {
            // Relies on the AttachScsiLunEx_Task metadata found by name for how lunUuid is
            // serialized.
            return this.BeginInvoke("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndAttachScsiLunEx_Task(System.IAsyncResult asyncResult) {
            // Any fault from the background call is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the same kind of reference as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AttachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid) {
            // Passes a null userState.
            this.AttachScsiLunEx_TaskAsync(_this, lunUuid, null);
        }
        
        /// <remarks/>
        public void AttachScsiLunEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, object userState) {
            // The callback is created on the first Async call only.
            if ((this.AttachScsiLunEx_TaskOperationCompleted == null)) {
                this.AttachScsiLunEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachScsiLunEx_TaskOperationCompleted);
            }
            // The request proceeds in the background; AttachScsiLunEx_TaskCompleted carries the
            // result.
            this.InvokeAsync("AttachScsiLunEx_Task", new object[] {
                        _this,
                        lunUuid}, this.AttachScsiLunEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion record for this operation.
        /// </summary>
        private void OnAttachScsiLunEx_TaskOperationCompleted(object arg) {
            if ((this.AttachScsiLunEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results array on so the returned reference reaches handlers.
                this.AttachScsiLunEx_TaskCompleted(this, new AttachScsiLunEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageSystem(ManagedObjectReference _this) {
            // Takes only _this and returns nothing, so the call succeeds unless an exception is
            // thrown.
            this.Invoke("RefreshStorageSystem", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with a single-element argument array.
            return this.BeginInvoke("RefreshStorageSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageSystem(System.IAsyncResult asyncResult) {
            // Observes the outcome of BeginRefreshStorageSystem and rethrows any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshStorageSystemAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.RefreshStorageSystemAsync(_this, null);
        }
        
        /// <remarks/>
        public void RefreshStorageSystemAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the shared completion callback.
            if ((this.RefreshStorageSystemOperationCompleted == null)) {
                this.RefreshStorageSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageSystemOperationCompleted);
            }
            // Returns immediately; RefreshStorageSystemCompleted reports the end of the request.
            this.InvokeAsync("RefreshStorageSystem", new object[] {
                        _this}, this.RefreshStorageSystemOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based refresh path.
        /// </summary>
        private void OnRefreshStorageSystemOperationCompleted(object arg) {
            if ((this.RefreshStorageSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards only the status fields, since there is no return value.
                this.RefreshStorageSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DiscoverFcoeHbas(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec) {
            // fcoeSpec is a structured object handed to the XML serializer as is, so the request
            // content depends on that type's own serialization rules. No value is returned.
            this.Invoke("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec});
        }

        /// <remarks/>
        public System.IAsyncResult BeginDiscoverFcoeHbas(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as the blocking form, in the same order.
            return this.BeginInvoke("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDiscoverFcoeHbas(System.IAsyncResult asyncResult) {
            // Any failure of the request is thrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DiscoverFcoeHbasAsync(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec) {
            // Passes null as userState.
            this.DiscoverFcoeHbasAsync(_this, fcoeSpec, null);
        }
        
        /// <remarks/>
        public void DiscoverFcoeHbasAsync(ManagedObjectReference _this, FcoeConfigFcoeSpecification fcoeSpec, object userState) {
            // Creates the callback the first time only.
            if ((this.DiscoverFcoeHbasOperationCompleted == null)) {
                this.DiscoverFcoeHbasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoverFcoeHbasOperationCompleted);
            }
            // Runs in the background and reports through DiscoverFcoeHbasCompleted.
            this.InvokeAsync("DiscoverFcoeHbas", new object[] {
                        _this,
                        fcoeSpec}, this.DiscoverFcoeHbasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps completion onto DiscoverFcoeHbasCompleted.
        /// </summary>
        private void OnDiscoverFcoeHbasOperationCompleted(object arg) {
            if ((this.DiscoverFcoeHbasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is dropped, because the operation returns nothing.
                this.DiscoverFcoeHbasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkForRemoval(ManagedObjectReference _this, string hbaName, bool remove) {
            // remove is a bool, boxed into the object array and written by the XML serializer as
            // the text true or false. The argument order is _this, hbaName, remove.
            this.Invoke("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkForRemoval(ManagedObjectReference _this, string hbaName, bool remove, System.AsyncCallback callback, object asyncState) {
            // Begin form carrying the same three arguments.
            return this.BeginInvoke("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkForRemoval(System.IAsyncResult asyncResult) {
            // Rethrows any fault from BeginMarkForRemoval's request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkForRemovalAsync(ManagedObjectReference _this, string hbaName, bool remove) {
            // Forwards with a null userState.
            this.MarkForRemovalAsync(_this, hbaName, remove, null);
        }
        
        /// <remarks/>
        public void MarkForRemovalAsync(ManagedObjectReference _this, string hbaName, bool remove, object userState) {
            // Builds the completion delegate only once.
            if ((this.MarkForRemovalOperationCompleted == null)) {
                this.MarkForRemovalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkForRemovalOperationCompleted);
            }
            // Returns at once; MarkForRemovalCompleted is raised when the request ends.
            this.InvokeAsync("MarkForRemoval", new object[] {
                        _this,
                        hbaName,
                        remove}, this.MarkForRemovalOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based MarkForRemoval path.
        /// </summary>
        private void OnMarkForRemovalOperationCompleted(object arg) {
            if ((this.MarkForRemovalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the status fields are carried, since nothing is returned.
                this.MarkForRemovalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVffsVolume FormatVffs(ManagedObjectReference _this, HostVffsSpec createSpec) {
            // Sends createSpec as a structured element and reads a HostVffsVolume back from
            // returnval.
            object[] results = this.Invoke("FormatVffs", new object[] {
                        _this,
                        createSpec});
            // A null entry gives a null volume, and a value of another type throws
            // InvalidCastException.
            return ((HostVffsVolume)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginFormatVffs(ManagedObjectReference _this, HostVffsSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; pass the returned IAsyncResult to EndFormatVffs.
            return this.BeginInvoke("FormatVffs", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVffsVolume EndFormatVffs(System.IAsyncResult asyncResult) {
            // Blocks if the request is still running and throws its fault, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Casts the first result entry the same way as the blocking form.
            return ((HostVffsVolume)(results[0]));
        }
        
        /// <remarks/>
        public void FormatVffsAsync(ManagedObjectReference _this, HostVffsSpec createSpec) {
            // Null userState overload.
            this.FormatVffsAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void FormatVffsAsync(ManagedObjectReference _this, HostVffsSpec createSpec, object userState) {
            // Creates the callback on first use and keeps it for later calls.
            if ((this.FormatVffsOperationCompleted == null)) {
                this.FormatVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormatVffsOperationCompleted);
            }
            // Starts the request and returns; FormatVffsCompleted brings the volume back.
            this.InvokeAsync("FormatVffs", new object[] {
                        _this,
                        createSpec}, this.FormatVffsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises FormatVffsCompleted only when a handler is attached.
        /// </summary>
        private void OnFormatVffsOperationCompleted(object arg) {
            if ((this.FormatVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results array, since this operation returns a HostVffsVolume.
                this.FormatVffsCompleted(this, new FormatVffsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExtendVffs(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec) {
            // Four arguments are sent in this order: _this, vffsPath, devicePath, spec. Swapping
            // the two strings would still serialize but put each value under the other's element
            // name.
            this.Invoke("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendVffs(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begin form; keep the argument order identical to the blocking call.
            return this.BeginInvoke("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndExtendVffs(System.IAsyncResult asyncResult) {
            // The only way this path surfaces a fault, since the operation returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ExtendVffsAsync(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec) {
            // Passes a null userState to the full overload.
            this.ExtendVffsAsync(_this, vffsPath, devicePath, spec, null);
        }
        
        /// <remarks/>
        public void ExtendVffsAsync(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec, object userState) {
            // Lazily creates the shared delegate for ExtendVffs completions.
            if ((this.ExtendVffsOperationCompleted == null)) {
                this.ExtendVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVffsOperationCompleted);
            }
            // Runs in the background; ExtendVffsCompleted signals the end.
            this.InvokeAsync("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec}, this.ExtendVffsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the event-based ExtendVffs path.
        /// </summary>
        private void OnExtendVffsOperationCompleted(object arg) {
            if ((this.ExtendVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array is discarded, because this is a void operation.
                this.ExtendVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyVffs(ManagedObjectReference _this, string vffsPath) {
            // Sends _this and vffsPath and blocks until the reply. No value comes back, so an
            // exception is the only sign of failure.
            this.Invoke("DestroyVffs", new object[] {
                        _this,
                        vffsPath});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyVffs(ManagedObjectReference _this, string vffsPath, System.AsyncCallback callback, object asyncState) {
            // Begin form of DestroyVffs with the same two arguments.
            return this.BeginInvoke("DestroyVffs", new object[] {
                        _this,
                        vffsPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyVffs(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the request started in BeginDestroyVffs.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyVffsAsync(ManagedObjectReference _this, string vffsPath) {
            // Uses a null userState.
            this.DestroyVffsAsync(_this, vffsPath, null);
        }
        
        /// <remarks/>
        public void DestroyVffsAsync(ManagedObjectReference _this, string vffsPath, object userState) {
            // Creates the completion callback only while the field is still null.
            if ((this.DestroyVffsOperationCompleted == null)) {
                this.DestroyVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyVffsOperationCompleted);
            }
            // Returns immediately; DestroyVffsCompleted is raised later.
            this.InvokeAsync("DestroyVffs", new object[] {
                        _this,
                        vffsPath}, this.DestroyVffsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the library's completion record into DestroyVffsCompleted.
        /// </summary>
        private void OnDestroyVffsOperationCompleted(object arg) {
            if ((this.DestroyVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards error, cancellation and userState; there is no result to pass on.
                this.DestroyVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
