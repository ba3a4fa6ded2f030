/*
 * Exposes a group of vim25 SOAP operations on host specifications, host profiles and answer files
 * as methods of the VimService proxy, so callers pass ManagedObjectReference and spec objects and
 * get typed results back instead of building XML. Most operations come in three shapes over the
 * SoapHttpClientProtocol plumbing: a blocking method that calls Invoke, a Begin/End pair over
 * BeginInvoke and EndInvoke, and an XxxAsync method that calls InvokeAsync and later raises an
 * XxxCompleted event. Each event-based path creates one SendOrPostCallback on first use, keeps it
 * in a per-operation field of the partial class and reuses it. That callback unpacks the
 * completion arguments and passes them to subscribers. A Begin call must be followed by the
 * matching End call with the same IAsyncResult to collect the result or the fault.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void UpdateHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec, object userState) {
            // The completion delegate is built on the first event-based call on this proxy
            // instance and cached in the field, so later calls for this operation reuse the same
            // SendOrPostCallback instead of allocating another.
            if ((this.UpdateHostSubSpecificationOperationCompleted == null)) {
                this.UpdateHostSubSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostSubSpecificationOperationCompleted);
            }
            // The string must equal the name of the proxy method whose SoapDocumentMethodAttribute
            // describes the request. The array must follow that method's parameter order (_this,
            // host, hostSubSpec), because values are matched to parameters by position when the
            // wrapped request element is written. InvokeAsync returns at once, and success or
            // failure arrives later through the callback rather than as an exception here.
            this.InvokeAsync("UpdateHostSubSpecification", new object[] {
                        _this,
                        host,
                        hostSubSpec}, this.UpdateHostSubSpecificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the InvokeAsync call finishes and is posted to the synchronization context
        /// captured when the call started. For example, handlers of a call started on a UI thread
        /// run back on that thread.
        /// </summary>
        private void OnUpdateHostSubSpecificationOperationCompleted(object arg) {
            // With no subscribers, the outcome is dropped without notice, including any error.
            if ((this.UpdateHostSubSpecificationCompleted != null)) {
                // The cast holds because InvokeAsync passes its callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so only Error, Cancelled and UserState are
                // forwarded and the Results array is discarded. Handlers learn of a failed update
                // only by checking Error.
                this.UpdateHostSubSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostSpecification RetrieveHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost) {
            // Blocks the calling thread until the response arrives. A SOAP fault from the server
            // surfaces here as a SoapException rather than as a null result. fromHost is a value
            // type, so it is always written as an element, whether true or false.
            object[] results = this.Invoke("RetrieveHostSpecification", new object[] {
                        _this,
                        host,
                        fromHost});
            // Invoke returns the deserialized response values in order, and the returnval element
            // comes first, so index 0 holds the HostSpecification. A null value passes through the
            // cast as null.
            return ((HostSpecification)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost, System.AsyncCallback callback, object asyncState) {
            // Starts the request and returns immediately. The IAsyncResult must later be passed to
            // EndRetrieveHostSpecification, which is where the result or any fault comes out.
            // callback fires on completion, and asyncState comes back as the result's AsyncState.
            return this.BeginInvoke("RetrieveHostSpecification", new object[] {
                        _this,
                        host,
                        fromHost}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostSpecification EndRetrieveHostSpecification(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request has not finished, and rethrows any failure raised
            // during the call.
            object[] results = this.EndInvoke(asyncResult);
            // The layout matches the blocking call, with returnval at index 0.
            return ((HostSpecification)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost) {
            // Passes null as userState, so handlers see a null UserState and cannot use it to tell
            // overlapping calls of this operation apart.
            this.RetrieveHostSpecificationAsync(_this, host, fromHost, null);
        }
        
        /// <remarks/>
        public void RetrieveHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost, object userState) {
            // Same lazy caching as the other operations: the field belongs to the proxy instance,
            // not to the individual call.
            if ((this.RetrieveHostSpecificationOperationCompleted == null)) {
                this.RetrieveHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostSpecificationOperationCompleted);
            }
            // userState travels with the request and comes back unchanged in the event arguments.
            // This lets a caller match each completion to the call that started it.
            this.InvokeAsync("RetrieveHostSpecification", new object[] {
                        _this,
                        host,
                        fromHost}, this.RetrieveHostSpecificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for RetrieveHostSpecificationAsync, posted back the same way as the
        /// other event-based operations.
        /// </summary>
        private void OnRetrieveHostSpecificationOperationCompleted(object arg) {
            // With no subscribers, the result is discarded.
            if ((this.RetrieveHostSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the typed event arguments receive
                // invokeArgs.Results, so handlers can reach the returned HostSpecification. They
                // should check Error and Cancelled first.
                this.RetrieveHostSpecificationCompleted(this, new RetrieveHostSpecificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName) {
            // The returned array is ignored because the operation yields nothing. Only a thrown
            // exception signals failure, so a normal return means the server accepted the deletion
            // request.
            this.Invoke("DeleteHostSubSpecification", new object[] {
                        _this,
                        host,
                        subSpecName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName, System.AsyncCallback callback, object asyncState) {
            // Arguments are ordered _this, host, subSpecName, which is the same order the blocking
            // method serializes.
            return this.BeginInvoke("DeleteHostSubSpecification", new object[] {
                        _this,
                        host,
                        subSpecName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteHostSubSpecification(System.IAsyncResult asyncResult) {
            // Even with no return value, End must still be called. This is where a server fault
            // from the deletion is rethrown; skipping it hides failures.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName) {
            // Convenience overload that uses a null userState.
            this.DeleteHostSubSpecificationAsync(_this, host, subSpecName, null);
        }
        
        /// <remarks/>
        public void DeleteHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName, object userState) {
            // The callback for this operation is created once and reused by every later
            // DeleteHostSubSpecificationAsync call on this instance.
            if ((this.DeleteHostSubSpecificationOperationCompleted == null)) {
                this.DeleteHostSubSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHostSubSpecificationOperationCompleted);
            }
            // The call is queued and returns at once. Errors are reported only through the
            // completion event's Error property.
            this.InvokeAsync("DeleteHostSubSpecification", new object[] {
                        _this,
                        host,
                        subSpecName}, this.DeleteHostSubSpecificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome of an event-based deletion to DeleteHostSubSpecificationCompleted
        /// subscribers.
        /// </summary>
        private void OnDeleteHostSubSpecificationOperationCompleted(object arg) {
            if ((this.DeleteHostSubSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs suffices because there is no result to carry.
                this.DeleteHostSubSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteHostSpecification(ManagedObjectReference _this, ManagedObjectReference host) {
            // Sends only _this and host. Like the other void operations, it reports failure solely
            // by throwing from Invoke.
            this.Invoke("DeleteHostSpecification", new object[] {
                        _this,
                        host});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Two-element argument array, which must stay aligned with DeleteHostSpecification's
            // parameter list.
            return this.BeginInvoke("DeleteHostSpecification", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteHostSpecification(System.IAsyncResult asyncResult) {
            // Collects completion and rethrows any fault raised by the asynchronous deletion.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // Delegates with a null userState, so all such calls share the same null state.
            this.DeleteHostSpecificationAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void DeleteHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
            // The delegate is cached per instance in DeleteHostSpecificationOperationCompleted.
            if ((this.DeleteHostSpecificationOperationCompleted == null)) {
                this.DeleteHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHostSpecificationOperationCompleted);
            }
            // Starts the event-based call. The callback fires once, whether the call succeeds,
            // fails or is cancelled.
            this.InvokeAsync("DeleteHostSpecification", new object[] {
                        _this,
                        host}, this.DeleteHostSpecificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for DeleteHostSpecificationAsync.
        /// </summary>
        private void OnDeleteHostSpecificationOperationCompleted(object arg) {
            if ((this.DeleteHostSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status fields are forwarded because the operation returns nothing.
                this.DeleteHostSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] HostSpecGetUpdatedHosts(ManagedObjectReference _this, string startChangeID, string endChangeID) {
            // startChangeID and endChangeID are passed through as strings without any local check.
            // Their format and meaning are left to the server.
            object[] results = this.Invoke("HostSpecGetUpdatedHosts", new object[] {
                        _this,
                        startChangeID,
                        endChangeID});
            // The returnval content is cast to an array of references. If no array was
            // deserialized the cast yields null, so callers should guard for null as well as for
            // an empty array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHostSpecGetUpdatedHosts(ManagedObjectReference _this, string startChangeID, string endChangeID, System.AsyncCallback callback, object asyncState) {
            // Same three-value argument order as the blocking call, followed by the standard
            // callback and state.
            return this.BeginInvoke("HostSpecGetUpdatedHosts", new object[] {
                        _this,
                        startChangeID,
                        endChangeID}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndHostSpecGetUpdatedHosts(System.IAsyncResult asyncResult) {
            // Blocks until the asynchronous call completes and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 again carries the returnval array, with the same possibility of null.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void HostSpecGetUpdatedHostsAsync(ManagedObjectReference _this, string startChangeID, string endChangeID) {
            // Null-state shortcut to the four-argument overload.
            this.HostSpecGetUpdatedHostsAsync(_this, startChangeID, endChangeID, null);
        }
        
        /// <remarks/>
        public void HostSpecGetUpdatedHostsAsync(ManagedObjectReference _this, string startChangeID, string endChangeID, object userState) {
            // Lazily builds and caches the completion delegate for this operation.
            if ((this.HostSpecGetUpdatedHostsOperationCompleted == null)) {
                this.HostSpecGetUpdatedHostsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostSpecGetUpdatedHostsOperationCompleted);
            }
            // The operation name string must stay in step with the method that carries the SOAP
            // attribute, or the call cannot be matched to its request description.
            this.InvokeAsync("HostSpecGetUpdatedHosts", new object[] {
                        _this,
                        startChangeID,
                        endChangeID}, this.HostSpecGetUpdatedHostsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the completed call to HostSpecGetUpdatedHostsCompleted subscribers.
        /// </summary>
        private void OnHostSpecGetUpdatedHostsOperationCompleted(object arg) {
            if ((this.HostSpecGetUpdatedHostsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so handlers can read the host references once Error is
                // null.
                this.HostSpecGetUpdatedHostsCompleted(this, new HostSpecGetUpdatedHostsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyHostConfig_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, [System.Xml.Serialization.XmlElementAttribute("userInput")] ProfileDeferredPolicyOptionParameter[] userInput) {
            // userInput carries XmlElementAttribute("userInput"), so its items are written as
            // repeated userInput elements directly inside the request, with no wrapping element.
            // For example, a two-item array yields two sibling userInput elements, while a null or
            // empty array writes none.
            object[] results = this.Invoke("ApplyHostConfig_Task", new object[] {
                        _this,
                        host,
                        configSpec,
                        userInput});
            // Only the reference sent back in returnval is returned; nothing else from the
            // response is read.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplyHostConfig_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput, System.AsyncCallback callback, object asyncState) {
            // The Begin path serializes userInput the same way as the blocking call, because
            // serialization follows the attributed ApplyHostConfig_Task signature.
            return this.BeginInvoke("ApplyHostConfig_Task", new object[] {
                        _this,
                        host,
                        configSpec,
                        userInput}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndApplyHostConfig_Task(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any failure from the call.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the reference at index 0, or null if none came back.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ApplyHostConfig_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput) {
            // Forwards with a null userState.
            this.ApplyHostConfig_TaskAsync(_this, host, configSpec, userInput, null);
        }
        
        /// <remarks/>
        public void ApplyHostConfig_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput, object userState) {
            // The completion callback field is created on demand and then reused.
            if ((this.ApplyHostConfig_TaskOperationCompleted == null)) {
                this.ApplyHostConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyHostConfig_TaskOperationCompleted);
            }
            // Four arguments in signature order: _this, host, configSpec, userInput.
            this.InvokeAsync("ApplyHostConfig_Task", new object[] {
                        _this,
                        host,
                        configSpec,
                        userInput}, this.ApplyHostConfig_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for ApplyHostConfig_TaskAsync.
        /// </summary>
        private void OnApplyHostConfig_TaskOperationCompleted(object arg) {
            if ((this.ApplyHostConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array to the typed event arguments, which expose the
                // returned reference to handlers.
                this.ApplyHostConfig_TaskCompleted(this, new ApplyHostConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostProfileManagerConfigTaskList GenerateConfigTaskList(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
            // The argument order here is configSpec before host, unlike ApplyHostConfig_Task. The
            // array must keep that order to match this method's own signature.
            object[] results = this.Invoke("GenerateConfigTaskList", new object[] {
                        _this,
                        configSpec,
                        host});
            // Casts returnval to HostProfileManagerConfigTaskList. A null response value stays
            // null.
            return ((HostProfileManagerConfigTaskList)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateConfigTaskList(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Preserves the configSpec-then-host order used by the blocking call.
            return this.BeginInvoke("GenerateConfigTaskList", new object[] {
                        _this,
                        configSpec,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostProfileManagerConfigTaskList EndGenerateConfigTaskList(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the asynchronous call when collecting it.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the task list from index 0.
            return ((HostProfileManagerConfigTaskList)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateConfigTaskListAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
            // Uses a null userState.
            this.GenerateConfigTaskListAsync(_this, configSpec, host, null);
        }
        
        /// <remarks/>
        public void GenerateConfigTaskListAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, object userState) {
            // Caches the delegate on first use, per instance.
            if ((this.GenerateConfigTaskListOperationCompleted == null)) {
                this.GenerateConfigTaskListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateConfigTaskListOperationCompleted);
            }
            // Same argument order as the synchronous variant, so the server receives identical
            // request bodies on every path.
            this.InvokeAsync("GenerateConfigTaskList", new object[] {
                        _this,
                        configSpec,
                        host}, this.GenerateConfigTaskListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook that raises GenerateConfigTaskListCompleted.
        /// </summary>
        private void OnGenerateConfigTaskListOperationCompleted(object arg) {
            if ((this.GenerateConfigTaskListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed to the typed arguments so subscribers can read the task list.
                this.GenerateConfigTaskListCompleted(this, new GenerateConfigTaskListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference GenerateHostProfileTaskList_Task(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
            // Takes the same inputs as GenerateConfigTaskList, in the same configSpec-then-host
            // order, but returns only a ManagedObjectReference rather than the task list.
            object[] results = this.Invoke("GenerateHostProfileTaskList_Task", new object[] {
                        _this,
                        configSpec,
                        host});
            // Index 0 holds the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGenerateHostProfileTaskList_Task(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begin form. The result is available only via EndGenerateHostProfileTaskList_Task
            // with this IAsyncResult.
            return this.BeginInvoke("GenerateHostProfileTaskList_Task", new object[] {
                        _this,
                        configSpec,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndGenerateHostProfileTaskList_Task(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void GenerateHostProfileTaskList_TaskAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
            // Null-state overload.
            this.GenerateHostProfileTaskList_TaskAsync(_this, configSpec, host, null);
        }
        
        /// <remarks/>
        public void GenerateHostProfileTaskList_TaskAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, object userState) {
            // Delegate created lazily and cached in
            // GenerateHostProfileTaskList_TaskOperationCompleted.
            if ((this.GenerateHostProfileTaskList_TaskOperationCompleted == null)) {
                this.GenerateHostProfileTaskList_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateHostProfileTaskList_TaskOperationCompleted);
            }
            // Arguments follow configSpec-then-host, matching the attributed method.
            this.InvokeAsync("GenerateHostProfileTaskList_Task", new object[] {
                        _this,
                        configSpec,
                        host}, this.GenerateHostProfileTaskList_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GenerateHostProfileTaskList_TaskCompleted when the event-based call finishes.
        /// </summary>
        private void OnGenerateHostProfileTaskList_TaskOperationCompleted(object arg) {
            if ((this.GenerateHostProfileTaskList_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is forwarded for handlers to read the returned reference.
                this.GenerateHostProfileTaskList_TaskCompleted(this, new GenerateHostProfileTaskList_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileMetadata[] QueryHostProfileMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileName")] string[] profileName, ManagedObjectReference profile) {
            // profileName is flattened into repeated profileName elements. For example, {"a", "b"}
            // becomes two profileName elements, while null and an empty array both send none, so
            // the server cannot tell them apart. profile is the third value sent.
            object[] results = this.Invoke("QueryHostProfileMetadata", new object[] {
                        _this,
                        profileName,
                        profile});
            // Returns the metadata array from returnval. The cast yields null if nothing was
            // deserialized.
            return ((ProfileMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostProfileMetadata(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Begin form, with the same three values in the same order.
            return this.BeginInvoke("QueryHostProfileMetadata", new object[] {
                        _this,
                        profileName,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileMetadata[] EndQueryHostProfileMetadata(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts index 0 to the metadata array.
            return ((ProfileMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryHostProfileMetadataAsync(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile) {
            // Passes null as userState.
            this.QueryHostProfileMetadataAsync(_this, profileName, profile, null);
        }
        
        /// <remarks/>
        public void QueryHostProfileMetadataAsync(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile, object userState) {
            // Lazy, per-instance creation of the completion callback.
            if ((this.QueryHostProfileMetadataOperationCompleted == null)) {
                this.QueryHostProfileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostProfileMetadataOperationCompleted);
            }
            // Starts the event-based query. The outcome arrives through
            // QueryHostProfileMetadataCompleted.
            this.InvokeAsync("QueryHostProfileMetadata", new object[] {
                        _this,
                        profileName,
                        profile}, this.QueryHostProfileMetadataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for the metadata query.
        /// </summary>
        private void OnQueryHostProfileMetadataOperationCompleted(object arg) {
            if ((this.QueryHostProfileMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded to QueryHostProfileMetadataCompletedEventArgs for handlers.
                this.QueryHostProfileMetadataCompleted(this, new QueryHostProfileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileProfileStructure QueryProfileStructure(ManagedObjectReference _this, ManagedObjectReference profile) {
            // Sends _this and the profile reference and blocks for the reply.
            object[] results = this.Invoke("QueryProfileStructure", new object[] {
                        _this,
                        profile});
            // Casts returnval to ProfileProfileStructure.
            return ((ProfileProfileStructure)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProfileStructure(ManagedObjectReference _this, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Two values plus callback and state; the order must match QueryProfileStructure.
            return this.BeginInvoke("QueryProfileStructure", new object[] {
                        _this,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileProfileStructure EndQueryProfileStructure(System.IAsyncResult asyncResult) {
            // Rethrows any failure raised while the call ran.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the structure from index 0.
            return ((ProfileProfileStructure)(results[0]));
        }
        
        /// <remarks/>
        public void QueryProfileStructureAsync(ManagedObjectReference _this, ManagedObjectReference profile) {
            // Null-state shortcut.
            this.QueryProfileStructureAsync(_this, profile, null);
        }
        
        /// <remarks/>
        public void QueryProfileStructureAsync(ManagedObjectReference _this, ManagedObjectReference profile, object userState) {
            // Caches the callback on first use.
            if ((this.QueryProfileStructureOperationCompleted == null)) {
                this.QueryProfileStructureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProfileStructureOperationCompleted);
            }
            // Queues the request; the result comes back through the completion event.
            this.InvokeAsync("QueryProfileStructure", new object[] {
                        _this,
                        profile}, this.QueryProfileStructureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryProfileStructureCompleted for the event-based path.
        /// </summary>
        private void OnQueryProfileStructureOperationCompleted(object arg) {
            if ((this.QueryProfileStructureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so subscribers can reach the structure once Error is null.
                this.QueryProfileStructureCompleted(this, new QueryProfileStructureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ApplyProfile CreateDefaultProfile(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile) {
            // Sends two strings and a reference in the order profileType, profileTypeName,
            // profile. Swapping the two strings in the array would send each value under the
            // other's element name.
            object[] results = this.Invoke("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile});
            // The cast to ApplyProfile also succeeds for any subclass instance the serializer
            // produced, so callers may need a type test to reach derived members.
            return ((ApplyProfile)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDefaultProfile(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Begin form that keeps the four-value order of the blocking call.
            return this.BeginInvoke("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ApplyProfile EndCreateDefaultProfile(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts index 0 to ApplyProfile, with the same subclass behaviour as the blocking
            // call.
            return ((ApplyProfile)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDefaultProfileAsync(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile) {
            // Uses a null userState.
            this.CreateDefaultProfileAsync(_this, profileType, profileTypeName, profile, null);
        }
        
        /// <remarks/>
        public void CreateDefaultProfileAsync(ManagedObjectReference _this, string profileType, string profileTypeName, ManagedObjectReference profile, object userState) {
            // Lazy, per-instance delegate creation.
            if ((this.CreateDefaultProfileOperationCompleted == null)) {
                this.CreateDefaultProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDefaultProfileOperationCompleted);
            }
            // Sends the four values asynchronously. Completion is reported through
            // CreateDefaultProfileCompleted.
            this.InvokeAsync("CreateDefaultProfile", new object[] {
                        _this,
                        profileType,
                        profileTypeName,
                        profile}, this.CreateDefaultProfileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion hook for CreateDefaultProfileAsync.
        /// </summary>
        private void OnCreateDefaultProfileOperationCompleted(object arg) {
            if ((this.CreateDefaultProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so handlers can read the created profile.
                this.CreateDefaultProfileCompleted(this, new CreateDefaultProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec) {
            // Sends the host reference and the AnswerFileCreateSpec. Only a ManagedObjectReference
            // comes back, not the answer file itself.
            object[] results = this.Invoke("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec});
            // Index 0 holds the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAnswerFile_Task(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec, System.AsyncCallback callback, object asyncState) {
            // Begin form. EndUpdateAnswerFile_Task must be called with the returned IAsyncResult
            // to get the reference.
            return this.BeginInvoke("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateAnswerFile_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call completes and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the synchronous method.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec) {
            // Forwards with a null userState.
            this.UpdateAnswerFile_TaskAsync(_this, host, configSpec, null);
        }
        
        /// <remarks/>
        public void UpdateAnswerFile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, AnswerFileCreateSpec configSpec, object userState) {
            // The completion callback is cached per instance after first use.
            if ((this.UpdateAnswerFile_TaskOperationCompleted == null)) {
                this.UpdateAnswerFile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAnswerFile_TaskOperationCompleted);
            }
            // Queues the request. Errors surface only through the Error property of the completion
            // event.
            this.InvokeAsync("UpdateAnswerFile_Task", new object[] {
                        _this,
                        host,
                        configSpec}, this.UpdateAnswerFile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateAnswerFile_TaskCompleted for the event-based call.
        /// </summary>
        private void OnUpdateAnswerFile_TaskOperationCompleted(object arg) {
            if ((this.UpdateAnswerFile_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so handlers can read the returned reference.
                this.UpdateAnswerFile_TaskCompleted(this, new UpdateAnswerFile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public AnswerFile RetrieveAnswerFile(ManagedObjectReference _this, ManagedObjectReference host) {
            // Fetches the answer file for host, blocking until the reply arrives or a fault is
            // thrown.
            object[] results = this.Invoke("RetrieveAnswerFile", new object[] {
                        _this,
                        host});
            // Casts returnval to AnswerFile. A null response value stays null.
            return ((AnswerFile)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveAnswerFile(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same two values; the result is collected through
            // EndRetrieveAnswerFile.
            return this.BeginInvoke("RetrieveAnswerFile", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public AnswerFile EndRetrieveAnswerFile(System.IAsyncResult asyncResult) {
            // Waits for the call, rethrowing any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the AnswerFile from index 0.
            return ((AnswerFile)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveAnswerFileAsync(ManagedObjectReference _this, ManagedObjectReference host) {
            // Delegates with a null userState, so completion handlers cannot tell overlapping
            // calls apart by state.
            this.RetrieveAnswerFileAsync(_this, host, null);
        }
    }
}
