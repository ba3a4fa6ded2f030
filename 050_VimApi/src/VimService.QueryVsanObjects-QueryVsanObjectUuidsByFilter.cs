public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public string EndQueryVsanObjects(System.IAsyncResult asyncResult) {
        // EndInvoke waits for the exchange started by the matching Begin call to finish. It then
        // either rethrows the fault or transport error from that call or returns the deserialized
        // outputs. Slot 0 is the returnval because the operation has no out parameters.
        object[] results = this.EndInvoke(asyncResult);
        // The cast expects returnval to have been read as a string. If the response carried no
        // returnval, the slot is null and null is returned rather than an empty string.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void QueryVsanObjectsAsync(ManagedObjectReference _this, string[] uuids) {
        // Passing null as userState leaves UserState null in the completion event. Callers that
        // run several of these calls at once and need to tell the completions apart should use the
        // overload that takes a state object.
        this.QueryVsanObjectsAsync(_this, uuids, null);
    }
    
    /// <remarks/>
    public void QueryVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, object userState) {
        // The delegate is built on first use and kept in the field, so every later call on this
        // instance reuses the same SendOrPostCallback instead of allocating one per request.
        if ((this.QueryVsanObjectsOperationCompleted == null)) {
            // InvokeAsync posts to this callback once the response or error arrives. It runs
            // through the synchronization context that was current when the call started, so a
            // call made from a UI thread reports back on that thread.
            this.QueryVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanObjectsOperationCompleted);
        }
        // The string selects the SOAP operation. The array must list the arguments in the same
        // order as the parameters of the operation's proxy method, because they are matched by
        // position when the request is serialized.
        this.InvokeAsync("QueryVsanObjects", new object[] {
                    _this,
                    uuids}, this.QueryVsanObjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs built by the base class, which carries the raw result
    /// array, any error, the cancel flag and the caller's state object.
    /// </summary>
    private void OnQueryVsanObjectsOperationCompleted(object arg) {
        // With no subscriber the completion is dropped silently, including any error. A caller
        // using this async path must attach the event before starting the call.
        if ((this.QueryVsanObjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are handed on unchanged, so the handler sees
            // the same state object the caller passed and must check Error before using the
            // result.
            this.QueryVsanObjectsCompleted(this, new QueryVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string QueryObjectsOnPhysicalVsanDisk(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disks")] string[] disks) {
        // Invoke blocks until the reply arrives. It serializes _this and disks as children of a
        // wrapped request element in the urn:vim25 namespace with literal encoding, and it sends
        // the action string from the attribute. A SOAP fault comes back as an exception, not as a
        // result.
        object[] results = this.Invoke("QueryObjectsOnPhysicalVsanDisk", new object[] {
                    _this,
                    disks});
        // Because returnval is mapped to a string, whatever text the server puts in that element
        // is returned as one value; this proxy does not parse it any further.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryObjectsOnPhysicalVsanDisk(ManagedObjectReference _this, string[] disks, System.AsyncCallback callback, object asyncState) {
        // BeginInvoke returns at once. The IAsyncResult it gives must later be passed to
        // EndQueryObjectsOnPhysicalVsanDisk to get the string or the error, and callback, when not
        // null, is called as soon as the exchange ends.
        return this.BeginInvoke("QueryObjectsOnPhysicalVsanDisk", new object[] {
                    _this,
                    disks}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndQueryObjectsOnPhysicalVsanDisk(System.IAsyncResult asyncResult) {
        // Calling End on an IAsyncResult from a different operation's Begin call would mismatch
        // the response type, so each End must be paired with its own Begin.
        object[] results = this.EndInvoke(asyncResult);
        // Like the synchronous form, a missing returnval yields null here.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void QueryObjectsOnPhysicalVsanDiskAsync(ManagedObjectReference _this, string[] disks) {
        // Convenience overload. Completions started through it all report a null UserState.
        this.QueryObjectsOnPhysicalVsanDiskAsync(_this, disks, null);
    }
    
    /// <remarks/>
    public void QueryObjectsOnPhysicalVsanDiskAsync(ManagedObjectReference _this, string[] disks, object userState) {
        // The cached delegate is shared by every async call of this operation on this client, so
        // the same handler method receives all of their completions.
        if ((this.QueryObjectsOnPhysicalVsanDiskOperationCompleted == null)) {
            this.QueryObjectsOnPhysicalVsanDiskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryObjectsOnPhysicalVsanDiskOperationCompleted);
        }
        // XmlElement on the disks parameter flattens the array: disks {"d1","d2"} is written as
        // two sibling disks elements with no wrapper, and a null or empty array writes none.
        this.InvokeAsync("QueryObjectsOnPhysicalVsanDisk", new object[] {
                    _this,
                    disks}, this.QueryObjectsOnPhysicalVsanDiskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the base class's generic completion arguments into the operation's typed event
    /// arguments before raising the event.
    /// </summary>
    private void OnQueryObjectsOnPhysicalVsanDiskOperationCompleted(object arg) {
        // Nothing is raised when no handler is attached, so errors from calls started through the
        // Async method go unseen.
        if ((this.QueryObjectsOnPhysicalVsanDiskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The sender passed to handlers is this client instance, which lets one handler serve
            // several clients.
            this.QueryObjectsOnPhysicalVsanDiskCompleted(this, new QueryObjectsOnPhysicalVsanDiskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string[] AbdicateDomOwnership(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
        // Unlike the string-returning operations here, this one maps returnval to a string array,
        // so repeated returnval elements in the response are gathered into a single array.
        object[] results = this.Invoke("AbdicateDomOwnership", new object[] {
                    _this,
                    uuids});
        // A direct cast does not turn a null slot into an empty array, so callers should be ready
        // for null as well as an empty array.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAbdicateDomOwnership(ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
        // The uuids array is serialized the same flattened way as the other array arguments, one
        // uuids element per entry, with nothing sent for null or empty.
        return this.BeginInvoke("AbdicateDomOwnership", new object[] {
                    _this,
                    uuids}, callback, asyncState);
    }
    
    /// <remarks/>
    public string[] EndAbdicateDomOwnership(System.IAsyncResult asyncResult) {
        // Any SOAP fault raised for the call surfaces here as an exception, not at
        // BeginAbdicateDomOwnership.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the same array shape as the synchronous method, cast from slot 0 of the results.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void AbdicateDomOwnershipAsync(ManagedObjectReference _this, string[] uuids) {
        // Starts the call with no state object, so the completion event cannot identify which
        // request it belongs to beyond arrival order.
        this.AbdicateDomOwnershipAsync(_this, uuids, null);
    }
    
    /// <remarks/>
    public void AbdicateDomOwnershipAsync(ManagedObjectReference _this, string[] uuids, object userState) {
        // The completion delegate is created lazily, once per client instance, and reused for
        // every later AbdicateDomOwnershipAsync call.
        if ((this.AbdicateDomOwnershipOperationCompleted == null)) {
            this.AbdicateDomOwnershipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbdicateDomOwnershipOperationCompleted);
        }
        // The arguments follow the same positional order, _this then uuids, as the synchronous and
        // Begin forms so that all three produce the same request.
        this.InvokeAsync("AbdicateDomOwnership", new object[] {
                    _this,
                    uuids}, this.AbdicateDomOwnershipOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posted back by the base class after the asynchronous exchange finishes or fails.
    /// </summary>
    private void OnAbdicateDomOwnershipOperationCompleted(object arg) {
        // A missing subscriber means the result and any error are discarded.
        if ((this.AbdicateDomOwnershipCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed arguments receive the full Results array; slot 0 holds the returned string
            // array.
            this.AbdicateDomOwnershipCompleted(this, new AbdicateDomOwnershipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string QueryVsanStatistics(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("labels")] string[] labels) {
        // The labels array becomes repeated labels elements under the wrapped request, and the
        // single returnval element in the reply is read back as a string.
        object[] results = this.Invoke("QueryVsanStatistics", new object[] {
                    _this,
                    labels});
        // Slot 0 is the only output because the operation declares no out parameters.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryVsanStatistics(ManagedObjectReference _this, string[] labels, System.AsyncCallback callback, object asyncState) {
        // The asyncState object given here is exposed through the returned IAsyncResult's
        // AsyncState property and is also available inside the callback.
        return this.BeginInvoke("QueryVsanStatistics", new object[] {
                    _this,
                    labels}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndQueryVsanStatistics(System.IAsyncResult asyncResult) {
        // Blocks if the call has not yet finished, so calling it from the callback avoids waiting.
        object[] results = this.EndInvoke(asyncResult);
        // A reply without returnval gives null here.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void QueryVsanStatisticsAsync(ManagedObjectReference _this, string[] labels) {
        // Delegates to the four-argument overload with null state.
        this.QueryVsanStatisticsAsync(_this, labels, null);
    }
    
    /// <remarks/>
    public void QueryVsanStatisticsAsync(ManagedObjectReference _this, string[] labels, object userState) {
        // Checks the cached callback field and creates it only the first time.
        if ((this.QueryVsanStatisticsOperationCompleted == null)) {
            // Binds the callback to the private completion method, which turns the posted argument
            // into the typed event.
            this.QueryVsanStatisticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanStatisticsOperationCompleted);
        }
        // InvokeAsync returns immediately. The outcome, success or failure, arrives only through
        // the completion event.
        this.InvokeAsync("QueryVsanStatistics", new object[] {
                    _this,
                    labels}, this.QueryVsanStatisticsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs in the synchronization context captured by InvokeAsync when the call started.
    /// </summary>
    private void OnQueryVsanStatisticsOperationCompleted(object arg) {
        // No event is raised without a handler.
        if ((this.QueryVsanStatisticsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the raw results in the operation-specific event arguments and raises
            // QueryVsanStatisticsCompleted.
            this.QueryVsanStatisticsCompleted(this, new QueryVsanStatisticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ReconfigureDomObject(ManagedObjectReference _this, string uuid, string policy) {
        // The operation returns nothing, so Invoke's result array is discarded. Success is shown
        // only by the call returning without an exception.
        this.Invoke("ReconfigureDomObject", new object[] {
                    _this,
                    uuid,
                    policy});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReconfigureDomObject(ManagedObjectReference _this, string uuid, string policy, System.AsyncCallback callback, object asyncState) {
        // Three arguments are sent in order (_this, uuid, policy), with uuid and policy as single
        // string elements rather than arrays.
        return this.BeginInvoke("ReconfigureDomObject", new object[] {
                    _this,
                    uuid,
                    policy}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndReconfigureDomObject(System.IAsyncResult asyncResult) {
        // Even with no result, EndInvoke must still be called to finish the call and to rethrow
        // any fault from the server.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ReconfigureDomObjectAsync(ManagedObjectReference _this, string uuid, string policy) {
        // Overload without a state object, so the completion carries a null UserState.
        this.ReconfigureDomObjectAsync(_this, uuid, policy, null);
    }
    
    /// <remarks/>
    public void ReconfigureDomObjectAsync(ManagedObjectReference _this, string uuid, string policy, object userState) {
        // Lazily creates and caches the completion delegate for this operation.
        if ((this.ReconfigureDomObjectOperationCompleted == null)) {
            this.ReconfigureDomObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDomObjectOperationCompleted);
        }
        // Uses the same positional argument order as the synchronous form so that the request body
        // is identical.
        this.InvokeAsync("ReconfigureDomObject", new object[] {
                    _this,
                    uuid,
                    policy}, this.ReconfigureDomObjectOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the void operation.
    /// </summary>
    private void OnReconfigureDomObjectOperationCompleted(object arg) {
        // A failed reconfigure is reported only through this event, so with no subscriber the
        // failure is lost.
        if ((this.ReconfigureDomObjectCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Having no result value, this operation uses the plain AsyncCompletedEventArgs, so
            // handlers read only Error, Cancelled and UserState.
            this.ReconfigureDomObjectCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string QuerySyncingVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
        // Sends the uuids as repeated elements and reads the returnval element as one string.
        object[] results = this.Invoke("QuerySyncingVsanObjects", new object[] {
                    _this,
                    uuids});
        // The string is returned as received; any structure inside it is left for the caller to
        // interpret.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQuerySyncingVsanObjects(ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
        // Begin form of the same request. Pair it with EndQuerySyncingVsanObjects.
        return this.BeginInvoke("QuerySyncingVsanObjects", new object[] {
                    _this,
                    uuids}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndQuerySyncingVsanObjects(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any fault raised during the exchange.
        object[] results = this.EndInvoke(asyncResult);
        // A null slot, from a response without returnval, becomes a null string.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void QuerySyncingVsanObjectsAsync(ManagedObjectReference _this, string[] uuids) {
        // Forwards with a null state object.
        this.QuerySyncingVsanObjectsAsync(_this, uuids, null);
    }
    
    /// <remarks/>
    public void QuerySyncingVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, object userState) {
        // The completion delegate is created on the first async call and reused afterwards.
        if ((this.QuerySyncingVsanObjectsOperationCompleted == null)) {
            this.QuerySyncingVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySyncingVsanObjectsOperationCompleted);
        }
        // Completion is reported through the cached callback, which is posted to the captured
        // synchronization context.
        this.InvokeAsync("QuerySyncingVsanObjects", new object[] {
                    _this,
                    uuids}, this.QuerySyncingVsanObjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the posted InvokeCompletedEventArgs into the typed completion event.
    /// </summary>
    private void OnQuerySyncingVsanObjectsOperationCompleted(object arg) {
        // Skipped entirely when nothing subscribes.
        if ((this.QuerySyncingVsanObjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the raw Results array so the typed arguments can expose slot 0 as the string
            // result.
            this.QuerySyncingVsanObjectsCompleted(this, new QuerySyncingVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[] RunVsanPhysicalDiskDiagnostics(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disks")] string[] disks) {
        // The reply's returnval elements are deserialized into an array of diagnostics result
        // objects, with typically one element per repeated returnval.
        object[] results = this.Invoke("RunVsanPhysicalDiskDiagnostics", new object[] {
                    _this,
                    disks});
        // A direct cast, so a reply with no returnval gives null rather than an empty array.
        return ((HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRunVsanPhysicalDiskDiagnostics(ManagedObjectReference _this, string[] disks, System.AsyncCallback callback, object asyncState) {
        // The disks array is flattened into repeated disks elements exactly as in the synchronous
        // call.
        return this.BeginInvoke("RunVsanPhysicalDiskDiagnostics", new object[] {
                    _this,
                    disks}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[] EndRunVsanPhysicalDiskDiagnostics(System.IAsyncResult asyncResult) {
        // Rethrows the server fault, if any, for the request started by the matching Begin call.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the synchronous form, applied to slot 0.
        return ((HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult[])(results[0]));
    }
    
    /// <remarks/>
    public void RunVsanPhysicalDiskDiagnosticsAsync(ManagedObjectReference _this, string[] disks) {
        // Starts the diagnostics call with no state object.
        this.RunVsanPhysicalDiskDiagnosticsAsync(_this, disks, null);
    }
    
    /// <remarks/>
    public void RunVsanPhysicalDiskDiagnosticsAsync(ManagedObjectReference _this, string[] disks, object userState) {
        // Only the first async call on this instance creates the delegate.
        if ((this.RunVsanPhysicalDiskDiagnosticsOperationCompleted == null)) {
            this.RunVsanPhysicalDiskDiagnosticsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunVsanPhysicalDiskDiagnosticsOperationCompleted);
        }
        // Puts the request in the same positional order as the other two forms of this operation.
        this.InvokeAsync("RunVsanPhysicalDiskDiagnostics", new object[] {
                    _this,
                    disks}, this.RunVsanPhysicalDiskDiagnosticsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posted back when the diagnostics call finishes or fails.
    /// </summary>
    private void OnRunVsanPhysicalDiskDiagnosticsOperationCompleted(object arg) {
        // Drops the outcome when no handler is attached.
        if ((this.RunVsanPhysicalDiskDiagnosticsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the full result array and status to the typed event arguments.
            this.RunVsanPhysicalDiskDiagnosticsCompleted(this, new RunVsanPhysicalDiskDiagnosticsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string GetVsanObjExtAttrs(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
        // Sends the uuids as repeated elements and reads back returnval as a single string, not
        // one value per uuid.
        object[] results = this.Invoke("GetVsanObjExtAttrs", new object[] {
                    _this,
                    uuids});
        // Slot 0 holds that single string.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGetVsanObjExtAttrs(ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
        // Begin form. The IAsyncResult must be passed to EndGetVsanObjExtAttrs.
        return this.BeginInvoke("GetVsanObjExtAttrs", new object[] {
                    _this,
                    uuids}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndGetVsanObjExtAttrs(System.IAsyncResult asyncResult) {
        // Waits for the exchange and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Null if the reply omitted returnval.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void GetVsanObjExtAttrsAsync(ManagedObjectReference _this, string[] uuids) {
        // Overload with a null state object.
        this.GetVsanObjExtAttrsAsync(_this, uuids, null);
    }
    
    /// <remarks/>
    public void GetVsanObjExtAttrsAsync(ManagedObjectReference _this, string[] uuids, object userState) {
        // The completion callback is created once and cached on this instance.
        if ((this.GetVsanObjExtAttrsOperationCompleted == null)) {
            this.GetVsanObjExtAttrsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVsanObjExtAttrsOperationCompleted);
        }
        // The result is delivered only through the GetVsanObjExtAttrsCompleted event.
        this.InvokeAsync("GetVsanObjExtAttrs", new object[] {
                    _this,
                    uuids}, this.GetVsanObjExtAttrsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured when GetVsanObjExtAttrsAsync was called.
    /// </summary>
    private void OnGetVsanObjExtAttrsOperationCompleted(object arg) {
        // No handler means the completion, including an error, is ignored.
        if ((this.GetVsanObjExtAttrsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds the typed arguments from the raw results, error, cancel flag and user state.
            this.GetVsanObjExtAttrsCompleted(this, new GetVsanObjExtAttrsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VsanPolicySatisfiability[] ReconfigurationSatisfiable(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("pcbs")] VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, [System.Xml.Serialization.XmlIgnoreAttribute()] bool ignoreSatisfiabilitySpecified) {
        // ignoreSatisfiabilitySpecified is XmlIgnore and is not sent as an element of its own.
        // Under the XmlSerializer xxxSpecified convention it decides whether ignoreSatisfiability
        // is written at all. For example, (true, false) sends no ignoreSatisfiability element,
        // while (false, true) sends it with the value false.
        object[] results = this.Invoke("ReconfigurationSatisfiable", new object[] {
                    _this,
                    pcbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified});
        // The returned array holds the satisfiability answers read from the repeated returnval
        // elements. A missing returnval gives null.
        return ((VsanPolicySatisfiability[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReconfigurationSatisfiable(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, System.AsyncCallback callback, object asyncState) {
        // Keeps the flag directly after the value it controls, matching the parameter order of the
        // synchronous method. Swapping them would pair the flag with the wrong member.
        return this.BeginInvoke("ReconfigurationSatisfiable", new object[] {
                    _this,
                    pcbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public VsanPolicySatisfiability[] EndReconfigurationSatisfiable(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the satisfiability request.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of slot 0 to the satisfiability array, with null passed through.
        return ((VsanPolicySatisfiability[])(results[0]));
    }
    
    /// <remarks/>
    public void ReconfigurationSatisfiableAsync(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified) {
        // Forwards all four arguments unchanged, adding a null state object.
        this.ReconfigurationSatisfiableAsync(_this, pcbs, ignoreSatisfiability, ignoreSatisfiabilitySpecified, null);
    }
    
    /// <remarks/>
    public void ReconfigurationSatisfiableAsync(ManagedObjectReference _this, VsanPolicyChangeBatch[] pcbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, object userState) {
        // Creates the completion delegate only on the first async call.
        if ((this.ReconfigurationSatisfiableOperationCompleted == null)) {
            this.ReconfigurationSatisfiableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigurationSatisfiableOperationCompleted);
        }
        // Setting ignoreSatisfiabilitySpecified false here means ignoreSatisfiability is left out
        // of the request whatever its value.
        this.InvokeAsync("ReconfigurationSatisfiable", new object[] {
                    _this,
                    pcbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified}, this.ReconfigurationSatisfiableOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the asynchronous satisfiability check.
    /// </summary>
    private void OnReconfigurationSatisfiableOperationCompleted(object arg) {
        // Nothing is raised without a subscriber.
        if ((this.ReconfigurationSatisfiableCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the results for the typed ReconfigurationSatisfiableCompleted event.
            this.ReconfigurationSatisfiableCompleted(this, new ReconfigurationSatisfiableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VsanPolicySatisfiability[] CanProvisionObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("npbs")] VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, [System.Xml.Serialization.XmlIgnoreAttribute()] bool ignoreSatisfiabilitySpecified) {
        // Same flag pairing as the reconfiguration check, but the batch array is written as
        // repeated npbs elements. With ignoreSatisfiabilitySpecified false, only _this and the
        // batches appear in the request.
        object[] results = this.Invoke("CanProvisionObjects", new object[] {
                    _this,
                    npbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified});
        // The satisfiability array is read from returnval. A null slot stays null.
        return ((VsanPolicySatisfiability[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCanProvisionObjects(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, System.AsyncCallback callback, object asyncState) {
        // Begin form. The four arguments must keep the synchronous method's order for the flag to
        // stay paired with its value.
        return this.BeginInvoke("CanProvisionObjects", new object[] {
                    _this,
                    npbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public VsanPolicySatisfiability[] EndCanProvisionObjects(System.IAsyncResult asyncResult) {
        // Waits for and rethrows any fault from CanProvisionObjects.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of slot 0, null passed through.
        return ((VsanPolicySatisfiability[])(results[0]));
    }
    
    /// <remarks/>
    public void CanProvisionObjectsAsync(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified) {
        // Adds a null state object and forwards.
        this.CanProvisionObjectsAsync(_this, npbs, ignoreSatisfiability, ignoreSatisfiabilitySpecified, null);
    }
    
    /// <remarks/>
    public void CanProvisionObjectsAsync(ManagedObjectReference _this, VsanNewPolicyBatch[] npbs, bool ignoreSatisfiability, bool ignoreSatisfiabilitySpecified, object userState) {
        // The delegate is created once per client and reused.
        if ((this.CanProvisionObjectsOperationCompleted == null)) {
            this.CanProvisionObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCanProvisionObjectsOperationCompleted);
        }
        // The outcome is reported only through the CanProvisionObjectsCompleted event.
        this.InvokeAsync("CanProvisionObjects", new object[] {
                    _this,
                    npbs,
                    ignoreSatisfiability,
                    ignoreSatisfiabilitySpecified}, this.CanProvisionObjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Posted back by the base class when the call finishes.
    /// </summary>
    private void OnCanProvisionObjectsOperationCompleted(object arg) {
        // Skips raising the event when no handler is attached.
        if ((this.CanProvisionObjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes results, error, cancel flag and state to the typed event arguments.
            this.CanProvisionObjectsCompleted(this, new CanProvisionObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostVsanInternalSystemDeleteVsanObjectsResult[] DeleteVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
        // force is written only when forceSpecified is true. For example, force=true with
        // forceSpecified=false sends just _this and the uuids, while forceSpecified=true sends the
        // force element with its value.
        object[] results = this.Invoke("DeleteVsanObjects", new object[] {
                    _this,
                    uuids,
                    force,
                    forceSpecified});
        // The per-object delete results come from the repeated returnval elements. A missing
        // returnval yields null.
        return ((HostVsanInternalSystemDeleteVsanObjectsResult[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteVsanObjects(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
        // Begin form with the same four-argument order, so that forceSpecified still controls
        // force.
        return this.BeginInvoke("DeleteVsanObjects", new object[] {
                    _this,
                    uuids,
                    force,
                    forceSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostVsanInternalSystemDeleteVsanObjectsResult[] EndDeleteVsanObjects(System.IAsyncResult asyncResult) {
        // Any fault from the delete request is rethrown here.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of slot 0, null passed through.
        return ((HostVsanInternalSystemDeleteVsanObjectsResult[])(results[0]));
    }
    
    /// <remarks/>
    public void DeleteVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified) {
        // Forwards with a null state object.
        this.DeleteVsanObjectsAsync(_this, uuids, force, forceSpecified, null);
    }
    
    /// <remarks/>
    public void DeleteVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, bool force, bool forceSpecified, object userState) {
        // Lazily creates the cached completion delegate.
        if ((this.DeleteVsanObjectsOperationCompleted == null)) {
            this.DeleteVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVsanObjectsOperationCompleted);
        }
        // The delete outcome, including any per-object results, arrives only through
        // DeleteVsanObjectsCompleted.
        this.InvokeAsync("DeleteVsanObjects", new object[] {
                    _this,
                    uuids,
                    force,
                    forceSpecified}, this.DeleteVsanObjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the asynchronous delete.
    /// </summary>
    private void OnDeleteVsanObjectsOperationCompleted(object arg) {
        // Without a handler the delete results and any error are discarded.
        if ((this.DeleteVsanObjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds the typed arguments so the handler can read the result array from slot 0.
            this.DeleteVsanObjectsCompleted(this, new DeleteVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostVsanInternalSystemVsanObjectOperationResult[] UpgradeVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, int newVersion) {
        // newVersion has no Specified companion, so it is always written, even when it is 0, next
        // to the flattened uuids array.
        object[] results = this.Invoke("UpgradeVsanObjects", new object[] {
                    _this,
                    uuids,
                    newVersion});
        // The per-object operation results are read from returnval. A missing returnval gives
        // null.
        return ((HostVsanInternalSystemVsanObjectOperationResult[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpgradeVsanObjects(ManagedObjectReference _this, string[] uuids, int newVersion, System.AsyncCallback callback, object asyncState) {
        // Begin form with the same three positional arguments.
        return this.BeginInvoke("UpgradeVsanObjects", new object[] {
                    _this,
                    uuids,
                    newVersion}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostVsanInternalSystemVsanObjectOperationResult[] EndUpgradeVsanObjects(System.IAsyncResult asyncResult) {
        // Rethrows any fault raised by the upgrade request.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of slot 0, null passed through.
        return ((HostVsanInternalSystemVsanObjectOperationResult[])(results[0]));
    }
    
    /// <remarks/>
    public void UpgradeVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, int newVersion) {
        // Adds a null state object.
        this.UpgradeVsanObjectsAsync(_this, uuids, newVersion, null);
    }
    
    /// <remarks/>
    public void UpgradeVsanObjectsAsync(ManagedObjectReference _this, string[] uuids, int newVersion, object userState) {
        // The completion delegate is created on first use and cached.
        if ((this.UpgradeVsanObjectsOperationCompleted == null)) {
            this.UpgradeVsanObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVsanObjectsOperationCompleted);
        }
        // The upgrade outcome is reported only through UpgradeVsanObjectsCompleted.
        this.InvokeAsync("UpgradeVsanObjects", new object[] {
                    _this,
                    uuids,
                    newVersion}, this.UpgradeVsanObjectsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on the context captured by UpgradeVsanObjectsAsync.
    /// </summary>
    private void OnUpgradeVsanObjectsOperationCompleted(object arg) {
        // No event is raised when nothing subscribes.
        if ((this.UpgradeVsanObjectsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the raw results and status to the typed completion arguments.
            this.UpgradeVsanObjectsCompleted(this, new UpgradeVsanObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string[] QueryVsanObjectUuidsByFilter(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids, int limit, [System.Xml.Serialization.XmlIgnoreAttribute()] bool limitSpecified, int version, [System.Xml.Serialization.XmlIgnoreAttribute()] bool versionSpecified) {
        // limit and version each have their own Specified flag, and each flag decides on its own
        // whether its value is sent. For example, limit=50 with limitSpecified=true and version=3
        // with versionSpecified=false writes the uuids and a limit element of 50 but no version
        // element.
        object[] results = this.Invoke("QueryVsanObjectUuidsByFilter", new object[] {
                    _this,
                    uuids,
                    limit,
                    limitSpecified,
                    version,
                    versionSpecified});
        // The matching uuids come back as repeated returnval elements gathered into one array. A
        // reply with none gives null through the cast.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryVsanObjectUuidsByFilter(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified, System.AsyncCallback callback, object asyncState) {
        // The six arguments keep the synchronous order, with each flag placed directly after its
        // value.
        return this.BeginInvoke("QueryVsanObjectUuidsByFilter", new object[] {
                    _this,
                    uuids,
                    limit,
                    limitSpecified,
                    version,
                    versionSpecified}, callback, asyncState);
    }
    
    /// <remarks/>
    public string[] EndQueryVsanObjectUuidsByFilter(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the filter query.
        object[] results = this.EndInvoke(asyncResult);
        // Cast of slot 0, null passed through.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryVsanObjectUuidsByFilterAsync(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified) {
        // Forwards all six filter arguments with a null state object.
        this.QueryVsanObjectUuidsByFilterAsync(_this, uuids, limit, limitSpecified, version, versionSpecified, null);
    }
    
    /// <remarks/>
    public void QueryVsanObjectUuidsByFilterAsync(ManagedObjectReference _this, string[] uuids, int limit, bool limitSpecified, int version, bool versionSpecified, object userState) {
        // The completion delegate is created once per instance and reused by later filter queries.
        if ((this.QueryVsanObjectUuidsByFilterOperationCompleted == null)) {
            this.QueryVsanObjectUuidsByFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanObjectUuidsByFilterOperationCompleted);
        }
        // Uses the same six-argument positional order as the synchronous and Begin forms, so all
        // three build the same request body.
        this.InvokeAsync("QueryVsanObjectUuidsByFilter", new object[] {
                    _this,
                    uuids,
                    limit,
                    limitSpecified,
                    version,
                    versionSpecified}, this.QueryVsanObjectUuidsByFilterOperationCompleted, userState);
    }
}
