public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Starts the scan request on the event-based path and returns at once; the outcome is reported
    /// later through ScanHostPatchV2_TaskCompleted. The base class matches array entries to the
    /// parameters of the SOAP method registered under the name string by position, not by name. So
    /// the four values must stay in the declared order of that operation.
    /// </summary>
    public void ScanHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
        if ((this.ScanHostPatchV2_TaskOperationCompleted == null)) {
            // The completion delegate is created on first use and stored in its field, so every
            // later call reuses the same instance instead of allocating a new one. Each operation
            // in this class keeps its own field in the same way.
            this.ScanHostPatchV2_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanHostPatchV2_TaskOperationCompleted);
        }
        // userState is passed to the base class unchanged and comes back as UserState in the
        // completion event. It is also the object that CancelAsync takes to single out this call.
        InvokeAsync("ScanHostPatchV2_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    spec}, this.ScanHostPatchV2_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// The base class invokes this callback through the synchronization context captured when
    /// InvokeAsync ran, which in a UI application is the UI thread. If nothing is subscribed to the
    /// event, the outcome is dropped, and so is any error it carries.
    /// </summary>
    private void OnScanHostPatchV2_TaskOperationCompleted(object arg) {
        if ((this.ScanHostPatchV2_TaskCompleted != null)) {
            // For calls started through InvokeAsync the base class passes an
            // InvokeCompletedEventArgs, so this cast holds for the method above.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A fault, a transport error or a cancellation is not thrown here. It travels in Error
            // and Cancelled, and the raw Results array is handed to the typed event args as it is.
            this.ScanHostPatchV2_TaskCompleted(this, new ScanHostPatchV2_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference StageHostPatch_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, [System.Xml.Serialization.XmlElementAttribute("vibUrls")] string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
        // Invoke blocks until the reply arrives, and a SOAP fault surfaces as a SoapException
        // thrown from this line. Each string array is sent as repeated elements with no wrapper
        // element, so a null or empty array sends nothing for that parameter.
        object[] results = this.Invoke("StageHostPatch_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec});
        // The reply carries a single value, so results has one entry. Index 0 holds the
        // deserialized returnval element.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous-pattern form of the same request. It returns an IAsyncResult immediately and
    /// invokes callback when the reply is in; asyncState comes back unchanged as AsyncState.
    /// </summary>
    public System.IAsyncResult BeginStageHostPatch_Task(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("StageHostPatch_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Pass the IAsyncResult returned by BeginStageHostPatch_Task. This call blocks if the request
    /// is still running, and it rethrows any fault or transport error captured during it, so it
    /// must be called even when the result is not needed.
    /// </summary>
    public ManagedObjectReference EndStageHostPatch_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Shorthand that passes null as userState. The completion event then reports a null UserState,
    /// and the caller cannot tell overlapping calls apart by it.
    /// </summary>
    public void StageHostPatch_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
        this.StageHostPatch_TaskAsync(_this, metaUrls, bundleUrls, vibUrls, spec, null);
    }
    
    /// <summary>
    /// The five values must follow the order of StageHostPatch_Task's parameter list, which is the
    /// same list the synchronous and Begin forms send.
    /// </summary>
    public void StageHostPatch_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
        if ((this.StageHostPatch_TaskOperationCompleted == null)) {
            this.StageHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStageHostPatch_TaskOperationCompleted);
        }
        this.InvokeAsync("StageHostPatch_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec}, this.StageHostPatch_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays the base class's completion to StageHostPatch_TaskCompleted subscribers. Without this
    /// handler attached to the stored delegate, the event would never fire.
    /// </summary>
    private void OnStageHostPatch_TaskOperationCompleted(object arg) {
        if ((this.StageHostPatch_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are copied into the typed args. A failed
            // call arrives here with Error set rather than as a thrown exception.
            this.StageHostPatch_TaskCompleted(this, new StageHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// forceSpecified is marked XmlIgnore, so it is never sent as an element of its own. The serializer
/// treats it as the presence flag for force under its Specified naming convention.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference InstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
        // Worked example: force = true with forceSpecified = false leaves force out of the request
        // entirely. force = false with forceSpecified = true sends force as false. Both flags
        // still go in the array because positions must match the full parameter list, and the
        // serializer drops the ignored one.
        object[] results = this.Invoke("InstallHostPatch_Task", new object[] {
                    _this,
                    repository,
                    updateID,
                    force,
                    forceSpecified});
        // The reference read from returnval is returned exactly as the server sent it.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Callers on this path must set forceSpecified to true as well, or force is omitted just as in
    /// the synchronous call.
    /// </summary>
    public System.IAsyncResult BeginInstallHostPatch_Task(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("InstallHostPatch_Task", new object[] {
                    _this,
                    repository,
                    updateID,
                    force,
                    forceSpecified}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows whatever the asynchronous request failed with. A fault is only observed here, not
    /// at Begin time.
    /// </summary>
    public ManagedObjectReference EndInstallHostPatch_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Passes null userState. The force and forceSpecified pair follows the same omission rule as
    /// the other forms.
    /// </summary>
    public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified) {
        this.InstallHostPatch_TaskAsync(_this, repository, updateID, force, forceSpecified, null);
    }
    
    /// <summary>
    /// The completion delegate is built once per instance, and the five values keep the synchronous
    /// method's parameter order, with forceSpecified last.
    /// </summary>
    public void InstallHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerLocator repository, string updateID, bool force, bool forceSpecified, object userState) {
        if ((this.InstallHostPatch_TaskOperationCompleted == null)) {
            this.InstallHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatch_TaskOperationCompleted);
        }
        this.InvokeAsync("InstallHostPatch_Task", new object[] {
                    _this,
                    repository,
                    updateID,
                    force,
                    forceSpecified}, this.InstallHostPatch_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Invoked through the captured synchronization context. An InstallHostPatch_Task call whose
    /// event has no subscribers finishes without any notice to the caller.
    /// </summary>
    private void OnInstallHostPatch_TaskOperationCompleted(object arg) {
        if ((this.InstallHostPatch_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.InstallHostPatch_TaskCompleted(this, new InstallHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// The parameter shape matches StageHostPatch_Task exactly; only the name string selects a
/// different server operation. When copying one of these blocks, the name must be changed in all
/// three call sites (Invoke, BeginInvoke and InvokeAsync). Otherwise the different forms would send
/// different operations.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference InstallHostPatchV2_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("metaUrls")] string[] metaUrls, [System.Xml.Serialization.XmlElementAttribute("bundleUrls")] string[] bundleUrls, [System.Xml.Serialization.XmlElementAttribute("vibUrls")] string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
        // Three string arrays, each serialized as repeated metaUrls, bundleUrls or vibUrls
        // elements. Leaving one null simply omits that group.
        object[] results = this.Invoke("InstallHostPatchV2_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec});
        // A single returned value, taken from position 0 of the reply array.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Uses the name string InstallHostPatchV2_Task, so it borrows the serialization metadata of
    /// the attributed synchronous method above.
    /// </summary>
    public System.IAsyncResult BeginInstallHostPatchV2_Task(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("InstallHostPatchV2_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the reply arrives if needed, then returns the same reference the synchronous
    /// call would.
    /// </summary>
    public ManagedObjectReference EndInstallHostPatchV2_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void InstallHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec) {
        this.InstallHostPatchV2_TaskAsync(_this, metaUrls, bundleUrls, vibUrls, spec, null);
    }
    
    /// <summary>
    /// The userState object is what CancelAsync uses to identify this request among others still
    /// pending on the same client.
    /// </summary>
    public void InstallHostPatchV2_TaskAsync(ManagedObjectReference _this, string[] metaUrls, string[] bundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
        if ((this.InstallHostPatchV2_TaskOperationCompleted == null)) {
            this.InstallHostPatchV2_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallHostPatchV2_TaskOperationCompleted);
        }
        this.InvokeAsync("InstallHostPatchV2_Task", new object[] {
                    _this,
                    metaUrls,
                    bundleUrls,
                    vibUrls,
                    spec}, this.InstallHostPatchV2_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards Results together with Error and Cancelled. Subscribers must check Error before
    /// using the result.
    /// </summary>
    private void OnInstallHostPatchV2_TaskOperationCompleted(object arg) {
        if ((this.InstallHostPatchV2_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.InstallHostPatchV2_TaskCompleted(this, new InstallHostPatchV2_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// bulletinIds is sent as one bulletinIds element per array entry. With an empty array, only _this
/// and spec are transmitted.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference UninstallHostPatch_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("bulletinIds")] string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec) {
        // The array order _this, bulletinIds, spec mirrors the parameter list above, which is how
        // the base class pairs values with elements.
        object[] results = this.Invoke("UninstallHostPatch_Task", new object[] {
                    _this,
                    bulletinIds,
                    spec});
        // Returns the reference from returnval. A fault has already been thrown by Invoke before
        // this line is reached.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the uninstall request; the callback and asyncState are passed through to the
    /// base class untouched.
    /// </summary>
    public System.IAsyncResult BeginUninstallHostPatch_Task(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UninstallHostPatch_Task", new object[] {
                    _this,
                    bulletinIds,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Also where a failure from the asynchronous uninstall request is rethrown.
    /// </summary>
    public ManagedObjectReference EndUninstallHostPatch_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void UninstallHostPatch_TaskAsync(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec) {
        this.UninstallHostPatch_TaskAsync(_this, bulletinIds, spec, null);
    }
    
    /// <summary>
    /// Shares the lazy-delegate pattern. The first call on a client instance creates the delegate,
    /// and every later call reuses it.
    /// </summary>
    public void UninstallHostPatch_TaskAsync(ManagedObjectReference _this, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
        if ((this.UninstallHostPatch_TaskOperationCompleted == null)) {
            this.UninstallHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallHostPatch_TaskOperationCompleted);
        }
        this.InvokeAsync("UninstallHostPatch_Task", new object[] {
                    _this,
                    bulletinIds,
                    spec}, this.UninstallHostPatch_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Called once per completed UninstallHostPatch_Task request, with that request's own
    /// UserState.
    /// </summary>
    private void OnUninstallHostPatch_TaskOperationCompleted(object arg) {
        if ((this.UninstallHostPatch_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UninstallHostPatch_TaskCompleted(this, new UninstallHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Takes only spec besides _this, so the wrapped request body holds just these two child elements.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference QueryHostPatch_Task(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec) {
        // Synchronous query: the calling thread waits for the reply.
        object[] results = this.Invoke("QueryHostPatch_Task", new object[] {
                    _this,
                    spec});
        // As in the other _Task methods, the result is the single returnval reference at index 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// The callback receives the IAsyncResult, which must then be passed to EndQueryHostPatch_Task.
    /// </summary>
    public System.IAsyncResult BeginQueryHostPatch_Task(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryHostPatch_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Converts the stored reply to the returned reference, or rethrows the stored error.
    /// </summary>
    public ManagedObjectReference EndQueryHostPatch_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void QueryHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec) {
        this.QueryHostPatch_TaskAsync(_this, spec, null);
    }
    
    /// <summary>
    /// Passing the same userState for two overlapping calls makes them indistinguishable to
    /// CancelAsync and in the completion events.
    /// </summary>
    public void QueryHostPatch_TaskAsync(ManagedObjectReference _this, HostPatchManagerPatchManagerOperationSpec spec, object userState) {
        if ((this.QueryHostPatch_TaskOperationCompleted == null)) {
            this.QueryHostPatch_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostPatch_TaskOperationCompleted);
        }
        this.InvokeAsync("QueryHostPatch_Task", new object[] {
                    _this,
                    spec}, this.QueryHostPatch_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// QueryHostPatch_TaskCompleted receives the results array as it is, along with any error.
    /// </summary>
    private void OnQueryHostPatch_TaskOperationCompleted(object arg) {
        if ((this.QueryHostPatch_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryHostPatch_TaskCompleted(this, new QueryHostPatch_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Has no return attribute and no return value. The reply is only awaited so that faults still
/// surface as exceptions.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Refresh(ManagedObjectReference _this) {
        // The results array from Invoke is discarded because the reply carries no output values.
        this.Invoke("Refresh", new object[] {
                    _this});
    }
    
    /// <summary>
    /// Same request as Refresh; only the delivery of completion differs.
    /// </summary>
    public System.IAsyncResult BeginRefresh(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Refresh", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Nothing is returned, but EndInvoke is still what rethrows a fault. Skipping this call leaves
    /// a failed refresh unnoticed.
    /// </summary>
    public void EndRefresh(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null userState variant. Completion still raises RefreshCompleted, with a null UserState.
    /// </summary>
    public void RefreshAsync(ManagedObjectReference _this) {
        this.RefreshAsync(_this, null);
    }
    
    /// <summary>
    /// One completion delegate per client instance, created on the first call.
    /// </summary>
    public void RefreshAsync(ManagedObjectReference _this, object userState) {
        if ((this.RefreshOperationCompleted == null)) {
            this.RefreshOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshOperationCompleted);
        }
        this.InvokeAsync("Refresh", new object[] {
                    _this}, this.RefreshOperationCompleted, userState);
    }
    
    /// <summary>
    /// There is no result to deliver, so only the error, cancellation and user state are reported.
    /// </summary>
    private void OnRefreshOperationCompleted(object arg) {
        if ((this.RefreshCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A plain AsyncCompletedEventArgs is used because the operation returns no value.
            // Subscribers learn of success only by a null Error and a false Cancelled.
            this.RefreshCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// config is an array of HostPciPassthruConfig objects, each serialized as its own config element
/// under the wrapped request.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdatePassthruConfig(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("config")] HostPciPassthruConfig[] config) {
        // Blocks until the server replies; the empty reply is ignored.
        this.Invoke("UpdatePassthruConfig", new object[] {
                    _this,
                    config});
    }
    
    /// <summary>
    /// Asynchronous-pattern variant; pair each call with EndUpdatePassthruConfig to observe errors.
    /// </summary>
    public System.IAsyncResult BeginUpdatePassthruConfig(ManagedObjectReference _this, HostPciPassthruConfig[] config, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdatePassthruConfig", new object[] {
                    _this,
                    config}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any failure of the passthrough update; there is no result to return.
    /// </summary>
    public void EndUpdatePassthruConfig(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config) {
        this.UpdatePassthruConfigAsync(_this, config, null);
    }
    
    /// <summary>
    /// The config array is passed by reference to the base class. Changing its contents before
    /// serialization may change what is sent.
    /// </summary>
    public void UpdatePassthruConfigAsync(ManagedObjectReference _this, HostPciPassthruConfig[] config, object userState) {
        if ((this.UpdatePassthruConfigOperationCompleted == null)) {
            this.UpdatePassthruConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePassthruConfigOperationCompleted);
        }
        this.InvokeAsync("UpdatePassthruConfig", new object[] {
                    _this,
                    config}, this.UpdatePassthruConfigOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdatePassthruConfigCompleted with no result payload, only the status and user state.
    /// </summary>
    private void OnUpdatePassthruConfigOperationCompleted(object arg) {
        if ((this.UpdatePassthruConfigCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdatePassthruConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// key is an int with no Specified companion, so it is always sent. A value of 0 goes over the wire
/// as 0 rather than being omitted.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ConfigurePowerPolicy(ManagedObjectReference _this, int key) {
        // The two values pair with _this and key by position.
        this.Invoke("ConfigurePowerPolicy", new object[] {
                    _this,
                    key});
    }
    
    /// <summary>
    /// Begin form; key is boxed into the parameter array like any other value.
    /// </summary>
    public System.IAsyncResult BeginConfigurePowerPolicy(ManagedObjectReference _this, int key, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ConfigurePowerPolicy", new object[] {
                    _this,
                    key}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the asynchronous power-policy call and rethrows any error it recorded.
    /// </summary>
    public void EndConfigurePowerPolicy(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void ConfigurePowerPolicyAsync(ManagedObjectReference _this, int key) {
        this.ConfigurePowerPolicyAsync(_this, key, null);
    }
    
    /// <summary>
    /// Follows the same lazy-delegate and userState rules as every other Async method in this
    /// class.
    /// </summary>
    public void ConfigurePowerPolicyAsync(ManagedObjectReference _this, int key, object userState) {
        if ((this.ConfigurePowerPolicyOperationCompleted == null)) {
            this.ConfigurePowerPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigurePowerPolicyOperationCompleted);
        }
        this.InvokeAsync("ConfigurePowerPolicy", new object[] {
                    _this,
                    key}, this.ConfigurePowerPolicyOperationCompleted, userState);
    }
    
    /// <summary>
    /// Reports completion only; ConfigurePowerPolicy returns nothing to the caller.
    /// </summary>
    private void OnConfigurePowerPolicyOperationCompleted(object arg) {
        if ((this.ConfigurePowerPolicyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ConfigurePowerPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// id and policy are plain strings sent as sibling elements in the wrapped body.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateServicePolicy(ManagedObjectReference _this, string id, string policy) {
        // Array order id then policy must match the parameter order above. Swapping them would
        // send each value under the other element's name.
        this.Invoke("UpdateServicePolicy", new object[] {
                    _this,
                    id,
                    policy});
    }
    
    /// <summary>
    /// Same request body as the synchronous form, with callback and asyncState added for the
    /// asynchronous pattern.
    /// </summary>
    public System.IAsyncResult BeginUpdateServicePolicy(ManagedObjectReference _this, string id, string policy, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateServicePolicy", new object[] {
                    _this,
                    id,
                    policy}, callback, asyncState);
    }
    
    /// <summary>
    /// Required to learn whether the policy update failed, because Begin never throws server
    /// faults.
    /// </summary>
    public void EndUpdateServicePolicy(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy) {
        this.UpdateServicePolicyAsync(_this, id, policy, null);
    }
    
    /// <summary>
    /// userState travels with the request and returns in UpdateServicePolicyCompleted.
    /// </summary>
    public void UpdateServicePolicyAsync(ManagedObjectReference _this, string id, string policy, object userState) {
        if ((this.UpdateServicePolicyOperationCompleted == null)) {
            this.UpdateServicePolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServicePolicyOperationCompleted);
        }
        this.InvokeAsync("UpdateServicePolicy", new object[] {
                    _this,
                    id,
                    policy}, this.UpdateServicePolicyOperationCompleted, userState);
    }
    
    /// <summary>
    /// No result object exists, so the event carries only Error, Cancelled and UserState.
    /// </summary>
    private void OnUpdateServicePolicyOperationCompleted(object arg) {
        if ((this.UpdateServicePolicyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateServicePolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// The start, stop, restart and uninstall operations below share one signature, (_this, id). Only
/// the name string decides which server operation runs, so that string is the sole difference to
/// check when editing them.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void StartService(ManagedObjectReference _this, string id) {
        // Blocks until the server acknowledges the start request or returns a fault.
        this.Invoke("StartService", new object[] {
                    _this,
                    id});
    }
    
    /// <summary>
    /// Begin form of StartService.
    /// </summary>
    public System.IAsyncResult BeginStartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("StartService", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows a fault from the asynchronous start request.
    /// </summary>
    public void EndStartService(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void StartServiceAsync(ManagedObjectReference _this, string id) {
        this.StartServiceAsync(_this, id, null);
    }
    
    /// <summary>
    /// The delegate is created once; each call passes the id and its own userState.
    /// </summary>
    public void StartServiceAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.StartServiceOperationCompleted == null)) {
            this.StartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStartServiceOperationCompleted);
        }
        this.InvokeAsync("StartService", new object[] {
                    _this,
                    id}, this.StartServiceOperationCompleted, userState);
    }
    
    /// <summary>
    /// Delivers StartService completion, with no result beyond success or error.
    /// </summary>
    private void OnStartServiceOperationCompleted(object arg) {
        if ((this.StartServiceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.StartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Same shape as StartService; the name string StopService selects the operation.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void StopService(ManagedObjectReference _this, string id) {
        // The synchronous stop waits for the reply before returning.
        this.Invoke("StopService", new object[] {
                    _this,
                    id});
    }
    
    public System.IAsyncResult BeginStopService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("StopService", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    /// <summary>
    /// Must be called to observe failures of a stop started with BeginStopService.
    /// </summary>
    public void EndStopService(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void StopServiceAsync(ManagedObjectReference _this, string id) {
        this.StopServiceAsync(_this, id, null);
    }
    
    /// <summary>
    /// Stop requests started here complete through StopServiceCompleted.
    /// </summary>
    public void StopServiceAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.StopServiceOperationCompleted == null)) {
            this.StopServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStopServiceOperationCompleted);
        }
        this.InvokeAsync("StopService", new object[] {
                    _this,
                    id}, this.StopServiceOperationCompleted, userState);
    }
    
    /// <summary>
    /// Drops the outcome if no handler is attached to StopServiceCompleted.
    /// </summary>
    private void OnStopServiceOperationCompleted(object arg) {
        if ((this.StopServiceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.StopServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Identical parameters to StartService and StopService, sent under the name RestartService.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RestartService(ManagedObjectReference _this, string id) {
        // Waits for the server's reply; a fault throws from this line.
        this.Invoke("RestartService", new object[] {
                    _this,
                    id});
    }
    
    public System.IAsyncResult BeginRestartService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RestartService", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes an asynchronous restart and surfaces any error it recorded.
    /// </summary>
    public void EndRestartService(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RestartServiceAsync(ManagedObjectReference _this, string id) {
        this.RestartServiceAsync(_this, id, null);
    }
    
    /// <summary>
    /// Same lazy initialization; concurrent restarts stay distinct in their events only through
    /// different userState objects.
    /// </summary>
    public void RestartServiceAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.RestartServiceOperationCompleted == null)) {
            this.RestartServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestartServiceOperationCompleted);
        }
        this.InvokeAsync("RestartService", new object[] {
                    _this,
                    id}, this.RestartServiceOperationCompleted, userState);
    }
    
    /// <summary>
    /// No return value, so completion is reported with the plain AsyncCompletedEventArgs.
    /// </summary>
    private void OnRestartServiceOperationCompleted(object arg) {
        if ((this.RestartServiceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RestartServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Sends UninstallService with the single id value; the request shape matches the other service
/// calls.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UninstallService(ManagedObjectReference _this, string id) {
        // Blocks, then ignores the empty reply array.
        this.Invoke("UninstallService", new object[] {
                    _this,
                    id});
    }
    
    public System.IAsyncResult BeginUninstallService(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UninstallService", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    /// <summary>
    /// Required to see whether an asynchronous uninstall failed.
    /// </summary>
    public void EndUninstallService(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UninstallServiceAsync(ManagedObjectReference _this, string id) {
        this.UninstallServiceAsync(_this, id, null);
    }
    
    /// <summary>
    /// userState flows back in UninstallServiceCompleted unchanged.
    /// </summary>
    public void UninstallServiceAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.UninstallServiceOperationCompleted == null)) {
            this.UninstallServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallServiceOperationCompleted);
        }
        this.InvokeAsync("UninstallService", new object[] {
                    _this,
                    id}, this.UninstallServiceOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the uninstall outcome to subscribers through the synchronization context of the
    /// original call.
    /// </summary>
    private void OnUninstallServiceOperationCompleted(object arg) {
        if ((this.UninstallServiceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UninstallServiceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
/// <summary>
/// Takes only _this, like Refresh, so the wrapped body contains one child element.
/// </summary>
[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RefreshServices(ManagedObjectReference _this) {
        // Synchronous call whose reply carries no values; only faults matter here.
        this.Invoke("RefreshServices", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginRefreshServices(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RefreshServices", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes an asynchronous RefreshServices request and rethrows any recorded error.
    /// </summary>
    public void EndRefreshServices(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RefreshServicesAsync(ManagedObjectReference _this) {
        this.RefreshServicesAsync(_this, null);
    }
    
    /// <summary>
    /// The last operation in this class to follow the lazy-delegate pattern. Its own delegate field
    /// is separate from Refresh's, so the two events never cross.
    /// </summary>
    public void RefreshServicesAsync(ManagedObjectReference _this, object userState) {
        if ((this.RefreshServicesOperationCompleted == null)) {
            this.RefreshServicesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshServicesOperationCompleted);
        }
        this.InvokeAsync("RefreshServices", new object[] {
                    _this}, this.RefreshServicesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RefreshServicesCompleted with status only. Error must be checked, because a failed
    /// refresh arrives here as a normal completion.
    /// </summary>
    private void OnRefreshServicesOperationCompleted(object arg) {
        if ((this.RefreshServicesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RefreshServicesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
