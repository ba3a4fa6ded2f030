/*
 * Exposes a group of vim25 SOAP operations as client calls on the partial VimService proxy:
 * mounting, unmounting and clearing VFFS volume state, rescanning VFFS, listing available SSDs,
 * managing the NFS user, switching disk locator LEDs, and marking disks as SSD, non-SSD, local or
 * non-local. Each operation has a blocking form built on Invoke, a Begin/End pair built on
 * BeginInvoke and EndInvoke, and an event-based Async form built on InvokeAsync, all inherited
 * from SoapHttpClientProtocol. The event-based form keeps a per-operation SendOrPostCallback
 * field, created on first use, that sends the completion to a private handler which raises the
 * matching Completed event. Operations that reply take element zero of the returned object array
 * and cast it. A Begin call must be matched by the End call of the same operation, given the
 * IAsyncResult that Begin returned.
 */
using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Cached completion delegate for the event-based MountVffsVolume path. It stays null until the
    /// first MountVffsVolumeAsync call and is then reused, so later calls hand InvokeAsync the same
    /// delegate instead of allocating a new one.
    /// </summary>
    private System.Threading.SendOrPostCallback MountVffsVolumeOperationCompleted;
    
    /// <summary>
    /// Each operation keeps its own callback field, so a completing UnmountVffsVolume request
    /// reaches only OnUnmountVffsVolumeOperationCompleted and raises only its own event.
    /// </summary>
    private System.Threading.SendOrPostCallback UnmountVffsVolumeOperationCompleted;
    
    private System.Threading.SendOrPostCallback DeleteVffsVolumeStateOperationCompleted;
    
    /// <summary>
    /// Cached delegate for RescanVffsAsync, set on first use in the same way as the volume
    /// operations above.
    /// </summary>
    private System.Threading.SendOrPostCallback RescanVffsOperationCompleted;
    
    /// <summary>
    /// Its handler, unlike the handlers of the void operations, forwards invokeArgs.Results so
    /// subscribers can read the returned disk array.
    /// </summary>
    private System.Threading.SendOrPostCallback QueryAvailableSsdsOperationCompleted;
    
    /// <summary>
    /// Cached delegates for the NFS user operations; SetNFSUser and ChangeNFSUserPassword report
    /// only success or failure, while QueryNFSUser also carries a reply.
    /// </summary>
    private System.Threading.SendOrPostCallback SetNFSUserOperationCompleted;
    
    private System.Threading.SendOrPostCallback ChangeNFSUserPasswordOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryNFSUserOperationCompleted;
    
    private System.Threading.SendOrPostCallback ClearNFSUserOperationCompleted;
    
    /// <summary>
    /// Cached delegates for the _Task operations; their handlers forward the reply, which holds a
    /// ManagedObjectReference.
    /// </summary>
    private System.Threading.SendOrPostCallback TurnDiskLocatorLedOn_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback TurnDiskLocatorLedOff_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback MarkAsSsd_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback MarkAsNonSsd_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback MarkAsLocal_TaskOperationCompleted;
    
    /// <summary>
    /// The first argument is the SOAPAction value sent with each request. Literal plus Wrapped
    /// makes the body a MountVffsVolume element in urn:vim25 with one child per parameter, named
    /// _this and vffsUuid, and the reply a MountVffsVolumeResponse element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MountVffsVolume(ManagedObjectReference _this, string vffsUuid) {
        // Invoke finds this method's SOAP metadata by the name string, so the string must stay
        // equal to the C# method name and the array must follow the declared parameter order. The
        // call blocks until the reply arrives, and a SOAP fault is thrown as a SoapException. The
        // result array is ignored because the operation returns nothing.
        this.Invoke("MountVffsVolume", new object[] {
                    _this,
                    vffsUuid});
    }
    
    /// <summary>
    /// Starts the same request without blocking. The callback runs when the exchange finishes, and
    /// asyncState comes back as IAsyncResult.AsyncState for the caller's own bookkeeping.
    /// </summary>
    public System.IAsyncResult BeginMountVffsVolume(ManagedObjectReference _this, string vffsUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MountVffsVolume", new object[] {
                    _this,
                    vffsUuid}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke waits if the request is still running and rethrows any fault or transport error,
    /// so skipping this call hides failures of the Begin call.
    /// </summary>
    public void EndMountVffsVolume(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Passes a null userState, so the UserState in the completion event is null and a handler
    /// cannot tell two concurrent MountVffsVolume calls apart.
    /// </summary>
    public void MountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid) {
        this.MountVffsVolumeAsync(_this, vffsUuid, null);
    }
    
    /// <summary>
    /// userState comes back unchanged as AsyncCompletedEventArgs.UserState. Using a distinct object
    /// for each concurrent call lets handlers match completions to requests and lets
    /// CancelAsync(userState) target one request.
    /// </summary>
    public void MountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
        // The delegate is built here on the first event-based call only; the field is the sole
        // place it is kept.
        if ((this.MountVffsVolumeOperationCompleted == null)) {
            this.MountVffsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVffsVolumeOperationCompleted);
        }
        // Returns at once. When the reply or error arrives, the cached callback is posted to the
        // synchronization context captured at this call, so in a UI application the handler runs
        // on the thread that started the request.
        this.InvokeAsync("MountVffsVolume", new object[] {
                    _this,
                    vffsUuid}, this.MountVffsVolumeOperationCompleted, userState);
    }
    
    /// <summary>
    /// arg is the InvokeCompletedEventArgs prepared by the base class. With no subscriber the
    /// outcome is dropped, including any Error, so event-based callers must subscribe before
    /// calling.
    /// </summary>
    private void OnMountVffsVolumeOperationCompleted(object arg) {
        if ((this.MountVffsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs are enough because the operation has no reply value.
            // Subscribers should check Error and Cancelled before treating the mount as done.
            this.MountVffsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same SOAPAction and binding as MountVffsVolume; only the wrapper element name,
    /// UnmountVffsVolume, differs on the wire.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnmountVffsVolume(ManagedObjectReference _this, string vffsUuid) {
        // vffsUuid is sent as given with no local checks, so an unknown or empty id shows up only
        // as a server fault thrown from Invoke.
        this.Invoke("UnmountVffsVolume", new object[] {
                    _this,
                    vffsUuid});
    }
    
    /// <summary>
    /// Callers must finish with EndUnmountVffsVolume and not with another operation's End method,
    /// because each End method pairs with its own Begin.
    /// </summary>
    public System.IAsyncResult BeginUnmountVffsVolume(ManagedObjectReference _this, string vffsUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UnmountVffsVolume", new object[] {
                    _this,
                    vffsUuid}, callback, asyncState);
    }
    
    public void EndUnmountVffsVolume(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UnmountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid) {
        this.UnmountVffsVolumeAsync(_this, vffsUuid, null);
    }
    
    /// <summary>
    /// Shares the lazy-delegate and userState rules of MountVffsVolumeAsync; only the operation
    /// name and the callback field differ.
    /// </summary>
    public void UnmountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
        if ((this.UnmountVffsVolumeOperationCompleted == null)) {
            this.UnmountVffsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVffsVolumeOperationCompleted);
        }
        this.InvokeAsync("UnmountVffsVolume", new object[] {
                    _this,
                    vffsUuid}, this.UnmountVffsVolumeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UnmountVffsVolumeCompleted only when it has subscribers, passing Error, Cancelled and
    /// UserState through unchanged.
    /// </summary>
    private void OnUnmountVffsVolumeOperationCompleted(object arg) {
        if ((this.UnmountVffsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UnmountVffsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// DeleteVffsVolumeState uses the same two-parameter request shape, _this plus vffsUuid, as the
    /// mount and unmount calls.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteVffsVolumeState(ManagedObjectReference _this, string vffsUuid) {
        // The operation name string doubles as the lookup key for this method's SOAP metadata, so
        // renaming the method alone breaks the call.
        this.Invoke("DeleteVffsVolumeState", new object[] {
                    _this,
                    vffsUuid});
    }
    
    public System.IAsyncResult BeginDeleteVffsVolumeState(ManagedObjectReference _this, string vffsUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DeleteVffsVolumeState", new object[] {
                    _this,
                    vffsUuid}, callback, asyncState);
    }
    
    public void EndDeleteVffsVolumeState(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void DeleteVffsVolumeStateAsync(ManagedObjectReference _this, string vffsUuid) {
        this.DeleteVffsVolumeStateAsync(_this, vffsUuid, null);
    }
    
    /// <summary>
    /// The first event-based call creates the DeleteVffsVolumeState delegate, and later calls reuse
    /// it.
    /// </summary>
    public void DeleteVffsVolumeStateAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
        if ((this.DeleteVffsVolumeStateOperationCompleted == null)) {
            this.DeleteVffsVolumeStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVffsVolumeStateOperationCompleted);
        }
        this.InvokeAsync("DeleteVffsVolumeState", new object[] {
                    _this,
                    vffsUuid}, this.DeleteVffsVolumeStateOperationCompleted, userState);
    }
    
    private void OnDeleteVffsVolumeStateOperationCompleted(object arg) {
        if ((this.DeleteVffsVolumeStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DeleteVffsVolumeStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// RescanVffs takes only the target object, so its request wrapper holds a single _this
    /// element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanVffs(ManagedObjectReference _this) {
        // A one-element argument array; adding a parameter to the signature requires adding it
        // here in the same position.
        this.Invoke("RescanVffs", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginRescanVffs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RescanVffs", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndRescanVffs(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RescanVffsAsync(ManagedObjectReference _this) {
        this.RescanVffsAsync(_this, null);
    }
    
    /// <summary>
    /// The same completion path as the other void operations; only Error, Cancelled and UserState
    /// reach subscribers.
    /// </summary>
    public void RescanVffsAsync(ManagedObjectReference _this, object userState) {
        if ((this.RescanVffsOperationCompleted == null)) {
            this.RescanVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanVffsOperationCompleted);
        }
        this.InvokeAsync("RescanVffs", new object[] {
                    _this}, this.RescanVffsOperationCompleted, userState);
    }
    
    private void OnRescanVffsOperationCompleted(object arg) {
        if ((this.RescanVffsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RescanVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The return attribute names the reply element returnval, which the serializer reads back into
    /// the HostScsiDisk array.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostScsiDisk[] QueryAvailableSsds(ManagedObjectReference _this, string vffsPath) {
        // In Wrapped style the returned array puts the return value first, followed by out
        // parameters, of which this operation has none.
        object[] results = this.Invoke("QueryAvailableSsds", new object[] {
                    _this,
                    vffsPath});
        // A null reference passes through the cast unchanged, so callers should be ready for a
        // null array as well as an empty one. A reply of another type throws InvalidCastException.
        return ((HostScsiDisk[])(results[0]));
    }
    
    /// <summary>
    /// The Begin form needs no return attribute of its own, because BeginInvoke reuses the metadata
    /// of the synchronous QueryAvailableSsds found by name.
    /// </summary>
    public System.IAsyncResult BeginQueryAvailableSsds(ManagedObjectReference _this, string vffsPath, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryAvailableSsds", new object[] {
                    _this,
                    vffsPath}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke rethrows a fault first, so the cast runs only on a successful reply.
    /// </summary>
    public HostScsiDisk[] EndQueryAvailableSsds(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostScsiDisk[])(results[0]));
    }
    
    public void QueryAvailableSsdsAsync(ManagedObjectReference _this, string vffsPath) {
        this.QueryAvailableSsdsAsync(_this, vffsPath, null);
    }
    
    /// <summary>
    /// vffsPath is passed through as the second request element exactly as in the blocking form.
    /// </summary>
    public void QueryAvailableSsdsAsync(ManagedObjectReference _this, string vffsPath, object userState) {
        if ((this.QueryAvailableSsdsOperationCompleted == null)) {
            this.QueryAvailableSsdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableSsdsOperationCompleted);
        }
        this.InvokeAsync("QueryAvailableSsds", new object[] {
                    _this,
                    vffsPath}, this.QueryAvailableSsdsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Uses QueryAvailableSsdsCompletedEventArgs instead of the plain type so that the Results
    /// array, with the disks at element zero, reaches subscribers.
    /// </summary>
    private void OnQueryAvailableSsdsOperationCompleted(object arg) {
        if ((this.QueryAvailableSsdsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryAvailableSsdsCompleted(this, new QueryAvailableSsdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// SetNFSUser sends three parameters; the array below must list _this, user and password in
    /// that order to match the signature.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetNFSUser(ManagedObjectReference _this, string user, string password) {
        // user and password go into the SOAP body as ordinary string elements, like every other
        // parameter here.
        this.Invoke("SetNFSUser", new object[] {
                    _this,
                    user,
                    password});
    }
    
    /// <summary>
    /// The Begin form forwards the same three values plus callback and state, and must be finished
    /// with EndSetNFSUser.
    /// </summary>
    public System.IAsyncResult BeginSetNFSUser(ManagedObjectReference _this, string user, string password, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetNFSUser", new object[] {
                    _this,
                    user,
                    password}, callback, asyncState);
    }
    
    public void EndSetNFSUser(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetNFSUserAsync(ManagedObjectReference _this, string user, string password) {
        this.SetNFSUserAsync(_this, user, password, null);
    }
    
    /// <summary>
    /// Four-argument overload that the three-argument form calls with a null userState.
    /// </summary>
    public void SetNFSUserAsync(ManagedObjectReference _this, string user, string password, object userState) {
        if ((this.SetNFSUserOperationCompleted == null)) {
            this.SetNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNFSUserOperationCompleted);
        }
        this.InvokeAsync("SetNFSUser", new object[] {
                    _this,
                    user,
                    password}, this.SetNFSUserOperationCompleted, userState);
    }
    
    /// <summary>
    /// SetNFSUser returns nothing, so only completion status is raised.
    /// </summary>
    private void OnSetNFSUserOperationCompleted(object arg) {
        if ((this.SetNFSUserCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetNFSUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ChangeNFSUserPassword sends only the new password with the target object and no user name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ChangeNFSUserPassword(ManagedObjectReference _this, string password) {
        // Two-element array, _this then password, matching the declared parameters.
        this.Invoke("ChangeNFSUserPassword", new object[] {
                    _this,
                    password});
    }
    
    public System.IAsyncResult BeginChangeNFSUserPassword(ManagedObjectReference _this, string password, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ChangeNFSUserPassword", new object[] {
                    _this,
                    password}, callback, asyncState);
    }
    
    public void EndChangeNFSUserPassword(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void ChangeNFSUserPasswordAsync(ManagedObjectReference _this, string password) {
        this.ChangeNFSUserPasswordAsync(_this, password, null);
    }
    
    /// <summary>
    /// The delegate for ChangeNFSUserPassword is created on the first event-based call and then
    /// reused.
    /// </summary>
    public void ChangeNFSUserPasswordAsync(ManagedObjectReference _this, string password, object userState) {
        if ((this.ChangeNFSUserPasswordOperationCompleted == null)) {
            this.ChangeNFSUserPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeNFSUserPasswordOperationCompleted);
        }
        this.InvokeAsync("ChangeNFSUserPassword", new object[] {
                    _this,
                    password}, this.ChangeNFSUserPasswordOperationCompleted, userState);
    }
    
    private void OnChangeNFSUserPasswordOperationCompleted(object arg) {
        if ((this.ChangeNFSUserPasswordCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ChangeNFSUserPasswordCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The reply element returnval is deserialized into a single HostNasVolumeUserInfo rather than
    /// an array.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostNasVolumeUserInfo QueryNFSUser(ManagedObjectReference _this) {
        // Only _this is sent; the user information comes back as element zero of the results.
        object[] results = this.Invoke("QueryNFSUser", new object[] {
                    _this});
        // A reply without a returnval value yields null here, which callers must handle.
        return ((HostNasVolumeUserInfo)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryNFSUser(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryNFSUser", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Pairs with BeginQueryNFSUser; faults are rethrown before the cast.
    /// </summary>
    public HostNasVolumeUserInfo EndQueryNFSUser(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostNasVolumeUserInfo)(results[0]));
    }
    
    public void QueryNFSUserAsync(ManagedObjectReference _this) {
        this.QueryNFSUserAsync(_this, null);
    }
    
    public void QueryNFSUserAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryNFSUserOperationCompleted == null)) {
            this.QueryNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNFSUserOperationCompleted);
        }
        this.InvokeAsync("QueryNFSUser", new object[] {
                    _this}, this.QueryNFSUserOperationCompleted, userState);
    }
    
    /// <summary>
    /// QueryNFSUserCompletedEventArgs receives invokeArgs.Results so subscribers can reach the
    /// returned user information.
    /// </summary>
    private void OnQueryNFSUserOperationCompleted(object arg) {
        if ((this.QueryNFSUserCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryNFSUserCompleted(this, new QueryNFSUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// ClearNFSUser takes only the target object and returns nothing, like RescanVffs.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ClearNFSUser(ManagedObjectReference _this) {
        // Single-element argument array, matching the one declared parameter.
        this.Invoke("ClearNFSUser", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginClearNFSUser(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ClearNFSUser", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndClearNFSUser(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void ClearNFSUserAsync(ManagedObjectReference _this) {
        this.ClearNFSUserAsync(_this, null);
    }
    
    /// <summary>
    /// Lazily creates the ClearNFSUser delegate and starts the request without blocking.
    /// </summary>
    public void ClearNFSUserAsync(ManagedObjectReference _this, object userState) {
        if ((this.ClearNFSUserOperationCompleted == null)) {
            this.ClearNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearNFSUserOperationCompleted);
        }
        this.InvokeAsync("ClearNFSUser", new object[] {
                    _this}, this.ClearNFSUserOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ClearNFSUserCompleted only when it has subscribers; otherwise the outcome, including
    /// an Error, is discarded.
    /// </summary>
    private void OnClearNFSUserOperationCompleted(object arg) {
        if ((this.ClearNFSUserCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ClearNFSUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// A reply-bearing _Task operation: the response value is read from returnval as a
    /// ManagedObjectReference.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference TurnDiskLocatorLedOn_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("scsiDiskUuids")] string[] scsiDiskUuids) {
        // In the vim25 API a _Task operation replies with a reference to a Task object, and the
        // work it names may still be running when this call returns.
        object[] results = this.Invoke("TurnDiskLocatorLedOn_Task", new object[] {
                    _this,
                    scsiDiskUuids});
        // The returned reference is the caller's only handle on that server-side task; progress
        // and outcome must be read through it separately.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// This parameter has no XmlElement attribute, but BeginInvoke uses the metadata of the
    /// synchronous method of the same name, so the array is written flat here too.
    /// </summary>
    public System.IAsyncResult BeginTurnDiskLocatorLedOn_Task(ManagedObjectReference _this, string[] scsiDiskUuids, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("TurnDiskLocatorLedOn_Task", new object[] {
                    _this,
                    scsiDiskUuids}, callback, asyncState);
    }
    
    /// <summary>
    /// A fault raised while submitting the task is rethrown by EndInvoke; failures of the task
    /// itself are not reported here.
    /// </summary>
    public ManagedObjectReference EndTurnDiskLocatorLedOn_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void TurnDiskLocatorLedOn_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids) {
        this.TurnDiskLocatorLedOn_TaskAsync(_this, scsiDiskUuids, null);
    }
    
    /// <summary>
    /// scsiDiskUuids is passed by reference into the argument array, so changing the array before
    /// serialization runs could change what is sent.
    /// </summary>
    public void TurnDiskLocatorLedOn_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids, object userState) {
        if ((this.TurnDiskLocatorLedOn_TaskOperationCompleted == null)) {
            this.TurnDiskLocatorLedOn_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnDiskLocatorLedOn_TaskOperationCompleted);
        }
        this.InvokeAsync("TurnDiskLocatorLedOn_Task", new object[] {
                    _this,
                    scsiDiskUuids}, this.TurnDiskLocatorLedOn_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards Results so that TurnDiskLocatorLedOn_TaskCompletedEventArgs can expose the task
    /// reference.
    /// </summary>
    private void OnTurnDiskLocatorLedOn_TaskOperationCompleted(object arg) {
        if ((this.TurnDiskLocatorLedOn_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.TurnDiskLocatorLedOn_TaskCompleted(this, new TurnDiskLocatorLedOn_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The counterpart of TurnDiskLocatorLedOn_Task, with the same flat scsiDiskUuids array
    /// encoding and the same task-reference reply.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference TurnDiskLocatorLedOff_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("scsiDiskUuids")] string[] scsiDiskUuids) {
        // The operation name string must match this method for Invoke to find its metadata.
        object[] results = this.Invoke("TurnDiskLocatorLedOff_Task", new object[] {
                    _this,
                    scsiDiskUuids});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginTurnDiskLocatorLedOff_Task(ManagedObjectReference _this, string[] scsiDiskUuids, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("TurnDiskLocatorLedOff_Task", new object[] {
                    _this,
                    scsiDiskUuids}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the task reference from element zero after EndInvoke has surfaced any submission
    /// fault.
    /// </summary>
    public ManagedObjectReference EndTurnDiskLocatorLedOff_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void TurnDiskLocatorLedOff_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids) {
        this.TurnDiskLocatorLedOff_TaskAsync(_this, scsiDiskUuids, null);
    }
    
    /// <summary>
    /// The event-based form shares the lazy-delegate pattern; its handler builds a
    /// TurnDiskLocatorLedOff_TaskCompletedEventArgs.
    /// </summary>
    public void TurnDiskLocatorLedOff_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids, object userState) {
        if ((this.TurnDiskLocatorLedOff_TaskOperationCompleted == null)) {
            this.TurnDiskLocatorLedOff_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnDiskLocatorLedOff_TaskOperationCompleted);
        }
        this.InvokeAsync("TurnDiskLocatorLedOff_Task", new object[] {
                    _this,
                    scsiDiskUuids}, this.TurnDiskLocatorLedOff_TaskOperationCompleted, userState);
    }
    
    private void OnTurnDiskLocatorLedOff_TaskOperationCompleted(object arg) {
        if ((this.TurnDiskLocatorLedOff_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.TurnDiskLocatorLedOff_TaskCompleted(this, new TurnDiskLocatorLedOff_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// MarkAsSsd_Task takes one disk id as a plain string, not an array, so the request carries
    /// exactly one scsiDiskUuid element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MarkAsSsd_Task(ManagedObjectReference _this, string scsiDiskUuid) {
        // The reply is a task reference; the disk change is complete only when the task reports
        // completion.
        object[] results = this.Invoke("MarkAsSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginMarkAsSsd_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MarkAsSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke rethrows submission faults before element zero is cast.
    /// </summary>
    public ManagedObjectReference EndMarkAsSsd_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MarkAsSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
        this.MarkAsSsd_TaskAsync(_this, scsiDiskUuid, null);
    }
    
    /// <summary>
    /// userState rules are the same as for the other Async methods; a distinct object per
    /// concurrent call keeps completions apart.
    /// </summary>
    public void MarkAsSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
        if ((this.MarkAsSsd_TaskOperationCompleted == null)) {
            this.MarkAsSsd_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsSsd_TaskOperationCompleted);
        }
        this.InvokeAsync("MarkAsSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid}, this.MarkAsSsd_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// MarkAsSsd_TaskCompletedEventArgs receives the raw Results array, so the task reference is
    /// available only through that type.
    /// </summary>
    private void OnMarkAsSsd_TaskOperationCompleted(object arg) {
        if ((this.MarkAsSsd_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkAsSsd_TaskCompleted(this, new MarkAsSsd_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same request shape as MarkAsSsd_Task, _this plus a single scsiDiskUuid, under the
    /// MarkAsNonSsd_Task wrapper.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MarkAsNonSsd_Task(ManagedObjectReference _this, string scsiDiskUuid) {
        object[] results = this.Invoke("MarkAsNonSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginMarkAsNonSsd_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MarkAsNonSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid}, callback, asyncState);
    }
    
    /// <summary>
    /// Pairs only with BeginMarkAsNonSsd_Task; the result array's first element holds the task
    /// reference.
    /// </summary>
    public ManagedObjectReference EndMarkAsNonSsd_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MarkAsNonSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
        this.MarkAsNonSsd_TaskAsync(_this, scsiDiskUuid, null);
    }
    
    /// <summary>
    /// Creates the MarkAsNonSsd_Task delegate on first use, then submits without blocking.
    /// </summary>
    public void MarkAsNonSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
        if ((this.MarkAsNonSsd_TaskOperationCompleted == null)) {
            this.MarkAsNonSsd_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsNonSsd_TaskOperationCompleted);
        }
        this.InvokeAsync("MarkAsNonSsd_Task", new object[] {
                    _this,
                    scsiDiskUuid}, this.MarkAsNonSsd_TaskOperationCompleted, userState);
    }
    
    private void OnMarkAsNonSsd_TaskOperationCompleted(object arg) {
        if ((this.MarkAsNonSsd_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkAsNonSsd_TaskCompleted(this, new MarkAsNonSsd_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// MarkAsLocal_Task follows the single-disk _Task pattern, with the reply read from returnval
    /// as a ManagedObjectReference.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MarkAsLocal_Task(ManagedObjectReference _this, string scsiDiskUuid) {
        // Blocks only until the server accepts the request and returns the task reference, not
        // until the disk change is finished.
        object[] results = this.Invoke("MarkAsLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginMarkAsLocal_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MarkAsLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid}, callback, asyncState);
    }
    
    /// <summary>
    /// Faults from submission surface here as exceptions rather than through the returned
    /// reference.
    /// </summary>
    public ManagedObjectReference EndMarkAsLocal_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MarkAsLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
        this.MarkAsLocal_TaskAsync(_this, scsiDiskUuid, null);
    }
    
    /// <summary>
    /// Same lazy-delegate and userState handling as the other event-based calls, using the
    /// MarkAsLocal_Task callback field.
    /// </summary>
    public void MarkAsLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
        if ((this.MarkAsLocal_TaskOperationCompleted == null)) {
            this.MarkAsLocal_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsLocal_TaskOperationCompleted);
        }
        this.InvokeAsync("MarkAsLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid}, this.MarkAsLocal_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards Results into MarkAsLocal_TaskCompletedEventArgs when there are subscribers; without
    /// subscribers the outcome is dropped.
    /// </summary>
    private void OnMarkAsLocal_TaskOperationCompleted(object arg) {
        if ((this.MarkAsLocal_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MarkAsLocal_TaskCompleted(this, new MarkAsLocal_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The last single-disk _Task operation: one scsiDiskUuid element in, one task reference out
    /// through returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MarkAsNonLocal_Task(ManagedObjectReference _this, string scsiDiskUuid) {
        // The name string is both the SOAP operation name and the key for this method's
        // serialization metadata.
        object[] results = this.Invoke("MarkAsNonLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid});
        // A null reply passes through the cast as null; any other type throws
        // InvalidCastException.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Starts the request without blocking and must be finished with EndMarkAsNonLocal_Task on the
    /// returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginMarkAsNonLocal_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MarkAsNonLocal_Task", new object[] {
                    _this,
                    scsiDiskUuid}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits if needed, rethrows any submission fault, then returns the task reference from element
    /// zero.
    /// </summary>
    public ManagedObjectReference EndMarkAsNonLocal_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Forwards to the overload that takes a userState, passing null, so completions of concurrent
    /// calls cannot be told apart by UserState.
    /// </summary>
    public void MarkAsNonLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
        this.MarkAsNonLocal_TaskAsync(_this, scsiDiskUuid, null);
    }
}
