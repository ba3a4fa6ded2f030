/*
 * Exposes a set of remote SOAP operations in the urn:vim25 namespace as methods on one client
 * class, each offered in several calling styles that all go through the base protocol's Invoke,
 * BeginInvoke/EndInvoke or InvokeAsync with the operation name passed as a string. Only the
 * synchronous method carries the SOAP attributes; the Begin, End and Async variants pass the same
 * name, so the base class reuses that method's serialization description. Event-based calls share
 * one lazily created SendOrPostCallback field per operation, which sends the completion to a
 * private handler that raises the matching Completed event. Arguments travel as an object array
 * whose order must match the synchronous method's parameters, and the return value comes back as
 * the first element of a results array.
 */
namespace ws {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void ReloadAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is built only on the first event-based Reload call and kept in
            // the field, so later calls reuse that instance instead of allocating a new one each
            // time.
            if ((this.ReloadOperationCompleted == null)) {
                // The delegate points at the private handler below, which is the only place the
                // base class's completion data is turned into the public ReloadCompleted event.
                this.ReloadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReloadOperationCompleted);
            }
            // InvokeAsync returns at once; when the reply arrives the base class calls
            // ReloadOperationCompleted through the synchronization context captured for this call,
            // and carries userState through so the event can report which request finished.
            this.InvokeAsync("Reload", new object[] {
                        _this}, this.ReloadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's completion object into the public ReloadCompleted event; Reload
        /// has no return value, so only the error, the cancellation flag and the user state are
        /// passed on.
        /// </summary>
        private void OnReloadOperationCompleted(object arg) {
            // With no subscriber the completion is dropped here, so any Error from the call goes
            // unobserved.
            if ((this.ReloadCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs to this callback, holding the
                // results array, the error, the cancel flag and the caller's userState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because there is no result to expose,
                // unlike the typed event args used by the operations that return data.
                this.ReloadCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The first attribute argument is sent as the SOAPAction; literal use with wrapped
        /// parameters puts _this and newName as child elements of a Rename_Task element in
        /// urn:vim25, and the return attribute reads the result from a returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference Rename_Task(ManagedObjectReference _this, string newName) {
            // Invoke finds the serialization description by this operation name, so the string
            // must stay equal to the method name, and the array must list the arguments in
            // parameter order; a SOAP fault in the reply is thrown as an exception rather than
            // returned.
            object[] results = this.Invoke("Rename_Task", new object[] {
                        _this,
                        newName});
            // The results array holds one entry per output value, and here the only output is the
            // returnval reference, so it is read from index 0 and cast back to its declared type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRename_Task(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
            // The Begin form needs no SOAP attributes of its own because BeginInvoke looks up the
            // description of Rename_Task by name; callback runs when the call completes, and
            // asyncState is exposed on the returned IAsyncResult.
            return this.BeginInvoke("Rename_Task", new object[] {
                        _this,
                        newName}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRename_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call if it has not finished yet and rethrows any error
            // raised during it, so the cast below is reached only when a reply was deserialized.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the synchronous form, since both paths deserialize the reply with
            // the same description.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void Rename_TaskAsync(ManagedObjectReference _this, string newName) {
            // Passing null as userState means handlers cannot use UserState to tell apart two
            // concurrent calls made through this overload.
            this.Rename_TaskAsync(_this, newName, null);
        }
        
        /// <remarks/>
        public void Rename_TaskAsync(ManagedObjectReference _this, string newName, object userState) {
            // Each operation has its own callback field, so a Rename_Task completion goes to its
            // own handler even though every operation shares the same InvokeAsync machinery.
            if ((this.Rename_TaskOperationCompleted == null)) {
                // Created lazily and then reused for every later Rename_TaskAsync call on this
                // instance.
                this.Rename_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRename_TaskOperationCompleted);
            }
            // Both arguments go in the same order as in the synchronous call; the userState given
            // here reappears as UserState on the Rename_TaskCompleted event.
            this.InvokeAsync("Rename_Task", new object[] {
                        _this,
                        newName}, this.Rename_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike Reload, this handler passes the whole Results array into
        /// Rename_TaskCompletedEventArgs so the event can expose the returned reference.
        /// </summary>
        private void OnRename_TaskOperationCompleted(object arg) {
            // No subscriber means the result and any error of the call are discarded.
            if ((this.Rename_TaskCompleted != null)) {
                // The completion object comes from InvokeAsync and carries the deserialized
                // results for this particular call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded unchanged from the base class; the
                // typed event args read the return value out of Results.
                this.Rename_TaskCompleted(this, new Rename_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference Destroy_Task(ManagedObjectReference _this) {
            // A single argument, so the request holds one child element and the reply's returnval
            // becomes results[0].
            object[] results = this.Invoke("Destroy_Task", new object[] {
                        _this});
            // The cast restores the declared type of the returnval element from the untyped
            // results array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Shares the Destroy_Task description with the synchronous method through the name
            // string, so renaming one without the other breaks the call.
            return this.BeginInvoke("Destroy_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDestroy_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the call, including a SOAP fault, before the result is
            // read.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the same single returnval as the synchronous form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void Destroy_TaskAsync(ManagedObjectReference _this) {
            // Delegates with a null userState, so completions of this overload all report the same
            // UserState.
            this.Destroy_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void Destroy_TaskAsync(ManagedObjectReference _this, object userState) {
            // Per-operation field, created on first use and reused for every later
            // Destroy_TaskAsync call.
            if ((this.Destroy_TaskOperationCompleted == null)) {
                // Points at OnDestroy_TaskOperationCompleted, which raises Destroy_TaskCompleted.
                this.Destroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroy_TaskOperationCompleted);
            }
            // Returns immediately; the outcome is reported only through the Destroy_TaskCompleted
            // event.
            this.InvokeAsync("Destroy_Task", new object[] {
                        _this}, this.Destroy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Adapts the base class completion into Destroy_TaskCompleted, passing the Results array
        /// so the typed args can expose the returned reference.
        /// </summary>
        private void OnDestroy_TaskOperationCompleted(object arg) {
            // Skipped entirely when nothing is subscribed.
            if ((this.Destroy_TaskCompleted != null)) {
                // The completion object from InvokeAsync carries the results, error and userState
                // for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four values are copied across unchanged into the typed event args.
                this.Destroy_TaskCompleted(this, new Destroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyNetwork(ManagedObjectReference _this) {
            // DestroyNetwork has no return attribute and a void signature, so the results array
            // that Invoke returns is discarded; the call still throws on a SOAP fault.
            this.Invoke("DestroyNetwork", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyNetwork(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same name-based lookup as the other Begin methods; the returned IAsyncResult must
            // later be passed to EndDestroyNetwork.
            return this.BeginInvoke("DestroyNetwork", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyNetwork(System.IAsyncResult asyncResult) {
            // Nothing is returned, but calling EndInvoke is still what completes the call and
            // rethrows any error from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyNetworkAsync(ManagedObjectReference _this) {
            // Delegates with a null userState to the full overload.
            this.DestroyNetworkAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyNetworkAsync(ManagedObjectReference _this, object userState) {
            // Lazily created callback shared by every DestroyNetworkAsync call on this instance.
            if ((this.DestroyNetworkOperationCompleted == null)) {
                // Targets the handler that raises DestroyNetworkCompleted.
                this.DestroyNetworkOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyNetworkOperationCompleted);
            }
            // Starts the call without blocking; completion is posted to the captured
            // synchronization context.
            this.InvokeAsync("DestroyNetwork", new object[] {
                        _this}, this.DestroyNetworkOperationCompleted, userState);
        }
        
        /// <summary>
        /// Like Reload, there is no result, so plain AsyncCompletedEventArgs is used and the
        /// Results array is ignored.
        /// </summary>
        private void OnDestroyNetworkOperationCompleted(object arg) {
            // When no handler is attached, the completion and any Error are dropped.
            if ((this.DestroyNetworkCompleted != null)) {
                // The base class completion object for this DestroyNetwork call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and user state reach subscribers because the operation
                // returns nothing.
                this.DestroyNetworkCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long LookupVmOverheadMemory(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Three references go in parameter order _this, vm, host; the array order must match
            // the synchronous signature because parameters are serialized by position.
            object[] results = this.Invoke("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host});
            // The long arrives boxed in the object array and is unboxed here; the serializer read
            // returnval as a 64-bit integer because of the declared return type.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLookupVmOverheadMemory(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
            // The Begin form sends the same three arguments in the same order as the synchronous
            // call.
            return this.BeginInvoke("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public long EndLookupVmOverheadMemory(System.IAsyncResult asyncResult) {
            // Waits for and completes the call, rethrowing any error before the value is unboxed.
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the single returnval entry exactly as the synchronous form does.
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void LookupVmOverheadMemoryAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host) {
            // Forwards with a null userState.
            this.LookupVmOverheadMemoryAsync(_this, vm, host, null);
        }
        
        /// <remarks/>
        public void LookupVmOverheadMemoryAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, object userState) {
            // First event-based call creates the callback; later calls reuse it.
            if ((this.LookupVmOverheadMemoryOperationCompleted == null)) {
                // Points the completion at OnLookupVmOverheadMemoryOperationCompleted.
                this.LookupVmOverheadMemoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLookupVmOverheadMemoryOperationCompleted);
            }
            // Non-blocking; the boxed long is later exposed through
            // LookupVmOverheadMemoryCompletedEventArgs.
            this.InvokeAsync("LookupVmOverheadMemory", new object[] {
                        _this,
                        vm,
                        host}, this.LookupVmOverheadMemoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the Results array to the typed args, which hold the boxed long from results[0].
        /// </summary>
        private void OnLookupVmOverheadMemoryOperationCompleted(object arg) {
            // No handler means the looked-up value is discarded.
            if ((this.LookupVmOverheadMemoryCompleted != null)) {
                // Completion object built by InvokeAsync for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged.
                this.LookupVmOverheadMemoryCompleted(this, new LookupVmOverheadMemoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfValidateHostResult ValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
            // Four arguments in declared order; ovfDescriptor is a plain string that the
            // serializer writes as element text, escaping XML characters, so a whole descriptor
            // document can be passed as is.
            object[] results = this.Invoke("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp});
            // The typed OvfValidateHostResult is read from the single returnval element.
            return ((OvfValidateHostResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateHost(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, System.AsyncCallback callback, object asyncState) {
            // Name-based lookup again; the four arguments must keep the same order as
            // ValidateHost.
            return this.BeginInvoke("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfValidateHostResult EndValidateHost(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows its error, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the synchronous method.
            return ((OvfValidateHostResult)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp) {
            // Null userState overload.
            this.ValidateHostAsync(_this, ovfDescriptor, host, vhp, null);
        }
        
        /// <remarks/>
        public void ValidateHostAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference host, OvfValidateHostParams vhp, object userState) {
            // Callback field shared by all ValidateHostAsync calls on this instance, created once.
            if ((this.ValidateHostOperationCompleted == null)) {
                // Completion routes to OnValidateHostOperationCompleted.
                this.ValidateHostOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHostOperationCompleted);
            }
            // Starts the call and returns; the result is delivered through ValidateHostCompleted.
            this.InvokeAsync("ValidateHost", new object[] {
                        _this,
                        ovfDescriptor,
                        host,
                        vhp}, this.ValidateHostOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the Results array on so the typed args can expose the OvfValidateHostResult.
        /// </summary>
        private void OnValidateHostOperationCompleted(object arg) {
            // Nothing is raised when no handler is attached.
            if ((this.ValidateHostCompleted != null)) {
                // The InvokeCompletedEventArgs produced by the base class for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four completion values are forwarded unchanged.
                this.ValidateHostCompleted(this, new ValidateHostCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfParseDescriptorResult ParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
            // Sends the descriptor text and the params object in parameter order; the parsed
            // result comes back under returnval.
            object[] results = this.Invoke("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp});
            // Casts the single returnval entry to OvfParseDescriptorResult.
            return ((OvfParseDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginParseDescriptor(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three arguments in the same order.
            return this.BeginInvoke("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfParseDescriptorResult EndParseDescriptor(System.IAsyncResult asyncResult) {
            // Finishes the call, rethrowing any failure before the cast.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as ParseDescriptor.
            return ((OvfParseDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp) {
            // Delegates with a null userState.
            this.ParseDescriptorAsync(_this, ovfDescriptor, pdp, null);
        }
        
        /// <remarks/>
        public void ParseDescriptorAsync(ManagedObjectReference _this, string ovfDescriptor, OvfParseDescriptorParams pdp, object userState) {
            // Lazily created, per-operation callback.
            if ((this.ParseDescriptorOperationCompleted == null)) {
                // Routes completion to OnParseDescriptorOperationCompleted.
                this.ParseDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnParseDescriptorOperationCompleted);
            }
            // Non-blocking call; the result arrives via ParseDescriptorCompleted.
            this.InvokeAsync("ParseDescriptor", new object[] {
                        _this,
                        ovfDescriptor,
                        pdp}, this.ParseDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results into ParseDescriptorCompletedEventArgs so subscribers get the typed
        /// result.
        /// </summary>
        private void OnParseDescriptorOperationCompleted(object arg) {
            // Skipped when there is no subscriber.
            if ((this.ParseDescriptorCompleted != null)) {
                // Completion data handed over by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded as received.
                this.ParseDescriptorCompleted(this, new ParseDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfCreateImportSpecResult CreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp) {
            // Five arguments: _this, the descriptor text, the resource pool and datastore
            // references and the params object, in exactly this order because serialization
            // follows the parameter list.
            object[] results = this.Invoke("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp});
            // The import spec result is the single returnval entry.
            return ((OvfCreateImportSpecResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateImportSpec(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp, System.AsyncCallback callback, object asyncState) {
            // Must list the five arguments in the same order as CreateImportSpec.
            return this.BeginInvoke("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfCreateImportSpecResult EndCreateImportSpec(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the synchronous form.
            return ((OvfCreateImportSpecResult)(results[0]));
        }
        
        /// <remarks/>
        public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp) {
            // Forwards with a null userState.
            this.CreateImportSpecAsync(_this, ovfDescriptor, resourcePool, datastore, cisp, null);
        }
        
        /// <remarks/>
        public void CreateImportSpecAsync(ManagedObjectReference _this, string ovfDescriptor, ManagedObjectReference resourcePool, ManagedObjectReference datastore, OvfCreateImportSpecParams cisp, object userState) {
            // Callback created on the first event-based call and reused afterwards.
            if ((this.CreateImportSpecOperationCompleted == null)) {
                // Points at the handler that raises CreateImportSpecCompleted.
                this.CreateImportSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateImportSpecOperationCompleted);
            }
            // Returns at once; the five arguments keep the synchronous order.
            this.InvokeAsync("CreateImportSpec", new object[] {
                        _this,
                        ovfDescriptor,
                        resourcePool,
                        datastore,
                        cisp}, this.CreateImportSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results to CreateImportSpecCompletedEventArgs so the typed result can be read by
        /// subscribers.
        /// </summary>
        private void OnCreateImportSpecOperationCompleted(object arg) {
            // No event is raised without a subscriber.
            if ((this.CreateImportSpecCompleted != null)) {
                // The base class completion object for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four values unchanged.
                this.CreateImportSpecCompleted(this, new CreateImportSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OvfCreateDescriptorResult CreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
            // Sends the object reference obj and the params object; the generated descriptor comes
            // back under returnval.
            object[] results = this.Invoke("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp});
            // Casts returnval to OvfCreateDescriptorResult.
            return ((OvfCreateDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDescriptor(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, System.AsyncCallback callback, object asyncState) {
            // Same three arguments in the same order as CreateDescriptor.
            return this.BeginInvoke("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp}, callback, asyncState);
        }
        
        /// <remarks/>
        public OvfCreateDescriptorResult EndCreateDescriptor(System.IAsyncResult asyncResult) {
            // Finishes the call, rethrowing any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the synchronous method.
            return ((OvfCreateDescriptorResult)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp) {
            // Null userState overload.
            this.CreateDescriptorAsync(_this, obj, cdp, null);
        }
        
        /// <remarks/>
        public void CreateDescriptorAsync(ManagedObjectReference _this, ManagedObjectReference obj, OvfCreateDescriptorParams cdp, object userState) {
            // Per-operation callback, created once.
            if ((this.CreateDescriptorOperationCompleted == null)) {
                // Routes completion to OnCreateDescriptorOperationCompleted.
                this.CreateDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDescriptorOperationCompleted);
            }
            // Non-blocking; the result is delivered via CreateDescriptorCompleted.
            this.InvokeAsync("CreateDescriptor", new object[] {
                        _this,
                        obj,
                        cdp}, this.CreateDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands Results to the typed args for the descriptor result.
        /// </summary>
        private void OnCreateDescriptorOperationCompleted(object arg) {
            // Skipped when nothing is subscribed.
            if ((this.CreateDescriptorCompleted != null)) {
                // The completion data from InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four completion values pass through.
                this.CreateDescriptorCompleted(this, new CreateDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfProviderSummary QueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Two references, _this and entity, in parameter order.
            object[] results = this.Invoke("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity});
            // The summary object is the only entry in results.
            return ((PerfProviderSummary)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfProviderSummary(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Same two arguments and order as the synchronous call.
            return this.BeginInvoke("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfProviderSummary EndQueryPerfProviderSummary(System.IAsyncResult asyncResult) {
            // Waits for and completes the call, rethrowing any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as QueryPerfProviderSummary.
            return ((PerfProviderSummary)(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Delegates with a null userState.
            this.QueryPerfProviderSummaryAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void QueryPerfProviderSummaryAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Lazily created callback reused for every later call of this operation.
            if ((this.QueryPerfProviderSummaryOperationCompleted == null)) {
                // Completion goes to OnQueryPerfProviderSummaryOperationCompleted.
                this.QueryPerfProviderSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfProviderSummaryOperationCompleted);
            }
            // Returns immediately; the summary arrives through QueryPerfProviderSummaryCompleted.
            this.InvokeAsync("QueryPerfProviderSummary", new object[] {
                        _this,
                        entity}, this.QueryPerfProviderSummaryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results so the typed args can expose the summary.
        /// </summary>
        private void OnQueryPerfProviderSummaryOperationCompleted(object arg) {
            // No subscriber means the summary is discarded.
            if ((this.QueryPerfProviderSummaryCompleted != null)) {
                // Base class completion object for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged.
                this.QueryPerfProviderSummaryCompleted(this, new QueryPerfProviderSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool beginTimeSpecified, System.DateTime endTime, [System.Xml.Serialization.XmlIgnoreAttribute()] bool endTimeSpecified, int intervalId, [System.Xml.Serialization.XmlIgnoreAttribute()] bool intervalIdSpecified) {
            // Each Specified flag sits right after the value it controls and is marked XmlIgnore,
            // so it is never sent itself; XmlSerializer omits beginTime, endTime or intervalId
            // when its flag is false, so intervalId holding 0 with intervalIdSpecified false sends
            // no intervalId element at all.
            object[] results = this.Invoke("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified});
            // The reply's returnval elements are collected into a PerfMetricId array and cast from
            // results[0].
            return ((PerfMetricId[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryAvailablePerfMetric(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified, System.AsyncCallback callback, object asyncState) {
            // The Begin signature lacks the XmlIgnore markers, which does not matter because
            // serialization follows the synchronous method's description looked up by name; the
            // eight arguments must keep that method's order.
            return this.BeginInvoke("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfMetricId[] EndQueryAvailablePerfMetric(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the synchronous form.
            return ((PerfMetricId[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryAvailablePerfMetricAsync(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified) {
            // Forwards all eight arguments plus a null userState.
            this.QueryAvailablePerfMetricAsync(_this, entity, beginTime, beginTimeSpecified, endTime, endTimeSpecified, intervalId, intervalIdSpecified, null);
        }
        
        /// <remarks/>
        public void QueryAvailablePerfMetricAsync(ManagedObjectReference _this, ManagedObjectReference entity, System.DateTime beginTime, bool beginTimeSpecified, System.DateTime endTime, bool endTimeSpecified, int intervalId, bool intervalIdSpecified, object userState) {
            // Callback created on the first event-based call and kept for reuse.
            if ((this.QueryAvailablePerfMetricOperationCompleted == null)) {
                // Points at the handler that raises QueryAvailablePerfMetricCompleted.
                this.QueryAvailablePerfMetricOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailablePerfMetricOperationCompleted);
            }
            // Same eight arguments in the same order, with the Specified flags still deciding
            // which optional values are sent.
            this.InvokeAsync("QueryAvailablePerfMetric", new object[] {
                        _this,
                        entity,
                        beginTime,
                        beginTimeSpecified,
                        endTime,
                        endTimeSpecified,
                        intervalId,
                        intervalIdSpecified}, this.QueryAvailablePerfMetricOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results so subscribers receive the PerfMetricId array.
        /// </summary>
        private void OnQueryAvailablePerfMetricOperationCompleted(object arg) {
            // Skipped when there is no handler.
            if ((this.QueryAvailablePerfMetricCompleted != null)) {
                // The InvokeCompletedEventArgs for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the four completion values unchanged.
                this.QueryAvailablePerfMetricCompleted(this, new QueryAvailablePerfMetricCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfCounterInfo[] QueryPerfCounter(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("counterId")] int[] counterId) {
            // The XmlElement attribute on counterId writes each id as its own counterId element
            // with no wrapper, so {2, 6} becomes two sibling counterId elements inside the
            // request.
            object[] results = this.Invoke("QueryPerfCounter", new object[] {
                        _this,
                        counterId});
            // returnval may repeat, and all entries are collected into one PerfCounterInfo array.
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfCounter(ManagedObjectReference _this, int[] counterId, System.AsyncCallback callback, object asyncState) {
            // The array is serialized per the synchronous method's attribute even though this
            // signature has none.
            return this.BeginInvoke("QueryPerfCounter", new object[] {
                        _this,
                        counterId}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfCounterInfo[] EndQueryPerfCounter(System.IAsyncResult asyncResult) {
            // Finishes the call, rethrowing any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as QueryPerfCounter.
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfCounterAsync(ManagedObjectReference _this, int[] counterId) {
            // Null userState overload.
            this.QueryPerfCounterAsync(_this, counterId, null);
        }
        
        /// <remarks/>
        public void QueryPerfCounterAsync(ManagedObjectReference _this, int[] counterId, object userState) {
            // Per-operation callback, created once.
            if ((this.QueryPerfCounterOperationCompleted == null)) {
                // Routes completion to OnQueryPerfCounterOperationCompleted.
                this.QueryPerfCounterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfCounterOperationCompleted);
            }
            // Non-blocking; results arrive via QueryPerfCounterCompleted.
            this.InvokeAsync("QueryPerfCounter", new object[] {
                        _this,
                        counterId}, this.QueryPerfCounterOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results so the typed args expose the PerfCounterInfo array.
        /// </summary>
        private void OnQueryPerfCounterOperationCompleted(object arg) {
            // No event without a subscriber.
            if ((this.QueryPerfCounterCompleted != null)) {
                // Completion data from the base class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded unchanged.
                this.QueryPerfCounterCompleted(this, new QueryPerfCounterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfCounterInfo[] QueryPerfCounterByLevel(ManagedObjectReference _this, int level) {
            // The level is a plain int sent as one element after _this.
            object[] results = this.Invoke("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level});
            // Returns the counters as a PerfCounterInfo array read from returnval.
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerfCounterByLevel(ManagedObjectReference _this, int level, System.AsyncCallback callback, object asyncState) {
            // Same two arguments as QueryPerfCounterByLevel.
            return this.BeginInvoke("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfCounterInfo[] EndQueryPerfCounterByLevel(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the synchronous method.
            return ((PerfCounterInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfCounterByLevelAsync(ManagedObjectReference _this, int level) {
            // Delegates with a null userState.
            this.QueryPerfCounterByLevelAsync(_this, level, null);
        }
        
        /// <remarks/>
        public void QueryPerfCounterByLevelAsync(ManagedObjectReference _this, int level, object userState) {
            // Lazily created callback, reused on later calls.
            if ((this.QueryPerfCounterByLevelOperationCompleted == null)) {
                // Completion routes to OnQueryPerfCounterByLevelOperationCompleted.
                this.QueryPerfCounterByLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfCounterByLevelOperationCompleted);
            }
            // Returns at once; the array arrives via QueryPerfCounterByLevelCompleted.
            this.InvokeAsync("QueryPerfCounterByLevel", new object[] {
                        _this,
                        level}, this.QueryPerfCounterByLevelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands Results to the typed args for the counter array.
        /// </summary>
        private void OnQueryPerfCounterByLevelOperationCompleted(object arg) {
            // Skipped when nothing is subscribed.
            if ((this.QueryPerfCounterByLevelCompleted != null)) {
                // The base class completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four values are forwarded as received.
                this.QueryPerfCounterByLevelCompleted(this, new QueryPerfCounterByLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PerfEntityMetricBase[] QueryPerf(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("querySpec")] PerfQuerySpec[] querySpec) {
            // Like counterId, each PerfQuerySpec is written as a separate querySpec element, so
            // several specs can be sent in a single request.
            object[] results = this.Invoke("QueryPerf", new object[] {
                        _this,
                        querySpec});
            // The reply's returnval elements are gathered into one array typed by the base class
            // PerfEntityMetricBase.
            return ((PerfEntityMetricBase[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryPerf(ManagedObjectReference _this, PerfQuerySpec[] querySpec, System.AsyncCallback callback, object asyncState) {
            // Uses the serialization description of QueryPerf found by name.
            return this.BeginInvoke("QueryPerf", new object[] {
                        _this,
                        querySpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public PerfEntityMetricBase[] EndQueryPerf(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the synchronous form.
            return ((PerfEntityMetricBase[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryPerfAsync(ManagedObjectReference _this, PerfQuerySpec[] querySpec) {
            // Forwards with a null userState.
            this.QueryPerfAsync(_this, querySpec, null);
        }
        
        /// <remarks/>
        public void QueryPerfAsync(ManagedObjectReference _this, PerfQuerySpec[] querySpec, object userState) {
            // Callback created on the first event-based QueryPerf call and reused afterwards.
            if ((this.QueryPerfOperationCompleted == null)) {
                // Points at the handler that raises QueryPerfCompleted.
                this.QueryPerfOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPerfOperationCompleted);
            }
            // Non-blocking; the metrics are delivered through QueryPerfCompleted.
            this.InvokeAsync("QueryPerf", new object[] {
                        _this,
                        querySpec}, this.QueryPerfOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the Results array to QueryPerfCompletedEventArgs so subscribers can read the
        /// metric array.
        /// </summary>
        private void OnQueryPerfOperationCompleted(object arg) {
            // No subscriber means the metrics and any error are dropped.
            if ((this.QueryPerfCompleted != null)) {
                // Completion data produced by InvokeAsync for this call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged.
                this.QueryPerfCompleted(this, new QueryPerfCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
