/*
 * Exposes a run of vim25 SOAP operations on the VimService client: fault-tolerance control of a
 * virtual machine, display topology, recording and replay, disk promotion, screenshots, USB scan
 * codes, changed-disk-area queries and the unowned-files query. Each operation comes in three call
 * styles, all built on the SoapHttpClientProtocol base: a blocking method over Invoke, a Begin/End
 * pair over BeginInvoke and EndInvoke, and an event-based ...Async method over InvokeAsync. In the
 * event style, a SendOrPostCallback field per operation is created on first use. It routes
 * completion to a private On...OperationCompleted handler, which wraps the raw
 * InvokeCompletedEventArgs in a typed argument and raises the matching ...Completed event. In
 * every style, the operation name string and the order of the argument array must agree with the
 * attributed synchronous method, because the base class reads the SOAP element names and parameter
 * layout from that method.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        private void OnMakePrimaryVM_TaskOperationCompleted(object arg) {
            // Runs when an InvokeAsync call for MakePrimaryVM_Task finishes, on the
            // synchronization context that the base class captured when the call was started. If
            // nothing is subscribed to MakePrimaryVM_TaskCompleted, the outcome is dropped
            // silently, and so is any error.
            if ((this.MakePrimaryVM_TaskCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs as a plain object,
                // so the cast is needed to reach Results (the deserialized return values), Error,
                // Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results move into the operation-specific argument type, which gives
                // subscribers a typed result. A subscriber should check Error and Cancelled before
                // using that result, because a failed or cancelled call has no usable return
                // value.
                this.MakePrimaryVM_TaskCompleted(this, new MakePrimaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference TerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Blocks until the server replies. Invoke serializes the array by position against
            // this method's parameters, so _this (the object the operation runs on) must stay
            // first and vm second. A SOAP fault from the server surfaces as an exception here, not
            // as a return value.
            object[] results = this.Invoke("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm});
            // Element 0 holds the value read from the returnval element. For these _Task
            // operations it is a reference to the server-side task that tracks the work, so the
            // work itself may still be running when this method returns.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginTerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The IAsyncResult returned here must later
            // be passed to EndTerminateFaultTolerantVM_Task to get the result, and callback, when
            // given, runs once the reply has arrived.
            return this.BeginInvoke("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndTerminateFaultTolerantVM_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the reply has not come yet. It is also where any failure of the
            // request is rethrown, so errors never appear at Begin time.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking method, because both paths share the serialization
            // metadata of TerminateFaultTolerantVM_Task.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Convenience overload that forwards a null user state. Several calls started this way
            // at the same time cannot be told apart in the completed event.
            this.TerminateFaultTolerantVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            // The callback delegate is built only on the first event-style call and kept in the
            // field, so later calls reuse it instead of allocating a new delegate each time.
            if ((this.TerminateFaultTolerantVM_TaskOperationCompleted == null)) {
                this.TerminateFaultTolerantVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateFaultTolerantVM_TaskOperationCompleted);
            }
            // Returns at once. The outcome, including any failure, arrives only through
            // TerminateFaultTolerantVM_TaskCompleted, and userState comes back unchanged in that
            // event's argument so the caller can match replies to requests.
            this.InvokeAsync("TerminateFaultTolerantVM_Task", new object[] {
                        _this,
                        vm}, this.TerminateFaultTolerantVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for TerminateFaultTolerantVM_TaskAsync, reached only through the
        /// delegate cached in the field checked above.
        /// </summary>
        private void OnTerminateFaultTolerantVM_TaskOperationCompleted(object arg) {
            if ((this.TerminateFaultTolerantVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Arguments are passed to the typed constructor in the order Results, Error,
                // Cancelled, UserState, the same order used by every result-carrying handler in
                // this class.
                this.TerminateFaultTolerantVM_TaskCompleted(this, new TerminateFaultTolerantVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
            // Sends the same two references as TerminateFaultTolerantVM_Task. Only the operation
            // name differs, and that name selects both the SOAP body element and the metadata the
            // base class looks up.
            object[] results = this.Invoke("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm});
            // The returned reference again names the server task, not the finished state of the
            // secondary virtual machine.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
            // This string must equal the name of the synchronous method. BeginInvoke finds the
            // SOAP attributes through that name, not through this Begin method, which carries none
            // of its own.
            return this.BeginInvoke("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDisableSecondaryVM_Task(System.IAsyncResult asyncResult) {
            // Must be called exactly once with the IAsyncResult from BeginDisableSecondaryVM_Task.
            // Passing a result from a different operation would pair the reply with the wrong
            // metadata.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
            this.DisableSecondaryVM_TaskAsync(_this, vm, null);
        }
        
        /// <remarks/>
        public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
            if ((this.DisableSecondaryVM_TaskOperationCompleted == null)) {
                // Lazily cached like every other completion delegate here. Clearing the field
                // would only cause it to be rebuilt on the next call.
                this.DisableSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSecondaryVM_TaskOperationCompleted);
            }
            // Argument order matches DisableSecondaryVM_Task exactly; this array and the ones in
            // the blocking and Begin methods have to be kept in step when parameters change.
            this.InvokeAsync("DisableSecondaryVM_Task", new object[] {
                        _this,
                        vm}, this.DisableSecondaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnDisableSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.DisableSecondaryVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises DisableSecondaryVM_TaskCompleted on the captured context. For a Windows
                // Forms or WPF caller that is usually the thread that started the call, so
                // handlers there can touch UI state directly.
                this.DisableSecondaryVM_TaskCompleted(this, new DisableSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EnableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Adds a third reference, host, after vm. The wrapped request lists child elements in
            // parameter order, so the array position and the method signature must agree.
            object[] results = this.Invoke("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // The array here must carry _this, vm and host in the same order as in
            // EnableSecondaryVM_Task, or the reply would be matched against a mis-ordered request.
            return this.BeginInvoke("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndEnableSecondaryVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The cast mirrors the synchronous method, since both read element 0 of a results
            // array built from the same returnval mapping.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Forwards with a null user state, keeping vm and host in their declared order.
            this.EnableSecondaryVM_TaskAsync(_this, vm, host, null);
        }
        
        /// <remarks/>
        public void EnableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, object userState) {
            if ((this.EnableSecondaryVM_TaskOperationCompleted == null)) {
                this.EnableSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableSecondaryVM_TaskOperationCompleted);
            }
            // Completion goes to OnEnableSecondaryVM_TaskOperationCompleted through the cached
            // delegate; userState rides along untouched.
            this.InvokeAsync("EnableSecondaryVM_Task", new object[] {
                        _this,
                        vm,
                        host}, this.EnableSecondaryVM_TaskOperationCompleted, userState);
        }
        
        private void OnEnableSecondaryVM_TaskOperationCompleted(object arg) {
            if ((this.EnableSecondaryVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Each operation has its own typed argument class, so a handler for one operation
                // never receives another operation's result type.
                this.EnableSecondaryVM_TaskCompleted(this, new EnableSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetDisplayTopology(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("displays")] VirtualMachineDisplayTopology[] displays) {
            // SetDisplayTopology has no return value, so the array Invoke returns is discarded.
            // Because of the XmlElement attribute on displays, each array item is written as its
            // own repeated displays element, with no enclosing array element.
            this.Invoke("SetDisplayTopology", new object[] {
                        _this,
                        displays});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetDisplayTopology(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays, System.AsyncCallback callback, object asyncState) {
            // The Begin method carries no attribute for displays; the repeated-element form still
            // applies because serialization metadata comes from SetDisplayTopology by name.
            return this.BeginInvoke("SetDisplayTopology", new object[] {
                        _this,
                        displays}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetDisplayTopology(System.IAsyncResult asyncResult) {
            // EndInvoke is still needed for a void operation: it completes the call and is where a
            // server fault or transport failure is raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetDisplayTopologyAsync(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays) {
            this.SetDisplayTopologyAsync(_this, displays, null);
        }
        
        /// <remarks/>
        public void SetDisplayTopologyAsync(ManagedObjectReference _this, VirtualMachineDisplayTopology[] displays, object userState) {
            if ((this.SetDisplayTopologyOperationCompleted == null)) {
                // Same lazy creation as the other operations. The delegate points at a handler
                // that reports no result value.
                this.SetDisplayTopologyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDisplayTopologyOperationCompleted);
            }
            this.InvokeAsync("SetDisplayTopology", new object[] {
                        _this,
                        displays}, this.SetDisplayTopologyOperationCompleted, userState);
        }
        
        private void OnSetDisplayTopologyOperationCompleted(object arg) {
            if ((this.SetDisplayTopologyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no value to return, the plain AsyncCompletedEventArgs is used and
                // invokeArgs.Results is left unread; subscribers learn only about errors,
                // cancellation and the user state.
                this.SetDisplayTopologyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StartRecording_Task(ManagedObjectReference _this, string name, string description) {
            // name and description go out as strings after _this. Since neither parameter is
            // marked nillable, a null string is left out of the request rather than sent as empty
            // text.
            object[] results = this.Invoke("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description});
            // Like the other _Task calls, this yields a task reference that tracks the recording
            // start on the server.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStartRecording_Task(ManagedObjectReference _this, string name, string description, System.AsyncCallback callback, object asyncState) {
            // Begin form of StartRecording_Task; name must stay before description in every one of
            // the three arrays for this operation.
            return this.BeginInvoke("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndStartRecording_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void StartRecording_TaskAsync(ManagedObjectReference _this, string name, string description) {
            // Forwards all three operation arguments unchanged and adds a null user state.
            this.StartRecording_TaskAsync(_this, name, description, null);
        }
        
        /// <remarks/>
        public void StartRecording_TaskAsync(ManagedObjectReference _this, string name, string description, object userState) {
            if ((this.StartRecording_TaskOperationCompleted == null)) {
                this.StartRecording_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartRecording_TaskOperationCompleted);
            }
            // The request is queued and this method returns. A later StartRecording_TaskCompleted
            // event carries either the task reference or the error.
            this.InvokeAsync("StartRecording_Task", new object[] {
                        _this,
                        name,
                        description}, this.StartRecording_TaskOperationCompleted, userState);
        }
        
        private void OnStartRecording_TaskOperationCompleted(object arg) {
            if ((this.StartRecording_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion in StartRecording_TaskCompletedEventArgs, whose result is
                // the task reference from element 0 of Results.
                this.StartRecording_TaskCompleted(this, new StartRecording_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StopRecording_Task(ManagedObjectReference _this) {
            // StopRecording_Task needs only the target object, so the argument array has a single
            // element.
            object[] results = this.Invoke("StopRecording_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStopRecording_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // A single-element array again, followed by the base class's callback and state
            // parameters, which are not part of the SOAP body.
            return this.BeginInvoke("StopRecording_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndStopRecording_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same result shape as StopRecording_Task: one task reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void StopRecording_TaskAsync(ManagedObjectReference _this) {
            this.StopRecording_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void StopRecording_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.StopRecording_TaskOperationCompleted == null)) {
                // Delegate cached on first use. It routes to
                // OnStopRecording_TaskOperationCompleted, not to the handler for starting a
                // recording.
                this.StopRecording_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopRecording_TaskOperationCompleted);
            }
            this.InvokeAsync("StopRecording_Task", new object[] {
                        _this}, this.StopRecording_TaskOperationCompleted, userState);
        }
        
        private void OnStopRecording_TaskOperationCompleted(object arg) {
            if ((this.StopRecording_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only when a handler is attached; otherwise the completed stop-recording
                // result is discarded.
                this.StopRecording_TaskCompleted(this, new StopRecording_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StartReplaying_Task(ManagedObjectReference _this, ManagedObjectReference replaySnapshot) {
            // replaySnapshot goes second and names the snapshot to replay from, as a reference
            // passed through without any check on the client.
            object[] results = this.Invoke("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStartReplaying_Task(ManagedObjectReference _this, ManagedObjectReference replaySnapshot, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same two-element array; callback and asyncState stay outside the
            // SOAP body.
            return this.BeginInvoke("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndStartReplaying_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is again the task reference for the replay start.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void StartReplaying_TaskAsync(ManagedObjectReference _this, ManagedObjectReference replaySnapshot) {
            this.StartReplaying_TaskAsync(_this, replaySnapshot, null);
        }
        
        /// <remarks/>
        public void StartReplaying_TaskAsync(ManagedObjectReference _this, ManagedObjectReference replaySnapshot, object userState) {
            if ((this.StartReplaying_TaskOperationCompleted == null)) {
                // Lazily built delegate for StartReplaying_TaskAsync, reused by every later call
                // on this client instance.
                this.StartReplaying_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartReplaying_TaskOperationCompleted);
            }
            this.InvokeAsync("StartReplaying_Task", new object[] {
                        _this,
                        replaySnapshot}, this.StartReplaying_TaskOperationCompleted, userState);
        }
        
        private void OnStartReplaying_TaskOperationCompleted(object arg) {
            if ((this.StartReplaying_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds StartReplaying_TaskCompletedEventArgs from the raw completion values in
                // the fixed four-value order.
                this.StartReplaying_TaskCompleted(this, new StartReplaying_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference StopReplaying_Task(ManagedObjectReference _this) {
            // Like StopRecording_Task, only the target object is sent.
            object[] results = this.Invoke("StopReplaying_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginStopReplaying_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("StopReplaying_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndStopReplaying_Task(System.IAsyncResult asyncResult) {
            // Any fault reported for stopping the replay is thrown here rather than in
            // BeginStopReplaying_Task.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void StopReplaying_TaskAsync(ManagedObjectReference _this) {
            this.StopReplaying_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void StopReplaying_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.StopReplaying_TaskOperationCompleted == null)) {
                // Same caching rule: the callback field is filled once and then shared by later
                // StopReplaying_TaskAsync calls.
                this.StopReplaying_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopReplaying_TaskOperationCompleted);
            }
            this.InvokeAsync("StopReplaying_Task", new object[] {
                        _this}, this.StopReplaying_TaskOperationCompleted, userState);
        }
        
        private void OnStopReplaying_TaskOperationCompleted(object arg) {
            if ((this.StopReplaying_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the result to StopReplaying_TaskCompleted subscribers on the context
                // captured when the call started.
                this.StopReplaying_TaskCompleted(this, new StopReplaying_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PromoteDisks_Task(ManagedObjectReference _this, bool unlink, [System.Xml.Serialization.XmlElementAttribute("disks")] VirtualDisk[] disks) {
            // unlink is a bool boxed into the object array. disks uses the repeated-element form,
            // one disks element per VirtualDisk, in array order.
            object[] results = this.Invoke("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks});
            // Returns the task reference for the disk promotion; the promotion itself proceeds on
            // the server.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPromoteDisks_Task(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks, System.AsyncCallback callback, object asyncState) {
            // The boolean and the array keep the same positions as in PromoteDisks_Task, which the
            // base class relies on when it writes the request.
            return this.BeginInvoke("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndPromoteDisks_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void PromoteDisks_TaskAsync(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks) {
            // Passes unlink and disks through unchanged and adds a null user state.
            this.PromoteDisks_TaskAsync(_this, unlink, disks, null);
        }
        
        /// <remarks/>
        public void PromoteDisks_TaskAsync(ManagedObjectReference _this, bool unlink, VirtualDisk[] disks, object userState) {
            if ((this.PromoteDisks_TaskOperationCompleted == null)) {
                this.PromoteDisks_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPromoteDisks_TaskOperationCompleted);
            }
            // Three request values plus the cached callback and the caller's userState; only the
            // first three are serialized.
            this.InvokeAsync("PromoteDisks_Task", new object[] {
                        _this,
                        unlink,
                        disks}, this.PromoteDisks_TaskOperationCompleted, userState);
        }
        
        private void OnPromoteDisks_TaskOperationCompleted(object arg) {
            if ((this.PromoteDisks_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion for PromoteDisks_TaskCompleted subscribers, who should
                // check Error before reading the task reference.
                this.PromoteDisks_TaskCompleted(this, new PromoteDisks_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScreenshot_Task(ManagedObjectReference _this) {
            // Takes only the target object. The result is a task reference, not image data.
            object[] results = this.Invoke("CreateScreenshot_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateScreenshot_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateScreenshot_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateScreenshot_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as CreateScreenshot_Task; the task reference is what the server placed in
            // returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this) {
            this.CreateScreenshot_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void CreateScreenshot_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.CreateScreenshot_TaskOperationCompleted == null)) {
                this.CreateScreenshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScreenshot_TaskOperationCompleted);
            }
            // Event-style call for the screenshot task. The reply surfaces through
            // CreateScreenshot_TaskCompleted via the cached delegate.
            this.InvokeAsync("CreateScreenshot_Task", new object[] {
                        _this}, this.CreateScreenshot_TaskOperationCompleted, userState);
        }
        
        private void OnCreateScreenshot_TaskOperationCompleted(object arg) {
            if ((this.CreateScreenshot_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only when subscribed, with the task reference inside
                // CreateScreenshot_TaskCompletedEventArgs.
                this.CreateScreenshot_TaskCompleted(this, new CreateScreenshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int PutUsbScanCodes(ManagedObjectReference _this, UsbScanCodeSpec spec) {
            // PutUsbScanCodes is a plain call, not a _Task operation: it returns an int straight
            // from the reply instead of a task reference.
            object[] results = this.Invoke("PutUsbScanCodes", new object[] {
                        _this,
                        spec});
            // results[0] holds a boxed int, so the cast unboxes it. Unboxing needs the exact type
            // and does not convert between numeric types.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPutUsbScanCodes(ManagedObjectReference _this, UsbScanCodeSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PutUsbScanCodes", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndPutUsbScanCodes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the blocking call; the int comes back only once the call has
            // completed.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PutUsbScanCodesAsync(ManagedObjectReference _this, UsbScanCodeSpec spec) {
            this.PutUsbScanCodesAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void PutUsbScanCodesAsync(ManagedObjectReference _this, UsbScanCodeSpec spec, object userState) {
            if ((this.PutUsbScanCodesOperationCompleted == null)) {
                // Delegate for PutUsbScanCodesAsync, created once per client instance.
                this.PutUsbScanCodesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPutUsbScanCodesOperationCompleted);
            }
            this.InvokeAsync("PutUsbScanCodes", new object[] {
                        _this,
                        spec}, this.PutUsbScanCodesOperationCompleted, userState);
        }
        
        private void OnPutUsbScanCodesOperationCompleted(object arg) {
            if ((this.PutUsbScanCodesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // PutUsbScanCodesCompletedEventArgs carries the int result from Results alongside
                // any error.
                this.PutUsbScanCodesCompleted(this, new PutUsbScanCodesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DiskChangeInfo QueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            // Five arguments in a fixed order. deviceKey (int) and startOffset (long) are boxed,
            // and changeId is a string, so a swapped position would either be written under
            // another parameter's element or fail to serialize.
            object[] results = this.Invoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId});
            // The reply is a single DiskChangeInfo object, read from returnval like the other
            // results.
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryChangedDiskAreas(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, System.AsyncCallback callback, object asyncState) {
            // The Begin form carries the same five values; snapshot stays second, directly after
            // _this.
            return this.BeginInvoke("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, callback, asyncState);
        }
        
        /// <remarks/>
        public DiskChangeInfo EndQueryChangedDiskAreas(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Result retrieval for the Begin form of QueryChangedDiskAreas; a fault for the query
            // is raised here.
            return ((DiskChangeInfo)(results[0]));
        }
        
        /// <remarks/>
        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId) {
            // Forwards all five query values unchanged and adds a null user state.
            this.QueryChangedDiskAreasAsync(_this, snapshot, deviceKey, startOffset, changeId, null);
        }
        
        /// <remarks/>
        public void QueryChangedDiskAreasAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId, object userState) {
            if ((this.QueryChangedDiskAreasOperationCompleted == null)) {
                this.QueryChangedDiskAreasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryChangedDiskAreasOperationCompleted);
            }
            // Non-blocking query whose DiskChangeInfo result arrives later through
            // QueryChangedDiskAreasCompleted.
            this.InvokeAsync("QueryChangedDiskAreas", new object[] {
                        _this,
                        snapshot,
                        deviceKey,
                        startOffset,
                        changeId}, this.QueryChangedDiskAreasOperationCompleted, userState);
        }
        
        private void OnQueryChangedDiskAreasOperationCompleted(object arg) {
            if ((this.QueryChangedDiskAreasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Moves the raw DiskChangeInfo result and status into
                // QueryChangedDiskAreasCompletedEventArgs for subscribers.
                this.QueryChangedDiskAreasCompleted(this, new QueryChangedDiskAreasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryUnownedFiles(ManagedObjectReference _this) {
            // Only the target object is sent. The reply maps to a string array, built from
            // repeated returnval elements.
            object[] results = this.Invoke("QueryUnownedFiles", new object[] {
                        _this});
            // Element 0 is the whole string array, not its first string, because the return value
            // takes a single slot in the results array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryUnownedFiles(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form for QueryUnownedFiles, sending the same single-element array.
            return this.BeginInvoke("QueryUnownedFiles", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryUnownedFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Retrieves the string array once the Begin call completes; a server fault is rethrown
            // here.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryUnownedFilesAsync(ManagedObjectReference _this) {
            // Forwards to the overload that takes a user state, passing null, the same pattern as
            // the other operations' convenience overloads.
            this.QueryUnownedFilesAsync(_this, null);
        }
    }
}
