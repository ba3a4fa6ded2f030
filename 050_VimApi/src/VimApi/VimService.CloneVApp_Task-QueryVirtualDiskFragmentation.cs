/*
 * Calls vim25 SOAP operations on vApps and virtual disks through the SoapHttpClientProtocol base
 * class. Operations are offered as a blocking call, as a Begin/End pair and as an event-based
 * ...Async call. Every style packs the arguments into an object array in signature order and hands
 * it, with the operation name, to Invoke, BeginInvoke or InvokeAsync. The first element of the
 * result array is cast to the return type. For the event style, state is shared on the instance:
 * each operation caches a SendOrPostCallback delegate in a field, and that delegate raises the
 * operation's Completed event.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {








    public ManagedObjectReference EndCloneVApp_Task(System.IAsyncResult asyncResult) {
        // EndInvoke waits for the request started by BeginInvoke to finish, then rethrows any
        // fault or transport error. asyncResult must be the object that the matching Begin call
        // returned.
        object[] results = this.EndInvoke(asyncResult);
        // Index 0 holds the deserialized returnval element, which is the only output of this
        // operation.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CloneVApp_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec) {
        // Forwards with a null userState, so a Completed handler cannot use UserState to tell
        // overlapping calls apart. Use the other overload when more than one call may be in
        // flight.
        this.CloneVApp_TaskAsync(_this, name, target, spec, null);
    }

    /// <remarks/>
    public void CloneVApp_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec, object userState) {
        // The callback is created on the first async call and cached, so later calls reuse the
        // same delegate. Any second delegate built under a race wraps the same handler method.
        if ((this.CloneVApp_TaskOperationCompleted == null)) {
            // The delegate points at the private handler below. That handler turns the base
            // class's generic completion args into this operation's typed event args.
            this.CloneVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVApp_TaskOperationCompleted);
        }
        // InvokeAsync returns at once. When the response or an error arrives, it posts the cached
        // callback through the synchronization context captured here, so the Completed event runs
        // on the caller's context when there is one.
        this.InvokeAsync("CloneVApp_Task", new object[] {
                    _this,
                    name,
                    target,
                    spec}, this.CloneVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the captured context once the CloneVApp_Task call completes, fails or is cancelled.
    /// </summary>
    private void OnCloneVApp_TaskOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any error, because this path never
        // throws.
        if ((this.CloneVApp_TaskCompleted != null)) {
            // arg is the InvokeCompletedEventArgs built by the base class. It carries the result
            // array, any exception, the cancel flag and the userState given to the Async call.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are passed to the typed args unchanged.
            // Reading the return value is left to that args type.
            this.CloneVApp_TaskCompleted(this, new CloneVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The first argument is the SOAPAction value. Wrapped style puts the parameters as child
    /// elements of a request element named after the operation in urn:vim25. Literal use serializes
    /// them as plain schema XML with XmlSerializer, with no SOAP encoding.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExportVApp(ManagedObjectReference _this) {
        // Invoke maps the array to the method's parameters by position, so the array order must
        // match the signature. It blocks until the response arrives and throws a SoapException if
        // the server returns a fault.
        object[] results = this.Invoke("ExportVApp", new object[] {
                    _this});
        // The return attribute maps the response element returnval onto results[0].
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExportVApp(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // BeginInvoke sends the same single-element argument array without blocking. callback runs
        // when the response is ready, and asyncState comes back in the IAsyncResult.
        return this.BeginInvoke("ExportVApp", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndExportVApp(System.IAsyncResult asyncResult) {
        // Calling this before completion blocks the thread. Faults raised by the server appear
        // here and not in BeginExportVApp.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ExportVAppAsync(ManagedObjectReference _this) {
        // Same as the overload below with no userState.
        this.ExportVAppAsync(_this, null);
    }
    
    /// <remarks/>
    public void ExportVAppAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates and caches the ExportVApp callback, as the other Async methods do for
        // their own operations.
        if ((this.ExportVAppOperationCompleted == null)) {
            this.ExportVAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVAppOperationCompleted);
        }
        // The operation name must match the synchronous method's name, because the base class
        // looks up the serialization mapping by it.
        this.InvokeAsync("ExportVApp", new object[] {
                    _this}, this.ExportVAppOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ExportVAppCompleted on the posted context; the arg cast relies on InvokeAsync always
    /// passing an InvokeCompletedEventArgs.
    /// </summary>
    private void OnExportVAppOperationCompleted(object arg) {
        if ((this.ExportVAppCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // ExportVAppCompletedEventArgs gets the raw array; a subscriber should check Error and
            // Cancelled before reading the result.
            this.ExportVAppCompleted(this, new ExportVAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }


    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference PowerOnVApp_Task(ManagedObjectReference _this) {
        // Sends one argument, the target object reference, and blocks until the returned reference
        // arrives.
        object[] results = this.Invoke("PowerOnVApp_Task", new object[] {
                    _this});
        // Unlike the task-style call names, this method returns just the reference from returnval;
        // waiting on it is up to the caller.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginPowerOnVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Async variant of PowerOnVApp_Task; pair each call with exactly one EndPowerOnVApp_Task
        // on the returned IAsyncResult.
        return this.BeginInvoke("PowerOnVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndPowerOnVApp_Task(System.IAsyncResult asyncResult) {
        // Rethrows here any exception from the background request, so wrap this call, not the
        // Begin call, in error handling.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void PowerOnVApp_TaskAsync(ManagedObjectReference _this) {
        // Null userState, as in the other parameterless overloads.
        this.PowerOnVApp_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void PowerOnVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        // Cached per operation, so the PowerOnVApp_Task event is never raised by another
        // operation's delegate.
        if ((this.PowerOnVApp_TaskOperationCompleted == null)) {
            this.PowerOnVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVApp_TaskOperationCompleted);
        }
        // Completion is reported only through PowerOnVApp_TaskCompleted; nothing is returned here.
        this.InvokeAsync("PowerOnVApp_Task", new object[] {
                    _this}, this.PowerOnVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Translates the generic completion into PowerOnVApp_TaskCompleted, or does nothing when no
    /// handler is attached.
    /// </summary>
    private void OnPowerOnVApp_TaskOperationCompleted(object arg) {
        if ((this.PowerOnVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The sender is this proxy instance, so one handler shared by several proxies can tell
            // them apart.
            this.PowerOnVApp_TaskCompleted(this, new PowerOnVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference PowerOffVApp_Task(ManagedObjectReference _this, bool force) {
        // force is a plain bool with no Specified companion, so it is always written to the
        // request, and false is sent explicitly.
        object[] results = this.Invoke("PowerOffVApp_Task", new object[] {
                    _this,
                    force});
        // The only output is the reference in returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginPowerOffVApp_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
        // Argument order _this, force must match the synchronous overload, since the same
        // serialization mapping is used.
        return this.BeginInvoke("PowerOffVApp_Task", new object[] {
                    _this,
                    force}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndPowerOffVApp_Task(System.IAsyncResult asyncResult) {
        // Blocks until done if called early, then returns or throws like PowerOffVApp_Task.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void PowerOffVApp_TaskAsync(ManagedObjectReference _this, bool force) {
        // Keeps force and defaults userState to null.
        this.PowerOffVApp_TaskAsync(_this, force, null);
    }
    
    /// <remarks/>
    public void PowerOffVApp_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
        // One callback per operation, created once and reused by every later
        // PowerOffVApp_TaskAsync call.
        if ((this.PowerOffVApp_TaskOperationCompleted == null)) {
            this.PowerOffVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVApp_TaskOperationCompleted);
        }
        // force travels in the same position as in the blocking call.
        this.InvokeAsync("PowerOffVApp_Task", new object[] {
                    _this,
                    force}, this.PowerOffVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handler for the posted completion of PowerOffVApp_Task.
    /// </summary>
    private void OnPowerOffVApp_TaskOperationCompleted(object arg) {
        if ((this.PowerOffVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Cancelled and Error are forwarded as given, so subscribers see the same outcome that
            // EndPowerOffVApp_Task would raise.
            this.PowerOffVApp_TaskCompleted(this, new PowerOffVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference SuspendVApp_Task(ManagedObjectReference _this) {
        // Single-argument request: only the target reference is sent.
        object[] results = this.Invoke("SuspendVApp_Task", new object[] {
                    _this});
        // The cast fails only if the response mapping yields another type. The return attribute
        // ties returnval to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSuspendVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts SuspendVApp_Task without blocking; the callback may run on a thread-pool thread,
        // not the caller's.
        return this.BeginInvoke("SuspendVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndSuspendVApp_Task(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult from BeginSuspendVApp_Task.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void SuspendVApp_TaskAsync(ManagedObjectReference _this) {
        // Forwards with no userState.
        this.SuspendVApp_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void SuspendVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        // Same lazy caching as the other operations, here for SuspendVApp_Task.
        if ((this.SuspendVApp_TaskOperationCompleted == null)) {
            this.SuspendVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSuspendVApp_TaskOperationCompleted);
        }
        // The result arrives via SuspendVApp_TaskCompleted on the captured context.
        this.InvokeAsync("SuspendVApp_Task", new object[] {
                    _this}, this.SuspendVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises SuspendVApp_TaskCompleted when the call ends by any route.
    /// </summary>
    private void OnSuspendVApp_TaskOperationCompleted(object arg) {
        if ((this.SuspendVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args wrap the raw results; this handler does no unpacking of its own.
            this.SuspendVApp_TaskCompleted(this, new SuspendVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference unregisterVApp_Task(ManagedObjectReference _this) {
        // The wire operation name keeps its leading lowercase letter and must match the server
        // exactly. The method names in this group use the same spelling.
        object[] results = this.Invoke("unregisterVApp_Task", new object[] {
                    _this});
        // Returns the single returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginunregisterVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Begin form of unregisterVApp_Task with the same single argument.
        return this.BeginInvoke("unregisterVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndunregisterVApp_Task(System.IAsyncResult asyncResult) {
        // Pairs with BeginunregisterVApp_Task.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void unregisterVApp_TaskAsync(ManagedObjectReference _this) {
        // Null userState overload.
        this.unregisterVApp_TaskAsync(_this, null);
    }
    
    /// <remarks/>
    public void unregisterVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        // Cached callback for unregisterVApp_Task.
        if ((this.unregisterVApp_TaskOperationCompleted == null)) {
            this.unregisterVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunregisterVApp_TaskOperationCompleted);
        }
        // The operation string must stay identical to the synchronous call's name for the mapping
        // lookup.
        this.InvokeAsync("unregisterVApp_Task", new object[] {
                    _this}, this.unregisterVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises unregisterVApp_TaskCompleted if anyone subscribed.
    /// </summary>
    private void OnunregisterVApp_TaskOperationCompleted(object arg) {
        if ((this.unregisterVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes through the error, cancel flag and userState unchanged.
            this.unregisterVApp_TaskCompleted(this, new unregisterVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
        // Four arguments in order: the target, the disk name, the datacenter reference and the
        // VirtualDiskSpec. Each becomes a child element of the wrapped request in this order.
        object[] results = this.Invoke("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec});
        // Only the reference from returnval is returned.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, System.AsyncCallback callback, object asyncState) {
        // The argument array must keep the same order as the blocking call; reordering changes
        // which element each value is written to.
        return this.BeginInvoke("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateVirtualDisk_Task(System.IAsyncResult asyncResult) {
        // Completes CreateVirtualDisk_Task and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        // results[0] is the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
        // Forwards all four arguments with a null userState.
        this.CreateVirtualDisk_TaskAsync(_this, name, datacenter, spec, null);
    }
    
    /// <remarks/>
    public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, object userState) {
        // Creates the CreateVirtualDisk_Task callback once per proxy instance.
        if ((this.CreateVirtualDisk_TaskOperationCompleted == null)) {
            this.CreateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVirtualDisk_TaskOperationCompleted);
        }
        // Non-blocking; results and errors arrive via CreateVirtualDisk_TaskCompleted.
        this.InvokeAsync("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec}, this.CreateVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posted handler for CreateVirtualDisk_Task.
    /// </summary>
    private void OnCreateVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.CreateVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds the typed args from the generic ones without inspecting them.
            this.CreateVirtualDisk_TaskCompleted(this, new CreateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        // Three arguments: the target, the disk name and the datacenter reference.
        object[] results = this.Invoke("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter});
        // Returns the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
        // Begin form with the same three arguments in the same order.
        return this.BeginInvoke("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndDeleteVirtualDisk_Task(System.IAsyncResult asyncResult) {
        // Rethrows server faults from the background request.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of the single returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        // Null userState overload.
        this.DeleteVirtualDisk_TaskAsync(_this, name, datacenter, null);
    }
    
    /// <remarks/>
    public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
        // Lazy per-operation callback for DeleteVirtualDisk_Task.
        if ((this.DeleteVirtualDisk_TaskOperationCompleted == null)) {
            this.DeleteVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVirtualDisk_TaskOperationCompleted);
        }
        // Completion goes to DeleteVirtualDisk_TaskCompleted.
        this.InvokeAsync("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter}, this.DeleteVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handler for DeleteVirtualDisk_Task completion.
    /// </summary>
    private void OnDeleteVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.DeleteVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Outcome is forwarded untouched.
            this.DeleteVirtualDisk_TaskCompleted(this, new DeleteVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile) {
        // By the XmlSerializer Specified convention, forceSpecified is never sent as its own
        // element; it only decides whether force is written. For example, force true with
        // forceSpecified false sends no force element at all. Because profile has
        // XmlElement("profile"), each array item becomes a separate profile element with no
        // wrapping element.
        object[] results = this.Invoke("MoveVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    force,
                    forceSpecified,
                    profile});
        // The single output is the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile, System.AsyncCallback callback, object asyncState) {
        // Begin form; the Specified flag and the array parameter behave as in the blocking call,
        // because the shared mapping comes from that method's attributes.
        return this.BeginInvoke("MoveVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    force,
                    forceSpecified,
                    profile}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndMoveVirtualDisk_Task(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult returned by BeginMoveVirtualDisk_Task.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile) {
        // Passes all eight arguments through with a null userState.
        this.MoveVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, force, forceSpecified, profile, null);
    }
    
    /// <remarks/>
    public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile, object userState) {
        // Callback cached for MoveVirtualDisk_Task.
        if ((this.MoveVirtualDisk_TaskOperationCompleted == null)) {
            this.MoveVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveVirtualDisk_TaskOperationCompleted);
        }
        // Argument order matches the synchronous signature; forceSpecified keeps its position,
        // although it produces no element of its own.
        this.InvokeAsync("MoveVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    force,
                    forceSpecified,
                    profile}, this.MoveVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises MoveVirtualDisk_TaskCompleted on the captured context.
    /// </summary>
    private void OnMoveVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.MoveVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the generic results to the typed args.
            this.MoveVirtualDisk_TaskCompleted(this, new MoveVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
        // Here destSpec comes before force. forceSpecified false leaves force out of the request,
        // so sending force false explicitly needs both flags set to true and false respectively.
        object[] results = this.Invoke("CopyVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    destSpec,
                    force,
                    forceSpecified});
        // Only returnval is read.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
        // Begin form; array order is fixed by the blocking method's parameter list.
        return this.BeginInvoke("CopyVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    destSpec,
                    force,
                    forceSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCopyVirtualDisk_Task(System.IAsyncResult asyncResult) {
        // Completes CopyVirtualDisk_Task and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Single returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified) {
        // Forwards every argument with no userState.
        this.CopyVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, destSpec, force, forceSpecified, null);
    }
    
    /// <remarks/>
    public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, object userState) {
        // Cached callback for CopyVirtualDisk_Task.
        if ((this.CopyVirtualDisk_TaskOperationCompleted == null)) {
            this.CopyVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyVirtualDisk_TaskOperationCompleted);
        }
        // Results and errors arrive via CopyVirtualDisk_TaskCompleted.
        this.InvokeAsync("CopyVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    destSpec,
                    force,
                    forceSpecified}, this.CopyVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handler for CopyVirtualDisk_Task completion.
    /// </summary>
    private void OnCopyVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.CopyVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards the outcome unchanged.
            this.CopyVirtualDisk_TaskCompleted(this, new CopyVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, [System.Xml.Serialization.XmlIgnoreAttribute()] bool eagerZeroSpecified) {
        // newCapacityKb is a 64-bit value, so sizes past int.MaxValue fit: 2147483648 KB, a little
        // over 2 TB, would overflow an int but not a long. eagerZero is sent only when
        // eagerZeroSpecified is true.
        object[] results = this.Invoke("ExtendVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    newCapacityKb,
                    eagerZero,
                    eagerZeroSpecified});
        // Returns the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified, System.AsyncCallback callback, object asyncState) {
        // Begin form with the same six arguments in order.
        return this.BeginInvoke("ExtendVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    newCapacityKb,
                    eagerZero,
                    eagerZeroSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndExtendVirtualDisk_Task(System.IAsyncResult asyncResult) {
        // Blocks if the call is not finished and rethrows errors.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified) {
        // Forwards with null userState.
        this.ExtendVirtualDisk_TaskAsync(_this, name, datacenter, newCapacityKb, eagerZero, eagerZeroSpecified, null);
    }
    
    /// <remarks/>
    public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified, object userState) {
        // Callback cached for ExtendVirtualDisk_Task.
        if ((this.ExtendVirtualDisk_TaskOperationCompleted == null)) {
            this.ExtendVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVirtualDisk_TaskOperationCompleted);
        }
        // Completion goes to ExtendVirtualDisk_TaskCompleted.
        this.InvokeAsync("ExtendVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    newCapacityKb,
                    eagerZero,
                    eagerZeroSpecified}, this.ExtendVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handler for ExtendVirtualDisk_Task completion.
    /// </summary>
    private void OnExtendVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.ExtendVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes results, error, cancel flag and userState through.
            this.ExtendVirtualDisk_TaskCompleted(this, new ExtendVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public int QueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        // Same three arguments as DeleteVirtualDisk_Task, but the response carries an integer and
        // not a reference.
        object[] results = this.Invoke("QueryVirtualDiskFragmentation", new object[] {
                    _this,
                    name,
                    datacenter});
        // The deserializer returns a boxed Int32, and (int) unboxes it. A missing or non-integer
        // value would throw here and not return 0.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
        // Begin form; EndQueryVirtualDiskFragmentation returns the integer.
        return this.BeginInvoke("QueryVirtualDiskFragmentation", new object[] {
                    _this,
                    name,
                    datacenter}, callback, asyncState);
    }
    
    /// <remarks/>
    public int EndQueryVirtualDiskFragmentation(System.IAsyncResult asyncResult) {
        // Waits for and completes the request, rethrowing any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Unboxes the integer in returnval.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        // Null userState overload.
        this.QueryVirtualDiskFragmentationAsync(_this, name, datacenter, null);
    }
    
    /// <remarks/>
    public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
        // Creates the QueryVirtualDiskFragmentation callback on first use.
        if ((this.QueryVirtualDiskFragmentationOperationCompleted == null)) {
            this.QueryVirtualDiskFragmentationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskFragmentationOperationCompleted);
        }
        // Non-blocking; the integer result is delivered through the cached callback.
        this.InvokeAsync("QueryVirtualDiskFragmentation", new object[] {
                    _this,
                    name,
                    datacenter}, this.QueryVirtualDiskFragmentationOperationCompleted, userState);
    }
}
}
