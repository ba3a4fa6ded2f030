/*
 * Client-side SOAP proxy methods for a set of remote operations, exposed in up to three call
 * styles built on SoapHttpClientProtocol: a blocking method over Invoke, a Begin/End pair over
 * BeginInvoke and EndInvoke, and event-based ...Async overloads over InvokeAsync. Each style packs
 * the arguments into an object array in parameter order and names the operation by a string. The
 * base class resolves that string to the blocking method whose SoapDocumentMethod attribute
 * supplies the SOAPAction value, the urn:vim25 request and response namespaces, and the wrapped
 * literal encoding. A reply comes back as an object array with the return value first. Per
 * operation, the event-based path keeps one lazily created SendOrPostCallback, whose handler turns
 * the framework's InvokeCompletedEventArgs into a completion event; CancelAsync stops a pending
 * event-based call by its userState.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Returns at once with an IAsyncResult; the callback runs when the reply arrives, and
            // asyncState comes back as that result's AsyncState. The string names the operation,
            // and its spelling must match the proxy method carrying the SOAP attribute, because
            // the wire details are read from that method.
            return this.BeginInvoke("DestroyPropertyCollector", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyPropertyCollector(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginDestroyPropertyCollector on this same proxy.
            // EndInvoke waits if the call is still running and rethrows any failure, such as a
            // SOAP fault, here; nothing is returned because the operation has no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyPropertyCollectorAsync(ManagedObjectReference _this) {
            // Forwards with a null userState, so the completion event's UserState is null and
            // callers cannot tell overlapping calls apart.
            this.DestroyPropertyCollectorAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyPropertyCollectorAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is built on the first call and kept in the field, so every
            // later DestroyPropertyCollectorAsync call reuses the same instance instead of
            // allocating a new one.
            if ((this.DestroyPropertyCollectorOperationCompleted == null)) {
                this.DestroyPropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyCollectorOperationCompleted);
            }
            // InvokeAsync starts the request and returns without waiting; when it finishes, the
            // base class passes an InvokeCompletedEventArgs to the stored callback, posted through
            // the synchronization context that was current when the call began. userState travels
            // with the call and is the key CancelAsync uses.
            this.InvokeAsync("DestroyPropertyCollector", new object[] {
                        _this}, this.DestroyPropertyCollectorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished DestroyPropertyCollectorAsync call, whether it succeeded, failed
        /// or was cancelled.
        /// </summary>
        private void OnDestroyPropertyCollectorOperationCompleted(object arg) {
            // When DestroyPropertyCollectorCompleted is null the outcome is dropped, including any Error, so a failure of a call
            // started this way goes unseen.
            if ((this.DestroyPropertyCollectorCompleted != null)) {
                // The cast holds because arg is the completion record the base class builds for
                // InvokeAsync callbacks.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are carried over because the operation
                // returns nothing; a subscriber must check Error and Cancelled itself, since the
                // event fires for failures too.
                this.DestroyPropertyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyPropertyFilter(ManagedObjectReference _this) {
            // Blocks until the reply arrives; a SOAP fault or transport error surfaces as an
            // exception from Invoke. The returned array is ignored because this operation has no
            // return value.
            this.Invoke("DestroyPropertyFilter", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same pattern as BeginDestroyPropertyCollector, but for DestroyPropertyFilter; the
            // operation string must stay in step with the method name declared just above.
            return this.BeginInvoke("DestroyPropertyFilter", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyPropertyFilter(System.IAsyncResult asyncResult) {
            // Pair only with an IAsyncResult from BeginDestroyPropertyFilter; any failure of the
            // call is thrown here rather than at Begin.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this) {
            // A null userState means the completion cannot be matched to this particular call or
            // cancelled by a distinct key.
            this.DestroyPropertyFilterAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyPropertyFilterAsync(ManagedObjectReference _this, object userState) {
            // First use creates and stores the callback; later calls reuse it.
            if ((this.DestroyPropertyFilterOperationCompleted == null)) {
                this.DestroyPropertyFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyFilterOperationCompleted);
            }
            // Arguments are sent in the order the blocking DestroyPropertyFilter declares them;
            // reordering the array would pair values with the wrong parameters.
            this.InvokeAsync("DestroyPropertyFilter", new object[] {
                        _this}, this.DestroyPropertyFilterOperationCompleted, userState);
        }
        
        private void OnDestroyPropertyFilterOperationCompleted(object arg) {
            // When DestroyPropertyFilterCompleted is null the completion, and any Error in it, is discarded.
            if ((this.DestroyPropertyFilterCompleted != null)) {
                // arg is the record the base class hands to InvokeAsync callbacks, so the cast
                // matches what the callback receives.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wrapped in a plain AsyncCompletedEventArgs with no result, since the operation
                // returns nothing.
                this.DestroyPropertyFilterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateHostCustomizations_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostToConfigSpecMap")] HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap) {
            // Because hostToConfigSpecMap carries an XmlElement attribute, each array item is
            // written as its own hostToConfigSpecMap element directly inside the request, with no
            // wrapping array element. The array is sent as given; no length or null check is made
            // here.
            object[] results = this.Invoke("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap});
            // Invoke returns one entry per return value, so index 0 holds the deserialized
            // returnval element; the ManagedObjectReference it yields is the only thing handed
            // back to the caller.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateHostCustomizations_Task(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap, System.AsyncCallback callback, object asyncState) {
            // Both arguments go into the array in declared order, _this first; asyncState is not
            // sent and only returns through the IAsyncResult.
            return this.BeginInvoke("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateHostCustomizations_Task(System.IAsyncResult asyncResult) {
            // Rethrows any error from the call; on success the array's first slot holds the
            // reference read from the returnval element.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateHostCustomizations_TaskAsync(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap) {
            // Delegates with a null userState.
            this.UpdateHostCustomizations_TaskAsync(_this, hostToConfigSpecMap, null);
        }
        
        /// <remarks/>
        public void UpdateHostCustomizations_TaskAsync(ManagedObjectReference _this, HostProfileManagerHostToConfigSpecMap[] hostToConfigSpecMap, object userState) {
            // The completion delegate is created once per proxy instance and shared by every
            // UpdateHostCustomizations_TaskAsync call on it.
            if ((this.UpdateHostCustomizations_TaskOperationCompleted == null)) {
                this.UpdateHostCustomizations_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostCustomizations_TaskOperationCompleted);
            }
            // The same two arguments as the blocking form, in the same order.
            this.InvokeAsync("UpdateHostCustomizations_Task", new object[] {
                        _this,
                        hostToConfigSpecMap}, this.UpdateHostCustomizations_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked by the base class when an UpdateHostCustomizations_TaskAsync call ends in any
        /// way.
        /// </summary>
        private void OnUpdateHostCustomizations_TaskOperationCompleted(object arg) {
            // When UpdateHostCustomizations_TaskCompleted is null the result and any Error are discarded.
            if ((this.UpdateHostCustomizations_TaskCompleted != null)) {
                // arg is the InvokeCompletedEventArgs produced for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, Results is passed along so the typed event args can
                // expose the returned reference; Error and Cancelled travel with it and should be
                // checked first.
                this.UpdateHostCustomizations_TaskCompleted(this, new UpdateHostCustomizations_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/5.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public InternalServiceInstanceContent RetrieveInternalContent(ManagedObjectReference _this) {
            // Sends only the target reference; the reply's returnval element is deserialized into
            // the object at index 0.
            object[] results = this.Invoke("RetrieveInternalContent", new object[] {
                        _this});
            // A cast failure here would mean the reply did not deserialize to
            // InternalServiceInstanceContent.
            return ((InternalServiceInstanceContent)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveInternalContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the call without waiting; pair with EndRetrieveInternalContent.
            return this.BeginInvoke("RetrieveInternalContent", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public InternalServiceInstanceContent EndRetrieveInternalContent(System.IAsyncResult asyncResult) {
            // Waits for completion if needed and rethrows any failure before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((InternalServiceInstanceContent)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveInternalContentAsync(ManagedObjectReference _this) {
            // Passes a null userState through to the full overload.
            this.RetrieveInternalContentAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveInternalContentAsync(ManagedObjectReference _this, object userState) {
            // Created on first use and reused by later calls.
            if ((this.RetrieveInternalContentOperationCompleted == null)) {
                this.RetrieveInternalContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveInternalContentOperationCompleted);
            }
            // Completion is delivered to OnRetrieveInternalContentOperationCompleted through the
            // stored delegate.
            this.InvokeAsync("RetrieveInternalContent", new object[] {
                        _this}, this.RetrieveInternalContentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework completion record into the operation's own event.
        /// </summary>
        private void OnRetrieveInternalContentOperationCompleted(object arg) {
            // With no subscriber the completion is dropped, including any Error.
            if ((this.RetrieveInternalContentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed args can hand the content to the subscriber.
                this.RetrieveInternalContentCompleted(this, new RetrieveInternalContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/5.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskManagerLeaseInfo AcquireLeaseExt(ManagedObjectReference _this, ManagedObjectReference snapshot, string diskPath, bool readOnly) {
            // The four values are boxed into the array in declared order; for example
            // AcquireLeaseExt(mgr, snap, path, true) sends {mgr, snap, path, true}, written as
            // _this, snapshot, diskPath and readOnly elements. No argument is checked before
            // sending.
            object[] results = this.Invoke("AcquireLeaseExt", new object[] {
                        _this,
                        snapshot,
                        diskPath,
                        readOnly});
            // Index 0 holds the lease info read from the returnval element.
            return ((HostDiskManagerLeaseInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireLeaseExt(ManagedObjectReference _this, ManagedObjectReference snapshot, string diskPath, bool readOnly, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form; callback and asyncState stay local and are
            // not sent.
            return this.BeginInvoke("AcquireLeaseExt", new object[] {
                        _this,
                        snapshot,
                        diskPath,
                        readOnly}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskManagerLeaseInfo EndAcquireLeaseExt(System.IAsyncResult asyncResult) {
            // Any failure of the call surfaces here as an exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskManagerLeaseInfo)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireLeaseExtAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, string diskPath, bool readOnly) {
            // Null userState variant.
            this.AcquireLeaseExtAsync(_this, snapshot, diskPath, readOnly, null);
        }
        
        /// <remarks/>
        public void AcquireLeaseExtAsync(ManagedObjectReference _this, ManagedObjectReference snapshot, string diskPath, bool readOnly, object userState) {
            // The completion delegate is built once and reused by all later AcquireLeaseExtAsync
            // calls.
            if ((this.AcquireLeaseExtOperationCompleted == null)) {
                this.AcquireLeaseExtOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireLeaseExtOperationCompleted);
            }
            // Starts the request; completion comes back through
            // OnAcquireLeaseExtOperationCompleted.
            this.InvokeAsync("AcquireLeaseExt", new object[] {
                        _this,
                        snapshot,
                        diskPath,
                        readOnly}, this.AcquireLeaseExtOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an AcquireLeaseExtAsync call completes, fails or is cancelled.
        /// </summary>
        private void OnAcquireLeaseExtOperationCompleted(object arg) {
            // Without a subscriber the lease info and any Error are dropped.
            if ((this.AcquireLeaseExtCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed so subscribers can read the returned lease info.
                this.AcquireLeaseExtCompleted(this, new AcquireLeaseExtCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/5.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseLease(ManagedObjectReference _this) {
            // Blocks until the reply arrives; the method returns nothing, so a success is shown
            // only by the absence of an exception.
            this.Invoke("ReleaseLease", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReleaseLease(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Start of the asynchronous ReleaseLease pair.
            return this.BeginInvoke("ReleaseLease", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReleaseLease(System.IAsyncResult asyncResult) {
            // Rethrows any failure; there is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReleaseLeaseAsync(ManagedObjectReference _this) {
            // Null userState variant.
            this.ReleaseLeaseAsync(_this, null);
        }
        
        /// <remarks/>
        public void ReleaseLeaseAsync(ManagedObjectReference _this, object userState) {
            // Lazily created completion delegate, shared by all ReleaseLeaseAsync calls.
            if ((this.ReleaseLeaseOperationCompleted == null)) {
                this.ReleaseLeaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseLeaseOperationCompleted);
            }
            // Sends the lease reference; completion goes to OnReleaseLeaseOperationCompleted.
            this.InvokeAsync("ReleaseLease", new object[] {
                        _this}, this.ReleaseLeaseOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber the outcome, including any Error, is lost.
        /// </summary>
        private void OnReleaseLeaseOperationCompleted(object arg) {
            if ((this.ReleaseLeaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since ReleaseLease returns nothing.
                this.ReleaseLeaseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/5.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenewLease(ManagedObjectReference _this) {
            // Same shape as ReleaseLease: one reference argument, no result, failures thrown by
            // Invoke.
            this.Invoke("RenewLease", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenewLease(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins the call; pair with EndRenewLease.
            return this.BeginInvoke("RenewLease", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRenewLease(System.IAsyncResult asyncResult) {
            // Throws here if the call failed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RenewLeaseAsync(ManagedObjectReference _this) {
            // Null userState variant.
            this.RenewLeaseAsync(_this, null);
        }
        
        /// <remarks/>
        public void RenewLeaseAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is created once and reused afterwards.
            if ((this.RenewLeaseOperationCompleted == null)) {
                this.RenewLeaseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenewLeaseOperationCompleted);
            }
            // Completion is routed to OnRenewLeaseOperationCompleted.
            this.InvokeAsync("RenewLease", new object[] {
                        _this}, this.RenewLeaseOperationCompleted, userState);
        }
        
        /// <summary>
        /// If RenewLeaseCompleted has no subscriber, the result and any Error are discarded.
        /// </summary>
        private void OnRenewLeaseOperationCompleted(object arg) {
            if ((this.RenewLeaseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are passed because the operation is void.
                this.RenewLeaseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/5.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskBlockInfo LeaseMapDiskRegion(ManagedObjectReference _this, long mapStart, long mapLength) {
            // Both longs are boxed in order, so LeaseMapDiskRegion(lease, 4096, 65536) sends
            // {lease, 4096L, 65536L} as mapStart then mapLength. Neither value is range-checked
            // here; zero or negative values go to the server as given.
            object[] results = this.Invoke("LeaseMapDiskRegion", new object[] {
                        _this,
                        mapStart,
                        mapLength});
            // Index 0 is the block info read from the returnval element.
            return ((HostDiskBlockInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLeaseMapDiskRegion(ManagedObjectReference _this, long mapStart, long mapLength, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form.
            return this.BeginInvoke("LeaseMapDiskRegion", new object[] {
                        _this,
                        mapStart,
                        mapLength}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskBlockInfo EndLeaseMapDiskRegion(System.IAsyncResult asyncResult) {
            // Rethrows any failure before reading the block info.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskBlockInfo)(results[0]));
        }
        
        /// <remarks/>
        public void LeaseMapDiskRegionAsync(ManagedObjectReference _this, long mapStart, long mapLength) {
            // Null userState variant.
            this.LeaseMapDiskRegionAsync(_this, mapStart, mapLength, null);
        }
        
        /// <remarks/>
        public void LeaseMapDiskRegionAsync(ManagedObjectReference _this, long mapStart, long mapLength, object userState) {
            // Created once and reused by later LeaseMapDiskRegionAsync calls.
            if ((this.LeaseMapDiskRegionOperationCompleted == null)) {
                this.LeaseMapDiskRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLeaseMapDiskRegionOperationCompleted);
            }
            // The two longs are boxed in the same order as the blocking form.
            this.InvokeAsync("LeaseMapDiskRegion", new object[] {
                        _this,
                        mapStart,
                        mapLength}, this.LeaseMapDiskRegionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles every completion of LeaseMapDiskRegionAsync.
        /// </summary>
        private void OnLeaseMapDiskRegionOperationCompleted(object arg) {
            // Without a subscriber the block info and any Error are dropped.
            if ((this.LeaseMapDiskRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so the typed args can supply the block info.
                this.LeaseMapDiskRegionCompleted(this, new LeaseMapDiskRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ServiceEndpoint[] QueryServiceEndpointList(ManagedObjectReference _this) {
            // Only the target reference is sent; the reply's returnval elements are read back as
            // an array of endpoints.
            object[] results = this.Invoke("QueryServiceEndpointList", new object[] {
                        _this});
            // The array is cast as a whole; callers should handle a null entry at index 0 rather
            // than assume an empty array.
            return ((ServiceEndpoint[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryServiceEndpointList(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins the asynchronous form of QueryServiceEndpointList.
            return this.BeginInvoke("QueryServiceEndpointList", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ServiceEndpoint[] EndQueryServiceEndpointList(System.IAsyncResult asyncResult) {
            // Rethrows any failure before returning the endpoint array.
            object[] results = this.EndInvoke(asyncResult);
            return ((ServiceEndpoint[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryServiceEndpointListAsync(ManagedObjectReference _this) {
            // Null userState variant.
            this.QueryServiceEndpointListAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryServiceEndpointListAsync(ManagedObjectReference _this, object userState) {
            // The delegate is built on first use, then shared.
            if ((this.QueryServiceEndpointListOperationCompleted == null)) {
                this.QueryServiceEndpointListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryServiceEndpointListOperationCompleted);
            }
            // Completion is delivered to OnQueryServiceEndpointListOperationCompleted.
            this.InvokeAsync("QueryServiceEndpointList", new object[] {
                        _this}, this.QueryServiceEndpointListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryServiceEndpointListCompleted for each finished call.
        /// </summary>
        private void OnQueryServiceEndpointListOperationCompleted(object arg) {
            // A missing subscriber means the endpoints and any Error are discarded.
            if ((this.QueryServiceEndpointListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed to the typed args for the subscriber.
                this.QueryServiceEndpointListCompleted(this, new QueryServiceEndpointListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/6.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AcquireSessionTicket(ManagedObjectReference _this, string serviceKey) {
            // serviceKey is sent as given, with no check for null or empty, after _this in the
            // array.
            object[] results = this.Invoke("AcquireSessionTicket", new object[] {
                        _this,
                        serviceKey});
            // The string comes from the returnval element; a cast of a null entry yields null
            // rather than throwing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAcquireSessionTicket(ManagedObjectReference _this, string serviceKey, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form.
            return this.BeginInvoke("AcquireSessionTicket", new object[] {
                        _this,
                        serviceKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAcquireSessionTicket(System.IAsyncResult asyncResult) {
            // Any failure of the call is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AcquireSessionTicketAsync(ManagedObjectReference _this, string serviceKey) {
            // Null userState variant.
            this.AcquireSessionTicketAsync(_this, serviceKey, null);
        }
        
        /// <remarks/>
        public void AcquireSessionTicketAsync(ManagedObjectReference _this, string serviceKey, object userState) {
            // Lazily created callback, reused by every later AcquireSessionTicketAsync call.
            if ((this.AcquireSessionTicketOperationCompleted == null)) {
                this.AcquireSessionTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireSessionTicketOperationCompleted);
            }
            // Completion is routed to OnAcquireSessionTicketOperationCompleted.
            this.InvokeAsync("AcquireSessionTicket", new object[] {
                        _this,
                        serviceKey}, this.AcquireSessionTicketOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an AcquireSessionTicketAsync call finishes, fails or is cancelled.
        /// </summary>
        private void OnAcquireSessionTicketOperationCompleted(object arg) {
            if ((this.AcquireSessionTicketCompleted != null)) {
                // The cast matches the record the base class passes to InvokeAsync callbacks.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // When AcquireSessionTicketCompleted is null the ticket and any Error from the call are discarded.
                this.AcquireSessionTicketCompleted(this, new AcquireSessionTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Cancels the pending event-based call started with this userState; its completion
            // handler then sees Cancelled set. Calls started through a Begin method are not
            // tracked by userState and are not reached this way.
            base.CancelAsync(userState);
        }
    }
}
