public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Finishes a call started by the matching Begin call, so the IAsyncResult passed in must be
    /// the one that call returned. EndInvoke waits if the reply has not arrived yet. Any error
    /// raised during the exchange, including a SOAP fault from the server, is thrown here rather
    /// than in the callback.
    /// </summary>
    public ManagedObjectReference EndCheckCompatibility_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        // Index 0 of the results array holds the value read from the response's returnval element.
        // Any out parameters would follow it, and this operation has none. The cast expects that
        // element to have been read as a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState. Completions of overlapping calls started this way therefore cannot
    /// be told apart by user state in the CheckCompatibility_TaskCompleted event.
    /// </summary>
    public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
        this.CheckCompatibility_TaskAsync(_this, vm, host, pool, testType, null);
    }
    
    /// <summary>
    /// Event-based form: it returns at once and reports through CheckCompatibility_TaskCompleted
    /// instead of a return value. userState comes back unchanged in the event arguments, so a
    /// caller can tie each completion to the call that started it.
    /// </summary>
    public void CheckCompatibility_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
        // The completion delegate is built on first use and kept in the field. Later calls on this
        // instance reuse the same SendOrPostCallback bound to
        // OnCheckCompatibility_TaskOperationCompleted.
        if ((this.CheckCompatibility_TaskOperationCompleted == null)) {
            this.CheckCompatibility_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompatibility_TaskOperationCompleted);
        }
        // InvokeAsync looks up the operation's metadata by the name "CheckCompatibility_Task", so
        // the values must be in the same order as that method's parameters. When the exchange
        // ends, the stored callback receives an InvokeCompletedEventArgs through the
        // synchronization context captured when the call was started.
        this.InvokeAsync("CheckCompatibility_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType}, this.CheckCompatibility_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once for each finished InvokeAsync call of this operation, with the
    /// InvokeCompletedEventArgs passed as a plain object.
    /// </summary>
    private void OnCheckCompatibility_TaskOperationCompleted(object arg) {
        // With no subscriber the completion is dropped. No event arguments are built, and an error
        // from the call is not raised anywhere.
        if ((this.CheckCompatibility_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The result array, error, cancellation flag and user state are all handed to the
            // operation's own event arguments type. Handlers read the outcome from that type, not
            // from the raw InvokeCompletedEventArgs.
            this.CheckCompatibility_TaskCompleted(this, new CheckCompatibility_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Synchronous call: Invoke serializes the arguments into a SOAP request in the urn:vim25
    /// namespace, blocks until the reply is read, and throws if the server answers with a fault. In
    /// the wrapped literal style, one element named after the operation holds each argument as a
    /// child element, in parameter order. The first attribute argument is sent as the SOAP action.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckVmConfig_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        // The array order is the wire order and must match the parameter list one to one. testType
        // is written as zero or more repeated testType elements with no wrapper element around
        // them.
        object[] results = this.Invoke("CheckVmConfig_Task", new object[] {
                    _this,
                    spec,
                    vm,
                    host,
                    pool,
                    testType});
        // The return attribute maps the response's returnval element to this value. That element
        // is read back from slot 0 of the results.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// BeginInvoke sends the same request without blocking. It calls callback, when one is given,
    /// once the reply is in, and asyncState is available afterwards as IAsyncResult.AsyncState. The
    /// returned handle must be passed to EndCheckVmConfig_Task to get the return value or the
    /// error.
    /// </summary>
    public System.IAsyncResult BeginCheckVmConfig_Task(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckVmConfig_Task", new object[] {
                    _this,
                    spec,
                    vm,
                    host,
                    pool,
                    testType}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes BeginCheckVmConfig_Task. It blocks until the reply arrives if it has not yet, and
    /// throws any error the exchange raised.
    /// </summary>
    public ManagedObjectReference EndCheckVmConfig_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the call with no user state, so CheckVmConfig_TaskCompleted handlers receive null in
    /// UserState.
    /// </summary>
    public void CheckVmConfig_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
        this.CheckVmConfig_TaskAsync(_this, spec, vm, host, pool, testType, null);
    }
    
    /// <summary>
    /// The field check makes sure the SendOrPostCallback is created only on the first event-based
    /// CheckVmConfig_Task call on this instance.
    /// </summary>
    public void CheckVmConfig_TaskAsync(ManagedObjectReference _this, VirtualMachineConfigSpec spec, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
        if ((this.CheckVmConfig_TaskOperationCompleted == null)) {
            this.CheckVmConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckVmConfig_TaskOperationCompleted);
        }
        // The spec argument sits second, just as it does in the synchronous CheckVmConfig_Task
        // signature, because the values are matched to those parameters by position.
        this.InvokeAsync("CheckVmConfig_Task", new object[] {
                    _this,
                    spec,
                    vm,
                    host,
                    pool,
                    testType}, this.CheckVmConfig_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the library's completion object into a CheckVmConfig_TaskCompleted event, and only
    /// when a handler is attached.
    /// </summary>
    private void OnCheckVmConfig_TaskOperationCompleted(object arg) {
        if ((this.CheckVmConfig_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckVmConfig_TaskCompleted(this, new CheckVmConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// CheckPowerOn_Task uses the same request shape as CheckCompatibility_Task under a different
    /// operation name. It has three single references, each written as one element or omitted when
    /// null, followed by the repeated testType elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckPowerOn_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        object[] results = this.Invoke("CheckPowerOn_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin and End must be used as a pair. Discarding the IAsyncResult means the return value and
    /// any error of this call are never observed.
    /// </summary>
    public System.IAsyncResult BeginCheckPowerOn_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckPowerOn_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCheckPowerOn_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the call with a null userState, which suits callers that do not run several
    /// CheckPowerOn_Task calls at once.
    /// </summary>
    public void CheckPowerOn_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType) {
        this.CheckPowerOn_TaskAsync(_this, vm, host, pool, testType, null);
    }
    
    public void CheckPowerOn_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, object userState) {
        if ((this.CheckPowerOn_TaskOperationCompleted == null)) {
            this.CheckPowerOn_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckPowerOn_TaskOperationCompleted);
        }
        // The argument order here must stay identical to CheckPowerOn_Task's parameter list, which
        // describes the request the library builds.
        this.InvokeAsync("CheckPowerOn_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType}, this.CheckPowerOn_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// When CheckPowerOn_TaskCompleted has handlers, they get the results array, the error, the
    /// cancellation flag and the user state of the finished call.
    /// </summary>
    private void OnCheckPowerOn_TaskOperationCompleted(object arg) {
        if ((this.CheckPowerOn_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckPowerOn_TaskCompleted(this, new CheckPowerOn_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Both vm and host are arrays mapped with XmlElement. Each entry becomes its own vm or host
    /// element, with no wrapper. For example, two machines and one host give two vm elements
    /// followed by one host element. A null array writes no elements for that parameter.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference QueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
        object[] results = this.Invoke("QueryVMotionCompatibilityEx_Task", new object[] {
                    _this,
                    vm,
                    host});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Sends the same two repeated element lists as the synchronous form. The callback runs once
    /// the reply is available, and EndQueryVMotionCompatibilityEx_Task then reads it.
    /// </summary>
    public System.IAsyncResult BeginQueryVMotionCompatibilityEx_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryVMotionCompatibilityEx_Task", new object[] {
                    _this,
                    vm,
                    host}, callback, asyncState);
    }
    
    /// <summary>
    /// Reads slot 0 of the results as a single ManagedObjectReference, even though the request
    /// carried arrays.
    /// </summary>
    public ManagedObjectReference EndQueryVMotionCompatibilityEx_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host) {
        this.QueryVMotionCompatibilityEx_TaskAsync(_this, vm, host, null);
    }
    
    /// <summary>
    /// userState is returned unchanged in QueryVMotionCompatibilityEx_TaskCompletedEventArgs.
    /// Passing a distinct object per call lets a handler match each reply to its request.
    /// </summary>
    public void QueryVMotionCompatibilityEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, ManagedObjectReference[] host, object userState) {
        if ((this.QueryVMotionCompatibilityEx_TaskOperationCompleted == null)) {
            this.QueryVMotionCompatibilityEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityEx_TaskOperationCompleted);
        }
        this.InvokeAsync("QueryVMotionCompatibilityEx_Task", new object[] {
                    _this,
                    vm,
                    host}, this.QueryVMotionCompatibilityEx_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// The event is only raised when a handler is attached. Otherwise the finished call's outcome,
    /// including any error, goes unseen.
    /// </summary>
    private void OnQueryVMotionCompatibilityEx_TaskOperationCompleted(object arg) {
        if ((this.QueryVMotionCompatibilityEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryVMotionCompatibilityEx_TaskCompleted(this, new QueryVMotionCompatibilityEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// stateSpecified is marked XmlIgnore, so it is never written itself. XmlSerializer treats it
    /// as the presence flag for state. If stateSpecified is false, no state element is sent,
    /// whatever state holds. If it is true, state is written from its enum value.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        // stateSpecified stays in the array, just after state, because the values line up with the
        // method's parameters by position. Removing it would shift testType into the wrong slot.
        object[] results = this.Invoke("CheckMigrate_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    state,
                    stateSpecified,
                    testType});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// In the Begin form stateSpecified is an ordinary bool, but it still controls whether state is
    /// sent. The request is described by the attributed CheckMigrate_Task parameters, not by these.
    /// </summary>
    public System.IAsyncResult BeginCheckMigrate_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckMigrate_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    state,
                    stateSpecified,
                    testType}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes a BeginCheckMigrate_Task call. It waits for the reply if needed and throws any
    /// error the call produced.
    /// </summary>
    public ManagedObjectReference EndCheckMigrate_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Passes state and stateSpecified through unchanged and adds a null userState.
    /// </summary>
    public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType) {
        this.CheckMigrate_TaskAsync(_this, vm, host, pool, state, stateSpecified, testType, null);
    }
    
    /// <summary>
    /// The same rule applies here: state only reaches the server when stateSpecified is true.
    /// </summary>
    public void CheckMigrate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, VirtualMachinePowerState state, bool stateSpecified, string[] testType, object userState) {
        if ((this.CheckMigrate_TaskOperationCompleted == null)) {
            this.CheckMigrate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckMigrate_TaskOperationCompleted);
        }
        // The argument order here mirrors the synchronous CheckMigrate_Task parameters, with
        // stateSpecified kept in its slot even though it is not written to the request.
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
    /// Raises CheckMigrate_TaskCompleted with the finished call's results, error, cancellation flag
    /// and user state, but only when a handler is attached.
    /// </summary>
    private void OnCheckMigrate_TaskOperationCompleted(object arg) {
        if ((this.CheckMigrate_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckMigrate_TaskCompleted(this, new CheckMigrate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// CheckRelocate_Task sends a VirtualMachineRelocateSpec as a nested element between vm and the
    /// repeated testType elements. Its fields are serialized by XmlSerializer according to that
    /// type's own mapping.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        object[] results = this.Invoke("CheckRelocate_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the same request asynchronously. The spec object is serialized when the request is
    /// built, and EndCheckRelocate_Task later returns the ManagedObjectReference read from the
    /// reply.
    /// </summary>
    public System.IAsyncResult BeginCheckRelocate_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckRelocate_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCheckRelocate_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType) {
        this.CheckRelocate_TaskAsync(_this, vm, spec, testType, null);
    }
    
    /// <summary>
    /// Like the other event-based starters, it creates the completion delegate once and then hands
    /// InvokeAsync the operation name, the positional arguments and the userState.
    /// </summary>
    public void CheckRelocate_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineRelocateSpec spec, string[] testType, object userState) {
        if ((this.CheckRelocate_TaskOperationCompleted == null)) {
            this.CheckRelocate_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckRelocate_TaskOperationCompleted);
        }
        this.InvokeAsync("CheckRelocate_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType}, this.CheckRelocate_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the raw completion in CheckRelocate_TaskCompletedEventArgs, but only when
    /// CheckRelocate_TaskCompleted has a handler.
    /// </summary>
    private void OnCheckRelocate_TaskOperationCompleted(object arg) {
        if ((this.CheckRelocate_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckRelocate_TaskCompleted(this, new CheckRelocate_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// CheckClone_Task adds a folder reference, a name string and a VirtualMachineCloneSpec. A null
    /// name, like a null reference argument, produces no element under XmlSerializer's default
    /// handling of non-nullable elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        object[] results = this.Invoke("CheckClone_Task", new object[] {
                    _this,
                    vm,
                    folder,
                    name,
                    spec,
                    testType});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// The parameters are sent in the order vm, folder, name, spec, testType. The same order has to
    /// hold in every form of this operation.
    /// </summary>
    public System.IAsyncResult BeginCheckClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckClone_Task", new object[] {
                    _this,
                    vm,
                    folder,
                    name,
                    spec,
                    testType}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCheckClone_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Overload without userState: completion handlers see null in UserState.
    /// </summary>
    public void CheckClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType) {
        this.CheckClone_TaskAsync(_this, vm, folder, name, spec, testType, null);
    }
    
    /// <summary>
    /// The completion delegate is cached on the first call, and each call then posts back through
    /// it to OnCheckClone_TaskOperationCompleted.
    /// </summary>
    public void CheckClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, string[] testType, object userState) {
        if ((this.CheckClone_TaskOperationCompleted == null)) {
            this.CheckClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckClone_TaskOperationCompleted);
        }
        this.InvokeAsync("CheckClone_Task", new object[] {
                    _this,
                    vm,
                    folder,
                    name,
                    spec,
                    testType}, this.CheckClone_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Results reach CheckClone_TaskCompleted handlers only when at least one is attached.
    /// </summary>
    private void OnCheckClone_TaskOperationCompleted(object arg) {
        if ((this.CheckClone_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckClone_TaskCompleted(this, new CheckClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// CheckInstantClone_Task sends vm, a VirtualMachineInstantCloneSpec and the testType list. Its
    /// result is read the same way as the other Check operations, from slot 0.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckInstantClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        object[] results = this.Invoke("CheckInstantClone_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// BeginInvoke and EndCheckInstantClone_Task split the same exchange into a start call and a
    /// completion call.
    /// </summary>
    public System.IAsyncResult BeginCheckInstantClone_Task(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckInstantClone_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCheckInstantClone_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CheckInstantClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType) {
        this.CheckInstantClone_TaskAsync(_this, vm, spec, testType, null);
    }
    
    /// <summary>
    /// Event-based start for CheckInstantClone_Task, which reports through
    /// CheckInstantClone_TaskCompleted.
    /// </summary>
    public void CheckInstantClone_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, VirtualMachineInstantCloneSpec spec, string[] testType, object userState) {
        if ((this.CheckInstantClone_TaskOperationCompleted == null)) {
            this.CheckInstantClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckInstantClone_TaskOperationCompleted);
        }
        this.InvokeAsync("CheckInstantClone_Task", new object[] {
                    _this,
                    vm,
                    spec,
                    testType}, this.CheckInstantClone_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Hands results, error, cancellation flag and user state to
    /// CheckInstantClone_TaskCompletedEventArgs when the event has subscribers.
    /// </summary>
    private void OnCheckInstantClone_TaskOperationCompleted(object arg) {
        if ((this.CheckInstantClone_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckInstantClone_TaskCompleted(this, new CheckInstantClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// This operation has no return attribute, and the results array from Invoke is discarded.
    /// Success is shown only by the call returning without an exception. mapCert is a bool with no
    /// Specified flag, so it is always written. base64Cert is sent exactly as given, with no
    /// encoding done here.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
        this.Invoke("AddGuestAlias", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    mapCert,
                    base64Cert,
                    aliasInfo});
    }
    
    /// <summary>
    /// Begin form of AddGuestAlias. The returned handle carries no value, but it still has to be
    /// completed with EndAddGuestAlias.
    /// </summary>
    public System.IAsyncResult BeginAddGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddGuestAlias", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    mapCert,
                    base64Cert,
                    aliasInfo}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke is still needed even though nothing is returned. It is where a fault or transport
    /// error from the call is thrown.
    /// </summary>
    public void EndAddGuestAlias(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo) {
        this.AddGuestAliasAsync(_this, vm, auth, username, mapCert, base64Cert, aliasInfo, null);
    }
    
    /// <summary>
    /// Reports through AddGuestAliasCompleted, whose arguments carry only error, cancellation and
    /// user state, because the operation returns nothing.
    /// </summary>
    public void AddGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, bool mapCert, string base64Cert, GuestAuthAliasInfo aliasInfo, object userState) {
        if ((this.AddGuestAliasOperationCompleted == null)) {
            this.AddGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGuestAliasOperationCompleted);
        }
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
    /// Uses plain AsyncCompletedEventArgs and ignores invokeArgs.Results, since a void operation
    /// has no value to pass on.
    /// </summary>
    private void OnAddGuestAliasOperationCompleted(object arg) {
        if ((this.AddGuestAliasCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// RemoveGuestAlias sends the caller's GuestAuthentication along with username, base64Cert and
    /// a GuestAuthSubject. Like AddGuestAlias, it returns nothing and signals failure only by
    /// throwing.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
        this.Invoke("RemoveGuestAlias", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert,
                    subject});
    }
    
    /// <summary>
    /// The six values must stay in the order of RemoveGuestAlias's parameters, because the request
    /// is built from them by position.
    /// </summary>
    public System.IAsyncResult BeginRemoveGuestAlias(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveGuestAlias", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert,
                    subject}, callback, asyncState);
    }
    
    /// <summary>
    /// Completing the call here is the only way to see whether a Begin call of this void operation
    /// failed.
    /// </summary>
    public void EndRemoveGuestAlias(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject) {
        this.RemoveGuestAliasAsync(_this, vm, auth, username, base64Cert, subject, null);
    }
    
    public void RemoveGuestAliasAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, GuestAuthSubject subject, object userState) {
        if ((this.RemoveGuestAliasOperationCompleted == null)) {
            this.RemoveGuestAliasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasOperationCompleted);
        }
        this.InvokeAsync("RemoveGuestAlias", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert,
                    subject}, this.RemoveGuestAliasOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RemoveGuestAliasCompleted with no result payload, just the error, cancellation flag
    /// and user state.
    /// </summary>
    private void OnRemoveGuestAliasOperationCompleted(object arg) {
        if ((this.RemoveGuestAliasCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveGuestAliasCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// RemoveGuestAliasByCert takes the same arguments as RemoveGuestAlias minus the subject, so it
    /// identifies what to remove by username and base64Cert alone.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
        this.Invoke("RemoveGuestAliasByCert", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert});
    }
    
    /// <summary>
    /// Async start of the same five-argument request. EndRemoveGuestAliasByCert then reports
    /// success or throws.
    /// </summary>
    public System.IAsyncResult BeginRemoveGuestAliasByCert(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveGuestAliasByCert", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert}, callback, asyncState);
    }
    
    public void EndRemoveGuestAliasByCert(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert) {
        this.RemoveGuestAliasByCertAsync(_this, vm, auth, username, base64Cert, null);
    }
    
    /// <summary>
    /// Caches the completion delegate once and reports through RemoveGuestAliasByCertCompleted.
    /// </summary>
    public void RemoveGuestAliasByCertAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, string base64Cert, object userState) {
        if ((this.RemoveGuestAliasByCertOperationCompleted == null)) {
            this.RemoveGuestAliasByCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveGuestAliasByCertOperationCompleted);
        }
        this.InvokeAsync("RemoveGuestAliasByCert", new object[] {
                    _this,
                    vm,
                    auth,
                    username,
                    base64Cert}, this.RemoveGuestAliasByCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// Uses plain AsyncCompletedEventArgs because this void operation has no results to pass.
    /// </summary>
    private void OnRemoveGuestAliasByCertOperationCompleted(object arg) {
        if ((this.RemoveGuestAliasByCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveGuestAliasByCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The return attribute names returnval for an array type. XmlSerializer collects the returnval
    /// elements of the reply into the GuestAliases array found in slot 0 of the results.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public GuestAliases[] ListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
        object[] results = this.Invoke("ListGuestAliases", new object[] {
                    _this,
                    vm,
                    auth,
                    username});
        return ((GuestAliases[])(results[0]));
    }
    
    /// <summary>
    /// Begin form. EndListGuestAliases must be called with the returned handle to get the
    /// GuestAliases array.
    /// </summary>
    public System.IAsyncResult BeginListGuestAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ListGuestAliases", new object[] {
                    _this,
                    vm,
                    auth,
                    username}, callback, asyncState);
    }
    
    /// <summary>
    /// Casts slot 0 to GuestAliases[], matching the synchronous method's return type.
    /// </summary>
    public GuestAliases[] EndListGuestAliases(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((GuestAliases[])(results[0]));
    }
    
    public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username) {
        this.ListGuestAliasesAsync(_this, vm, auth, username, null);
    }
    
    /// <summary>
    /// userState is given back in ListGuestAliasesCompletedEventArgs, whose results array holds the
    /// list at index 0.
    /// </summary>
    public void ListGuestAliasesAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, string username, object userState) {
        if ((this.ListGuestAliasesOperationCompleted == null)) {
            this.ListGuestAliasesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGuestAliasesOperationCompleted);
        }
        this.InvokeAsync("ListGuestAliases", new object[] {
                    _this,
                    vm,
                    auth,
                    username}, this.ListGuestAliasesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Unlike the void guest-alias operations, this handler passes invokeArgs.Results on, so
    /// handlers can read the returned list.
    /// </summary>
    private void OnListGuestAliasesOperationCompleted(object arg) {
        if ((this.ListGuestAliasesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ListGuestAliasesCompleted(this, new ListGuestAliasesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ListGuestMappedAliases takes no username, only the target reference, vm and auth. It returns
    /// the GuestMappedAliases array built from the reply's returnval elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public GuestMappedAliases[] ListGuestMappedAliases(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
        object[] results = this.Invoke("ListGuestMappedAliases", new object[] {
                    _this,
                    vm,
                    auth});
        // Same slot-0 cast as ListGuestAliases, but to GuestMappedAliases[].
        return ((GuestMappedAliases[])(results[0]));
    }
}
