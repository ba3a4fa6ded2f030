/*
 * Wraps remote vim25 SOAP operations as client methods on the partial VimService class: resolving
 * installation errors on a host or cluster, listing disks that use a filter, managing IP pools and
 * their address allocations, and updating or removing an assigned license. Most operations come in
 * four styles over the base SoapHttpClientProtocol: a blocking call through Invoke, a Begin/End
 * pair through BeginInvoke and EndInvoke, and an event-based Async call through InvokeAsync whose
 * completion reaches a private On...OperationCompleted handler that raises the public Completed
 * event. The string passed to each Invoke-family call names the blocking method whose SOAP
 * attribute describes the message. The object array must list arguments in that method's parameter
 * order.
 */
#pragma warning disable 1591

namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Event-based start of the host variant; it returns at once, and the outcome reaches
        /// ResolveInstallationErrorsOnHost_TaskCompleted through
        /// OnResolveInstallationErrorsOnHost_TaskOperationCompleted.
        /// </summary>
        public void ResolveInstallationErrorsOnHost_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference host, object userState) {
            // The callback delegate is created on first use and reused afterwards, so repeated
            // calls do not allocate a new SendOrPostCallback each time.
            if ((ResolveInstallationErrorsOnHost_TaskOperationCompleted == null)) {
                ResolveInstallationErrorsOnHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(OnResolveInstallationErrorsOnHost_TaskOperationCompleted);
            }
            // Three slots are needed because the operation takes _this, filterId and host, in that
            // order; a different order would put values under the wrong request elements.
            object[] args = new object[3];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((string)(filterId));
            			args[2] = ((ManagedObjectReference)(host));
            // InvokeAsync serializes the call on a background request and later posts the
            // completion callback through the caller's synchronization context, so a UI caller
            // gets the event on its own thread; userState comes back unchanged in the event args.
            InvokeAsync("ResolveInstallationErrorsOnHost_Task", args, ResolveInstallationErrorsOnHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's completion notice and turns it into the typed public event;
        /// the arg is InvokeCompletedEventArgs carrying Results, Error, Cancelled and UserState.
        /// </summary>
        private void OnResolveInstallationErrorsOnHost_TaskOperationCompleted(object arg) {
            // With no subscriber the result is silently dropped, since nothing else reads it.
            if ((this.ResolveInstallationErrorsOnHost_TaskCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs instance.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error and Cancelled are passed along as they are, so a failed call is
                // reported through Error rather than thrown here.
                this.ResolveInstallationErrorsOnHost_TaskCompleted(this, new ResolveInstallationErrorsOnHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal, wrapped style: the request is one element named after the method in
        /// urn:vim25 containing the parameters, and the first attribute argument is the SOAPAction
        /// header value sent with the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            // Invoke blocks until the response arrives; a SOAP fault from the server surfaces as
            // an exception here instead of a return value.
            object[] results = this.Invoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster});
            // Invoke returns the return value and any out values in an object array; the return
            // value sits at index 0, read from the "returnval" element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the call without blocking; the returned IAsyncResult must later be passed to
        /// EndResolveInstallationErrorsOnCluster_Task to get the result or the error.
        /// </summary>
        public System.IAsyncResult BeginResolveInstallationErrorsOnCluster_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResolveInstallationErrorsOnCluster_Task", new object[] {
                        _this,
                        filterId,
                        cluster}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call begun with BeginResolveInstallationErrorsOnCluster_Task; EndInvoke
        /// waits if the response is not in yet and rethrows any failure of the call.
        /// </summary>
        public ManagedObjectReference EndResolveInstallationErrorsOnCluster_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so the completion event carries no
        /// caller token.
        /// </summary>
        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster) {
            this.ResolveInstallationErrorsOnCluster_TaskAsync(_this, filterId, cluster, null);
        }
        
        /// <summary>
        /// Event-based form; results arrive through
        /// ResolveInstallationErrorsOnCluster_TaskCompleted after
        /// OnResolveInstallationErrorsOnCluster_TaskOperationCompleted runs.
        /// </summary>
        public void ResolveInstallationErrorsOnCluster_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference cluster, object userState) {
            // Lazily creates the completion delegate once per service instance and then reuses it.
            if ((ResolveInstallationErrorsOnCluster_TaskOperationCompleted == null)) {
                ResolveInstallationErrorsOnCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(OnResolveInstallationErrorsOnCluster_TaskOperationCompleted);
            }
            object[] args = new object[3];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((string)(filterId));
            			args[2] = ((ManagedObjectReference)(cluster));
            // The operation name must match the blocking method so the base class can find its
            // SOAP metadata; the args order mirrors that method's parameters: _this, filterId,
            // cluster.
            this.InvokeAsync("ResolveInstallationErrorsOnCluster_Task", args, this.ResolveInstallationErrorsOnCluster_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the base completion data into
        /// ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs, keeping Results so the
        /// handler can read the returned reference.
        /// </summary>
        private void OnResolveInstallationErrorsOnCluster_TaskOperationCompleted(object arg) {
            if ((this.ResolveInstallationErrorsOnCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only when a handler is attached; errors and cancellation travel inside
                // the event args rather than being thrown.
                this.ResolveInstallationErrorsOnCluster_TaskCompleted(this, new ResolveInstallationErrorsOnCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response wraps a list in "returnval" elements, which the serializer gathers into the
        /// VirtualDiskId array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualDiskId[] QueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            // Sends _this, filterId and compRes as the wrapped request's children in this order.
            object[] results = this.Invoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes});
            // Index 0 holds the deserialized array; the cast expects a VirtualDiskId array,
            // matching the declared return type.
            return ((VirtualDiskId[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDisksUsingFilter(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDisksUsingFilter", new object[] {
                        _this,
                        filterId,
                        compRes}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginQueryDisksUsingFilter; EndInvoke returns the same results array a
        /// blocking Invoke would, so index 0 is again the return value.
        /// </summary>
        public VirtualDiskId[] EndQueryDisksUsingFilter(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualDiskId[])(results[0]));
        }
        
        /// <summary>
        /// Delegates to the full overload with null userState.
        /// </summary>
        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
            this.QueryDisksUsingFilterAsync(_this, filterId, compRes, null);
        }
        
        /// <summary>
        /// Event-based query; the disk list reaches QueryDisksUsingFilterCompleted subscribers.
        /// </summary>
        public void QueryDisksUsingFilterAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
            if ((QueryDisksUsingFilterOperationCompleted == null)) {
                QueryDisksUsingFilterOperationCompleted = new System.Threading.SendOrPostCallback(OnQueryDisksUsingFilterOperationCompleted);
            }
            object[] args = new object[3];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((string)(filterId));
            			args[2] = ((ManagedObjectReference)(compRes));
            // InvokeAsync returns immediately; the completion delegate prepared above runs when
            // the response or an error arrives.
            this.InvokeAsync("QueryDisksUsingFilter", args, this.QueryDisksUsingFilterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion data in QueryDisksUsingFilterCompletedEventArgs for typed
        /// access to the result.
        /// </summary>
        private void OnQueryDisksUsingFilterOperationCompleted(object arg) {
            if ((this.QueryDisksUsingFilterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDisksUsingFilterCompleted(this, new QueryDisksUsingFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// IpPool operations below all take the managed object reference of the service as _this
        /// plus a datacenter reference dc.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IpPool[] QueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc) {
            object[] results = this.Invoke("QueryIpPools", new object[] {
                        _this,
                        dc});
            // The IpPool array comes back at index 0 of the results Invoke produced for the
            // wrapped response.
            return ((IpPool[])(results[0]));
        }
        
        /// <summary>
        /// Only two arguments travel here, _this and dc; callback and asyncState are passed to the
        /// base class, not into the message.
        /// </summary>
        public System.IAsyncResult BeginQueryIpPools(ManagedObjectReference _this, ManagedObjectReference dc, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIpPools", new object[] {
                        _this,
                        dc}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginQueryIpPools; failures of the remote call are
        /// rethrown by EndInvoke.
        /// </summary>
        public IpPool[] EndQueryIpPools(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IpPool[])(results[0]));
        }
        
        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc) {
            this.QueryIpPoolsAsync(_this, dc, null);
        }
        
        /// <summary>
        /// Event-based form of QueryIpPools; the result surfaces through QueryIpPoolsCompleted.
        /// </summary>
        public void QueryIpPoolsAsync(ManagedObjectReference _this, ManagedObjectReference dc, object userState) {
            if ((QueryIpPoolsOperationCompleted == null)) {
                QueryIpPoolsOperationCompleted = new System.Threading.SendOrPostCallback(OnQueryIpPoolsOperationCompleted);
            }
            // Two slots, matching the two SOAP parameters _this and dc.
            object[] args = new object[2];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            this.InvokeAsync("QueryIpPools", args, this.QueryIpPoolsOperationCompleted, userState);
        }
        
        private void OnQueryIpPoolsOperationCompleted(object arg) {
            if ((this.QueryIpPoolsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIpPoolsCompleted(this, new QueryIpPoolsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns an int read from the "returnval" element of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int CreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            object[] results = this.Invoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool});
            // The result is unboxed with an int cast, so index 0 has to hold a boxed int exactly.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The pool object is serialized as the third child of the request, after _this and dc.
        /// </summary>
        public System.IAsyncResult BeginCreateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginCreateIpPool and unboxes the int at index 0, as the blocking form does.
        /// </summary>
        public int EndCreateIpPool(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CreateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            this.CreateIpPoolAsync(_this, dc, pool, null);
        }
        
        /// <summary>
        /// Event-based creation; the int result reaches CreateIpPoolCompleted subscribers through
        /// CreateIpPoolCompletedEventArgs.
        /// </summary>
        public void CreateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, object userState) {
            if ((CreateIpPoolOperationCompleted == null)) {
                CreateIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(OnCreateIpPoolOperationCompleted);
            }
            object[] args = new object[3];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			// Casting to IpPool here only restates the parameter type before boxing
            			// into the object array.
            			args[2] = ((IpPool)(pool));
            this.InvokeAsync("CreateIpPool", args, this.CreateIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates completion data into CreateIpPoolCompletedEventArgs, keeping Results so the
        /// handler can read the int.
        /// </summary>
        private void OnCreateIpPoolOperationCompleted(object arg) {
            if ((this.CreateIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateIpPoolCompleted(this, new CreateIpPoolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute: the operation has no return value, so the results of Invoke are not
        /// read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            // The call blocks until the server answers; a fault is thrown even though there is no
            // result to return.
            this.Invoke("UpdateIpPool", new object[] {
                        _this,
                        dc,
                        pool});
        }
        
        /// <summary>
        /// Asynchronous start of UpdateIpPool; the pool object goes in the message after _this and
        /// dc.
        /// </summary>
        public System.IAsyncResult BeginUpdateIpPool(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpPool", new object[] {
                        _this,
                        dc,
                        pool}, callback, asyncState);
        }
        
        /// <summary>
        /// Called only to wait for completion and to surface any error, since there is no value to
        /// return.
        /// </summary>
        public void EndUpdateIpPool(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool) {
            this.UpdateIpPoolAsync(_this, dc, pool, null);
        }
        
        /// <summary>
        /// Event-based update; completion reaches UpdateIpPoolCompleted.
        /// </summary>
        public void UpdateIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, IpPool pool, object userState) {
            if ((UpdateIpPoolOperationCompleted == null)) {
                UpdateIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(OnUpdateIpPoolOperationCompleted);
            }
            object[] args = new object[3];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((IpPool)(pool));
            this.InvokeAsync("UpdateIpPool", args, this.UpdateIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Because the operation returns nothing, the completion is reported with the plain
        /// AsyncCompletedEventArgs, without Results.
        /// </summary>
        private void OnUpdateIpPoolOperationCompleted(object arg) {
            if ((this.UpdateIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are forwarded; invokeArgs.Results is
                // deliberately not passed since the reply carries no value.
                this.UpdateIpPoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes value-typed id and force, which are boxed into the argument array when the message
        /// is built.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyIpPool(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force) {
            // For example id 5 and force true build the array {_this, dc, 5, true}, serialized as
            // four children of the DestroyIpPool element in that order.
            this.Invoke("DestroyIpPool", new object[] {
                        _this,
                        dc,
                        id,
                        force});
        }
        
        /// <summary>
        /// Starts the destroy request without blocking; EndDestroyIpPool must be called with the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDestroyIpPool(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyIpPool", new object[] {
                        _this,
                        dc,
                        id,
                        force}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the Begin call finishes and rethrows any failure; nothing is returned.
        /// </summary>
        public void EndDestroyIpPool(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DestroyIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force) {
            this.DestroyIpPoolAsync(_this, dc, id, force, null);
        }
        
        /// <summary>
        /// Event-based destroy; results come through DestroyIpPoolCompleted.
        /// </summary>
        public void DestroyIpPoolAsync(ManagedObjectReference _this, ManagedObjectReference dc, int id, bool force, object userState) {
            if ((DestroyIpPoolOperationCompleted == null)) {
                DestroyIpPoolOperationCompleted = new System.Threading.SendOrPostCallback(OnDestroyIpPoolOperationCompleted);
            }
            // Four slots: _this, dc, id and force, in the parameter order of DestroyIpPool.
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((int)(id));
            			args[3] = ((bool)(force));
            // Posts the request; this call returns before the server has acted on it.
            this.InvokeAsync("DestroyIpPool", args, this.DestroyIpPoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DestroyIpPoolCompleted with AsyncCompletedEventArgs, as the operation has no
        /// result value.
        /// </summary>
        private void OnDestroyIpPoolOperationCompleted(object arg) {
            if ((this.DestroyIpPoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyIpPoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns the allocated address as a string read from "returnval".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AllocateIpv4Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            object[] results = this.Invoke("AllocateIpv4Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
            // Index 0 of the results holds the address string; a string cast passes a null value
            // through rather than failing.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the IPv4 allocation asynchronously; poolId is boxed into the argument array.
        /// </summary>
        public System.IAsyncResult BeginAllocateIpv4Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllocateIpv4Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes BeginAllocateIpv4Address and returns the string at index 0.
        /// </summary>
        public string EndAllocateIpv4Address(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AllocateIpv4AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.AllocateIpv4AddressAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based IPv4 allocation; completion goes to AllocateIpv4AddressCompleted.
        /// </summary>
        public void AllocateIpv4AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((AllocateIpv4AddressOperationCompleted == null)) {
                AllocateIpv4AddressOperationCompleted = new System.Threading.SendOrPostCallback(OnAllocateIpv4AddressOperationCompleted);
            }
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((int)(poolId));
            			args[3] = ((string)(allocationId));
            // Arguments are in the order _this, dc, poolId, allocationId, matching the blocking
            // method.
            this.InvokeAsync("AllocateIpv4Address", args, this.AllocateIpv4AddressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Keeps Results in AllocateIpv4AddressCompletedEventArgs so the handler can read the
        /// allocated address.
        /// </summary>
        private void OnAllocateIpv4AddressOperationCompleted(object arg) {
            if ((this.AllocateIpv4AddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllocateIpv4AddressCompleted(this, new AllocateIpv4AddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as AllocateIpv4Address, but names the AllocateIpv6Address operation, so the
        /// request goes to that remote method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AllocateIpv6Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            object[] results = this.Invoke("AllocateIpv6Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
            // The string at index 0 is returned unchanged.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAllocateIpv6Address(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AllocateIpv6Address", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be handed the IAsyncResult from BeginAllocateIpv6Address, not one from the IPv4
        /// variant.
        /// </summary>
        public string EndAllocateIpv6Address(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AllocateIpv6AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.AllocateIpv6AddressAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based IPv6 allocation; completion goes to AllocateIpv6AddressCompleted.
        /// </summary>
        public void AllocateIpv6AddressAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((AllocateIpv6AddressOperationCompleted == null)) {
                AllocateIpv6AddressOperationCompleted = new System.Threading.SendOrPostCallback(OnAllocateIpv6AddressOperationCompleted);
            }
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((int)(poolId));
            			args[3] = ((string)(allocationId));
            this.InvokeAsync("AllocateIpv6Address", args, this.AllocateIpv6AddressOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results so subscribers can read the address from
        /// AllocateIpv6AddressCompletedEventArgs.
        /// </summary>
        private void OnAllocateIpv6AddressOperationCompleted(object arg) {
            if ((this.AllocateIpv6AddressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllocateIpv6AddressCompleted(this, new AllocateIpv6AddressCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same poolId and allocationId values passed to the allocation calls; nothing is
        /// returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseIpAllocation(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.Invoke("ReleaseIpAllocation", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId});
        }
        
        /// <summary>
        /// Starts the release asynchronously; finish it with EndReleaseIpAllocation to observe any
        /// error.
        /// </summary>
        public System.IAsyncResult BeginReleaseIpAllocation(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseIpAllocation", new object[] {
                        _this,
                        dc,
                        poolId,
                        allocationId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion and rethrows a failure; there is no result to unpack.
        /// </summary>
        public void EndReleaseIpAllocation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ReleaseIpAllocationAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId) {
            this.ReleaseIpAllocationAsync(_this, dc, poolId, allocationId, null);
        }
        
        /// <summary>
        /// Event-based release; completion goes to ReleaseIpAllocationCompleted.
        /// </summary>
        public void ReleaseIpAllocationAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string allocationId, object userState) {
            if ((ReleaseIpAllocationOperationCompleted == null)) {
                ReleaseIpAllocationOperationCompleted = new System.Threading.SendOrPostCallback(OnReleaseIpAllocationOperationCompleted);
            }
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((int)(poolId));
            			args[3] = ((string)(allocationId));
            this.InvokeAsync("ReleaseIpAllocation", args, this.ReleaseIpAllocationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses AsyncCompletedEventArgs because the release operation has no return value.
        /// </summary>
        private void OnReleaseIpAllocationOperationCompleted(object arg) {
            if ((this.ReleaseIpAllocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReleaseIpAllocationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Filters allocations by pool and by the caller's extensionKey string sent with the
        /// request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public IpPoolManagerIpAllocation[] QueryIPAllocations(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey) {
            object[] results = this.Invoke("QueryIPAllocations", new object[] {
                        _this,
                        dc,
                        poolId,
                        extensionKey});
            // The response list comes back as an IpPoolManagerIpAllocation array at index 0.
            return ((IpPoolManagerIpAllocation[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryIPAllocations(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryIPAllocations", new object[] {
                        _this,
                        dc,
                        poolId,
                        extensionKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginQueryIPAllocations and casts index 0 of the results to the allocation
        /// array.
        /// </summary>
        public IpPoolManagerIpAllocation[] EndQueryIPAllocations(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((IpPoolManagerIpAllocation[])(results[0]));
        }
        
        public void QueryIPAllocationsAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey) {
            this.QueryIPAllocationsAsync(_this, dc, poolId, extensionKey, null);
        }
        
        /// <summary>
        /// Event-based allocation query; completion goes to QueryIPAllocationsCompleted.
        /// </summary>
        public void QueryIPAllocationsAsync(ManagedObjectReference _this, ManagedObjectReference dc, int poolId, string extensionKey, object userState) {
            if ((QueryIPAllocationsOperationCompleted == null)) {
                QueryIPAllocationsOperationCompleted = new System.Threading.SendOrPostCallback(OnQueryIPAllocationsOperationCompleted);
            }
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((ManagedObjectReference)(dc));
            			args[2] = ((int)(poolId));
            			args[3] = ((string)(extensionKey));
            this.InvokeAsync("QueryIPAllocations", args, this.QueryIPAllocationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Keeps Results so the handler can read the allocation array from
        /// QueryIPAllocationsCompletedEventArgs.
        /// </summary>
        private void OnQueryIPAllocationsOperationCompleted(object arg) {
            if ((this.QueryIPAllocationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryIPAllocationsCompleted(this, new QueryIPAllocationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the entity, licenseKey and entityDisplayName strings and returns a
        /// LicenseManagerLicenseInfo read from "returnval".
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LicenseManagerLicenseInfo UpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            // Argument order _this, entity, licenseKey, entityDisplayName matches the parameter
            // list and becomes the element order in the request.
            object[] results = this.Invoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName});
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateAssignedLicense(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateAssignedLicense", new object[] {
                        _this,
                        entity,
                        licenseKey,
                        entityDisplayName}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes BeginUpdateAssignedLicense and casts index 0 to LicenseManagerLicenseInfo.
        /// </summary>
        public LicenseManagerLicenseInfo EndUpdateAssignedLicense(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((LicenseManagerLicenseInfo)(results[0]));
        }
        
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName) {
            this.UpdateAssignedLicenseAsync(_this, entity, licenseKey, entityDisplayName, null);
        }
        
        /// <summary>
        /// Event-based license update; completion goes to UpdateAssignedLicenseCompleted.
        /// </summary>
        public void UpdateAssignedLicenseAsync(ManagedObjectReference _this, string entity, string licenseKey, string entityDisplayName, object userState) {
            if ((UpdateAssignedLicenseOperationCompleted == null)) {
                UpdateAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(OnUpdateAssignedLicenseOperationCompleted);
            }
            object[] args = new object[4];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((string)(entity));
            			args[2] = ((string)(licenseKey));
            			args[3] = ((string)(entityDisplayName));
            this.InvokeAsync("UpdateAssignedLicense", args, this.UpdateAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps completion data into UpdateAssignedLicenseCompletedEventArgs, keeping Results so
        /// the handler can read the license info.
        /// </summary>
        private void OnUpdateAssignedLicenseOperationCompleted(object arg) {
            if ((this.UpdateAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateAssignedLicenseCompleted(this, new UpdateAssignedLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only _this and the entityId string; nothing is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAssignedLicense(ManagedObjectReference _this, string entityId) {
            this.Invoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId});
        }
        
        /// <summary>
        /// Starts the removal without blocking; pair it with EndRemoveAssignedLicense.
        /// </summary>
        public System.IAsyncResult BeginRemoveAssignedLicense(ManagedObjectReference _this, string entityId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveAssignedLicense", new object[] {
                        _this,
                        entityId}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the removal to finish and rethrows any error.
        /// </summary>
        public void EndRemoveAssignedLicense(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId) {
            this.RemoveAssignedLicenseAsync(_this, entityId, null);
        }
        
        /// <summary>
        /// Event-based removal; completion goes to RemoveAssignedLicenseCompleted.
        /// </summary>
        public void RemoveAssignedLicenseAsync(ManagedObjectReference _this, string entityId, object userState) {
            if ((RemoveAssignedLicenseOperationCompleted == null)) {
                RemoveAssignedLicenseOperationCompleted = new System.Threading.SendOrPostCallback(OnRemoveAssignedLicenseOperationCompleted);
            }
            object[] args = new object[2];
            			args[0] = ((ManagedObjectReference)(_this));
            			args[1] = ((string)(entityId));
            this.InvokeAsync("RemoveAssignedLicense", args, this.RemoveAssignedLicenseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion with AsyncCompletedEventArgs, since no value comes back.
        /// </summary>
        private void OnRemoveAssignedLicenseOperationCompleted(object arg) {
            if ((this.RemoveAssignedLicenseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled lets a handler tell a call stopped through CancelAsync with the same
                // userState from one that finished or failed.
                this.RemoveAssignedLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
