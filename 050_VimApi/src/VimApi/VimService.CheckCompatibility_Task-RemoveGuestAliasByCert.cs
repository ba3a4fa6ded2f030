/*
 * Client-side SOAP proxy calls for a group of remote operations that check virtual machine
 * compatibility, configuration, power-on, migration, relocation and cloning, and that add or
 * remove guest aliases. Each operation is offered in up to four styles: a blocking call through
 * Invoke, a Begin/End pair on IAsyncResult, an event-based Async call with an optional userState,
 * and a private handler that turns the framework's completion into the operation's Completed
 * event. Every style passes the synchronous method's name as a string, so the framework serializes
 * each request with that method's SOAP and XML attributes, whichever entry point was used. The
 * event-based calls share one lazily created SendOrPostCallback field per operation and raise that
 * operation's Completed event only if a handler is attached. End methods must receive the
 * IAsyncResult from the matching Begin call.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;


    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            // Convenience overload that forwards a null userState, so completions of several
            // concurrent calls started this way cannot be told apart by UserState in the Completed
            // handler.
            this.CheckCompatibility_TaskAsync(_this, vm, host, pool, testType, null);
        }
        
        /// <remarks/>
        public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            // The delegate is built on the first event-based call and cached in this field, so
            // every later call reuses one instance bound to
            // OnCheckCompatibility_TaskOperationCompleted instead of allocating a new one each
            // time.
            if ((this.CheckCompatibility_TaskOperationCompleted == null)) {
                this.CheckCompatibility_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompatibility_TaskOperationCompleted);
            }
            // Returns at once without waiting for the server. The framework uses the name string
            // to look up the operation's serialization metadata on this class, and it maps the
            // array to that method's parameters by position, so the order must stay _this, vm,
            // host, pool, testType. The callback is posted through the synchronization context
            // captured here.
            this.InvokeAsync("CheckCompatibility_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckCompatibility_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the cached SendOrPostCallback once the response, a fault or a cancellation
        /// has been recorded. The argument is typed object only because of the delegate's
        /// signature.
        /// </summary>
        private void OnCheckCompatibility_TaskOperationCompleted(object arg) {
            // With no subscriber the outcome, including any Error, is dropped without notice, so
            // handlers must be attached before the Async call is made.
            if ((this.CheckCompatibility_TaskCompleted != null)) {
                // The framework hands this callback an InvokeCompletedEventArgs, and the cast
                // relies on that.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Re-raises with this proxy as sender, passing the raw Results array unchanged
                // along with Error, Cancelled and the caller's UserState.
                this.CheckCompatibility_TaskCompleted(this, new CheckCompatibility_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckVmConfig_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Blocks until the reply arrives and throws if the server returns a SOAP fault.
            // Because testType carries XmlElement("testType"), an array such as {"a","b"} is sent
            // as two sibling testType elements with no wrapper, and a null array sends none.
            object[] results = this.Invoke("CheckVmConfig_Task", new object[] {
                        _this,
                        spec,
                        vm,
                        host,
                        pool,
                        testType});
            // With no out parameters, the array holds a single entry: the returnval element typed
            // as the declared return. If the reply has no returnval element, the entry is null,
            // and the cast yields null rather than throwing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckVmConfig_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Starts the request and returns an IAsyncResult right away. The callback runs when
            // the call ends, and asyncState comes back as AsyncState. The same name string makes
            // the framework apply CheckVmConfig_Task's attributes, so testType is serialized as
            // repeated elements here too, even though this signature lacks the attribute.
            return this.BeginInvoke("CheckVmConfig_Task", new object[] {
                        _this,
                        spec,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckVmConfig_Task(System.IAsyncResult asyncResult) {
            // Waits if the call is still running and rethrows any failure from the request. The
            // argument must be the result of BeginCheckVmConfig_Task, since the returned array is
            // read as this operation's reply.
            object[] results = this.EndInvoke(asyncResult);
            // Same positional read as the blocking call: the first slot is the returnval
            // reference, or null when none was sent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckVmConfig_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            // Delegates with a null userState, so any state-based correlation in the Completed
            // handler is unavailable for calls made through this overload.
            this.CheckVmConfig_TaskAsync(_this, spec, vm, host, pool, testType, null);
        }
        
        /// <remarks/>
        public void CheckVmConfig_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            // Lazy one-time creation of the completion delegate. Once set, the field is never
            // reset here, so all CheckVmConfig_Task async calls share it.
            if ((this.CheckVmConfig_TaskOperationCompleted == null)) {
                this.CheckVmConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckVmConfig_TaskOperationCompleted);
            }
            // The six arguments must stay in the synchronous signature's order (_this, spec, vm,
            // host, pool, testType), because the framework binds them by position when
            // serializing.
            this.InvokeAsync("CheckVmConfig_Task", new object[] {
                        _this,
                        spec,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckVmConfig_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion entry point for CheckVmConfig_Task event-based calls. It is reached only
        /// through the delegate cached in CheckVmConfig_TaskOperationCompleted.
        /// </summary>
        private void OnCheckVmConfig_TaskOperationCompleted(object arg) {
            // Skips all work when CheckVmConfig_TaskCompleted has no handlers, so a failed call
            // started without a subscriber leaves no trace.
            if ((this.CheckVmConfig_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the operation-specific event
                // args, so subscribers see the same data the framework collected.
                this.CheckVmConfig_TaskCompleted(this, new CheckVmConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckPowerOn_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Blocking call whose name selects CheckPowerOn_Task's attributes for the request. A
            // fault from the server surfaces here as an exception rather than as a return value.
            object[] results = this.Invoke("CheckPowerOn_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType});
            // Reads the single returnval slot. An empty reply body leaves it null, which the cast
            // passes through.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckPowerOn_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. Argument order matches CheckPowerOn_Task's parameters, because
            // the framework serializes by position against that method.
            return this.BeginInvoke("CheckPowerOn_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckPowerOn_Task(System.IAsyncResult asyncResult) {
            // Completes the call started by BeginCheckPowerOn_Task, blocking if needed and
            // rethrowing any error that occurred while it ran.
            object[] results = this.EndInvoke(asyncResult);
            // First and only slot of the reply, cast to the declared return type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckPowerOn_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
            // Forwards with userState null.
            this.CheckPowerOn_TaskAsync(_this, vm, host, pool, testType, null);
        }
        
        /// <remarks/>
        public void CheckPowerOn_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
            // Caches the completion delegate on the first CheckPowerOn_Task async call. Later
            // calls reuse it.
            if ((this.CheckPowerOn_TaskOperationCompleted == null)) {
                this.CheckPowerOn_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckPowerOn_TaskOperationCompleted);
            }
            // Queues the call and returns. The completion posts to the synchronization context
            // that was current at this point, so in a UI context the event fires on that context.
            this.InvokeAsync("CheckPowerOn_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        testType}, this.CheckPowerOn_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unpacks the framework's completion argument for CheckPowerOn_Task.
        /// </summary>
        private void OnCheckPowerOn_TaskOperationCompleted(object arg) {
            // No handler means nothing is raised, and the result or error is lost.
            if ((this.CheckPowerOn_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Sender is this proxy, and the caller's userState is carried back in UserState
                // for correlation.
                this.CheckPowerOn_TaskCompleted(this, new CheckPowerOn_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference QueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Each array is serialized as repeated elements named by its XmlElement attribute, for
            // example two vm references become two sibling vm elements. A null or empty array
            // sends no elements for that parameter.
            object[] results = this.Invoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host});
            // The single returnval slot is cast to ManagedObjectReference, or left null if the
            // reply lacked it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. The two arrays are passed as they are, and their element naming
            // still comes from the synchronous method's attributes, looked up by the name string.
            return this.BeginInvoke("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndQueryVMotionCompatibilityEx_Task(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginQueryVMotionCompatibilityEx_Task. It blocks
            // until completion and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host) {
            // Null userState overload.
            this.QueryVMotionCompatibilityEx_TaskAsync(_this, vm, host, null);
        }
        
        /// <remarks/>
        public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, object userState) {
            // Creates the completion delegate once and keeps it for every later
            // QueryVMotionCompatibilityEx_Task async call.
            if ((this.QueryVMotionCompatibilityEx_TaskOperationCompleted == null)) {
                this.QueryVMotionCompatibilityEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityEx_TaskOperationCompleted);
            }
            // Array order _this, vm, host must match the synchronous parameters, or values would
            // be serialized under the wrong element names.
            this.InvokeAsync("QueryVMotionCompatibilityEx_Task", new object[] {
                        _this,
                        vm,
                        host}, this.QueryVMotionCompatibilityEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for QueryVMotionCompatibilityEx_Task.
        /// </summary>
        private void OnQueryVMotionCompatibilityEx_TaskOperationCompleted(object arg) {
            // Raises nothing when unsubscribed.
            if ((this.QueryVMotionCompatibilityEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the framework's outcome in the operation-specific args, with this proxy as
                // sender.
                this.QueryVMotionCompatibilityEx_TaskCompleted(this, new QueryVMotionCompatibilityEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // stateSpecified is XmlIgnore, so it is never sent as an element of its own. Under the
            // XmlSerializer "Specified" convention, it decides whether state is written: with
            // stateSpecified false, no state element is sent whatever value state holds. It still
            // has to appear in the array, because the framework maps arguments by position.
            object[] results = this.Invoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType});
            // Reads returnval from the first slot, or null when the server sent none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Same seven arguments in the same order as the blocking call, including
            // stateSpecified, so the Specified pairing still lines up with state.
            return this.BeginInvoke("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckMigrate_Task(System.IAsyncResult asyncResult) {
            // Ends a BeginCheckMigrate_Task call, waiting if it is still running and rethrowing
            // any error.
            object[] results = this.EndInvoke(asyncResult);
            // Positional read of the only return slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType) {
            // Forwards with a null userState. Note that state only reaches the server if
            // stateSpecified is true.
            this.CheckMigrate_TaskAsync(_this, vm, host, pool, state, stateSpecified, testType, null);
        }
        
        /// <remarks/>
        public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, object userState) {
            // Lazily builds the shared completion delegate for CheckMigrate_Task.
            if ((this.CheckMigrate_TaskOperationCompleted == null)) {
                this.CheckMigrate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMigrate_TaskOperationCompleted);
            }
            // Starts the request without blocking. The completion later runs
            // OnCheckMigrate_TaskOperationCompleted through the captured synchronization context.
            this.InvokeAsync("CheckMigrate_Task", new object[] {
                        _this,
                        vm,
                        host,
                        pool,
                        state,
                        stateSpecified,
                        testType}, this.CheckMigrate_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Translates the framework completion for CheckMigrate_Task into its public event.
        /// </summary>
        private void OnCheckMigrate_TaskOperationCompleted(object arg) {
            // Without a subscriber, the completion, including a fault, is ignored.
            if ((this.CheckMigrate_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array, the Error, the Cancelled flag and UserState are all
                // passed on unchanged.
                this.CheckMigrate_TaskCompleted(this, new CheckMigrate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Blocking call with four arguments. testType is serialized as repeated testType
            // elements, and a fault is thrown as an exception.
            object[] results = this.Invoke("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType});
            // The first slot holds the returnval reference, and it is null if the reply omitted
            // it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Starts the request asynchronously, with the same positional argument order as
            // CheckRelocate_Task.
            return this.BeginInvoke("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckRelocate_Task(System.IAsyncResult asyncResult) {
            // Waits for and finishes the BeginCheckRelocate_Task call, surfacing any failure as an
            // exception.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType) {
            // userState defaults to null.
            this.CheckRelocate_TaskAsync(_this, vm, spec, testType, null);
        }
        
        /// <remarks/>
        public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, object userState) {
            // One delegate instance is created on demand and cached for all CheckRelocate_Task
            // async calls.
            if ((this.CheckRelocate_TaskOperationCompleted == null)) {
                this.CheckRelocate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRelocate_TaskOperationCompleted);
            }
            // Returns immediately. Results arrive only through CheckRelocate_TaskCompleted, if a
            // handler is attached.
            this.InvokeAsync("CheckRelocate_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, this.CheckRelocate_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for CheckRelocate_Task.
        /// </summary>
        private void OnCheckRelocate_TaskOperationCompleted(object arg) {
            // Exits quietly when CheckRelocate_TaskCompleted has no subscribers.
            if ((this.CheckRelocate_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Re-raises the outcome with this proxy as sender.
                this.CheckRelocate_TaskCompleted(this, new CheckRelocate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // name is sent as a plain string element in the position fixed by the signature,
            // between folder and spec. The call blocks until the reply arrives or a fault is
            // thrown.
            object[] results = this.Invoke("CheckClone_Task", new object[] {
                        _this,
                        vm,
                        folder,
                        name,
                        spec,
                        testType});
            // Cast of the single returnval slot, which is null if the reply carried none.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start with the six arguments in the synchronous order.
            return this.BeginInvoke("CheckClone_Task", new object[] {
                        _this,
                        vm,
                        folder,
                        name,
                        spec,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckClone_Task(System.IAsyncResult asyncResult) {
            // Completes the call from BeginCheckClone_Task, rethrowing any error raised during it.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the reference from the reply's only slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType) {
            // Convenience overload with a null userState.
            this.CheckClone_TaskAsync(_this, vm, folder, name, spec, testType, null);
        }
        
        /// <remarks/>
        public void CheckClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType, object userState) {
            // First use creates and stores the completion delegate, and later CheckClone_Task
            // async calls reuse it.
            if ((this.CheckClone_TaskOperationCompleted == null)) {
                this.CheckClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckClone_TaskOperationCompleted);
            }
            // Queues the request. The completion is posted back through the synchronization
            // context captured at this call.
            this.InvokeAsync("CheckClone_Task", new object[] {
                        _this,
                        vm,
                        folder,
                        name,
                        spec,
                        testType}, this.CheckClone_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Callback invoked by the framework when CheckClone_Task finishes, fails or is cancelled.
        /// </summary>
        private void OnCheckClone_TaskOperationCompleted(object arg) {
            // Only raises the event when a handler exists.
            if ((this.CheckClone_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs Results, Error, Cancelled and UserState into
                // CheckClone_TaskCompletedEventArgs.
                this.CheckClone_TaskCompleted(this, new CheckClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ManagedObjectReference CheckInstantClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
            // Blocking call. A SOAP fault from the server is thrown here, and testType goes out as
            // repeated elements.
            object[] results = this.Invoke("CheckInstantClone_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType});
            // First slot is the returnval reference, or null when absent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckInstantClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The framework resolves the serialization rules through the
            // CheckInstantClone_Task name.
            return this.BeginInvoke("CheckInstantClone_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckInstantClone_Task(System.IAsyncResult asyncResult) {
            // Ends the matching BeginCheckInstantClone_Task call, blocking until done and
            // rethrowing failures.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckInstantClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType) {
            // Null userState overload.
            this.CheckInstantClone_TaskAsync(_this, vm, spec, testType, null);
        }
        
        /// <remarks/>
        public void CheckInstantClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType, object userState) {
            // Caches the completion delegate on the first call.
            if ((this.CheckInstantClone_TaskOperationCompleted == null)) {
                this.CheckInstantClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInstantClone_TaskOperationCompleted);
            }
            // Argument order _this, vm, spec, testType must mirror the synchronous parameters.
            this.InvokeAsync("CheckInstantClone_Task", new object[] {
                        _this,
                        vm,
                        spec,
                        testType}, this.CheckInstantClone_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of CheckInstantClone_Task async calls.
        /// </summary>
        private void OnCheckInstantClone_TaskOperationCompleted(object arg) {
            // Nothing is raised if no one subscribed.
            if ((this.CheckInstantClone_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the framework's outcome with this proxy as sender.
                this.CheckInstantClone_TaskCompleted(this, new CheckInstantClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
            // No return value: the reply array is discarded, so success is shown only by the call
            // returning, and a fault surfaces as an exception. mapCert is a plain bool with no
            // Specified companion, so it is always serialized, and false is sent explicitly.
            this.Invoke("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, System.AsyncCallback callback, object asyncState) {
            // Starts AddGuestAlias asynchronously. The seven arguments keep the synchronous order,
            // because the framework binds them by position.
            return this.BeginInvoke("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddGuestAlias(System.IAsyncResult asyncResult) {
            // Called only to wait for completion and rethrow any failure. The reply content is
            // ignored because the operation returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
            // Forwards with userState null.
            this.AddGuestAliasAsync(_this, vm, auth, username, mapCert, base64Cert, aliasInfo, null);
        }
        
        /// <remarks/>
        public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, object userState) {
            // Lazy, one-time creation of the AddGuestAlias completion delegate.
            if ((this.AddGuestAliasOperationCompleted == null)) {
                this.AddGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGuestAliasOperationCompleted);
            }
            // Returns immediately. Success or failure is reported only through
            // AddGuestAliasCompleted.
            this.InvokeAsync("AddGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        mapCert,
                        base64Cert,
                        aliasInfo}, this.AddGuestAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the void AddGuestAlias operation.
        /// </summary>
        private void OnAddGuestAliasOperationCompleted(object arg) {
            // Without a handler, any error from the call is silently dropped.
            if ((this.AddGuestAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs are used because there is no result to carry, so
                // subscribers learn only Error, Cancelled and UserState.
                this.AddGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
            // Void blocking call. Completion without an exception is the only sign of success.
            this.Invoke("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start. The argument order must match RemoveGuestAlias's parameters for
            // positional serialization.
            return this.BeginInvoke("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveGuestAlias(System.IAsyncResult asyncResult) {
            // Waits for the call and rethrows any error. There is no return value to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
            // Delegates with a null userState.
            this.RemoveGuestAliasAsync(_this, vm, auth, username, base64Cert, subject, null);
        }
        
        /// <remarks/>
        public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, object userState) {
            // Creates the completion delegate once and reuses it afterwards.
            if ((this.RemoveGuestAliasOperationCompleted == null)) {
                this.RemoveGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasOperationCompleted);
            }
            // Queues the request without blocking. The completion is posted through the captured
            // synchronization context.
            this.InvokeAsync("RemoveGuestAlias", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert,
                        subject}, this.RemoveGuestAliasOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the framework completion for RemoveGuestAlias into its public event.
        /// </summary>
        private void OnRemoveGuestAliasOperationCompleted(object arg) {
            // Exits without raising anything when RemoveGuestAliasCompleted has no handlers.
            if ((this.RemoveGuestAliasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Carries only Error, Cancelled and UserState, because the operation returns
                // nothing.
                this.RemoveGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
            // Blocking void call with five arguments, with base64Cert sent as a string element. A
            // fault is thrown as an exception.
            this.Invoke("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The same positional order as RemoveGuestAliasByCert applies.
            return this.BeginInvoke("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveGuestAliasByCert(System.IAsyncResult asyncResult) {
            // Completes the call from BeginRemoveGuestAliasByCert, used only for waiting and error
            // propagation.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
            // Null userState overload.
            this.RemoveGuestAliasByCertAsync(_this, vm, auth, username, base64Cert, null);
        }
        
        /// <remarks/>
        public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, object userState) {
            // The completion delegate is created on first use and cached.
            if ((this.RemoveGuestAliasByCertOperationCompleted == null)) {
                this.RemoveGuestAliasByCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasByCertOperationCompleted);
            }
            // Starts the request and returns. The outcome arrives via
            // RemoveGuestAliasByCertCompleted.
            this.InvokeAsync("RemoveGuestAliasByCert", new object[] {
                        _this,
                        vm,
                        auth,
                        username,
                        base64Cert}, this.RemoveGuestAliasByCertOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for RemoveGuestAliasByCert.
        /// </summary>
        private void OnRemoveGuestAliasByCertOperationCompleted(object arg) {
            // Raises nothing when unsubscribed.
            if ((this.RemoveGuestAliasByCertCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports completion with AsyncCompletedEventArgs, since there are no results to
                // pass on.
                this.RemoveGuestAliasByCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

    }
}
