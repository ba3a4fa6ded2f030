/*
 * Client-side SOAP proxy calls on the VimService class for datacenter, datastore, virtual machine
 * file and directory operations. Each remote operation comes in up to three calling styles. The
 * synchronous style uses Invoke and blocks for the reply. The Begin/End pair follows the
 * IAsyncResult pattern. The event-based Async style posts the reply to a cached SendOrPostCallback
 * field, which raises a completion event. Every style identifies the operation by a string that
 * must equal the name of the method carrying the SoapDocumentMethod attribute, because the base
 * protocol reads the serialization metadata from that method. Each object array must list the
 * arguments in that method's parameter order.
 */
namespace VimApi {
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the remote ReconfigureDatacenter_Task call and returns at once. The outcome
        /// arrives later through the ReconfigureDatacenter_TaskCompleted event, not through a
        /// return value. userState is handed back in the event args so the caller can match a
        /// completion to its call. The same value can be passed to the base class's CancelAsync to
        /// cancel this call.
        /// </summary>
        public void ReconfigureDatacenter_TaskAsync(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify, object userState) {
            // The callback delegate is built only on the first call and stored in a field, so
            // later calls reuse the same instance instead of allocating a new one.
            if ((this.ReconfigureDatacenter_TaskOperationCompleted == null)) {
                this.ReconfigureDatacenter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDatacenter_TaskOperationCompleted);
            }
            // The argument order _this, spec, modify must match the wrapped request elements
            // expected for this operation name. The completion callback runs on the
            // synchronization context captured when the call starts, which is the UI thread in a
            // forms application.
            this.InvokeAsync("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureDatacenter_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posted back by the base protocol when the asynchronous ReconfigureDatacenter_Task call
        /// finishes, fails or is cancelled. It converts the generic completion data into the
        /// operation-specific event args.
        /// </summary>
        private void OnReconfigureDatacenter_TaskOperationCompleted(object arg) {
            // If nobody subscribed to the event, the reply is dropped silently, including any
            // error it carried.
            if ((this.ReconfigureDatacenter_TaskCompleted != null)) {
                // The base protocol always passes an InvokeCompletedEventArgs here, so the cast is
                // the way to reach Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the raw object array from the response. The typed event args class
                // exposes the returned value from it.
                this.ReconfigureDatacenter_TaskCompleted(this, new ReconfigureDatacenter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Literal use with the Wrapped parameter style means the request body is one element named
        /// after the method in the urn:vim25 namespace, with one child element per parameter. The
        /// first attribute argument becomes the SOAPAction header of the HTTP request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastore(ManagedObjectReference _this) {
            // Blocks until the server replies. A SOAP fault from the server surfaces as a
            // SoapException thrown from Invoke. The operation returns nothing, so the result array
            // is ignored.
            this.Invoke("RefreshDatastore", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Starts the request without blocking and returns the IAsyncResult that must later be
        /// passed to EndRefreshDatastore. callback runs when the reply arrives, and asyncState is
        /// stored on the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRefreshDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed and completes the call started by BeginRefreshDatastore. A server fault
        /// raised during the call is thrown here rather than in Begin.
        /// </summary>
        public void EndRefreshDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, leaving the caller nothing to tell
        /// concurrent RefreshDatastore completions apart in the event handler.
        /// </summary>
        public void RefreshDatastoreAsync(ManagedObjectReference _this) {
            this.RefreshDatastoreAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant. Failures do not throw here; they arrive as the Error property of
        /// the RefreshDatastoreCompleted event args.
        /// </summary>
        public void RefreshDatastoreAsync(ManagedObjectReference _this, object userState) {
            // The delegate is created once and cached in a field, so every RefreshDatastoreAsync
            // call shares one completion path.
            if ((this.RefreshDatastoreOperationCompleted == null)) {
                this.RefreshDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreOperationCompleted);
            }
            // The single-element argument array must match the one parameter of the attributed
            // RefreshDatastore method.
            this.InvokeAsync("RefreshDatastore", new object[] {
                        _this}, this.RefreshDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RefreshDatastoreCompleted when the asynchronous call ends, whether by success,
        /// fault or cancellation.
        /// </summary>
        private void OnRefreshDatastoreOperationCompleted(object arg) {
            if ((this.RefreshDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation has no return value, so the plain AsyncCompletedEventArgs is
                // enough and invokeArgs.Results is not forwarded.
                this.RefreshDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped literal binding as the other operations here. Only the operation name and
        /// SOAPAction differ from RefreshDatastore.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastoreStorageInfo(ManagedObjectReference _this) {
            // Synchronous call with no result. A server fault is thrown as a SoapException from
            // Invoke.
            this.Invoke("RefreshDatastoreStorageInfo", new object[] {
                        _this});
        }
        
        /// <summary>
        /// The returned IAsyncResult is the only handle for collecting the outcome, so it must be
        /// kept for EndRefreshDatastoreStorageInfo.
        /// </summary>
        public System.IAsyncResult BeginRefreshDatastoreStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshDatastoreStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult returned by BeginRefreshDatastoreStorageInfo. Any fault
        /// from the call is thrown here.
        /// </summary>
        public void EndRefreshDatastoreStorageInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this) {
            this.RefreshDatastoreStorageInfoAsync(_this, null);
        }
        
        /// <summary>
        /// Non-blocking call whose outcome is reported only through the
        /// RefreshDatastoreStorageInfoCompleted event.
        /// </summary>
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshDatastoreStorageInfoOperationCompleted == null)) {
                this.RefreshDatastoreStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreStorageInfoOperationCompleted);
            }
            this.InvokeAsync("RefreshDatastoreStorageInfo", new object[] {
                        _this}, this.RefreshDatastoreStorageInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to RefreshDatastoreStorageInfoCompleted with no payload other than
        /// error, cancellation and user state, because the operation returns nothing.
        /// </summary>
        private void OnRefreshDatastoreStorageInfoOperationCompleted(object arg) {
            if ((this.RefreshDatastoreStorageInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshDatastoreStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The return attribute tells the serializer the response wrapper holds the result in an
        /// element named returnval, which becomes the first item of the result array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVirtualMachineFiles_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mountPathDatastoreMapping")] DatastoreMountPathDatastorePair[] mountPathDatastoreMapping) {
            // The mapping array travels as the second wrapped parameter after the target reference
            // _this.
            object[] results = this.Invoke("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping});
            // With the Wrapped style the return value always sits at index 0 of the result array,
            // ahead of any out parameters, so this cast extracts it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of UpdateVirtualMachineFiles_Task. The returned IAsyncResult must be handed
        /// to EndUpdateVirtualMachineFiles_Task to read the result.
        /// </summary>
        public System.IAsyncResult BeginUpdateVirtualMachineFiles_Task(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns the deserialized returnval. A fault from the call is
        /// thrown here instead of returning a value.
        /// </summary>
        public ManagedObjectReference EndUpdateVirtualMachineFiles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void UpdateVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping) {
            this.UpdateVirtualMachineFiles_TaskAsync(_this, mountPathDatastoreMapping, null);
        }
        
        /// <summary>
        /// Event-based variant. The returned reference reaches the caller through
        /// UpdateVirtualMachineFiles_TaskCompleted rather than as a return value.
        /// </summary>
        public void UpdateVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping, object userState) {
            if ((this.UpdateVirtualMachineFiles_TaskOperationCompleted == null)) {
                this.UpdateVirtualMachineFiles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualMachineFiles_TaskOperationCompleted);
            }
            // Because of the XmlElement attribute on the attributed method's parameter, each array
            // item is written as its own mountPathDatastoreMapping element directly under the
            // wrapper, with no container element. For example, two pairs produce two sibling
            // mountPathDatastoreMapping elements.
            this.InvokeAsync("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping}, this.UpdateVirtualMachineFiles_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base completion data into UpdateVirtualMachineFiles_TaskCompletedEventArgs
        /// and raises the event if it has subscribers.
        /// </summary>
        private void OnUpdateVirtualMachineFiles_TaskOperationCompleted(object arg) {
            if ((this.UpdateVirtualMachineFiles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // invokeArgs.Results is forwarded so the event args can expose the returned
                // reference from index 0.
                this.UpdateVirtualMachineFiles_TaskCompleted(this, new UpdateVirtualMachineFiles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal binding. newName is sent as a child element named after the parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameDatastore(ManagedObjectReference _this, string newName) {
            // Argument order _this then newName matches the parameter order of this attributed
            // method. Swapping them would send each value under the wrong element.
            this.Invoke("RenameDatastore", new object[] {
                        _this,
                        newName});
        }
        
        /// <summary>
        /// Non-blocking start of the rename. The outcome is collected with EndRenameDatastore.
        /// </summary>
        public System.IAsyncResult BeginRenameDatastore(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameDatastore", new object[] {
                        _this,
                        newName}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the rename. A server fault is thrown here because the method has no result to
        /// return.
        /// </summary>
        public void EndRenameDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Overload that starts the rename with a null userState.
        /// </summary>
        public void RenameDatastoreAsync(ManagedObjectReference _this, string newName) {
            this.RenameDatastoreAsync(_this, newName, null);
        }
        
        /// <summary>
        /// Event-based rename. An error is reported through the Error property of the
        /// RenameDatastoreCompleted event args, not thrown.
        /// </summary>
        public void RenameDatastoreAsync(ManagedObjectReference _this, string newName, object userState) {
            if ((this.RenameDatastoreOperationCompleted == null)) {
                this.RenameDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameDatastoreOperationCompleted);
            }
            this.InvokeAsync("RenameDatastore", new object[] {
                        _this,
                        newName}, this.RenameDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RenameDatastoreCompleted using the plain AsyncCompletedEventArgs, because the
        /// rename returns no value.
        /// </summary>
        private void OnRenameDatastoreOperationCompleted(object arg) {
            if ((this.RenameDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal binding for a call whose only argument is the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyDatastore(ManagedObjectReference _this) {
            // Blocks until the server answers. Nothing is returned, so success is signalled only
            // by the absence of an exception.
            this.Invoke("DestroyDatastore", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin half of DestroyDatastore. Pair it with EndDestroyDatastore using the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDestroyDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the call started by BeginDestroyDatastore and throws any fault it produced.
        /// </summary>
        public void EndDestroyDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState overload of DestroyDatastoreAsync.
        /// </summary>
        public void DestroyDatastoreAsync(ManagedObjectReference _this) {
            this.DestroyDatastoreAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant. The outcome is reported only by DestroyDatastoreCompleted.
        /// </summary>
        public void DestroyDatastoreAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyDatastoreOperationCompleted == null)) {
                this.DestroyDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyDatastoreOperationCompleted);
            }
            this.InvokeAsync("DestroyDatastore", new object[] {
                        _this}, this.DestroyDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DestroyDatastoreCompleted with error, cancellation and user state only, since
        /// there is no return value.
        /// </summary>
        private void OnDestroyDatastoreOperationCompleted(object arg) {
            if ((this.DestroyDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The reply carries a StoragePlacementResult in the returnval element, unlike the exit
        /// call below, which returns an object reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StoragePlacementResult DatastoreEnterMaintenanceMode(ManagedObjectReference _this) {
            object[] results = this.Invoke("DatastoreEnterMaintenanceMode", new object[] {
                        _this});
            // The returnval element is deserialized as StoragePlacementResult and placed at index
            // 0 of the result array.
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of DatastoreEnterMaintenanceMode. The placement result is read with
        /// EndDatastoreEnterMaintenanceMode.
        /// </summary>
        public System.IAsyncResult BeginDatastoreEnterMaintenanceMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatastoreEnterMaintenanceMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns the StoragePlacementResult from index 0, or throws the
        /// fault raised by the call.
        /// </summary>
        public StoragePlacementResult EndDatastoreEnterMaintenanceMode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void DatastoreEnterMaintenanceModeAsync(ManagedObjectReference _this) {
            this.DatastoreEnterMaintenanceModeAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant. The StoragePlacementResult is delivered through
        /// DatastoreEnterMaintenanceModeCompletedEventArgs.
        /// </summary>
        public void DatastoreEnterMaintenanceModeAsync(ManagedObjectReference _this, object userState) {
            if ((this.DatastoreEnterMaintenanceModeOperationCompleted == null)) {
                this.DatastoreEnterMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDatastoreEnterMaintenanceModeOperationCompleted);
            }
            this.InvokeAsync("DatastoreEnterMaintenanceMode", new object[] {
                        _this}, this.DatastoreEnterMaintenanceModeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw result array in the typed event args so subscribers can read the placement
        /// result.
        /// </summary>
        private void OnDatastoreEnterMaintenanceModeOperationCompleted(object arg) {
            if ((this.DatastoreEnterMaintenanceModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DatastoreEnterMaintenanceModeCompleted(this, new DatastoreEnterMaintenanceModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a ManagedObjectReference in returnval. The _Task suffix in the operation name is
        /// part of the SOAP operation and must be kept exactly.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DatastoreExitMaintenanceMode_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this});
            // Index 0 holds the deserialized returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of DatastoreExitMaintenanceMode_Task. Keep the IAsyncResult for the matching
        /// End call.
        /// </summary>
        public System.IAsyncResult BeginDatastoreExitMaintenanceMode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from the completed call, or throws its fault.
        /// </summary>
        public ManagedObjectReference EndDatastoreExitMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void DatastoreExitMaintenanceMode_TaskAsync(ManagedObjectReference _this) {
            this.DatastoreExitMaintenanceMode_TaskAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant. The returned reference arrives through
        /// DatastoreExitMaintenanceMode_TaskCompleted.
        /// </summary>
        public void DatastoreExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.DatastoreExitMaintenanceMode_TaskOperationCompleted == null)) {
                this.DatastoreExitMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDatastoreExitMaintenanceMode_TaskOperationCompleted);
            }
            this.InvokeAsync("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this}, this.DatastoreExitMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DatastoreExitMaintenanceMode_TaskCompleted with the result array so the typed
        /// args can expose the reference.
        /// </summary>
        private void OnDatastoreExitMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.DatastoreExitMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DatastoreExitMaintenanceMode_TaskCompleted(this, new DatastoreExitMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The boolean answer comes back as the returnval element and is deserialized to a boxed
        /// bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool IsClusteredVmdkEnabled(ManagedObjectReference _this) {
            object[] results = this.Invoke("IsClusteredVmdkEnabled", new object[] {
                        _this});
            // Unboxes the boolean from index 0. For example, a returnval of true yields true.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of IsClusteredVmdkEnabled. Read the boolean with
        /// EndIsClusteredVmdkEnabled.
        /// </summary>
        public System.IAsyncResult BeginIsClusteredVmdkEnabled(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsClusteredVmdkEnabled", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes the boolean from the completed call's result array, or throws the call's fault.
        /// </summary>
        public bool EndIsClusteredVmdkEnabled(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void IsClusteredVmdkEnabledAsync(ManagedObjectReference _this) {
            this.IsClusteredVmdkEnabledAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based variant. The boolean is delivered through
        /// IsClusteredVmdkEnabledCompletedEventArgs.
        /// </summary>
        public void IsClusteredVmdkEnabledAsync(ManagedObjectReference _this, object userState) {
            if ((this.IsClusteredVmdkEnabledOperationCompleted == null)) {
                this.IsClusteredVmdkEnabledOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsClusteredVmdkEnabledOperationCompleted);
            }
            this.InvokeAsync("IsClusteredVmdkEnabled", new object[] {
                        _this}, this.IsClusteredVmdkEnabledOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the result array so subscribers can read the boolean from the typed event args.
        /// </summary>
        private void OnIsClusteredVmdkEnabledOperationCompleted(object arg) {
            if ((this.IsClusteredVmdkEnabledCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsClusteredVmdkEnabledCompleted(this, new IsClusteredVmdkEnabledCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// As with the mount-path mapping call, the XmlElement attribute writes each failoverPair
        /// item as a separate sibling element named failoverPair, without a wrapping array element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVVolVirtualMachineFiles_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("failoverPair")] DatastoreVVolContainerFailoverPair[] failoverPair) {
            // The failover pairs follow the target reference. This order is what the attributed
            // signature declares.
            object[] results = this.Invoke("UpdateVVolVirtualMachineFiles_Task", new object[] {
                        _this,
                        failoverPair});
            // Index 0 holds the returnval reference from the wrapped response.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of UpdateVVolVirtualMachineFiles_Task. Collect the reference with
        /// EndUpdateVVolVirtualMachineFiles_Task.
        /// </summary>
        public System.IAsyncResult BeginUpdateVVolVirtualMachineFiles_Task(ManagedObjectReference _this, DatastoreVVolContainerFailoverPair[] failoverPair, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVVolVirtualMachineFiles_Task", new object[] {
                        _this,
                        failoverPair}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from the completed call, or throws its fault.
        /// </summary>
        public ManagedObjectReference EndUpdateVVolVirtualMachineFiles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void UpdateVVolVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreVVolContainerFailoverPair[] failoverPair) {
            this.UpdateVVolVirtualMachineFiles_TaskAsync(_this, failoverPair, null);
        }
        
        /// <summary>
        /// Event-based variant. The reference is delivered through
        /// UpdateVVolVirtualMachineFiles_TaskCompleted.
        /// </summary>
        public void UpdateVVolVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreVVolContainerFailoverPair[] failoverPair, object userState) {
            if ((this.UpdateVVolVirtualMachineFiles_TaskOperationCompleted == null)) {
                this.UpdateVVolVirtualMachineFiles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVVolVirtualMachineFiles_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVVolVirtualMachineFiles_Task", new object[] {
                        _this,
                        failoverPair}, this.UpdateVVolVirtualMachineFiles_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results in UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs when a
        /// subscriber exists.
        /// </summary>
        private void OnUpdateVVolVirtualMachineFiles_TaskOperationCompleted(object arg) {
            if ((this.UpdateVVolVirtualMachineFiles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVVolVirtualMachineFiles_TaskCompleted(this, new UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The directory call returns a string in returnval. size is optional on the wire,
        /// controlled by the companion sizeSpecified flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateDirectory(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sizeSpecified) {
            // sizeSpecified follows the XmlSerializer Specified pattern and is marked XmlIgnore,
            // so it is never sent as an element of its own. It only decides whether size is
            // written. For example, size 1024 with sizeSpecified false omits the size element;
            // with true it sends a size element of 1024.
            object[] results = this.Invoke("CreateDirectory", new object[] {
                        _this,
                        datastore,
                        displayName,
                        policy,
                        size,
                        sizeSpecified});
            // Casts the returnval string from index 0.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// The Begin variant carries no XmlIgnore attribute on sizeSpecified. Serialization still
        /// follows the attributed CreateDirectory method, matched by name, so the flag behaves the
        /// same.
        /// </summary>
        public System.IAsyncResult BeginCreateDirectory(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, bool sizeSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateDirectory", new object[] {
                        _this,
                        datastore,
                        displayName,
                        policy,
                        size,
                        sizeSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the string from the completed call, or throws the fault raised by it.
        /// </summary>
        public string EndCreateDirectory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload that keeps the same six arguments, including the sizeSpecified
        /// flag.
        /// </summary>
        public void CreateDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, bool sizeSpecified) {
            this.CreateDirectoryAsync(_this, datastore, displayName, policy, size, sizeSpecified, null);
        }
        
        /// <summary>
        /// Event-based variant. The returned string arrives through
        /// CreateDirectoryCompletedEventArgs.
        /// </summary>
        public void CreateDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, bool sizeSpecified, object userState) {
            if ((this.CreateDirectoryOperationCompleted == null)) {
                this.CreateDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDirectoryOperationCompleted);
            }
            // The array must keep all six values in the attributed method's order, including
            // sizeSpecified, or the serializer would misplace the optional size element.
            this.InvokeAsync("CreateDirectory", new object[] {
                        _this,
                        datastore,
                        displayName,
                        policy,
                        size,
                        sizeSpecified}, this.CreateDirectoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateDirectoryCompleted with the raw results so subscribers can read the
        /// returned string.
        /// </summary>
        private void OnCreateDirectoryOperationCompleted(object arg) {
            if ((this.CreateDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDirectoryCompleted(this, new CreateDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Wrapped literal binding with three parameters. Nothing is returned on success.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDirectory(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath) {
            // Argument order _this, datacenter, datastorePath must match the attributed signature.
            this.Invoke("DeleteDirectory", new object[] {
                        _this,
                        datacenter,
                        datastorePath});
        }
        
        /// <summary>
        /// Non-blocking start of DeleteDirectory. Complete it with EndDeleteDirectory.
        /// </summary>
        public System.IAsyncResult BeginDeleteDirectory(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDirectory", new object[] {
                        _this,
                        datacenter,
                        datastorePath}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the delete and throws any fault from the server.
        /// </summary>
        public void EndDeleteDirectory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void DeleteDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath) {
            this.DeleteDirectoryAsync(_this, datacenter, datastorePath, null);
        }
        
        /// <summary>
        /// Event-based variant. Failures appear as the Error of the DeleteDirectoryCompleted args.
        /// </summary>
        public void DeleteDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath, object userState) {
            if ((this.DeleteDirectoryOperationCompleted == null)) {
                this.DeleteDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDirectoryOperationCompleted);
            }
            this.InvokeAsync("DeleteDirectory", new object[] {
                        _this,
                        datacenter,
                        datastorePath}, this.DeleteDirectoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteDirectoryCompleted with plain AsyncCompletedEventArgs, because the call
        /// returns no value.
        /// </summary>
        private void OnDeleteDirectoryOperationCompleted(object arg) {
            if ((this.DeleteDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteDirectoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a string in returnval, deserialized into index 0 of the result array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string ConvertNamespacePathToUuidPath(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl) {
            // The three arguments map in order to the wrapped elements _this, datacenter and
            // namespaceUrl.
            object[] results = this.Invoke("ConvertNamespacePathToUuidPath", new object[] {
                        _this,
                        datacenter,
                        namespaceUrl});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Begin half of ConvertNamespacePathToUuidPath. Read the string with
        /// EndConvertNamespacePathToUuidPath.
        /// </summary>
        public System.IAsyncResult BeginConvertNamespacePathToUuidPath(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConvertNamespacePathToUuidPath", new object[] {
                        _this,
                        datacenter,
                        namespaceUrl}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the converted string, or throws the fault raised by the call.
        /// </summary>
        public string EndConvertNamespacePathToUuidPath(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-userState overload.
        /// </summary>
        public void ConvertNamespacePathToUuidPathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl) {
            this.ConvertNamespacePathToUuidPathAsync(_this, datacenter, namespaceUrl, null);
        }
        
        /// <summary>
        /// Event-based variant. The string is delivered through
        /// ConvertNamespacePathToUuidPathCompletedEventArgs.
        /// </summary>
        public void ConvertNamespacePathToUuidPathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl, object userState) {
            if ((this.ConvertNamespacePathToUuidPathOperationCompleted == null)) {
                this.ConvertNamespacePathToUuidPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertNamespacePathToUuidPathOperationCompleted);
            }
            this.InvokeAsync("ConvertNamespacePathToUuidPath", new object[] {
                        _this,
                        datacenter,
                        namespaceUrl}, this.ConvertNamespacePathToUuidPathOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the raw results so the typed event args can expose the returned string.
        /// </summary>
        private void OnConvertNamespacePathToUuidPathOperationCompleted(object arg) {
            if ((this.ConvertNamespacePathToUuidPathCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConvertNamespacePathToUuidPathCompleted(this, new ConvertNamespacePathToUuidPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike CreateDirectory, size here has no companion Specified flag, so it is always
        /// written. A size of 0 is still sent as a size element of 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void IncreaseDirectorySize(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, long size) {
            // The four values must stay in the declared parameter order, so that stableName and
            // size reach the right elements.
            this.Invoke("IncreaseDirectorySize", new object[] {
                        _this,
                        datacenter,
                        stableName,
                        size});
        }
        
        /// <summary>
        /// Begin half of IncreaseDirectorySize. The IAsyncResult must be passed to
        /// EndIncreaseDirectorySize.
        /// </summary>
        public System.IAsyncResult BeginIncreaseDirectorySize(ManagedObjectReference _this, ManagedObjectReference datacenter, string stableName, long size, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IncreaseDirectorySize", new object[] {
                        _this,
                        datacenter,
                        stableName,
                        size}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call. With no return value, the only outcome is normal return or a thrown
        /// fault.
        /// </summary>
        public void EndIncreaseDirectorySize(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
