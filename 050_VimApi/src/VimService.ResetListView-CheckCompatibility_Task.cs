/*
 * Sends SOAP requests for view, guest customization, snapshot and compatibility operations, and
 * maps each reply to either a ManagedObjectReference or no value. Each operation comes in up to
 * three calling styles, and all of them go through SoapHttpClientProtocol: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based XxxAsync call
 * through InvokeAsync. The event-based style reports back through a per-operation
 * SendOrPostCallback field and Completed event. The Begin, End and Async variants pass only a
 * method-name string, so the protocol reads the SOAP action, namespaces and element names from the
 * attributed synchronous method of that name. Arguments travel as an object array, and its order
 * must match that method's parameter list.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
        // This shorter overload passes null as userState, so handlers of ResetListViewCompleted
        // see a null UserState and cannot use it to tell overlapping calls apart.
        this.ResetListViewAsync(_this, obj, null);
    }
    
    /// <remarks/>
    public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
        // The completion delegate is created on first use and then kept in the field, so every
        // later ResetListView async call reuses that one instance instead of allocating a new one.
        if ((this.ResetListViewOperationCompleted == null)) {
            this.ResetListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewOperationCompleted);
        }
        // InvokeAsync returns at once. The protocol captures the caller's synchronization context
        // in an AsyncOperation and later posts ResetListViewOperationCompleted to it, so the
        // Completed event runs on, for example, the UI thread if the call started there. The name
        // string must equal the attributed method's name, because the SOAP metadata is looked up
        // by that name.
        this.InvokeAsync("ResetListView", new object[] {
                    _this,
                    obj}, this.ResetListViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// The protocol posts this once the reply, fault or cancellation of a ResetListView async call
    /// is known, and arg is the InvokeCompletedEventArgs built for it.
    /// </summary>
    private void OnResetListViewOperationCompleted(object arg) {
        // If no handler is subscribed, the outcome is dropped silently, including any Error.
        // Handlers must therefore be attached before the call starts, because one added after
        // completion sees nothing.
        if ((this.ResetListViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are forwarded unchanged. Results is the raw
            // deserialized output array, and the typed event args decide how to read it.
            this.ResetListViewCompleted(this, new ResetListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
        // This call blocks. Invoke serializes _this and view as wrapped child elements named after
        // the parameters, waits for the reply, and throws if the service answers with a SOAP
        // fault. The operation returns no value, so the output array is ignored.
        this.Invoke("ResetListViewFromView", new object[] {
                    _this,
                    view});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking and returns the IAsyncResult that must later be
        // passed to EndResetListViewFromView. If callback is not null, it runs when the reply
        // arrives, on a thread chosen by the protocol.
        return this.BeginInvoke("ResetListViewFromView", new object[] {
                    _this,
                    view}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndResetListViewFromView(System.IAsyncResult asyncResult) {
        // EndInvoke blocks until the request started by BeginResetListViewFromView finishes, and
        // rethrows any fault or transport error from it. Calling this is the only way the
        // Begin/End style reports a failure.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
        // With the null userState passed here, the Completed event cannot distinguish this call
        // from another ResetListViewFromView call in flight.
        this.ResetListViewFromViewAsync(_this, view, null);
    }
    
    /// <remarks/>
    public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
        // The delegate is created only once per proxy instance, so every ResetListViewFromView
        // async call shares the same completion path.
        if ((this.ResetListViewFromViewOperationCompleted == null)) {
            this.ResetListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewFromViewOperationCompleted);
        }
        // A userState also identifies the pending call to CancelAsync, so callers keep it distinct
        // for calls that overlap. When a call is cancelled that way, the Completed event fires
        // with Cancelled set.
        this.InvokeAsync("ResetListViewFromView", new object[] {
                    _this,
                    view}, this.ResetListViewFromViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs that InvokeAsync built, on the context captured when
    /// the call started.
    /// </summary>
    private void OnResetListViewFromViewOperationCompleted(object arg) {
        if ((this.ResetListViewFromViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation has no return value, so the plain AsyncCompletedEventArgs is raised
            // and invokeArgs.Results is not passed on. Handlers get only Error, Cancelled and
            // UserState, and must check Error themselves.
            this.ResetListViewFromViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DestroyView(ManagedObjectReference _this) {
        // Sends only the target reference as the wrapped request body. The reply carries no value,
        // so the array returned by Invoke is discarded.
        this.Invoke("DestroyView", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDestroyView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // The IAsyncResult returned here belongs to this DestroyView request and is the only valid
        // argument for EndDestroyView.
        return this.BeginInvoke("DestroyView", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDestroyView(System.IAsyncResult asyncResult) {
        // Even with no return value, this must be called so that a fault or transport error
        // becomes visible; EndInvoke rethrows it here.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DestroyViewAsync(ManagedObjectReference _this) {
        // Forwards to the userState overload with null.
        this.DestroyViewAsync(_this, null);
    }
    
    /// <remarks/>
    public void DestroyViewAsync(ManagedObjectReference _this, object userState) {
        // The field is created lazily and reused, so subscribing to DestroyViewCompleted once
        // covers every later DestroyViewAsync call on this proxy.
        if ((this.DestroyViewOperationCompleted == null)) {
            this.DestroyViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyViewOperationCompleted);
        }
        // The single-element array matches DestroyView's one parameter; any parameter added there
        // must be added here in the same position.
        this.InvokeAsync("DestroyView", new object[] {
                    _this}, this.DestroyViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised on the captured context. When nobody listens to DestroyViewCompleted, the result and
    /// any error are simply lost.
    /// </summary>
    private void OnDestroyViewOperationCompleted(object arg) {
        if ((this.DestroyViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // As with the other void operations, only the error, cancel flag and user state reach
            // the handler.
            this.DestroyViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateInventoryView(ManagedObjectReference _this) {
        // Invoke returns the output parts in order. For a wrapped reply with the single element
        // named returnval, declared on the return value above, index 0 holds that element,
        // deserialized as a ManagedObjectReference.
        object[] results = this.Invoke("CreateInventoryView", new object[] {
                    _this});
        // The cast relies on the return attribute having made the deserializer produce a
        // ManagedObjectReference for returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateInventoryView(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Same request as CreateInventoryView. The protocol takes element names and namespaces
        // from that method because of the matching name string.
        return this.BeginInvoke("CreateInventoryView", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateInventoryView(System.IAsyncResult asyncResult) {
        // EndInvoke yields the same output array that Invoke would, so the returned reference is
        // again element 0. Faults are rethrown here rather than from Begin.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreateInventoryViewAsync(ManagedObjectReference _this) {
        // With null userState, handlers must rely on call ordering or other state to match results
        // to calls.
        this.CreateInventoryViewAsync(_this, null);
    }
    
    /// <remarks/>
    public void CreateInventoryViewAsync(ManagedObjectReference _this, object userState) {
        // Created once, then shared by every CreateInventoryViewAsync call on this instance.
        if ((this.CreateInventoryViewOperationCompleted == null)) {
            this.CreateInventoryViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateInventoryViewOperationCompleted);
        }
        // The protocol keeps the request pending until the reply arrives, then posts
        // CreateInventoryViewOperationCompleted with the deserialized results.
        this.InvokeAsync("CreateInventoryView", new object[] {
                    _this}, this.CreateInventoryViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context that was current when CreateInventoryViewAsync was called.
    /// </summary>
    private void OnCreateInventoryViewOperationCompleted(object arg) {
        if ((this.CreateInventoryViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Unlike the void operations, this passes invokeArgs.Results into the typed
            // CreateInventoryViewCompletedEventArgs so the handler can reach the returned
            // reference.
            this.CreateInventoryViewCompleted(this, new CreateInventoryViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, [System.Xml.Serialization.XmlElementAttribute("type")] string[] type, bool recursive) {
        // Because the parameter carries XmlElementAttribute, the type array is sent as repeated
        // type elements directly inside the request rather than inside a wrapper. For example,
        // type = {"a","b"} yields two sibling type elements, and a null or empty array yields
        // none. recursive is a plain bool, so it is always sent, as either true or false.
        object[] results = this.Invoke("CreateContainerView", new object[] {
                    _this,
                    container,
                    type,
                    recursive});
        // Element 0 of the output array is the returnval element, deserialized as a
        // ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateContainerView(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, System.AsyncCallback callback, object asyncState) {
        // This parameter has no XmlElement attribute, but the request still gets the same repeated
        // type elements, because the protocol serializes using CreateContainerView's metadata
        // found by name.
        return this.BeginInvoke("CreateContainerView", new object[] {
                    _this,
                    container,
                    type,
                    recursive}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateContainerView(System.IAsyncResult asyncResult) {
        // EndInvoke must receive the IAsyncResult from BeginCreateContainerView. The result is
        // read from element 0 as in the blocking version.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive) {
        // Forwards with a null userState, so overlapping calls cannot be told apart in the
        // Completed event.
        this.CreateContainerViewAsync(_this, container, type, recursive, null);
    }
    
    /// <remarks/>
    public void CreateContainerViewAsync(ManagedObjectReference _this, ManagedObjectReference container, string[] type, bool recursive, object userState) {
        // The lazily created delegate is cached in the field and reused for every
        // CreateContainerViewAsync call.
        if ((this.CreateContainerViewOperationCompleted == null)) {
            this.CreateContainerViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateContainerViewOperationCompleted);
        }
        // The order _this, container, type, recursive must stay aligned with CreateContainerView's
        // parameters, because the protocol matches the array to them by position. Swapping
        // container and type would send the wrong values under each element name.
        this.InvokeAsync("CreateContainerView", new object[] {
                    _this,
                    container,
                    type,
                    recursive}, this.CreateContainerViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Called by the protocol with the InvokeCompletedEventArgs for a finished CreateContainerView
    /// request.
    /// </summary>
    private void OnCreateContainerViewOperationCompleted(object arg) {
        if ((this.CreateContainerViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The raw Results array is handed to CreateContainerViewCompletedEventArgs, which owns
            // how the returned reference is read from it.
            this.CreateContainerViewCompleted(this, new CreateContainerViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj) {
        // Each entry of obj becomes its own obj element next to _this, following the
        // XmlElementAttribute on the parameter. An array of three references sends three obj
        // elements in array order.
        object[] results = this.Invoke("CreateListView", new object[] {
                    _this,
                    obj});
        // The returned reference is element 0 of the output parts.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState) {
        // The metadata comes from CreateListView by name, so obj is serialized as repeated obj
        // elements here too.
        return this.BeginInvoke("CreateListView", new object[] {
                    _this,
                    obj}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateListView(System.IAsyncResult asyncResult) {
        // Faults from the request surface here, not in BeginCreateListView.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
        // Uses null as userState.
        this.CreateListViewAsync(_this, obj, null);
    }
    
    /// <remarks/>
    public void CreateListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
        // The completion delegate is built only when the field is still null, so it is allocated
        // once per proxy.
        if ((this.CreateListViewOperationCompleted == null)) {
            this.CreateListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewOperationCompleted);
        }
        // The obj array object is placed in the argument array as is, and it is serialized when
        // the protocol writes the request.
        this.InvokeAsync("CreateListView", new object[] {
                    _this,
                    obj}, this.CreateListViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised on the synchronization context captured at InvokeAsync time.
    /// </summary>
    private void OnCreateListViewOperationCompleted(object arg) {
        if ((this.CreateListViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes to CreateListViewCompletedEventArgs together with the error and
            // cancellation state, so a handler checks Error before reading the result.
            this.CreateListViewCompleted(this, new CreateListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
        // Sends _this and the view reference as wrapped child elements. Element 0 of the reply is
        // returnval.
        object[] results = this.Invoke("CreateListViewFromView", new object[] {
                    _this,
                    view});
        // The cast expects the returnval element to deserialize as a ManagedObjectReference, as
        // the return attribute declares.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
        // The IAsyncResult returned here must be passed back to EndCreateListViewFromView.
        return this.BeginInvoke("CreateListViewFromView", new object[] {
                    _this,
                    view}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateListViewFromView(System.IAsyncResult asyncResult) {
        // EndInvoke waits for the request if it has not finished yet, and then returns the output
        // array whose element 0 is the result.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
        // This overload passes null as userState.
        this.CreateListViewFromViewAsync(_this, view, null);
    }
    
    /// <remarks/>
    public void CreateListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
        // Lazy creation means the first async call on this instance pays for building the
        // delegate, and later calls reuse it.
        if ((this.CreateListViewFromViewOperationCompleted == null)) {
            this.CreateListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateListViewFromViewOperationCompleted);
        }
        // The name string must match CreateListViewFromView exactly, or the protocol cannot find
        // the method's SOAP metadata.
        this.InvokeAsync("CreateListViewFromView", new object[] {
                    _this,
                    view}, this.CreateListViewFromViewOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards a finished CreateListViewFromView request to its Completed event.
    /// </summary>
    private void OnCreateListViewFromViewOperationCompleted(object arg) {
        if ((this.CreateListViewFromViewCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // With no subscriber, this step is skipped and the returned reference is discarded.
            this.CreateListViewFromViewCompleted(this, new CreateListViewFromViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CustomizeGuest_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, [System.Xml.Serialization.XmlElementAttribute("configParams")] OptionValue[] configParams) {
        // Five arguments make up the wrapped request. vm, auth and spec are written as child
        // elements by XmlSerializer, and configParams becomes repeated configParams elements
        // because of its XmlElementAttribute. A null reference argument leaves its element out
        // instead of sending an empty one.
        object[] results = this.Invoke("CustomizeGuest_Task", new object[] {
                    _this,
                    vm,
                    auth,
                    spec,
                    configParams});
        // The only output is the returnval reference at index 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCustomizeGuest_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams, System.AsyncCallback callback, object asyncState) {
        // The same five arguments in the same order as CustomizeGuest_Task. The serialization
        // shape follows that method's attributes.
        return this.BeginInvoke("CustomizeGuest_Task", new object[] {
                    _this,
                    vm,
                    auth,
                    spec,
                    configParams}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCustomizeGuest_Task(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the request and otherwise returns the reference in element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CustomizeGuest_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams) {
        // Forwards with a null userState.
        this.CustomizeGuest_TaskAsync(_this, vm, auth, spec, configParams, null);
    }
    
    /// <remarks/>
    public void CustomizeGuest_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, CustomizationSpec spec, OptionValue[] configParams, object userState) {
        // The delegate is cached so that every CustomizeGuest_TaskAsync call shares one completion
        // path.
        if ((this.CustomizeGuest_TaskOperationCompleted == null)) {
            this.CustomizeGuest_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizeGuest_TaskOperationCompleted);
        }
        // If the argument order here drifts from CustomizeGuest_Task's parameter list, values are
        // sent under the wrong element names without any error from the proxy.
        this.InvokeAsync("CustomizeGuest_Task", new object[] {
                    _this,
                    vm,
                    auth,
                    spec,
                    configParams}, this.CustomizeGuest_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the completion that InvokeAsync posted for this operation.
    /// </summary>
    private void OnCustomizeGuest_TaskOperationCompleted(object arg) {
        if ((this.CustomizeGuest_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The raw Results array goes into CustomizeGuest_TaskCompletedEventArgs, alongside the
            // error, cancel flag and user state.
            this.CustomizeGuest_TaskCompleted(this, new CustomizeGuest_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference StartGuestNetwork_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
        // Sends _this, vm and auth as wrapped elements. The reply's returnval element becomes the
        // returned reference.
        object[] results = this.Invoke("StartGuestNetwork_Task", new object[] {
                    _this,
                    vm,
                    auth});
        // Index 0 is the single output part.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginStartGuestNetwork_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
        // Matched by name to StartGuestNetwork_Task, so the request has the same elements as the
        // blocking call.
        return this.BeginInvoke("StartGuestNetwork_Task", new object[] {
                    _this,
                    vm,
                    auth}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndStartGuestNetwork_Task(System.IAsyncResult asyncResult) {
        // Must be called with the IAsyncResult from BeginStartGuestNetwork_Task. Errors from the
        // call are thrown here.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void StartGuestNetwork_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
        // Uses null as userState.
        this.StartGuestNetwork_TaskAsync(_this, vm, auth, null);
    }
    
    /// <remarks/>
    public void StartGuestNetwork_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
        // The field is filled on first use and reused afterwards.
        if ((this.StartGuestNetwork_TaskOperationCompleted == null)) {
            this.StartGuestNetwork_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartGuestNetwork_TaskOperationCompleted);
        }
        // The arguments must stay in the order vm, auth after _this, matching the attributed
        // method.
        this.InvokeAsync("StartGuestNetwork_Task", new object[] {
                    _this,
                    vm,
                    auth}, this.StartGuestNetwork_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured at the start of the call.
    /// </summary>
    private void OnStartGuestNetwork_TaskOperationCompleted(object arg) {
        if ((this.StartGuestNetwork_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed through for StartGuestNetwork_TaskCompletedEventArgs to expose.
            this.StartGuestNetwork_TaskCompleted(this, new StartGuestNetwork_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference AbortCustomization_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
        // Same argument shape as StartGuestNetwork_Task: _this, vm and auth as wrapped elements,
        // with the returnval reference at index 0 of the reply.
        object[] results = this.Invoke("AbortCustomization_Task", new object[] {
                    _this,
                    vm,
                    auth});
        // The cast relies on returnval deserializing as a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAbortCustomization_Task(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, System.AsyncCallback callback, object asyncState) {
        // Begins the request without blocking. The returned IAsyncResult pairs with
        // EndAbortCustomization_Task.
        return this.BeginInvoke("AbortCustomization_Task", new object[] {
                    _this,
                    vm,
                    auth}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndAbortCustomization_Task(System.IAsyncResult asyncResult) {
        // Blocks if the request is still running, then returns element 0 or rethrows the failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void AbortCustomization_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth) {
        // Forwards with a null userState.
        this.AbortCustomization_TaskAsync(_this, vm, auth, null);
    }
    
    /// <remarks/>
    public void AbortCustomization_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, GuestAuthentication auth, object userState) {
        // Built once and reused for every AbortCustomization_TaskAsync call.
        if ((this.AbortCustomization_TaskOperationCompleted == null)) {
            this.AbortCustomization_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbortCustomization_TaskOperationCompleted);
        }
        // The name string selects AbortCustomization_Task's SOAP metadata.
        this.InvokeAsync("AbortCustomization_Task", new object[] {
                    _this,
                    vm,
                    auth}, this.AbortCustomization_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Invoked by the protocol after the request completes, faults, or is cancelled.
    /// </summary>
    private void OnAbortCustomization_TaskOperationCompleted(object arg) {
        if ((this.AbortCustomization_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The handler receives Results through AbortCustomization_TaskCompletedEventArgs, plus
            // the error and cancel state.
            this.AbortCustomization_TaskCompleted(this, new AbortCustomization_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressPowerOnSpecified) {
        // Under XmlSerializer's Specified convention, suppressPowerOnSpecified is not sent itself
        // but decides whether suppressPowerOn is sent. For example, (suppressPowerOn = true,
        // suppressPowerOnSpecified = false) leaves the suppressPowerOn element out, while (false,
        // true) sends it as false. host is left out when null.
        object[] results = this.Invoke("RevertToSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified});
        // Element 0 is the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRevertToSnapshot_Task(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, System.AsyncCallback callback, object asyncState) {
        // suppressPowerOnSpecified keeps its position and its effect here, because the request is
        // shaped by RevertToSnapshot_Task's metadata, where the flag carries XmlIgnore.
        return this.BeginInvoke("RevertToSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndRevertToSnapshot_Task(System.IAsyncResult asyncResult) {
        // Faults are rethrown here. Otherwise element 0 of the output array is returned.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified) {
        // Forwards with a null userState.
        this.RevertToSnapshot_TaskAsync(_this, host, suppressPowerOn, suppressPowerOnSpecified, null);
    }
    
    /// <remarks/>
    public void RevertToSnapshot_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, bool suppressPowerOn, bool suppressPowerOnSpecified, object userState) {
        // The delegate is created lazily and then shared by all RevertToSnapshot_TaskAsync calls.
        if ((this.RevertToSnapshot_TaskOperationCompleted == null)) {
            this.RevertToSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRevertToSnapshot_TaskOperationCompleted);
        }
        // The flag must directly follow suppressPowerOn in the array, so that it lines up with the
        // parameter that controls whether suppressPowerOn is sent.
        this.InvokeAsync("RevertToSnapshot_Task", new object[] {
                    _this,
                    host,
                    suppressPowerOn,
                    suppressPowerOnSpecified}, this.RevertToSnapshot_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the completion posted for this operation on the captured context.
    /// </summary>
    private void OnRevertToSnapshot_TaskOperationCompleted(object arg) {
        if ((this.RevertToSnapshot_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed into RevertToSnapshot_TaskCompletedEventArgs, where the handler
            // reads the returned reference.
            this.RevertToSnapshot_TaskCompleted(this, new RevertToSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, bool consolidate, [System.Xml.Serialization.XmlIgnoreAttribute()] bool consolidateSpecified) {
        // removeChildren is always sent. consolidate is sent only when consolidateSpecified is
        // true, because that flag is ignored by the serializer and acts as its Specified switch.
        // For example, (true, true, false) sends removeChildren=true and no consolidate element.
        object[] results = this.Invoke("RemoveSnapshot_Task", new object[] {
                    _this,
                    removeChildren,
                    consolidate,
                    consolidateSpecified});
        // The single output part, returnval, is at index 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveSnapshot_Task(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified, System.AsyncCallback callback, object asyncState) {
        // The same four values in the same order. The Specified rule still applies, since the
        // metadata comes from RemoveSnapshot_Task.
        return this.BeginInvoke("RemoveSnapshot_Task", new object[] {
                    _this,
                    removeChildren,
                    consolidate,
                    consolidateSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndRemoveSnapshot_Task(System.IAsyncResult asyncResult) {
        // EndInvoke must get the IAsyncResult from BeginRemoveSnapshot_Task, and it throws any
        // fault from that request.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified) {
        // Uses null as userState.
        this.RemoveSnapshot_TaskAsync(_this, removeChildren, consolidate, consolidateSpecified, null);
    }
    
    /// <remarks/>
    public void RemoveSnapshot_TaskAsync(ManagedObjectReference _this, bool removeChildren, bool consolidate, bool consolidateSpecified, object userState) {
        // Cached after the first call, so subscribing to RemoveSnapshot_TaskCompleted once covers
        // later calls.
        if ((this.RemoveSnapshot_TaskOperationCompleted == null)) {
            this.RemoveSnapshot_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSnapshot_TaskOperationCompleted);
        }
        // consolidateSpecified must stay right after consolidate to keep its meaning.
        this.InvokeAsync("RemoveSnapshot_Task", new object[] {
                    _this,
                    removeChildren,
                    consolidate,
                    consolidateSpecified}, this.RemoveSnapshot_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raised after the protocol finishes the request.
    /// </summary>
    private void OnRemoveSnapshot_TaskOperationCompleted(object arg) {
        if ((this.RemoveSnapshot_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results to RemoveSnapshot_TaskCompletedEventArgs together with the error
            // and cancel flag.
            this.RemoveSnapshot_TaskCompleted(this, new RemoveSnapshot_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RenameSnapshot(ManagedObjectReference _this, string name, string description) {
        // name and description are sent as string elements, and a null string leaves its element
        // out of the request. The operation has no return value, so Invoke's output array is
        // ignored.
        this.Invoke("RenameSnapshot", new object[] {
                    _this,
                    name,
                    description});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRenameSnapshot(ManagedObjectReference _this, string name, string description, System.AsyncCallback callback, object asyncState) {
        // The returned IAsyncResult must be handed to EndRenameSnapshot.
        return this.BeginInvoke("RenameSnapshot", new object[] {
                    _this,
                    name,
                    description}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRenameSnapshot(System.IAsyncResult asyncResult) {
        // Nothing is returned, but this call is where a failed rename is rethrown.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description) {
        // Forwards with a null userState.
        this.RenameSnapshotAsync(_this, name, description, null);
    }
    
    /// <remarks/>
    public void RenameSnapshotAsync(ManagedObjectReference _this, string name, string description, object userState) {
        // Lazily created and then reused for every RenameSnapshotAsync call.
        if ((this.RenameSnapshotOperationCompleted == null)) {
            this.RenameSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameSnapshotOperationCompleted);
        }
        // The order name then description must match RenameSnapshot's parameters, or the two
        // strings are sent under each other's element names.
        this.InvokeAsync("RenameSnapshot", new object[] {
                    _this,
                    name,
                    description}, this.RenameSnapshotOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the RenameSnapshot async request ends, on the context captured at its start.
    /// </summary>
    private void OnRenameSnapshotOperationCompleted(object arg) {
        if ((this.RenameSnapshotCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result exists, so only Error, Cancelled and UserState reach handlers through the
            // plain AsyncCompletedEventArgs.
            this.RenameSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExportSnapshot(ManagedObjectReference _this) {
        // Sends just the target reference. The reply's returnval element is the returned
        // reference.
        object[] results = this.Invoke("ExportSnapshot", new object[] {
                    _this});
        // The cast relies on the return attribute declaring returnval as a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExportSnapshot(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Matched by name to ExportSnapshot for its SOAP metadata.
        return this.BeginInvoke("ExportSnapshot", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndExportSnapshot(System.IAsyncResult asyncResult) {
        // Waits for the request if needed, then returns element 0 or rethrows the failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ExportSnapshotAsync(ManagedObjectReference _this) {
        // Uses null as userState.
        this.ExportSnapshotAsync(_this, null);
    }
    
    /// <remarks/>
    public void ExportSnapshotAsync(ManagedObjectReference _this, object userState) {
        // Created on the first ExportSnapshotAsync call and kept for later ones.
        if ((this.ExportSnapshotOperationCompleted == null)) {
            this.ExportSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportSnapshotOperationCompleted);
        }
        // A single argument, in the same position as ExportSnapshot's only parameter.
        this.InvokeAsync("ExportSnapshot", new object[] {
                    _this}, this.ExportSnapshotOperationCompleted, userState);
    }
    
    /// <summary>
    /// Invoked by the protocol with the InvokeCompletedEventArgs of the finished request.
    /// </summary>
    private void OnExportSnapshotOperationCompleted(object arg) {
        if ((this.ExportSnapshotCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed to ExportSnapshotCompletedEventArgs, so handlers can reach the
            // returned reference after checking Error.
            this.ExportSnapshotCompleted(this, new ExportSnapshotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType) {
        // vm, host and pool are written as reference elements, and any that is null is left out.
        // testType becomes repeated testType elements; for example, two strings give two testType
        // elements and an empty array gives none.
        object[] results = this.Invoke("CheckCompatibility_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType});
        // Element 0 of the output parts holds the returnval reference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckCompatibility_Task(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference host, ManagedObjectReference pool, string[] testType, System.AsyncCallback callback, object asyncState) {
        // Starts the request without blocking. The returned IAsyncResult is what EndInvoke needs
        // to produce the output array, whose element 0 is the returned reference, and to rethrow
        // any fault.
        return this.BeginInvoke("CheckCompatibility_Task", new object[] {
                    _this,
                    vm,
                    host,
                    pool,
                    testType}, callback, asyncState);
    }
}
