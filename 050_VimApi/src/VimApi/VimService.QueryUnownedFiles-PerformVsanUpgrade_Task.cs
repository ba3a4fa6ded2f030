/*
 * Client proxy for a SOAP web service built on SoapHttpClientProtocol, where each remote operation
 * is offered in up to four calling styles: a blocking call, a Begin/End pair built on
 * IAsyncResult, and event-based Async overloads that report through a Completed event. Every style
 * packs the arguments into an object array in parameter order and hands it to the base class under
 * the operation's name. The base class serializes that array using the attributes on the blocking
 * method of that name. Typed results are read from index 0 of the returned array. The only
 * per-instance state here is one lazily created completion callback field per operation, shared by
 * every Async call of that operation.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void QueryUnownedFilesAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is created on the first Async call and kept in a field, so
            // every later call of this operation reuses the same SendOrPostCallback instead of
            // allocating a new one.
            if ((this.QueryUnownedFilesOperationCompleted == null)) {
                this.QueryUnownedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnownedFilesOperationCompleted);
            }
            // The string must match the name of the blocking method that carries the
            // SoapDocumentMethod attribute, because the base class finds the serialization
            // metadata by that name. userState comes back untouched in the completion args, which
            // lets callers tell overlapping calls apart.
            this.InvokeAsync("QueryUnownedFiles", new object[] {
                        _this}, this.QueryUnownedFilesOperationCompleted, userState);
        }

        /// <summary>
        /// The base class calls this when the Async call finishes, with arg holding the
        /// InvokeCompletedEventArgs it built.
        /// </summary>
        private void OnQueryUnownedFilesOperationCompleted(object arg) {
            // With no subscriber on QueryUnownedFilesCompleted, the result and any error of the
            // call are dropped without any notice.
            if ((this.QueryUnownedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are moved into the operation's own args
                // type, which is what subscribers receive as the event data.
                this.QueryUnownedFilesCompleted(this, new QueryUnownedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference reloadVirtualMachineFromPath_Task(ManagedObjectReference _this, string configurationPath) {
            // The array order must follow this method's parameter order, because the serializer
            // maps entries to elements by position: _this first, then configurationPath. A SOAP
            // fault returned by the server surfaces as an exception thrown from Invoke.
            object[] results = this.Invoke("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath});
            // The response is declared with the single part "returnval", so it is read from index
            // 0. Here that value is a ManagedObjectReference, not a finished outcome.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginreloadVirtualMachineFromPath_Task(ManagedObjectReference _this, string configurationPath, System.AsyncCallback callback, object asyncState) {
            // Returns as soon as the request is started. The callback runs when the response
            // arrives, and the returned IAsyncResult must later be given to
            // EndreloadVirtualMachineFromPath_Task.
            return this.BeginInvoke("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndreloadVirtualMachineFromPath_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call has not finished yet. It throws any fault from the call,
            // so this is where Begin-style callers see errors.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void reloadVirtualMachineFromPath_TaskAsync(ManagedObjectReference _this, string configurationPath) {
            // A null userState is fine when only one call of this operation is in flight, or when
            // the caller does not need to match completions to calls.
            this.reloadVirtualMachineFromPath_TaskAsync(_this, configurationPath, null);
        }

        /// <remarks/>
        public void reloadVirtualMachineFromPath_TaskAsync(ManagedObjectReference _this, string configurationPath, object userState) {
            // This is the same lazy, shared completion callback pattern as the other Async
            // overloads, here for the reload operation.
            if ((this.reloadVirtualMachineFromPath_TaskOperationCompleted == null)) {
                this.reloadVirtualMachineFromPath_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreloadVirtualMachineFromPath_TaskOperationCompleted);
            }
            // The argument array must be laid out exactly as in the blocking
            // reloadVirtualMachineFromPath_Task, since serialization follows that method's
            // signature.
            this.InvokeAsync("reloadVirtualMachineFromPath_Task", new object[] {
                        _this,
                        configurationPath}, this.reloadVirtualMachineFromPath_TaskOperationCompleted, userState);
        }

        private void OnreloadVirtualMachineFromPath_TaskOperationCompleted(object arg) {
            // When nothing is subscribed, completion is silent, including a failed call.
            if ((this.reloadVirtualMachineFromPath_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry Results, so subscribers read the returned reference from
                // them.
                this.reloadVirtualMachineFromPath_TaskCompleted(this, new reloadVirtualMachineFromPath_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault[] QueryFaultToleranceCompatibility(ManagedObjectReference _this) {
            // This call sends only the target reference _this.
            object[] results = this.Invoke("QueryFaultToleranceCompatibility", new object[] {
                        _this});
            // The cast expects the serializer to have produced a LocalizedMethodFault array for
            // returnval. The faults come back as returned data, not as a thrown exception, so a
            // normal return does not mean no faults were reported.
            return ((LocalizedMethodFault[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryFaultToleranceCompatibility(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Pair each Begin with exactly one EndQueryFaultToleranceCompatibility call that uses
            // the IAsyncResult returned here.
            return this.BeginInvoke("QueryFaultToleranceCompatibility", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public LocalizedMethodFault[] EndQueryFaultToleranceCompatibility(System.IAsyncResult asyncResult) {
            // Same index-0 read as the blocking call, performed after the asynchronous call has
            // completed.
            object[] results = this.EndInvoke(asyncResult);
            return ((LocalizedMethodFault[])(results[0]));
        }

        /// <remarks/>
        public void QueryFaultToleranceCompatibilityAsync(ManagedObjectReference _this) {
            // Forwards with a null userState to the full overload below.
            this.QueryFaultToleranceCompatibilityAsync(_this, null);
        }

        /// <remarks/>
        public void QueryFaultToleranceCompatibilityAsync(ManagedObjectReference _this, object userState) {
            // The callback field is created once, then reused for every later call of this
            // operation on this proxy instance.
            if ((this.QueryFaultToleranceCompatibilityOperationCompleted == null)) {
                this.QueryFaultToleranceCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFaultToleranceCompatibilityOperationCompleted);
            }
            this.InvokeAsync("QueryFaultToleranceCompatibility", new object[] {
                        _this}, this.QueryFaultToleranceCompatibilityOperationCompleted, userState);
        }

        private void OnQueryFaultToleranceCompatibilityOperationCompleted(object arg) {
            if ((this.QueryFaultToleranceCompatibilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args wrap Results, so subscribers get the fault array along with
                // Error, Cancelled and UserState.
                this.QueryFaultToleranceCompatibilityCompleted(this, new QueryFaultToleranceCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public LocalizedMethodFault[] QueryFaultToleranceCompatibilityEx(ManagedObjectReference _this, bool forLegacyFt, [System.Xml.Serialization.XmlIgnoreAttribute()] bool forLegacyFtSpecified) {
            // forLegacyFtSpecified is marked XmlIgnore, so it is never sent as its own element.
            // Under the XmlSerializer Specified convention, it decides whether forLegacyFt is
            // written at all. For example, (true, false) sends no forLegacyFt element, while
            // (false, true) sends forLegacyFt as false.
            object[] results = this.Invoke("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified});
            // Read from index 0, exactly as in QueryFaultToleranceCompatibility.
            return ((LocalizedMethodFault[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryFaultToleranceCompatibilityEx(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified, System.AsyncCallback callback, object asyncState) {
            // The flag has no XmlIgnore here, but it must still occupy the same slot in the array,
            // because serialization uses the blocking method's signature and attributes, not this
            // one's.
            return this.BeginInvoke("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public LocalizedMethodFault[] EndQueryFaultToleranceCompatibilityEx(System.IAsyncResult asyncResult) {
            // Blocks until the call is done and throws any fault, then reads the fault array from
            // index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((LocalizedMethodFault[])(results[0]));
        }

        /// <remarks/>
        public void QueryFaultToleranceCompatibilityExAsync(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified) {
            // Forwards with a null userState. The Specified flag still controls whether
            // forLegacyFt is sent.
            this.QueryFaultToleranceCompatibilityExAsync(_this, forLegacyFt, forLegacyFtSpecified, null);
        }

        /// <remarks/>
        public void QueryFaultToleranceCompatibilityExAsync(ManagedObjectReference _this, bool forLegacyFt, bool forLegacyFtSpecified, object userState) {
            if ((this.QueryFaultToleranceCompatibilityExOperationCompleted == null)) {
                this.QueryFaultToleranceCompatibilityExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryFaultToleranceCompatibilityExOperationCompleted);
            }
            // The three values keep the blocking method's order, so the Specified flag stays
            // paired with forLegacyFt.
            this.InvokeAsync("QueryFaultToleranceCompatibilityEx", new object[] {
                        _this,
                        forLegacyFt,
                        forLegacyFtSpecified}, this.QueryFaultToleranceCompatibilityExOperationCompleted, userState);
        }

        private void OnQueryFaultToleranceCompatibilityExOperationCompleted(object arg) {
            if ((this.QueryFaultToleranceCompatibilityExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Completion is raised only when a subscriber is attached, using args that expose
                // the returned array.
                this.QueryFaultToleranceCompatibilityExCompleted(this, new QueryFaultToleranceCompatibilityExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TerminateVM(ManagedObjectReference _this) {
            // The operation declares no return part, so the results array is discarded. Invoke
            // still waits for the response and throws on a fault.
            this.Invoke("TerminateVM", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginTerminateVM(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // The only argument is the target reference. Completion is reported through the
            // callback.
            return this.BeginInvoke("TerminateVM", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndTerminateVM(System.IAsyncResult asyncResult) {
            // Nothing is returned, but this call is still needed to finish the operation and to
            // surface any fault raised by the server.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void TerminateVMAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.TerminateVMAsync(_this, null);
        }

        /// <remarks/>
        public void TerminateVMAsync(ManagedObjectReference _this, object userState) {
            // The TerminateVM callback field is lazily created and then shared, as in the other
            // operations.
            if ((this.TerminateVMOperationCompleted == null)) {
                this.TerminateVMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateVMOperationCompleted);
            }
            this.InvokeAsync("TerminateVM", new object[] {
                        _this}, this.TerminateVMOperationCompleted, userState);
        }

        private void OnTerminateVMOperationCompleted(object arg) {
            if ((this.TerminateVMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // There is no result to carry, so the plain AsyncCompletedEventArgs is used,
                // holding only Error, Cancelled and UserState.
                this.TerminateVMCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendNMI(ManagedObjectReference _this) {
            // A void operation like TerminateVM. Success is shown only by Invoke returning without
            // an exception.
            this.Invoke("SendNMI", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginSendNMI(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Must be paired with EndSendNMI to complete the call and observe errors.
            return this.BeginInvoke("SendNMI", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndSendNMI(System.IAsyncResult asyncResult) {
            // The return value of EndInvoke is ignored because the response has no parts.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void SendNMIAsync(ManagedObjectReference _this) {
            this.SendNMIAsync(_this, null);
        }

        /// <remarks/>
        public void SendNMIAsync(ManagedObjectReference _this, object userState) {
            // The same lazy, per-operation callback field as the other Async overloads.
            if ((this.SendNMIOperationCompleted == null)) {
                this.SendNMIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendNMIOperationCompleted);
            }
            this.InvokeAsync("SendNMI", new object[] {
                        _this}, this.SendNMIOperationCompleted, userState);
        }

        private void OnSendNMIOperationCompleted(object arg) {
            if ((this.SendNMICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses AsyncCompletedEventArgs with no Results, the same as TerminateVM.
                this.SendNMICompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AttachDisk_Task(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, [System.Xml.Serialization.XmlIgnoreAttribute()] bool controllerKeySpecified, int unitNumber, [System.Xml.Serialization.XmlIgnoreAttribute()] bool unitNumberSpecified) {
            // This method has two independent Specified pairs. controllerKey and unitNumber are
            // each sent only when their own flag is true. For example, unitNumber 0 with
            // unitNumberSpecified true sends 0 explicitly, while unitNumber 5 with
            // unitNumberSpecified false sends no unitNumber element at all. So an absent value and
            // a zero value are different requests.
            object[] results = this.Invoke("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified});
            // The returned ManagedObjectReference is read from index 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAttachDisk_Task(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified, System.AsyncCallback callback, object asyncState) {
            // All seven values, flags included, must follow the blocking method's order. Swapping
            // a value with its flag would change which elements are sent.
            return this.BeginInvoke("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndAttachDisk_Task(System.IAsyncResult asyncResult) {
            // Waits for the response, rethrows any fault, and then casts index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void AttachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified) {
            // Forwards every argument unchanged, adding a null userState.
            this.AttachDisk_TaskAsync(_this, diskId, datastore, controllerKey, controllerKeySpecified, unitNumber, unitNumberSpecified, null);
        }

        /// <remarks/>
        public void AttachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, ManagedObjectReference datastore, int controllerKey, bool controllerKeySpecified, int unitNumber, bool unitNumberSpecified, object userState) {
            if ((this.AttachDisk_TaskOperationCompleted == null)) {
                this.AttachDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAttachDisk_TaskOperationCompleted);
            }
            // Uses the same seven-slot layout as AttachDisk_Task, followed by the shared
            // completion callback.
            this.InvokeAsync("AttachDisk_Task", new object[] {
                        _this,
                        diskId,
                        datastore,
                        controllerKey,
                        controllerKeySpecified,
                        unitNumber,
                        unitNumberSpecified}, this.AttachDisk_TaskOperationCompleted, userState);
        }

        private void OnAttachDisk_TaskOperationCompleted(object arg) {
            if ((this.AttachDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry Results, so a subscriber can read the returned reference.
                this.AttachDisk_TaskCompleted(this, new AttachDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DetachDisk_Task(ManagedObjectReference _this, ID diskId) {
            // Besides the target reference, only the disk identifier diskId is sent.
            object[] results = this.Invoke("DetachDisk_Task", new object[] {
                        _this,
                        diskId});
            // Index 0 holds the returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginDetachDisk_Task(ManagedObjectReference _this, ID diskId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DetachDisk_Task", new object[] {
                        _this,
                        diskId}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndDetachDisk_Task(System.IAsyncResult asyncResult) {
            // End pairs with BeginDetachDisk_Task through the IAsyncResult it returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void DetachDisk_TaskAsync(ManagedObjectReference _this, ID diskId) {
            this.DetachDisk_TaskAsync(_this, diskId, null);
        }

        /// <remarks/>
        public void DetachDisk_TaskAsync(ManagedObjectReference _this, ID diskId, object userState) {
            // The DetachDisk_Task callback field is created on first use and reused afterwards.
            if ((this.DetachDisk_TaskOperationCompleted == null)) {
                this.DetachDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDetachDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("DetachDisk_Task", new object[] {
                        _this,
                        diskId}, this.DetachDisk_TaskOperationCompleted, userState);
        }

        private void OnDetachDisk_TaskOperationCompleted(object arg) {
            if ((this.DetachDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivered only to existing subscribers, with the returned reference available
                // through the typed args.
                this.DetachDisk_TaskCompleted(this, new DetachDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ApplyEvcModeVM_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mask")] HostFeatureMask[] mask, bool completeMasks, [System.Xml.Serialization.XmlIgnoreAttribute()] bool completeMasksSpecified) {
            // Because mask is marked XmlElement("mask"), each array entry is written as its own
            // repeated mask element with no wrapper, so three masks become three sibling mask
            // elements. completeMasks is sent only when completeMasksSpecified is true.
            object[] results = this.Invoke("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified});
            // The returned reference is read from index 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginApplyEvcModeVM_Task(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified, System.AsyncCallback callback, object asyncState) {
            // Four values in the blocking method's order: target, mask array, completeMasks, and
            // its Specified flag.
            return this.BeginInvoke("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndApplyEvcModeVM_Task(System.IAsyncResult asyncResult) {
            // Waits if needed, rethrows any fault, and then reads index 0.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ApplyEvcModeVM_TaskAsync(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified) {
            // Forwards with a null userState.
            this.ApplyEvcModeVM_TaskAsync(_this, mask, completeMasks, completeMasksSpecified, null);
        }

        /// <remarks/>
        public void ApplyEvcModeVM_TaskAsync(ManagedObjectReference _this, HostFeatureMask[] mask, bool completeMasks, bool completeMasksSpecified, object userState) {
            if ((this.ApplyEvcModeVM_TaskOperationCompleted == null)) {
                this.ApplyEvcModeVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyEvcModeVM_TaskOperationCompleted);
            }
            // The same four-slot layout, followed by the shared ApplyEvcModeVM_Task callback.
            this.InvokeAsync("ApplyEvcModeVM_Task", new object[] {
                        _this,
                        mask,
                        completeMasks,
                        completeMasksSpecified}, this.ApplyEvcModeVM_TaskOperationCompleted, userState);
        }

        private void OnApplyEvcModeVM_TaskOperationCompleted(object arg) {
            if ((this.ApplyEvcModeVM_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only when a subscriber is attached, using typed args that wrap Results.
                this.ApplyEvcModeVM_TaskCompleted(this, new ApplyEvcModeVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CryptoUnlock_Task(ManagedObjectReference _this) {
            // This call sends only the target reference.
            object[] results = this.Invoke("CryptoUnlock_Task", new object[] {
                        _this});
            // The returned reference is read from index 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCryptoUnlock_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CryptoUnlock_Task", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndCryptoUnlock_Task(System.IAsyncResult asyncResult) {
            // This is where Begin-style callers see a SOAP fault, because EndInvoke rethrows it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void CryptoUnlock_TaskAsync(ManagedObjectReference _this) {
            this.CryptoUnlock_TaskAsync(_this, null);
        }

        /// <remarks/>
        public void CryptoUnlock_TaskAsync(ManagedObjectReference _this, object userState) {
            // The CryptoUnlock_Task callback field is lazily created and then shared.
            if ((this.CryptoUnlock_TaskOperationCompleted == null)) {
                this.CryptoUnlock_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCryptoUnlock_TaskOperationCompleted);
            }
            this.InvokeAsync("CryptoUnlock_Task", new object[] {
                        _this}, this.CryptoUnlock_TaskOperationCompleted, userState);
        }

        private void OnCryptoUnlock_TaskOperationCompleted(object arg) {
            if ((this.CryptoUnlock_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args expose the returned reference, along with Error, Cancelled and
                // UserState.
                this.CryptoUnlock_TaskCompleted(this, new CryptoUnlock_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanUpgradeSystemPreflightCheckResult PerformVsanUpgradePreflightCheck(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, [System.Xml.Serialization.XmlIgnoreAttribute()] bool downgradeFormatSpecified) {
            // Unlike the _Task methods here, this call returns a structured
            // VsanUpgradeSystemPreflightCheckResult directly, not a reference. downgradeFormat is
            // sent only when downgradeFormatSpecified is true.
            object[] results = this.Invoke("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified});
            // The cast expects the returnval element to have been deserialized as
            // VsanUpgradeSystemPreflightCheckResult.
            return ((VsanUpgradeSystemPreflightCheckResult)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginPerformVsanUpgradePreflightCheck(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified, System.AsyncCallback callback, object asyncState) {
            // The four values keep the blocking method's order so that the flag stays paired with
            // downgradeFormat.
            return this.BeginInvoke("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified}, callback, asyncState);
        }

        /// <remarks/>
        public VsanUpgradeSystemPreflightCheckResult EndPerformVsanUpgradePreflightCheck(System.IAsyncResult asyncResult) {
            // Waits for the response, rethrows any fault, and then casts index 0 to the preflight
            // result type.
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanUpgradeSystemPreflightCheckResult)(results[0]));
        }

        /// <remarks/>
        public void PerformVsanUpgradePreflightCheckAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified) {
            // Forwards with a null userState.
            this.PerformVsanUpgradePreflightCheckAsync(_this, cluster, downgradeFormat, downgradeFormatSpecified, null);
        }

        /// <remarks/>
        public void PerformVsanUpgradePreflightCheckAsync(ManagedObjectReference _this, ManagedObjectReference cluster, bool downgradeFormat, bool downgradeFormatSpecified, object userState) {
            // The callback field for this operation is created once and then reused.
            if ((this.PerformVsanUpgradePreflightCheckOperationCompleted == null)) {
                this.PerformVsanUpgradePreflightCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformVsanUpgradePreflightCheckOperationCompleted);
            }
            this.InvokeAsync("PerformVsanUpgradePreflightCheck", new object[] {
                        _this,
                        cluster,
                        downgradeFormat,
                        downgradeFormatSpecified}, this.PerformVsanUpgradePreflightCheckOperationCompleted, userState);
        }

        private void OnPerformVsanUpgradePreflightCheckOperationCompleted(object arg) {
            if ((this.PerformVsanUpgradePreflightCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers receive the preflight result through the typed args built from
                // Results.
                this.PerformVsanUpgradePreflightCheckCompleted(this, new PerformVsanUpgradePreflightCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanUpgradeSystemUpgradeStatus QueryVsanUpgradeStatus(ManagedObjectReference _this, ManagedObjectReference cluster) {
            // Sends the target reference and the cluster reference, in that order.
            object[] results = this.Invoke("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster});
            // Returns a VsanUpgradeSystemUpgradeStatus object read from index 0.
            return ((VsanUpgradeSystemUpgradeStatus)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginQueryVsanUpgradeStatus(ManagedObjectReference _this, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            // Must be finished with EndQueryVsanUpgradeStatus, using the IAsyncResult returned
            // here.
            return this.BeginInvoke("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster}, callback, asyncState);
        }

        /// <remarks/>
        public VsanUpgradeSystemUpgradeStatus EndQueryVsanUpgradeStatus(System.IAsyncResult asyncResult) {
            // Waits if needed, rethrows any fault, and then casts index 0 to the status type.
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanUpgradeSystemUpgradeStatus)(results[0]));
        }

        /// <remarks/>
        public void QueryVsanUpgradeStatusAsync(ManagedObjectReference _this, ManagedObjectReference cluster) {
            // Forwards with a null userState.
            this.QueryVsanUpgradeStatusAsync(_this, cluster, null);
        }

        /// <remarks/>
        public void QueryVsanUpgradeStatusAsync(ManagedObjectReference _this, ManagedObjectReference cluster, object userState) {
            // The QueryVsanUpgradeStatus callback field is lazily created and then shared.
            if ((this.QueryVsanUpgradeStatusOperationCompleted == null)) {
                this.QueryVsanUpgradeStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVsanUpgradeStatusOperationCompleted);
            }
            this.InvokeAsync("QueryVsanUpgradeStatus", new object[] {
                        _this,
                        cluster}, this.QueryVsanUpgradeStatusOperationCompleted, userState);
        }

        private void OnQueryVsanUpgradeStatusOperationCompleted(object arg) {
            if ((this.QueryVsanUpgradeStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivered only when a subscriber is attached, with the status object available
                // through the typed args.
                this.QueryVsanUpgradeStatusCompleted(this, new QueryVsanUpgradeStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PerformVsanUpgrade_Task(ManagedObjectReference _this, ManagedObjectReference cluster, bool performObjectUpgrade, [System.Xml.Serialization.XmlIgnoreAttribute()] bool performObjectUpgradeSpecified, bool downgradeFormat, [System.Xml.Serialization.XmlIgnoreAttribute()] bool downgradeFormatSpecified, bool allowReducedRedundancy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool allowReducedRedundancySpecified, [System.Xml.Serialization.XmlElementAttribute("excludeHosts")] ManagedObjectReference[] excludeHosts) {
            // Nine values in parameter order, with three independent Specified pairs:
            // performObjectUpgrade, downgradeFormat and allowReducedRedundancy are each sent only
            // when their own flag is true. For example, setting all three flags false sends just
            // _this, cluster and any excludeHosts. Each excludeHosts entry becomes its own
            // repeated excludeHosts element, so an empty array writes none.
            object[] results = this.Invoke("PerformVsanUpgrade_Task", new object[] {
                        _this,
                        cluster,
                        performObjectUpgrade,
                        performObjectUpgradeSpecified,
                        downgradeFormat,
                        downgradeFormatSpecified,
                        allowReducedRedundancy,
                        allowReducedRedundancySpecified,
                        excludeHosts});
            // The returned ManagedObjectReference is read from index 0.
            return ((ManagedObjectReference)(results[0]));
        }
    }
}
