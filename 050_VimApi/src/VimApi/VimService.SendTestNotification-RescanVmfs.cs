/*
 * Exposes the VimService SOAP operations for test notifications, host disk partition layouts and
 * VMFS volumes by passing each call to the SoapHttpClientProtocol base class. Most operations come
 * in three call styles: a blocking Invoke call, a Begin/End pair built on BeginInvoke and
 * EndInvoke, and an event-based Async method built on InvokeAsync. For the Async style, each
 * operation keeps one SendOrPostCallback field that is created on first use. That callback's
 * On…OperationCompleted handler turns the base class's InvokeCompletedEventArgs into the
 * operation's Completed event. Each request array puts the _this reference first, and the
 * operation name string must equal the C# method carrying the SoapDocumentMethod attribute so the
 * base class can find its serialization metadata.
 */
namespace VimApi {
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Runs through the SendOrPostCallback handed to InvokeAsync once a ReconfigureSnmpAgent
        /// call finishes. It forwards only the error, cancellation flag and user state, because
        /// that operation returns no value.
        /// </summary>
        private void OnReconfigureSnmpAgentOperationCompleted(object arg) {
            // With no subscriber attached, the outcome is dropped, including any error, and
            // nothing is raised or thrown.
            if ((this.ReconfigureSnmpAgentCompleted != null)) {
                // The base class passes its completion data typed as object, so this cast is what
                // gives access to Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureSnmpAgentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendTestNotification(ManagedObjectReference _this) {
            // Blocks until the SOAP response arrives. The name string must match this method's
            // name so Invoke uses the attribute above, and the array order must follow the
            // parameter order. The returned array is ignored because the operation has no result,
            // and a SOAP fault surfaces as an exception from Invoke.
            this.Invoke("SendTestNotification", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendTestNotification(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking. The returned IAsyncResult must later be
            // given to EndSendTestNotification, while callback and asyncState are passed through
            // to the base class unchanged.
            return this.BeginInvoke("SendTestNotification", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSendTestNotification(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginSendTestNotification if it is still running, and
            // rethrows any error that call met. Discarding the result array matches the void
            // signature.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this) {
            // Forwards with a null userState. That lets several of these calls be outstanding at
            // once, but their completions cannot then be told apart by state.
            this.SendTestNotificationAsync(_this, null);
        }
        
        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this, object userState) {
            // The delegate is built on the first Async call and reused afterwards, so every
            // completion of this operation is routed to OnSendTestNotificationOperationCompleted.
            if ((this.SendTestNotificationOperationCompleted == null)) {
                this.SendTestNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendTestNotificationOperationCompleted);
            }
            // Returns at once. The callback is posted back through the synchronization context
            // current at this call. A non-null userState must differ from that of any call still
            // pending on this client, or the base class throws an ArgumentException.
            this.InvokeAsync("SendTestNotification", new object[] {
                        _this}, this.SendTestNotificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the finished call into SendTestNotificationCompleted. Plain
        /// AsyncCompletedEventArgs is used because no value comes back, so subscribers check Error
        /// and Cancelled only.
        /// </summary>
        private void OnSendTestNotificationOperationCompleted(object arg) {
            if ((this.SendTestNotificationCompleted != null)) {
                // The cast relies on InvokeAsync always passing an InvokeCompletedEventArgs to the
                // SendOrPostCallback it was given.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendTestNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo[] RetrieveDiskPartitionInfo(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("devicePath")] string[] devicePath) {
            // The XmlElement attribute on devicePath makes each string go out as its own
            // devicePath element, with no wrapping array element. For example, two paths produce
            // two sibling devicePath elements after _this.
            object[] results = this.Invoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath});
            // Slot 0 holds the deserialized returnval elements. The cast assumes that slot is a
            // HostDiskPartitionInfo array or null, matching the return attribute on this method.
            return ((HostDiskPartitionInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDiskPartitionInfo(ManagedObjectReference _this, string[] devicePath, System.AsyncCallback callback, object asyncState) {
            // Uses the same name and argument order as the blocking call, so the request body is
            // the same. Only the waiting moves to EndRetrieveDiskPartitionInfo.
            return this.BeginInvoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo[] EndRetrieveDiskPartitionInfo(System.IAsyncResult asyncResult) {
            // EndInvoke blocks until the response is in and rethrows any fault. It yields the same
            // result array the blocking Invoke would have returned.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as in the blocking path. A caller mixing styles gets identical typing from
            // either.
            return ((HostDiskPartitionInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath) {
            // A null userState means completion cannot be matched to this particular request by
            // state.
            this.RetrieveDiskPartitionInfoAsync(_this, devicePath, null);
        }
        
        /// <remarks/>
        public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath, object userState) {
            // The callback is created once and kept in the field, so repeated calls share one
            // delegate instance.
            if ((this.RetrieveDiskPartitionInfoOperationCompleted == null)) {
                this.RetrieveDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDiskPartitionInfoOperationCompleted);
            }
            // Returns immediately. Results reach subscribers only through
            // RetrieveDiskPartitionInfoCompleted and never through a return value.
            this.InvokeAsync("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath}, this.RetrieveDiskPartitionInfoOperationCompleted, userState);
        }
        
        private void OnRetrieveDiskPartitionInfoOperationCompleted(object arg) {
            if ((this.RetrieveDiskPartitionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes invokeArgs.Results on, so
                // RetrieveDiskPartitionInfoCompletedEventArgs can expose the array taken from the
                // response.
                this.RetrieveDiskPartitionInfoCompleted(this, new RetrieveDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo ComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat) {
            // The four values are serialized in this exact order to match the parameter list.
            // Reordering the array without reordering the parameters would misplace values in the
            // request.
            object[] results = this.Invoke("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat});
            // Slot 0 is a single returnval element, so the cast is to one HostDiskPartitionInfo
            // rather than an array.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat, System.AsyncCallback callback, object asyncState) {
            // The callback and asyncState follow the four request values because BeginInvoke takes
            // them as separate arguments, not as part of the SOAP body.
            return this.BeginInvoke("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo EndComputeDiskPartitionInfo(System.IAsyncResult asyncResult) {
            // Waits for and unpacks the response started by BeginComputeDiskPartitionInfo; passing
            // an IAsyncResult from another Begin method would mismatch the expected return type.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat) {
            // Forwards with a null userState to the overload that does the actual work.
            this.ComputeDiskPartitionInfoAsync(_this, devicePath, layout, partitionFormat, null);
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat, object userState) {
            // The delegate is created on first use and reused, which keeps one completion path per
            // operation.
            if ((this.ComputeDiskPartitionInfoOperationCompleted == null)) {
                this.ComputeDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoOperationCompleted);
            }
            // The arguments go out in the same order as in the blocking call, with the stored
            // callback and userState appended for completion.
            this.InvokeAsync("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat}, this.ComputeDiskPartitionInfoOperationCompleted, userState);
        }
        
        private void OnComputeDiskPartitionInfoOperationCompleted(object arg) {
            if ((this.ComputeDiskPartitionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw Results array on, so ComputeDiskPartitionInfoCompletedEventArgs
                // can hand back the single computed HostDiskPartitionInfo.
                this.ComputeDiskPartitionInfoCompleted(this, new ComputeDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo ComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat) {
            // Sends the existing partition and the new block range together with the format
            // string. The order has to match the parameters of ComputeDiskPartitionInfoForResize
            // for serialization to line up.
            object[] results = this.Invoke("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat});
            // Returns the one HostDiskPartitionInfo from slot 0 and does not apply it to the disk.
            // Applying a layout is a separate request, such as UpdateDiskPartitions.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat, System.AsyncCallback callback, object asyncState) {
            // Starts the resize computation without blocking. The IAsyncResult is the only handle
            // to its result and must reach EndComputeDiskPartitionInfoForResize.
            return this.BeginInvoke("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo EndComputeDiskPartitionInfoForResize(System.IAsyncResult asyncResult) {
            // Blocks if the request is still in flight and rethrows any fault before the cast
            // below is reached.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat) {
            // Delegates with a null userState.
            this.ComputeDiskPartitionInfoForResizeAsync(_this, partition, blockRange, partitionFormat, null);
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat, object userState) {
            // Lazy creation means the callback field stays null until the first Async call of this
            // operation.
            if ((this.ComputeDiskPartitionInfoForResizeOperationCompleted == null)) {
                this.ComputeDiskPartitionInfoForResizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoForResizeOperationCompleted);
            }
            // The completion is delivered through ComputeDiskPartitionInfoForResizeCompleted,
            // raised by the handler below.
            this.InvokeAsync("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat}, this.ComputeDiskPartitionInfoForResizeOperationCompleted, userState);
        }
        
        private void OnComputeDiskPartitionInfoForResizeOperationCompleted(object arg) {
            if ((this.ComputeDiskPartitionInfoForResizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed through so the typed event args can expose the returned
                // partition info.
                this.ComputeDiskPartitionInfoForResizeCompleted(this, new ComputeDiskPartitionInfoForResizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
            // Sends the device path and the partition spec. The result array is discarded because
            // this operation declares no return value.
            this.Invoke("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, System.AsyncCallback callback, object asyncState) {
            // Request contents match the blocking UpdateDiskPartitions. Only how the caller waits
            // differs.
            return this.BeginInvoke("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDiskPartitions(System.IAsyncResult asyncResult) {
            // Needed even with no result, because EndInvoke is where a fault from the update
            // reaches the caller.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
            // Delegates with a null userState.
            this.UpdateDiskPartitionsAsync(_this, devicePath, spec, null);
        }
        
        /// <remarks/>
        public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, object userState) {
            // Builds the completion delegate on first use only.
            if ((this.UpdateDiskPartitionsOperationCompleted == null)) {
                this.UpdateDiskPartitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDiskPartitionsOperationCompleted);
            }
            // Returns immediately. Success or failure is reported only through
            // UpdateDiskPartitionsCompleted.
            this.InvokeAsync("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec}, this.UpdateDiskPartitionsOperationCompleted, userState);
        }
        
        private void OnUpdateDiskPartitionsOperationCompleted(object arg) {
            if ((this.UpdateDiskPartitionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs since the operation returns nothing.
                // Subscribers must check Error to learn whether the update failed.
                this.UpdateDiskPartitionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVmfsVolume FormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec) {
            // Sends one HostVmfsSpec as createSpec after _this. Slot 0 of the response carries the
            // resulting volume description.
            object[] results = this.Invoke("FormatVmfs", new object[] {
                        _this,
                        createSpec});
            // Casts slot 0 to a single HostVmfsVolume, as declared by the returnval attribute.
            return ((HostVmfsVolume)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // Starts the format request without blocking. Pair it with EndFormatVmfs to obtain the
            // HostVmfsVolume.
            return this.BeginInvoke("FormatVmfs", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVmfsVolume EndFormatVmfs(System.IAsyncResult asyncResult) {
            // Blocks until the format response arrives and rethrows any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((HostVmfsVolume)(results[0]));
        }
        
        /// <remarks/>
        public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec) {
            // Delegates with a null userState.
            this.FormatVmfsAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec, object userState) {
            // Creates the shared completion delegate the first time FormatVmfsAsync runs.
            if ((this.FormatVmfsOperationCompleted == null)) {
                this.FormatVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormatVmfsOperationCompleted);
            }
            // Returns at once. The volume is delivered through FormatVmfsCompletedEventArgs, not
            // returned here.
            this.InvokeAsync("FormatVmfs", new object[] {
                        _this,
                        createSpec}, this.FormatVmfsOperationCompleted, userState);
        }
        
        private void OnFormatVmfsOperationCompleted(object arg) {
            if ((this.FormatVmfsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are handed on so FormatVmfsCompletedEventArgs can expose the
                // HostVmfsVolume.
                this.FormatVmfsCompleted(this, new FormatVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MountVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
            // Mounts by one vmfsUuid string. This single-volume form returns nothing, unlike
            // MountVmfsVolumeEx_Task below, which takes an array and returns a reference.
            this.Invoke("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMountVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Starts the mount request without blocking. EndMountVmfsVolume is still required to
            // see a failure.
            return this.BeginInvoke("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMountVmfsVolume(System.IAsyncResult asyncResult) {
            // Only rethrows any fault; no value is produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Delegates with a null userState.
            this.MountVmfsVolumeAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // Builds the completion delegate on first use.
            if ((this.MountVmfsVolumeOperationCompleted == null)) {
                this.MountVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVmfsVolumeOperationCompleted);
            }
            // Completion is reported through MountVmfsVolumeCompleted with no result payload.
            this.InvokeAsync("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, this.MountVmfsVolumeOperationCompleted, userState);
        }
        
        private void OnMountVmfsVolumeOperationCompleted(object arg) {
            if ((this.MountVmfsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes error, cancellation and state only, because the mount call returns
                // nothing.
                this.MountVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmountVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
            // Unmounts by one vmfsUuid. A fault from the server surfaces as an exception, since
            // the void return carries no status.
            this.Invoke("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the single-volume unmount. Pair it with EndUnmountVmfsVolume.
            return this.BeginInvoke("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnmountVmfsVolume(System.IAsyncResult asyncResult) {
            // Rethrows any error from the unmount. Without this call a failure would go unseen in
            // the Begin/End style.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Delegates with a null userState.
            this.UnmountVmfsVolumeAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // Creates the completion delegate the first time this Async method runs.
            if ((this.UnmountVmfsVolumeOperationCompleted == null)) {
                this.UnmountVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVmfsVolumeOperationCompleted);
            }
            // Returns immediately. The outcome arrives on UnmountVmfsVolumeCompleted.
            this.InvokeAsync("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, this.UnmountVmfsVolumeOperationCompleted, userState);
        }
        
        private void OnUnmountVmfsVolumeOperationCompleted(object arg) {
            if ((this.UnmountVmfsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs since no value is returned.
                this.UnmountVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmountVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // The XmlElement attribute sends each uuid as a separate vmfsUuid element. For
            // example, three uuids give three sibling vmfsUuid elements in one request.
            object[] results = this.Invoke("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // Returns only the ManagedObjectReference from slot 0, not any volume data.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Same multi-uuid request as the blocking form, without waiting for the reply.
            return this.BeginInvoke("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmountVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives and extracts the returned reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Delegates with a null userState.
            this.UnmountVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // Creates the completion delegate once and stores it for reuse.
            if ((this.UnmountVmfsVolumeEx_TaskOperationCompleted == null)) {
                this.UnmountVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVmfsVolumeEx_TaskOperationCompleted);
            }
            // Returns at once. The reference arrives through
            // UnmountVmfsVolumeEx_TaskCompletedEventArgs.
            this.InvokeAsync("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.UnmountVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        private void OnUnmountVmfsVolumeEx_TaskOperationCompleted(object arg) {
            if ((this.UnmountVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the typed event args can expose the returned
                // ManagedObjectReference.
                this.UnmountVmfsVolumeEx_TaskCompleted(this, new UnmountVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MountVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // Mounts several volumes in one request, with each uuid as its own vmfsUuid element.
            // The reply holds a single reference instead of per-volume results.
            object[] results = this.Invoke("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // Casts slot 0 to the returned ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMountVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. The IAsyncResult must be passed to EndMountVmfsVolumeEx_Task to
            // get the reference.
            return this.BeginInvoke("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMountVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Waits for the reply and rethrows any fault before casting.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Delegates with a null userState.
            this.MountVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // Builds the completion delegate on first use.
            if ((this.MountVmfsVolumeEx_TaskOperationCompleted == null)) {
                this.MountVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVmfsVolumeEx_TaskOperationCompleted);
            }
            // Returns immediately. The reference is delivered through
            // MountVmfsVolumeEx_TaskCompleted.
            this.InvokeAsync("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.MountVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        private void OnMountVmfsVolumeEx_TaskOperationCompleted(object arg) {
            if ((this.MountVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed through to MountVmfsVolumeEx_TaskCompletedEventArgs for the
                // returned reference.
                this.MountVmfsVolumeEx_TaskCompleted(this, new MountVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmapVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // Sends the uuid array as repeated vmfsUuid elements, the same shape as the mount and
            // unmount Ex requests. Only the operation name differs.
            object[] results = this.Invoke("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // Returns the ManagedObjectReference found in slot 0 of the response.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmapVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking. The reference is obtained from
            // EndUnmapVmfsVolumeEx_Task.
            return this.BeginInvoke("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmapVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Blocks until complete and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmapVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Delegates with a null userState.
            this.UnmapVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmapVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // The completion delegate is created only when first needed.
            if ((this.UnmapVmfsVolumeEx_TaskOperationCompleted == null)) {
                this.UnmapVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmapVmfsVolumeEx_TaskOperationCompleted);
            }
            // Returns at once. The result arrives via UnmapVmfsVolumeEx_TaskCompleted.
            this.InvokeAsync("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.UnmapVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        private void OnUnmapVmfsVolumeEx_TaskOperationCompleted(object arg) {
            if ((this.UnmapVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the typed event args can expose the returned reference.
                this.UnmapVmfsVolumeEx_TaskCompleted(this, new UnmapVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteVmfsVolumeState(ManagedObjectReference _this, string vmfsUuid) {
            // Sends one vmfsUuid and returns nothing. A failure shows up only as an exception from
            // Invoke.
            this.Invoke("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVmfsVolumeState(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form. EndDeleteVmfsVolumeState is where any fault is rethrown.
            return this.BeginInvoke("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteVmfsVolumeState(System.IAsyncResult asyncResult) {
            // No value is produced; this call exists to wait for completion and surface errors.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteVmfsVolumeStateAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Delegates with a null userState.
            this.DeleteVmfsVolumeStateAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void DeleteVmfsVolumeStateAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // Creates and stores the completion delegate on the first call.
            if ((this.DeleteVmfsVolumeStateOperationCompleted == null)) {
                this.DeleteVmfsVolumeStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVmfsVolumeStateOperationCompleted);
            }
            // Returns immediately. The outcome is reported on DeleteVmfsVolumeStateCompleted.
            this.InvokeAsync("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid}, this.DeleteVmfsVolumeStateOperationCompleted, userState);
        }
        
        private void OnDeleteVmfsVolumeStateOperationCompleted(object arg) {
            if ((this.DeleteVmfsVolumeStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs because the operation returns nothing.
                this.DeleteVmfsVolumeStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RescanVmfs(ManagedObjectReference _this) {
            // Sends only the _this reference with no other arguments. The void signature means the
            // result array is ignored.
            this.Invoke("RescanVmfs", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRescanVmfs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts RescanVmfs without blocking. The returned IAsyncResult is the handle needed
            // later to wait for the call and observe any fault.
            return this.BeginInvoke("RescanVmfs", new object[] {
                        _this}, callback, asyncState);
        }
    }
}
