/*
 * Client-side proxy methods on VimService for a set of SOAP operations in the urn:vim25 namespace,
 * each taking a ManagedObjectReference named _this as its first argument. Most operations come in
 * three shapes that share one wire format: a blocking call through Invoke, a Begin/End pair built
 * on IAsyncResult, and a pair of event-based ...Async overloads. The event-based shape routes
 * completion through a private On...OperationCompleted handler into a public ...Completed event.
 * Every shape packs its arguments into an object array in declared parameter order, and the base
 * class serializes them by position against the attributed synchronous method of the same name.
 * Replies come back as an object array whose element 0 holds any return value. The only
 * per-operation state kept between calls is a lazily created SendOrPostCallback.
 */
namespace VimApi {

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Completion handler for MarkForRemoval's event-based call, posted by the base class with
        /// the outcome once the request finishes. It raises MarkForRemovalCompleted only when a
        /// handler is attached; otherwise the outcome, including any error, is silently dropped.
        /// Because that operation yields no value, plain AsyncCompletedEventArgs carry just the
        /// error, the cancellation flag and the caller's token.
        /// </summary>
        private void OnMarkForRemovalOperationCompleted(object arg) {
            if ((this.MarkForRemovalCompleted != null)) {
                // The cast holds because InvokeAsync hands its completion callback an
                // InvokeCompletedEventArgs; passing this method any other object would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MarkForRemovalCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Fixes the wire shape used by every form of FormatVffs: the SOAPAction header value,
        /// literal encoding, and wrapped style. Wrapped style sends the arguments as child elements
        /// of a FormatVffs element in urn:vim25 and reads the reply from a wrapper in the same
        /// namespace. The Begin and Async forms reuse this metadata by passing the same method
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVffsVolume FormatVffs(ManagedObjectReference _this, HostVffsSpec createSpec) {
            // Blocks until the reply arrives, and a SOAP fault surfaces as an exception thrown
            // from Invoke rather than as a return value. Array order must match the parameter
            // list, since entries are mapped by position to _this and createSpec.
            object[] results = this.Invoke("FormatVffs", new object[] {
                        _this,
                        createSpec});
            // Element 0 is the deserialized returnval element; if the reply omits it the entry is
            // null, and casting null to this reference type yields null rather than failing.
            return ((HostVffsVolume)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that must later go
        /// to EndFormatVffs. The callback, if given, runs when the reply is ready, and asyncState
        /// is exposed as IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginFormatVffs(ManagedObjectReference _this, HostVffsSpec createSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FormatVffs", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }

        /// <summary>
        /// Waits if the request started by BeginFormatVffs is still running, then rethrows any
        /// fault or transport error it met. It then unpacks the volume from element 0 the same way
        /// the blocking form does.
        /// </summary>
        public HostVffsVolume EndFormatVffs(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVffsVolume)(results[0]));
        }

        /// <summary>
        /// Passes a null token, so completions of several calls made through this overload cannot
        /// be told apart by UserState in FormatVffsCompleted.
        /// </summary>
        public void FormatVffsAsync(ManagedObjectReference _this, HostVffsSpec createSpec) {
            this.FormatVffsAsync(_this, createSpec, null);
        }

        /// <summary>
        /// Returns at once and reports through FormatVffsCompleted. userState comes back unchanged
        /// in the event arguments, letting the caller match a completion to its request.
        /// </summary>
        public void FormatVffsAsync(ManagedObjectReference _this, HostVffsSpec createSpec, object userState) {
            // The completion delegate is built on first use and kept in a field, so later calls
            // reuse one SendOrPostCallback instead of allocating a new one each time.
            if ((this.FormatVffsOperationCompleted == null)) {
                this.FormatVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormatVffsOperationCompleted);
            }
            // The base class captures the caller's synchronization context when the operation
            // starts. OnFormatVffsOperationCompleted is then posted to that context, such as a UI
            // thread, when the reply arrives.
            this.InvokeAsync("FormatVffs", new object[] {
                        _this,
                        createSpec}, this.FormatVffsOperationCompleted, userState);
        }

        /// <summary>
        /// Copies the generic completion data into FormatVffsCompletedEventArgs, forwarding the raw
        /// Results array so the typed arguments can expose the returned volume. Nothing is raised
        /// when no handler is attached.
        /// </summary>
        private void OnFormatVffsOperationCompleted(object arg) {
            if ((this.FormatVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FormatVffsCompleted(this, new FormatVffsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// No return mapping is declared because ExtendVffs yields nothing; the binding is
        /// otherwise the same as FormatVffs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ExtendVffs(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec) {
            // Sends the four arguments in parameter order. The array Invoke returns is discarded
            // because there is no value to unpack, so a failure shows up only as a thrown
            // exception.
            this.Invoke("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec});
        }

        /// <summary>
        /// Argument order here must stay identical to the blocking form, because both are
        /// serialized against the same attributed method.
        /// </summary>
        public System.IAsyncResult BeginExtendVffs(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec}, callback, asyncState);
        }

        /// <summary>
        /// This call is still required even though nothing is returned. EndInvoke waits for
        /// completion if needed and is where an error from the call is rethrown.
        /// </summary>
        public void EndExtendVffs(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Null-token shortcut; see the note on the FormatVffsAsync overload with the same shape.
        /// </summary>
        public void ExtendVffsAsync(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec) {
            this.ExtendVffsAsync(_this, vffsPath, devicePath, spec, null);
        }

        public void ExtendVffsAsync(ManagedObjectReference _this, string vffsPath, string devicePath, HostDiskPartitionSpec spec, object userState) {
            // Same lazy, once-only creation of the completion delegate as the other operations.
            if ((this.ExtendVffsOperationCompleted == null)) {
                this.ExtendVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVffsOperationCompleted);
            }
            // The request runs in the background, and OnExtendVffsOperationCompleted receives its
            // outcome on the captured context.
            this.InvokeAsync("ExtendVffs", new object[] {
                        _this,
                        vffsPath,
                        devicePath,
                        spec}, this.ExtendVffsOperationCompleted, userState);
        }

        /// <summary>
        /// Raises ExtendVffsCompleted with plain AsyncCompletedEventArgs and does not forward
        /// Results, so a handler learns of failure only by checking Error.
        /// </summary>
        private void OnExtendVffsOperationCompleted(object arg) {
            if ((this.ExtendVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExtendVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same binding as the operations above; only the wrapper element name differs, taken from
        /// the method name. DestroyVffs names its target by a path string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyVffs(ManagedObjectReference _this, string vffsPath) {
            // Two-element argument array: the target reference, then the path.
            this.Invoke("DestroyVffs", new object[] {
                        _this,
                        vffsPath});
        }

        /// <summary>
        /// Non-blocking counterpart of DestroyVffs; pair it with EndDestroyVffs to observe any
        /// error.
        /// </summary>
        public System.IAsyncResult BeginDestroyVffs(ManagedObjectReference _this, string vffsPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyVffs", new object[] {
                        _this,
                        vffsPath}, callback, asyncState);
        }

        public void EndDestroyVffs(System.IAsyncResult asyncResult) {
            // Rethrows a failure from the call, since there is no return value to carry one.
            this.EndInvoke(asyncResult);
        }

        public void DestroyVffsAsync(ManagedObjectReference _this, string vffsPath) {
            this.DestroyVffsAsync(_this, vffsPath, null);
        }

        /// <summary>
        /// The userState token is returned in DestroyVffsCompleted so several pending destroys can
        /// be told apart.
        /// </summary>
        public void DestroyVffsAsync(ManagedObjectReference _this, string vffsPath, object userState) {
            if ((this.DestroyVffsOperationCompleted == null)) {
                this.DestroyVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyVffsOperationCompleted);
            }
            this.InvokeAsync("DestroyVffs", new object[] {
                        _this,
                        vffsPath}, this.DestroyVffsOperationCompleted, userState);
        }

        /// <summary>
        /// Forwards only error, cancellation and token, because the operation returns nothing.
        /// </summary>
        private void OnDestroyVffsOperationCompleted(object arg) {
            if ((this.DestroyVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// MountVffsVolume, UnmountVffsVolume and DeleteVffsVolumeState identify their volume by a
        /// uuid string, whereas DestroyVffs and ExtendVffs take a path.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MountVffsVolume(ManagedObjectReference _this, string vffsUuid) {
            this.Invoke("MountVffsVolume", new object[] {
                        _this,
                        vffsUuid});
        }

        /// <summary>
        /// Begin form; the callback and asyncState are passed straight through to the base class.
        /// </summary>
        public System.IAsyncResult BeginMountVffsVolume(ManagedObjectReference _this, string vffsUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MountVffsVolume", new object[] {
                        _this,
                        vffsUuid}, callback, asyncState);
        }

        /// <summary>
        /// Call once per BeginMountVffsVolume to wait for completion and surface any error.
        /// </summary>
        public void EndMountVffsVolume(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void MountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid) {
            this.MountVffsVolumeAsync(_this, vffsUuid, null);
        }

        public void MountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
            // Callback created on first use, then reused by every later MountVffsVolumeAsync call
            // on this instance.
            if ((this.MountVffsVolumeOperationCompleted == null)) {
                this.MountVffsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVffsVolumeOperationCompleted);
            }
            this.InvokeAsync("MountVffsVolume", new object[] {
                        _this,
                        vffsUuid}, this.MountVffsVolumeOperationCompleted, userState);
        }

