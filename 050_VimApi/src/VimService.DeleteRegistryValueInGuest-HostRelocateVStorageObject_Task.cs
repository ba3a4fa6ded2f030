/*
 * Acts as a SOAP-over-HTTP client for a set of operations in the urn:vim25 namespace, with every
 * call going through the SoapHttpClientProtocol base class. Most operations come in three call
 * styles: a blocking method that calls Invoke and casts the first result, a Begin/End pair built
 * on BeginInvoke and EndInvoke, and two event-based Async overloads built on InvokeAsync. Every
 * style passes the operation's name as a string, and the base class uses that name to find the
 * attributed method of the same name, so its SOAP action, namespaces, wrapping and returnval
 * element apply to all three styles. Each event-based operation keeps one SendOrPostCallback
 * field, created lazily. Its handler turns the base class's InvokeCompletedEventArgs into the args
 * its Completed event expects.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Xml.Serialization;
using System;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Convenience overload that passes a null userState. The Completed event then reports a null
    /// UserState, so concurrent calls made this way cannot be told apart by that value.
    /// </summary>
    public void DeleteRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName) {
        this.DeleteRegistryValueInGuestAsync(_this, vm, auth, valueName, null);
    }

    public void DeleteRegistryValueInGuestAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, GuestRegValueNameSpec valueName, object userState) {
        // The completion delegate is created on first use and cached in the field. Every later
        // DeleteRegistryValueInGuest call reuses that one SendOrPostCallback instead of allocating
        // a new one.
        if ((this.DeleteRegistryValueInGuestOperationCompleted == null)) {
            this.DeleteRegistryValueInGuestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRegistryValueInGuestOperationCompleted);
        }
        // InvokeAsync returns at once. The arguments are serialized by position, so this order
        // must match the parameter order of the SOAP method named here. The outcome is later
        // posted to the cached callback on the synchronization context that was current when this
        // call was made.
        this.InvokeAsync("DeleteRegistryValueInGuest", new object[] {
                    _this,
                    vm,
                    auth,
                    valueName}, this.DeleteRegistryValueInGuestOperationCompleted, userState);
    }

    /// <summary>
    /// Invoked through the cached callback when the call ends, whether it succeeded, failed or was
    /// cancelled. arg is always the InvokeCompletedEventArgs supplied by the base class, which
    /// makes the cast below hold.
    /// </summary>
    private void OnDeleteRegistryValueInGuestOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any Error, and nothing is rethrown.
        if ((this.DeleteRegistryValueInGuestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // This operation returns no value, so only Error, Cancelled and UserState are
            // forwarded in a plain AsyncCompletedEventArgs, and Results is never read.
            this.DeleteRegistryValueInGuestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec) {
        // Invoke blocks the calling thread until the response arrives. A SOAP fault or transport
        // failure surfaces here as an exception, never as a return value.
        object[] results = this.Invoke("HostCreateDisk_Task", new object[] {
                    _this,
                    spec});
        // Invoke returns the reply's return and out values in order, so index 0 holds the
        // deserialized returnval.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Starts the same request without blocking. The returned IAsyncResult must later be handed to
    /// EndHostCreateDisk_Task. callback, if given, runs when the reply is ready, and asyncState
    /// comes back as IAsyncResult.AsyncState.
    /// </summary>
    public System.IAsyncResult BeginHostCreateDisk_Task(ManagedObjectReference _this, VslmCreateSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostCreateDisk_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }

    /// <summary>
    /// Waits for the call begun by BeginHostCreateDisk_Task if it has not finished yet.
    /// </summary>
    public ManagedObjectReference EndHostCreateDisk_Task(System.IAsyncResult asyncResult) {
        // EndInvoke rethrows any fault or transport error from the pending call, so failures of
        // the Begin call appear here.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Null-userState overload of the event-based call; it forwards everything else unchanged.
    /// </summary>
    public void HostCreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec) {
        this.HostCreateDisk_TaskAsync(_this, spec, null);
    }

    /// <summary>
    /// Event-based variant that returns immediately and reports through
    /// HostCreateDisk_TaskCompleted. A non-null userState is echoed back in the event args and is
    /// also the value CancelAsync takes to cancel this pending call.
    /// </summary>
    public void HostCreateDisk_TaskAsync(ManagedObjectReference _this, VslmCreateSpec spec, object userState) {
        // Same lazy caching as the other operations: the first async call creates the delegate and
        // later calls reuse it.
        if ((this.HostCreateDisk_TaskOperationCompleted == null)) {
            this.HostCreateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostCreateDisk_TaskOperationCompleted);
        }
        this.InvokeAsync("HostCreateDisk_Task", new object[] {
                    _this,
                    spec}, this.HostCreateDisk_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Completion handler for HostCreateDisk_Task calls. It only acts when the Completed event has
    /// subscribers.
    /// </summary>
    private void OnHostCreateDisk_TaskOperationCompleted(object arg) {
        if ((this.HostCreateDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Because this operation returns a value, the whole Results array goes into the typed
            // event args along with the status fields, unlike the void operations, which pass only
            // status.
            this.HostCreateDisk_TaskCompleted(this, new HostCreateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call that sends path and name as plain strings. The server's VStorageObject comes
    /// back directly in this reply, not as a ManagedObjectReference the way the _Task operations
    /// here reply.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObject HostRegisterDisk(ManagedObjectReference _this, string path, string name) {
        // Three positional arguments; adding or reordering a parameter means changing this array,
        // the Begin array and the Async array together.
        object[] results = this.Invoke("HostRegisterDisk", new object[] {
                    _this,
                    path,
                    name});
        // Index 0 is the returnval element, deserialized as a VStorageObject.
        return ((VStorageObject)(results[0]));
    }

    /// <summary>
    /// Non-blocking start of HostRegisterDisk; pair it with EndHostRegisterDisk using the
    /// IAsyncResult returned here.
    /// </summary>
    public System.IAsyncResult BeginHostRegisterDisk(ManagedObjectReference _this, string path, string name, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRegisterDisk", new object[] {
                    _this,
                    path,
                    name}, callback, asyncState);
    }

    /// <summary>
    /// Collects the VStorageObject from a BeginHostRegisterDisk call; EndInvoke also rethrows any
    /// error that call ran into.
    /// </summary>
    public VStorageObject EndHostRegisterDisk(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObject)(results[0]));
    }

    /// <summary>
    /// Overload that passes a null userState to the full event-based HostRegisterDisk call.
    /// </summary>
    public void HostRegisterDiskAsync(ManagedObjectReference _this, string path, string name) {
        this.HostRegisterDiskAsync(_this, path, name, null);
    }

    /// <summary>
    /// Event-based HostRegisterDisk; the result arrives through HostRegisterDiskCompleted on the
    /// captured synchronization context.
    /// </summary>
    public void HostRegisterDiskAsync(ManagedObjectReference _this, string path, string name, object userState) {
        if ((this.HostRegisterDiskOperationCompleted == null)) {
            this.HostRegisterDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRegisterDiskOperationCompleted);
        }
        // The argument order path, name must stay the same as in the blocking method, since the
        // serializer matches by position.
        this.InvokeAsync("HostRegisterDisk", new object[] {
                    _this,
                    path,
                    name}, this.HostRegisterDiskOperationCompleted, userState);
    }

    /// <summary>
    /// Converts the base class's completion args into HostRegisterDiskCompletedEventArgs when
    /// someone is listening.
    /// </summary>
    private void OnHostRegisterDiskOperationCompleted(object arg) {
        if ((this.HostRegisterDiskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed on whole so the typed args can carry the returned VStorageObject.
            this.HostRegisterDiskCompleted(this, new HostRegisterDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call with a long newCapacityInMB. The number is serialized unchanged, so passing
    /// 20480 puts 20480 in the request, and no unit conversion or range check happens on this side.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
        // Four positional arguments in the order _this, id, datastore, newCapacityInMB, matching
        // the signature above.
        object[] results = this.Invoke("HostExtendDisk_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    newCapacityInMB});
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Starts HostExtendDisk_Task without blocking; the argument array must mirror the blocking
    /// method's order.
    /// </summary>
    public System.IAsyncResult BeginHostExtendDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostExtendDisk_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    newCapacityInMB}, callback, asyncState);
    }

    /// <summary>
    /// Finishes a BeginHostExtendDisk_Task call, rethrowing its error if any, and returns the
    /// reference from returnval.
    /// </summary>
    public ManagedObjectReference EndHostExtendDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Overload that passes a null userState, so this call cannot be singled out later with
    /// CancelAsync.
    /// </summary>
    public void HostExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB) {
        this.HostExtendDisk_TaskAsync(_this, id, datastore, newCapacityInMB, null);
    }

    /// <summary>
    /// Event-based HostExtendDisk_Task; HostExtendDisk_TaskCompleted receives the outcome.
    /// </summary>
    public void HostExtendDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, long newCapacityInMB, object userState) {
        if ((this.HostExtendDisk_TaskOperationCompleted == null)) {
            this.HostExtendDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostExtendDisk_TaskOperationCompleted);
        }
        // The long value is boxed into the object array; the serializer unboxes it using the
        // blocking method's declared long type.
        this.InvokeAsync("HostExtendDisk_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    newCapacityInMB}, this.HostExtendDisk_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Runs when an async HostExtendDisk_Task call ends; without subscribers its result and any
    /// error are discarded.
    /// </summary>
    private void OnHostExtendDisk_TaskOperationCompleted(object arg) {
        if ((this.HostExtendDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostExtendDisk_TaskCompleted(this, new HostExtendDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call that takes id and datastore and returns the ManagedObjectReference read from
    /// returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Same positional layout as the other id-and-datastore operations: _this, id, datastore.
        object[] results = this.Invoke("HostInflateDisk_Task", new object[] {
                    _this,
                    id,
                    datastore});
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking start of HostInflateDisk_Task; keep the returned IAsyncResult for
    /// EndHostInflateDisk_Task.
    /// </summary>
    public System.IAsyncResult BeginHostInflateDisk_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostInflateDisk_Task", new object[] {
                    _this,
                    id,
                    datastore}, callback, asyncState);
    }

    /// <summary>
    /// Completes the Begin call and casts results[0] as the blocking method does.
    /// </summary>
    public ManagedObjectReference EndHostInflateDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void HostInflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        this.HostInflateDisk_TaskAsync(_this, id, datastore, null);
    }

    /// <summary>
    /// Event-based HostInflateDisk_Task, reporting through HostInflateDisk_TaskCompleted.
    /// </summary>
    public void HostInflateDisk_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
        if ((this.HostInflateDisk_TaskOperationCompleted == null)) {
            this.HostInflateDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostInflateDisk_TaskOperationCompleted);
        }
        this.InvokeAsync("HostInflateDisk_Task", new object[] {
                    _this,
                    id,
                    datastore}, this.HostInflateDisk_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps Results, Error, Cancelled and UserState into HostInflateDisk_TaskCompletedEventArgs
    /// for subscribers.
    /// </summary>
    private void OnHostInflateDisk_TaskOperationCompleted(object arg) {
        if ((this.HostInflateDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostInflateDisk_TaskCompleted(this, new HostInflateDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Void operation: it has no return attribute, and Invoke's result array is ignored. Success is
    /// signaled only by Invoke returning without an exception.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void HostRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
        // The name string is the last of the four arguments and travels as a plain string element.
        this.Invoke("HostRenameVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    name});
    }

    /// <summary>
    /// Starts the rename without blocking; EndHostRenameVStorageObject must still be called to
    /// learn whether it failed.
    /// </summary>
    public System.IAsyncResult BeginHostRenameVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRenameVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    name}, callback, asyncState);
    }

    /// <summary>
    /// Returns nothing, but calling it matters: EndInvoke is where an error from the Begin call is
    /// rethrown.
    /// </summary>
    public void EndHostRenameVStorageObject(System.IAsyncResult asyncResult) {
        // The result array from EndInvoke is discarded, since the operation declares no return
        // value.
        this.EndInvoke(asyncResult);
    }

    /// <summary>
    /// Null-userState shortcut to the event-based rename.
    /// </summary>
    public void HostRenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name) {
        this.HostRenameVStorageObjectAsync(_this, id, datastore, name, null);
    }

    /// <summary>
    /// Event-based rename; completion comes through HostRenameVStorageObjectCompleted.
    /// </summary>
    public void HostRenameVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string name, object userState) {
        if ((this.HostRenameVStorageObjectOperationCompleted == null)) {
            this.HostRenameVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRenameVStorageObjectOperationCompleted);
        }
        this.InvokeAsync("HostRenameVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    name}, this.HostRenameVStorageObjectOperationCompleted, userState);
    }

    /// <summary>
    /// Completion handler for rename calls; it forwards status only.
    /// </summary>
    private void OnHostRenameVStorageObjectOperationCompleted(object arg) {
        if ((this.HostRenameVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // As with DeleteRegistryValueInGuest, a plain AsyncCompletedEventArgs is enough
            // because there is no result to carry.
            this.HostRenameVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call returning an array of vslmInfrastructureObjectPolicy for one datastore. Each
    /// array item is read from a repeated returnval element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public vslmInfrastructureObjectPolicy[] HostRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore) {
        object[] results = this.Invoke("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                    _this,
                    datastore});
        // The whole array is cast from results[0] at once.
        return ((vslmInfrastructureObjectPolicy[])(results[0]));
    }

    /// <summary>
    /// Non-blocking start; the datastore argument is the only input besides _this.
    /// </summary>
    public System.IAsyncResult BeginHostRetrieveVStorageInfrastructureObjectPolicy(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <summary>
    /// Completes the Begin call and returns the same array type as the blocking method.
    /// </summary>
    public vslmInfrastructureObjectPolicy[] EndHostRetrieveVStorageInfrastructureObjectPolicy(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((vslmInfrastructureObjectPolicy[])(results[0]));
    }

    /// <summary>
    /// Null-userState overload for the event-based policy query.
    /// </summary>
    public void HostRetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        this.HostRetrieveVStorageInfrastructureObjectPolicyAsync(_this, datastore, null);
    }

    /// <summary>
    /// Event-based policy query; the array reaches subscribers through
    /// HostRetrieveVStorageInfrastructureObjectPolicyCompleted.
    /// </summary>
    public void HostRetrieveVStorageInfrastructureObjectPolicyAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        if ((this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted == null)) {
            this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted);
        }
        this.InvokeAsync("HostRetrieveVStorageInfrastructureObjectPolicy", new object[] {
                    _this,
                    datastore}, this.HostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted, userState);
    }

    /// <summary>
    /// Builds the typed event args from the Results array when the event has listeners.
    /// </summary>
    private void OnHostRetrieveVStorageInfrastructureObjectPolicyOperationCompleted(object arg) {
        if ((this.HostRetrieveVStorageInfrastructureObjectPolicyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostRetrieveVStorageInfrastructureObjectPolicyCompleted(this, new HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call taking id and datastore and returning the ManagedObjectReference from
    /// returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Positional arguments _this, id, datastore; the order must match the Begin and Async
        // arrays below.
        object[] results = this.Invoke("HostDeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore});
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking start of HostDeleteVStorageObject_Task.
    /// </summary>
    public System.IAsyncResult BeginHostDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostDeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore}, callback, asyncState);
    }

    /// <summary>
    /// Ends the Begin call, rethrowing any error, and returns the reference from returnval.
    /// </summary>
    public ManagedObjectReference EndHostDeleteVStorageObject_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void HostDeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        this.HostDeleteVStorageObject_TaskAsync(_this, id, datastore, null);
    }

    /// <summary>
    /// Event-based variant that reports through HostDeleteVStorageObject_TaskCompleted.
    /// </summary>
    public void HostDeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
        if ((this.HostDeleteVStorageObject_TaskOperationCompleted == null)) {
            this.HostDeleteVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostDeleteVStorageObject_TaskOperationCompleted);
        }
        this.InvokeAsync("HostDeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore}, this.HostDeleteVStorageObject_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Hands Results and status to HostDeleteVStorageObject_TaskCompletedEventArgs if anyone
    /// subscribed.
    /// </summary>
    private void OnHostDeleteVStorageObject_TaskOperationCompleted(object arg) {
        if ((this.HostDeleteVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostDeleteVStorageObject_TaskCompleted(this, new HostDeleteVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The XmlElement attribute writes each diskInfoFlags string as its own sibling element instead
    /// of inside one wrapping array element, so two flags give two diskInfoFlags elements. A null
    /// or empty array sends no such elements. The Begin and Async overloads lack this attribute but
    /// still get this layout, because the base class reads this method's metadata for the shared
    /// name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObject HostRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("diskInfoFlags")] string[] diskInfoFlags) {
        // The string array is passed as one positional argument; the serializer expands it into
        // repeated elements.
        object[] results = this.Invoke("HostRetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags});
        // Index 0 is the returned VStorageObject.
        return ((VStorageObject)(results[0]));
    }

    /// <summary>
    /// Non-blocking start; diskInfoFlags is serialized as in the blocking method.
    /// </summary>
    public System.IAsyncResult BeginHostRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags}, callback, asyncState);
    }

    /// <summary>
    /// Finishes a BeginHostRetrieveVStorageObject call and returns its VStorageObject.
    /// </summary>
    public VStorageObject EndHostRetrieveVStorageObject(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObject)(results[0]));
    }

    /// <summary>
    /// Null-userState overload of the event-based retrieve.
    /// </summary>
    public void HostRetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags) {
        this.HostRetrieveVStorageObjectAsync(_this, id, datastore, diskInfoFlags, null);
    }

    /// <summary>
    /// Event-based retrieve; HostRetrieveVStorageObjectCompleted receives the result.
    /// </summary>
    public void HostRetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, object userState) {
        if ((this.HostRetrieveVStorageObjectOperationCompleted == null)) {
            this.HostRetrieveVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectOperationCompleted);
        }
        this.InvokeAsync("HostRetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags}, this.HostRetrieveVStorageObjectOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps the Results array into HostRetrieveVStorageObjectCompletedEventArgs for subscribers.
    /// </summary>
    private void OnHostRetrieveVStorageObjectOperationCompleted(object arg) {
        if ((this.HostRetrieveVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostRetrieveVStorageObjectCompleted(this, new HostRetrieveVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call returning a VStorageObjectStateInfo for the given id and datastore.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObjectStateInfo HostRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Same three-argument positional layout as the other id-and-datastore queries.
        object[] results = this.Invoke("HostRetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore});
        return ((VStorageObjectStateInfo)(results[0]));
    }

    /// <summary>
    /// Non-blocking start of the state query.
    /// </summary>
    public System.IAsyncResult BeginHostRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore}, callback, asyncState);
    }

    /// <summary>
    /// Completes the Begin call; results[0] is cast to VStorageObjectStateInfo.
    /// </summary>
    public VStorageObjectStateInfo EndHostRetrieveVStorageObjectState(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObjectStateInfo)(results[0]));
    }

    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void HostRetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        this.HostRetrieveVStorageObjectStateAsync(_this, id, datastore, null);
    }

    /// <summary>
    /// Event-based state query, reported through HostRetrieveVStorageObjectStateCompleted.
    /// </summary>
    public void HostRetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
        if ((this.HostRetrieveVStorageObjectStateOperationCompleted == null)) {
            this.HostRetrieveVStorageObjectStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRetrieveVStorageObjectStateOperationCompleted);
        }
        this.InvokeAsync("HostRetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore}, this.HostRetrieveVStorageObjectStateOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards Results and status in HostRetrieveVStorageObjectStateCompletedEventArgs when
    /// subscribed.
    /// </summary>
    private void OnHostRetrieveVStorageObjectStateOperationCompleted(object arg) {
        if ((this.HostRetrieveVStorageObjectStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostRetrieveVStorageObjectStateCompleted(this, new HostRetrieveVStorageObjectStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call taking only a datastore. The reply's repeated returnval elements are
    /// deserialized into one array.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ID[] HostListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore) {
        object[] results = this.Invoke("HostListVStorageObject", new object[] {
                    _this,
                    datastore});
        // The array is cast from results[0] as a single value.
        return ((ID[])(results[0]));
    }

    /// <summary>
    /// Non-blocking start of the list call.
    /// </summary>
    public System.IAsyncResult BeginHostListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostListVStorageObject", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <summary>
    /// Ends the Begin call and returns the array.
    /// </summary>
    public ID[] EndHostListVStorageObject(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ID[])(results[0]));
    }

    /// <summary>
    /// Overload that passes a null userState to the event-based list call.
    /// </summary>
    public void HostListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        this.HostListVStorageObjectAsync(_this, datastore, null);
    }

    /// <summary>
    /// Event-based list call, reported through HostListVStorageObjectCompleted.
    /// </summary>
    public void HostListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        if ((this.HostListVStorageObjectOperationCompleted == null)) {
            this.HostListVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostListVStorageObjectOperationCompleted);
        }
        this.InvokeAsync("HostListVStorageObject", new object[] {
                    _this,
                    datastore}, this.HostListVStorageObjectOperationCompleted, userState);
    }

    /// <summary>
    /// Builds HostListVStorageObjectCompletedEventArgs from the Results array when the event has
    /// listeners.
    /// </summary>
    private void OnHostListVStorageObjectOperationCompleted(object arg) {
        if ((this.HostListVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostListVStorageObjectCompleted(this, new HostListVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call that also sends a VslmCloneSpec. The spec object is serialized as a nested
    /// element in its position after datastore.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
        // Four positional arguments; spec comes last, as in the signature.
        object[] results = this.Invoke("HostCloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking clone start; keep the IAsyncResult for EndHostCloneVStorageObject_Task.
    /// </summary>
    public System.IAsyncResult BeginHostCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostCloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, callback, asyncState);
    }

    /// <summary>
    /// Completes the Begin call and casts results[0] to ManagedObjectReference.
    /// </summary>
    public ManagedObjectReference EndHostCloneVStorageObject_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void HostCloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
        this.HostCloneVStorageObject_TaskAsync(_this, id, datastore, spec, null);
    }

    /// <summary>
    /// Event-based clone, reported through HostCloneVStorageObject_TaskCompleted.
    /// </summary>
    public void HostCloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, object userState) {
        if ((this.HostCloneVStorageObject_TaskOperationCompleted == null)) {
            this.HostCloneVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostCloneVStorageObject_TaskOperationCompleted);
        }
        this.InvokeAsync("HostCloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, this.HostCloneVStorageObject_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps Results and status into HostCloneVStorageObject_TaskCompletedEventArgs for
    /// subscribers.
    /// </summary>
    private void OnHostCloneVStorageObject_TaskOperationCompleted(object arg) {
        if ((this.HostCloneVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostCloneVStorageObject_TaskCompleted(this, new HostCloneVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Blocking call shaped like the clone call but carrying a VslmRelocateSpec. It returns the
    /// ManagedObjectReference from returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HostRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
        // Positional order _this, id, datastore, spec must stay aligned with the Begin and Async
        // arrays.
        object[] results = this.Invoke("HostRelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Non-blocking start of the relocate call.
    /// </summary>
    public System.IAsyncResult BeginHostRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HostRelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, callback, asyncState);
    }

    /// <summary>
    /// Ends the Begin call, rethrowing any error, and returns the reference.
    /// </summary>
    public ManagedObjectReference EndHostRelocateVStorageObject_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Null-userState shortcut to the event-based relocate.
    /// </summary>
    public void HostRelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
        this.HostRelocateVStorageObject_TaskAsync(_this, id, datastore, spec, null);
    }

    /// <summary>
    /// Event-based relocate; the delegate field is filled on first use, as for every other
    /// operation here.
    /// </summary>
    public void HostRelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, object userState) {
        if ((this.HostRelocateVStorageObject_TaskOperationCompleted == null)) {
            this.HostRelocateVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRelocateVStorageObject_TaskOperationCompleted);
        }
        this.InvokeAsync("HostRelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, this.HostRelocateVStorageObject_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Last completion handler. Like the others it casts arg, then raises
    /// HostRelocateVStorageObject_TaskCompleted with the Results array only when subscribers exist.
    /// </summary>
    private void OnHostRelocateVStorageObject_TaskOperationCompleted(object arg) {
        if ((this.HostRelocateVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HostRelocateVStorageObject_TaskCompleted(this, new HostRelocateVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
