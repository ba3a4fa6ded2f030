/*
 * Client proxy methods that send SOAP requests for host SNMP agent, disk partition and VMFS volume
 * operations, each offered as a blocking call, a Begin/End pair and an event-based Async call.
 * Every blocking method packs its arguments into an object array, with the target managed object
 * reference first. It then passes its own method name so the inherited Invoke can find the SOAP
 * metadata attached to that method. The Begin and Async variants pass the same name and so reuse
 * that metadata. Each event-based overload that takes a user state caches a SendOrPostCallback in
 * a field and hands it to InvokeAsync, which calls the matching private handler; that handler
 * raises the public Completed event only when someone has subscribed.
 */
namespace VimService {
    public partial class VimService {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            // Invoke finds the SOAP metadata by the name string, so it must equal this method's
            // name. The array must list arguments in this method's parameter order. The reply
            // carries no return value, so the result array is discarded and only a raised
            // exception signals failure.
            this.Invoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureSnmpAgent(ManagedObjectReference _this, HostSnmpConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking. The callback runs when the reply arrives,
            // and asyncState comes back through the returned IAsyncResult; that result must later
            // be passed to EndReconfigureSnmpAgent.
            return this.BeginInvoke("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureSnmpAgent(System.IAsyncResult asyncResult) {
            // Waits for the call begun by BeginReconfigureSnmpAgent to finish; errors from the
            // call surface here, not in the Begin method. Nothing is returned because the
            // operation has no result.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec) {
            // Forwards with a null user state, so this call cannot be told apart from other calls
            // by the UserState seen in the completion event.
            this.ReconfigureSnmpAgentAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigureSnmpAgentAsync(ManagedObjectReference _this, HostSnmpConfigSpec spec, object userState) {
            // The callback delegate is built only on first use and then cached in the field, so
            // repeated calls reuse one delegate instead of allocating a new one each time.
            if ((this.ReconfigureSnmpAgentOperationCompleted == null)) {
                // The cached delegate points at the private handler below, which turns the base's
                // completion object into the public event's arguments.
                this.ReconfigureSnmpAgentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureSnmpAgentOperationCompleted);
            }
            // Unlike the Begin form, completion is reported through the cached callback and then
            // the ReconfigureSnmpAgentCompleted event; userState travels with the call and returns
            // in the event's UserState.
            this.InvokeAsync("ReconfigureSnmpAgent", new object[] {
                        _this,
                        spec}, this.ReconfigureSnmpAgentOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is the completion object that InvokeAsync passes to the callback; the cast below
        /// assumes it is an InvokeCompletedEventArgs.
        /// </summary>
        private void OnReconfigureSnmpAgentOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice.
            if ((this.ReconfigureSnmpAgentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation returns nothing, so only Error, Cancelled and UserState are copied
                // into a plain AsyncCompletedEventArgs; the Results array is not passed on.
                this.ReconfigureSnmpAgentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendTestNotification(ManagedObjectReference _this) {
            // The request carries only the target reference, with no other parameters. The empty
            // result array is ignored, so success is shown only by the absence of an exception.
            this.Invoke("SendTestNotification", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSendTestNotification(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Same request as the blocking call but returns at once; the one-element array still
            // has to match the single parameter of SendTestNotification.
            return this.BeginInvoke("SendTestNotification", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSendTestNotification(System.IAsyncResult asyncResult) {
            // Expects the IAsyncResult from BeginSendTestNotification; it blocks until that call
            // completes and surfaces its error if there was one.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this) {
            // Passes a null user state, so subscribers receive null in UserState for this call.
            this.SendTestNotificationAsync(_this, null);
        }
        
        /// <remarks/>
        public void SendTestNotificationAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the callback field once; later calls find it non-null and reuse it.
            if ((this.SendTestNotificationOperationCompleted == null)) {
                // The delegate targets OnSendTestNotificationOperationCompleted, which raises
                // SendTestNotificationCompleted.
                this.SendTestNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendTestNotificationOperationCompleted);
            }
            // InvokeAsync returns immediately; the outcome arrives later through the cached
            // callback along with userState.
            this.InvokeAsync("SendTestNotification", new object[] {
                        _this}, this.SendTestNotificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous SendTestNotification finishes, receiving the base's
        /// completion object as arg.
        /// </summary>
        private void OnSendTestNotificationOperationCompleted(object arg) {
            // The event is raised only if it has at least one handler attached.
            if ((this.SendTestNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No return value exists, so the plain AsyncCompletedEventArgs carries only error,
                // cancellation flag and user state.
                this.SendTestNotificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo[] RetrieveDiskPartitionInfo(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("devicePath")] string[] devicePath) {
            // Each string in devicePath is written as its own devicePath element because of the
            // XmlElement attribute. For example, {"a","b"} is sent as two sibling devicePath
            // elements rather than one wrapping array element.
            object[] results = this.Invoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath});
            // results[0] holds the value read from the returnval element named by the return
            // attribute, cast to the declared array type.
            return ((HostDiskPartitionInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDiskPartitionInfo(ManagedObjectReference _this, string[] devicePath, System.AsyncCallback callback, object asyncState) {
            // The array passed here must match the parameter order of RetrieveDiskPartitionInfo,
            // whose metadata the name string selects.
            return this.BeginInvoke("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo[] EndRetrieveDiskPartitionInfo(System.IAsyncResult asyncResult) {
            // EndInvoke returns the same result array the blocking call would get, after waiting
            // for the reply.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking form, the single returned value sits in slot zero and is cast to
            // the partition info array.
            return ((HostDiskPartitionInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath) {
            // Forwards with a null user state to the overload that does the work.
            this.RetrieveDiskPartitionInfoAsync(_this, devicePath, null);
        }
        
        /// <remarks/>
        public void RetrieveDiskPartitionInfoAsync(ManagedObjectReference _this, string[] devicePath, object userState) {
            // The callback field is filled only on the first asynchronous call and reused
            // afterwards.
            if ((this.RetrieveDiskPartitionInfoOperationCompleted == null)) {
                // The delegate's target handler wraps the results in the typed completion
                // arguments.
                this.RetrieveDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDiskPartitionInfoOperationCompleted);
            }
            // The device path array is sent in the same repeated-element form as in the blocking
            // call, with userState carried to the completion event.
            this.InvokeAsync("RetrieveDiskPartitionInfo", new object[] {
                        _this,
                        devicePath}, this.RetrieveDiskPartitionInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the base when the asynchronous request finishes; arg carries results, error,
        /// cancellation flag and user state.
        /// </summary>
        private void OnRetrieveDiskPartitionInfoOperationCompleted(object arg) {
            // Without a subscriber the returned partition data is discarded.
            if ((this.RetrieveDiskPartitionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, the typed event args receive invokeArgs.Results so
                // handlers can read the returned array from them.
                this.RetrieveDiskPartitionInfoCompleted(this, new RetrieveDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo ComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat) {
            // Four arguments go in the order target, device path, layout and format. Reordering
            // this array without reordering the parameters would misplace values or fail to
            // serialize them.
            object[] results = this.Invoke("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat});
            // The single returned partition info object is read from slot zero of the result
            // array.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginComputeDiskPartitionInfo(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order as the blocking call, plus the callback and
            // state that come back through the IAsyncResult.
            return this.BeginInvoke("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo EndComputeDiskPartitionInfo(System.IAsyncResult asyncResult) {
            // Waits for the reply of BeginComputeDiskPartitionInfo and yields its result array.
            object[] results = this.EndInvoke(asyncResult);
            // Casts slot zero exactly as the blocking form does, so both paths give the same type.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat) {
            // Forwards all four operation arguments with a null user state.
            this.ComputeDiskPartitionInfoAsync(_this, devicePath, layout, partitionFormat, null);
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionLayout layout, string partitionFormat, object userState) {
            // Checks whether the completion callback was already created by an earlier call.
            if ((this.ComputeDiskPartitionInfoOperationCompleted == null)) {
                // Caches a delegate to OnComputeDiskPartitionInfoOperationCompleted for this and
                // later calls.
                this.ComputeDiskPartitionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoOperationCompleted);
            }
            // Starts the request without blocking; the result arrives in
            // ComputeDiskPartitionInfoCompleted, paired with userState.
            this.InvokeAsync("ComputeDiskPartitionInfo", new object[] {
                        _this,
                        devicePath,
                        layout,
                        partitionFormat}, this.ComputeDiskPartitionInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base's completion object once ComputeDiskPartitionInfo finishes.
        /// </summary>
        private void OnComputeDiskPartitionInfoOperationCompleted(object arg) {
            // Nothing is raised and the result is lost when no handler is attached.
            if ((this.ComputeDiskPartitionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so the typed event args can expose the computed partition
                // info to subscribers.
                this.ComputeDiskPartitionInfoCompleted(this, new ComputeDiskPartitionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskPartitionInfo ComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat) {
            // Sends target, existing partition, block range and format in that order. The array
            // must follow the parameter list of this method, whose SOAP metadata the name string
            // selects.
            object[] results = this.Invoke("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat});
            // The computed partition info comes back in slot zero and is cast to its declared
            // type.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginComputeDiskPartitionInfoForResize(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat, System.AsyncCallback callback, object asyncState) {
            // The non-blocking form of the resize computation; argument order matches the blocking
            // method.
            return this.BeginInvoke("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostDiskPartitionInfo EndComputeDiskPartitionInfoForResize(System.IAsyncResult asyncResult) {
            // Blocks until the started request finishes and returns its raw result array.
            object[] results = this.EndInvoke(asyncResult);
            // Slot zero is cast to partition info, mirroring the blocking method.
            return ((HostDiskPartitionInfo)(results[0]));
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat) {
            // Supplies null as the user state and delegates to the full overload.
            this.ComputeDiskPartitionInfoForResizeAsync(_this, partition, blockRange, partitionFormat, null);
        }
        
        /// <remarks/>
        public void ComputeDiskPartitionInfoForResizeAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, HostDiskPartitionBlockRange blockRange, string partitionFormat, object userState) {
            // The callback field is created lazily and kept for reuse.
            if ((this.ComputeDiskPartitionInfoForResizeOperationCompleted == null)) {
                // The delegate calls OnComputeDiskPartitionInfoForResizeOperationCompleted when
                // the request completes.
                this.ComputeDiskPartitionInfoForResizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComputeDiskPartitionInfoForResizeOperationCompleted);
            }
            // Completion is reported through the ComputeDiskPartitionInfoForResizeCompleted event,
            // with userState returned in its arguments.
            this.InvokeAsync("ComputeDiskPartitionInfoForResize", new object[] {
                        _this,
                        partition,
                        blockRange,
                        partitionFormat}, this.ComputeDiskPartitionInfoForResizeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the asynchronous resize computation.
        /// </summary>
        private void OnComputeDiskPartitionInfoForResizeOperationCompleted(object arg) {
            // Skips the event when there is no subscriber.
            if ((this.ComputeDiskPartitionInfoForResizeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps Results, Error, Cancelled and UserState in the typed event args so
                // handlers can read the returned partition info.
                this.ComputeDiskPartitionInfoForResizeCompleted(this, new ComputeDiskPartitionInfoForResizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
            // Sends target, device path and partition spec. The operation returns nothing, so the
            // result array is ignored and failure shows only as an exception.
            this.Invoke("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDiskPartitions(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts the partition update without waiting; the three arguments keep the blocking
            // method's order.
            return this.BeginInvoke("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDiskPartitions(System.IAsyncResult asyncResult) {
            // Waits for the update to finish and surfaces any error; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec) {
            // Delegates with a null user state.
            this.UpdateDiskPartitionsAsync(_this, devicePath, spec, null);
        }
        
        /// <remarks/>
        public void UpdateDiskPartitionsAsync(ManagedObjectReference _this, string devicePath, HostDiskPartitionSpec spec, object userState) {
            // The completion delegate is made only once per instance.
            if ((this.UpdateDiskPartitionsOperationCompleted == null)) {
                // It targets OnUpdateDiskPartitionsOperationCompleted, which raises
                // UpdateDiskPartitionsCompleted.
                this.UpdateDiskPartitionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDiskPartitionsOperationCompleted);
            }
            // Begins the update; the outcome and userState come back through the cached callback.
            this.InvokeAsync("UpdateDiskPartitions", new object[] {
                        _this,
                        devicePath,
                        spec}, this.UpdateDiskPartitionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called when the asynchronous update ends.
        /// </summary>
        private void OnUpdateDiskPartitionsOperationCompleted(object arg) {
            // With no handler attached, the outcome is dropped.
            if ((this.UpdateDiskPartitionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only error, cancellation and user state are passed on, since the update returns
                // no data.
                this.UpdateDiskPartitionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostVmfsVolume FormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec) {
            // Sends the target and the creation spec; the created volume description is returned
            // in the returnval element.
            object[] results = this.Invoke("FormatVmfs", new object[] {
                        _this,
                        createSpec});
            // Slot zero of the result array holds the volume and is cast to HostVmfsVolume.
            return ((HostVmfsVolume)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFormatVmfs(ManagedObjectReference _this, HostVmfsSpec createSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of FormatVmfs; the state object returns via
            // IAsyncResult.AsyncState.
            return this.BeginInvoke("FormatVmfs", new object[] {
                        _this,
                        createSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public HostVmfsVolume EndFormatVmfs(System.IAsyncResult asyncResult) {
            // Blocks until the format request completes and returns its result array.
            object[] results = this.EndInvoke(asyncResult);
            // Casts slot zero to HostVmfsVolume, as the blocking form does.
            return ((HostVmfsVolume)(results[0]));
        }
        
        /// <remarks/>
        public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec) {
            // Uses a null user state for this call.
            this.FormatVmfsAsync(_this, createSpec, null);
        }
        
        /// <remarks/>
        public void FormatVmfsAsync(ManagedObjectReference _this, HostVmfsSpec createSpec, object userState) {
            // Creates the completion callback on the first asynchronous call only.
            if ((this.FormatVmfsOperationCompleted == null)) {
                // The delegate points at OnFormatVmfsOperationCompleted.
                this.FormatVmfsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFormatVmfsOperationCompleted);
            }
            // Starts the format request; the result is reported through FormatVmfsCompleted.
            this.InvokeAsync("FormatVmfs", new object[] {
                        _this,
                        createSpec}, this.FormatVmfsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion object from the base when FormatVmfs finishes.
        /// </summary>
        private void OnFormatVmfsOperationCompleted(object arg) {
            // No handler means the returned volume is discarded.
            if ((this.FormatVmfsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args get the Results array so subscribers can reach the returned
                // volume.
                this.FormatVmfsCompleted(this, new FormatVmfsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MountVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
            // Sends a single volume identifier string with the target; nothing is returned, so
            // only an exception reports failure.
            this.Invoke("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMountVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Starts the mount request; arguments match the blocking method's order.
            return this.BeginInvoke("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMountVmfsVolume(System.IAsyncResult asyncResult) {
            // Waits for the mount to complete and surfaces any error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Forwards with a null user state.
            this.MountVmfsVolumeAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // Lazily sets up the reusable completion callback.
            if ((this.MountVmfsVolumeOperationCompleted == null)) {
                // The delegate calls OnMountVmfsVolumeOperationCompleted.
                this.MountVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVmfsVolumeOperationCompleted);
            }
            // Begins the mount without blocking; completion arrives via MountVmfsVolumeCompleted.
            this.InvokeAsync("MountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, this.MountVmfsVolumeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the asynchronous mount finishes.
        /// </summary>
        private void OnMountVmfsVolumeOperationCompleted(object arg) {
            // The event is raised only when subscribed.
            if ((this.MountVmfsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The mount returns no data, so the plain AsyncCompletedEventArgs is used.
                this.MountVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmountVmfsVolume(ManagedObjectReference _this, string vmfsUuid) {
            // Mirrors MountVmfsVolume with a single identifier and no return value.
            this.Invoke("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountVmfsVolume(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking unmount with the same argument order as the blocking form.
            return this.BeginInvoke("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnmountVmfsVolume(System.IAsyncResult asyncResult) {
            // Blocks until the unmount completes; an error from the call appears here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Delegates with null as the user state.
            this.UnmountVmfsVolumeAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // Creates the callback only if it is still null, then reuses it.
            if ((this.UnmountVmfsVolumeOperationCompleted == null)) {
                // The delegate calls OnUnmountVmfsVolumeOperationCompleted.
                this.UnmountVmfsVolumeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVmfsVolumeOperationCompleted);
            }
            // Begins the unmount; the outcome arrives in UnmountVmfsVolumeCompleted.
            this.InvokeAsync("UnmountVmfsVolume", new object[] {
                        _this,
                        vmfsUuid}, this.UnmountVmfsVolumeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the asynchronous unmount.
        /// </summary>
        private void OnUnmountVmfsVolumeOperationCompleted(object arg) {
            // If no one listens, the outcome is dropped.
            if ((this.UnmountVmfsVolumeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies error, cancellation and user state only, since nothing is returned.
                this.UnmountVmfsVolumeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmountVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // Unlike the single-identifier unmount, this takes an array sent as repeated vmfsUuid
            // elements, so three identifiers become three sibling elements. It returns a managed
            // object reference rather than nothing.
            object[] results = this.Invoke("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // The returned reference is read from slot zero of the result array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Starts the multi-volume request without blocking; the array is serialized just as in
            // the blocking call.
            return this.BeginInvoke("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmountVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Waits for the reply and yields the result array.
            object[] results = this.EndInvoke(asyncResult);
            // Casts slot zero to a managed object reference, as the blocking method does.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Passes a null user state to the full overload.
            this.UnmountVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // Builds the callback on first use only.
            if ((this.UnmountVmfsVolumeEx_TaskOperationCompleted == null)) {
                // The delegate calls OnUnmountVmfsVolumeEx_TaskOperationCompleted.
                this.UnmountVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountVmfsVolumeEx_TaskOperationCompleted);
            }
            // Begins the request; the returned reference is delivered through
            // UnmountVmfsVolumeEx_TaskCompleted.
            this.InvokeAsync("UnmountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.UnmountVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives completion of the asynchronous multi-volume unmount.
        /// </summary>
        private void OnUnmountVmfsVolumeEx_TaskOperationCompleted(object arg) {
            // Skips raising when there is no subscriber.
            if ((this.UnmountVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are forwarded so handlers can read the returned reference from the typed
                // event args.
                this.UnmountVmfsVolumeEx_TaskCompleted(this, new UnmountVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MountVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // Like UnmountVmfsVolumeEx_Task, this sends every identifier as its own vmfsUuid
            // element and returns a reference from returnval.
            object[] results = this.Invoke("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // Returns the reference found in slot zero.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMountVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the callback and state are handed to BeginInvoke unchanged.
            return this.BeginInvoke("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMountVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Blocks until the mount request ends and returns its result array.
            object[] results = this.EndInvoke(asyncResult);
            // Slot zero is cast to a managed object reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Forwards with a null user state.
            this.MountVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void MountVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // The completion delegate is created once and cached.
            if ((this.MountVmfsVolumeEx_TaskOperationCompleted == null)) {
                // It targets OnMountVmfsVolumeEx_TaskOperationCompleted.
                this.MountVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMountVmfsVolumeEx_TaskOperationCompleted);
            }
            // Starts the request; the result comes back through MountVmfsVolumeEx_TaskCompleted
            // with userState.
            this.InvokeAsync("MountVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.MountVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous multi-volume mount completes.
        /// </summary>
        private void OnMountVmfsVolumeEx_TaskOperationCompleted(object arg) {
            // The event fires only if handlers are attached.
            if ((this.MountVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args carry Results so the returned reference is reachable.
                this.MountVmfsVolumeEx_TaskCompleted(this, new MountVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmapVmfsVolumeEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vmfsUuid")] string[] vmfsUuid) {
            // Sends the identifier array as repeated vmfsUuid elements and returns a reference
            // from returnval, following the same shape as the other array-based operations here.
            object[] results = this.Invoke("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid});
            // The reference sits in slot zero of the result array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmapVmfsVolumeEx_Task(ManagedObjectReference _this, string[] vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Starts the request without waiting; the argument order is the same as in the
            // blocking call.
            return this.BeginInvoke("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmapVmfsVolumeEx_Task(System.IAsyncResult asyncResult) {
            // Waits for completion and returns the raw result array.
            object[] results = this.EndInvoke(asyncResult);
            // Casts slot zero the same way as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmapVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid) {
            // Uses null as the user state.
            this.UnmapVmfsVolumeEx_TaskAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void UnmapVmfsVolumeEx_TaskAsync(ManagedObjectReference _this, string[] vmfsUuid, object userState) {
            // Lazily creates the callback field and keeps it for later calls.
            if ((this.UnmapVmfsVolumeEx_TaskOperationCompleted == null)) {
                // The delegate calls OnUnmapVmfsVolumeEx_TaskOperationCompleted.
                this.UnmapVmfsVolumeEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmapVmfsVolumeEx_TaskOperationCompleted);
            }
            // Begins the request; the outcome is reported via UnmapVmfsVolumeEx_TaskCompleted.
            this.InvokeAsync("UnmapVmfsVolumeEx_Task", new object[] {
                        _this,
                        vmfsUuid}, this.UnmapVmfsVolumeEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the asynchronous request.
        /// </summary>
        private void OnUnmapVmfsVolumeEx_TaskOperationCompleted(object arg) {
            // Without subscribers, the returned reference is discarded.
            if ((this.UnmapVmfsVolumeEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are passed into the typed event args alongside error, cancellation and
                // user state.
                this.UnmapVmfsVolumeEx_TaskCompleted(this, new UnmapVmfsVolumeEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteVmfsVolumeState(ManagedObjectReference _this, string vmfsUuid) {
            // Sends one identifier with the target; no value comes back, so success is only the
            // absence of an exception.
            this.Invoke("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteVmfsVolumeState(ManagedObjectReference _this, string vmfsUuid, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form with the same two arguments in the same order.
            return this.BeginInvoke("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDeleteVmfsVolumeState(System.IAsyncResult asyncResult) {
            // Blocks until the request started by BeginDeleteVmfsVolumeState ends and surfaces any
            // error.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DeleteVmfsVolumeStateAsync(ManagedObjectReference _this, string vmfsUuid) {
            // Forwards with a null user state.
            this.DeleteVmfsVolumeStateAsync(_this, vmfsUuid, null);
        }
        
        /// <remarks/>
        public void DeleteVmfsVolumeStateAsync(ManagedObjectReference _this, string vmfsUuid, object userState) {
            // The callback is created only once per instance.
            if ((this.DeleteVmfsVolumeStateOperationCompleted == null)) {
                // The delegate calls OnDeleteVmfsVolumeStateOperationCompleted.
                this.DeleteVmfsVolumeStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteVmfsVolumeStateOperationCompleted);
            }
            // Starts the request; completion is raised through DeleteVmfsVolumeStateCompleted.
            this.InvokeAsync("DeleteVmfsVolumeState", new object[] {
                        _this,
                        vmfsUuid}, this.DeleteVmfsVolumeStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion object once the asynchronous request finishes.
        /// </summary>
        private void OnDeleteVmfsVolumeStateOperationCompleted(object arg) {
            // Raises nothing when no handler is attached.
            if ((this.DeleteVmfsVolumeStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The plain AsyncCompletedEventArgs suffices because the operation returns no
                // data.
                this.DeleteVmfsVolumeStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RescanVmfs(ManagedObjectReference _this) {
            // Sends only the target reference; the empty result is ignored.
            this.Invoke("RescanVmfs", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRescanVmfs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking; the single-element array matches the one
            // parameter of RescanVmfs.
            return this.BeginInvoke("RescanVmfs", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRescanVmfs(System.IAsyncResult asyncResult) {
            // Waits for the request begun by BeginRescanVmfs to finish; errors appear here.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RescanVmfsAsync(ManagedObjectReference _this) {
            // Forwards to the overload that also takes a user state, passing null, so UserState
            // will be null for this call.
            this.RescanVmfsAsync(_this, null);
        }
    }
}
