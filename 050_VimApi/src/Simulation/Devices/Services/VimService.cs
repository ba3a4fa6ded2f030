/*
 * Exposes remote SOAP operations as methods on an HTTP client proxy. Each operation comes in up to
 * three calling styles built on the base class: a blocking call through Invoke, a Begin/End pair
 * through BeginInvoke/EndInvoke, and an event-based …Async call through InvokeAsync. The
 * event-based style shares state with a private On…Completed handler through one lazily created
 * SendOrPostCallback field per operation. That handler repackages the base class's
 * InvokeCompletedEventArgs into the operation's …Completed event. Compiler warning 1591 (missing
 * XML doc comment on a public member) is switched off for the whole file and restored at its end.
 */
#pragma warning disable 1591

namespace Simulation.Devices.Services {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each of these SendOrPostCallback fields stays null until the first …Async call of its
        /// operation. That call binds it to the matching On…Completed method, and later calls reuse
        /// the same delegate instead of allocating a new one.
        /// </summary>
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnHost_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback ResolveInstallationErrorsOnCluster_TaskOperationCompleted;
        private System.Threading.SendOrPostCallback QueryDisksUsingFilterOperationCompleted;
        private System.Threading.SendOrPostCallback QueryIpPoolsOperationCompleted;
        private System.Threading.SendOrPostCallback CreateIpPoolOperationCompleted;
        /// <summary>
        /// The UpdateIpPool, DestroyIpPool, ReleaseIpAllocation and RemoveAssignedLicense callbacks
        /// lead to handlers that raise plain AsyncCompletedEventArgs, because those operations
        /// return nothing.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateIpPoolOperationCompleted;
        private System.Threading.SendOrPostCallback DestroyIpPoolOperationCompleted;
        private System.Threading.SendOrPostCallback AllocateIpv4AddressOperationCompleted;
        private System.Threading.SendOrPostCallback AllocateIpv6AddressOperationCompleted;
        private System.Threading.SendOrPostCallback ReleaseIpAllocationOperationCompleted;
        private System.Threading.SendOrPostCallback QueryIPAllocationsOperationCompleted;
        private System.Threading.SendOrPostCallback UpdateAssignedLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback RemoveAssignedLicenseOperationCompleted;
        private System.Threading.SendOrPostCallback QueryAssignedLicensesOperationCompleted;
        
