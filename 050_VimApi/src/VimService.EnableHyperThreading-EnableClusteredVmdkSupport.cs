public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableHyperThreading(ManagedObjectReference _this) {
        // Sends the request and blocks until the response arrives. The name string must match this
        // method so the base class can find the SOAP metadata in the attribute above. A SOAP fault
        // is raised as an exception, because the operation returns nothing.
        this.Invoke("EnableHyperThreading", new object[] {
                    _this});
    }

    /// <remarks/>
    public System.IAsyncResult BeginEnableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking, in the Begin/End style. The callback runs when
        // the response is ready, and asyncState travels on the returned IAsyncResult for the
        // caller to read back.
        return this.BeginInvoke("EnableHyperThreading", new object[] {
                    _this}, callback, asyncState);
    }

    /// <remarks/>
    public void EndEnableHyperThreading(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult from BeginEnableHyperThreading. It waits if the response
        // has not arrived and rethrows any fault the call produced, so skipping this call hides
        // failures.
        this.EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void EnableHyperThreadingAsync(ManagedObjectReference _this) {
        // Forwards a null userState, so the completed handler sees null in UserState and cannot
        // tell this call apart from others started the same way.
        this.EnableHyperThreadingAsync(_this, null);
    }

    /// <remarks/>
    public void EnableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
        // The completion delegate is built on first use and kept in the field. Later calls reuse
        // that instance instead of allocating a new one each time.
        if ((this.EnableHyperThreadingOperationCompleted == null)) {
            this.EnableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableHyperThreadingOperationCompleted);
        }
        // Returns at once. When the response or an error arrives, the base class calls the
        // delegate above with an InvokeCompletedEventArgs, posted through the synchronization
        // context that was current when the call started, if there is one.
        this.InvokeAsync("EnableHyperThreading", new object[] {
                    _this}, this.EnableHyperThreadingOperationCompleted, userState);
    }

    /// <summary>
    /// Adapts the base class callback, which takes a plain object, to the public
    /// EnableHyperThreadingCompleted event.
    /// </summary>
    private void OnEnableHyperThreadingOperationCompleted(object arg) {
        // If nobody has subscribed, the outcome is dropped here, including any error, because
        // nothing else observes an event-style call.
        if ((this.EnableHyperThreadingCompleted != null)) {
            // The cast holds because InvokeAsync always passes an InvokeCompletedEventArgs to this
            // callback.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only Error, Cancelled and UserState are forwarded, since the operation has no
            // result. Handlers must check Error, because an async failure is reported there and
            // not thrown.
            this.EnableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DisableHyperThreading(ManagedObjectReference _this) {
        // Follows the same blocking path as EnableHyperThreading with only the operation name
        // changed. The one argument is the managed object the call targets.
        this.Invoke("DisableHyperThreading", new object[] {
                    _this});
    }

    /// <remarks/>
    public System.IAsyncResult BeginDisableHyperThreading(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts a non-blocking call. The returned IAsyncResult must later go to
        // EndDisableHyperThreading to finish the exchange and surface any fault.
        return this.BeginInvoke("DisableHyperThreading", new object[] {
                    _this}, callback, asyncState);
    }

    /// <remarks/>
    public void EndDisableHyperThreading(System.IAsyncResult asyncResult) {
        // Waits for the call if needed, then rethrows any fault. It returns nothing because the
        // operation has no result.
        this.EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void DisableHyperThreadingAsync(ManagedObjectReference _this) {
        // Forwards a null userState, so UserState in the completed event is null.
        this.DisableHyperThreadingAsync(_this, null);
    }

    /// <remarks/>
    public void DisableHyperThreadingAsync(ManagedObjectReference _this, object userState) {
        // Builds the callback once and reuses it for every later DisableHyperThreadingAsync call
        // on this instance.
        if ((this.DisableHyperThreadingOperationCompleted == null)) {
            this.DisableHyperThreadingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableHyperThreadingOperationCompleted);
        }
        // Returns at once. The base class later calls the delegate with the outcome and hands back
        // userState unchanged.
        this.InvokeAsync("DisableHyperThreading", new object[] {
                    _this}, this.DisableHyperThreadingOperationCompleted, userState);
    }

    /// <summary>
    /// Turns the base class completion into the DisableHyperThreadingCompleted event.
    /// </summary>
    private void OnDisableHyperThreadingOperationCompleted(object arg) {
        // With no subscriber, the result and any error are discarded.
        if ((this.DisableHyperThreadingCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Uses plain AsyncCompletedEventArgs because there is no return value to carry. A
            // failure appears only in Error.
            this.DisableHyperThreadingCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference SearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
        // Arguments are packed in the parameter order of this method. That order must match the
        // child elements of the wrapped request: _this first, then datastorePath, then searchSpec.
        object[] results = this.Invoke("SearchDatastore_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec});
        // Invoke returns the response parts as an array, and element 0 holds the value read from
        // the "returnval" element. By the vSphere API's _Task naming, this reference names a
        // server-side task, so the search may still be running when the method returns.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginSearchDatastore_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
        // Packs the same three arguments in the same order as the blocking call. A different order
        // here would serialize values into the wrong elements.
        return this.BeginInvoke("SearchDatastore_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec}, callback, asyncState);
    }

    /// <remarks/>
    public ManagedObjectReference EndSearchDatastore_Task(System.IAsyncResult asyncResult) {
        // Waits for the response if it has not arrived, and rethrows any fault from the call.
        object[] results = this.EndInvoke(asyncResult);
        // Reads the task reference from element 0, just as the blocking method does.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
        // Forwards a null userState to the full overload.
        this.SearchDatastore_TaskAsync(_this, datastorePath, searchSpec, null);
    }

    /// <remarks/>
    public void SearchDatastore_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
        // Builds the callback once per instance and reuses it.
        if ((this.SearchDatastore_TaskOperationCompleted == null)) {
            this.SearchDatastore_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastore_TaskOperationCompleted);
        }
        // Starts the search request and returns at once. The outcome arrives through the callback
        // with userState attached.
        this.InvokeAsync("SearchDatastore_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec}, this.SearchDatastore_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Bridges the base class callback to SearchDatastore_TaskCompleted.
    /// </summary>
    private void OnSearchDatastore_TaskOperationCompleted(object arg) {
        // With no subscriber, the returned reference and any error are lost.
        if ((this.SearchDatastore_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Unlike the void operations, this passes the whole Results array into the typed event
            // args, so the handler can reach the returned reference.
            this.SearchDatastore_TaskCompleted(this, new SearchDatastore_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference SearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
        // Has the same shape as SearchDatastore_Task, with the same three arguments in the same
        // order. Only the operation name differs, and it must match this method name for the
        // metadata lookup.
        object[] results = this.Invoke("SearchDatastoreSubFolders_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec});
        // Element 0 is the "returnval" reference. By the _Task naming it names a task, so the
        // search may not be finished when this returns.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginSearchDatastoreSubFolders_Task(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, System.AsyncCallback callback, object asyncState) {
        // Packs the arguments in the same order as the blocking call and returns an IAsyncResult
        // for EndSearchDatastoreSubFolders_Task.
        return this.BeginInvoke("SearchDatastoreSubFolders_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec}, callback, asyncState);
    }

    /// <remarks/>
    public ManagedObjectReference EndSearchDatastoreSubFolders_Task(System.IAsyncResult asyncResult) {
        // Blocks until completion if needed, and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Casts the single response part to the reference type.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec) {
        // Forwards a null userState.
        this.SearchDatastoreSubFolders_TaskAsync(_this, datastorePath, searchSpec, null);
    }

    /// <remarks/>
    public void SearchDatastoreSubFolders_TaskAsync(ManagedObjectReference _this, string datastorePath, HostDatastoreBrowserSearchSpec searchSpec, object userState) {
        // Creates the delegate only on the first async call through this instance.
        if ((this.SearchDatastoreSubFolders_TaskOperationCompleted == null)) {
            this.SearchDatastoreSubFolders_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchDatastoreSubFolders_TaskOperationCompleted);
        }
        // Returns at once. The outcome comes back through the delegate.
        this.InvokeAsync("SearchDatastoreSubFolders_Task", new object[] {
                    _this,
                    datastorePath,
                    searchSpec}, this.SearchDatastoreSubFolders_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the base class completion to SearchDatastoreSubFolders_TaskCompleted.
    /// </summary>
    private void OnSearchDatastoreSubFolders_TaskOperationCompleted(object arg) {
        // With no subscriber, the result is discarded.
        if ((this.SearchDatastoreSubFolders_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands over the Results array so the handler can read the returned reference. Error
            // must be checked first.
            this.SearchDatastoreSubFolders_TaskCompleted(this, new SearchDatastoreSubFolders_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteFile(ManagedObjectReference _this, string datastorePath) {
        // Sends _this and datastorePath in that order, and blocks until the server replies. A SOAP
        // fault becomes an exception, and success returns nothing.
        this.Invoke("DeleteFile", new object[] {
                    _this,
                    datastorePath});
    }

    /// <remarks/>
    public System.IAsyncResult BeginDeleteFile(ManagedObjectReference _this, string datastorePath, System.AsyncCallback callback, object asyncState) {
        // Starts the delete without blocking. EndDeleteFile must be called to learn whether it
        // failed.
        return this.BeginInvoke("DeleteFile", new object[] {
                    _this,
                    datastorePath}, callback, asyncState);
    }

    /// <remarks/>
    public void EndDeleteFile(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the delete. It has no return value.
        this.EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath) {
        // Forwards a null userState.
        this.DeleteFileAsync(_this, datastorePath, null);
    }

    /// <remarks/>
    public void DeleteFileAsync(ManagedObjectReference _this, string datastorePath, object userState) {
        // Builds the callback once and reuses it for later deletes.
        if ((this.DeleteFileOperationCompleted == null)) {
            this.DeleteFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteFileOperationCompleted);
        }
        // Returns at once. The result is reported through DeleteFileCompleted.
        this.InvokeAsync("DeleteFile", new object[] {
                    _this,
                    datastorePath}, this.DeleteFileOperationCompleted, userState);
    }

    /// <summary>
    /// Adapts the base class callback to the DeleteFileCompleted event.
    /// </summary>
    private void OnDeleteFileOperationCompleted(object arg) {
        // With no subscriber, a failed delete goes unnoticed.
        if ((this.DeleteFileCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Carries only the status fields because the operation has no result.
            this.DeleteFileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // The second argument is another managed object reference, sent as the datastore element
        // after _this.
        this.Invoke("UpdateLocalSwapDatastore", new object[] {
                    _this,
                    datastore});
    }

    /// <remarks/>
    public System.IAsyncResult BeginUpdateLocalSwapDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Starts the call without blocking. The IAsyncResult must be passed to
        // EndUpdateLocalSwapDatastore.
        return this.BeginInvoke("UpdateLocalSwapDatastore", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <remarks/>
    public void EndUpdateLocalSwapDatastore(System.IAsyncResult asyncResult) {
        // Completes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Forwards a null userState.
        this.UpdateLocalSwapDatastoreAsync(_this, datastore, null);
    }

    /// <remarks/>
    public void UpdateLocalSwapDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        // Builds the callback once per instance.
        if ((this.UpdateLocalSwapDatastoreOperationCompleted == null)) {
            this.UpdateLocalSwapDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLocalSwapDatastoreOperationCompleted);
        }
        // Returns at once. The outcome comes back through the delegate.
        this.InvokeAsync("UpdateLocalSwapDatastore", new object[] {
                    _this,
                    datastore}, this.UpdateLocalSwapDatastoreOperationCompleted, userState);
    }

    /// <summary>
    /// Raises UpdateLocalSwapDatastoreCompleted from the base class callback.
    /// </summary>
    private void OnUpdateLocalSwapDatastoreOperationCompleted(object arg) {
        // With no subscriber, the outcome is dropped.
        if ((this.UpdateLocalSwapDatastoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the status fields are forwarded, because the operation returns nothing.
            this.UpdateLocalSwapDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostScsiDisk[] QueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Sends _this and datastore in order, and blocks for the reply.
        object[] results = this.Invoke("QueryAvailableDisksForVmfs", new object[] {
                    _this,
                    datastore});
        // Element 0 holds the "returnval" elements, deserialized as an array of HostScsiDisk.
        return ((HostScsiDisk[])(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginQueryAvailableDisksForVmfs(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Begins the same query without blocking.
        return this.BeginInvoke("QueryAvailableDisksForVmfs", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <remarks/>
    public HostScsiDisk[] EndQueryAvailableDisksForVmfs(System.IAsyncResult asyncResult) {
        // Waits if needed, rethrows any fault, then reads the array from element 0.
        object[] results = this.EndInvoke(asyncResult);
        // Uses the same cast as the blocking call.
        return ((HostScsiDisk[])(results[0]));
    }

    /// <remarks/>
    public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Forwards a null userState.
        this.QueryAvailableDisksForVmfsAsync(_this, datastore, null);
    }

    /// <remarks/>
    public void QueryAvailableDisksForVmfsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        // Builds the callback once and reuses it.
        if ((this.QueryAvailableDisksForVmfsOperationCompleted == null)) {
            this.QueryAvailableDisksForVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableDisksForVmfsOperationCompleted);
        }
        // Starts the query and returns at once.
        this.InvokeAsync("QueryAvailableDisksForVmfs", new object[] {
                    _this,
                    datastore}, this.QueryAvailableDisksForVmfsOperationCompleted, userState);
    }

    /// <summary>
    /// Bridges completion to QueryAvailableDisksForVmfsCompleted.
    /// </summary>
    private void OnQueryAvailableDisksForVmfsOperationCompleted(object arg) {
        // With no subscriber, the disk list is discarded.
        if ((this.QueryAvailableDisksForVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the Results array to the typed args so the handler can reach the disk array.
            this.QueryAvailableDisksForVmfsCompleted(this, new QueryAvailableDisksForVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VmfsDatastoreOption[] QueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, [System.Xml.Serialization.XmlIgnoreAttribute()] bool vmfsMajorVersionSpecified) {
        // The flag is marked XmlIgnore, so it is never sent itself. Under XmlSerializer's
        // Specified convention, it decides whether vmfsMajorVersion is written. For example,
        // passing 6 with false sends no version element at all, while 6 with true sends 6.
        object[] results = this.Invoke("QueryVmfsDatastoreCreateOptions", new object[] {
                    _this,
                    devicePath,
                    vmfsMajorVersion,
                    vmfsMajorVersionSpecified});
        // Element 0 holds the options read from "returnval".
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginQueryVmfsDatastoreCreateOptions(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified, System.AsyncCallback callback, object asyncState) {
        // The flag needs no attribute in this overload, because serialization follows the metadata
        // of the blocking method found by name. The flag must still be packed right after the
        // version.
        return this.BeginInvoke("QueryVmfsDatastoreCreateOptions", new object[] {
                    _this,
                    devicePath,
                    vmfsMajorVersion,
                    vmfsMajorVersionSpecified}, callback, asyncState);
    }

    /// <remarks/>
    public VmfsDatastoreOption[] EndQueryVmfsDatastoreCreateOptions(System.IAsyncResult asyncResult) {
        // Completes the call, rethrowing any fault, and returns the options array.
        object[] results = this.EndInvoke(asyncResult);
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified) {
        // Forwards every argument unchanged, with a null userState.
        this.QueryVmfsDatastoreCreateOptionsAsync(_this, devicePath, vmfsMajorVersion, vmfsMajorVersionSpecified, null);
    }

    /// <remarks/>
    public void QueryVmfsDatastoreCreateOptionsAsync(ManagedObjectReference _this, string devicePath, int vmfsMajorVersion, bool vmfsMajorVersionSpecified, object userState) {
        // Builds the callback once per instance.
        if ((this.QueryVmfsDatastoreCreateOptionsOperationCompleted == null)) {
            this.QueryVmfsDatastoreCreateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreCreateOptionsOperationCompleted);
        }
        // Packs all four arguments in the same order as the blocking method, then returns at once.
        this.InvokeAsync("QueryVmfsDatastoreCreateOptions", new object[] {
                    _this,
                    devicePath,
                    vmfsMajorVersion,
                    vmfsMajorVersionSpecified}, this.QueryVmfsDatastoreCreateOptionsOperationCompleted, userState);
    }

    /// <summary>
    /// Raises QueryVmfsDatastoreCreateOptionsCompleted from the base class callback.
    /// </summary>
    private void OnQueryVmfsDatastoreCreateOptionsOperationCompleted(object arg) {
        if ((this.QueryVmfsDatastoreCreateOptionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards the Results array so the handler can read the options.
            this.QueryVmfsDatastoreCreateOptionsCompleted(this, new QueryVmfsDatastoreCreateOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
        // Sends _this and the create spec, and blocks for the reply.
        object[] results = this.Invoke("CreateVmfsDatastore", new object[] {
                    _this,
                    spec});
        // Casts element 0, the "returnval" reference, to the result type.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginCreateVmfsDatastore(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, System.AsyncCallback callback, object asyncState) {
        // Begins the create without blocking. EndCreateVmfsDatastore yields the reference.
        return this.BeginInvoke("CreateVmfsDatastore", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }

    /// <remarks/>
    public ManagedObjectReference EndCreateVmfsDatastore(System.IAsyncResult asyncResult) {
        // Waits if needed and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec) {
        // Forwards a null userState.
        this.CreateVmfsDatastoreAsync(_this, spec, null);
    }

    /// <remarks/>
    public void CreateVmfsDatastoreAsync(ManagedObjectReference _this, VmfsDatastoreCreateSpec spec, object userState) {
        // Builds the callback once and reuses it.
        if ((this.CreateVmfsDatastoreOperationCompleted == null)) {
            this.CreateVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVmfsDatastoreOperationCompleted);
        }
        // Starts the create and returns at once.
        this.InvokeAsync("CreateVmfsDatastore", new object[] {
                    _this,
                    spec}, this.CreateVmfsDatastoreOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards completion to CreateVmfsDatastoreCompleted.
    /// </summary>
    private void OnCreateVmfsDatastoreOperationCompleted(object arg) {
        if ((this.CreateVmfsDatastoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Includes Results so the handler can reach the returned reference.
            this.CreateVmfsDatastoreCompleted(this, new CreateVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VmfsDatastoreOption[] QueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, [System.Xml.Serialization.XmlIgnoreAttribute()] bool suppressExpandCandidatesSpecified) {
        // suppressExpandCandidatesSpecified follows the same Specified rule. With false, the
        // boolean is not sent whatever its value. With true, both true and false are written.
        object[] results = this.Invoke("QueryVmfsDatastoreExtendOptions", new object[] {
                    _this,
                    datastore,
                    devicePath,
                    suppressExpandCandidates,
                    suppressExpandCandidatesSpecified});
        // Element 0 holds the extend options.
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginQueryVmfsDatastoreExtendOptions(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, System.AsyncCallback callback, object asyncState) {
        // Packs all five values in the same order as the blocking call.
        return this.BeginInvoke("QueryVmfsDatastoreExtendOptions", new object[] {
                    _this,
                    datastore,
                    devicePath,
                    suppressExpandCandidates,
                    suppressExpandCandidatesSpecified}, callback, asyncState);
    }

    /// <remarks/>
    public VmfsDatastoreOption[] EndQueryVmfsDatastoreExtendOptions(System.IAsyncResult asyncResult) {
        // Completes the call and returns the options array.
        object[] results = this.EndInvoke(asyncResult);
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified) {
        // Forwards a null userState.
        this.QueryVmfsDatastoreExtendOptionsAsync(_this, datastore, devicePath, suppressExpandCandidates, suppressExpandCandidatesSpecified, null);
    }

    /// <remarks/>
    public void QueryVmfsDatastoreExtendOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string devicePath, bool suppressExpandCandidates, bool suppressExpandCandidatesSpecified, object userState) {
        // Builds the callback on first use only.
        if ((this.QueryVmfsDatastoreExtendOptionsOperationCompleted == null)) {
            this.QueryVmfsDatastoreExtendOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExtendOptionsOperationCompleted);
        }
        // Starts the query and returns at once.
        this.InvokeAsync("QueryVmfsDatastoreExtendOptions", new object[] {
                    _this,
                    datastore,
                    devicePath,
                    suppressExpandCandidates,
                    suppressExpandCandidatesSpecified}, this.QueryVmfsDatastoreExtendOptionsOperationCompleted, userState);
    }

    /// <summary>
    /// Raises QueryVmfsDatastoreExtendOptionsCompleted from the base class callback.
    /// </summary>
    private void OnQueryVmfsDatastoreExtendOptionsOperationCompleted(object arg) {
        if ((this.QueryVmfsDatastoreExtendOptionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results through for the typed event args.
            this.QueryVmfsDatastoreExtendOptionsCompleted(this, new QueryVmfsDatastoreExtendOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VmfsDatastoreOption[] QueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Sends _this and datastore, and blocks for the reply.
        object[] results = this.Invoke("QueryVmfsDatastoreExpandOptions", new object[] {
                    _this,
                    datastore});
        // Element 0 holds the expand options.
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginQueryVmfsDatastoreExpandOptions(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Begins the query without blocking.
        return this.BeginInvoke("QueryVmfsDatastoreExpandOptions", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <remarks/>
    public VmfsDatastoreOption[] EndQueryVmfsDatastoreExpandOptions(System.IAsyncResult asyncResult) {
        // Rethrows any fault, then reads the options.
        object[] results = this.EndInvoke(asyncResult);
        return ((VmfsDatastoreOption[])(results[0]));
    }

    /// <remarks/>
    public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Forwards a null userState.
        this.QueryVmfsDatastoreExpandOptionsAsync(_this, datastore, null);
    }

    /// <remarks/>
    public void QueryVmfsDatastoreExpandOptionsAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        // Builds the callback once per instance.
        if ((this.QueryVmfsDatastoreExpandOptionsOperationCompleted == null)) {
            this.QueryVmfsDatastoreExpandOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsDatastoreExpandOptionsOperationCompleted);
        }
        // Returns at once, and the outcome arrives through the delegate.
        this.InvokeAsync("QueryVmfsDatastoreExpandOptions", new object[] {
                    _this,
                    datastore}, this.QueryVmfsDatastoreExpandOptionsOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards completion to QueryVmfsDatastoreExpandOptionsCompleted.
    /// </summary>
    private void OnQueryVmfsDatastoreExpandOptionsOperationCompleted(object arg) {
        if ((this.QueryVmfsDatastoreExpandOptionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results through so the handler can read the options.
            this.QueryVmfsDatastoreExpandOptionsCompleted(this, new QueryVmfsDatastoreExpandOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExtendVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec) {
        // Sends _this, datastore and spec in that order, and blocks for the reply.
        object[] results = this.Invoke("ExtendVmfsDatastore", new object[] {
                    _this,
                    datastore,
                    spec});
        // Casts element 0 to the returned reference.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public System.IAsyncResult BeginExtendVmfsDatastore(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec, System.AsyncCallback callback, object asyncState) {
        // Begins the extend without blocking.
        return this.BeginInvoke("ExtendVmfsDatastore", new object[] {
                    _this,
                    datastore,
                    spec}, callback, asyncState);
    }

    /// <remarks/>
    public ManagedObjectReference EndExtendVmfsDatastore(System.IAsyncResult asyncResult) {
        // Waits, rethrows any fault, and reads the reference.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    /// <remarks/>
    public void ExtendVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec) {
        // Forwards a null userState.
        this.ExtendVmfsDatastoreAsync(_this, datastore, spec, null);
    }

    /// <remarks/>
    public void ExtendVmfsDatastoreAsync(ManagedObjectReference _this, ManagedObjectReference datastore, VmfsDatastoreExtendSpec spec, object userState) {
        // Builds the callback once and reuses it.
        if ((this.ExtendVmfsDatastoreOperationCompleted == null)) {
            this.ExtendVmfsDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVmfsDatastoreOperationCompleted);
        }
        // Packs the three arguments and returns at once.
        this.InvokeAsync("ExtendVmfsDatastore", new object[] {
                    _this,
                    datastore,
                    spec}, this.ExtendVmfsDatastoreOperationCompleted, userState);
    }

    /// <summary>
    /// Raises ExtendVmfsDatastoreCompleted from the base class callback.
    /// </summary>
    private void OnExtendVmfsDatastoreOperationCompleted(object arg) {
        if ((this.ExtendVmfsDatastoreCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Includes Results so the handler can reach the reference.
            this.ExtendVmfsDatastoreCompleted(this, new ExtendVmfsDatastoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Sends _this and datastore, and blocks. A fault becomes an exception, and success returns
        // nothing.
        this.Invoke("EnableClusteredVmdkSupport", new object[] {
                    _this,
                    datastore});
    }

    /// <remarks/>
    public System.IAsyncResult BeginEnableClusteredVmdkSupport(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        // Begins the call without blocking. EndEnableClusteredVmdkSupport must be called to see
        // any failure.
        return this.BeginInvoke("EnableClusteredVmdkSupport", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }

    /// <remarks/>
    public void EndEnableClusteredVmdkSupport(System.IAsyncResult asyncResult) {
        // Rethrows any fault from the call.
        this.EndInvoke(asyncResult);
    }

    /// <remarks/>
    public void EnableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        // Forwards a null userState.
        this.EnableClusteredVmdkSupportAsync(_this, datastore, null);
    }

    /// <remarks/>
    public void EnableClusteredVmdkSupportAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        // Builds the completion delegate on first use and keeps it for later calls.
        if ((this.EnableClusteredVmdkSupportOperationCompleted == null)) {
            this.EnableClusteredVmdkSupportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableClusteredVmdkSupportOperationCompleted);
        }
        // Starts the call and returns at once. The outcome comes back with userState through the
        // stored delegate.
        this.InvokeAsync("EnableClusteredVmdkSupport", new object[] {
                    _this,
                    datastore}, this.EnableClusteredVmdkSupportOperationCompleted, userState);
    }
}
