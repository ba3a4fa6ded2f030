/*
 * Client-side proxy calls for host storage operations on a SOAP service: VMFS extents, upgrades,
 * unresolved volumes, HBA rescans and iSCSI settings. Each operation sends the target object
 * reference `_this` first, then its arguments, as a positional object array under the operation's
 * name. Blocking calls go through Invoke. Begin/End pairs use BeginInvoke and EndInvoke. The
 * *Async overloads use InvokeAsync with a lazily created SendOrPostCallback field, which forwards
 * the outcome to the matching *Completed event.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi {
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Completes a call started with BeginRescanVmfs and throws if that call failed. The reply
    /// carries no value, so the result array from EndInvoke is dropped.
    /// </summary>
    public void EndRescanVmfs(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    /// <summary>
    /// Passes a null userState, so the RescanVmfsCompleted handler sees UserState as null and can't
    /// tell overlapping calls apart by it.
    /// </summary>
    public void RescanVmfsAsync(ManagedObjectReference _this) {
        this.RescanVmfsAsync(_this, null);
    }

    /// <summary>
    /// Event-based variant: returns at once, and the outcome arrives later through
    /// RescanVmfsCompleted instead of a return value or exception.
    /// </summary>
    public void RescanVmfsAsync(ManagedObjectReference _this, object userState) {
        // The callback delegate is built only on first use and stored in a field, so later calls
        // reuse the same SendOrPostCallback rather than allocating a new one.
        if ((this.RescanVmfsOperationCompleted == null)) {
            this.RescanVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanVmfsOperationCompleted);
        }
        // The operation name string must match the service operation and this proxy's method name,
        // because the base class looks up the SOAP mapping by that name.
        this.InvokeAsync("RescanVmfs", new object[] {
                    _this}, this.RescanVmfsOperationCompleted, userState);
    }

    /// <summary>
    /// Runs when InvokeAsync finishes and posts its result. With no subscriber to
    /// RescanVmfsCompleted, the outcome, including any error, is silently dropped.
    /// </summary>
    private void OnRescanVmfsOperationCompleted(object arg) {
        if ((this.RescanVmfsCompleted != null)) {
            // InvokeAsync always passes an InvokeCompletedEventArgs here, so the cast is expected
            // to hold.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards only Error, Cancelled and UserState, because this operation returns
            // nothing. A handler must check Error before assuming the rescan succeeded.
            this.RescanVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // The array order `_this`, vmfsPath, extent must match the parameter order of this method,
        // because the serializer binds values by position. The unused results array means a SOAP
        // fault surfaces as an exception thrown from Invoke.
        object[] results = this.Invoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }

    /// <summary>
    /// Starts the same request without blocking. The returned IAsyncResult must later be passed to
    /// EndAttachVmfsExtent to finish the call and observe any failure.
    /// </summary>
    public System.IAsyncResult BeginAttachVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }

    /// <summary>
    /// Blocks until the call started by BeginAttachVmfsExtent completes, then rethrows any error
    /// raised during it.
    /// </summary>
    public void EndAttachVmfsExtent(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    /// <summary>
    /// Convenience overload that forwards with a null userState.
    /// </summary>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        this.AttachVmfsExtentAsync(_this, vmfsPath, extent, null);
    }

    /// <summary>
    /// Non-blocking form. userState is handed back unchanged in the completion event's UserState,
    /// so a caller running several attach calls at once can match each result to its request.
    /// </summary>
    public void AttachVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        if ((this.AttachVmfsExtentOperationCompleted == null)) {
            this.AttachVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachVmfsExtentOperationCompleted);
        }
        // Arguments go in the same positional order as the blocking call, together with the shared
        // completion callback and the caller's state.
        this.InvokeAsync("AttachVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.AttachVmfsExtentOperationCompleted, userState);
    }

    /// <summary>
    /// Raises AttachVmfsExtentCompleted only when someone has subscribed to it.
    /// </summary>
    private void OnAttachVmfsExtentOperationCompleted(object arg) {
        if ((this.AttachVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A plain AsyncCompletedEventArgs is enough because the operation has no return value.
            this.AttachVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Same SOAP binding as the other storage calls, so the request differs only in element name
    /// and arguments.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        // The three values are serialized in the order of the method's parameters. Swapping
        // vmfsPath and extent in the array would misbind them, or fail serialization.
        object[] results = this.Invoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent});
    }

    /// <summary>
    /// Asynchronous start. The callback runs when the reply arrives, and asyncState is available on
    /// the IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginExpandVmfsExtent(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, callback, asyncState);
    }

    /// <summary>
    /// Finishes an expand call and surfaces a server fault as an exception on the calling thread.
    /// </summary>
    public void EndExpandVmfsExtent(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    /// <summary>
    /// Forwards to the four-argument overload with null state.
    /// </summary>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent) {
        this.ExpandVmfsExtentAsync(_this, vmfsPath, extent, null);
    }

    /// <summary>
    /// Queues the request and returns without waiting. The outcome is reported through
    /// ExpandVmfsExtentCompleted.
    /// </summary>
    public void ExpandVmfsExtentAsync(ManagedObjectReference _this, string vmfsPath, HostScsiDiskPartition extent, object userState) {
        if ((this.ExpandVmfsExtentOperationCompleted == null)) {
            this.ExpandVmfsExtentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExpandVmfsExtentOperationCompleted);
        }
        this.InvokeAsync("ExpandVmfsExtent", new object[] {
                    _this,
                    vmfsPath,
                    extent}, this.ExpandVmfsExtentOperationCompleted, userState);
    }

    /// <summary>
    /// Converts the base class's completion data into the ExpandVmfsExtentCompleted event. The
    /// event is skipped when nobody listens.
    /// </summary>
    private void OnExpandVmfsExtentOperationCompleted(object arg) {
        if ((this.ExpandVmfsExtentCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ExpandVmfsExtentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Two-argument operation using the same Wrapped/Literal document binding.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmfs(ManagedObjectReference _this, string vmfsPath) {
        // Sends the managed object reference and the volume path. No return value is read, so
        // success is shown only by the absence of an exception.
        object[] results = this.Invoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath});
    }

    /// <summary>
    /// Begins an UpgradeVmfs request. Finishing requires EndUpgradeVmfs with the returned handle.
    /// </summary>
    public System.IAsyncResult BeginUpgradeVmfs(ManagedObjectReference _this, string vmfsPath, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, callback, asyncState);
    }

    /// <summary>
    /// Completes the upgrade call. A failure from the server is rethrown here rather than at Begin
    /// time.
    /// </summary>
    public void EndUpgradeVmfs(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath) {
        this.UpgradeVmfsAsync(_this, vmfsPath, null);
    }

    /// <summary>
    /// Reuses UpgradeVmfsOperationCompleted once it has been created, then posts the request with
    /// the caller's state.
    /// </summary>
    public void UpgradeVmfsAsync(ManagedObjectReference _this, string vmfsPath, object userState) {
        if ((this.UpgradeVmfsOperationCompleted == null)) {
            this.UpgradeVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmfsOperationCompleted);
        }
        this.InvokeAsync("UpgradeVmfs", new object[] {
                    _this,
                    vmfsPath}, this.UpgradeVmfsOperationCompleted, userState);
    }

    /// <summary>
    /// Hands Error, Cancelled and UserState to UpgradeVmfsCompleted subscribers.
    /// </summary>
    private void OnUpgradeVmfsOperationCompleted(object arg) {
        if ((this.UpgradeVmfsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpgradeVmfsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Takes only the target reference, so the request element contains a single `_this` child.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpgradeVmLayout(ManagedObjectReference _this) {
        // A one-element array is still required, because Invoke always takes the full positional
        // argument list.
        object[] results = this.Invoke("UpgradeVmLayout", new object[] {
                    _this});
    }

    /// <summary>
    /// Begins the layout upgrade without blocking the caller.
    /// </summary>
    public System.IAsyncResult BeginUpgradeVmLayout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpgradeVmLayout", new object[] {
                    _this}, callback, asyncState);
    }

    /// <summary>
    /// Waits for and finishes the layout upgrade, rethrowing any error.
    /// </summary>
    public void EndUpgradeVmLayout(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void UpgradeVmLayoutAsync(ManagedObjectReference _this) {
        this.UpgradeVmLayoutAsync(_this, null);
    }

    /// <summary>
    /// Event-based call. Completion flows through OnUpgradeVmLayoutOperationCompleted to
    /// UpgradeVmLayoutCompleted.
    /// </summary>
    public void UpgradeVmLayoutAsync(ManagedObjectReference _this, object userState) {
        if ((this.UpgradeVmLayoutOperationCompleted == null)) {
            this.UpgradeVmLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeVmLayoutOperationCompleted);
        }
        this.InvokeAsync("UpgradeVmLayout", new object[] {
                    _this}, this.UpgradeVmLayoutOperationCompleted, userState);
    }

    /// <summary>
    /// Does nothing if UpgradeVmLayoutCompleted has no handlers.
    /// </summary>
    private void OnUpgradeVmLayoutOperationCompleted(object arg) {
        if ((this.UpgradeVmLayoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpgradeVmLayoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The "returnval" element in the response is mapped to this method's return value. Its
    /// repeated occurrences become the elements of the returned array.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostUnresolvedVmfsVolume[] QueryUnresolvedVmfsVolume(ManagedObjectReference _this) {
        // The reply is read from Invoke's results array, whose first slot holds the deserialized
        // return value.
        object[] results = this.Invoke("QueryUnresolvedVmfsVolume", new object[] {
                    _this});
        // The cast assumes results[0] holds a HostUnresolvedVmfsVolume array. Callers should be
        // ready for a null or empty array when the response carries no "returnval" elements.
        return ((HostUnresolvedVmfsVolume[])(results[0]));
    }

    /// <summary>
    /// Starts the query. The array is only available after EndQueryUnresolvedVmfsVolume.
    /// </summary>
    public System.IAsyncResult BeginQueryUnresolvedVmfsVolume(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryUnresolvedVmfsVolume", new object[] {
                    _this}, callback, asyncState);
    }

    /// <summary>
    /// Completes the query started by the Begin call. The volume array is taken from the same first
    /// result slot as in the blocking form.
    /// </summary>
    public HostUnresolvedVmfsVolume[] EndQueryUnresolvedVmfsVolume(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostUnresolvedVmfsVolume[])(results[0]));
    }

    public void QueryUnresolvedVmfsVolumeAsync(ManagedObjectReference _this) {
        this.QueryUnresolvedVmfsVolumeAsync(_this, null);
    }

    /// <summary>
    /// Non-blocking query. The volumes reach the caller through the typed
    /// QueryUnresolvedVmfsVolumeCompleted event args, not a return value.
    /// </summary>
    public void QueryUnresolvedVmfsVolumeAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryUnresolvedVmfsVolumeOperationCompleted == null)) {
            this.QueryUnresolvedVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnresolvedVmfsVolumeOperationCompleted);
        }
        this.InvokeAsync("QueryUnresolvedVmfsVolume", new object[] {
                    _this}, this.QueryUnresolvedVmfsVolumeOperationCompleted, userState);
    }

    /// <summary>
    /// Unlike the void operations, this handler builds typed event args that also carry the raw
    /// results array.
    /// </summary>
    private void OnQueryUnresolvedVmfsVolumeOperationCompleted(object arg) {
        if ((this.QueryUnresolvedVmfsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // invokeArgs.Results is passed through whole. The typed args class is what exposes the
            // volume array to subscribers.
            this.QueryUnresolvedVmfsVolumeCompleted(this, new QueryUnresolvedVmfsVolumeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// XmlElementAttribute on the array parameter writes each spec as its own sibling
    /// "resolutionSpec" element with no wrapper element. For example, two specs produce two
    /// consecutive resolutionSpec elements after `_this`.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostUnresolvedVmfsResolutionResult[] ResolveMultipleUnresolvedVmfsVolumes(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("resolutionSpec")] HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // Sends the spec array as one positional argument. The serializer expands it into repeated
        // elements.
        object[] results = this.Invoke("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec});
        // Returns one result array for the batch, taken from the first slot of the reply.
        return ((HostUnresolvedVmfsResolutionResult[])(results[0]));
    }

    /// <summary>
    /// Begins the batch resolution. Specs are serialized the same way as in the blocking call.
    /// </summary>
    public System.IAsyncResult BeginResolveMultipleUnresolvedVmfsVolumes(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec}, callback, asyncState);
    }

    /// <summary>
    /// Finishes the asynchronous batch call and casts the first result slot to the result array.
    /// </summary>
    public HostUnresolvedVmfsResolutionResult[] EndResolveMultipleUnresolvedVmfsVolumes(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostUnresolvedVmfsResolutionResult[])(results[0]));
    }

    public void ResolveMultipleUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        this.ResolveMultipleUnresolvedVmfsVolumesAsync(_this, resolutionSpec, null);
    }

    /// <summary>
    /// Queues the batch resolution. Results reach ResolveMultipleUnresolvedVmfsVolumesCompleted
    /// through its typed args.
    /// </summary>
    public void ResolveMultipleUnresolvedVmfsVolumesAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, object userState) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted == null)) {
            this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveMultipleUnresolvedVmfsVolumesOperationCompleted);
        }
        this.InvokeAsync("ResolveMultipleUnresolvedVmfsVolumes", new object[] {
                    _this,
                    resolutionSpec}, this.ResolveMultipleUnresolvedVmfsVolumesOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the full results array so subscribers can read the resolution results when Error is
    /// null.
    /// </summary>
    private void OnResolveMultipleUnresolvedVmfsVolumesOperationCompleted(object arg) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ResolveMultipleUnresolvedVmfsVolumesCompleted(this, new ResolveMultipleUnresolvedVmfsVolumesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Takes the same spec array as ResolveMultipleUnresolvedVmfsVolumes but declares a single
    /// ManagedObjectReference as its return type, read from "returnval".
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ResolveMultipleUnresolvedVmfsVolumesEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("resolutionSpec")] HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        // Request shape is identical to the non-Ex call apart from the operation name.
        object[] results = this.Invoke("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec});
        // The caller receives a reference rather than resolution results. Any outcome has to be
        // read through that reference afterwards.
        return ((ManagedObjectReference)(results[0]));
    }

    /// <summary>
    /// Begins the Ex request. The reference comes back only from the matching End call.
    /// </summary>
    public System.IAsyncResult BeginResolveMultipleUnresolvedVmfsVolumesEx_Task(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec}, callback, asyncState);
    }

    /// <summary>
    /// Finishes the Ex request and returns the reference held in the first result slot.
    /// </summary>
    public ManagedObjectReference EndResolveMultipleUnresolvedVmfsVolumesEx_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec) {
        this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(_this, resolutionSpec, null);
    }

    /// <summary>
    /// Event-based form. The reference is delivered through
    /// ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted.
    /// </summary>
    public void ResolveMultipleUnresolvedVmfsVolumesEx_TaskAsync(ManagedObjectReference _this, HostUnresolvedVmfsResolutionSpec[] resolutionSpec, object userState) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted == null)) {
            this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted);
        }
        this.InvokeAsync("ResolveMultipleUnresolvedVmfsVolumesEx_Task", new object[] {
                    _this,
                    resolutionSpec}, this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted, userState);
    }

    /// <summary>
    /// Wraps the raw results in the Ex-specific typed args only when a handler is attached.
    /// </summary>
    private void OnResolveMultipleUnresolvedVmfsVolumesEx_TaskOperationCompleted(object arg) {
        if ((this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted(this, new ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Identifies the volume by its vmfsUuid string rather than by path.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnmountForceMountedVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
        // Sends the reference and the UUID. A failure appears only as an exception from Invoke.
        object[] results = this.Invoke("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid});
    }

    /// <summary>
    /// Starts the unmount asynchronously. It is paired with EndUnmountForceMountedVmfsVolume.
    /// </summary>
    public System.IAsyncResult BeginUnmountForceMountedVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid}, callback, asyncState);
    }

    /// <summary>
    /// Waits for the unmount to finish and rethrows any server error.
    /// </summary>
    public void EndUnmountForceMountedVmfsVolume(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void UnmountForceMountedVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
        this.UnmountForceMountedVmfsVolumeAsync(_this, vmfsUuid, null);
    }

    /// <summary>
    /// Posts the unmount request with the caller's state. UnmountForceMountedVmfsVolumeCompleted
    /// reports the outcome.
    /// </summary>
    public void UnmountForceMountedVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
        if ((this.UnmountForceMountedVmfsVolumeOperationCompleted == null)) {
            this.UnmountForceMountedVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountForceMountedVmfsVolumeOperationCompleted);
        }
        this.InvokeAsync("UnmountForceMountedVmfsVolume", new object[] {
                    _this,
                    vmfsUuid}, this.UnmountForceMountedVmfsVolumeOperationCompleted, userState);
    }

    /// <summary>
    /// Reports completion with the untyped AsyncCompletedEventArgs, since nothing is returned.
    /// </summary>
    private void OnUnmountForceMountedVmfsVolumeOperationCompleted(object arg) {
        if ((this.UnmountForceMountedVmfsVolumeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UnmountForceMountedVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Names one adapter by its hbaDevice string. RescanAllHba covers every adapter without an
    /// argument.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanHba(ManagedObjectReference _this, string hbaDevice) {
        // Arguments are the target reference followed by the device name, in parameter order.
        object[] results = this.Invoke("RescanHba", new object[] {
                    _this,
                    hbaDevice});
    }

    /// <summary>
    /// Begins a single-adapter rescan.
    /// </summary>
    public System.IAsyncResult BeginRescanHba(ManagedObjectReference _this, string hbaDevice, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RescanHba", new object[] {
                    _this,
                    hbaDevice}, callback, asyncState);
    }

    /// <summary>
    /// Finishes the rescan and surfaces failures.
    /// </summary>
    public void EndRescanHba(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice) {
        this.RescanHbaAsync(_this, hbaDevice, null);
    }

    /// <summary>
    /// Non-blocking rescan of one device. The result is signalled through RescanHbaCompleted.
    /// </summary>
    public void RescanHbaAsync(ManagedObjectReference _this, string hbaDevice, object userState) {
        if ((this.RescanHbaOperationCompleted == null)) {
            this.RescanHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanHbaOperationCompleted);
        }
        this.InvokeAsync("RescanHba", new object[] {
                    _this,
                    hbaDevice}, this.RescanHbaOperationCompleted, userState);
    }

    /// <summary>
    /// Translates the completed call into RescanHbaCompleted when it has subscribers.
    /// </summary>
    private void OnRescanHbaOperationCompleted(object arg) {
        if ((this.RescanHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RescanHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Carries only `_this`, so the server decides which adapters are covered.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RescanAllHba(ManagedObjectReference _this) {
        // Blocks until the server replies. The unused results array reflects the void return.
        object[] results = this.Invoke("RescanAllHba", new object[] {
                    _this});
    }

    /// <summary>
    /// Begins the all-adapter rescan without waiting.
    /// </summary>
    public System.IAsyncResult BeginRescanAllHba(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RescanAllHba", new object[] {
                    _this}, callback, asyncState);
    }

    /// <summary>
    /// Completes the all-adapter rescan and rethrows any error.
    /// </summary>
    public void EndRescanAllHba(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void RescanAllHbaAsync(ManagedObjectReference _this) {
        this.RescanAllHbaAsync(_this, null);
    }

    /// <summary>
    /// Lazily creates the RescanAllHba callback, then queues the request.
    /// </summary>
    public void RescanAllHbaAsync(ManagedObjectReference _this, object userState) {
        if ((this.RescanAllHbaOperationCompleted == null)) {
            this.RescanAllHbaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanAllHbaOperationCompleted);
        }
        this.InvokeAsync("RescanAllHba", new object[] {
                    _this}, this.RescanAllHbaOperationCompleted, userState);
    }

    /// <summary>
    /// Raises RescanAllHbaCompleted with error, cancellation and state only.
    /// </summary>
    private void OnRescanAllHbaOperationCompleted(object arg) {
        if ((this.RescanAllHbaCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RescanAllHbaCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The bool is serialized as an "enabled" element inside the wrapped request.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled) {
        // The bool is boxed into the object array. Passing false is a real value, not an omission.
        object[] results = this.Invoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled});
    }

    /// <summary>
    /// Begins the enable/disable request asynchronously.
    /// </summary>
    public System.IAsyncResult BeginUpdateSoftwareInternetScsiEnabled(ManagedObjectReference _this, bool enabled, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, callback, asyncState);
    }

    /// <summary>
    /// Finishes the enable/disable call and rethrows any failure.
    /// </summary>
    public void EndUpdateSoftwareInternetScsiEnabled(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled) {
        this.UpdateSoftwareInternetScsiEnabledAsync(_this, enabled, null);
    }

    /// <summary>
    /// Posts the toggle request. UpdateSoftwareInternetScsiEnabledCompleted carries the outcome and
    /// the caller's state.
    /// </summary>
    public void UpdateSoftwareInternetScsiEnabledAsync(ManagedObjectReference _this, bool enabled, object userState) {
        if ((this.UpdateSoftwareInternetScsiEnabledOperationCompleted == null)) {
            this.UpdateSoftwareInternetScsiEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSoftwareInternetScsiEnabledOperationCompleted);
        }
        this.InvokeAsync("UpdateSoftwareInternetScsiEnabled", new object[] {
                    _this,
                    enabled}, this.UpdateSoftwareInternetScsiEnabledOperationCompleted, userState);
    }

    /// <summary>
    /// Skips raising the event when no handler is registered.
    /// </summary>
    private void OnUpdateSoftwareInternetScsiEnabledOperationCompleted(object arg) {
        if ((this.UpdateSoftwareInternetScsiEnabledCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateSoftwareInternetScsiEnabledCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Takes the adapter device name plus a discovery properties object, sent as nested XML under
    /// the wrapped request element.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        // Order is reference, device name, properties, matching the method signature as the
        // serializer requires.
        object[] results = this.Invoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties});
    }

    /// <summary>
    /// Asynchronous start of the discovery update with the same three arguments.
    /// </summary>
    public System.IAsyncResult BeginUpdateInternetScsiDiscoveryProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, callback, asyncState);
    }

    /// <summary>
    /// Completes the discovery update and rethrows any error raised on the server side.
    /// </summary>
    public void EndUpdateInternetScsiDiscoveryProperties(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }

    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties) {
        this.UpdateInternetScsiDiscoveryPropertiesAsync(_this, iScsiHbaDevice, discoveryProperties, null);
    }

    /// <summary>
    /// Event-based discovery update. The outcome arrives through
    /// UpdateInternetScsiDiscoveryPropertiesCompleted.
    /// </summary>
    public void UpdateInternetScsiDiscoveryPropertiesAsync(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaDiscoveryProperties discoveryProperties, object userState) {
        if ((this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted == null)) {
            this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted);
        }
        this.InvokeAsync("UpdateInternetScsiDiscoveryProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    discoveryProperties}, this.UpdateInternetScsiDiscoveryPropertiesOperationCompleted, userState);
    }

    /// <summary>
    /// Forwards the completion to UpdateInternetScsiDiscoveryPropertiesCompleted with no result
    /// payload.
    /// </summary>
    private void OnUpdateInternetScsiDiscoveryPropertiesOperationCompleted(object arg) {
        if ((this.UpdateInternetScsiDiscoveryPropertiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateInternetScsiDiscoveryPropertiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Besides the adapter and the authentication properties, it takes a targetSet that is sent as
    /// a fourth wrapped element.
    /// </summary>
    [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateInternetScsiAuthenticationProperties(ManagedObjectReference _this, string iScsiHbaDevice, HostInternetScsiHbaAuthenticationProperties authenticationProperties, HostInternetScsiHbaTargetSet targetSet) {
        // Blocking call with four positional arguments. A null targetSet is passed into the array
        // as is, and how the serializer and server treat it decides the outcome.
        object[] results = this.Invoke("UpdateInternetScsiAuthenticationProperties", new object[] {
                    _this,
                    iScsiHbaDevice,
                    authenticationProperties,
                    targetSet});
    }
}
}