        /// <summary>
        /// Raises MountVffsVolumeCompleted on the captured context when a handler is attached.
        /// </summary>
        private void OnMountVffsVolumeOperationCompleted(object arg) {
            if ((this.MountVffsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MountVffsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmountVffsVolume(ManagedObjectReference _this, string vffsUuid) {
            // Sends the target reference and uuid; no value is read back.
            this.Invoke("UnmountVffsVolume", new object[] {
                        _this,
                        vffsUuid});
        }

        public System.IAsyncResult BeginUnmountVffsVolume(ManagedObjectReference _this, string vffsUuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnmountVffsVolume", new object[] {
                        _this,
                        vffsUuid}, callback, asyncState);
        }

        public void EndUnmountVffsVolume(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the unmount request started by BeginUnmountVffsVolume.
            this.EndInvoke(asyncResult);
        }

        public void UnmountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid) {
            this.UnmountVffsVolumeAsync(_this, vffsUuid, null);
        }

        public void UnmountVffsVolumeAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
            if ((this.UnmountVffsVolumeOperationCompleted == null)) {
                this.UnmountVffsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVffsVolumeOperationCompleted);
            }
            // Completion goes through OnUnmountVffsVolumeOperationCompleted into
            // UnmountVffsVolumeCompleted.
            this.InvokeAsync("UnmountVffsVolume", new object[] {
                        _this,
                        vffsUuid}, this.UnmountVffsVolumeOperationCompleted, userState);
        }

        private void OnUnmountVffsVolumeOperationCompleted(object arg) {
            // The null check means no handler can be notified if none was attached before
            // completion, and the result is not stored anywhere.
            if ((this.UnmountVffsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UnmountVffsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteVffsVolumeState(ManagedObjectReference _this, string vffsUuid) {
            // Same argument shape as MountVffsVolume and UnmountVffsVolume: target reference, then
            // uuid.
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
            // The only way a caller of BeginDeleteVffsVolumeState sees a fault is through this
            // call.
            this.EndInvoke(asyncResult);
        }

        public void DeleteVffsVolumeStateAsync(ManagedObjectReference _this, string vffsUuid) {
            this.DeleteVffsVolumeStateAsync(_this, vffsUuid, null);
        }

        public void DeleteVffsVolumeStateAsync(ManagedObjectReference _this, string vffsUuid, object userState) {
            if ((this.DeleteVffsVolumeStateOperationCompleted == null)) {
                this.DeleteVffsVolumeStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVffsVolumeStateOperationCompleted);
            }
            // Runs DeleteVffsVolumeState in the background and reports through
            // DeleteVffsVolumeStateCompleted.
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
        /// Takes only the target reference, so the argument array has a single element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RescanVffs(ManagedObjectReference _this) {
            this.Invoke("RescanVffs", new object[] {
                        _this});
        }

        public System.IAsyncResult BeginRescanVffs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with the single-element argument array.
            return this.BeginInvoke("RescanVffs", new object[] {
                        _this}, callback, asyncState);
        }

        public void EndRescanVffs(System.IAsyncResult asyncResult) {
            // Waits for the rescan and rethrows its error, if any.
            this.EndInvoke(asyncResult);
        }

        public void RescanVffsAsync(ManagedObjectReference _this) {
            this.RescanVffsAsync(_this, null);
        }

        public void RescanVffsAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the callback shared by all RescanVffsAsync calls on this instance.
            if ((this.RescanVffsOperationCompleted == null)) {
                this.RescanVffsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRescanVffsOperationCompleted);
            }
            this.InvokeAsync("RescanVffs", new object[] {
                        _this}, this.RescanVffsOperationCompleted, userState);
        }

        private void OnRescanVffsOperationCompleted(object arg) {
            // No typed event arguments are needed because the rescan returns nothing.
            if ((this.RescanVffsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RescanVffsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return value is an array. With the returnval element mapping, each repeated
        /// returnval element in the reply becomes one array entry rather than being nested under a
        /// wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostScsiDisk[] QueryAvailableSsds(ManagedObjectReference _this, string vffsPath) {
            // Sends the target reference and the path string in that order.
            object[] results = this.Invoke("QueryAvailableSsds", new object[] {
                        _this,
                        vffsPath});
            // Unpacks the disk array from element 0 of the reply.
            return ((HostScsiDisk[])(results[0]));
        }

        public System.IAsyncResult BeginQueryAvailableSsds(ManagedObjectReference _this, string vffsPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryAvailableSsds", new object[] {
                        _this,
                        vffsPath}, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking as the blocking form, applied after the request begun by
        /// BeginQueryAvailableSsds finishes.
        /// </summary>
        public HostScsiDisk[] EndQueryAvailableSsds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostScsiDisk[])(results[0]));
        }

        public void QueryAvailableSsdsAsync(ManagedObjectReference _this, string vffsPath) {
            this.QueryAvailableSsdsAsync(_this, vffsPath, null);
        }

        public void QueryAvailableSsdsAsync(ManagedObjectReference _this, string vffsPath, object userState) {
            if ((this.QueryAvailableSsdsOperationCompleted == null)) {
                this.QueryAvailableSsdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableSsdsOperationCompleted);
            }
            // The result reaches handlers through QueryAvailableSsdsCompleted rather than a return
            // value.
            this.InvokeAsync("QueryAvailableSsds", new object[] {
                        _this,
                        vffsPath}, this.QueryAvailableSsdsOperationCompleted, userState);
        }

        private void OnQueryAvailableSsdsOperationCompleted(object arg) {
            if ((this.QueryAvailableSsdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the typed event arguments can expose the disk array.
                this.QueryAvailableSsdsCompleted(this, new QueryAvailableSsdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three arguments, sent as target reference, user, then password; the order must match
        /// this signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetNFSUser(ManagedObjectReference _this, string user, string password) {
            // Both strings are serialized into the request body like any other string argument.
            this.Invoke("SetNFSUser", new object[] {
                        _this,
                        user,
                        password});
        }

        public System.IAsyncResult BeginSetNFSUser(ManagedObjectReference _this, string user, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetNFSUser", new object[] {
                        _this,
                        user,
                        password}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any error from the SetNFSUser call begun with BeginSetNFSUser.
        /// </summary>
        public void EndSetNFSUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        public void SetNFSUserAsync(ManagedObjectReference _this, string user, string password) {
            this.SetNFSUserAsync(_this, user, password, null);
        }

        public void SetNFSUserAsync(ManagedObjectReference _this, string user, string password, object userState) {
            if ((this.SetNFSUserOperationCompleted == null)) {
                this.SetNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetNFSUserOperationCompleted);
            }
            // Runs SetNFSUser in the background with the same three arguments and the caller's
            // token.
            this.InvokeAsync("SetNFSUser", new object[] {
                        _this,
                        user,
                        password}, this.SetNFSUserOperationCompleted, userState);
        }

        private void OnSetNFSUserOperationCompleted(object arg) {
            // Only error, cancellation and token are reported, since nothing is returned.
            if ((this.SetNFSUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetNFSUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeNFSUserPassword(ManagedObjectReference _this, string password) {
            // Sends only a new password with the target reference; no user name is part of this
            // request.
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
            // Surfaces any failure from the password change started with
            // BeginChangeNFSUserPassword.
            this.EndInvoke(asyncResult);
        }

        public void ChangeNFSUserPasswordAsync(ManagedObjectReference _this, string password) {
            this.ChangeNFSUserPasswordAsync(_this, password, null);
        }

        public void ChangeNFSUserPasswordAsync(ManagedObjectReference _this, string password, object userState) {
            if ((this.ChangeNFSUserPasswordOperationCompleted == null)) {
                this.ChangeNFSUserPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeNFSUserPasswordOperationCompleted);
            }
            // Completion is routed to ChangeNFSUserPasswordCompleted through the lazily created
            // callback.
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
        /// Single-argument query whose returnval element is read back as HostNasVolumeUserInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostNasVolumeUserInfo QueryNFSUser(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryNFSUser", new object[] {
                        _this});
            // Null if the reply carries no returnval element.
            return ((HostNasVolumeUserInfo)(results[0]));
        }

        public System.IAsyncResult BeginQueryNFSUser(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryNFSUser", new object[] {
                        _this}, callback, asyncState);
        }

        public HostNasVolumeUserInfo EndQueryNFSUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the same info object after the Begin form completes.
            return ((HostNasVolumeUserInfo)(results[0]));
        }

        public void QueryNFSUserAsync(ManagedObjectReference _this) {
            this.QueryNFSUserAsync(_this, null);
        }

        public void QueryNFSUserAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryNFSUserOperationCompleted == null)) {
                this.QueryNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNFSUserOperationCompleted);
            }
            // The result reaches handlers through QueryNFSUserCompleted rather than a return
            // value.
            this.InvokeAsync("QueryNFSUser", new object[] {
                        _this}, this.QueryNFSUserOperationCompleted, userState);
        }

        private void OnQueryNFSUserOperationCompleted(object arg) {
            if ((this.QueryNFSUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so QueryNFSUserCompletedEventArgs can expose the user info.
                this.QueryNFSUserCompleted(this, new QueryNFSUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearNFSUser(ManagedObjectReference _this) {
            // Takes only the target reference and returns nothing.
            this.Invoke("ClearNFSUser", new object[] {
                        _this});
        }

        public System.IAsyncResult BeginClearNFSUser(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearNFSUser", new object[] {
                        _this}, callback, asyncState);
        }

        public void EndClearNFSUser(System.IAsyncResult asyncResult) {
            // Waits for the clear request and rethrows any error it met.
            this.EndInvoke(asyncResult);
        }

        public void ClearNFSUserAsync(ManagedObjectReference _this) {
            this.ClearNFSUserAsync(_this, null);
        }

        public void ClearNFSUserAsync(ManagedObjectReference _this, object userState) {
            if ((this.ClearNFSUserOperationCompleted == null)) {
                this.ClearNFSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearNFSUserOperationCompleted);
            }
            // Runs ClearNFSUser in the background; the outcome arrives in ClearNFSUserCompleted.
            this.InvokeAsync("ClearNFSUser", new object[] {
                        _this}, this.ClearNFSUserOperationCompleted, userState);
        }

        private void OnClearNFSUserOperationCompleted(object arg) {
            if ((this.ClearNFSUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearNFSUserCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// XmlElement on the scsiDiskUuids parameter writes each string as its own scsiDiskUuids
        /// sibling element instead of nesting them under an array wrapper. The reply's returnval is
        /// read back as a ManagedObjectReference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference TurnDiskLocatorLedOn_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("scsiDiskUuids")] string[] scsiDiskUuids) {
            // Invoke returns once the reply arrives; the method returns the reference it carries.
            object[] results = this.Invoke("TurnDiskLocatorLedOn_Task", new object[] {
                        _this,
                        scsiDiskUuids});
            // Element 0 holds the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// The array parameter is passed by reference into the argument array, so changing it
        /// before the request is serialized would change what is sent.
        /// </summary>
        public System.IAsyncResult BeginTurnDiskLocatorLedOn_Task(ManagedObjectReference _this, string[] scsiDiskUuids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TurnDiskLocatorLedOn_Task", new object[] {
                        _this,
                        scsiDiskUuids}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the reference once the request begun by BeginTurnDiskLocatorLedOn_Task
        /// completes, rethrowing any error first.
        /// </summary>
        public ManagedObjectReference EndTurnDiskLocatorLedOn_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void TurnDiskLocatorLedOn_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids) {
            this.TurnDiskLocatorLedOn_TaskAsync(_this, scsiDiskUuids, null);
        }

        /// <summary>
        /// Event-based form; the reference arrives via TurnDiskLocatorLedOn_TaskCompleted.
        /// </summary>
        public void TurnDiskLocatorLedOn_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids, object userState) {
            if ((this.TurnDiskLocatorLedOn_TaskOperationCompleted == null)) {
                this.TurnDiskLocatorLedOn_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnDiskLocatorLedOn_TaskOperationCompleted);
            }
            this.InvokeAsync("TurnDiskLocatorLedOn_Task", new object[] {
                        _this,
                        scsiDiskUuids}, this.TurnDiskLocatorLedOn_TaskOperationCompleted, userState);
        }

        private void OnTurnDiskLocatorLedOn_TaskOperationCompleted(object arg) {
            if ((this.TurnDiskLocatorLedOn_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the typed event arguments can expose the returned reference.
                this.TurnDiskLocatorLedOn_TaskCompleted(this, new TurnDiskLocatorLedOn_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Mirror of TurnDiskLocatorLedOn_Task, with the same unwrapped scsiDiskUuids mapping and a
        /// ManagedObjectReference read back from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference TurnDiskLocatorLedOff_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("scsiDiskUuids")] string[] scsiDiskUuids) {
            // Sends the target reference and the uuid array in declared order.
            object[] results = this.Invoke("TurnDiskLocatorLedOff_Task", new object[] {
                        _this,
                        scsiDiskUuids});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin form; pair it with EndTurnDiskLocatorLedOff_Task to get the reference.
        /// </summary>
        public System.IAsyncResult BeginTurnDiskLocatorLedOff_Task(ManagedObjectReference _this, string[] scsiDiskUuids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TurnDiskLocatorLedOff_Task", new object[] {
                        _this,
                        scsiDiskUuids}, callback, asyncState);
        }

        /// <summary>
        /// Waits, rethrows any error, then casts element 0 to the returned reference.
        /// </summary>
        public ManagedObjectReference EndTurnDiskLocatorLedOff_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Null-token overload; completions from it share a null UserState.
        /// </summary>
        public void TurnDiskLocatorLedOff_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids) {
            this.TurnDiskLocatorLedOff_TaskAsync(_this, scsiDiskUuids, null);
        }

        public void TurnDiskLocatorLedOff_TaskAsync(ManagedObjectReference _this, string[] scsiDiskUuids, object userState) {
            // Creates the completion delegate once per instance and reuses it afterwards.
            if ((this.TurnDiskLocatorLedOff_TaskOperationCompleted == null)) {
                this.TurnDiskLocatorLedOff_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnDiskLocatorLedOff_TaskOperationCompleted);
            }
            // Starts the request in the background; the delegate stored above receives the outcome
            // along with the caller's token.
            this.InvokeAsync("TurnDiskLocatorLedOff_Task", new object[] {
                        _this,
                        scsiDiskUuids}, this.TurnDiskLocatorLedOff_TaskOperationCompleted, userState);
        }
    }
}
