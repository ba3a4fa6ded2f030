/*
 * Calls remote SOAP operations over HTTP through the SoapHttpClientProtocol base class. Each
 * operation has a blocking method, a Begin/End pair and, for all but DeleteDirectory, an
 * event-based Async pair with a private completion handler. Every form packs its arguments into an
 * object array in signature order and passes it, with the operation name, to the base class. The
 * base class serializes the request according to the attributes on the blocking method of that
 * name, sends it, parses the reply and returns an object array whose first slot holds any result.
 * The only shared state is the lazily created callback field and the completion event for each
 * operation.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header sent with the request is the first argument. Wrapped style puts
        /// the parameters inside one element named after the operation in the urn:vim25 namespace,
        /// and literal use means they are written as plain schema XML without encoding type
        /// annotations. Every operation in this class carries the same attribute. A change here
        /// changes the wire format of all three call forms, because Begin and Async look up this
        /// method's metadata by name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryConnectionInfoViaSpec(ManagedObjectReference _this, HostConnectSpec spec) {
            // The string must match this method's own name, because Invoke uses it to find the
            // method and read its attributes. The array order must follow the parameter list:
            // position 0 is serialized as _this and position 1 as spec. Swapping them sends each
            // value under the wrong element name or fails serialization. A SOAP fault from the
            // server surfaces here as a SoapException, so the return line is skipped.
            object[] results = this.Invoke("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec});
            // The reply's returnval element has already been deserialized into slot 0. The cast
            // throws InvalidCastException only if the metadata and this declared type disagree; an
            // absent element leaves null.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <summary>
        /// Begin starts the same request without blocking and returns immediately. The callback
        /// runs when the reply arrives, and asyncState is handed back through the IAsyncResult. The
        /// caller must later pass that IAsyncResult to EndQueryConnectionInfoViaSpec to get the
        /// result or the error.
        /// </summary>
        public System.IAsyncResult BeginQueryConnectionInfoViaSpec(ManagedObjectReference _this, HostConnectSpec spec, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke reads the same metadata as the blocking method, keyed by the operation
            // name, so the argument order rules are identical.
            return this.BeginInvoke("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Only the IAsyncResult from BeginQueryConnectionInfoViaSpec on this instance is valid
        /// here. If the request is still running, EndInvoke waits for it.
        /// </summary>
        public HostConnectInfo EndQueryConnectionInfoViaSpec(System.IAsyncResult asyncResult) {
            // A fault or transport error raised while the request ran is thrown here rather than
            // inside Begin.
            object[] results = this.EndInvoke(asyncResult);
            // The slot-0 cast mirrors the blocking method, so both forms give the same value for
            // the same reply.
            return ((HostConnectInfo)(results[0]));
        }
        
        /// <summary>
        /// A null user state means the completion event cannot tell this call apart from other
        /// concurrent ones started with null.
        /// </summary>
        public void QueryConnectionInfoViaSpecAsync(ManagedObjectReference _this, HostConnectSpec spec) {
            this.QueryConnectionInfoViaSpecAsync(_this, spec, null);
        }
        
        /// <summary>
        /// The completion event is raised through the synchronization context that was current when
        /// this method was called. In a UI application that means the handler runs on the UI
        /// thread.
        /// </summary>
        public void QueryConnectionInfoViaSpecAsync(ManagedObjectReference _this, HostConnectSpec spec, object userState) {
            // The callback delegate is created once per proxy instance and then reused by every
            // later call, so repeated calls allocate no new delegate.
            if ((this.QueryConnectionInfoViaSpecOperationCompleted == null)) {
                this.QueryConnectionInfoViaSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionInfoViaSpecOperationCompleted);
            }
            // InvokeAsync returns at once. Its result, error or cancellation reaches only the
            // handler below, never the caller of this method.
            this.InvokeAsync("QueryConnectionInfoViaSpec", new object[] {
                        _this,
                        spec}, this.QueryConnectionInfoViaSpecOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this handler with an InvokeCompletedEventArgs once the asynchronous
        /// request ends in success, fault or cancellation.
        /// </summary>
        private void OnQueryConnectionInfoViaSpecOperationCompleted(object arg) {
            // With no subscribers the outcome is dropped, including any error, so handlers must be
            // attached before the request can finish.
            if ((this.QueryConnectionInfoViaSpecCompleted != null)) {
                // The cast is valid because InvokeAsync always passes an InvokeCompletedEventArgs
                // to its callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is wrapped in the typed event args. The caller reads the
                // connection info there, and doing so while Error is set rethrows that error.
                this.QueryConnectionInfoViaSpecCompleted(this, new QueryConnectionInfoViaSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wire settings as the other operations. The array parameters below are written as
        /// repeated vm and option elements with no wrapper element around them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerOnMultiVM_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, [System.Xml.Serialization.XmlElementAttribute("option")] OptionValue[] option) {
            // The three arguments are placed in signature order. A null array for vm or option is
            // sent as no elements at all, and an empty array also produces none.
            object[] results = this.Invoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option});
            // The reply holds a single managed object reference. Anything more about that object
            // must come from further calls.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// This is the non-blocking form of PowerOnMultiVM_Task. Pair it with
        /// EndPowerOnMultiVM_Task using the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginPowerOnMultiVM_Task(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows any fault, then unwraps slot 0 the same way the blocking call
        /// does.
        /// </summary>
        public ManagedObjectReference EndPowerOnMultiVM_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so overlapping calls from this overload cannot be told
        /// apart in the completed event.
        /// </summary>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option) {
            this.PowerOnMultiVM_TaskAsync(_this, vm, option, null);
        }
        
        /// <summary>
        /// The callback field is initialized lazily on first use and then shared by every later
        /// PowerOnMultiVM_TaskAsync call on this instance.
        /// </summary>
        public void PowerOnMultiVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, OptionValue[] option, object userState) {
            if ((this.PowerOnMultiVM_TaskOperationCompleted == null)) {
                this.PowerOnMultiVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerOnMultiVM_TaskOperationCompleted);
            }
            this.InvokeAsync("PowerOnMultiVM_Task", new object[] {
                        _this,
                        vm,
                        option}, this.PowerOnMultiVM_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base-class completion into the typed PowerOnMultiVM_TaskCompleted event,
        /// carrying results, error, cancellation and the caller's user state.
        /// </summary>
        private void OnPowerOnMultiVM_TaskOperationCompleted(object arg) {
            if ((this.PowerOnMultiVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerOnMultiVM_TaskCompleted(this, new PowerOnMultiVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The lower-case first letter is part of the operation name on the wire and must stay as
        /// is, because Invoke finds this method by that exact string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualMachineConfigOptionDescriptor[] queryDatacenterConfigOptionDescriptor(ManagedObjectReference _this) {
            // The only argument is the target reference, so the request body contains just the
            // _this element.
            object[] results = this.Invoke("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this});
            // The reply can hold several returnval elements, which are collected into this array.
            // Callers should not assume it is non-null when no descriptors come back.
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <summary>
        /// The Begin name keeps the operation's lower-case spelling after the Begin prefix.
        /// Renaming it is harmless, but renaming the blocking method would break the lookup by
        /// name.
        /// </summary>
        public System.IAsyncResult BeginqueryDatacenterConfigOptionDescriptor(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginqueryDatacenterConfigOptionDescriptor, and
        /// returns the same array shape as the blocking call.
        /// </summary>
        public VirtualMachineConfigOptionDescriptor[] EndqueryDatacenterConfigOptionDescriptor(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
        }
        
        /// <summary>
        /// Uses a null user state.
        /// </summary>
        public void queryDatacenterConfigOptionDescriptorAsync(ManagedObjectReference _this) {
            this.queryDatacenterConfigOptionDescriptorAsync(_this, null);
        }
        
        /// <summary>
        /// Shares one lazily built callback across calls. The result arrives through
        /// queryDatacenterConfigOptionDescriptorCompleted.
        /// </summary>
        public void queryDatacenterConfigOptionDescriptorAsync(ManagedObjectReference _this, object userState) {
            if ((this.queryDatacenterConfigOptionDescriptorOperationCompleted == null)) {
                this.queryDatacenterConfigOptionDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnqueryDatacenterConfigOptionDescriptorOperationCompleted);
            }
            this.InvokeAsync("queryDatacenterConfigOptionDescriptor", new object[] {
                        _this}, this.queryDatacenterConfigOptionDescriptorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps results in the typed event args so a handler can read the descriptor array without
        /// casting.
        /// </summary>
        private void OnqueryDatacenterConfigOptionDescriptorOperationCompleted(object arg) {
            if ((this.queryDatacenterConfigOptionDescriptorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryDatacenterConfigOptionDescriptorCompleted(this, new queryDatacenterConfigOptionDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The bool modify is a plain value parameter, so it is always serialized, as true or
        /// false. No flag exists to leave it out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureDatacenter_Task(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify) {
            // The order _this, spec, modify must match the signature. spec is serialized as a
            // complex element of type DatacenterConfigSpec.
            object[] results = this.Invoke("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// This is the non-blocking form. The callback fires once and the result must be collected
        /// with EndReconfigureDatacenter_Task.
        /// </summary>
        public System.IAsyncResult BeginReconfigureDatacenter_Task(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any server fault and otherwise returns the reference from slot 0.
        /// </summary>
        public ManagedObjectReference EndReconfigureDatacenter_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Uses a null user state.
        /// </summary>
        public void ReconfigureDatacenter_TaskAsync(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify) {
            this.ReconfigureDatacenter_TaskAsync(_this, spec, modify, null);
        }
        
        /// <summary>
        /// The completion for this call reaches only subscribers of
        /// ReconfigureDatacenter_TaskCompleted.
        /// </summary>
        public void ReconfigureDatacenter_TaskAsync(ManagedObjectReference _this, DatacenterConfigSpec spec, bool modify, object userState) {
            if ((this.ReconfigureDatacenter_TaskOperationCompleted == null)) {
                this.ReconfigureDatacenter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDatacenter_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureDatacenter_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureDatacenter_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds ReconfigureDatacenter_TaskCompletedEventArgs from the raw completion data when a
        /// handler is attached.
        /// </summary>
        private void OnReconfigureDatacenter_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureDatacenter_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureDatacenter_TaskCompleted(this, new ReconfigureDatacenter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute appears because the operation returns nothing. Success is signalled
        /// only by Invoke returning without an exception.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastore(ManagedObjectReference _this) {
            // The results array is ignored. A fault still throws a SoapException here.
            this.Invoke("RefreshDatastore", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin form of a void operation. The IAsyncResult still has to be passed to End so that
        /// errors are observed.
        /// </summary>
        public System.IAsyncResult BeginRefreshDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke is called only to wait and to rethrow any fault, since no value is returned.
        /// </summary>
        public void EndRefreshDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Uses a null user state.
        /// </summary>
        public void RefreshDatastoreAsync(ManagedObjectReference _this) {
            this.RefreshDatastoreAsync(_this, null);
        }
        
        /// <summary>
        /// Reuses the lazily created callback for every asynchronous RefreshDatastore call on this
        /// instance.
        /// </summary>
        public void RefreshDatastoreAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshDatastoreOperationCompleted == null)) {
                this.RefreshDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreOperationCompleted);
            }
            this.InvokeAsync("RefreshDatastore", new object[] {
                        _this}, this.RefreshDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// A void operation has no results to pass on, so the handler uses the general event args
        /// type.
        /// </summary>
        private void OnRefreshDatastoreOperationCompleted(object arg) {
            if ((this.RefreshDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // AsyncCompletedEventArgs carries only error, cancellation and user state.
                // invokeArgs.Results is deliberately not forwarded.
                this.RefreshDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation with the same single-reference request shape as RefreshDatastore, but it
        /// is sent under its own name and SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDatastoreStorageInfo(ManagedObjectReference _this) {
            this.Invoke("RefreshDatastoreStorageInfo", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Non-blocking start. Collect completion and errors through
        /// EndRefreshDatastoreStorageInfo.
        /// </summary>
        public System.IAsyncResult BeginRefreshDatastoreStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshDatastoreStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed and rethrows any server fault. It returns nothing on success.
        /// </summary>
        public void EndRefreshDatastoreStorageInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this) {
            this.RefreshDatastoreStorageInfoAsync(_this, null);
        }
        
        /// <summary>
        /// The lazily created callback is stored so later calls skip creating it.
        /// </summary>
        public void RefreshDatastoreStorageInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshDatastoreStorageInfoOperationCompleted == null)) {
                this.RefreshDatastoreStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDatastoreStorageInfoOperationCompleted);
            }
            this.InvokeAsync("RefreshDatastoreStorageInfo", new object[] {
                        _this}, this.RefreshDatastoreStorageInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RefreshDatastoreStorageInfoCompleted without results, because the operation has
        /// none.
        /// </summary>
        private void OnRefreshDatastoreStorageInfoOperationCompleted(object arg) {
            if ((this.RefreshDatastoreStorageInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshDatastoreStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The mountPathDatastoreMapping array is written as repeated elements with that name, one
        /// for each pair, with no enclosing array element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVirtualMachineFiles_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mountPathDatastoreMapping")] DatastoreMountPathDatastorePair[] mountPathDatastoreMapping) {
            // Each DatastoreMountPathDatastorePair becomes one element, in array order.
            object[] results = this.Invoke("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin form. The array is captured by reference in the argument list, so mutating it
        /// before the request is serialized can change what is sent.
        /// </summary>
        public System.IAsyncResult BeginUpdateVirtualMachineFiles_Task(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping}, callback, asyncState);
        }
        
        /// <summary>
        /// Unwraps the same single reference as the blocking form after any fault is rethrown.
        /// </summary>
        public ManagedObjectReference EndUpdateVirtualMachineFiles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void UpdateVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping) {
            this.UpdateVirtualMachineFiles_TaskAsync(_this, mountPathDatastoreMapping, null);
        }
        
        /// <summary>
        /// The result arrives through UpdateVirtualMachineFiles_TaskCompleted.
        /// </summary>
        public void UpdateVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreMountPathDatastorePair[] mountPathDatastoreMapping, object userState) {
            if ((this.UpdateVirtualMachineFiles_TaskOperationCompleted == null)) {
                this.UpdateVirtualMachineFiles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualMachineFiles_TaskOperationCompleted);
            }
            this.InvokeAsync("UpdateVirtualMachineFiles_Task", new object[] {
                        _this,
                        mountPathDatastoreMapping}, this.UpdateVirtualMachineFiles_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results in typed args so the handler can read the returned reference.
        /// </summary>
        private void OnUpdateVirtualMachineFiles_TaskOperationCompleted(object arg) {
            if ((this.UpdateVirtualMachineFiles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualMachineFiles_TaskCompleted(this, new UpdateVirtualMachineFiles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation taking a new name. Only the request shape differs from the other void
        /// operations here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameDatastore(ManagedObjectReference _this, string newName) {
            // A null newName is sent as an absent element rather than an empty one, and how the
            // server treats that is decided there.
            this.Invoke("RenameDatastore", new object[] {
                        _this,
                        newName});
        }
        
        /// <summary>
        /// This is the non-blocking form. End must be called to observe any fault from the rename.
        /// </summary>
        public System.IAsyncResult BeginRenameDatastore(ManagedObjectReference _this, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameDatastore", new object[] {
                        _this,
                        newName}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any error and returns nothing.
        /// </summary>
        public void EndRenameDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RenameDatastoreAsync(ManagedObjectReference _this, string newName) {
            this.RenameDatastoreAsync(_this, newName, null);
        }
        
        /// <summary>
        /// Starts the rename. The outcome appears only in RenameDatastoreCompleted.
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
        /// No results are forwarded because the operation is void.
        /// </summary>
        private void OnRenameDatastoreOperationCompleted(object arg) {
            if ((this.RenameDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RenameDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation whose request carries only the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyDatastore(ManagedObjectReference _this) {
            // Because nothing is returned, the absence of an exception is the only sign that the
            // server accepted the call.
            this.Invoke("DestroyDatastore", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Non-blocking start. Pair it with EndDestroyDatastore.
        /// </summary>
        public System.IAsyncResult BeginDestroyDatastore(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DestroyDatastore", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed and rethrows any error.
        /// </summary>
        public void EndDestroyDatastore(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DestroyDatastoreAsync(ManagedObjectReference _this) {
            this.DestroyDatastoreAsync(_this, null);
        }
        
        /// <summary>
        /// The outcome arrives through DestroyDatastoreCompleted. Its Error property is the only
        /// place a failure shows up.
        /// </summary>
        public void DestroyDatastoreAsync(ManagedObjectReference _this, object userState) {
            if ((this.DestroyDatastoreOperationCompleted == null)) {
                this.DestroyDatastoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyDatastoreOperationCompleted);
            }
            this.InvokeAsync("DestroyDatastore", new object[] {
                        _this}, this.DestroyDatastoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes error, cancellation and user state through without results.
        /// </summary>
        private void OnDestroyDatastoreOperationCompleted(object arg) {
            if ((this.DestroyDatastoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DestroyDatastoreCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the _Task operations, this returns a structured StoragePlacementResult rather
        /// than a plain reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StoragePlacementResult DatastoreEnterMaintenanceMode(ManagedObjectReference _this) {
            // The request contains only _this.
            object[] results = this.Invoke("DatastoreEnterMaintenanceMode", new object[] {
                        _this});
            return ((StoragePlacementResult)(results[0]));
        }
        
        public System.IAsyncResult BeginDatastoreEnterMaintenanceMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatastoreEnterMaintenanceMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault, then casts slot 0 to the same result type as the blocking form.
        /// </summary>
        public StoragePlacementResult EndDatastoreEnterMaintenanceMode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoragePlacementResult)(results[0]));
        }
        
        public void DatastoreEnterMaintenanceModeAsync(ManagedObjectReference _this) {
            this.DatastoreEnterMaintenanceModeAsync(_this, null);
        }
        
        /// <summary>
        /// The typed result is available to handlers of DatastoreEnterMaintenanceModeCompleted.
        /// </summary>
        public void DatastoreEnterMaintenanceModeAsync(ManagedObjectReference _this, object userState) {
            if ((this.DatastoreEnterMaintenanceModeOperationCompleted == null)) {
                this.DatastoreEnterMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDatastoreEnterMaintenanceModeOperationCompleted);
            }
            this.InvokeAsync("DatastoreEnterMaintenanceMode", new object[] {
                        _this}, this.DatastoreEnterMaintenanceModeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds typed event args so handlers can read the StoragePlacementResult directly.
        /// </summary>
        private void OnDatastoreEnterMaintenanceModeOperationCompleted(object arg) {
            if ((this.DatastoreEnterMaintenanceModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DatastoreEnterMaintenanceModeCompleted(this, new DatastoreEnterMaintenanceModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a reference and, unlike the enter operation above, does not return a structured
        /// result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DatastoreExitMaintenanceMode_Task(ManagedObjectReference _this) {
            object[] results = this.Invoke("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form. Collect the result with EndDatastoreExitMaintenanceMode_Task.
        /// </summary>
        public System.IAsyncResult BeginDatastoreExitMaintenanceMode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the reference from slot 0 after any fault is rethrown.
        /// </summary>
        public ManagedObjectReference EndDatastoreExitMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DatastoreExitMaintenanceMode_TaskAsync(ManagedObjectReference _this) {
            this.DatastoreExitMaintenanceMode_TaskAsync(_this, null);
        }
        
        /// <summary>
        /// The callback field for this operation is initialized on first use and kept for reuse.
        /// </summary>
        public void DatastoreExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.DatastoreExitMaintenanceMode_TaskOperationCompleted == null)) {
                this.DatastoreExitMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDatastoreExitMaintenanceMode_TaskOperationCompleted);
            }
            this.InvokeAsync("DatastoreExitMaintenanceMode_Task", new object[] {
                        _this}, this.DatastoreExitMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in typed args when a handler is attached.
        /// </summary>
        private void OnDatastoreExitMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.DatastoreExitMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DatastoreExitMaintenanceMode_TaskCompleted(this, new DatastoreExitMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The failoverPair array is written as repeated failoverPair elements, one for each entry.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVVolVirtualMachineFiles_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("failoverPair")] DatastoreVVolContainerFailoverPair[] failoverPair) {
            // Array entries are serialized in order inside the wrapped request element.
            object[] results = this.Invoke("UpdateVVolVirtualMachineFiles_Task", new object[] {
                        _this,
                        failoverPair});
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateVVolVirtualMachineFiles_Task(ManagedObjectReference _this, DatastoreVVolContainerFailoverPair[] failoverPair, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateVVolVirtualMachineFiles_Task", new object[] {
                        _this,
                        failoverPair}, callback, asyncState);
        }
        
        /// <summary>
        /// Unwraps the returned reference as the blocking call does.
        /// </summary>
        public ManagedObjectReference EndUpdateVVolVirtualMachineFiles_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void UpdateVVolVirtualMachineFiles_TaskAsync(ManagedObjectReference _this, DatastoreVVolContainerFailoverPair[] failoverPair) {
            this.UpdateVVolVirtualMachineFiles_TaskAsync(_this, failoverPair, null);
        }
        
        /// <summary>
        /// The outcome arrives only through UpdateVVolVirtualMachineFiles_TaskCompleted.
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
        /// Wraps raw results in typed args for handlers.
        /// </summary>
        private void OnUpdateVVolVirtualMachineFiles_TaskOperationCompleted(object arg) {
            if ((this.UpdateVVolVirtualMachineFiles_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVVolVirtualMachineFiles_TaskCompleted(this, new UpdateVVolVirtualMachineFiles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// sizeSpecified is marked XmlIgnore, so it is never sent as an element. Under the
        /// serializer's Specified convention it decides whether size is emitted at all. For
        /// example, size 0 with sizeSpecified false omits size, while the same 0 with sizeSpecified
        /// true sends it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CreateDirectory(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, [System.Xml.Serialization.XmlIgnoreAttribute()] bool sizeSpecified) {
            // Both size and sizeSpecified go into the array so their positions match the six
            // declared parameters. Dropping sizeSpecified would shift the list and break
            // serialization.
            object[] results = this.Invoke("CreateDirectory", new object[] {
                        _this,
                        datastore,
                        displayName,
                        policy,
                        size,
                        sizeSpecified});
            // The reply's returnval is a single string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Takes the same six values in the same order, including the sizeSpecified flag, so
        /// optional size behaves the same way as in the blocking call.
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
        /// Rethrows any fault and otherwise returns the string result.
        /// </summary>
        public string EndCreateDirectory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Forwards all six values with a null user state.
        /// </summary>
        public void CreateDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, bool sizeSpecified) {
            this.CreateDirectoryAsync(_this, datastore, displayName, policy, size, sizeSpecified, null);
        }
        
        /// <summary>
        /// Passing size without setting sizeSpecified to true sends no size at all.
        /// </summary>
        public void CreateDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, string displayName, string policy, long size, bool sizeSpecified, object userState) {
            if ((this.CreateDirectoryOperationCompleted == null)) {
                this.CreateDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDirectoryOperationCompleted);
            }
            // Keeps the six-slot order of the blocking method, so the Specified rule is applied
            // identically.
            this.InvokeAsync("CreateDirectory", new object[] {
                        _this,
                        datastore,
                        displayName,
                        policy,
                        size,
                        sizeSpecified}, this.CreateDirectoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps results so handlers can read the returned string.
        /// </summary>
        private void OnCreateDirectoryOperationCompleted(object arg) {
            if ((this.CreateDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CreateDirectoryCompleted(this, new CreateDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation whose request names a datacenter and a datastore path alongside the
        /// target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteDirectory(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath) {
            // The order _this, datacenter, datastorePath must match the signature. A null
            // datacenter is simply left out of the request.
            this.Invoke("DeleteDirectory", new object[] {
                        _this,
                        datacenter,
                        datastorePath});
        }
        
        /// <summary>
        /// Non-blocking form. Completion is observed by calling EndDeleteDirectory with the
        /// returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginDeleteDirectory(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteDirectory", new object[] {
                        _this,
                        datacenter,
                        datastorePath}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed and rethrows any error, since a void operation can signal failure only
        /// through an exception.
        /// </summary>
        public void EndDeleteDirectory(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
