/*
 * Client-side SOAP proxy methods on the partial VimService class. Each one forwards a single
 * remote operation through the SoapHttpClientProtocol base class. An operation can be reached in
 * up to four ways: a blocking call through Invoke, a Begin/End pair through BeginInvoke and
 * EndInvoke, an event-based Async call through InvokeAsync, and a private completion handler that
 * turns the framework's InvokeCompletedEventArgs into the argument raised to event subscribers.
 * Every route packs its arguments into an object array in declaration order, with _this first. The
 * blocking and End methods read any return value from element zero of the result array. Each
 * event-based route lazily creates one SendOrPostCallback field per operation and then reuses it.
 */
namespace VimService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void CancelStorageDrsRecommendationAsync(ManagedObjectReference _this, string[] key, object userState) {
            // The completion delegate is built only on the first event-based call and kept in the
            // field, so later calls reuse the same SendOrPostCallback instead of allocating a new
            // one. It wraps the private handler defined just below.
            if ((this.CancelStorageDrsRecommendationOperationCompleted == null)) {
                this.CancelStorageDrsRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelStorageDrsRecommendationOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the framework
            // calls the stored callback with an InvokeCompletedEventArgs, posted through the
            // synchronization context captured at the start, so a UI caller gets it on its own
            // thread. A non-null userState that is already in use by a pending call on this proxy
            // is rejected by the framework.
            this.InvokeAsync("CancelStorageDrsRecommendation", new object[] {
                        _this,
                        key}, this.CancelStorageDrsRecommendationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a call started by CancelStorageDrsRecommendationAsync finishes. If nothing is
        /// subscribed to the completed event, the outcome, including any error, is dropped without
        /// notice.
        /// </summary>
        private void OnCancelStorageDrsRecommendationOperationCompleted(object arg) {
            if ((this.CancelStorageDrsRecommendationCompleted != null)) {
                // The framework hands this callback an InvokeCompletedEventArgs, so the cast
                // holds. It carries Error, Cancelled and UserState, and Results for operations
                // that return a value.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so the plain AsyncCompletedEventArgs is
                // raised and Results is not forwarded. A failed call shows up here as a non-null
                // Error rather than as a thrown exception.
                this.CancelStorageDrsRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageDrsRecommendation(ManagedObjectReference _this, ManagedObjectReference pod) {
            // Blocking call. Invoke writes both arguments as children of a wrapper element named
            // after the operation in the urn:vim25 namespace, sends the request and waits for the
            // reply. A SOAP fault from the server is thrown from here as an exception. The
            // returned array is ignored because there is no return value.
            this.Invoke("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageDrsRecommendation(ManagedObjectReference _this, ManagedObjectReference pod, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult. The caller
            // must pass it to EndRefreshStorageDrsRecommendation to complete the call and to see
            // any failure. callback and asyncState go straight to the framework.
            return this.BeginInvoke("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshStorageDrsRecommendation(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the request from the Begin method is done if it is still
            // running, then rethrows any error it produced. Nothing is read from the result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshStorageDrsRecommendationAsync(ManagedObjectReference _this, ManagedObjectReference pod) {
            // Passes null as userState, so subscribers see a null UserState and cannot tell
            // overlapping calls apart by it.
            this.RefreshStorageDrsRecommendationAsync(_this, pod, null);
        }
        
        /// <remarks/>
        public void RefreshStorageDrsRecommendationAsync(ManagedObjectReference _this, ManagedObjectReference pod, object userState) {
            // The same lazy setup of the completion delegate as for the other operations. This
            // field serves only RefreshStorageDrsRecommendation.
            if ((this.RefreshStorageDrsRecommendationOperationCompleted == null)) {
                this.RefreshStorageDrsRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageDrsRecommendationOperationCompleted);
            }
            // The framework maps array entries to the declared parameters by position, so the
            // order must match the signature: index 0 is _this and index 1 is pod.
            this.InvokeAsync("RefreshStorageDrsRecommendation", new object[] {
                        _this,
                        pod}, this.RefreshStorageDrsRecommendationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for RefreshStorageDrsRecommendationAsync. It does nothing when no
        /// handler is attached to the completed event.
        /// </summary>
        private void OnRefreshStorageDrsRecommendationOperationCompleted(object arg) {
            if ((this.RefreshStorageDrsRecommendationCompleted != null)) {
                // The cast relies on the framework always passing InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so only the error, cancellation flag and user state reach the
                // subscriber.
                this.RefreshStorageDrsRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RefreshStorageDrsRecommendationsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod) {
            // The reply element is unwrapped using the returnval name declared on the return
            // attribute, and the framework puts that value at index 0 of results.
            object[] results = this.Invoke("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod});
            // results[0] is cast directly. If the reply holds something other than a
            // ManagedObjectReference, the cast throws InvalidCastException. A null element simply
            // passes through as null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshStorageDrsRecommendationsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the same request. The returned IAsyncResult must later go to
            // EndRefreshStorageDrsRecommendationsForPod_Task to get the reference.
            return this.BeginInvoke("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRefreshStorageDrsRecommendationsForPod_Task(System.IAsyncResult asyncResult) {
            // EndInvoke finishes the pending call, rethrowing any error, and returns the same
            // object array the blocking form would get.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is the returnval element, cast in the same way as in the blocking method.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RefreshStorageDrsRecommendationsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod) {
            // A convenience overload that forwards with a null userState.
            this.RefreshStorageDrsRecommendationsForPod_TaskAsync(_this, pod, null);
        }
        
        /// <remarks/>
        public void RefreshStorageDrsRecommendationsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, object userState) {
            // Lazily creates this operation's completion delegate once and keeps it for later
            // calls.
            if ((this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted == null)) {
                this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageDrsRecommendationsForPod_TaskOperationCompleted);
            }
            // Arguments go in signature order, _this then pod. The returned reference is delivered
            // later through the completed event, not from this method.
            this.InvokeAsync("RefreshStorageDrsRecommendationsForPod_Task", new object[] {
                        _this,
                        pod}, this.RefreshStorageDrsRecommendationsForPod_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework callback into the typed completed event for this operation, and is
        /// skipped when nothing is subscribed.
        /// </summary>
        private void OnRefreshStorageDrsRecommendationsForPod_TaskOperationCompleted(object arg) {
            if ((this.RefreshStorageDrsRecommendationsForPod_TaskCompleted != null)) {
                // The cast depends on the framework always passing InvokeCompletedEventArgs here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes invokeArgs.Results into a typed event
                // argument so the subscriber can read the returned reference. Error and Cancelled
                // go along with it.
                this.RefreshStorageDrsRecommendationsForPod_TaskCompleted(this, new RefreshStorageDrsRecommendationsForPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureStorageDrsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify) {
            // Four arguments in signature order: _this at index 0, pod at 1, spec at 2 and the
            // modify flag at 3. The bool is boxed into the array and written as a boolean element.
            object[] results = this.Invoke("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify});
            // The returnval reference at index 0 becomes the method's result.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureStorageDrsForPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the same four arguments in the same order, followed by the
            // framework's callback and state.
            return this.BeginInvoke("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureStorageDrsForPod_Task(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginConfigureStorageDrsForPod_Task and rethrows any
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            // The cast is the same as in the blocking method, on index 0 of the finished call's
            // results.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConfigureStorageDrsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify) {
            // Forwards with a null userState.
            this.ConfigureStorageDrsForPod_TaskAsync(_this, pod, spec, modify, null);
        }
        
        /// <remarks/>
        public void ConfigureStorageDrsForPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, bool modify, object userState) {
            // Creates the completion delegate on first use only.
            if ((this.ConfigureStorageDrsForPod_TaskOperationCompleted == null)) {
                this.ConfigureStorageDrsForPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureStorageDrsForPod_TaskOperationCompleted);
            }
            // The position of modify matters. Moving it would shift spec and modify against the
            // parameter list the framework maps by position.
            this.InvokeAsync("ConfigureStorageDrsForPod_Task", new object[] {
                        _this,
                        pod,
                        spec,
                        modify}, this.ConfigureStorageDrsForPod_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ConfigureStorageDrsForPod_TaskCompleted, and only when at least one handler is
        /// attached.
        /// </summary>
        private void OnConfigureStorageDrsForPod_TaskOperationCompleted(object arg) {
            if ((this.ConfigureStorageDrsForPod_TaskCompleted != null)) {
                // The framework passes InvokeCompletedEventArgs to completion callbacks, which
                // makes this cast valid.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed argument can expose the returned reference.
                this.ConfigureStorageDrsForPod_TaskCompleted(this, new ConfigureStorageDrsForPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault ValidateStoragePodConfig(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec) {
            // The declared return type is LocalizedMethodFault, so a fault object carried in a
            // normal reply is returned as data, not thrown. Only a SOAP fault or a transport
            // failure throws from Invoke.
            object[] results = this.Invoke("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec});
            // The returnval element at index 0 is cast to LocalizedMethodFault. A reply without
            // that element produces null.
            return ((LocalizedMethodFault)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateStoragePodConfig(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts validation without blocking. The three arguments keep their signature order.
            return this.BeginInvoke("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public LocalizedMethodFault EndValidateStoragePodConfig(System.IAsyncResult asyncResult) {
            // Waits for the pending validation if needed and rethrows errors from the call itself.
            object[] results = this.EndInvoke(asyncResult);
            // Same index-0 cast as the blocking form.
            return ((LocalizedMethodFault)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateStoragePodConfigAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec) {
            // Forwards with a null userState.
            this.ValidateStoragePodConfigAsync(_this, pod, spec, null);
        }
        
        /// <remarks/>
        public void ValidateStoragePodConfigAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, object userState) {
            // One shared completion delegate for all ValidateStoragePodConfigAsync calls, created
            // on first use.
            if ((this.ValidateStoragePodConfigOperationCompleted == null)) {
                this.ValidateStoragePodConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateStoragePodConfigOperationCompleted);
            }
            // _this, pod and spec are packed at indexes 0, 1 and 2.
            this.InvokeAsync("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec}, this.ValidateStoragePodConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ValidateStoragePodConfigAsync, skipped when there are no
        /// subscribers.
        /// </summary>
        private void OnValidateStoragePodConfigOperationCompleted(object arg) {
            if ((this.ValidateStoragePodConfigCompleted != null)) {
                // The framework's argument type for completion callbacks is
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, which holds the LocalizedMethodFault, is handed to the typed event
                // argument along with Error and Cancelled.
                this.ValidateStoragePodConfigCompleted(this, new ValidateStoragePodConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StoragePlacementResult RecommendDatastores(ManagedObjectReference _this, StoragePlacementSpec storageSpec) {
            // Two arguments, _this and storageSpec. The whole StoragePlacementSpec object graph is
            // serialized by XmlSerializer into the request body.
            object[] results = this.Invoke("RecommendDatastores", new object[] {
                        _this,
                        storageSpec});
            // The StoragePlacementResult comes from the returnval element at index 0.
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommendDatastores(ManagedObjectReference _this, StoragePlacementSpec storageSpec, System.AsyncCallback callback, object asyncState) {
            // The Begin form of RecommendDatastores keeps the same argument order.
            return this.BeginInvoke("RecommendDatastores", new object[] {
                        _this,
                        storageSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public StoragePlacementResult EndRecommendDatastores(System.IAsyncResult asyncResult) {
            // Completes the pending call, rethrowing any error, and returns the result array.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to StoragePlacementResult, as in the blocking method.
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <remarks/>
        public void RecommendDatastoresAsync(ManagedObjectReference _this, StoragePlacementSpec storageSpec) {
            // Forwards with a null userState.
            this.RecommendDatastoresAsync(_this, storageSpec, null);
        }
        
        /// <remarks/>
        public void RecommendDatastoresAsync(ManagedObjectReference _this, StoragePlacementSpec storageSpec, object userState) {
            // Lazily creates the completion delegate for RecommendDatastores.
            if ((this.RecommendDatastoresOperationCompleted == null)) {
                this.RecommendDatastoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendDatastoresOperationCompleted);
            }
            // storageSpec sits at index 1, right after _this.
            this.InvokeAsync("RecommendDatastores", new object[] {
                        _this,
                        storageSpec}, this.RecommendDatastoresOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for RecommendDatastoresAsync, which does nothing without subscribers.
        /// </summary>
        private void OnRecommendDatastoresOperationCompleted(object arg) {
            if ((this.RecommendDatastoresCompleted != null)) {
                // Casts to the framework's completion argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so subscribers can read the StoragePlacementResult.
                this.RecommendDatastoresCompleted(this, new RecommendDatastoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelTask(ManagedObjectReference _this) {
            // A single-element array: _this alone names the object the operation acts on. Nothing
            // is returned.
            this.Invoke("CancelTask", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCancelTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with the single _this argument, plus the framework callback and state.
            return this.BeginInvoke("CancelTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCancelTask(System.IAsyncResult asyncResult) {
            // Ends the call. Any error from the server or the transport is rethrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CancelTaskAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.CancelTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void CancelTaskAsync(ManagedObjectReference _this, object userState) {
            // The CancelTask completion delegate is created once and reused.
            if ((this.CancelTaskOperationCompleted == null)) {
                this.CancelTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelTaskOperationCompleted);
            }
            // Only _this is sent, at index 0.
            this.InvokeAsync("CancelTask", new object[] {
                        _this}, this.CancelTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CancelTaskAsync, skipped when no one is subscribed.
        /// </summary>
        private void OnCancelTaskOperationCompleted(object arg) {
            if ((this.CancelTaskCompleted != null)) {
                // The framework always supplies InvokeCompletedEventArgs here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so a plain AsyncCompletedEventArgs is raised without Results.
                this.CancelTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateProgress(ManagedObjectReference _this, int percentDone) {
            // percentDone is boxed into the array and written as an integer element. No range
            // check happens here, so a value such as 40, 150 or -5 reaches the server unchanged.
            this.Invoke("UpdateProgress", new object[] {
                        _this,
                        percentDone});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProgress(ManagedObjectReference _this, int percentDone, System.AsyncCallback callback, object asyncState) {
            // Begin form. The percentage keeps index 1.
            return this.BeginInvoke("UpdateProgress", new object[] {
                        _this,
                        percentDone}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateProgress(System.IAsyncResult asyncResult) {
            // Finishes the update call and rethrows any error. There is no result to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone) {
            // Forwards with a null userState.
            this.UpdateProgressAsync(_this, percentDone, null);
        }
        
        /// <remarks/>
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone, object userState) {
            // The UpdateProgress completion delegate is built on first use.
            if ((this.UpdateProgressOperationCompleted == null)) {
                this.UpdateProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProgressOperationCompleted);
            }
            // _this at index 0 and percentDone at index 1, matching the signature.
            this.InvokeAsync("UpdateProgress", new object[] {
                        _this,
                        percentDone}, this.UpdateProgressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for UpdateProgressAsync, skipped without subscribers.
        /// </summary>
        private void OnUpdateProgressOperationCompleted(object arg) {
            if ((this.UpdateProgressCompleted != null)) {
                // The cast relies on the framework's completion argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, cancellation flag and user state are passed on, because the
                // operation is void.
                this.UpdateProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // result is typed object, so XmlSerializer writes it with an xsi:type attribute naming
            // its runtime type, and that type must be one the serializer can handle. A null result
            // or fault is placed in the array as null. The order is _this, state, result, fault at
            // indexes 0 to 3.
            this.Invoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same four arguments in the same order.
            return this.BeginInvoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetTaskState(System.IAsyncResult asyncResult) {
            // Completes SetTaskState and rethrows failures. There is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // Forwards with a null userState.
            this.SetTaskStateAsync(_this, state, result, fault, null);
        }
        
        /// <remarks/>
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, object userState) {
            // The SetTaskState completion delegate is created once and kept in the field.
            if ((this.SetTaskStateOperationCompleted == null)) {
                this.SetTaskStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskStateOperationCompleted);
            }
            // result and fault share index slots 2 and 3. Swapping them would not compile for a
            // LocalizedMethodFault argument, but any object fits the result slot.
            this.InvokeAsync("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault}, this.SetTaskStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for SetTaskStateAsync, which does nothing without subscribers.
        /// </summary>
        private void OnSetTaskStateOperationCompleted(object arg) {
            if ((this.SetTaskStateCompleted != null)) {
                // The framework passes InvokeCompletedEventArgs, so this cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so no Results are forwarded.
                this.SetTaskStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskDescription(ManagedObjectReference _this, LocalizableMessage description) {
            // description is a LocalizableMessage object serialized as the second child element,
            // after _this.
            this.Invoke("SetTaskDescription", new object[] {
                        _this,
                        description});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetTaskDescription(ManagedObjectReference _this, LocalizableMessage description, System.AsyncCallback callback, object asyncState) {
            // Begin form for SetTaskDescription.
            return this.BeginInvoke("SetTaskDescription", new object[] {
                        _this,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetTaskDescription(System.IAsyncResult asyncResult) {
            // Ends the call and rethrows any error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description) {
            // Forwards with a null userState.
            this.SetTaskDescriptionAsync(_this, description, null);
        }
        
        /// <remarks/>
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description, object userState) {
            // The completion delegate is created lazily, as for the other operations.
            if ((this.SetTaskDescriptionOperationCompleted == null)) {
                this.SetTaskDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskDescriptionOperationCompleted);
            }
            // Arguments in signature order, _this then description.
            this.InvokeAsync("SetTaskDescription", new object[] {
                        _this,
                        description}, this.SetTaskDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for SetTaskDescriptionAsync, skipped when no handler is attached.
        /// </summary>
        private void OnSetTaskDescriptionOperationCompleted(object arg) {
            if ((this.SetTaskDescriptionCompleted != null)) {
                // Casts to the framework's completion argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation, so a plain AsyncCompletedEventArgs is raised.
                this.SetTaskDescriptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadNextTasks(ManagedObjectReference _this, int maxCount) {
            // maxCount, for example 10, is sent as an integer element. This method does not check
            // or limit it.
            object[] results = this.Invoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount});
            // The reply's returnval elements come back as a TaskInfo array at index 0, cast
            // directly.
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadNextTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Begin form of ReadNextTasks, with maxCount at index 1.
            return this.BeginInvoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo[] EndReadNextTasks(System.IAsyncResult asyncResult) {
            // Completes the pending read and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Casts index 0 to TaskInfo[], as the blocking form does.
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadNextTasksAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // The ReadNextTasks completion delegate is created on first use.
            if ((this.ReadNextTasksOperationCompleted == null)) {
                this.ReadNextTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNextTasksOperationCompleted);
            }
            // _this and maxCount are packed in signature order.
            this.InvokeAsync("ReadNextTasks", new object[] {
                        _this,
                        maxCount}, this.ReadNextTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ReadNextTasksAsync, which does nothing without subscribers.
        /// </summary>
        private void OnReadNextTasksOperationCompleted(object arg) {
            if ((this.ReadNextTasksCompleted != null)) {
                // The framework supplies InvokeCompletedEventArgs to this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so subscribers can read the TaskInfo array.
                this.ReadNextTasksCompleted(this, new ReadNextTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadPreviousTasks(ManagedObjectReference _this, int maxCount) {
            // Has the same shape as ReadNextTasks but calls the ReadPreviousTasks operation.
            // maxCount is passed through unchecked.
            object[] results = this.Invoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount});
            // Index 0 is cast to TaskInfo[].
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReadPreviousTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same argument order.
            return this.BeginInvoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo[] EndReadPreviousTasks(System.IAsyncResult asyncResult) {
            // Finishes the call and rethrows failures.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to TaskInfo[], as in the blocking method.
            return ((TaskInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadPreviousTasksAsync(_this, maxCount, null);
        }
        
        /// <remarks/>
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // The ReadPreviousTasks completion delegate is created once.
            if ((this.ReadPreviousTasksOperationCompleted == null)) {
                this.ReadPreviousTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPreviousTasksOperationCompleted);
            }
            // Arguments in signature order.
            this.InvokeAsync("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount}, this.ReadPreviousTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for ReadPreviousTasksAsync, skipped without subscribers.
        /// </summary>
        private void OnReadPreviousTasksOperationCompleted(object arg) {
            if ((this.ReadPreviousTasksCompleted != null)) {
                // The cast relies on the framework's completion argument type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded to the typed event argument.
                this.ReadPreviousTasksCompleted(this, new ReadPreviousTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter) {
            // filter is a TaskFilterSpec serialized whole as the second element.
            object[] results = this.Invoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter});
            // The returnval at index 0 is cast to ManagedObjectReference and returned.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            // Begin form of CreateCollectorForTasks.
            return this.BeginInvoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateCollectorForTasks(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter) {
            // Forwards with a null userState.
            this.CreateCollectorForTasksAsync(_this, filter, null);
        }
        
        /// <remarks/>
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter, object userState) {
            // The completion delegate for this operation is created lazily.
            if ((this.CreateCollectorForTasksOperationCompleted == null)) {
                this.CreateCollectorForTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForTasksOperationCompleted);
            }
            // _this then filter, matching the signature.
            this.InvokeAsync("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, this.CreateCollectorForTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CreateCollectorForTasksAsync, which does nothing without
        /// subscribers.
        /// </summary>
        private void OnCreateCollectorForTasksOperationCompleted(object arg) {
            if ((this.CreateCollectorForTasksCompleted != null)) {
                // The framework passes InvokeCompletedEventArgs here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so subscribers can read the returned reference.
                this.CreateCollectorForTasksCompleted(this, new CreateCollectorForTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo CreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            // Seven arguments at indexes 0 to 6: _this, obj, taskTypeId, initiatedBy, cancelable,
            // parentTaskKey, activationId. Four of them are strings, so swapping any two compiles
            // but sends values under the wrong element names.
            object[] results = this.Invoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId});
            // Index 0 is cast to TaskInfo and returned.
            return ((TaskInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same seven arguments in the same order.
            return this.BeginInvoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, callback, asyncState);
        }
        
        /// <remarks/>
        public TaskInfo EndCreateTask(System.IAsyncResult asyncResult) {
            // Finishes CreateTask and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to TaskInfo, as in the blocking method.
            return ((TaskInfo)(results[0]));
        }
        
        /// <remarks/>
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            // Forwards all seven arguments with a null userState.
            this.CreateTaskAsync(_this, obj, taskTypeId, initiatedBy, cancelable, parentTaskKey, activationId, null);
        }
        
        /// <remarks/>
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, object userState) {
            // The CreateTask completion delegate is created once and reused.
            if ((this.CreateTaskOperationCompleted == null)) {
                this.CreateTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTaskOperationCompleted);
            }
            // The array order must follow the signature, because the framework maps entries to
            // parameters by position.
            this.InvokeAsync("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, this.CreateTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CreateTaskAsync, skipped when nothing is subscribed.
        /// </summary>
        private void OnCreateTaskOperationCompleted(object arg) {
            if ((this.CreateTaskCompleted != null)) {
                // The framework always supplies InvokeCompletedEventArgs to this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so subscribers can read the TaskInfo.
                this.CreateTaskCompleted(this, new CreateTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSearchResult[] RetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            // Eight arguments at indexes 0 to 7. The three bools exactMatch, findUsers and
            // findGroups sit at 5, 6 and 7, and the four strings at 1 to 4, so a swap within
            // either group compiles but changes the request.
            object[] results = this.Invoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups});
            // The returnval elements come back as a UserSearchResult array at index 0.
            return ((UserSearchResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, System.AsyncCallback callback, object asyncState) {
            // Begin form of RetrieveUserGroups with the same eight arguments in the same order.
            return this.BeginInvoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserSearchResult[] EndRetrieveUserGroups(System.IAsyncResult asyncResult) {
            // Completes the pending search and rethrows any error from it.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 is cast to UserSearchResult[], as in the blocking method.
            return ((UserSearchResult[])(results[0]));
        }
    }
}
