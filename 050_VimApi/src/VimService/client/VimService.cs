/*
 * Client-side calls for host-level operations of a SOAP service in the urn:vim25 namespace,
 * covering memory overhead queries, host reconfiguration, flags, lockdown mode, CIM tickets, IPMI,
 * hardware uptime, crypto setup, product locker location and free EPC memory. Each operation is
 * reached in up to three ways, and all of them run through SoapHttpClientProtocol: a blocking
 * method through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and event-based Async
 * overloads through InvokeAsync. The Async overloads lazily create a SendOrPostCallback field that
 * is kept for later calls, and that callback feeds a private On...OperationCompleted handler,
 * which raises the matching Completed event. The request layout comes from the attributes on the
 * blocking method, so each operation name string and the order of each parameter array must match
 * that method's signature.
 */
namespace VimService.client {
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool videoRamSizeSpecified, int numVcpus) {
            // Invoke finds this class's method named "QueryMemoryOverhead" and reads its
            // SoapDocumentMethod attribute. It builds a wrapped, literal request element in
            // urn:vim25 with one child per parameter, sends it, and blocks until the reply is
            // parsed. Array items are matched to parameters by position, so their order must
            // follow the declaration. videoRamSizeSpecified travels in the array but never becomes
            // an element of its own. Under the XmlSerializer Specified convention, false leaves
            // videoRamSize out of the request. So 0 with false means the value was not given,
            // while 0 with true sends an explicit zero.
            object[] results = this.Invoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus});
            // A SOAP fault or transport failure throws out of Invoke before this line. On success,
            // results holds the deserialized returnval element as its first entry, and the cast
            // unboxes it to long.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke sends the same request without blocking and returns at once. callback
            // runs when the reply has arrived. asyncState comes back unchanged through
            // IAsyncResult.AsyncState. The returned IAsyncResult must later be passed to
            // EndQueryMemoryOverhead to get the value or the error.
            return this.BeginInvoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndQueryMemoryOverhead(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request is still running, then returns the result array or
            // rethrows the failure. Faults from a Begin call therefore surface here, not in Begin.
            // Pass only the IAsyncResult returned by the matching Begin method.
            object[] results = this.EndInvoke(asyncResult);
            // The same single returnval element as in the blocking call is unboxed to long.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus) {
            // Passes a null userState, so the Completed event for this call carries a null
            // UserState and cannot be told apart from other calls by that value.
            this.QueryMemoryOverheadAsync(_this, memorySize, videoRamSize, videoRamSizeSpecified, numVcpus, null);
        }
        
        /// <remarks/>
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, object userState) {
            // The callback delegate is created on the first Async call only and then reused by
            // every later QueryMemoryOverheadAsync call on this instance.
            if ((this.QueryMemoryOverheadOperationCompleted == null)) {
                this.QueryMemoryOverheadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and sends the request in
            // the background. When the request finishes, it posts the stored callback through that
            // context, so under a UI context the handler runs on the UI thread. Several calls may
            // be outstanding at once. A non-null userState must be unique among the calls still
            // pending on this proxy, while null may repeat.
            this.InvokeAsync("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, this.QueryMemoryOverheadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync and receives the InvokeCompletedEventArgs
        /// built there, which is why arg can be cast directly.
        /// </summary>
        private void OnQueryMemoryOverheadOperationCompleted(object arg) {
            // With no subscriber the outcome, including any Error, is dropped, because nothing
            // else reads it.
            if ((this.QueryMemoryOverheadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed event args. A
                // handler should check Error and Cancelled before reading the returned value.
                this.QueryMemoryOverheadCompleted(this, new QueryMemoryOverheadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            // Unlike QueryMemoryOverhead, which takes separate sizes and a CPU count, this
            // operation sends the whole VirtualMachineConfigInfo as one serialized child element
            // next to _this.
            object[] results = this.Invoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo});
            // The returnval element is unboxed to long, as in QueryMemoryOverhead.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo, System.AsyncCallback callback, object asyncState) {
            // Starts the Ex request without blocking. Finish it with EndQueryMemoryOverheadEx,
            // passing the returned IAsyncResult.
            return this.BeginInvoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndQueryMemoryOverheadEx(System.IAsyncResult asyncResult) {
            // Any error from the background request is rethrown here instead of being returned in
            // the array.
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void QueryMemoryOverheadExAsync(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            // Delegates with a null userState.
            this.QueryMemoryOverheadExAsync(_this, vmConfigInfo, null);
        }
        
        /// <remarks/>
        public void QueryMemoryOverheadExAsync(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo, object userState) {
            // The delegate field is separate from the one QueryMemoryOverhead uses, so completions
            // of the two operations never reach each other's handler.
            if ((this.QueryMemoryOverheadExOperationCompleted == null)) {
                this.QueryMemoryOverheadExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadExOperationCompleted);
            }
            // The parameter array holds _this and vmConfigInfo in declaration order, matching the
            // blocking QueryMemoryOverheadEx that defines the request shape.
            this.InvokeAsync("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo}, this.QueryMemoryOverheadExOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for QueryMemoryOverheadEx, posted back on the captured context.
        /// </summary>
        private void OnQueryMemoryOverheadExOperationCompleted(object arg) {
            if ((this.QueryMemoryOverheadExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw result array in the operation's own typed args class, so
                // subscribers do not have to index or cast Results themselves.
                this.QueryMemoryOverheadExCompleted(this, new QueryMemoryOverheadExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureHostForDAS_Task(ManagedObjectReference _this) {
            // The reply holds a ManagedObjectReference rather than a status value. The "_Task"
            // suffix is part of the operation name sent on the wire and must stay as it is in the
            // string.
            object[] results = this.Invoke("ReconfigureHostForDAS_Task", new object[] {
                        _this});
            // The returned reference is deserialized from the returnval element and cast from
            // object.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureHostForDAS_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Only _this goes into the array, because the operation takes no other arguments.
            return this.BeginInvoke("ReconfigureHostForDAS_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconfigureHostForDAS_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the background call, otherwise yields the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconfigureHostForDAS_TaskAsync(ManagedObjectReference _this) {
            // Uses a null userState, so the Completed event carries no caller state.
            this.ReconfigureHostForDAS_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void ReconfigureHostForDAS_TaskAsync(ManagedObjectReference _this, object userState) {
            // Created lazily once, then reused by every ReconfigureHostForDAS_TaskAsync call on
            // this proxy.
            if ((this.ReconfigureHostForDAS_TaskOperationCompleted == null)) {
                this.ReconfigureHostForDAS_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureHostForDAS_TaskOperationCompleted);
            }
            // The callback fires after the reply is parsed or the call fails. Either way, the
            // outcome reaches subscribers only through ReconfigureHostForDAS_TaskCompleted.
            this.InvokeAsync("ReconfigureHostForDAS_Task", new object[] {
                        _this}, this.ReconfigureHostForDAS_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigureHostForDAS_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureHostForDAS_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the returned reference, and Error carries any fault. Both reach
                // the subscriber together through the typed args.
                this.ReconfigureHostForDAS_TaskCompleted(this, new ReconfigureHostForDAS_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateFlags(ManagedObjectReference _this, HostFlagInfo flagInfo) {
            // Void operation: the ResponseNamespace still applies to the empty reply, the result
            // array is ignored, and success simply means no exception was thrown.
            this.Invoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateFlags(ManagedObjectReference _this, HostFlagInfo flagInfo, System.AsyncCallback callback, object asyncState) {
            // flagInfo is serialized as one child element after _this, in the same order as in the
            // blocking method.
            return this.BeginInvoke("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateFlags(System.IAsyncResult asyncResult) {
            // Called only for its side effect of rethrowing a failure from the background request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateFlagsAsync(ManagedObjectReference _this, HostFlagInfo flagInfo) {
            // Null userState overload.
            this.UpdateFlagsAsync(_this, flagInfo, null);
        }
        
        /// <remarks/>
        public void UpdateFlagsAsync(ManagedObjectReference _this, HostFlagInfo flagInfo, object userState) {
            // Same lazy creation as in the other operations, using the delegate field reserved for
            // UpdateFlags.
            if ((this.UpdateFlagsOperationCompleted == null)) {
                this.UpdateFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateFlagsOperationCompleted);
            }
            this.InvokeAsync("UpdateFlags", new object[] {
                        _this,
                        flagInfo}, this.UpdateFlagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for UpdateFlags. No return value has to be carried.
        /// </summary>
        private void OnUpdateFlagsOperationCompleted(object arg) {
            if ((this.UpdateFlagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operations raise plain AsyncCompletedEventArgs, which hold only Error,
                // Cancelled and UserState and no result.
                this.UpdateFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnterLockdownMode(ManagedObjectReference _this) {
            // Takes only _this and returns nothing. Success means Invoke returned without
            // throwing.
            this.Invoke("EnterLockdownMode", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnterLockdownMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Pair this with EndEnterLockdownMode so the outcome, including faults, is observed.
            return this.BeginInvoke("EnterLockdownMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnterLockdownMode(System.IAsyncResult asyncResult) {
            // Rethrows any fault, otherwise has no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnterLockdownModeAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.EnterLockdownModeAsync(_this, null);
        }
        
        /// <remarks/>
        public void EnterLockdownModeAsync(ManagedObjectReference _this, object userState) {
            // The delegate is created once per proxy instance, on the first call.
            if ((this.EnterLockdownModeOperationCompleted == null)) {
                this.EnterLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterLockdownModeOperationCompleted);
            }
            // Completion is reported only through EnterLockdownModeCompleted.
            this.InvokeAsync("EnterLockdownMode", new object[] {
                        _this}, this.EnterLockdownModeOperationCompleted, userState);
        }
        
        private void OnEnterLockdownModeOperationCompleted(object arg) {
            if ((this.EnterLockdownModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is passed on, only error and cancellation state.
                this.EnterLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExitLockdownMode(ManagedObjectReference _this) {
            // Takes only _this and returns nothing, mirroring EnterLockdownMode.
            this.Invoke("ExitLockdownMode", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExitLockdownMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Start the request here and end it with EndExitLockdownMode.
            return this.BeginInvoke("ExitLockdownMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndExitLockdownMode(System.IAsyncResult asyncResult) {
            // The failure of the background call surfaces here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ExitLockdownModeAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.ExitLockdownModeAsync(_this, null);
        }
        
        /// <remarks/>
        public void ExitLockdownModeAsync(ManagedObjectReference _this, object userState) {
            // Lazy, one-time creation of the delegate reserved for ExitLockdownMode.
            if ((this.ExitLockdownModeOperationCompleted == null)) {
                this.ExitLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitLockdownModeOperationCompleted);
            }
            // The outcome is posted back to OnExitLockdownModeOperationCompleted on the captured
            // context.
            this.InvokeAsync("ExitLockdownMode", new object[] {
                        _this}, this.ExitLockdownModeOperationCompleted, userState);
        }
        
        private void OnExitLockdownModeOperationCompleted(object arg) {
            if ((this.ExitLockdownModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises AsyncCompletedEventArgs with no result payload.
                this.ExitLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostServiceTicket AcquireCimServicesTicket(ManagedObjectReference _this) {
            // Returns a complex object: XmlSerializer turns the returnval element into a
            // HostServiceTicket before the cast.
            object[] results = this.Invoke("AcquireCimServicesTicket", new object[] {
                        _this});
            return ((HostServiceTicket)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireCimServicesTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. EndAcquireCimServicesTicket returns the ticket.
            return this.BeginInvoke("AcquireCimServicesTicket", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostServiceTicket EndAcquireCimServicesTicket(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives, then yields the array or rethrows the call's
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            // results[0] is the deserialized HostServiceTicket.
            return ((HostServiceTicket)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireCimServicesTicketAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.AcquireCimServicesTicketAsync(_this, null);
        }
        
        /// <remarks/>
        public void AcquireCimServicesTicketAsync(ManagedObjectReference _this, object userState) {
            // Delegate created once and then reused.
            if ((this.AcquireCimServicesTicketOperationCompleted == null)) {
                this.AcquireCimServicesTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCimServicesTicketOperationCompleted);
            }
            // The request carries only _this.
            this.InvokeAsync("AcquireCimServicesTicket", new object[] {
                        _this}, this.AcquireCimServicesTicketOperationCompleted, userState);
        }
        
        private void OnAcquireCimServicesTicketOperationCompleted(object arg) {
            if ((this.AcquireCimServicesTicketCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed args hold Results, so subscribers get the ticket without indexing into the
                // array.
                this.AcquireCimServicesTicketCompleted(this, new AcquireCimServicesTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpmi(ManagedObjectReference _this, HostIpmiInfo ipmiInfo) {
            // ipmiInfo is serialized as one child element after _this. The operation returns
            // nothing.
            this.Invoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpmi(ManagedObjectReference _this, HostIpmiInfo ipmiInfo, System.AsyncCallback callback, object asyncState) {
            // The argument order in the array must match the blocking UpdateIpmi.
            return this.BeginInvoke("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpmi(System.IAsyncResult asyncResult) {
            // Surfaces any fault from the background call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateIpmiAsync(ManagedObjectReference _this, HostIpmiInfo ipmiInfo) {
            // Null userState overload.
            this.UpdateIpmiAsync(_this, ipmiInfo, null);
        }
        
        /// <remarks/>
        public void UpdateIpmiAsync(ManagedObjectReference _this, HostIpmiInfo ipmiInfo, object userState) {
            // Lazy, one-time creation of the UpdateIpmi delegate.
            if ((this.UpdateIpmiOperationCompleted == null)) {
                this.UpdateIpmiOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpmiOperationCompleted);
            }
            // The outcome is delivered only through UpdateIpmiCompleted.
            this.InvokeAsync("UpdateIpmi", new object[] {
                        _this,
                        ipmiInfo}, this.UpdateIpmiOperationCompleted, userState);
        }
        
        private void OnUpdateIpmiOperationCompleted(object arg) {
            if ((this.UpdateIpmiCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void result, so plain AsyncCompletedEventArgs are used.
                this.UpdateIpmiCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long RetrieveHardwareUptime(ManagedObjectReference _this) {
            // Takes only _this and returns a single long in returnval.
            object[] results = this.Invoke("RetrieveHardwareUptime", new object[] {
                        _this});
            // Unboxes the returned value to long.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveHardwareUptime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. EndRetrieveHardwareUptime returns the long.
            return this.BeginInvoke("RetrieveHardwareUptime", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndRetrieveHardwareUptime(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same unboxing as in the blocking call, done after EndInvoke has rethrown any
            // failure.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveHardwareUptimeAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.RetrieveHardwareUptimeAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveHardwareUptimeAsync(ManagedObjectReference _this, object userState) {
            // One delegate per proxy instance, created on the first call.
            if ((this.RetrieveHardwareUptimeOperationCompleted == null)) {
                this.RetrieveHardwareUptimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHardwareUptimeOperationCompleted);
            }
            // The request carries only _this.
            this.InvokeAsync("RetrieveHardwareUptime", new object[] {
                        _this}, this.RetrieveHardwareUptimeOperationCompleted, userState);
        }
        
        private void OnRetrieveHardwareUptimeOperationCompleted(object arg) {
            if ((this.RetrieveHardwareUptimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, which holds the uptime value.
                this.RetrieveHardwareUptimeCompleted(this, new RetrieveHardwareUptimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PrepareCrypto(ManagedObjectReference _this) {
            // Takes only _this and returns nothing.
            this.Invoke("PrepareCrypto", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPrepareCrypto(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // End with EndPrepareCrypto to observe the outcome.
            return this.BeginInvoke("PrepareCrypto", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPrepareCrypto(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PrepareCryptoAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.PrepareCryptoAsync(_this, null);
        }
        
        /// <remarks/>
        public void PrepareCryptoAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the PrepareCrypto delegate.
            if ((this.PrepareCryptoOperationCompleted == null)) {
                this.PrepareCryptoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrepareCryptoOperationCompleted);
            }
            // Completion is posted to OnPrepareCryptoOperationCompleted.
            this.InvokeAsync("PrepareCrypto", new object[] {
                        _this}, this.PrepareCryptoOperationCompleted, userState);
        }
        
        private void OnPrepareCryptoOperationCompleted(object arg) {
            if ((this.PrepareCryptoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is carried, only Error, Cancelled and UserState.
                this.PrepareCryptoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableCrypto(ManagedObjectReference _this, CryptoKeyPlain keyPlain) {
            // keyPlain is serialized as it is into the request body as a child element after
            // _this.
            this.Invoke("EnableCrypto", new object[] {
                        _this,
                        keyPlain});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableCrypto(ManagedObjectReference _this, CryptoKeyPlain keyPlain, System.AsyncCallback callback, object asyncState) {
            // The same argument order as the blocking EnableCrypto.
            return this.BeginInvoke("EnableCrypto", new object[] {
                        _this,
                        keyPlain}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableCrypto(System.IAsyncResult asyncResult) {
            // Surfaces faults from the background EnableCrypto call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableCryptoAsync(ManagedObjectReference _this, CryptoKeyPlain keyPlain) {
            // Null userState overload.
            this.EnableCryptoAsync(_this, keyPlain, null);
        }
        
        /// <remarks/>
        public void EnableCryptoAsync(ManagedObjectReference _this, CryptoKeyPlain keyPlain, object userState) {
            // Delegate created on first use.
            if ((this.EnableCryptoOperationCompleted == null)) {
                this.EnableCryptoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableCryptoOperationCompleted);
            }
            // keyPlain travels in the background request exactly as in the blocking call.
            this.InvokeAsync("EnableCrypto", new object[] {
                        _this,
                        keyPlain}, this.EnableCryptoOperationCompleted, userState);
        }
        
        private void OnEnableCryptoOperationCompleted(object arg) {
            if ((this.EnableCryptoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so there is no result to pass on.
                this.EnableCryptoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ConfigureCryptoKey(ManagedObjectReference _this, CryptoKeyId keyId) {
            // keyId is serialized as a child element after _this. The operation returns nothing.
            this.Invoke("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureCryptoKey(ManagedObjectReference _this, CryptoKeyId keyId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. End with EndConfigureCryptoKey.
            return this.BeginInvoke("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndConfigureCryptoKey(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ConfigureCryptoKeyAsync(ManagedObjectReference _this, CryptoKeyId keyId) {
            // Null userState overload.
            this.ConfigureCryptoKeyAsync(_this, keyId, null);
        }
        
        /// <remarks/>
        public void ConfigureCryptoKeyAsync(ManagedObjectReference _this, CryptoKeyId keyId, object userState) {
            // Lazy creation of the ConfigureCryptoKey delegate.
            if ((this.ConfigureCryptoKeyOperationCompleted == null)) {
                this.ConfigureCryptoKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureCryptoKeyOperationCompleted);
            }
            // The outcome is delivered through ConfigureCryptoKeyCompleted.
            this.InvokeAsync("ConfigureCryptoKey", new object[] {
                        _this,
                        keyId}, this.ConfigureCryptoKeyOperationCompleted, userState);
        }
        
        private void OnConfigureCryptoKeyOperationCompleted(object arg) {
            if ((this.ConfigureCryptoKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, with no result.
                this.ConfigureCryptoKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryProductLockerLocation(ManagedObjectReference _this) {
            // Takes only _this and returns the string held in the returnval element.
            object[] results = this.Invoke("QueryProductLockerLocation", new object[] {
                        _this});
            // A reference cast, not an unboxing, because the result is a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProductLockerLocation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. EndQueryProductLockerLocation returns the string.
            return this.BeginInvoke("QueryProductLockerLocation", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryProductLockerLocation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Reached only if EndInvoke did not throw.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryProductLockerLocationAsync(ManagedObjectReference _this) {
            // Null userState overload.
            this.QueryProductLockerLocationAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProductLockerLocationAsync(ManagedObjectReference _this, object userState) {
            // One delegate per proxy, created on the first call.
            if ((this.QueryProductLockerLocationOperationCompleted == null)) {
                this.QueryProductLockerLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProductLockerLocationOperationCompleted);
            }
            // The request carries only _this.
            this.InvokeAsync("QueryProductLockerLocation", new object[] {
                        _this}, this.QueryProductLockerLocationOperationCompleted, userState);
        }
        
        private void OnQueryProductLockerLocationOperationCompleted(object arg) {
            if ((this.QueryProductLockerLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry Results, which holds the string.
                this.QueryProductLockerLocationCompleted(this, new QueryProductLockerLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateProductLockerLocation_Task(ManagedObjectReference _this, string path) {
            // Sends path as a string child element after _this. The reply is a
            // ManagedObjectReference, as with ReconfigureHostForDAS_Task.
            object[] results = this.Invoke("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path});
            // Casts the deserialized reference from results[0].
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateProductLockerLocation_Task(ManagedObjectReference _this, string path, System.AsyncCallback callback, object asyncState) {
            // The array order (_this, then path) must match the blocking method.
            return this.BeginInvoke("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateProductLockerLocation_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure, otherwise returns the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateProductLockerLocation_TaskAsync(ManagedObjectReference _this, string path) {
            // Null userState overload.
            this.UpdateProductLockerLocation_TaskAsync(_this, path, null);
        }
        
        /// <remarks/>
        public void UpdateProductLockerLocation_TaskAsync(ManagedObjectReference _this, string path, object userState) {
            // Lazy creation of this operation's delegate.
            if ((this.UpdateProductLockerLocation_TaskOperationCompleted == null)) {
                this.UpdateProductLockerLocation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProductLockerLocation_TaskOperationCompleted);
            }
            // The outcome reaches subscribers only through
            // UpdateProductLockerLocation_TaskCompleted.
            this.InvokeAsync("UpdateProductLockerLocation_Task", new object[] {
                        _this,
                        path}, this.UpdateProductLockerLocation_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateProductLockerLocation_TaskOperationCompleted(object arg) {
            if ((this.UpdateProductLockerLocation_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args wrap Results, which holds the returned reference.
                this.UpdateProductLockerLocation_TaskCompleted(this, new UpdateProductLockerLocation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only _this and returns a long in returnval. Here it is reached through the
        /// blocking call, a Begin/End pair and a single-argument Async overload.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long RetrieveFreeEpcMemory(ManagedObjectReference _this) {
            // Blocks until the reply is parsed, or throws on a fault.
            object[] results = this.Invoke("RetrieveFreeEpcMemory", new object[] {
                        _this});
            // Unboxes the returned value to long.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveFreeEpcMemory(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. EndRetrieveFreeEpcMemory returns the value.
            return this.BeginInvoke("RetrieveFreeEpcMemory", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndRetrieveFreeEpcMemory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The same unboxing, done after EndInvoke has rethrown any failure.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveFreeEpcMemoryAsync(ManagedObjectReference _this) {
            // Forwards with a null userState to the overload that also takes a state object.
            this.RetrieveFreeEpcMemoryAsync(_this, null);
        }
        
        /// <summary>
        /// Completion handler for PowerUpHostFromStandBy_Task, following the same pattern: it
        /// returns early when no one subscribes, and otherwise passes Results, Error, Cancelled and
        /// UserState on in typed event args.
        /// </summary>
        private void OnPowerUpHostFromStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerUpHostFromStandBy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerUpHostFromStandBy_TaskCompleted(this, new PowerUpHostFromStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
