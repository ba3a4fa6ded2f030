/*
 * Exposes a group of remote SOAP operations as client methods on the proxy class, covering switch
 * queries, switch updates, entity export and import, and key addition and removal. Each operation
 * is wrapped the same way. A blocking method calls Invoke with the operation name and an argument
 * array, a Begin/End pair wraps BeginInvoke and EndInvoke, and the Async overloads call
 * InvokeAsync and later raise a Completed event. The blocking method's SOAP attributes set the
 * wire format for every form of its operation, because the base class finds that metadata by the
 * operation name string. The per-operation SendOrPostCallback fields are shared state, created on
 * the first event-style call and reused for every later one.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Document/literal wrapped style: the request body is one element named after the
        /// operation in the urn:vim25 namespace, with each argument written as a child element in
        /// parameter order. The response is read from a matching wrapper element. The first string
        /// is the SOAPAction header value sent with every request for this operation, including
        /// requests made through the Begin and Async forms.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSFeatureCapability QueryDvsFeatureCapability(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Invoke serializes the arguments, posts the request, and blocks until the response
            // arrives. A SOAP fault from the server surfaces here as an exception. The name string
            // must match this method's own name, because the base class uses it to find the
            // attributes above. The array order must match the parameter order, because arguments
            // are mapped by position.
            object[] results = this.Invoke("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec});
            // The response wrapper holds a single returnval element, so its deserialized value is
            // always the first slot of the results array.
            return ((DVSFeatureCapability)(results[0]));
        }
        
        /// <summary>
        /// BeginInvoke starts the same request without blocking and returns at once. The callback
        /// runs when the response is in, on a worker thread rather than in the caller's
        /// synchronization context. asyncState comes back as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginQueryDvsFeatureCapability(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginQueryDvsFeatureCapability on this same
        /// proxy instance.
        /// </summary>
        public DVSFeatureCapability EndQueryDvsFeatureCapability(System.IAsyncResult asyncResult) {
            // EndInvoke blocks if the request is still running, and rethrows any fault or
            // transport error that the request hit. Skipping this call hides those failures.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSFeatureCapability)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so the Completed handler cannot tell
        /// this call apart from others by state.
        /// </summary>
        public void QueryDvsFeatureCapabilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            this.QueryDvsFeatureCapabilityAsync(_this, switchProductSpec, null);
        }
        
        public void QueryDvsFeatureCapabilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            // The delegate is built on first use and kept in the field, so later calls reuse one
            // instance pointing at the same private handler.
            if ((this.QueryDvsFeatureCapabilityOperationCompleted == null)) {
                this.QueryDvsFeatureCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsFeatureCapabilityOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context at this point. The
            // completion delegate is posted back to that context, for example a UI thread, instead
            // of running on a worker thread. userState travels through unchanged to the event
            // arguments.
            this.InvokeAsync("QueryDvsFeatureCapability", new object[] {
                        _this,
                        switchProductSpec}, this.QueryDvsFeatureCapabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completed invocation from the base class and turns it into the public
        /// Completed event.
        /// </summary>
        private void OnQueryDvsFeatureCapabilityOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped here, including any error, so a caller
            // that never attaches a handler never learns of a failure.
            if ((this.QueryDvsFeatureCapabilityCompleted != null)) {
                // The base class always passes an InvokeCompletedEventArgs as the posted argument,
                // so this cast matches what InvokeAsync hands back.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are into the
                // operation-specific arguments. Handlers read the returned value from there and
                // should check Error first.
                this.QueryDvsFeatureCapabilityCompleted(this, new QueryDvsFeatureCapabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped-literal binding as the other operations. Here the uuid string becomes the
        /// second child element of the request wrapper, after _this.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference QueryDvsByUuid(ManagedObjectReference _this, string uuid) {
            // Arguments are sent in declaration order: the target reference first, then uuid.
            object[] results = this.Invoke("QueryDvsByUuid", new object[] {
                        _this,
                        uuid});
            // The returned reference is cast back from the single returnval slot of the response.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start for QueryDvsByUuid. Serialization still follows the blocking method's
        /// attributes, because BeginInvoke looks them up by the same name string.
        /// </summary>
        public System.IAsyncResult BeginQueryDvsByUuid(ManagedObjectReference _this, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDvsByUuid", new object[] {
                        _this,
                        uuid}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginQueryDvsByUuid. It completes the call and yields the same value the
        /// blocking form would return.
        /// </summary>
        public ManagedObjectReference EndQueryDvsByUuid(System.IAsyncResult asyncResult) {
            // Any fault raised by the server during the request is rethrown from this call, not
            // from Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload that takes one.
        /// </summary>
        public void QueryDvsByUuidAsync(ManagedObjectReference _this, string uuid) {
            this.QueryDvsByUuidAsync(_this, uuid, null);
        }
        
        public void QueryDvsByUuidAsync(ManagedObjectReference _this, string uuid, object userState) {
            // Lazily creates the completion delegate for this operation, which is stored
            // separately from the other operations' delegates.
            if ((this.QueryDvsByUuidOperationCompleted == null)) {
                this.QueryDvsByUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsByUuidOperationCompleted);
            }
            // Queues the request. Completion goes through OnQueryDvsByUuidOperationCompleted on
            // the captured context.
            this.InvokeAsync("QueryDvsByUuid", new object[] {
                        _this,
                        uuid}, this.QueryDvsByUuidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryDvsByUuidCompleted only when something is subscribed, mirroring the other
        /// completion handlers in this class.
        /// </summary>
        private void OnQueryDvsByUuidOperationCompleted(object arg) {
            if ((this.QueryDvsByUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw invocation outcome in the operation-specific event arguments.
                this.QueryDvsByUuidCompleted(this, new QueryDvsByUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSManagerDvsConfigTarget QueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            // host and dvs share the ManagedObjectReference type, so swapping them in this array
            // would still compile. Doing so would send the host reference under the dvs element
            // name and the dvs reference under the host element name.
            object[] results = this.Invoke("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs});
            // The response's returnval element is deserialized into the config target type and
            // cast from the first result slot.
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        /// <summary>
        /// The Begin form keeps the same argument order as the blocking form. The server sees
        /// identical requests from both.
        /// </summary>
        public System.IAsyncResult BeginQueryDvsConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends a call started by BeginQueryDvsConfigTarget and returns its deserialized config
        /// target.
        /// </summary>
        public DVSManagerDvsConfigTarget EndQueryDvsConfigTarget(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, applied to the array returned by EndInvoke.
            return ((DVSManagerDvsConfigTarget)(results[0]));
        }
        
        public void QueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs) {
            // Overload without state, forwarding null as userState.
            this.QueryDvsConfigTargetAsync(_this, host, dvs, null);
        }
        
        public void QueryDvsConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference dvs, object userState) {
            // Delegate creation happens once per proxy instance, not once per call.
            if ((this.QueryDvsConfigTargetOperationCompleted == null)) {
                this.QueryDvsConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsConfigTargetOperationCompleted);
            }
            // The three arguments go into the same positions used by Invoke and BeginInvoke, so
            // all three forms produce the same request body.
            this.InvokeAsync("QueryDvsConfigTarget", new object[] {
                        _this,
                        host,
                        dvs}, this.QueryDvsConfigTargetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for the event-style call, run on the context captured when the request
        /// was queued.
        /// </summary>
        private void OnQueryDvsConfigTargetOperationCompleted(object arg) {
            if ((this.QueryDvsConfigTargetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the results array to QueryDvsConfigTargetCompletedEventArgs, together with
                // the error, cancellation flag and caller state.
                this.QueryDvsConfigTargetCompleted(this, new QueryDvsConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchManagerCompatibilityResult[] QueryDvsCheckCompatibility(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, [System.Xml.Serialization.XmlElementAttribute("hostFilterSpec")] DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec) {
            // Four arguments in declaration order. The filter array is last, so its repeated
            // elements follow the product spec in the request.
            object[] results = this.Invoke("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec});
            // Every returnval element in the response becomes one item of the compatibility result
            // array.
            return ((DistributedVirtualSwitchManagerCompatibilityResult[])(results[0]));
        }
        
        /// <summary>
        /// This overload has no XmlElementAttribute on hostFilterSpec. The array is still written
        /// as repeated elements, because the metadata comes from the blocking method found by name.
        /// </summary>
        public System.IAsyncResult BeginQueryDvsCheckCompatibility(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginQueryDvsCheckCompatibility call and returns the result array.
        /// </summary>
        public DistributedVirtualSwitchManagerCompatibilityResult[] EndQueryDvsCheckCompatibility(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The first result slot holds the whole deserialized array, not a single item.
            return ((DistributedVirtualSwitchManagerCompatibilityResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void QueryDvsCheckCompatibilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec) {
            this.QueryDvsCheckCompatibilityAsync(_this, hostContainer, dvsProductSpec, hostFilterSpec, null);
        }
        
        public void QueryDvsCheckCompatibilityAsync(ManagedObjectReference _this, DistributedVirtualSwitchManagerHostContainer hostContainer, DistributedVirtualSwitchManagerDvsProductSpec dvsProductSpec, DistributedVirtualSwitchManagerHostDvsFilterSpec[] hostFilterSpec, object userState) {
            // Lazily creates the completion delegate for the compatibility check.
            if ((this.QueryDvsCheckCompatibilityOperationCompleted == null)) {
                this.QueryDvsCheckCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsCheckCompatibilityOperationCompleted);
            }
            // Same four-argument order as the blocking form. Changing it here alone would make the
            // event-style request differ from the blocking one.
            this.InvokeAsync("QueryDvsCheckCompatibility", new object[] {
                        _this,
                        hostContainer,
                        dvsProductSpec,
                        hostFilterSpec}, this.QueryDvsCheckCompatibilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryDvsCheckCompatibilityCompleted with the array result, only when a handler is
        /// attached.
        /// </summary>
        private void OnQueryDvsCheckCompatibilityOperationCompleted(object arg) {
            if ((this.QueryDvsCheckCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Repackages the base-class outcome for the operation's Completed event.
                this.QueryDvsCheckCompatibilityCompleted(this, new QueryDvsCheckCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RectifyDvsOnHost_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // The operation name includes the _Task suffix exactly as spelled, since Invoke
            // resolves metadata through this string.
            object[] results = this.Invoke("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts});
            // Returns the single reference sent back in the response.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts RectifyDvsOnHost_Task without blocking. The host array is sent with the same
        /// repeated-element layout as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginRectifyDvsOnHost_Task(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call and returns the reference from the response. Server faults are rethrown
        /// here.
        /// </summary>
        public ManagedObjectReference EndRectifyDvsOnHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RectifyDvsOnHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
            this.RectifyDvsOnHost_TaskAsync(_this, hosts, null);
        }
        
        public void RectifyDvsOnHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
            // Delegate for this operation, created on its first event-style call.
            if ((this.RectifyDvsOnHost_TaskOperationCompleted == null)) {
                this.RectifyDvsOnHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRectifyDvsOnHost_TaskOperationCompleted);
            }
            // Queues the request with the shared completion delegate and the caller's userState.
            this.InvokeAsync("RectifyDvsOnHost_Task", new object[] {
                        _this,
                        hosts}, this.RectifyDvsOnHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RectifyDvsOnHost_TaskCompleted when subscribed. Otherwise the outcome, including
        /// any error, is discarded.
        /// </summary>
        private void OnRectifyDvsOnHost_TaskOperationCompleted(object arg) {
            if ((this.RectifyDvsOnHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the event arguments from the invocation's results, error, cancellation
                // flag and state.
                this.RectifyDvsOnHost_TaskCompleted(this, new RectifyDvsOnHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSManagerExportEntity_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("selectionSet")] SelectionSet[] selectionSet) {
            // Passes the target and the selection array in that order.
            object[] results = this.Invoke("DVSManagerExportEntity_Task", new object[] {
                        _this,
                        selectionSet});
            // The response's single returnval reference is returned as is.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start for the export operation. The callback runs on a worker thread.
        /// </summary>
        public System.IAsyncResult BeginDVSManagerExportEntity_Task(ManagedObjectReference _this, SelectionSet[] selectionSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerExportEntity_Task", new object[] {
                        _this,
                        selectionSet}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the export call. It must be given the IAsyncResult from
        /// BeginDVSManagerExportEntity_Task.
        /// </summary>
        public ManagedObjectReference EndDVSManagerExportEntity_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DVSManagerExportEntity_TaskAsync(ManagedObjectReference _this, SelectionSet[] selectionSet) {
            this.DVSManagerExportEntity_TaskAsync(_this, selectionSet, null);
        }
        
        public void DVSManagerExportEntity_TaskAsync(ManagedObjectReference _this, SelectionSet[] selectionSet, object userState) {
            // Creates this operation's completion delegate once and keeps it for later calls.
            if ((this.DVSManagerExportEntity_TaskOperationCompleted == null)) {
                this.DVSManagerExportEntity_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerExportEntity_TaskOperationCompleted);
            }
            // Queues the export request. Completion is marshalled back to the context captured
            // here.
            this.InvokeAsync("DVSManagerExportEntity_Task", new object[] {
                        _this,
                        selectionSet}, this.DVSManagerExportEntity_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base-class completion into DVSManagerExportEntity_TaskCompleted, provided a
        /// handler exists.
        /// </summary>
        private void OnDVSManagerExportEntity_TaskOperationCompleted(object arg) {
            if ((this.DVSManagerExportEntity_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the outcome fields into the export-specific event arguments.
                this.DVSManagerExportEntity_TaskCompleted(this, new DVSManagerExportEntity_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSManagerImportEntity_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entityBackup")] EntityBackupConfig[] entityBackup, string importType) {
            // The order of entityBackup then importType must stay aligned with the parameter list,
            // because arguments are bound by position.
            object[] results = this.Invoke("DVSManagerImportEntity_Task", new object[] {
                        _this,
                        entityBackup,
                        importType});
            // Returns the reference taken from the response's returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the import. Its argument layout matches the blocking call.
        /// </summary>
        public System.IAsyncResult BeginDVSManagerImportEntity_Task(ManagedObjectReference _this, EntityBackupConfig[] entityBackup, string importType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerImportEntity_Task", new object[] {
                        _this,
                        entityBackup,
                        importType}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the import call and rethrows any failure it hit.
        /// </summary>
        public ManagedObjectReference EndDVSManagerImportEntity_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DVSManagerImportEntity_TaskAsync(ManagedObjectReference _this, EntityBackupConfig[] entityBackup, string importType) {
            this.DVSManagerImportEntity_TaskAsync(_this, entityBackup, importType, null);
        }
        
        public void DVSManagerImportEntity_TaskAsync(ManagedObjectReference _this, EntityBackupConfig[] entityBackup, string importType, object userState) {
            // One completion delegate per proxy for the import operation, created lazily.
            if ((this.DVSManagerImportEntity_TaskOperationCompleted == null)) {
                this.DVSManagerImportEntity_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerImportEntity_TaskOperationCompleted);
            }
            // Queues the import request with its three arguments and the caller's state.
            this.InvokeAsync("DVSManagerImportEntity_Task", new object[] {
                        _this,
                        entityBackup,
                        importType}, this.DVSManagerImportEntity_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DVSManagerImportEntity_TaskCompleted only if someone is listening.
        /// </summary>
        private void OnDVSManagerImportEntity_TaskOperationCompleted(object arg) {
            if ((this.DVSManagerImportEntity_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the import outcome in its event-argument type.
                this.DVSManagerImportEntity_TaskCompleted(this, new DVSManagerImportEntity_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSManagerLookupDvPortGroup(ManagedObjectReference _this, string switchUuid, string portgroupKey) {
            // Both lookup arguments are strings, so swapping them compiles. The request would then
            // carry the key as the switch identifier and the identifier as the key.
            object[] results = this.Invoke("DVSManagerLookupDvPortGroup", new object[] {
                        _this,
                        switchUuid,
                        portgroupKey});
            // Returns the reference from the response, cast from the first result slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of the lookup, with the same argument order.
        /// </summary>
        public System.IAsyncResult BeginDVSManagerLookupDvPortGroup(ManagedObjectReference _this, string switchUuid, string portgroupKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DVSManagerLookupDvPortGroup", new object[] {
                        _this,
                        switchUuid,
                        portgroupKey}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends a lookup started by BeginDVSManagerLookupDvPortGroup and returns its reference.
        /// </summary>
        public ManagedObjectReference EndDVSManagerLookupDvPortGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void DVSManagerLookupDvPortGroupAsync(ManagedObjectReference _this, string switchUuid, string portgroupKey) {
            this.DVSManagerLookupDvPortGroupAsync(_this, switchUuid, portgroupKey, null);
        }
        
        public void DVSManagerLookupDvPortGroupAsync(ManagedObjectReference _this, string switchUuid, string portgroupKey, object userState) {
            // Creates the lookup's completion delegate on first use.
            if ((this.DVSManagerLookupDvPortGroupOperationCompleted == null)) {
                this.DVSManagerLookupDvPortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSManagerLookupDvPortGroupOperationCompleted);
            }
            // Queues the lookup. The result arrives through DVSManagerLookupDvPortGroupCompleted.
            this.InvokeAsync("DVSManagerLookupDvPortGroup", new object[] {
                        _this,
                        switchUuid,
                        portgroupKey}, this.DVSManagerLookupDvPortGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the lookup's Completed event when it has subscribers.
        /// </summary>
        private void OnDVSManagerLookupDvPortGroupOperationCompleted(object arg) {
            if ((this.DVSManagerLookupDvPortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies results, error, cancellation flag and state into the lookup event
                // arguments.
                this.DVSManagerLookupDvPortGroupCompleted(this, new DVSManagerLookupDvPortGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateDVSLacpGroupConfig_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lacpGroupSpec")] EvteToDvsLacpGroupSpec[] lacpGroupSpec) {
            // Sends the target and the spec array in parameter order.
            object[] results = this.Invoke("UpdateDVSLacpGroupConfig_Task", new object[] {
                        _this,
                        lacpGroupSpec});
            // The returned reference is read from the single returnval slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the update. It follows the same serialization as the blocking method.
        /// </summary>
        public System.IAsyncResult BeginUpdateDVSLacpGroupConfig_Task(ManagedObjectReference _this, EvteToDvsLacpGroupSpec[] lacpGroupSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateDVSLacpGroupConfig_Task", new object[] {
                        _this,
                        lacpGroupSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the update call and returns the reference from the response.
        /// </summary>
        public ManagedObjectReference EndUpdateDVSLacpGroupConfig_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateDVSLacpGroupConfig_TaskAsync(ManagedObjectReference _this, EvteToDvsLacpGroupSpec[] lacpGroupSpec) {
            this.UpdateDVSLacpGroupConfig_TaskAsync(_this, lacpGroupSpec, null);
        }
        
        public void UpdateDVSLacpGroupConfig_TaskAsync(ManagedObjectReference _this, EvteToDvsLacpGroupSpec[] lacpGroupSpec, object userState) {
            // Lazily creates the update's completion delegate.
            if ((this.UpdateDVSLacpGroupConfig_TaskOperationCompleted == null)) {
                this.UpdateDVSLacpGroupConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDVSLacpGroupConfig_TaskOperationCompleted);
            }
            // Queues the update request with its arguments and state.
            this.InvokeAsync("UpdateDVSLacpGroupConfig_Task", new object[] {
                        _this,
                        lacpGroupSpec}, this.UpdateDVSLacpGroupConfig_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateDVSLacpGroupConfig_TaskCompleted if a handler is attached.
        /// </summary>
        private void OnUpdateDVSLacpGroupConfig_TaskOperationCompleted(object arg) {
            if ((this.UpdateDVSLacpGroupConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the update outcome into its event-argument type.
                this.UpdateDVSLacpGroupConfig_TaskCompleted(this, new UpdateDVSLacpGroupConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return-element attribute here, because the operation is void. Only success or a
        /// thrown fault tells the caller how it went.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddKey(ManagedObjectReference _this, CryptoKeyPlain key) {
            // The results array from Invoke is ignored, since there is no value to read back.
            this.Invoke("AddKey", new object[] {
                        _this,
                        key});
        }
        
        /// <summary>
        /// Begin form of AddKey. Failures surface only when EndAddKey is called.
        /// </summary>
        public System.IAsyncResult BeginAddKey(ManagedObjectReference _this, CryptoKeyPlain key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddKey", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <summary>
        /// Calling this is the only way a Begin-started AddKey reports failure, because there is no
        /// return value to inspect.
        /// </summary>
        public void EndAddKey(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddKeyAsync(ManagedObjectReference _this, CryptoKeyPlain key) {
            this.AddKeyAsync(_this, key, null);
        }
        
        public void AddKeyAsync(ManagedObjectReference _this, CryptoKeyPlain key, object userState) {
            // Creates the AddKey completion delegate once per proxy.
            if ((this.AddKeyOperationCompleted == null)) {
                this.AddKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKeyOperationCompleted);
            }
            // Queues AddKey. Its completion reports only the error, cancellation flag and state.
            this.InvokeAsync("AddKey", new object[] {
                        _this,
                        key}, this.AddKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the void AddKey operation.
        /// </summary>
        private void OnAddKeyOperationCompleted(object arg) {
            if ((this.AddKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs because there is no result to carry, so
                // invokeArgs.Results is not passed on.
                this.AddKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CryptoKeyResult[] AddKeys(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("keys")] CryptoKeyPlain[] keys) {
            // Sends the target and the key array in declaration order.
            object[] results = this.Invoke("AddKeys", new object[] {
                        _this,
                        keys});
            // Casts the first result slot to the result array; every returnval element in the
            // response becomes one item.
            return ((CryptoKeyResult[])(results[0]));
        }
        
        /// <summary>
        /// Begin form of AddKeys, with the same repeated-element layout for keys.
        /// </summary>
        public System.IAsyncResult BeginAddKeys(ManagedObjectReference _this, CryptoKeyPlain[] keys, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddKeys", new object[] {
                        _this,
                        keys}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes AddKeys and returns the result array, rethrowing any fault.
        /// </summary>
        public CryptoKeyResult[] EndAddKeys(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CryptoKeyResult[])(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddKeysAsync(ManagedObjectReference _this, CryptoKeyPlain[] keys) {
            this.AddKeysAsync(_this, keys, null);
        }
        
        public void AddKeysAsync(ManagedObjectReference _this, CryptoKeyPlain[] keys, object userState) {
            // Lazily creates the AddKeys completion delegate, separate from the one used by
            // AddKey.
            if ((this.AddKeysOperationCompleted == null)) {
                this.AddKeysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddKeysOperationCompleted);
            }
            // Queues AddKeys with the key array and caller state.
            this.InvokeAsync("AddKeys", new object[] {
                        _this,
                        keys}, this.AddKeysOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddKeysCompleted when subscribed. Unlike AddKey, it passes Results along, so
        /// handlers can read the returned array.
        /// </summary>
        private void OnAddKeysOperationCompleted(object arg) {
            if ((this.AddKeysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds AddKeysCompletedEventArgs from the full invocation outcome.
                this.AddKeysCompleted(this, new AddKeysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveKey(ManagedObjectReference _this, CryptoKeyId key, bool force) {
            // Sends the target, the key identifier and force in that order. The server's reply
            // carries no value.
            this.Invoke("RemoveKey", new object[] {
                        _this,
                        key,
                        force});
        }
        
        /// <summary>
        /// Begin form of RemoveKey. Success or failure is known only after EndRemoveKey.
        /// </summary>
        public System.IAsyncResult BeginRemoveKey(ManagedObjectReference _this, CryptoKeyId key, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveKey", new object[] {
                        _this,
                        key,
                        force}, callback, asyncState);
        }
        
        /// <summary>
        /// The only place a Begin-started RemoveKey reports a server fault.
        /// </summary>
        public void EndRemoveKey(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Event-style entry point without state. It forwards null as userState along with key and
        /// force.
        /// </summary>
        public void RemoveKeyAsync(ManagedObjectReference _this, CryptoKeyId key, bool force) {
            this.RemoveKeyAsync(_this, key, force, null);
        }
    }
}
