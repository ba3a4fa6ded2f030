/*
 * Client-side SOAP calls that send storage-object operations to a web service over HTTP: delete,
 * retrieve, state and association lookups, listing, clone, relocate, control-flag set and clear,
 * and tag attach, detach and lookup, each in up to four calling styles. The blocking method packs
 * its arguments into an object array in parameter order and passes it to Invoke with the operation
 * name. That name must equal the method's own name, because the base class finds the SOAP
 * attributes by it, and any return value comes back in the first array slot. Begin/End pairs run
 * the same operation through the IAsyncResult pattern. The ...Async overloads lazily create a
 * per-operation SendOrPostCallback field and call InvokeAsync, and the matching
 * On...OperationCompleted method turns the library's InvokeCompletedEventArgs into that
 * operation's own event arguments and raises its Completed event. The only state the methods share
 * is these cached callback fields and the Completed event handlers.
 */
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;
/// <remarks/>
public partial class VimService: System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Completion callback for the infrastructure-object policy operation's event-style call,
    /// reached through the SendOrPostCallback given to InvokeAsync. The library passes an
    /// InvokeCompletedEventArgs typed as object, so the cast is what exposes Results, Error,
    /// Cancelled and UserState. If no handler is attached to
    /// RetrieveVStorageInfrastructureObjectPolicyCompleted, the outcome is dropped, including any
    /// Error, and nothing is thrown.
    /// </summary>
    private void OnRetrieveVStorageInfrastructureObjectPolicyOperationCompleted(object arg) {
        if ((this.RetrieveVStorageInfrastructureObjectPolicyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded unchanged into the operation's
            // typed event arguments. The sender is this proxy instance, so one handler attached to
            // several proxies can tell which one finished.
            this.RetrieveVStorageInfrastructureObjectPolicyCompleted(this, new RetrieveVStorageInfrastructureObjectPolicyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Blocks the calling thread until the HTTP response arrives. The string must stay
        // identical to this method's name because Invoke uses it to find this method's
        // SoapDocumentMethodAttribute and parameter metadata; renaming one without the other makes
        // the call fail. The array is serialized by position into the wrapped request element, so
        // _this, id and datastore must stay in the same order as the parameters. A SOAP fault from
        // the server is thrown here as a SoapException.
        object[] results = this.Invoke("DeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore});
        // The response's returnval element, named by the return attribute above, is deserialized
        // into slot 0 of results. The cast assumes that slot holds a ManagedObjectReference or
        // null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Starts the same request and returns at once without waiting for the response. The
        // operation name and argument order follow the same rules as the blocking call, because
        // the same attribute lookup and serialization apply. callback, if given, runs once the
        // response is in, and asyncState is returned through the IAsyncResult.
        return this.BeginInvoke("DeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndDeleteVStorageObject_Task(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the request is still running and rethrows any fault or transport
        // error raised during the call. Errors on the Begin path therefore surface here, and
        // skipping this call leaves them unobserved.
        object[] results = this.EndInvoke(asyncResult);
        // Same slot-0 cast as in the blocking call, so both styles yield the same value for the
        // same response.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void DeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Convenience overload that passes a null userState. With no token, several of these calls
        // running at once cannot be told apart in the Completed handler through UserState.
        this.DeleteVStorageObject_TaskAsync(_this, id, datastore, null);
    }
    
    /// <remarks/>
    public void DeleteVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
        // Creates the completion delegate once per proxy instance and reuses it on later calls.
        // InvokeAsync needs a SendOrPostCallback, and pointing it at
        // OnDeleteVStorageObject_TaskOperationCompleted is what turns the library's result into
        // this operation's event.
        if ((this.DeleteVStorageObject_TaskOperationCompleted == null)) {
            this.DeleteVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVStorageObject_TaskOperationCompleted);
        }
        // InvokeAsync captures the caller's synchronization context, so the completion callback
        // and the event are posted there, for example to a UI thread, rather than run on the
        // thread that read the response. Failures are not thrown from this call; they arrive as
        // Error in the event arguments.
        this.InvokeAsync("DeleteVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore}, this.DeleteVStorageObject_TaskOperationCompleted, userState);
    }
    
    private void OnDeleteVStorageObject_TaskOperationCompleted(object arg) {
        // The event is raised only when a handler is attached. Otherwise the completion, and any
        // error it carries, is silently discarded.
        if ((this.DeleteVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results still holds the raw object array whose slot 0 is the deserialized returnval,
            // and the typed event-args class receives it unchanged.
            this.DeleteVStorageObject_TaskCompleted(this, new DeleteVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObject RetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("diskInfoFlags")] string[] diskInfoFlags) {
        // diskInfoFlags carries an XmlElementAttribute, so it is sent as one diskInfoFlags element
        // per array item with no wrapper element. For example, an array of two strings produces
        // two sibling diskInfoFlags elements after datastore. The four-element array must keep
        // this order to match the parameters.
        object[] results = this.Invoke("RetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags});
        // The returned object is whatever the response's returnval element deserializes to, cast
        // to VStorageObject from slot 0.
        return ((VStorageObject)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveVStorageObject(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, System.AsyncCallback callback, object asyncState) {
        // The Begin form takes diskInfoFlags without an attribute of its own; the element naming
        // comes from the blocking method's metadata, which BeginInvoke looks up by the operation
        // name.
        return this.BeginInvoke("RetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags}, callback, asyncState);
    }
    
    /// <remarks/>
    public VStorageObject EndRetrieveVStorageObject(System.IAsyncResult asyncResult) {
        // Rethrows any failure from the request started by BeginRetrieveVStorageObject, so callers
        // must call it even when they only care about success.
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObject)(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags) {
        // Passes a null userState; supply one through the other overload to match concurrent
        // completions in the handler.
        this.RetrieveVStorageObjectAsync(_this, id, datastore, diskInfoFlags, null);
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] diskInfoFlags, object userState) {
        // Lazy one-time creation of this operation's completion delegate; later calls on the same
        // proxy reuse it.
        if ((this.RetrieveVStorageObjectOperationCompleted == null)) {
            this.RetrieveVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectOperationCompleted);
        }
        // The array order here must match the blocking method's parameter order, because
        // InvokeAsync serializes it with that method's metadata.
        this.InvokeAsync("RetrieveVStorageObject", new object[] {
                    _this,
                    id,
                    datastore,
                    diskInfoFlags}, this.RetrieveVStorageObjectOperationCompleted, userState);
    }

    private void OnRetrieveVStorageObjectOperationCompleted(object arg) {
        // Raises RetrieveVStorageObjectCompleted only when a handler is attached; without one,
        // errors from the event-style call go unnoticed.
        if ((this.RetrieveVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveVStorageObjectCompleted(this, new RetrieveVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObjectStateInfo RetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Same shape as the delete request, _this, id and datastore in that order, but the
        // response's returnval is read as VStorageObjectStateInfo.
        object[] results = this.Invoke("RetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore});
        return ((VStorageObjectStateInfo)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveVStorageObjectState(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the state query; pair it with EndRetrieveVStorageObjectState on
        // the returned IAsyncResult.
        return this.BeginInvoke("RetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore}, callback, asyncState);
    }
    
    /// <remarks/>
    public VStorageObjectStateInfo EndRetrieveVStorageObjectState(System.IAsyncResult asyncResult) {
        // Completes the Begin call, waiting if needed, and rethrows any fault that occurred.
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObjectStateInfo)(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore) {
        // Null userState overload of the event-style state query.
        this.RetrieveVStorageObjectStateAsync(_this, id, datastore, null);
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectStateAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, object userState) {
        // One-time creation of the cached completion delegate for the state query.
        if ((this.RetrieveVStorageObjectStateOperationCompleted == null)) {
            this.RetrieveVStorageObjectStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectStateOperationCompleted);
        }
        // Completion is posted to the synchronization context captured here and reported through
        // RetrieveVStorageObjectStateCompleted.
        this.InvokeAsync("RetrieveVStorageObjectState", new object[] {
                    _this,
                    id,
                    datastore}, this.RetrieveVStorageObjectStateOperationCompleted, userState);
    }
    
    private void OnRetrieveVStorageObjectStateOperationCompleted(object arg) {
        // Raises the event only when a handler is attached; the InvokeCompletedEventArgs is
        // unpacked field by field into the typed arguments.
        if ((this.RetrieveVStorageObjectStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveVStorageObjectStateCompleted(this, new RetrieveVStorageObjectStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VStorageObjectAssociations[] RetrieveVStorageObjectAssociations(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("ids")] RetrieveVStorageObjSpec[] ids) {
        // Unlike the single-object calls, this sends only _this and an array. Because of the ids
        // XmlElementAttribute, each RetrieveVStorageObjSpec becomes its own ids element, so one
        // round trip can ask about several objects: three specs produce three ids elements.
        object[] results = this.Invoke("RetrieveVStorageObjectAssociations", new object[] {
                    _this,
                    ids});
        // Each returnval element in the response becomes one entry of this array, deserialized in
        // document order.
        return ((VStorageObjectAssociations[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveVStorageObjectAssociations(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids, System.AsyncCallback callback, object asyncState) {
        // Two-element argument array, matching the blocking method's two parameters in order.
        return this.BeginInvoke("RetrieveVStorageObjectAssociations", new object[] {
                    _this,
                    ids}, callback, asyncState);
    }
    
    /// <remarks/>
    public VStorageObjectAssociations[] EndRetrieveVStorageObjectAssociations(System.IAsyncResult asyncResult) {
        // Waits for and completes the associations request; faults raised during the call are
        // rethrown here.
        object[] results = this.EndInvoke(asyncResult);
        return ((VStorageObjectAssociations[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectAssociationsAsync(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids) {
        // Null userState overload of the event-style associations query.
        this.RetrieveVStorageObjectAssociationsAsync(_this, ids, null);
    }
    
    /// <remarks/>
    public void RetrieveVStorageObjectAssociationsAsync(ManagedObjectReference _this, RetrieveVStorageObjSpec[] ids, object userState) {
        // Reused completion delegate, created the first time any caller uses the event-style
        // associations query on this instance.
        if ((this.RetrieveVStorageObjectAssociationsOperationCompleted == null)) {
            this.RetrieveVStorageObjectAssociationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveVStorageObjectAssociationsOperationCompleted);
        }
        // The ids array is passed by reference into the argument array, so changing it before the
        // request is serialized may change what is sent.
        this.InvokeAsync("RetrieveVStorageObjectAssociations", new object[] {
                    _this,
                    ids}, this.RetrieveVStorageObjectAssociationsOperationCompleted, userState);
    }
    
    private void OnRetrieveVStorageObjectAssociationsOperationCompleted(object arg) {
        // Forwards the outcome to RetrieveVStorageObjectAssociationsCompleted only when a handler
        // is attached.
        if ((this.RetrieveVStorageObjectAssociationsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveVStorageObjectAssociationsCompleted(this, new RetrieveVStorageObjectAssociationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ID[] ListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Lists through _this for the given datastore; each returnval element in the response
        // becomes one array entry, in the order the server sent them.
        object[] results = this.Invoke("ListVStorageObject", new object[] {
                    _this,
                    datastore});
        // Slot 0 holds the whole deserialized array, not its first element, because the return
        // value itself is the array.
        return ((ID[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListVStorageObject(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Start of the non-blocking listing; the callback, if given, runs when the response is in.
        return this.BeginInvoke("ListVStorageObject", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }
    
    /// <remarks/>
    public ID[] EndListVStorageObject(System.IAsyncResult asyncResult) {
        // Completes the listing started by BeginListVStorageObject and rethrows any error from it.
        object[] results = this.EndInvoke(asyncResult);
        return ((ID[])(results[0]));
    }
    
    /// <remarks/>
    public void ListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Null userState overload of the event-style listing.
        this.ListVStorageObjectAsync(_this, datastore, null);
    }
    
    /// <remarks/>
    public void ListVStorageObjectAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        // Creates the listing's completion delegate once and keeps it in its field for later
        // calls.
        if ((this.ListVStorageObjectOperationCompleted == null)) {
            this.ListVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListVStorageObjectOperationCompleted);
        }
        // The outcome, including errors, is reported through ListVStorageObjectCompleted instead
        // of being thrown.
        this.InvokeAsync("ListVStorageObject", new object[] {
                    _this,
                    datastore}, this.ListVStorageObjectOperationCompleted, userState);
    }
    
    private void OnListVStorageObjectOperationCompleted(object arg) {
        // If nothing is subscribed, the listing result is discarded.
        if ((this.ListVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ListVStorageObjectCompleted(this, new ListVStorageObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
        // Sends _this, id, datastore and spec in that order; spec is serialized as a nested
        // element built from VslmCloneSpec's own members. The returned reference comes from
        // returnval, as in the delete request.
        object[] results = this.Invoke("CloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec});
        // Slot 0 of results holds the reference the server returned for the clone request.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCloneVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the clone request; the four arguments keep the blocking method's
        // order.
        return this.BeginInvoke("CloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCloneVStorageObject_Task(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the clone request and returns the same value the blocking call
        // would.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec) {
        // Null userState overload of the event-style clone request.
        this.CloneVStorageObject_TaskAsync(_this, id, datastore, spec, null);
    }
    
    /// <remarks/>
    public void CloneVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmCloneSpec spec, object userState) {
        // One-time creation of the clone request's cached completion delegate.
        if ((this.CloneVStorageObject_TaskOperationCompleted == null)) {
            this.CloneVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVStorageObject_TaskOperationCompleted);
        }
        // InvokeAsync posts completion to the captured context; the result is read in the
        // CloneVStorageObject_TaskCompleted handler.
        this.InvokeAsync("CloneVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, this.CloneVStorageObject_TaskOperationCompleted, userState);
    }
    
    private void OnCloneVStorageObject_TaskOperationCompleted(object arg) {
        // Raises the clone event only when a handler is attached.
        if ((this.CloneVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CloneVStorageObject_TaskCompleted(this, new CloneVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
        // Same argument layout as the clone request, but spec is a VslmRelocateSpec. The operation
        // name string alone selects the server operation, so it must match this method's name.
        object[] results = this.Invoke("RelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec});
        // Slot 0 holds the reference returned for the relocate request.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRelocateVStorageObject_Task(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the relocate request, paired with EndRelocateVStorageObject_Task.
        return this.BeginInvoke("RelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndRelocateVStorageObject_Task(System.IAsyncResult asyncResult) {
        // Waits for the relocate request if needed and rethrows its error, if any.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void RelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec) {
        // Null userState overload of the event-style relocate request.
        this.RelocateVStorageObject_TaskAsync(_this, id, datastore, spec, null);
    }
    
    /// <remarks/>
    public void RelocateVStorageObject_TaskAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, VslmRelocateSpec spec, object userState) {
        // Lazily creates and caches the relocate completion delegate.
        if ((this.RelocateVStorageObject_TaskOperationCompleted == null)) {
            this.RelocateVStorageObject_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRelocateVStorageObject_TaskOperationCompleted);
        }
        // Errors from this path arrive in the Completed event's Error instead of being thrown.
        this.InvokeAsync("RelocateVStorageObject_Task", new object[] {
                    _this,
                    id,
                    datastore,
                    spec}, this.RelocateVStorageObject_TaskOperationCompleted, userState);
    }
    
    private void OnRelocateVStorageObject_TaskOperationCompleted(object arg) {
        // Forwards the relocate outcome only to attached handlers.
        if ((this.RelocateVStorageObject_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RelocateVStorageObject_TaskCompleted(this, new RelocateVStorageObject_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
        // The operation declares no return element, so the result array is ignored. Invoke still
        // throws on a SOAP fault, so returning normally means the server answered without one.
        // controlFlags is sent as repeated controlFlags elements, one per string.
        this.Invoke("SetVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the flag-setting request; there is no value to collect, but the
        // End call is still needed to see errors.
        return this.BeginInvoke("SetVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
        // Called only to finish the request and rethrow any fault; its result array is discarded.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
        // Null userState overload of the event-style flag setter.
        this.SetVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
    }
    
    /// <remarks/>
    public void SetVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
        // One-time creation of the flag setter's completion delegate.
        if ((this.SetVStorageObjectControlFlagsOperationCompleted == null)) {
            this.SetVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVStorageObjectControlFlagsOperationCompleted);
        }
        // Same four arguments in the same order as the blocking method.
        this.InvokeAsync("SetVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags}, this.SetVStorageObjectControlFlagsOperationCompleted, userState);
    }
    
    private void OnSetVStorageObjectControlFlagsOperationCompleted(object arg) {
        // The event is raised only when a handler is attached.
        if ((this.SetVStorageObjectControlFlagsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation has no return value, so the plain AsyncCompletedEventArgs is used,
            // carrying only Error, Cancelled and UserState and dropping Results.
            this.SetVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, [System.Xml.Serialization.XmlElementAttribute("controlFlags")] string[] controlFlags) {
        // Sends the same arguments as SetVStorageObjectControlFlags and differs only in the
        // operation name, so the name string alone decides whether flags are set or cleared. No
        // return value is read.
        this.Invoke("ClearVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginClearVStorageObjectControlFlags(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the flag-clearing request.
        return this.BeginInvoke("ClearVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndClearVStorageObjectControlFlags(System.IAsyncResult asyncResult) {
        // Finishes the clearing request and rethrows any fault from it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags) {
        // Null userState overload of the event-style flag clearer.
        this.ClearVStorageObjectControlFlagsAsync(_this, id, datastore, controlFlags, null);
    }
    
    /// <remarks/>
    public void ClearVStorageObjectControlFlagsAsync(ManagedObjectReference _this, ID id, ManagedObjectReference datastore, string[] controlFlags, object userState) {
        // Lazily creates and caches the flag clearer's completion delegate.
        if ((this.ClearVStorageObjectControlFlagsOperationCompleted == null)) {
            this.ClearVStorageObjectControlFlagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearVStorageObjectControlFlagsOperationCompleted);
        }
        // Completion goes to OnClearVStorageObjectControlFlagsOperationCompleted on the captured
        // context.
        this.InvokeAsync("ClearVStorageObjectControlFlags", new object[] {
                    _this,
                    id,
                    datastore,
                    controlFlags}, this.ClearVStorageObjectControlFlagsOperationCompleted, userState);
    }
    
    private void OnClearVStorageObjectControlFlagsOperationCompleted(object arg) {
        // Only attached handlers learn of the outcome; otherwise errors are lost.
        if ((this.ClearVStorageObjectControlFlagsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so no typed result is passed, only error, cancellation and user
            // state.
            this.ClearVStorageObjectControlFlagsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AttachTagToVStorageObject(ManagedObjectReference _this, ID id, string category, string tag) {
        // category and tag are plain string elements placed after id in the request. With the
        // default XmlSerializer settings, a null string is left out of the request rather than
        // sent as an empty element.
        this.Invoke("AttachTagToVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAttachTagToVStorageObject(ManagedObjectReference _this, ID id, string category, string tag, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the attach request, in the same argument order as the blocking
        // method.
        return this.BeginInvoke("AttachTagToVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAttachTagToVStorageObject(System.IAsyncResult asyncResult) {
        // Completes the attach request; this is where a server fault from the Begin path is
        // thrown.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AttachTagToVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag) {
        // Null userState overload of the event-style attach request.
        this.AttachTagToVStorageObjectAsync(_this, id, category, tag, null);
    }
    
    /// <remarks/>
    public void AttachTagToVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag, object userState) {
        // One-time creation of the attach request's completion delegate.
        if ((this.AttachTagToVStorageObjectOperationCompleted == null)) {
            this.AttachTagToVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachTagToVStorageObjectOperationCompleted);
        }
        // The attach outcome is reported through AttachTagToVStorageObjectCompleted rather than
        // thrown.
        this.InvokeAsync("AttachTagToVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag}, this.AttachTagToVStorageObjectOperationCompleted, userState);
    }
    
    private void OnAttachTagToVStorageObjectOperationCompleted(object arg) {
        // Raises the attach event only when a handler is attached.
        if ((this.AttachTagToVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AttachTagToVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DetachTagFromVStorageObject(ManagedObjectReference _this, ID id, string category, string tag) {
        // Mirrors the attach request with the same arguments; only the operation name differs, so
        // the two names must not be swapped.
        this.Invoke("DetachTagFromVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDetachTagFromVStorageObject(ManagedObjectReference _this, ID id, string category, string tag, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the detach request.
        return this.BeginInvoke("DetachTagFromVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDetachTagFromVStorageObject(System.IAsyncResult asyncResult) {
        // Finishes the detach request and rethrows any error from it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DetachTagFromVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag) {
        // Null userState overload of the event-style detach request.
        this.DetachTagFromVStorageObjectAsync(_this, id, category, tag, null);
    }
    
    /// <remarks/>
    public void DetachTagFromVStorageObjectAsync(ManagedObjectReference _this, ID id, string category, string tag, object userState) {
        // Lazily creates the detach completion delegate and keeps it for later calls.
        if ((this.DetachTagFromVStorageObjectOperationCompleted == null)) {
            this.DetachTagFromVStorageObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachTagFromVStorageObjectOperationCompleted);
        }
        // Completion is posted to the synchronization context captured here.
        this.InvokeAsync("DetachTagFromVStorageObject", new object[] {
                    _this,
                    id,
                    category,
                    tag}, this.DetachTagFromVStorageObjectOperationCompleted, userState);
    }
    
    private void OnDetachTagFromVStorageObjectOperationCompleted(object arg) {
        // Without a handler, the detach outcome and any error are discarded.
        if ((this.DetachTagFromVStorageObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DetachTagFromVStorageObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ID[] ListVStorageObjectsAttachedToTag(ManagedObjectReference _this, string category, string tag) {
        // The only lookup here that takes no id: it sends _this, category and tag and gets back an
        // array built from the response's returnval elements.
        object[] results = this.Invoke("ListVStorageObjectsAttachedToTag", new object[] {
                    _this,
                    category,
                    tag});
        // Slot 0 holds the whole deserialized array of identifiers.
        return ((ID[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListVStorageObjectsAttachedToTag(ManagedObjectReference _this, string category, string tag, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the tag-based lookup.
        return this.BeginInvoke("ListVStorageObjectsAttachedToTag", new object[] {
                    _this,
                    category,
                    tag}, callback, asyncState);
    }
    
    /// <remarks/>
    public ID[] EndListVStorageObjectsAttachedToTag(System.IAsyncResult asyncResult) {
        // Waits for the lookup if needed and rethrows any fault from it.
        object[] results = this.EndInvoke(asyncResult);
        return ((ID[])(results[0]));
    }
    
    /// <remarks/>
    public void ListVStorageObjectsAttachedToTagAsync(ManagedObjectReference _this, string category, string tag) {
        // Null userState overload of the event-style tag-based lookup.
        this.ListVStorageObjectsAttachedToTagAsync(_this, category, tag, null);
    }
    
    /// <remarks/>
    public void ListVStorageObjectsAttachedToTagAsync(ManagedObjectReference _this, string category, string tag, object userState) {
        // One-time creation of the lookup's completion delegate.
        if ((this.ListVStorageObjectsAttachedToTagOperationCompleted == null)) {
            this.ListVStorageObjectsAttachedToTagOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListVStorageObjectsAttachedToTagOperationCompleted);
        }
        // The three-element argument array must keep the blocking method's order of _this,
        // category, tag.
        this.InvokeAsync("ListVStorageObjectsAttachedToTag", new object[] {
                    _this,
                    category,
                    tag}, this.ListVStorageObjectsAttachedToTagOperationCompleted, userState);
    }
    
    private void OnListVStorageObjectsAttachedToTagOperationCompleted(object arg) {
        // Forwards the lookup outcome to attached handlers only.
        if ((this.ListVStorageObjectsAttachedToTagCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ListVStorageObjectsAttachedToTagCompleted(this, new ListVStorageObjectsAttachedToTagCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VslmTagEntry[] ListTagsAttachedToVStorageObject(ManagedObjectReference _this, ID id) {
        // The inverse of the tag-based lookup: it sends only _this and id and reads back the tags
        // attached to that object.
        object[] results = this.Invoke("ListTagsAttachedToVStorageObject", new object[] {
                    _this,
                    id});
        // Each returnval element becomes one VslmTagEntry in the array held in slot 0.
        return ((VslmTagEntry[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListTagsAttachedToVStorageObject(ManagedObjectReference _this, ID id, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of the tag listing for one object.
        return this.BeginInvoke("ListTagsAttachedToVStorageObject", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    /// <remarks/>
    public VslmTagEntry[] EndListTagsAttachedToVStorageObject(System.IAsyncResult asyncResult) {
        // Completes the tag listing and rethrows any error from it.
        object[] results = this.EndInvoke(asyncResult);
        return ((VslmTagEntry[])(results[0]));
    }
    
    /// <remarks/>
    public void ListTagsAttachedToVStorageObjectAsync(ManagedObjectReference _this, ID id) {
        // Passes a null userState to the fuller overload. A caller that needs to match concurrent
        // completions in the handler should pass its own token instead.
        this.ListTagsAttachedToVStorageObjectAsync(_this, id, null);
    }
}