        /// <summary>
        /// Forwards with a null userState, so the completion event reports a null UserState and the
        /// caller cannot use state to tell overlapping calls apart.
        /// </summary>
        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
            this.ResolveInstallationErrorsOnHost_TaskAsync(_this, filterId, host, null);
        }
        
        /// <summary>
        /// Returns as soon as the request is queued. The outcome, including any fault, arrives
        /// later only through the ResolveInstallationErrorsOnHost_TaskCompleted event, and
        /// userState is handed back unchanged as that event's UserState.
        /// </summary>
        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host, object userState) {
            // The delegate is created on first use, so the field is non-null from then on and
            // every later call posts through the same instance.
            if ((this.ResolveInstallationErrorsOnHost_TaskOperationCompleted == null)) {
                this.ResolveInstallationErrorsOnHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveInstallationErrorsOnHost_TaskOperationCompleted);
            }
            // The operation name string must equal the SOAP method name the proxy knows, and the
            // array order (_this, filterId, host) becomes the order of child elements in the
            // request body.
            this.InvokeAsync("ResolveInstallationErrorsOnHost_Task", new object[] {
                        _this,
                        filterId,
                        host}, this.ResolveInstallationErrorsOnHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync posts this callback through the synchronization context captured when the
        /// call started, so with a UI context it runs on that thread. The object argument is always
        /// an InvokeCompletedEventArgs.
        /// </summary>
        private void OnResolveInstallationErrorsOnHost_TaskOperationCompleted(object arg) {
            // With no subscriber, the completed call's result, error and cancel flag are discarded
            // without notice.
            if ((this.ResolveInstallationErrorsOnHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the whole Results array together with Error, Cancelled and UserState, so
                // a subscriber must check Error and Cancelled before trusting the result.
                this.ResolveInstallationErrorsOnHost_TaskCompleted(this, new ResolveInstallationErrorsOnHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The SOAPAction header carries the first string. With literal use and wrapped style, the
        /// request body is one element named after the operation in the urn:vim25 namespace,
        /// holding one child per parameter. The response's returnval child is mapped onto the
        /// return value by the attribute below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            // Blocks the calling thread until the HTTP response arrives. A SOAP fault in the
            // response is thrown here as an exception, so the return statement is reached only on
            // success.
            object[] results = this.Invoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster});
            // Index 0 holds the deserialized returnval element. A null there yields a null
            // reference rather than an exception, because casting null to a reference type
            // succeeds.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request as the blocking method without waiting. The callback fires on
        /// completion, and asyncState is exposed as IAsyncResult.AsyncState; every Begin must be
        /// paired with the matching End to collect the result or fault.
        /// </summary>
        public System.IAsyncResult BeginResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if the call has not finished yet, then returns its result or throws the fault the
        /// server reported. The IAsyncResult must come from
        /// BeginResolveInstallationErrorsOnCluster_Task.
        /// </summary>
        public ManagedObjectReference EndResolveInstallationErrorsOnCluster_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same as the four-argument overload with userState set to null.
        /// </summary>
        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            this.ResolveInstallationErrorsOnCluster_TaskAsync(_this, filterId, cluster, null);
        }
        
        /// <summary>
        /// Event-based form of the cluster call. Its result is delivered through
        /// ResolveInstallationErrorsOnCluster_TaskCompleted rather than returned.
        /// </summary>
        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, object userState) {
            // Lazy setup of the shared callback. Only the first call through this overload
            // allocates it.
            if ((this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted == null)) {
                this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveInstallationErrorsOnCluster_TaskOperationCompleted);
            }
            // Parameter order here must stay in step with the blocking method's signature (_this,
            // filterId, cluster), since both serialize the same array layout.
            this.InvokeAsync("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster}, this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured synchronization context after the cluster request ends, whether
        /// it succeeded, failed or was cancelled.
        /// </summary>
        private void OnResolveInstallationErrorsOnCluster_TaskOperationCompleted(object arg) {
            if ((this.ResolveInstallationErrorsOnCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UserState in the event is the very object passed to the Async call, letting a
                // subscriber match the event to its request.
                this.ResolveInstallationErrorsOnCluster_TaskCompleted(this, new ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same SOAP binding as the other operations. The reply's returnval elements are collected
        /// into the VirtualDiskId array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualDiskId[] QueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            // The three arguments go out as _this, filterId and compRes in that order. Any fault
            // surfaces as an exception from this call.
            object[] results = this.Invoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes});
            // The cast to VirtualDiskId[] passes a null through unchanged, so callers receive
            // null, not an exception, when results[0] is null.
            return ((VirtualDiskId[])(results[0]));
        }
        
        /// <summary>
        /// Queues the disk query. Collect its outcome with EndQueryDisksUsingFilter, passing the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginQueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call, blocking until the reply arrives if needed. A fault from the
        /// server is thrown here, not in the Begin call.
        /// </summary>
        public VirtualDiskId[] EndQueryDisksUsingFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualDiskId[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.QueryDisksUsingFilterAsync(_this, filterId, compRes, null);
        }
        
        /// <summary>
        /// Event-based disk query. The VirtualDiskId array reaches the caller through
        /// QueryDisksUsingFilterCompleted.
        /// </summary>
        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((this.QueryDisksUsingFilterOperationCompleted == null)) {
                this.QueryDisksUsingFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDisksUsingFilterOperationCompleted);
            }
            // Reuses the cached callback, so repeated calls to this method all complete through
            // OnQueryDisksUsingFilterOperationCompleted.
            this.InvokeAsync("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes}, this.QueryDisksUsingFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's generic completion argument into the disk-query event's own
        /// argument type.
        /// </summary>
        private void OnQueryDisksUsingFilterOperationCompleted(object arg) {
            if ((this.QueryDisksUsingFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is passed on unchanged, along with any Error and the
                // Cancelled flag.
                this.QueryDisksUsingFilterCompleted(this, new QueryDisksUsingFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two-parameter operation. The request element holds only _this and dc, and the reply's
        /// returnval elements form the IpPool array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IpPool[] QueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc) {
            // Blocking call. Both arguments are serialized in the order listed, and a fault is
            // thrown as an exception before results is assigned.
            object[] results = this.Invoke("QueryIpPools", new object[] {
                        _this,
                        dc});
            // A null results[0] comes back as a null IpPool array rather than failing the cast.
            return ((IpPool[])(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the pool query. The callback receives the IAsyncResult that must
        /// then be passed to EndQueryIpPools.
        /// </summary>
        public System.IAsyncResult BeginQueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIpPools", new object[] {
                        _this,
                        dc}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the IpPool array from the finished call or rethrows its fault.
        /// </summary>
        public IpPool[] EndQueryIpPools(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IpPool[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc) {
            this.QueryIpPoolsAsync(_this, dc, null);
        }
        
        /// <summary>
        /// Event-based pool query. Its result arrives through QueryIpPoolsCompleted.
        /// </summary>
        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc, object userState) {
            if ((this.QueryIpPoolsOperationCompleted == null)) {
                this.QueryIpPoolsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIpPoolsOperationCompleted);
            }
            // The array carries only _this and dc, matching the blocking overload's parameters.
            this.InvokeAsync("QueryIpPools", new object[] {
                        _this,
                        dc}, this.QueryIpPoolsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished QueryIpPoolsAsync call. It does nothing when the event has no
        /// handlers.
        /// </summary>
        private void OnQueryIpPoolsOperationCompleted(object arg) {
            if ((this.QueryIpPoolsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps Results, Error, Cancelled and UserState in QueryIpPoolsCompletedEventArgs
                // for subscribers.
                this.QueryIpPoolsCompleted(this, new QueryIpPoolsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The returned int is read from the reply's returnval element, and the pool is sent as a
        /// nested element built from the IpPool object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int CreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            // Sends _this, dc and pool in that order and blocks for the reply.
            object[] results = this.Invoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool});
            // Unboxing requires results[0] to be a boxed int. A null there would throw
            // NullReferenceException, unlike the reference-type casts used elsewhere.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts pool creation without blocking. EndCreateIpPool yields the int result.
        /// </summary>
        public System.IAsyncResult BeginCreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unboxing rule as the blocking form. The int comes out of the completed call's first
        /// result slot.
        /// </summary>
        public int EndCreateIpPool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CreateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            this.CreateIpPoolAsync(_this, dc, pool, null);
        }
        
        /// <summary>
        /// Event-based pool creation, completed through CreateIpPoolCompleted.
        /// </summary>
        public void CreateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, object userState) {
            if ((this.CreateIpPoolOperationCompleted == null)) {
                this.CreateIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateIpPoolOperationCompleted);
            }
            // Same three-argument layout as the blocking and Begin forms.
            this.InvokeAsync("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, this.CreateIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateIpPoolCompleted with the full result array, leaving extraction of the int
        /// to the event argument type.
        /// </summary>
        private void OnCreateIpPoolOperationCompleted(object arg) {
            if ((this.CreateIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateIpPoolCompleted(this, new CreateIpPoolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute is present here, since the operation has no result. The reply is
        /// still parsed so that a SOAP fault can be thrown.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            // The object array returned by Invoke is ignored. Success is signalled only by the
            // absence of an exception.
            this.Invoke("UpdateIpPool", new object[] {
                        _this,
                        dc,
                        pool});
        }
        
        /// <summary>
        /// Starts the update. Completion must still be observed through EndUpdateIpPool to see any
        /// fault.
        /// </summary>
        public System.IAsyncResult BeginUpdateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing. Its purpose is to wait for the call and rethrow a fault if one
        /// occurred.
        /// </summary>
        public void EndUpdateIpPool(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            this.UpdateIpPoolAsync(_this, dc, pool, null);
        }
        
        /// <summary>
        /// Event-based update. UpdateIpPoolCompleted reports only success, failure or cancellation.
        /// </summary>
        public void UpdateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, object userState) {
            if ((this.UpdateIpPoolOperationCompleted == null)) {
                this.UpdateIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpPoolOperationCompleted);
            }
            // Sends _this, dc and pool in the blocking method's order.
            this.InvokeAsync("UpdateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, this.UpdateIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result is forwarded because the operation has none.
        /// </summary>
        private void OnUpdateIpPoolOperationCompleted(object arg) {
            if ((this.UpdateIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs, so subscribers see only Error, Cancelled
                // and UserState.
                this.UpdateIpPoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four parameters go into the wrapped request element. The int id and bool force become
        /// child elements after _this and dc.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyIpPool(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force) {
            // id and force are boxed into the object array. Serialization converts them back to
            // their XML forms in the order given.
            this.Invoke("DestroyIpPool", new object[] {
                        _this,
                        dc,
                        id,
                        force});
        }
        
        /// <summary>
        /// Asynchronous start of pool removal, ended with EndDestroyIpPool.
        /// </summary>
        public System.IAsyncResult BeginDestroyIpPool(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyIpPool", new object[] {
                        _this,
                        dc,
                        id,
                        force}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the removal to finish and rethrows any server fault. There is no return value.
        /// </summary>
        public void EndDestroyIpPool(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DestroyIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force) {
            this.DestroyIpPoolAsync(_this, dc, id, force, null);
        }
        
        /// <summary>
        /// Event-based pool removal, reported through DestroyIpPoolCompleted.
        /// </summary>
        public void DestroyIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force, object userState) {
            if ((this.DestroyIpPoolOperationCompleted == null)) {
                this.DestroyIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyIpPoolOperationCompleted);
            }
            // Argument layout (_this, dc, id, force) must match the blocking method, because the
            // proxy serializes by position against that signature.
            this.InvokeAsync("DestroyIpPool", new object[] {
                        _this,
                        dc,
                        id,
                        force}, this.DestroyIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised after the removal ends. Without a subscriber, a fault from the server goes
        /// unnoticed.
        /// </summary>
        private void OnDestroyIpPoolOperationCompleted(object arg) {
            if ((this.DestroyIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to pass, so only Error, Cancelled and UserState reach subscribers.
                this.DestroyIpPoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply's returnval element is read as a string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AllocateIpv4Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            // poolId picks the pool and allocationId labels the request; both are sent after _this
            // and dc.
            object[] results = this.Invoke("AllocateIpv4Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
            // The string cast lets a null result through as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the IPv4 request. EndAllocateIpv4Address returns the string.
        /// </summary>
        public System.IAsyncResult BeginAllocateIpv4Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllocateIpv4Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string from the finished call or throws its fault.
        /// </summary>
        public string EndAllocateIpv4Address(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AllocateIpv4AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.AllocateIpv4AddressAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based IPv4 request, delivered through AllocateIpv4AddressCompleted.
        /// </summary>
        public void AllocateIpv4AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((this.AllocateIpv4AddressOperationCompleted == null)) {
                this.AllocateIpv4AddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllocateIpv4AddressOperationCompleted);
            }
            // Same four-argument order as the blocking form.
            this.InvokeAsync("AllocateIpv4Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, this.AllocateIpv4AddressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds AllocateIpv4AddressCompletedEventArgs from the completed call when anyone is
        /// listening.
        /// </summary>
        private void OnAllocateIpv4AddressOperationCompleted(object arg) {
            if ((this.AllocateIpv4AddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllocateIpv4AddressCompleted(this, new AllocateIpv4AddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request shape as the IPv4 operation; only the operation name sent differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AllocateIpv6Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            // Identical argument list to AllocateIpv4Address, so swapping the operation name
            // string is what selects this server operation.
            object[] results = this.Invoke("AllocateIpv6Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
            // Null passes through the string cast unchanged.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the IPv6 request. Pair it with EndAllocateIpv6Address.
        /// </summary>
        public System.IAsyncResult BeginAllocateIpv6Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllocateIpv6Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the IPv6 request, blocking if it is still running.
        /// </summary>
        public string EndAllocateIpv6Address(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AllocateIpv6AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.AllocateIpv6AddressAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based IPv6 request, completed through AllocateIpv6AddressCompleted.
        /// </summary>
        public void AllocateIpv6AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((this.AllocateIpv6AddressOperationCompleted == null)) {
                this.AllocateIpv6AddressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllocateIpv6AddressOperationCompleted);
            }
            this.InvokeAsync("AllocateIpv6Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, this.AllocateIpv6AddressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised after the IPv6 request ends, carrying the raw Results array.
        /// </summary>
        private void OnAllocateIpv6AddressOperationCompleted(object arg) {
            if ((this.AllocateIpv6AddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllocateIpv6AddressCompleted(this, new AllocateIpv6AddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same poolId and allocationId pair as the allocate operations but returns
        /// nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseIpAllocation(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            // Invoke's result array is discarded. An exception is the only sign of failure.
            this.Invoke("ReleaseIpAllocation", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
        }
        
        /// <summary>
        /// Asynchronous start of the release, ended with EndReleaseIpAllocation.
        /// </summary>
        public System.IAsyncResult BeginReleaseIpAllocation(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseIpAllocation", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the release and rethrows any fault.
        /// </summary>
        public void EndReleaseIpAllocation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ReleaseIpAllocationAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.ReleaseIpAllocationAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based release, reported through ReleaseIpAllocationCompleted.
        /// </summary>
        public void ReleaseIpAllocationAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((this.ReleaseIpAllocationOperationCompleted == null)) {
                this.ReleaseIpAllocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseIpAllocationOperationCompleted);
            }
            this.InvokeAsync("ReleaseIpAllocation", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, this.ReleaseIpAllocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion only; there is no result to hand over.
        /// </summary>
        private void OnReleaseIpAllocationOperationCompleted(object arg) {
            if ((this.ReleaseIpAllocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseIpAllocationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// extensionKey is sent as the fourth child element after poolId. Reply elements map to
        /// IpPoolManagerIpAllocation entries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IpPoolManagerIpAllocation[] QueryIPAllocations(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey) {
            // Blocking query with arguments in the order _this, dc, poolId, extensionKey.
            object[] results = this.Invoke("QueryIPAllocations", new object[] {
                        _this,
                        dc,
                        poolId,
                        extensionKey});
            // A null results[0] becomes a null array rather than an exception.
            return ((IpPoolManagerIpAllocation[])(results[0]));
        }
        
        /// <summary>
        /// Starts the allocation query. EndQueryIPAllocations yields the array.
        /// </summary>
        public System.IAsyncResult BeginQueryIPAllocations(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIPAllocations", new object[] {
                        _this,
                        dc,
                        poolId,
                        extensionKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the allocation array from the finished call or throws its fault.
        /// </summary>
        public IpPoolManagerIpAllocation[] EndQueryIPAllocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IpPoolManagerIpAllocation[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryIPAllocationsAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey) {
            this.QueryIPAllocationsAsync(_this, dc, poolId, extensionKey, null);
        }
        
        /// <summary>
        /// Event-based allocation query, delivered through QueryIPAllocationsCompleted.
        /// </summary>
        public void QueryIPAllocationsAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey, object userState) {
            if ((this.QueryIPAllocationsOperationCompleted == null)) {
                this.QueryIPAllocationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIPAllocationsOperationCompleted);
            }
            this.InvokeAsync("QueryIPAllocations", new object[] {
                        _this,
                        dc,
                        poolId,
                        extensionKey}, this.QueryIPAllocationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completed call's data in QueryIPAllocationsCompletedEventArgs for subscribers.
        /// </summary>
        private void OnQueryIPAllocationsOperationCompleted(object arg) {
            if ((this.QueryIPAllocationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIPAllocationsCompleted(this, new QueryIPAllocationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the pool operations, entity is sent as a plain string, not a
        /// ManagedObjectReference. The reply's returnval maps onto a LicenseManagerLicenseInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo UpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            // Sends _this, entity, licenseKey and entityDisplayName in that order.
            object[] results = this.Invoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName});
            // A null result comes back as null through the reference cast.
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Starts the license update. EndUpdateAssignedLicense returns the
        /// LicenseManagerLicenseInfo.
        /// </summary>
        public System.IAsyncResult BeginUpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the update, rethrowing any server fault.
        /// </summary>
        public LicenseManagerLicenseInfo EndUpdateAssignedLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            this.UpdateAssignedLicenseAsync(_this, entity, licenseKey, entityDisplayName, null);
        }
        
        /// <summary>
        /// Event-based license update, reported through UpdateAssignedLicenseCompleted.
        /// </summary>
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, object userState) {
            if ((this.UpdateAssignedLicenseOperationCompleted == null)) {
                this.UpdateAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAssignedLicenseOperationCompleted);
            }
            this.InvokeAsync("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName}, this.UpdateAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw Results array on when the event has subscribers.
        /// </summary>
        private void OnUpdateAssignedLicenseOperationCompleted(object arg) {
            if ((this.UpdateAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssignedLicenseCompleted(this, new UpdateAssignedLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Two-argument operation with no result. The entity is identified by the entityId string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAssignedLicense(ManagedObjectReference _this, string entityId) {
            // Result array ignored. A fault is the only failure signal.
            this.Invoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId});
        }
        
        /// <summary>
        /// Starts the removal, ended with EndRemoveAssignedLicense.
        /// </summary>
        public System.IAsyncResult BeginRemoveAssignedLicense(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the removal and rethrows any fault.
        /// </summary>
        public void EndRemoveAssignedLicense(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId) {
            this.RemoveAssignedLicenseAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Event-based removal, reported through RemoveAssignedLicenseCompleted.
        /// </summary>
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId, object userState) {
            if ((this.RemoveAssignedLicenseOperationCompleted == null)) {
                this.RemoveAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAssignedLicenseOperationCompleted);
            }
            this.InvokeAsync("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId}, this.RemoveAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports only Error, Cancelled and UserState, since the operation returns nothing.
        /// </summary>
        private void OnRemoveAssignedLicenseOperationCompleted(object arg) {
            if ((this.RemoveAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveAssignedLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same two arguments as RemoveAssignedLicense, but the reply's returnval elements form a
        /// LicenseAssignmentManagerLicenseAssignment array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseAssignmentManagerLicenseAssignment[] QueryAssignedLicenses(ManagedObjectReference _this, string entityId) {
            // Blocking query. _this and entityId are serialized in that order.
            object[] results = this.Invoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId});
            // The array cast passes a null results[0] through as null.
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Starts the assignment query. EndQueryAssignedLicenses returns the array.
        /// </summary>
        public System.IAsyncResult BeginQueryAssignedLicenses(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the assignment array or throws the fault from the finished call.
        /// </summary>
        public LicenseAssignmentManagerLicenseAssignment[] EndQueryAssignedLicenses(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseAssignmentManagerLicenseAssignment[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId) {
            this.QueryAssignedLicensesAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Event-based assignment query, delivered through QueryAssignedLicensesCompleted.
        /// </summary>
        public void QueryAssignedLicensesAsync(ManagedObjectReference _this, string entityId, object userState) {
            if ((this.QueryAssignedLicensesOperationCompleted == null)) {
                this.QueryAssignedLicensesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAssignedLicensesOperationCompleted);
            }
            this.InvokeAsync("QueryAssignedLicenses", new object[] {
                        _this,
                        entityId}, this.QueryAssignedLicensesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion handler in this part of the class. Like the others, it raises its event
        /// only when a subscriber exists.
        /// </summary>
        private void OnQueryAssignedLicensesOperationCompleted(object arg) {
            if ((this.QueryAssignedLicensesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryAssignedLicensesCompleted(this, new QueryAssignedLicensesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
