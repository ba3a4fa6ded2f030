public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    public void RescanVmfsAsync(ManagedObjectReference _this, object userState) {
        // The completion delegate is created on the first event-based call and stored in the
        // field. Later RescanVmfsAsync calls reuse that delegate rather than allocating a new one
        // per request.
        if ((this.RescanVmfsOperationCompleted == null)) {
            this.RescanVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanVmfsOperationCompleted);
        }
        // InvokeAsync finds the operation by this string, so it must match the synchronous proxy
        // method that carries the SOAP attribute. The argument array must follow that method's
        // parameter order, which here is only the target object reference.
        this.InvokeAsync("RescanVmfs", new object[] {
                    _this}, this.RescanVmfsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when InvokeAsync finishes, through the SendOrPostCallback stored above. It turns the
    /// library's completion arguments into the public completion event.
    /// </summary>
    private void OnRescanVmfsOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any Error, so a failed call started
        // this way goes unnoticed.
        if ((this.RescanVmfsCompleted != null)) {
            // InvokeAsync passes an InvokeCompletedEventArgs as the callback argument, which is
            // what makes this cast valid.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation returns nothing, so only Error, Cancelled and UserState are forwarded
            // and Results is left out. Handlers must check Error before treating the rescan as
            // done.
            this.RescanVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Blocks until the SOAP response arrives. The action and namespaces come from the
        // attribute above, and the three values are written in this order as children of the
        // wrapped request element. A server fault is thrown from Invoke rather than returned.
        this.Invoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking. The string must name the synchronous method,
        // because the library reads that method's SOAP metadata. The returned IAsyncResult must
        // later be passed to EndAttachVmfsExtent.
        return this.BeginInvoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndAttachVmfsExtent(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running and rethrows any fault, so it must be
        // called even though no value comes back. It needs the IAsyncResult from the matching
        // Begin method.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Passing null as user state means a Completed handler cannot tell this call apart from
        // other pending ones. Use the four-argument overload to tag each request.
        this.AttachVmfsExtentAsync(_this, vmfsPath, extent, null);
    }
    
    /// <remarks/>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        // Check-then-assign gives one shared delegate for every AttachVmfsExtentAsync call on this
        // proxy instance.
        if ((this.AttachVmfsExtentOperationCompleted == null)) {
            this.AttachVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachVmfsExtentOperationCompleted);
        }
        // The array order must match AttachVmfsExtent's parameters (target, path, extent), because
        // the serializer maps entries to parameters by position.
        this.InvokeAsync("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.AttachVmfsExtentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Routes the outcome of an AttachVmfsExtentAsync call to subscribers of the
    /// AttachVmfsExtentCompleted event.
    /// </summary>
    private void OnAttachVmfsExtentOperationCompleted(object arg) {
        // Returning early without a handler discards the result silently. Subscribe before
        // starting the call so no completion is missed.
        if ((this.AttachVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so the event carries only the error, the cancel flag and the
            // caller's state object, with no result payload.
            this.AttachVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Synchronous wrapper with the same shape as AttachVmfsExtent: the same three arguments in
        // the same order, but a different SOAP operation name. Copying one into the other is safe
        // only if this string changes too.
        this.Invoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        // The operation name string is what selects ExpandVmfsExtent's metadata, so a mismatched
        // string would send the request as a different operation.
        return this.BeginInvoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndExpandVmfsExtent(System.IAsyncResult asyncResult) {
        // Rethrows on this thread any fault raised during the asynchronous call. Without this call
        // the error stays hidden inside the IAsyncResult.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // Convenience overload that forwards null as user state.
        this.ExpandVmfsExtentAsync(_this, vmfsPath, extent, null);
    }
    
    /// <remarks/>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        // The delegate is built lazily on the first event-based call and then cached in the field.
        if ((this.ExpandVmfsExtentOperationCompleted == null)) {
            this.ExpandVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpandVmfsExtentOperationCompleted);
        }
        // The cached delegate is handed to InvokeAsync, which calls it back with the outcome on
        // the context captured when the call started.
        this.InvokeAsync("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.ExpandVmfsExtentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Adapts the raw completion object to the ExpandVmfsExtentCompleted event.
    /// </summary>
    private void OnExpandVmfsExtentOperationCompleted(object arg) {
        if ((this.ExpandVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is not forwarded because the operation returns nothing. Error is non-null
            // when the call failed.
            this.ExpandVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmfs(ManagedObjectReference _this, string vmfsPath) {
        // Two-element request: the target reference, then vmfsPath. Order matters because Invoke
        // serializes by position against the method signature.
        this.Invoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpgradeVmfs(ManagedObjectReference _this, string vmfsPath, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of UpgradeVmfs. Pair each call with exactly one EndUpgradeVmfs on the
        // returned IAsyncResult.
        return this.BeginInvoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpgradeVmfs(System.IAsyncResult asyncResult) {
        // Nothing to return, but this call is where a fault from the upgrade request becomes an
        // exception.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath) {
        // Forwards to the three-argument overload with no user state.
        this.UpgradeVmfsAsync(_this, vmfsPath, null);
    }
    
    /// <remarks/>
    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath, object userState) {
        // The first call creates and stores the callback, and later calls skip the allocation.
        if ((this.UpgradeVmfsOperationCompleted == null)) {
            this.UpgradeVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmfsOperationCompleted);
        }
        // Uses the same operation name and argument order as the synchronous UpgradeVmfs.
        this.InvokeAsync("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, this.UpgradeVmfsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for UpgradeVmfsAsync. It does nothing unless UpgradeVmfsCompleted has a
    /// handler.
    /// </summary>
    private void OnUpgradeVmfsOperationCompleted(object arg) {
        if ((this.UpgradeVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The state object given to UpgradeVmfsAsync comes back as UserState, so a handler can
            // match the event to its request.
            this.UpgradeVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmLayout(ManagedObjectReference _this) {
        // The only argument is the target reference, serialized as the single child of the wrapped
        // request.
        this.Invoke("UpgradeVmLayout", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpgradeVmLayout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts UpgradeVmLayout asynchronously. The callback fires when the response or fault is
        // ready, and asyncState comes back on the IAsyncResult.
        return this.BeginInvoke("UpgradeVmLayout", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpgradeVmLayout(System.IAsyncResult asyncResult) {
        // Completes the asynchronous call and surfaces any fault as an exception.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpgradeVmLayoutAsync(ManagedObjectReference _this) {
        // Null user state: use the two-argument overload when several UpgradeVmLayout calls may be
        // in flight together.
        this.UpgradeVmLayoutAsync(_this, null);
    }
    
    /// <remarks/>
    public void UpgradeVmLayoutAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates the shared completion delegate for this operation.
        if ((this.UpgradeVmLayoutOperationCompleted == null)) {
            this.UpgradeVmLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmLayoutOperationCompleted);
        }
        // The operation name must match the synchronous UpgradeVmLayout method for the library to
        // find its SOAP settings.
        this.InvokeAsync("UpgradeVmLayout", new object[] {
                    _this}, this.UpgradeVmLayoutOperationCompleted, userState);
    }
    
    /// <summary>
    /// Translates the library's completion object into the UpgradeVmLayoutCompleted event.
    /// </summary>
    private void OnUpgradeVmLayoutOperationCompleted(object arg) {
        if ((this.UpgradeVmLayoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the outcome flags and user state are passed on, since the operation has no
            // return value.
            this.UpgradeVmLayoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostUnresolvedVmfsVolume[] QueryUnresolvedVmfsVolume(ManagedObjectReference _this) {
        // The response's returnval elements are gathered into the first slot of the results array.
        // Because the return attribute names the element and no wrapper is used, each volume
        // appears as its own returnval element.
        object[] results = this.Invoke("QueryUnresolvedVmfsVolume", new object[] {
                    _this});
        // Casting a null slot yields a null array rather than throwing, so callers should handle
        // null as well as an empty array when no volumes are reported.
        return ((HostUnresolvedVmfsVolume[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryUnresolvedVmfsVolume(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the query without blocking. The volumes are read later through
        // EndQueryUnresolvedVmfsVolume.
        return this.BeginInvoke("QueryUnresolvedVmfsVolume", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostUnresolvedVmfsVolume[] EndQueryUnresolvedVmfsVolume(System.IAsyncResult asyncResult) {
        // EndInvoke returns the same positional results array that Invoke would, after rethrowing
        // any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Index 0 holds the returnval payload. The cast matches the declared return type of the
        // synchronous method.
        return ((HostUnresolvedVmfsVolume[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryUnresolvedVmfsVolumeAsync(ManagedObjectReference _this) {
        // Forwards with null user state.
        this.QueryUnresolvedVmfsVolumeAsync(_this, null);
    }
    
    /// <remarks/>
    public void QueryUnresolvedVmfsVolumeAsync(ManagedObjectReference _this, object userState) {
        // Creates the completion delegate on first use and caches it for later queries.
        if ((this.QueryUnresolvedVmfsVolumeOperationCompleted == null)) {
            this.QueryUnresolvedVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnresolvedVmfsVolumeOperationCompleted);
        }
        // Queued through InvokeAsync. The array of volumes reaches handlers through the Completed
        // event, not through a return value.
        this.InvokeAsync("QueryUnresolvedVmfsVolume", new object[] {
                    _this}, this.QueryUnresolvedVmfsVolumeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Unlike the void operations, this handler also forwards the raw Results array.
    /// </summary>
    private void OnQueryUnresolvedVmfsVolumeOperationCompleted(object arg) {
        if ((this.QueryUnresolvedVmfsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // invokeArgs.Results is passed to QueryUnresolvedVmfsVolumeCompletedEventArgs, so the
            // returned volumes reach the handler along with Error, Cancelled and UserState.
            this.QueryUnresolvedVmfsVolumeCompleted(this, new QueryUnresolvedVmfsVolumeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostUnresolvedVmfsResolutionResult[] ResolveMultipleUnresolvedVmfsVolumes(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("resolutionSpec")] HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // resolutionSpec is an array marked with an element attribute. The serializer therefore
        // writes each spec as a repeated resolutionSpec element directly under the request, with
        // no enclosing collection element.
        object[] results = this.Invoke("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec});
        // The returnval elements come back as one array in slot 0. For example, two resolutionSpec
        // entries sent produce whatever number of returnval elements the server writes, read here
        // as a single array.
        return ((HostUnresolvedVmfsResolutionResult[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResolveMultipleUnresolvedVmfsVolumes(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, System.AsyncCallback callback, object asyncState) {
        // Starts the same request asynchronously with the same positional arguments: target first,
        // then the spec array.
        return this.BeginInvoke("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostUnresolvedVmfsResolutionResult[] EndResolveMultipleUnresolvedVmfsVolumes(System.IAsyncResult asyncResult) {
        // Rethrows any fault, then yields the raw results array.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the synchronous path. A null slot becomes a null array.
        return ((HostUnresolvedVmfsResolutionResult[])(results[0]));
    }
    
    /// <remarks/>
    public void ResolveMultipleUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // Forwards with null user state.
        this.ResolveMultipleUnresolvedVmfsVolumesAsync(_this, resolutionSpec, null);
    }
    
    /// <remarks/>
    public void ResolveMultipleUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, object userState) {
        // Builds the shared callback the first time this asynchronous variant runs.
        if ((this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted == null)) {
            this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveMultipleUnresolvedVmfsVolumesOperationCompleted);
        }
        // The operation name string must stay identical to the synchronous method name, including
        // the plural form, or the metadata lookup fails.
        this.InvokeAsync("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec}, this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Delivers the resolution results through ResolveMultipleUnresolvedVmfsVolumesCompleted.
    /// </summary>
    private void OnResolveMultipleUnresolvedVmfsVolumesOperationCompleted(object arg) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the handler can get the resolution result array. Error is
            // set instead when the call failed.
            this.ResolveMultipleUnresolvedVmfsVolumesCompleted(this, new ResolveMultipleUnresolvedVmfsVolumesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ResolveMultipleUnresolvedVmfsVolumesEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("resolutionSpec")] HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // Sends the same request shape as ResolveMultipleUnresolvedVmfsVolumes under a different
        // operation name. The response holds one returnval element, read into slot 0.
        object[] results = this.Invoke("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec});
        // Unlike the non-Ex variant, the result is a single ManagedObjectReference rather than an
        // array of resolution results.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResolveMultipleUnresolvedVmfsVolumesEx_Task(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, System.AsyncCallback callback, object asyncState) {
        // The operation name includes the _Ex_Task suffix exactly as in the synchronous method
        // name. A shortened string would select the wrong operation or none.
        return this.BeginInvoke("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndResolveMultipleUnresolvedVmfsVolumesEx_Task(System.IAsyncResult asyncResult) {
        // Rethrows a fault from the call, otherwise returns the positional results.
        object[] results = this.EndInvoke(asyncResult);
        // Slot 0 is cast to a single reference, matching the synchronous return type.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // Forwards with null user state.
        this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(_this, resolutionSpec, null);
    }
    
    /// <remarks/>
    public void ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, object userState) {
        // The first asynchronous call stores the callback, and later ones reuse it.
        if ((this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted == null)) {
            this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted);
        }
        // Same target and spec array as the synchronous call, queued with the cached callback.
        this.InvokeAsync("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec}, this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted with the returned reference, if
    /// anyone is listening.
    /// </summary>
    private void OnResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted(object arg) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results carries the single returned reference to the event args, together with the
            // error, cancel flag and user state.
            this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted(this, new ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnmountForceMountedVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
        // vmfsUuid is sent as a plain string element after the target reference. Nothing here
        // checks its format before sending.
        this.Invoke("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUnmountForceMountedVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
        // Starts the unmount without blocking. Pair it with EndUnmountForceMountedVmfsVolume.
        return this.BeginInvoke("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUnmountForceMountedVmfsVolume(System.IAsyncResult asyncResult) {
        // The only point where a fault from the asynchronous unmount becomes visible.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UnmountForceMountedVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
        // Forwards with null user state.
        this.UnmountForceMountedVmfsVolumeAsync(_this, vmfsUuid, null);
    }
    
    /// <remarks/>
    public void UnmountForceMountedVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
        // Lazily creates and caches the completion delegate.
        if ((this.UnmountForceMountedVmfsVolumeOperationCompleted == null)) {
            this.UnmountForceMountedVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountForceMountedVmfsVolumeOperationCompleted);
        }
        // Same name and argument order as the synchronous method, so both paths send identical
        // requests.
        this.InvokeAsync("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid}, this.UnmountForceMountedVmfsVolumeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Bridges the library completion to UnmountForceMountedVmfsVolumeCompleted.
    /// </summary>
    private void OnUnmountForceMountedVmfsVolumeOperationCompleted(object arg) {
        if ((this.UnmountForceMountedVmfsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation returns nothing, so no Results are forwarded.
            this.UnmountForceMountedVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanHba(ManagedObjectReference _this, string hbaDevice) {
        // hbaDevice is a string element that follows the target reference. The request is sent as
        // given, without local validation.
        this.Invoke("RescanHba", new object[] {
                    _this,
                    hbaDevice});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRescanHba(ManagedObjectReference _this, string hbaDevice, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start of RescanHba. The callback runs when the response or fault is ready.
        return this.BeginInvoke("RescanHba", new object[] {
                    _this,
                    hbaDevice}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRescanHba(System.IAsyncResult asyncResult) {
        // Completes RescanHba and rethrows any fault it raised.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice) {
        // Forwards with null user state.
        this.RescanHbaAsync(_this, hbaDevice, null);
    }
    
    /// <remarks/>
    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice, object userState) {
        // The delegate is created on the first event-based RescanHba call and reused afterwards.
        if ((this.RescanHbaOperationCompleted == null)) {
            this.RescanHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanHbaOperationCompleted);
        }
        // The arguments match the synchronous RescanHba in content and order.
        this.InvokeAsync("RescanHba", new object[] {
                    _this,
                    hbaDevice}, this.RescanHbaOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion hook for RescanHbaAsync.
    /// </summary>
    private void OnRescanHbaOperationCompleted(object arg) {
        if ((this.RescanHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards only outcome flags and user state, since the operation is void.
            this.RescanHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanAllHba(ManagedObjectReference _this) {
        // Takes no adapter argument, only the target, unlike RescanHba, which names one device.
        this.Invoke("RescanAllHba", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRescanAllHba(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts RescanAllHba without blocking.
        return this.BeginInvoke("RescanAllHba", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRescanAllHba(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the asynchronous call.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RescanAllHbaAsync(ManagedObjectReference _this) {
        // Forwards with null user state.
        this.RescanAllHbaAsync(_this, null);
    }
    
    /// <remarks/>
    public void RescanAllHbaAsync(ManagedObjectReference _this, object userState) {
        // Creates the shared completion delegate on first use.
        if ((this.RescanAllHbaOperationCompleted == null)) {
            this.RescanAllHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanAllHbaOperationCompleted);
        }
        // The one-element argument array mirrors the synchronous method's single parameter.
        this.InvokeAsync("RescanAllHba", new object[] {
                    _this}, this.RescanAllHbaOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RescanAllHbaCompleted only when a handler is attached.
    /// </summary>
    private void OnRescanAllHbaOperationCompleted(object arg) {
        if ((this.RescanAllHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only outcome flags and user state are passed on.
            this.RescanAllHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled) {
        // enabled is boxed into the object array and written as a boolean element. Both true and
        // false are sent explicitly, with no omitted default.
        this.Invoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled, System.AsyncCallback callback, object asyncState) {
        // Starts the same update asynchronously with the flag boxed the same way.
        return this.BeginInvoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateSoftwareInternetScsiEnabled(System.IAsyncResult asyncResult) {
        // Surfaces any fault from the asynchronous update.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled) {
        // Forwards with null user state.
        this.UpdateSoftwareInternetScsiEnabledAsync(_this, enabled, null);
    }
    
    /// <remarks/>
    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled, object userState) {
        // Lazily creates the cached completion delegate.
        if ((this.UpdateSoftwareInternetScsiEnabledOperationCompleted == null)) {
            this.UpdateSoftwareInternetScsiEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSoftwareInternetScsiEnabledOperationCompleted);
        }
        // Same operation name and argument order as the synchronous update.
        this.InvokeAsync("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, this.UpdateSoftwareInternetScsiEnabledOperationCompleted, userState);
    }
    
    /// <summary>
    /// Bridges completion to UpdateSoftwareInternetScsiEnabledCompleted.
    /// </summary>
    private void OnUpdateSoftwareInternetScsiEnabledOperationCompleted(object arg) {
        if ((this.UpdateSoftwareInternetScsiEnabledCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards only outcome flags and user state, with no Results.
            this.UpdateSoftwareInternetScsiEnabledCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        // Three-part request: target, the device string, then the discovery properties object,
        // which the XML serializer writes as a nested element.
        this.Invoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, System.AsyncCallback callback, object asyncState) {
        // Starts the update asynchronously with the same positional arguments.
        return this.BeginInvoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateInternetScsiDiscoveryProperties(System.IAsyncResult asyncResult) {
        // Rethrows a fault from the asynchronous update.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        // Forwards with null user state.
        this.UpdateInternetScsiDiscoveryPropertiesAsync(_this, iScsiHbaDevice, discoveryProperties, null);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, object userState) {
        // Builds the shared completion delegate on the first event-based call.
        if ((this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted == null)) {
            this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted);
        }
        // The argument order must match UpdateInternetScsiDiscoveryProperties exactly, or values
        // bind to the wrong parameters.
        this.InvokeAsync("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateInternetScsiDiscoveryPropertiesCompleted when a handler exists.
    /// </summary>
    private void OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted(object arg) {
        if ((this.UpdateInternetScsiDiscoveryPropertiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only outcome flags and user state are forwarded, since the update returns nothing.
            this.UpdateInternetScsiDiscoveryPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet) {
        // Four-part request: target, device string, authentication properties, then targetSet. A
        // null object argument is typically left out of the serialized request.
        this.Invoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    authenticationProperties,
                    targetSet});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet, System.AsyncCallback callback, object asyncState) {
        // Asynchronous start with the same four arguments in the same order, plus the callback and
        // state.
        return this.BeginInvoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    authenticationProperties,
                    targetSet}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateInternetScsiAuthenticationProperties(System.IAsyncResult asyncResult) {
        // Completes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet) {
        // Forwards with null user state.
        this.UpdateInternetScsiAuthenticationPropertiesAsync(_this, iScsiHbaDevice, authenticationProperties, targetSet, null);
    }
    
    /// <remarks/>
    public void UpdateInternetScsiAuthenticationPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet, object userState) {
        // The first call creates the completion delegate, and later calls reuse it from the field.
        if ((this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted == null)) {
            this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiAuthenticationPropertiesOperationCompleted);
        }
        // Queues the request. The outcome is delivered later through the delegate cached above, on
        // the context captured when the call started.
        this.InvokeAsync("UpdateInternetScsiAuthenticationProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    authenticationProperties,
                    targetSet}, this.UpdateInternetScsiAuthenticationPropertiesOperationCompleted, userState);
    }
}
