/*
 * Sends named SOAP operations in the urn:vim25 namespace to a server, each aimed at the
 * ManagedObjectReference passed as _this, and hands back any returned value. Most operations come
 * in four shapes: a blocking call through Invoke, a Begin/End pair for the IAsyncResult pattern,
 * and two InvokeAsync overloads that report through a Completed event. Every shape of an operation
 * passes the same operation name string, so the SOAP and XML attributes on the blocking method
 * also decide how the other shapes serialize their arguments. The event shape keeps one lazily
 * built SendOrPostCallback per operation in a field, and a private handler turns the base class's
 * InvokeCompletedEventArgs into that operation's event arguments. Operations with a return value
 * read it from element zero of the results array.
 */
using System.Xml.Serialization;

/// <remarks/>
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    public void MarkAsNonLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
        // The completion delegate is built on the first event-style call and then kept in the
        // field, so later calls reuse one delegate instead of allocating a new one each time.
        if ((this.MarkAsNonLocal_TaskOperationCompleted == null)) {
            this.MarkAsNonLocal_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsNonLocal_TaskOperationCompleted);
        }
        // The name string must match the method that carries the SOAP attributes, because the base
        // class looks up the serialization details by that name. The array order must follow that
        // method's parameter order.
        this.InvokeAsync("MarkAsNonLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid}, this.MarkAsNonLocal_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the request started by InvokeAsync finishes, reached through the
    /// SendOrPostCallback stored above. The arg it receives is the base class's
    /// InvokeCompletedEventArgs.
    /// </summary>
    private void OnMarkAsNonLocal_TaskOperationCompleted(object arg) {
        if ((this.MarkAsNonLocal_TaskCompleted != null)) {
            // The cast holds because InvokeAsync hands this callback an InvokeCompletedEventArgs.
            // When nobody subscribes, the check above drops the outcome, including any error.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the typed event arguments can expose the returned value
            // alongside Error, Cancelled and the caller's userState.
            this.MarkAsNonLocal_TaskCompleted(this, new MarkAsNonLocal_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateVmfsUnmapPriority(ManagedObjectReference _this, string vmfsUuid, string unmapPriority) {
        // Blocks until the response arrives, and a SOAP fault surfaces as an exception from
        // Invoke. The results array is discarded because the operation declares no return value.
        this.Invoke("UpdateVmfsUnmapPriority", new object[] {
                    _this,
                    vmfsUuid,
                    unmapPriority});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateVmfsUnmapPriority(ManagedObjectReference _this, string vmfsUuid, string unmapPriority, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking. The callback fires on completion, and
        // asyncState comes back through the IAsyncResult, which the caller must later pass to
        // EndUpdateVmfsUnmapPriority.
        return this.BeginInvoke("UpdateVmfsUnmapPriority", new object[] {
                    _this,
                    vmfsUuid,
                    unmapPriority}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateVmfsUnmapPriority(System.IAsyncResult asyncResult) {
        // Waits if the request is still running and rethrows any failure it hit. Nothing is
        // returned, since the operation is void.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateVmfsUnmapPriorityAsync(ManagedObjectReference _this, string vmfsUuid, string unmapPriority) {
        // Forwards a null userState, which the completed event then reports back as its UserState.
        this.UpdateVmfsUnmapPriorityAsync(_this, vmfsUuid, unmapPriority, null);
    }
    
    /// <remarks/>
    public void UpdateVmfsUnmapPriorityAsync(ManagedObjectReference _this, string vmfsUuid, string unmapPriority, object userState) {
        // Same lazy setup as the other event-style calls. Only the first call creates the callback
        // that routes completion to OnUpdateVmfsUnmapPriorityOperationCompleted.
        if ((this.UpdateVmfsUnmapPriorityOperationCompleted == null)) {
            this.UpdateVmfsUnmapPriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVmfsUnmapPriorityOperationCompleted);
        }
        // Returns at once. The outcome arrives later through UpdateVmfsUnmapPriorityCompleted,
        // posted via the synchronization context captured when the call started.
        this.InvokeAsync("UpdateVmfsUnmapPriority", new object[] {
                    _this,
                    vmfsUuid,
                    unmapPriority}, this.UpdateVmfsUnmapPriorityOperationCompleted, userState);
    }
    
    /// <summary>
    /// Void operations get plain AsyncCompletedEventArgs, so subscribers learn only about Error,
    /// Cancelled and UserState.
    /// </summary>
    private void OnUpdateVmfsUnmapPriorityOperationCompleted(object arg) {
        if ((this.UpdateVmfsUnmapPriorityCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateVmfsUnmapPriorityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateVmfsUnmapBandwidth(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec) {
        // The wrapped parameter style puts each argument as a child element of one request element
        // named after the operation. Here vmfsUuid is followed by unmapBandwidthSpec, in array
        // order.
        this.Invoke("UpdateVmfsUnmapBandwidth", new object[] {
                    _this,
                    vmfsUuid,
                    unmapBandwidthSpec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateVmfsUnmapBandwidth(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec, System.AsyncCallback callback, object asyncState) {
        // Both the Begin and End calls rely on the attribute metadata of UpdateVmfsUnmapBandwidth,
        // which they reach through the shared operation name.
        return this.BeginInvoke("UpdateVmfsUnmapBandwidth", new object[] {
                    _this,
                    vmfsUuid,
                    unmapBandwidthSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateVmfsUnmapBandwidth(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult returned by BeginUpdateVmfsUnmapBandwidth. A failed
        // request throws here rather than in the Begin call.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateVmfsUnmapBandwidthAsync(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec) {
        // A convenience overload that forwards a null userState to the full overload below.
        this.UpdateVmfsUnmapBandwidthAsync(_this, vmfsUuid, unmapBandwidthSpec, null);
    }
    
    /// <remarks/>
    public void UpdateVmfsUnmapBandwidthAsync(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec, object userState) {
        // The field stays null until the first event-style call of this operation, and from then
        // on it holds the callback to OnUpdateVmfsUnmapBandwidthOperationCompleted.
        if ((this.UpdateVmfsUnmapBandwidthOperationCompleted == null)) {
            this.UpdateVmfsUnmapBandwidthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVmfsUnmapBandwidthOperationCompleted);
        }
        // The request proceeds in the background, and its end is reported only through
        // UpdateVmfsUnmapBandwidthCompleted.
        this.InvokeAsync("UpdateVmfsUnmapBandwidth", new object[] {
                    _this,
                    vmfsUuid,
                    unmapBandwidthSpec}, this.UpdateVmfsUnmapBandwidthOperationCompleted, userState);
    }
    
    /// <summary>
    /// Without a subscriber to UpdateVmfsUnmapBandwidthCompleted, the outcome of the request is
    /// silently dropped.
    /// </summary>
    private void OnUpdateVmfsUnmapBandwidthOperationCompleted(object arg) {
        if ((this.UpdateVmfsUnmapBandwidthCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateVmfsUnmapBandwidthCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VmfsConfigOption[] QueryVmfsConfigOption(ManagedObjectReference _this) {
        // Only _this is sent. The response's returnval content, named by the XmlElementAttribute
        // on the return value, is deserialized into results[0].
        object[] results = this.Invoke("QueryVmfsConfigOption", new object[] {
                    _this});
        // A direct cast, so a null results[0] yields a null array rather than an exception.
        return ((VmfsConfigOption[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryVmfsConfigOption(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Takes no argument besides _this, so the request element carries just that reference.
        return this.BeginInvoke("QueryVmfsConfigOption", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public VmfsConfigOption[] EndQueryVmfsConfigOption(System.IAsyncResult asyncResult) {
        // EndInvoke returns the same results layout as Invoke, so index 0 again holds the
        // returnval content.
        object[] results = this.EndInvoke(asyncResult);
        return ((VmfsConfigOption[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryVmfsConfigOptionAsync(ManagedObjectReference _this) {
        // A null userState is passed on to the full overload.
        this.QueryVmfsConfigOptionAsync(_this, null);
    }
    
    /// <remarks/>
    public void QueryVmfsConfigOptionAsync(ManagedObjectReference _this, object userState) {
        // The callback is created once and kept for all later QueryVmfsConfigOptionAsync calls.
        if ((this.QueryVmfsConfigOptionOperationCompleted == null)) {
            this.QueryVmfsConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsConfigOptionOperationCompleted);
        }
        // The returned array is not given back here. It reaches the caller through
        // QueryVmfsConfigOptionCompleted.
        this.InvokeAsync("QueryVmfsConfigOption", new object[] {
                    _this}, this.QueryVmfsConfigOptionOperationCompleted, userState);
    }
    
    private void OnQueryVmfsConfigOptionOperationCompleted(object arg) {
        // The handler only runs its body when an event handler is attached, so an unobserved query
        // result is simply lost.
        if ((this.QueryVmfsConfigOptionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // QueryVmfsConfigOptionCompletedEventArgs receives the raw Results array, from which
            // the returned VmfsConfigOption array can be read.
            this.QueryVmfsConfigOptionCompleted(this, new QueryVmfsConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MarkPerenniallyReserved(ManagedObjectReference _this, string lunUuid, bool state) {
        // The bool state is written as its own element after lunUuid, following the order of this
        // array.
        this.Invoke("MarkPerenniallyReserved", new object[] {
                    _this,
                    lunUuid,
                    state});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMarkPerenniallyReserved(ManagedObjectReference _this, string lunUuid, bool state, System.AsyncCallback callback, object asyncState) {
        // The parameters are identical to MarkPerenniallyReserved, so the same wire layout is
        // produced without blocking the caller.
        return this.BeginInvoke("MarkPerenniallyReserved", new object[] {
                    _this,
                    lunUuid,
                    state}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMarkPerenniallyReserved(System.IAsyncResult asyncResult) {
        // Rethrows any failure from the request started by BeginMarkPerenniallyReserved. There is
        // no return value to read.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MarkPerenniallyReservedAsync(ManagedObjectReference _this, string lunUuid, bool state) {
        // Forwards a null userState to the full overload.
        this.MarkPerenniallyReservedAsync(_this, lunUuid, state, null);
    }
    
    /// <remarks/>
    public void MarkPerenniallyReservedAsync(ManagedObjectReference _this, string lunUuid, bool state, object userState) {
        // The callback is created lazily for the first asynchronous call and then reused.
        if ((this.MarkPerenniallyReservedOperationCompleted == null)) {
            this.MarkPerenniallyReservedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkPerenniallyReservedOperationCompleted);
        }
        // The three arguments keep the order _this, lunUuid, state, which matches the blocking
        // method's signature used for serialization.
        this.InvokeAsync("MarkPerenniallyReserved", new object[] {
                    _this,
                    lunUuid,
                    state}, this.MarkPerenniallyReservedOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises MarkPerenniallyReservedCompleted only when it has subscribers, and carries no result
    /// value.
    /// </summary>
    private void OnMarkPerenniallyReservedOperationCompleted(object arg) {
        if ((this.MarkPerenniallyReservedCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkPerenniallyReservedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MarkPerenniallyReservedEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid, bool state) {
        // Because lunUuid carries an XmlElementAttribute, each array item is written as its own
        // lunUuid element with no wrapping element. For example, a two-item array sends two
        // sibling lunUuid elements, followed by state.
        object[] results = this.Invoke("MarkPerenniallyReservedEx_Task", new object[] {
                    _this,
                    lunUuid,
                    state});
        // Unlike MarkPerenniallyReserved, this returns a ManagedObjectReference taken from
        // results[0]. What that reference designates is set by the server's reply.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMarkPerenniallyReservedEx_Task(ManagedObjectReference _this, string[] lunUuid, bool state, System.AsyncCallback callback, object asyncState) {
        // The array parameter here has no XmlElementAttribute, yet it serializes like the blocking
        // method's, because the metadata is looked up by the shared operation name.
        return this.BeginInvoke("MarkPerenniallyReservedEx_Task", new object[] {
                    _this,
                    lunUuid,
                    state}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndMarkPerenniallyReservedEx_Task(System.IAsyncResult asyncResult) {
        // The results come from the finished request tied to asyncResult, and any failure is
        // thrown here.
        object[] results = this.EndInvoke(asyncResult);
        // As in the blocking form, index 0 holds the returned reference, and a null value casts to
        // null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void MarkPerenniallyReservedEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, bool state) {
        // A null userState is handed on to the full overload.
        this.MarkPerenniallyReservedEx_TaskAsync(_this, lunUuid, state, null);
    }
    
    /// <remarks/>
    public void MarkPerenniallyReservedEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, bool state, object userState) {
        // The callback is built once and afterwards reused for every call of this operation.
        if ((this.MarkPerenniallyReservedEx_TaskOperationCompleted == null)) {
            this.MarkPerenniallyReservedEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkPerenniallyReservedEx_TaskOperationCompleted);
        }
        // The returned reference is delivered later through
        // MarkPerenniallyReservedEx_TaskCompleted, not by this method.
        this.InvokeAsync("MarkPerenniallyReservedEx_Task", new object[] {
                    _this,
                    lunUuid,
                    state}, this.MarkPerenniallyReservedEx_TaskOperationCompleted, userState);
    }
    
    private void OnMarkPerenniallyReservedEx_TaskOperationCompleted(object arg) {
        if ((this.MarkPerenniallyReservedEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed event arguments receive Results so subscribers can read the returned
            // ManagedObjectReference.
            this.MarkPerenniallyReservedEx_TaskCompleted(this, new MarkPerenniallyReservedEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateNvmeOverRdmaAdapter(ManagedObjectReference _this, string rdmaDeviceName) {
        // Sends rdmaDeviceName as the only argument besides _this. Nothing is returned, and
        // failures surface as exceptions.
        this.Invoke("CreateNvmeOverRdmaAdapter", new object[] {
                    _this,
                    rdmaDeviceName});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateNvmeOverRdmaAdapter(ManagedObjectReference _this, string rdmaDeviceName, System.AsyncCallback callback, object asyncState) {
        // Shares the CreateNvmeOverRdmaAdapter metadata through the operation name, so the request
        // is the same as the blocking call's.
        return this.BeginInvoke("CreateNvmeOverRdmaAdapter", new object[] {
                    _this,
                    rdmaDeviceName}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCreateNvmeOverRdmaAdapter(System.IAsyncResult asyncResult) {
        // Completes the call begun by BeginCreateNvmeOverRdmaAdapter, rethrowing any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CreateNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string rdmaDeviceName) {
        // A convenience overload with a null userState.
        this.CreateNvmeOverRdmaAdapterAsync(_this, rdmaDeviceName, null);
    }
    
    /// <remarks/>
    public void CreateNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string rdmaDeviceName, object userState) {
        // The delegate is created lazily on first use and kept in the field for later calls.
        if ((this.CreateNvmeOverRdmaAdapterOperationCompleted == null)) {
            this.CreateNvmeOverRdmaAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvmeOverRdmaAdapterOperationCompleted);
        }
        // Completion is reported through CreateNvmeOverRdmaAdapterCompleted on the context
        // captured at this call.
        this.InvokeAsync("CreateNvmeOverRdmaAdapter", new object[] {
                    _this,
                    rdmaDeviceName}, this.CreateNvmeOverRdmaAdapterOperationCompleted, userState);
    }
    
    /// <summary>
    /// No result is forwarded, because the operation is void.
    /// </summary>
    private void OnCreateNvmeOverRdmaAdapterOperationCompleted(object arg) {
        if ((this.CreateNvmeOverRdmaAdapterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateNvmeOverRdmaAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveNvmeOverRdmaAdapter(ManagedObjectReference _this, string hbaDeviceName) {
        // hbaDeviceName is the only argument besides _this, and both are written in that order
        // inside the wrapped request element.
        this.Invoke("RemoveNvmeOverRdmaAdapter", new object[] {
                    _this,
                    hbaDeviceName});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveNvmeOverRdmaAdapter(ManagedObjectReference _this, string hbaDeviceName, System.AsyncCallback callback, object asyncState) {
        // The caller must keep the returned IAsyncResult to pass to EndRemoveNvmeOverRdmaAdapter.
        return this.BeginInvoke("RemoveNvmeOverRdmaAdapter", new object[] {
                    _this,
                    hbaDeviceName}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveNvmeOverRdmaAdapter(System.IAsyncResult asyncResult) {
        // Any SOAP fault from the request is thrown from this call.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string hbaDeviceName) {
        // A convenience overload that passes a null userState.
        this.RemoveNvmeOverRdmaAdapterAsync(_this, hbaDeviceName, null);
    }
    
    /// <remarks/>
    public void RemoveNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string hbaDeviceName, object userState) {
        // One callback per operation, created the first time this method runs.
        if ((this.RemoveNvmeOverRdmaAdapterOperationCompleted == null)) {
            this.RemoveNvmeOverRdmaAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveNvmeOverRdmaAdapterOperationCompleted);
        }
        // Returns before the server replies. RemoveNvmeOverRdmaAdapterCompleted reports the
        // outcome.
        this.InvokeAsync("RemoveNvmeOverRdmaAdapter", new object[] {
                    _this,
                    hbaDeviceName}, this.RemoveNvmeOverRdmaAdapterOperationCompleted, userState);
    }
    
    /// <summary>
    /// Errors are delivered in the event's Error property rather than thrown, and are lost when no
    /// handler is attached.
    /// </summary>
    private void OnRemoveNvmeOverRdmaAdapterOperationCompleted(object arg) {
        if ((this.RemoveNvmeOverRdmaAdapterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveNvmeOverRdmaAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateSoftwareAdapter(ManagedObjectReference _this, HostHbaCreateSpec spec) {
        // spec is a HostHbaCreateSpec object, serialized as one child element of the request.
        this.Invoke("CreateSoftwareAdapter", new object[] {
                    _this,
                    spec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateSoftwareAdapter(ManagedObjectReference _this, HostHbaCreateSpec spec, System.AsyncCallback callback, object asyncState) {
        // The request matches the blocking CreateSoftwareAdapter call because both use the same
        // name string.
        return this.BeginInvoke("CreateSoftwareAdapter", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCreateSoftwareAdapter(System.IAsyncResult asyncResult) {
        // Finishes the asynchronous call and rethrows any failure. There is no result.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CreateSoftwareAdapterAsync(ManagedObjectReference _this, HostHbaCreateSpec spec) {
        // A convenience overload with a null userState.
        this.CreateSoftwareAdapterAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void CreateSoftwareAdapterAsync(ManagedObjectReference _this, HostHbaCreateSpec spec, object userState) {
        // The completion callback field is filled only on the first call and reused afterwards.
        if ((this.CreateSoftwareAdapterOperationCompleted == null)) {
            this.CreateSoftwareAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSoftwareAdapterOperationCompleted);
        }
        // The outcome comes back through CreateSoftwareAdapterCompleted.
        this.InvokeAsync("CreateSoftwareAdapter", new object[] {
                    _this,
                    spec}, this.CreateSoftwareAdapterOperationCompleted, userState);
    }
    
    /// <summary>
    /// Reports only Error, Cancelled and UserState, since no value is returned.
    /// </summary>
    private void OnCreateSoftwareAdapterOperationCompleted(object arg) {
        if ((this.CreateSoftwareAdapterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateSoftwareAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveSoftwareAdapter(ManagedObjectReference _this, string hbaDeviceName) {
        // Takes the same argument shape as RemoveNvmeOverRdmaAdapter but calls a different
        // operation, selected solely by the name string.
        this.Invoke("RemoveSoftwareAdapter", new object[] {
                    _this,
                    hbaDeviceName});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveSoftwareAdapter(ManagedObjectReference _this, string hbaDeviceName, System.AsyncCallback callback, object asyncState) {
        // Passing the wrong name here would serialize against a different method's metadata, so
        // the string must stay in step with RemoveSoftwareAdapter.
        return this.BeginInvoke("RemoveSoftwareAdapter", new object[] {
                    _this,
                    hbaDeviceName}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveSoftwareAdapter(System.IAsyncResult asyncResult) {
        // Completes the request and surfaces any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveSoftwareAdapterAsync(ManagedObjectReference _this, string hbaDeviceName) {
        // A convenience overload forwarding a null userState.
        this.RemoveSoftwareAdapterAsync(_this, hbaDeviceName, null);
    }
    
    /// <remarks/>
    public void RemoveSoftwareAdapterAsync(ManagedObjectReference _this, string hbaDeviceName, object userState) {
        // Lazily creates and caches the callback that leads to
        // OnRemoveSoftwareAdapterOperationCompleted.
        if ((this.RemoveSoftwareAdapterOperationCompleted == null)) {
            this.RemoveSoftwareAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSoftwareAdapterOperationCompleted);
        }
        // The outcome is raised later through RemoveSoftwareAdapterCompleted.
        this.InvokeAsync("RemoveSoftwareAdapter", new object[] {
                    _this,
                    hbaDeviceName}, this.RemoveSoftwareAdapterOperationCompleted, userState);
    }
    
    /// <summary>
    /// With no subscriber, the completion, including any error, is ignored.
    /// </summary>
    private void OnRemoveSoftwareAdapterOperationCompleted(object arg) {
        if ((this.RemoveSoftwareAdapterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveSoftwareAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostNvmeDiscoveryLog DiscoverNvmeControllers(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec) {
        // discoverSpec is sent as one element. The server's returnval is deserialized into a
        // HostNvmeDiscoveryLog at results[0].
        object[] results = this.Invoke("DiscoverNvmeControllers", new object[] {
                    _this,
                    discoverSpec});
        // A plain cast, so a missing return value comes back as null.
        return ((HostNvmeDiscoveryLog)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDiscoverNvmeControllers(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec, System.AsyncCallback callback, object asyncState) {
        // The same request as DiscoverNvmeControllers, started without blocking.
        return this.BeginInvoke("DiscoverNvmeControllers", new object[] {
                    _this,
                    discoverSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostNvmeDiscoveryLog EndDiscoverNvmeControllers(System.IAsyncResult asyncResult) {
        // Throws if the request failed. Otherwise results[0] holds the deserialized discovery log.
        object[] results = this.EndInvoke(asyncResult);
        return ((HostNvmeDiscoveryLog)(results[0]));
    }
    
    /// <remarks/>
    public void DiscoverNvmeControllersAsync(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec) {
        // A convenience overload with a null userState.
        this.DiscoverNvmeControllersAsync(_this, discoverSpec, null);
    }
    
    /// <remarks/>
    public void DiscoverNvmeControllersAsync(ManagedObjectReference _this, HostNvmeDiscoverSpec discoverSpec, object userState) {
        // The callback is built on the first call and reused after that.
        if ((this.DiscoverNvmeControllersOperationCompleted == null)) {
            this.DiscoverNvmeControllersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoverNvmeControllersOperationCompleted);
        }
        // The HostNvmeDiscoveryLog is not returned here. It arrives through
        // DiscoverNvmeControllersCompleted.
        this.InvokeAsync("DiscoverNvmeControllers", new object[] {
                    _this,
                    discoverSpec}, this.DiscoverNvmeControllersOperationCompleted, userState);
    }
    
    private void OnDiscoverNvmeControllersOperationCompleted(object arg) {
        if ((this.DiscoverNvmeControllersCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so DiscoverNvmeControllersCompletedEventArgs can expose the
            // returned log.
            this.DiscoverNvmeControllersCompleted(this, new DiscoverNvmeControllersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ConnectNvmeController(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec) {
        // Sends one HostNvmeConnectSpec. Compare ConnectNvmeControllerEx_Task below, which takes
        // an array and returns a reference.
        this.Invoke("ConnectNvmeController", new object[] {
                    _this,
                    connectSpec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginConnectNvmeController(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec, System.AsyncCallback callback, object asyncState) {
        // Shares the ConnectNvmeController metadata through the operation name.
        return this.BeginInvoke("ConnectNvmeController", new object[] {
                    _this,
                    connectSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndConnectNvmeController(System.IAsyncResult asyncResult) {
        // Rethrows any error from the request. There is no return value.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ConnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec) {
        // A convenience overload passing a null userState.
        this.ConnectNvmeControllerAsync(_this, connectSpec, null);
    }
    
    /// <remarks/>
    public void ConnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeConnectSpec connectSpec, object userState) {
        // The callback is created lazily and cached in the field.
        if ((this.ConnectNvmeControllerOperationCompleted == null)) {
            this.ConnectNvmeControllerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectNvmeControllerOperationCompleted);
        }
        // The outcome is reported through ConnectNvmeControllerCompleted.
        this.InvokeAsync("ConnectNvmeController", new object[] {
                    _this,
                    connectSpec}, this.ConnectNvmeControllerOperationCompleted, userState);
    }
    
    /// <summary>
    /// Void operation, so only status fields reach the subscriber.
    /// </summary>
    private void OnConnectNvmeControllerOperationCompleted(object arg) {
        if ((this.ConnectNvmeControllerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ConnectNvmeControllerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DisconnectNvmeController(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec) {
        // disconnectSpec is serialized as the single child element after _this.
        this.Invoke("DisconnectNvmeController", new object[] {
                    _this,
                    disconnectSpec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDisconnectNvmeController(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec, System.AsyncCallback callback, object asyncState) {
        // Must be matched by a call to EndDisconnectNvmeController with the returned IAsyncResult.
        return this.BeginInvoke("DisconnectNvmeController", new object[] {
                    _this,
                    disconnectSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDisconnectNvmeController(System.IAsyncResult asyncResult) {
        // A failed disconnect request throws from this method.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DisconnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec) {
        // A convenience overload with a null userState.
        this.DisconnectNvmeControllerAsync(_this, disconnectSpec, null);
    }
    
    /// <remarks/>
    public void DisconnectNvmeControllerAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec disconnectSpec, object userState) {
        // The first call builds the callback, and later calls reuse it.
        if ((this.DisconnectNvmeControllerOperationCompleted == null)) {
            this.DisconnectNvmeControllerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectNvmeControllerOperationCompleted);
        }
        // The call returns immediately, and DisconnectNvmeControllerCompleted reports the result.
        this.InvokeAsync("DisconnectNvmeController", new object[] {
                    _this,
                    disconnectSpec}, this.DisconnectNvmeControllerOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs only the raise step when a handler is attached.
    /// </summary>
    private void OnDisconnectNvmeControllerOperationCompleted(object arg) {
        if ((this.DisconnectNvmeControllerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DisconnectNvmeControllerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ConnectNvmeControllerEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("connectSpec")] HostNvmeConnectSpec[] connectSpec) {
        // connectSpec carries an XmlElementAttribute, so each HostNvmeConnectSpec in the array is
        // written as a separate connectSpec element directly under the request, in array order.
        object[] results = this.Invoke("ConnectNvmeControllerEx_Task", new object[] {
                    _this,
                    connectSpec});
        // The single returned ManagedObjectReference is taken from results[0]. A null value casts
        // to null.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginConnectNvmeControllerEx_Task(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec, System.AsyncCallback callback, object asyncState) {
        // The array is serialized with the blocking method's XmlElementAttribute rules, found
        // through the shared name.
        return this.BeginInvoke("ConnectNvmeControllerEx_Task", new object[] {
                    _this,
                    connectSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndConnectNvmeControllerEx_Task(System.IAsyncResult asyncResult) {
        // Any failure of the request is thrown here, before the result is read.
        object[] results = this.EndInvoke(asyncResult);
        // Index 0 holds the returnval reference, as in the blocking call.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ConnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec) {
        // A convenience overload forwarding a null userState.
        this.ConnectNvmeControllerEx_TaskAsync(_this, connectSpec, null);
    }
    
    /// <remarks/>
    public void ConnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeConnectSpec[] connectSpec, object userState) {
        // The delegate is created once for this operation and reused by later calls.
        if ((this.ConnectNvmeControllerEx_TaskOperationCompleted == null)) {
            this.ConnectNvmeControllerEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectNvmeControllerEx_TaskOperationCompleted);
        }
        // The returned reference is delivered through ConnectNvmeControllerEx_TaskCompleted, not
        // by this method.
        this.InvokeAsync("ConnectNvmeControllerEx_Task", new object[] {
                    _this,
                    connectSpec}, this.ConnectNvmeControllerEx_TaskOperationCompleted, userState);
    }
    
    private void OnConnectNvmeControllerEx_TaskOperationCompleted(object arg) {
        if ((this.ConnectNvmeControllerEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed event arguments get Results so that handlers can read the returned
            // ManagedObjectReference.
            this.ConnectNvmeControllerEx_TaskCompleted(this, new ConnectNvmeControllerEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
