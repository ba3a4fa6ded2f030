/*
 * Exposes a run of SOAP operations in the urn:vim25 namespace as methods on the VimService proxy,
 * each aimed at the object named by the _this reference. An operation keeps one name string and
 * one argument order across its forms: a blocking call through Invoke, a Begin/End pair over
 * BeginInvoke and EndInvoke, and event-based Async overloads that go through InvokeAsync. The
 * Async forms keep a SendOrPostCallback field for each operation, create it on first use, and
 * route completion through a private handler that raises the matching Completed event. Operations
 * with a reply read it from element zero of the result array as a ManagedObjectReference.
 */
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;
using System.CodeDom.Compiler;


/// <remarks/>
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public void ShutdownGuestAsync(ManagedObjectReference _this, object userState) {
        // The completion delegate is built on the first event-based call and kept in the field, so
        // later ShutdownGuest calls on this proxy reuse the same instance instead of making a new
        // one each time.
        if ((this.ShutdownGuestOperationCompleted == null)) {
            // The delegate points at the private handler below; InvokeAsync posts it through the
            // synchronization context current when this method was called, so in a UI app the
            // Completed event is raised on the calling thread rather than a pool thread.
            this.ShutdownGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownGuestOperationCompleted);
        }
        // Only the target reference goes out. userState travels with the call untouched and
        // returns in the event args, letting one handler tell overlapping calls apart; the base
        // class rejects a userState already used by a call still pending on this proxy, while null
        // may be shared. Server faults and transport errors are not thrown here but arrive later
        // in the Error property.
        this.InvokeAsync("ShutdownGuest", new object[] {
                    _this}, this.ShutdownGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion callback for ShutdownGuestAsync; arg is whatever InvokeAsync handed to the
    /// delegate, which the base class supplies as InvokeCompletedEventArgs.
    /// </summary>
    private void OnShutdownGuestOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped without notice, including any Error, so code
        // that must see failures has to attach to ShutdownGuestCompleted before starting the call.
        if ((this.ShutdownGuestCompleted != null)) {
            // The cast matches what InvokeAsync passes to its callback, so it fails only if this
            // method is wired to some other source.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // This operation has no reply value, so Results is not passed on and the plain
            // AsyncCompletedEventArgs carries only Error, Cancelled and UserState; Cancelled is
            // true when the call was cancelled through the base class with the same userState.
            this.ShutdownGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RebootGuest(ManagedObjectReference _this) {
        // Blocks until the reply arrives. The name string must equal this method's own name,
        // because the base class finds the SoapDocumentMethod metadata by it, and the array must
        // follow the parameter order; a SOAP fault from the server surfaces here as an exception.
        this.Invoke("RebootGuest", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRebootGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without waiting; callback may be null, and asyncState comes back
        // through the returned IAsyncResult's AsyncState.
        return this.BeginInvoke("RebootGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRebootGuest(System.IAsyncResult asyncResult) {
        // Needs the IAsyncResult returned by BeginRebootGuest on this proxy; it waits if the call
        // is still running and rethrows any failure, so a caller that never calls it never sees
        // errors.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RebootGuestAsync(ManagedObjectReference _this) {
        // Forwards with a null userState, which any number of pending calls may share, at the cost
        // of handlers being unable to tell those completions apart.
        this.RebootGuestAsync(_this, null);
    }
    
    /// <remarks/>
    public void RebootGuestAsync(ManagedObjectReference _this, object userState) {
        // Each operation keeps its own delegate field, so RebootGuest completions are never routed
        // to another operation's handler.
        if ((this.RebootGuestOperationCompleted == null)) {
            this.RebootGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootGuestOperationCompleted);
        }
        // The argument list here must stay in step with RebootGuest and BeginRebootGuest; a change
        // to one has to be mirrored in all three.
        this.InvokeAsync("RebootGuest", new object[] {
                    _this}, this.RebootGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base-class completion for RebootGuest into the public RebootGuestCompleted event,
    /// reporting only success, error or cancellation.
    /// </summary>
    private void OnRebootGuestOperationCompleted(object arg) {
        if ((this.RebootGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RebootGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void StandbyGuest(ManagedObjectReference _this) {
        // Same single-argument shape as RebootGuest, differing only in the operation name sent to
        // the server.
        this.Invoke("StandbyGuest", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginStandbyGuest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // The returned IAsyncResult must later be passed to EndStandbyGuest, not to an End method
        // of another operation, since it carries this call's state.
        return this.BeginInvoke("StandbyGuest", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndStandbyGuest(System.IAsyncResult asyncResult) {
        // No value comes back; the call is made for its side effect and for any exception it
        // rethrows.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void StandbyGuestAsync(ManagedObjectReference _this) {
        // Shorthand for the userState overload with null as the state.
        this.StandbyGuestAsync(_this, null);
    }
    
    /// <remarks/>
    public void StandbyGuestAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates the StandbyGuest completion delegate, as the other Async methods do for
        // their own operations.
        if ((this.StandbyGuestOperationCompleted == null)) {
            this.StandbyGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStandbyGuestOperationCompleted);
        }
        // Errors do not throw from this line; they reach OnStandbyGuestOperationCompleted inside
        // the event args.
        this.InvokeAsync("StandbyGuest", new object[] {
                    _this}, this.StandbyGuestOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays StandbyGuest completion to subscribers; nothing happens when none are attached.
    /// </summary>
    private void OnStandbyGuestOperationCompleted(object arg) {
        if ((this.StandbyGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.StandbyGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AnswerVM(ManagedObjectReference _this, string questionId, string answerChoice) {
        // Three values go out in this order: the target, questionId, then answerChoice, matching
        // the parameter list that the base class reads from this method.
        this.Invoke("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAnswerVM(ManagedObjectReference _this, string questionId, string answerChoice, System.AsyncCallback callback, object asyncState) {
        // Takes the same three values as AnswerVM followed by the standard callback and state;
        // reordering questionId and answerChoice here would send them under the wrong element
        // names.
        return this.BeginInvoke("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAnswerVM(System.IAsyncResult asyncResult) {
        // Completes a BeginAnswerVM call and rethrows any fault it met; there is no reply value to
        // return.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice) {
        // Passes null as userState so the call shares the null slot with any other pending
        // null-state calls.
        this.AnswerVMAsync(_this, questionId, answerChoice, null);
    }
    
    /// <remarks/>
    public void AnswerVMAsync(ManagedObjectReference _this, string questionId, string answerChoice, object userState) {
        // First AnswerVMAsync call on this proxy builds the delegate; later ones reuse it.
        if ((this.AnswerVMOperationCompleted == null)) {
            this.AnswerVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAnswerVMOperationCompleted);
        }
        // Sends the same three arguments as AnswerVM, in the same order, plus the stored delegate
        // and the caller's state.
        this.InvokeAsync("AnswerVM", new object[] {
                    _this,
                    questionId,
                    answerChoice}, this.AnswerVMOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for AnswerVMAsync, raising AnswerVMCompleted without a result value.
    /// </summary>
    private void OnAnswerVMOperationCompleted(object arg) {
        if ((this.AnswerVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AnswerVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec) {
        // Invoke returns the reply's values as an array with the return value first; its element
        // name comes from the returnval attribute on this method.
        object[] results = this.Invoke("CustomizeVM_Task", new object[] {
                    _this,
                    spec});
        // Element zero is cast to ManagedObjectReference; if it is null the method returns null,
        // since casting null to a reference type does not throw.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCustomizeVM_Task(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
        // Starts CustomizeVM_Task without blocking; the reply is read later by
        // EndCustomizeVM_Task.
        return this.BeginInvoke("CustomizeVM_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCustomizeVM_Task(System.IAsyncResult asyncResult) {
        // EndInvoke yields the same result array shape as Invoke, and rethrows any failure of the
        // call instead of returning.
        object[] results = this.EndInvoke(asyncResult);
        // Same extraction as the blocking form: the first element holds the returned reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec) {
        // Null-state shorthand for the overload below.
        this.CustomizeVM_TaskAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CustomizeVM_TaskAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
        // Lazily builds the CustomizeVM_Task completion delegate and stores it for reuse.
        if ((this.CustomizeVM_TaskOperationCompleted == null)) {
            this.CustomizeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeVM_TaskOperationCompleted);
        }
        // Target and spec are sent in the order of CustomizeVM_Task's parameters.
        this.InvokeAsync("CustomizeVM_Task", new object[] {
                    _this,
                    spec}, this.CustomizeVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for an operation that returns a value, so its event args carry the reply
    /// as well as the status.
    /// </summary>
    private void OnCustomizeVM_TaskOperationCompleted(object arg) {
        if ((this.CustomizeVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Unlike the void operations, Results is passed along here, because this operation
            // yields a reference for the handler to read.
            this.CustomizeVM_TaskCompleted(this, new CustomizeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec) {
        // Sends target and spec and expects no reply value; a rejected spec would come back as a
        // SOAP fault thrown from this call.
        this.Invoke("CheckCustomizationSpec", new object[] {
                    _this,
                    spec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckCustomizationSpec(ManagedObjectReference _this, CustomizationSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of CheckCustomizationSpec; pair it with EndCheckCustomizationSpec.
        return this.BeginInvoke("CheckCustomizationSpec", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCheckCustomizationSpec(System.IAsyncResult asyncResult) {
        // Waits for and finishes the call, rethrowing any fault; no value is returned.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec) {
        // Null-state shorthand for the overload below.
        this.CheckCustomizationSpecAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CheckCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpec spec, object userState) {
        // Builds the CheckCustomizationSpec completion delegate once and keeps it.
        if ((this.CheckCustomizationSpecOperationCompleted == null)) {
            this.CheckCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationSpecOperationCompleted);
        }
        // Same two arguments as the blocking form, with the stored delegate and caller state.
        this.InvokeAsync("CheckCustomizationSpec", new object[] {
                    _this,
                    spec}, this.CheckCustomizationSpecOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises CheckCustomizationSpecCompleted carrying only status, since the operation returns
    /// nothing.
    /// </summary>
    private void OnCheckCustomizationSpecOperationCompleted(object arg) {
        if ((this.CheckCustomizationSpecCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified) {
        // stateSpecified is not sent as its own element; it is paired by name with state, and when
        // false the state element is left out whatever state holds. For example, stateSpecified
        // false sends _this, pool, host and priority; true adds state as well. priority has no
        // such flag, so it is always sent.
        object[] results = this.Invoke("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified});
        // The first result element is the returned reference, null if the cast source is null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMigrateVM_Task(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, System.AsyncCallback callback, object asyncState) {
        // stateSpecified carries no XmlIgnore mark here, which works because serialization follows
        // the attributed MigrateVM_Task signature found by name; the six values must keep that
        // same order.
        return this.BeginInvoke("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndMigrateVM_Task(System.IAsyncResult asyncResult) {
        // EndInvoke rethrows any fault from the call; otherwise its array holds the reply first.
        object[] results = this.EndInvoke(asyncResult);
        // Same extraction as in MigrateVM_Task.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified) {
        // Forwards all six values unchanged with a null userState.
        this.MigrateVM_TaskAsync(_this, pool, host, priority, state, stateSpecified, null);
    }
    
    /// <remarks/>
    public void MigrateVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, VirtualMachineMovePriority priority, VirtualMachinePowerState state, bool stateSpecified, object userState) {
        // Lazily builds and stores the MigrateVM_Task completion delegate.
        if ((this.MigrateVM_TaskOperationCompleted == null)) {
            this.MigrateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMigrateVM_TaskOperationCompleted);
        }
        // The six values follow MigrateVM_Task's order; omitting or reordering stateSpecified
        // would misalign every value after state.
        this.InvokeAsync("MigrateVM_Task", new object[] {
                    _this,
                    pool,
                    host,
                    priority,
                    state,
                    stateSpecified}, this.MigrateVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for a value-returning operation.
    /// </summary>
    private void OnMigrateVM_TaskOperationCompleted(object arg) {
        if ((this.MigrateVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes into the event args so subscribers can read the returned reference
            // along with the status.
            this.MigrateVM_TaskCompleted(this, new MigrateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, [System.Xml.Serialization.XmlIgnoreAttribute()] bool prioritySpecified) {
        // Here the optional value is priority: prioritySpecified false leaves priority out of the
        // request, unlike MigrateVM_Task, where priority is always sent and state is the optional
        // one.
        object[] results = this.Invoke("RelocateVM_Task", new object[] {
                    _this,
                    spec,
                    priority,
                    prioritySpecified});
        // Reads the returned reference from the first element of the reply array.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRelocateVM_Task(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, System.AsyncCallback callback, object asyncState) {
        // Begins RelocateVM_Task with the same four values in the same order as the blocking form.
        return this.BeginInvoke("RelocateVM_Task", new object[] {
                    _this,
                    spec,
                    priority,
                    prioritySpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndRelocateVM_Task(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any failure before the reply is read.
        object[] results = this.EndInvoke(asyncResult);
        // First element cast to the reference type.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified) {
        // Null-state shorthand that keeps prioritySpecified as given.
        this.RelocateVM_TaskAsync(_this, spec, priority, prioritySpecified, null);
    }
    
    /// <remarks/>
    public void RelocateVM_TaskAsync(ManagedObjectReference _this, VirtualMachineRelocateSpec spec, VirtualMachineMovePriority priority, bool prioritySpecified, object userState) {
        // Lazily builds the RelocateVM_Task completion delegate.
        if ((this.RelocateVM_TaskOperationCompleted == null)) {
            this.RelocateVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVM_TaskOperationCompleted);
        }
        // Arguments match RelocateVM_Task's order, including prioritySpecified after priority.
        this.InvokeAsync("RelocateVM_Task", new object[] {
                    _this,
                    spec,
                    priority,
                    prioritySpecified}, this.RelocateVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for RelocateVM_Task, passing the reply on to subscribers.
    /// </summary>
    private void OnRelocateVM_TaskOperationCompleted(object arg) {
        if ((this.RelocateVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed over because this operation returns a reference.
            this.RelocateVM_TaskCompleted(this, new RelocateVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
        // Four values go out in order: target, folder, name, then spec.
        object[] results = this.Invoke("CloneVM_Task", new object[] {
                    _this,
                    folder,
                    name,
                    spec});
        // Reply's first element becomes the returned reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCloneVM_Task(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of CloneVM_Task with the same four values.
        return this.BeginInvoke("CloneVM_Task", new object[] {
                    _this,
                    folder,
                    name,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCloneVM_Task(System.IAsyncResult asyncResult) {
        // EndInvoke rethrows faults; on success it returns the reply array.
        object[] results = this.EndInvoke(asyncResult);
        // First element cast to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec) {
        // Null-state shorthand.
        this.CloneVM_TaskAsync(_this, folder, name, spec, null);
    }
    
    /// <remarks/>
    public void CloneVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference folder, string name, VirtualMachineCloneSpec spec, object userState) {
        // Lazily builds the CloneVM_Task completion delegate.
        if ((this.CloneVM_TaskOperationCompleted == null)) {
            this.CloneVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVM_TaskOperationCompleted);
        }
        // Same four arguments and order as CloneVM_Task.
        this.InvokeAsync("CloneVM_Task", new object[] {
                    _this,
                    folder,
                    name,
                    spec}, this.CloneVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for CloneVM_Task.
    /// </summary>
    private void OnCloneVM_TaskOperationCompleted(object arg) {
        if ((this.CloneVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results so subscribers can read the returned reference.
            this.CloneVM_TaskCompleted(this, new CloneVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference InstantClone_Task(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec) {
        // Sends the target and the instant-clone spec; the reply element is returnval, per the
        // return attribute.
        object[] results = this.Invoke("InstantClone_Task", new object[] {
                    _this,
                    spec});
        // Returns the first reply element as a reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginInstantClone_Task(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of InstantClone_Task.
        return this.BeginInvoke("InstantClone_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndInstantClone_Task(System.IAsyncResult asyncResult) {
        // Finishes the call, rethrowing any fault.
        object[] results = this.EndInvoke(asyncResult);
        // First element of the reply array.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void InstantClone_TaskAsync(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec) {
        // Null-state shorthand.
        this.InstantClone_TaskAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void InstantClone_TaskAsync(ManagedObjectReference _this, VirtualMachineInstantCloneSpec spec, object userState) {
        // Lazily builds the InstantClone_Task completion delegate.
        if ((this.InstantClone_TaskOperationCompleted == null)) {
            this.InstantClone_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstantClone_TaskOperationCompleted);
        }
        // Same two arguments as the blocking form.
        this.InvokeAsync("InstantClone_Task", new object[] {
                    _this,
                    spec}, this.InstantClone_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for InstantClone_Task.
    /// </summary>
    private void OnInstantClone_TaskOperationCompleted(object arg) {
        if ((this.InstantClone_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed because the operation returns a reference.
            this.InstantClone_TaskCompleted(this, new InstantClone_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExportVm(ManagedObjectReference _this) {
        // Only the target is sent, yet a reference comes back, read from returnval.
        object[] results = this.Invoke("ExportVm", new object[] {
                    _this});
        // First reply element cast to the reference type.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExportVm(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of ExportVm.
        return this.BeginInvoke("ExportVm", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndExportVm(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the first reply element.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ExportVmAsync(ManagedObjectReference _this) {
        // Null-state shorthand.
        this.ExportVmAsync(_this, null);
    }
    
    /// <remarks/>
    public void ExportVmAsync(ManagedObjectReference _this, object userState) {
        // Lazily builds the ExportVm completion delegate.
        if ((this.ExportVmOperationCompleted == null)) {
            this.ExportVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVmOperationCompleted);
        }
        // Sends only the target, as the blocking form does.
        this.InvokeAsync("ExportVm", new object[] {
                    _this}, this.ExportVmOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ExportVm.
    /// </summary>
    private void OnExportVmOperationCompleted(object arg) {
        if ((this.ExportVmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed on so subscribers can read the returned reference.
            this.ExportVmCompleted(this, new ExportVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MarkAsTemplate(ManagedObjectReference _this) {
        // Sends only the target and expects no reply value.
        this.Invoke("MarkAsTemplate", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMarkAsTemplate(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of MarkAsTemplate.
        return this.BeginInvoke("MarkAsTemplate", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMarkAsTemplate(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MarkAsTemplateAsync(ManagedObjectReference _this) {
        // Null-state shorthand.
        this.MarkAsTemplateAsync(_this, null);
    }
    
    /// <remarks/>
    public void MarkAsTemplateAsync(ManagedObjectReference _this, object userState) {
        // Lazily builds the MarkAsTemplate completion delegate.
        if ((this.MarkAsTemplateOperationCompleted == null)) {
            this.MarkAsTemplateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsTemplateOperationCompleted);
        }
        // Errors surface later in the event args, not here.
        this.InvokeAsync("MarkAsTemplate", new object[] {
                    _this}, this.MarkAsTemplateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises MarkAsTemplateCompleted with status only.
    /// </summary>
    private void OnMarkAsTemplateOperationCompleted(object arg) {
        if ((this.MarkAsTemplateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkAsTemplateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
        // Sends target, pool and host, in that order, with no reply value.
        this.Invoke("MarkAsVirtualMachine", new object[] {
                    _this,
                    pool,
                    host});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMarkAsVirtualMachine(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Same three values as the blocking form, then callback and state.
        return this.BeginInvoke("MarkAsVirtualMachine", new object[] {
                    _this,
                    pool,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMarkAsVirtualMachine(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host) {
        // Null-state shorthand.
        this.MarkAsVirtualMachineAsync(_this, pool, host, null);
    }
    
    /// <remarks/>
    public void MarkAsVirtualMachineAsync(ManagedObjectReference _this, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
        // Lazily builds the MarkAsVirtualMachine completion delegate.
        if ((this.MarkAsVirtualMachineOperationCompleted == null)) {
            this.MarkAsVirtualMachineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsVirtualMachineOperationCompleted);
        }
        // Arguments in the same order as MarkAsVirtualMachine.
        this.InvokeAsync("MarkAsVirtualMachine", new object[] {
                    _this,
                    pool,
                    host}, this.MarkAsVirtualMachineOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises MarkAsVirtualMachineCompleted with status only.
    /// </summary>
    private void OnMarkAsVirtualMachineOperationCompleted(object arg) {
        if ((this.MarkAsVirtualMachineCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkAsVirtualMachineCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnregisterVM(ManagedObjectReference _this) {
        // Sends only the target and expects no reply value.
        this.Invoke("UnregisterVM", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUnregisterVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of UnregisterVM.
        return this.BeginInvoke("UnregisterVM", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUnregisterVM(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UnregisterVMAsync(ManagedObjectReference _this) {
        // Null-state shorthand.
        this.UnregisterVMAsync(_this, null);
    }
    
    /// <remarks/>
    public void UnregisterVMAsync(ManagedObjectReference _this, object userState) {
        // Lazily builds the UnregisterVM completion delegate.
        if ((this.UnregisterVMOperationCompleted == null)) {
            this.UnregisterVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterVMOperationCompleted);
        }
        // Sends the target with the stored delegate and caller state.
        this.InvokeAsync("UnregisterVM", new object[] {
                    _this}, this.UnregisterVMOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UnregisterVMCompleted with status only.
    /// </summary>
    private void OnUnregisterVMOperationCompleted(object arg) {
        if ((this.UnregisterVMCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UnregisterVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ResetGuestInformation(ManagedObjectReference _this) {
        // Sends only the target and expects no reply value.
        this.Invoke("ResetGuestInformation", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResetGuestInformation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of ResetGuestInformation.
        return this.BeginInvoke("ResetGuestInformation", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndResetGuestInformation(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ResetGuestInformationAsync(ManagedObjectReference _this) {
        // Null-state shorthand.
        this.ResetGuestInformationAsync(_this, null);
    }
    
    /// <remarks/>
    public void ResetGuestInformationAsync(ManagedObjectReference _this, object userState) {
        // Lazily builds the ResetGuestInformation completion delegate.
        if ((this.ResetGuestInformationOperationCompleted == null)) {
            this.ResetGuestInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetGuestInformationOperationCompleted);
        }
        // Sends the target with the stored delegate and caller state.
        this.InvokeAsync("ResetGuestInformation", new object[] {
                    _this}, this.ResetGuestInformationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ResetGuestInformationCompleted with status only.
    /// </summary>
    private void OnResetGuestInformationOperationCompleted(object arg) {
        if ((this.ResetGuestInformationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ResetGuestInformationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MountToolsInstaller(ManagedObjectReference _this) {
        // Sends only the target and expects no reply value; faults are thrown from here.
        this.Invoke("MountToolsInstaller", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start; pair it with EndMountToolsInstaller.
        return this.BeginInvoke("MountToolsInstaller", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMountToolsInstaller(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MountToolsInstallerAsync(ManagedObjectReference _this) {
        // Null-state shorthand for the overload below.
        this.MountToolsInstallerAsync(_this, null);
    }
    
    /// <remarks/>
    public void MountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
        // Builds the MountToolsInstaller completion delegate on first use and keeps it for later
        // calls.
        if ((this.MountToolsInstallerOperationCompleted == null)) {
            this.MountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountToolsInstallerOperationCompleted);
        }
        // Sends the target; the outcome is delivered through the stored delegate rather than
        // returned or thrown here.
        this.InvokeAsync("MountToolsInstaller", new object[] {
                    _this}, this.MountToolsInstallerOperationCompleted, userState);
    }
}
