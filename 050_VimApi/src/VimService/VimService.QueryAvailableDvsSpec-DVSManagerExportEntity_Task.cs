/*
 * Client proxy calls that send document/literal SOAP requests under the urn:vim25 namespace, each
 * one a remote operation run against the object named by the _this reference, mostly queries on
 * distributed virtual switches, hosts and their specs. Operations through RectifyDvsOnHost_Task
 * each come in three shapes over one request layout: a blocking call through Invoke, a Begin/End
 * pair over IAsyncResult, and an event-based Async call whose completion goes through a lazily
 * created SendOrPostCallback field to a private handler that raises the matching Completed event.
 * DVSManagerExportEntity_Task is exposed through the blocking call and the Begin/End pair. The
 * SoapHttpClientProtocol base finds each operation by the name string given to Invoke, BeginInvoke
 * or InvokeAsync and takes the SOAP layout from the attributed blocking method of that name. So
 * that string, and the order of values in each object array, must stay in step with the blocking
 * method's signature.
 */
#pragma warning disable 1591

namespace VimService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first string is sent as the SOAPAction header, and the arguments are wrapped in one
        /// element named after the operation in the urn:vim25 namespace. Literal use means the body
        /// holds plain XML elements with no SOAP encoding type markup. The Begin and Async variants
        /// below carry no attribute of their own, because the base class looks up this method's
        /// metadata by name and serializes their requests the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchProductSpec[] QueryAvailableDvsSpec(ManagedObjectReference _this, bool recommended, [System.Xml.Serialization.XmlIgnoreAttribute()] bool recommendedSpecified) {
            // recommendedSpecified is never written as an element of its own because of XmlIgnore.
            // By the XmlSerializer Specified convention it decides whether recommended is written
            // at all. With recommendedSpecified false and recommended true, the request has no
            // recommended element, so the server sees the value as absent rather than true.
            object[] results = this.Invoke("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified});
            // A SOAP fault surfaces from Invoke as an exception before this line runs, so reaching
            // the cast means the server answered normally. Index 0 holds the value read from the
            // returnval elements named by the return attribute.
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking the caller. The callback runs when the response
        /// arrives, and asyncState is handed back through the AsyncState of the returned
        /// IAsyncResult; it is never sent to the server.
        /// </summary>
        public System.IAsyncResult BeginQueryAvailableDvsSpec(ManagedObjectReference _this, bool recommended, bool recommendedSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchProductSpec[] EndQueryAvailableDvsSpec(System.IAsyncResult asyncResult) {
            // EndInvoke waits until the call started by BeginQueryAvailableDvsSpec finishes and
            // rethrows any fault or transport error it met, so failures on this path appear here,
            // not in the Begin call. The IAsyncResult passed in must be the one that Begin
            // returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public void QueryAvailableDvsSpecAsync(ManagedObjectReference _this, bool recommended, bool recommendedSpecified) {
            // Passes a null userState, so completions of several calls made through this overload
            // cannot be told apart by UserState in the event args.
            this.QueryAvailableDvsSpecAsync(_this, recommended, recommendedSpecified, null);
        }
        
        public void QueryAvailableDvsSpecAsync(ManagedObjectReference _this, bool recommended, bool recommendedSpecified, object userState) {
            // The completion delegate is built on first use and kept in an instance field, so
            // every later call on this proxy reuses one SendOrPostCallback bound to
            // OnQueryAvailableDvsSpecOperationCompleted.
            if ((this.QueryAvailableDvsSpecOperationCompleted == null)) {
                this.QueryAvailableDvsSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableDvsSpecOperationCompleted);
            }
            // InvokeAsync returns at once. The base class posts the completion delegate through
            // the synchronization context captured now, so when the call starts on a UI thread the
            // Completed event is raised back on that thread. userState travels with the call and
            // is the value CancelAsync takes to cancel it.
            this.InvokeAsync("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified}, this.QueryAvailableDvsSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that the base class builds when the call ends,
        /// whether it succeeded, failed or was cancelled.
        /// </summary>
        private void OnQueryAvailableDvsSpecOperationCompleted(object arg) {
            // With no handler attached, the result, including any error, is dropped without
            // notice.
            if ((this.QueryAvailableDvsSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState go into the operation-specific event
                // args, so a failure reaches the subscriber through Error instead of being thrown
                // on this thread.
                this.QueryAvailableDvsSpecCompleted(this, new QueryAvailableDvsSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as every other operation in this class. switchProductSpec is written as a
        /// child element named after the parameter, right after _this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchNetworkOffloadSpec[] QuerySupportedNetworkOffloadSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // The base class pairs array values with the method's parameters by position. Swapping
            // _this and switchProductSpec here would pair each value with the other parameter's
            // element and type.
            object[] results = this.Invoke("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec});
            // results holds one entry per return value or out parameter. This operation has only a
            // return value, so index 0 is it.
            return ((DistributedVirtualSwitchNetworkOffloadSpec[])(results[0]));
        }
        
        /// <summary>
        /// The callback receives the IAsyncResult that must then go to
        /// EndQuerySupportedNetworkOffloadSpec to get the array or the exception.
        /// </summary>
        public System.IAsyncResult BeginQuerySupportedNetworkOffloadSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchNetworkOffloadSpec[] EndQuerySupportedNetworkOffloadSpec(System.IAsyncResult asyncResult) {
            // Blocks if the call has not finished yet. A fault from the server is rethrown here
            // rather than returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchNetworkOffloadSpec[])(results[0]));
        }
        
        public void QuerySupportedNetworkOffloadSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Delegates to the userState overload with null, sharing its cached completion
            // delegate.
            this.QuerySupportedNetworkOffloadSpecAsync(_this, switchProductSpec, null);
        }
        
        public void QuerySupportedNetworkOffloadSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            if ((this.QuerySupportedNetworkOffloadSpecOperationCompleted == null)) {
                this.QuerySupportedNetworkOffloadSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySupportedNetworkOffloadSpecOperationCompleted);
            }
            // Completion flows from the base class through
            // QuerySupportedNetworkOffloadSpecOperationCompleted into
            // OnQuerySupportedNetworkOffloadSpecOperationCompleted, which raises
            // QuerySupportedNetworkOffloadSpecCompleted.
            this.InvokeAsync("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec}, this.QuerySupportedNetworkOffloadSpecOperationCompleted, userState);
        }
        
        private void OnQuerySupportedNetworkOffloadSpecOperationCompleted(object arg) {
            // Checking for subscribers first means event args are built only when someone will
            // read them.
            if ((this.QuerySupportedNetworkOffloadSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QuerySupportedNetworkOffloadSpecCompleted(this, new QuerySupportedNetworkOffloadSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The request element wraps _this, then the hosts entries, then dvs, in the order of the
        /// parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSManagerPhysicalNicsList[] QueryCompatibleVmnicsFromHosts(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts, ManagedObjectReference dvs) {
            // Because of XmlElement("hosts"), each array entry becomes its own hosts element
            // directly inside the request instead of items nested under one wrapper. A null or
            // empty array writes no hosts element at all.
            object[] results = this.Invoke("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs});
            // The response may carry several DVSManagerPhysicalNicsList entries, and they land in
            // the array in the order of their returnval elements.
            return ((DVSManagerPhysicalNicsList[])(results[0]));
        }
        
        /// <summary>
        /// The request array carries the same hosts array reference the caller passed, with no copy
        /// made here.
        /// </summary>
        public System.IAsyncResult BeginQueryCompatibleVmnicsFromHosts(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs}, callback, asyncState);
        }
        
        public DVSManagerPhysicalNicsList[] EndQueryCompatibleVmnicsFromHosts(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginQueryCompatibleVmnicsFromHosts; the results
            // array then holds the deserialized returnval entries at index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSManagerPhysicalNicsList[])(results[0]));
        }
        
        public void QueryCompatibleVmnicsFromHostsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs) {
            // Same as the overload below with a null userState.
            this.QueryCompatibleVmnicsFromHostsAsync(_this, hosts, dvs, null);
        }
        
        public void QueryCompatibleVmnicsFromHostsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs, object userState) {
            if ((this.QueryCompatibleVmnicsFromHostsOperationCompleted == null)) {
                this.QueryCompatibleVmnicsFromHostsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleVmnicsFromHostsOperationCompleted);
            }
            // hosts and dvs use the same element layout as the blocking call, since the request
            // shape comes from the QueryCompatibleVmnicsFromHosts metadata, not from this
            // overload's signature.
            this.InvokeAsync("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs}, this.QueryCompatibleVmnicsFromHostsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the posted SendOrPostCallback, so it executes in the synchronization
        /// context captured when QueryCompatibleVmnicsFromHostsAsync was called.
        /// </summary>
        private void OnQueryCompatibleVmnicsFromHostsOperationCompleted(object arg) {
            if ((this.QueryCompatibleVmnicsFromHostsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryCompatibleVmnicsFromHostsCompleted(this, new QueryCompatibleVmnicsFromHostsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Request order is _this, container, recursive and then switchProductSpec, matching the
        /// object array below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryCompatibleHostForNewDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // recursive is a plain bool with no Specified partner, so it is always written, false
            // included. container and switchProductSpec are reference types and are left out of
            // the request when null.
            object[] results = this.Invoke("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec});
            // The array holds object references only, in response order. A caller that needs host
            // details must use these references in further calls.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// asyncState is returned through the IAsyncResult only. Pair this call with
        /// EndQueryCompatibleHostForNewDvs on the same proxy instance.
        /// </summary>
        public System.IAsyncResult BeginQueryCompatibleHostForNewDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke rethrows any failure of the call, so this cast runs only on a normal response.
        /// </summary>
        public ManagedObjectReference[] EndQueryCompatibleHostForNewDvs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryCompatibleHostForNewDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Delegates with a null userState.
            this.QueryCompatibleHostForNewDvsAsync(_this, container, recursive, switchProductSpec, null);
        }
        
        public void QueryCompatibleHostForNewDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            if ((this.QueryCompatibleHostForNewDvsOperationCompleted == null)) {
                this.QueryCompatibleHostForNewDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleHostForNewDvsOperationCompleted);
            }
            // Uses the same parameter order as the blocking call. Completion goes to
            // OnQueryCompatibleHostForNewDvsOperationCompleted through the cached delegate.
            this.InvokeAsync("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec}, this.QueryCompatibleHostForNewDvsOperationCompleted, userState);
        }
        
        private void OnQueryCompatibleHostForNewDvsOperationCompleted(object arg) {
            // Without subscribers to QueryCompatibleHostForNewDvsCompleted, the completion is
            // ignored.
            if ((this.QueryCompatibleHostForNewDvsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryCompatibleHostForNewDvsCompleted(this, new QueryCompatibleHostForNewDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryCompatibleHostForExistingDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs) {
            // Differs from QueryCompatibleHostForNewDvs only in its last argument: a reference to
            // an existing switch object, sent under a dvs element, takes the place of a product
            // spec.
            object[] results = this.Invoke("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs});
            // Like the other reference-returning queries, the result is read from returnval
            // elements and handed back without further lookups.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryCompatibleHostForExistingDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // The values are listed in the same order as the blocking method's parameters, which
            // is what the base class uses to serialize them.
            return this.BeginInvoke("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryCompatibleHostForExistingDvs(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows its error, if any.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryCompatibleHostForExistingDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs) {
            // Forwards to the userState overload with null.
            this.QueryCompatibleHostForExistingDvsAsync(_this, container, recursive, dvs, null);
        }
        
        public void QueryCompatibleHostForExistingDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs, object userState) {
            if ((this.QueryCompatibleHostForExistingDvsOperationCompleted == null)) {
                this.QueryCompatibleHostForExistingDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleHostForExistingDvsOperationCompleted);
            }
            // The event raised on completion is QueryCompatibleHostForExistingDvsCompleted, with
            // the userState passed here.
            this.InvokeAsync("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs}, this.QueryCompatibleHostForExistingDvsOperationCompleted, userState);
        }
        
        private void OnQueryCompatibleHostForExistingDvsOperationCompleted(object arg) {
            // Only attached handlers receive the outcome, including any error.
            if ((this.QueryCompatibleHostForExistingDvsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryCompatibleHostForExistingDvsCompleted(this, new QueryCompatibleHostForExistingDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchHostProductSpec[] QueryDvsCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // The response element name returnval comes from the return attribute, not from the
            // method name, so this operation reads the same element name as the others.
            object[] results = this.Invoke("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec});
            return ((DistributedVirtualSwitchHostProductSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            // The request body is the same as the blocking call's: _this and then
            // switchProductSpec.
            return this.BeginInvoke("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchHostProductSpec[] EndQueryDvsCompatibleHostSpec(System.IAsyncResult asyncResult) {
            // Rethrows a failed call here. Otherwise index 0 holds the deserialized host product
            // specs.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchHostProductSpec[])(results[0]));
        }
        
        public void QueryDvsCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            this.QueryDvsCompatibleHostSpecAsync(_this, switchProductSpec, null);
        }
        
        public void QueryDvsCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            // Created once per proxy instance and reused by later calls.
            if ((this.QueryDvsCompatibleHostSpecOperationCompleted == null)) {
                this.QueryDvsCompatibleHostSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsCompatibleHostSpecOperationCompleted);
            }
            this.InvokeAsync("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec}, this.QueryDvsCompatibleHostSpecOperationCompleted, userState);
        }
        
        private void OnQueryDvsCompatibleHostSpecOperationCompleted(object arg) {
            // Completion handling is skipped when QueryDvsCompatibleHostSpecCompleted has no
            // subscribers.
            if ((this.QueryDvsCompatibleHostSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDvsCompatibleHostSpecCompleted(this, new QueryDvsCompatibleHostSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSFeatureCapability QueryDvsFeatureCapability(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Sends the same two arguments as QueryDvsCompatibleHostSpec but to a different
            // operation name, so the server answers with a capability description instead of host
            // specs.
            object[] results = this.Invoke("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec});
            // The result is a single object, so the cast is to DVSFeatureCapability rather than to
            // an array.
            return ((DVSFeatureCapability)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsFeatureCapability(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        public DVSFeatureCapability EndQueryDvsFeatureCapability(System.IAsyncResult asyncResult) {
            // Same single-object result as the blocking call, or the call's error rethrown.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSFeatureCapability)(results[0]));
        }
        
        public void QueryDvsFeatureCapabilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            this.QueryDvsFeatureCapabilityAsync(_this, switchProductSpec, null);
        }
        
        public void QueryDvsFeatureCapabilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            if ((this.QueryDvsFeatureCapabilityOperationCompleted == null)) {
                this.QueryDvsFeatureCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsFeatureCapabilityOperationCompleted);
            }
            // The typed result reaches subscribers through
            // QueryDvsFeatureCapabilityCompletedEventArgs built in the handler below.
            this.InvokeAsync("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec}, this.QueryDvsFeatureCapabilityOperationCompleted, userState);
        }
        
        private void OnQueryDvsFeatureCapabilityOperationCompleted(object arg) {
            if ((this.QueryDvsFeatureCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDvsFeatureCapabilityCompleted(this, new QueryDvsFeatureCapabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryDvsByUuid(ManagedObjectReference _this, string uuid) {
            // uuid is written as the text content of a uuid element. A null string leaves the
            // element out of the request.
            object[] results = this.Invoke("QueryDvsByUuid", new object[] {
                        _this,
                        uuid});
            // A single reference comes back. The cast passes a null through unchanged.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsByUuid(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            // The callback given here should call EndQueryDvsByUuid with the IAsyncResult it
            // receives.
            return this.BeginInvoke("QueryDvsByUuid", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        public ManagedObjectReference EndQueryDvsByUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void QueryDvsByUuidAsync(ManagedObjectReference _this, string uuid) {
            // Null userState, as in the other short overloads.
            this.QueryDvsByUuidAsync(_this, uuid, null);
        }
        
        public void QueryDvsByUuidAsync(ManagedObjectReference _this, string uuid, object userState) {
            if ((this.QueryDvsByUuidOperationCompleted == null)) {
                this.QueryDvsByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsByUuidOperationCompleted);
            }
            // userState identifies this call in the completion event and for CancelAsync.
            this.InvokeAsync("QueryDvsByUuid", new object[] {
                        _this,
                        uuid}, this.QueryDvsByUuidOperationCompleted, userState);
        }
        
        private void OnQueryDvsByUuidOperationCompleted(object arg) {
            if ((this.QueryDvsByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDvsByUuidCompleted(this, new QueryDvsByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSManagerDvsConfigTarget QueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            // host and dvs are both object references, written in that order after _this.
            object[] results = this.Invoke("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs});
            // The response is one DVSManagerDvsConfigTarget object read from the returnval
            // element.
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking call, which the base class uses to serialize the
            // values.
            return this.BeginInvoke("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, callback, asyncState);
        }
        
        public DVSManagerDvsConfigTarget EndQueryDvsConfigTarget(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginQueryDvsConfigTarget and rethrows its failure, if
            // any.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        public void QueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            this.QueryDvsConfigTargetAsync(_this, host, dvs, null);
        }
        
        public void QueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, object userState) {
            if ((this.QueryDvsConfigTargetOperationCompleted == null)) {
                this.QueryDvsConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsConfigTargetOperationCompleted);
            }
            // The completion event QueryDvsConfigTargetCompleted gets this call's userState back.
            this.InvokeAsync("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, this.QueryDvsConfigTargetOperationCompleted, userState);
        }
        
        private void OnQueryDvsConfigTargetOperationCompleted(object arg) {
            if ((this.QueryDvsConfigTargetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDvsConfigTargetCompleted(this, new QueryDvsConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// hostContainer and dvsProductSpec are written as single elements. hostFilterSpec, marked
        /// with XmlElement, becomes zero or more repeated hostFilterSpec elements after them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchManagerCompatibilityResult[] QueryDvsCheckCompatibility(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, [System.Xml.Serialization.XmlElementAttribute("hostFilterSpec")] DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec) {
            // The four values must keep the parameter order of the method, since the base class
            // matches them by position.
            object[] results = this.Invoke("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec});
            // One result entry per returnval element in the response, in document order.
            return ((DistributedVirtualSwitchManagerCompatibilityResult[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsCheckCompatibility(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec, System.AsyncCallback callback, object asyncState) {
            // The same hostFilterSpec layout applies here as in the blocking call, because both
            // share one method's metadata.
            return this.BeginInvoke("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchManagerCompatibilityResult[] EndQueryDvsCheckCompatibility(System.IAsyncResult asyncResult) {
            // Any fault from the server surfaces here as an exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchManagerCompatibilityResult[])(results[0]));
        }
        
        public void QueryDvsCheckCompatibilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec) {
            this.QueryDvsCheckCompatibilityAsync(_this, hostContainer, dvsProductSpec, hostFilterSpec, null);
        }
        
        public void QueryDvsCheckCompatibilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec, object userState) {
            if ((this.QueryDvsCheckCompatibilityOperationCompleted == null)) {
                this.QueryDvsCheckCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsCheckCompatibilityOperationCompleted);
            }
            // The completion is raised as QueryDvsCheckCompatibilityCompleted through the cached
            // callback.
            this.InvokeAsync("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec}, this.QueryDvsCheckCompatibilityOperationCompleted, userState);
        }
        
        private void OnQueryDvsCheckCompatibilityOperationCompleted(object arg) {
            // A completion with no subscribers is discarded, including its error.
            if ((this.QueryDvsCheckCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryDvsCheckCompatibilityCompleted(this, new QueryDvsCheckCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// hosts uses XmlElement, so each entry is written as its own hosts element under the
        /// request wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RectifyDvsOnHost_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // The method returns whatever single reference the server answers with. Invoke does
            // not return until that response has been read.
            object[] results = this.Invoke("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts});
            // Null passes through the cast unchanged if the response carries no reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginRectifyDvsOnHost_Task(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            // asyncState is handed back through the IAsyncResult and never sent.
            return this.BeginInvoke("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        public ManagedObjectReference EndRectifyDvsOnHost_Task(System.IAsyncResult asyncResult) {
            // Blocks until the response arrives and rethrows any error of the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void RectifyDvsOnHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
            this.RectifyDvsOnHost_TaskAsync(_this, hosts, null);
        }
        
        public void RectifyDvsOnHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
            if ((this.RectifyDvsOnHost_TaskOperationCompleted == null)) {
                this.RectifyDvsOnHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRectifyDvsOnHost_TaskOperationCompleted);
            }
            // The completion raises RectifyDvsOnHost_TaskCompleted with this call's userState.
            this.InvokeAsync("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts}, this.RectifyDvsOnHost_TaskOperationCompleted, userState);
        }
        
        private void OnRectifyDvsOnHost_TaskOperationCompleted(object arg) {
            // Nothing is reported when RectifyDvsOnHost_TaskCompleted has no handlers.
            if ((this.RectifyDvsOnHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RectifyDvsOnHost_TaskCompleted(this, new RectifyDvsOnHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Uses the same SOAPAction and namespaces as the other operations in this class.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSManagerExportEntity_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("selectionSet")] SelectionSet[] selectionSet) {
            // Each selectionSet entry is written as its own selectionSet element through the
            // declared SelectionSet type. A null or empty array writes none.
            object[] results = this.Invoke("DVSManagerExportEntity_Task", new object[] {
                        _this,
                        selectionSet});
            // The result is the single reference the server answers with, passed back as is.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking callers of this operation pair this method with
        /// EndDVSManagerExportEntity_Task. The callback receives the IAsyncResult to pass there.
        /// </summary>
        public System.IAsyncResult BeginDVSManagerExportEntity_Task(ManagedObjectReference _this, SelectionSet[] selectionSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerExportEntity_Task", new object[] {
                        _this,
                        selectionSet}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDVSManagerExportEntity_Task(System.IAsyncResult asyncResult) {
            // Returns the response values, or rethrows the failure of the call that
            // BeginDVSManagerExportEntity_Task started.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
    }
}

#pragma warning restore 1591
