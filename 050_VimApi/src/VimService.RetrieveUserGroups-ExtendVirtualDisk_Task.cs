/*
 * Wraps a run of vim25 SOAP operations as methods on a SoapHttpClientProtocol proxy: user and
 * group lookup, vApp configuration, linking, cloning, export and power control, and virtual disk
 * create, delete, move, copy and extend. An operation can be reached in up to three ways: a
 * blocking method that passes the operation name and a positional argument array to Invoke, a
 * Begin/End pair over BeginInvoke and EndInvoke, and an event-based ...Async pair over
 * InvokeAsync. Each async route keeps one lazily created SendOrPostCallback field, which carries
 * completion into a private On...Completed handler that raises the public event. Operations with a
 * result return element 0 of the response array as a ManagedObjectReference.
 */
using System.Xml.Serialization;
using System.ComponentModel;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Convenience overload that forwards every argument unchanged with a null user state, so the
    /// completion event reports UserState as null and a handler cannot tell overlapping calls apart
    /// by token.
    /// </summary>
    public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
        this.RetrieveUserGroupsAsync(_this, domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups, null);
    }
    
    /// <summary>
    /// Starts RetrieveUserGroups without blocking; InvokeAsync finds the operation's SOAP metadata
    /// by the name string, so the array below must list the values in the declared parameter order:
    /// three booleans after the four strings.
    /// </summary>
    public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, object userState) {
        // The callback delegate is built on first use and then reused for every later call; if two
        // threads race here, each builds an equivalent delegate to the same handler, so whichever
        // one is stored behaves the same.
        if ((this.RetrieveUserGroupsOperationCompleted == null)) {
            this.RetrieveUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveUserGroupsOperationCompleted);
        }
        // InvokeAsync captures the current synchronization context through an async operation, so
        // the completion callback runs on that context, for example the UI thread in a Windows
        // Forms app, rather than on a network thread.
        this.InvokeAsync("RetrieveUserGroups", new object[] {
                    _this,
                    domain,
                    searchStr,
                    belongsToGroup,
                    belongsToUser,
                    exactMatch,
                    findUsers,
                    findGroups}, this.RetrieveUserGroupsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once per finished RetrieveUserGroups call and turns the generic completion data into
    /// the typed event args that callers see.
    /// </summary>
    private void OnRetrieveUserGroupsOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any SOAP fault or transport error,
        // because nothing else reads it.
        if ((this.RetrieveUserGroupsCompleted != null)) {
            // The cast holds because InvokeAsync always passes an InvokeCompletedEventArgs to the
            // callback it was given.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed over as the whole array; the typed args class decides which
            // element to expose, while Error, Cancelled and UserState pass straight through.
            this.RetrieveUserGroupsCompleted(this, new RetrieveUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The first attribute argument is the SOAPAction header value; Literal use with Wrapped style
    /// means the body holds one UpdateVAppConfig element in urn:vim25 with one child element per
    /// parameter, in order.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateVAppConfig(ManagedObjectReference _this, VAppConfigSpec spec) {
        // The result array from Invoke is ignored since the operation has no return value, but a
        // SOAP fault from the server still surfaces here as an exception.
        this.Invoke("UpdateVAppConfig", new object[] {
                    _this,
                    spec});
    }
    
    /// <summary>
    /// Begins the same request without blocking; the returned IAsyncResult must later go to
    /// EndUpdateVAppConfig to finish the call and observe any failure.
    /// </summary>
    public System.IAsyncResult BeginUpdateVAppConfig(ManagedObjectReference _this, VAppConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateVAppConfig", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the call started by BeginUpdateVAppConfig completes and rethrows any fault it
    /// produced; nothing is returned because the operation is void.
    /// </summary>
    public void EndUpdateVAppConfig(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Same as the four-argument overload with userState set to null.
    /// </summary>
    public void UpdateVAppConfigAsync(ManagedObjectReference _this, VAppConfigSpec spec) {
        this.UpdateVAppConfigAsync(_this, spec, null);
    }
    
    /// <summary>
    /// Event-based form of UpdateVAppConfig; the result arrives through the
    /// UpdateVAppConfigCompleted event, not as a return value.
    /// </summary>
    public void UpdateVAppConfigAsync(ManagedObjectReference _this, VAppConfigSpec spec, object userState) {
        if ((this.UpdateVAppConfigOperationCompleted == null)) {
            this.UpdateVAppConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVAppConfigOperationCompleted);
        }
        this.InvokeAsync("UpdateVAppConfig", new object[] {
                    _this,
                    spec}, this.UpdateVAppConfigOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for UpdateVAppConfigAsync, invoked through the cached callback field.
    /// </summary>
    private void OnUpdateVAppConfigOperationCompleted(object arg) {
        if ((this.UpdateVAppConfigCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A plain AsyncCompletedEventArgs is used because a void operation has no result to
            // carry; Results from the completion data is dropped.
            this.UpdateVAppConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The XmlElement attributes on the array parameters make each item a repeated addChangeSet or
    /// removeSet element with no wrapping element; a null array writes no elements at all.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateLinkedChildren(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("addChangeSet")] VirtualAppLinkInfo[] addChangeSet, [System.Xml.Serialization.XmlElementAttribute("removeSet")] ManagedObjectReference[] removeSet) {
        // Both sets go in one request, so additions and removals reach the server together rather
        // than as two calls.
        this.Invoke("UpdateLinkedChildren", new object[] {
                    _this,
                    addChangeSet,
                    removeSet});
    }
    
    /// <summary>
    /// Asynchronous start of UpdateLinkedChildren; the XML element names still come from the
    /// attributes on the synchronous method, because BeginInvoke looks up metadata by the operation
    /// name.
    /// </summary>
    public System.IAsyncResult BeginUpdateLinkedChildren(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateLinkedChildren", new object[] {
                    _this,
                    addChangeSet,
                    removeSet}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes a BeginUpdateLinkedChildren call; calling it blocks until the response arrives and
    /// surfaces any fault as an exception.
    /// </summary>
    public void EndUpdateLinkedChildren(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Delegates with a null user state.
    /// </summary>
    public void UpdateLinkedChildrenAsync(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet) {
        this.UpdateLinkedChildrenAsync(_this, addChangeSet, removeSet, null);
    }
    
    /// <summary>
    /// Reuses one cached callback for all UpdateLinkedChildren async calls; each call's identity
    /// travels only in userState.
    /// </summary>
    public void UpdateLinkedChildrenAsync(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet, object userState) {
        if ((this.UpdateLinkedChildrenOperationCompleted == null)) {
            this.UpdateLinkedChildrenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLinkedChildrenOperationCompleted);
        }
        this.InvokeAsync("UpdateLinkedChildren", new object[] {
                    _this,
                    addChangeSet,
                    removeSet}, this.UpdateLinkedChildrenOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateLinkedChildrenCompleted with no result payload, since the operation is void.
    /// </summary>
    private void OnUpdateLinkedChildrenOperationCompleted(object arg) {
        if ((this.UpdateLinkedChildrenCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateLinkedChildrenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The return attribute tells the serializer the result is the returnval element of the
    /// response, which becomes element 0 of the array Invoke returns.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CloneVApp_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec) {
        // Arguments go in declared order: the object acted on, the new name, the target reference
        // and the clone spec.
        object[] results = this.Invoke("CloneVApp_Task", new object[] {
                    _this,
                    name,
                    target,
                    spec});
        // The result is a reference to a server-side task rather than the cloned vApp itself; the
        // cast throws InvalidCastException if the deserialized value is of another type and yields
        // null if the element was absent.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts CloneVApp_Task without blocking; pair with EndCloneVApp_Task to get the task
    /// reference.
    /// </summary>
    public System.IAsyncResult BeginCloneVApp_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CloneVApp_Task", new object[] {
                    _this,
                    name,
                    target,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke returns the same result array the blocking form reads, so element 0 is the
    /// returnval reference.
    /// </summary>
    public ManagedObjectReference EndCloneVApp_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Forwards to the overload below with a null user state.
    /// </summary>
    public void CloneVApp_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec) {
        this.CloneVApp_TaskAsync(_this, name, target, spec, null);
    }
    
    /// <summary>
    /// Event-based CloneVApp_Task; the task reference arrives through CloneVApp_TaskCompleted.
    /// </summary>
    public void CloneVApp_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec, object userState) {
        if ((this.CloneVApp_TaskOperationCompleted == null)) {
            this.CloneVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneVApp_TaskOperationCompleted);
        }
        this.InvokeAsync("CloneVApp_Task", new object[] {
                    _this,
                    name,
                    target,
                    spec}, this.CloneVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for CloneVApp_TaskAsync.
    /// </summary>
    private void OnCloneVApp_TaskOperationCompleted(object arg) {
        if ((this.CloneVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args receive the raw Results array so a subscriber can read the returned
            // reference from it.
            this.CloneVApp_TaskCompleted(this, new CloneVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ExportVApp takes only the target reference and returns one reference from returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExportVApp(ManagedObjectReference _this) {
        // A one-element argument array, matching the single _this parameter.
        object[] results = this.Invoke("ExportVApp", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form with only the target reference plus the usual callback and state.
    /// </summary>
    public System.IAsyncResult BeginExportVApp(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ExportVApp", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the reference from the response; any fault is rethrown here instead of at Begin.
    /// </summary>
    public ManagedObjectReference EndExportVApp(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null user state.
    /// </summary>
    public void ExportVAppAsync(ManagedObjectReference _this) {
        this.ExportVAppAsync(_this, null);
    }
    
    /// <summary>
    /// Lazily creates the ExportVApp callback, then starts the request with the caller's token.
    /// </summary>
    public void ExportVAppAsync(ManagedObjectReference _this, object userState) {
        if ((this.ExportVAppOperationCompleted == null)) {
            this.ExportVAppOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExportVAppOperationCompleted);
        }
        this.InvokeAsync("ExportVApp", new object[] {
                    _this}, this.ExportVAppOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ExportVAppCompleted with the raw results, error, cancellation flag and token from the
    /// completion data.
    /// </summary>
    private void OnExportVAppOperationCompleted(object arg) {
        if ((this.ExportVAppCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ExportVAppCompleted(this, new ExportVAppCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Powers on through a task-returning operation: the call returns once the server hands back a
    /// task reference, which is element 0 of the response.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference PowerOnVApp_Task(ManagedObjectReference _this) {
        object[] results = this.Invoke("PowerOnVApp_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of PowerOnVApp_Task.
    /// </summary>
    public System.IAsyncResult BeginPowerOnVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PowerOnVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes a BeginPowerOnVApp_Task call and returns the task reference.
    /// </summary>
    public ManagedObjectReference EndPowerOnVApp_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void PowerOnVApp_TaskAsync(ManagedObjectReference _this) {
        this.PowerOnVApp_TaskAsync(_this, null);
    }
    
    /// <summary>
    /// Event-based PowerOnVApp_Task; shares the same pattern of one cached callback per operation.
    /// </summary>
    public void PowerOnVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.PowerOnVApp_TaskOperationCompleted == null)) {
            this.PowerOnVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnVApp_TaskOperationCompleted);
        }
        this.InvokeAsync("PowerOnVApp_Task", new object[] {
                    _this}, this.PowerOnVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for PowerOnVApp_TaskAsync; no subscriber means the task reference is
    /// discarded.
    /// </summary>
    private void OnPowerOnVApp_TaskOperationCompleted(object arg) {
        if ((this.PowerOnVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.PowerOnVApp_TaskCompleted(this, new PowerOnVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The force flag is a plain bool with no Specified partner, so it is always written to the
    /// request, as true or false.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference PowerOffVApp_Task(ManagedObjectReference _this, bool force) {
        // Sends the target and the force flag, in that order, as child elements of the
        // PowerOffVApp_Task element.
        object[] results = this.Invoke("PowerOffVApp_Task", new object[] {
                    _this,
                    force});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of PowerOffVApp_Task; force is placed in the argument array before callback and
    /// state are passed separately.
    /// </summary>
    public System.IAsyncResult BeginPowerOffVApp_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PowerOffVApp_Task", new object[] {
                    _this,
                    force}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the task reference from a completed BeginPowerOffVApp_Task call.
    /// </summary>
    public ManagedObjectReference EndPowerOffVApp_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void PowerOffVApp_TaskAsync(ManagedObjectReference _this, bool force) {
        this.PowerOffVApp_TaskAsync(_this, force, null);
    }
    
    /// <summary>
    /// Event-based PowerOffVApp_Task; userState is returned unchanged in the completion args.
    /// </summary>
    public void PowerOffVApp_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
        if ((this.PowerOffVApp_TaskOperationCompleted == null)) {
            this.PowerOffVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOffVApp_TaskOperationCompleted);
        }
        this.InvokeAsync("PowerOffVApp_Task", new object[] {
                    _this,
                    force}, this.PowerOffVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler that raises PowerOffVApp_TaskCompleted.
    /// </summary>
    private void OnPowerOffVApp_TaskOperationCompleted(object arg) {
        if ((this.PowerOffVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.PowerOffVApp_TaskCompleted(this, new PowerOffVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Suspend takes only the target reference and returns a task reference.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference SuspendVApp_Task(ManagedObjectReference _this) {
        object[] results = this.Invoke("SuspendVApp_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginSuspendVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SuspendVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes a BeginSuspendVApp_Task call and casts element 0 to the returned reference.
    /// </summary>
    public ManagedObjectReference EndSuspendVApp_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void SuspendVApp_TaskAsync(ManagedObjectReference _this) {
        this.SuspendVApp_TaskAsync(_this, null);
    }
    
    /// <summary>
    /// Event-based SuspendVApp_Task with the lazily created callback.
    /// </summary>
    public void SuspendVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.SuspendVApp_TaskOperationCompleted == null)) {
            this.SuspendVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSuspendVApp_TaskOperationCompleted);
        }
        this.InvokeAsync("SuspendVApp_Task", new object[] {
                    _this}, this.SuspendVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises SuspendVApp_TaskCompleted when a subscriber is attached.
    /// </summary>
    private void OnSuspendVApp_TaskOperationCompleted(object arg) {
        if ((this.SuspendVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SuspendVApp_TaskCompleted(this, new SuspendVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The lower-case operation name is used as written: it is the name the serializer matches and
    /// the element name sent, so changing its case would change the request.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference unregisterVApp_Task(ManagedObjectReference _this) {
        object[] results = this.Invoke("unregisterVApp_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form keeps the same lower-case operation string, which must match the synchronous
    /// method for metadata lookup.
    /// </summary>
    public System.IAsyncResult BeginunregisterVApp_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("unregisterVApp_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndunregisterVApp_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void unregisterVApp_TaskAsync(ManagedObjectReference _this) {
        this.unregisterVApp_TaskAsync(_this, null);
    }
    
    /// <summary>
    /// Event-based unregisterVApp_Task; the callback field and handler follow the same lower-case
    /// naming.
    /// </summary>
    public void unregisterVApp_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.unregisterVApp_TaskOperationCompleted == null)) {
            this.unregisterVApp_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnunregisterVApp_TaskOperationCompleted);
        }
        this.InvokeAsync("unregisterVApp_Task", new object[] {
                    _this}, this.unregisterVApp_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler that raises unregisterVApp_TaskCompleted.
    /// </summary>
    private void OnunregisterVApp_TaskOperationCompleted(object arg) {
        if ((this.unregisterVApp_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.unregisterVApp_TaskCompleted(this, new unregisterVApp_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Creates a disk through a task-returning operation; name, datacenter and spec follow the
    /// target reference in that order.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
        object[] results = this.Invoke("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of CreateVirtualDisk_Task with the same four operation arguments.
    /// </summary>
    public System.IAsyncResult BeginCreateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the task reference from a finished BeginCreateVirtualDisk_Task call.
    /// </summary>
    public ManagedObjectReference EndCreateVirtualDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec) {
        this.CreateVirtualDisk_TaskAsync(_this, name, datacenter, spec, null);
    }
    
    /// <summary>
    /// Event-based CreateVirtualDisk_Task; the argument order must stay identical to the
    /// synchronous form.
    /// </summary>
    public void CreateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, VirtualDiskSpec spec, object userState) {
        if ((this.CreateVirtualDisk_TaskOperationCompleted == null)) {
            this.CreateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateVirtualDisk_TaskOperationCompleted);
        }
        this.InvokeAsync("CreateVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    spec}, this.CreateVirtualDisk_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises CreateVirtualDisk_TaskCompleted with the raw results.
    /// </summary>
    private void OnCreateVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.CreateVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateVirtualDisk_TaskCompleted(this, new CreateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Delete sends the disk name and datacenter reference after the target; no spec is involved.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        object[] results = this.Invoke("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of DeleteVirtualDisk_Task.
    /// </summary>
    public System.IAsyncResult BeginDeleteVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter}, callback, asyncState);
    }
    
    public ManagedObjectReference EndDeleteVirtualDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
        this.DeleteVirtualDisk_TaskAsync(_this, name, datacenter, null);
    }
    
    /// <summary>
    /// Event-based DeleteVirtualDisk_Task sharing the cached callback field.
    /// </summary>
    public void DeleteVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
        if ((this.DeleteVirtualDisk_TaskOperationCompleted == null)) {
            this.DeleteVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVirtualDisk_TaskOperationCompleted);
        }
        this.InvokeAsync("DeleteVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter}, this.DeleteVirtualDisk_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Completion handler for DeleteVirtualDisk_TaskAsync.
    /// </summary>
    private void OnDeleteVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.DeleteVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DeleteVirtualDisk_TaskCompleted(this, new DeleteVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// forceSpecified carries XmlIgnore, so it is never sent as an element; instead it decides
    /// whether force is written. For example, force true with forceSpecified false sends no force
    /// element at all, and the profile array becomes repeated profile elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified, [System.Xml.Serialization.XmlElementAttribute("profile")] VirtualMachineProfileSpec[] profile) {
        // forceSpecified is still placed in the array because Invoke maps values to parameters by
        // position, and the serializer reads it to decide whether to emit force.
        object[] results = this.Invoke("MoveVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    force,
                    forceSpecified,
                    profile});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of MoveVirtualDisk_Task; it has no attributes of its own, and serialization
    /// follows the attributed synchronous method through the shared operation name.
    /// </summary>
    public System.IAsyncResult BeginMoveVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile, System.AsyncCallback callback, object asyncState) {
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
    
    /// <summary>
    /// Returns the task reference from a finished move.
    /// </summary>
    public ManagedObjectReference EndMoveVirtualDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile) {
        this.MoveVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, force, forceSpecified, profile, null);
    }
    
    /// <summary>
    /// Event-based MoveVirtualDisk_Task; eight operation values plus userState, in the same order
    /// as the synchronous method.
    /// </summary>
    public void MoveVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, bool force, bool forceSpecified, VirtualMachineProfileSpec[] profile, object userState) {
        if ((this.MoveVirtualDisk_TaskOperationCompleted == null)) {
            this.MoveVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveVirtualDisk_TaskOperationCompleted);
        }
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
    /// Raises MoveVirtualDisk_TaskCompleted with the raw results.
    /// </summary>
    private void OnMoveVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.MoveVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MoveVirtualDisk_TaskCompleted(this, new MoveVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// As with the move, forceSpecified controls whether force is written; destSpec comes before
    /// force here, so the order differs from the move operation.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forceSpecified) {
        // The array order mirrors the parameter list exactly, with destSpec in sixth place and
        // forceSpecified last.
        object[] results = this.Invoke("CopyVirtualDisk_Task", new object[] {
                    _this,
                    sourceName,
                    sourceDatacenter,
                    destName,
                    destDatacenter,
                    destSpec,
                    force,
                    forceSpecified});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of CopyVirtualDisk_Task.
    /// </summary>
    public System.IAsyncResult BeginCopyVirtualDisk_Task(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, System.AsyncCallback callback, object asyncState) {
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
    
    /// <summary>
    /// Returns the task reference from a finished copy.
    /// </summary>
    public ManagedObjectReference EndCopyVirtualDisk_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified) {
        this.CopyVirtualDisk_TaskAsync(_this, sourceName, sourceDatacenter, destName, destDatacenter, destSpec, force, forceSpecified, null);
    }
    
    /// <summary>
    /// Event-based CopyVirtualDisk_Task with the caller's token.
    /// </summary>
    public void CopyVirtualDisk_TaskAsync(ManagedObjectReference _this, string sourceName, ManagedObjectReference sourceDatacenter, string destName, ManagedObjectReference destDatacenter, VirtualDiskSpec destSpec, bool force, bool forceSpecified, object userState) {
        if ((this.CopyVirtualDisk_TaskOperationCompleted == null)) {
            this.CopyVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyVirtualDisk_TaskOperationCompleted);
        }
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
    /// Completion handler that raises CopyVirtualDisk_TaskCompleted.
    /// </summary>
    private void OnCopyVirtualDisk_TaskOperationCompleted(object arg) {
        if ((this.CopyVirtualDisk_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CopyVirtualDisk_TaskCompleted(this, new CopyVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// newCapacityKb is sent as an xsd long, and eagerZeroSpecified decides whether eagerZero is
    /// written: passing 10485760, true, false sends the capacity but omits eagerZero.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, [System.Xml.Serialization.XmlIgnoreAttribute()] bool eagerZeroSpecified) {
        // Six values in declared order; eagerZeroSpecified travels in the array even though it
        // never appears as an element.
        object[] results = this.Invoke("ExtendVirtualDisk_Task", new object[] {
                    _this,
                    name,
                    datacenter,
                    newCapacityKb,
                    eagerZero,
                    eagerZeroSpecified});
        // Returns the task reference from returnval; the extend operation has only this blocking
        // form here.
        return ((ManagedObjectReference)(results[0]));
    }
}
