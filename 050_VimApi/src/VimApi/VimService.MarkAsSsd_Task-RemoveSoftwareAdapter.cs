/*
 * Client-side SOAP calls on VimService for storage work: marking disks as SSD, non-SSD, local or
 * non-local, tuning VMFS unmap priority and bandwidth, querying VMFS config options, marking LUNs
 * perennially reserved, and creating or removing NVMe-over-RDMA and software adapters. Each
 * operation comes in up to four shapes, and all of them go through the base
 * SoapHttpClientProtocol: a blocking call via Invoke, a Begin/End pair via BeginInvoke and
 * EndInvoke, and an event-based Async form via InvokeAsync. The Async form's completion is routed
 * through a cached SendOrPostCallback to a private On...OperationCompleted handler, which raises
 * the public Completed event. The operation name string passed by every variant is how the base
 * class finds the SOAP metadata declared on the blocking method, so those strings and method names
 * must stay in step.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Description;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private void OnTurnDiskLocatorLedOff_TaskOperationCompleted(object arg) {
            // With no subscriber to the completed event, the outcome is dropped here, including
            // any error, and nothing is thrown. Callers of the Async form must subscribe before
            // starting the call if they need to see results or failures.
            if ((this.TurnDiskLocatorLedOff_TaskCompleted != null)) {
                // The base class hands its completion data back as a plain object; the cast
                // recovers the InvokeCompletedEventArgs that carries Results, Error, Cancelled and
                // UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation-specific args type receives the raw Results array alongside the
                // error, cancel flag and caller token, so the event carries the server's returned
                // value.
                this.TurnDiskLocatorLedOff_TaskCompleted(this, new TurnDiskLocatorLedOff_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MarkAsSsd_Task(ManagedObjectReference _this, string scsiDiskUuid) {
            // Invoke serializes the array elements in order as children of a wrapped
            // MarkAsSsd_Task request element in the urn:vim25 namespace. It blocks until the
            // response arrives and throws if the server answers with a SOAP fault.
            object[] results = this.Invoke("MarkAsSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid});
            // The one response value, mapped from the returnval element by the return attribute,
            // lands in element zero of the results array. If that element is absent, the slot
            // holds null and the cast yields null rather than failing.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsSsd_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
            // This method has no SOAP attribute of its own; the "MarkAsSsd_Task" name tells
            // BeginInvoke to reuse the metadata of the blocking method above, so renaming either
            // one breaks this variant. The returned IAsyncResult must later be handed to
            // EndMarkAsSsd_Task.
            return this.BeginInvoke("MarkAsSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMarkAsSsd_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still in flight and rethrows any transport error or
            // SOAP fault raised during it, so failures surface here and not in the AsyncCallback.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the blocking form; the result shape does not depend on which
            // variant started the call.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MarkAsSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
            // Passing null as userState leaves no token to tell this call apart from others when
            // the completed event fires.
            this.MarkAsSsd_TaskAsync(_this, scsiDiskUuid, null);
        }
        
        /// <remarks/>
        public void MarkAsSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
            // The callback delegate is created on first use and cached in a field, so repeated
            // Async calls share one delegate instead of allocating a new one each time.
            if ((this.MarkAsSsd_TaskOperationCompleted == null)) {
                // Binds to the private handler below, which the base class calls when the response
                // or error arrives, normally through the synchronization context captured when the
                // call started.
                this.MarkAsSsd_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsSsd_TaskOperationCompleted);
            }
            // Returns at once without waiting. The result reaches the caller only through the
            // MarkAsSsd_TaskCompleted event, and userState is handed back unchanged in the event
            // args so concurrent calls can be matched up.
            this.InvokeAsync("MarkAsSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid}, this.MarkAsSsd_TaskOperationCompleted, userState);
        }
        
        private void OnMarkAsSsd_TaskOperationCompleted(object arg) {
            // Same guard as the other handlers: with no subscriber, the returned reference and any
            // error are discarded.
            if ((this.MarkAsSsd_TaskCompleted != null)) {
                // The cast relies on InvokeAsync having been given this handler; calling the
                // handler with any other object would throw InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to subscribers is this proxy instance, not the call's
                // IAsyncResult or state.
                this.MarkAsSsd_TaskCompleted(this, new MarkAsSsd_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MarkAsNonSsd_Task(ManagedObjectReference _this, string scsiDiskUuid) {
            // Same wire shape as MarkAsSsd_Task except for the operation name. _this is sent first
            // and scsiDiskUuid second, matching the parameter order of the wrapped request
            // element.
            object[] results = this.Invoke("MarkAsNonSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid});
            // A server-side fault never reaches this line, because Invoke throws before returning
            // results.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsNonSsd_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request and returns immediately. The callback, if any, runs
            // when the response is ready, and asyncState is exposed on the returned IAsyncResult.
            return this.BeginInvoke("MarkAsNonSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMarkAsNonSsd_Task(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginMarkAsNonSsd_Task; EndInvoke is where a
            // fault from that request is thrown.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MarkAsNonSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
            // Convenience overload that forwards with a null userState; the result still arrives
            // through MarkAsNonSsd_TaskCompleted.
            this.MarkAsNonSsd_TaskAsync(_this, scsiDiskUuid, null);
        }
        
        /// <remarks/>
        public void MarkAsNonSsd_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
            // The field is tested for null before creation, so the callback is built at most once
            // per proxy in the common single-threaded case.
            if ((this.MarkAsNonSsd_TaskOperationCompleted == null)) {
                this.MarkAsNonSsd_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsNonSsd_TaskOperationCompleted);
            }
            // The cached callback is what routes completion to
            // OnMarkAsNonSsd_TaskOperationCompleted; the operation name must match the blocking
            // method for the base class to find its SOAP metadata.
            this.InvokeAsync("MarkAsNonSsd_Task", new object[] {
                        _this,
                        scsiDiskUuid}, this.MarkAsNonSsd_TaskOperationCompleted, userState);
        }
        
        private void OnMarkAsNonSsd_TaskOperationCompleted(object arg) {
            if ((this.MarkAsNonSsd_TaskCompleted != null)) {
                // The args built by the base class already hold the deserialized response and any
                // exception caught during the call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is passed through rather than thrown, so subscribers must check it before
                // reading the result.
                this.MarkAsNonSsd_TaskCompleted(this, new MarkAsNonSsd_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MarkAsLocal_Task(ManagedObjectReference _this, string scsiDiskUuid) {
            // Blocking call with the same two-part payload as the SSD markings; it returns once
            // the server replies.
            object[] results = this.Invoke("MarkAsLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid});
            // The response's returnval element becomes the returned reference; nothing here
            // validates it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsLocal_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
            // As with the other Begin methods, the operation is found by the "MarkAsLocal_Task"
            // name, not by this method's own attributes.
            return this.BeginInvoke("MarkAsLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMarkAsLocal_Task(System.IAsyncResult asyncResult) {
            // Calling this twice with the same IAsyncResult, or with one from another operation,
            // is outside the Begin/End contract the base class expects.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MarkAsLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
            // Forwards to the three-argument overload with userState set to null.
            this.MarkAsLocal_TaskAsync(_this, scsiDiskUuid, null);
        }
        
        /// <remarks/>
        public void MarkAsLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
            if ((this.MarkAsLocal_TaskOperationCompleted == null)) {
                // Once assigned, the delegate is reused by every later MarkAsLocal_TaskAsync call
                // on this proxy.
                this.MarkAsLocal_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsLocal_TaskOperationCompleted);
            }
            // Completion is reported only through MarkAsLocal_TaskCompleted; this method itself
            // neither returns the result nor throws on a server fault.
            this.InvokeAsync("MarkAsLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid}, this.MarkAsLocal_TaskOperationCompleted, userState);
        }
        
        private void OnMarkAsLocal_TaskOperationCompleted(object arg) {
            if ((this.MarkAsLocal_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied from the base-class args into
                // the MarkAsLocal-specific args in that order.
                this.MarkAsLocal_TaskCompleted(this, new MarkAsLocal_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MarkAsNonLocal_Task(ManagedObjectReference _this, string scsiDiskUuid) {
            // The request carries only _this and scsiDiskUuid; the local/non-local choice is made
            // by the operation name alone.
            object[] results = this.Invoke("MarkAsNonLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid});
            // The server's reply is returned as-is.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkAsNonLocal_Task(ManagedObjectReference _this, string scsiDiskUuid, System.AsyncCallback callback, object asyncState) {
            // Begin variant of MarkAsNonLocal_Task; pair it with EndMarkAsNonLocal_Task to collect
            // the reply.
            return this.BeginInvoke("MarkAsNonLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMarkAsNonLocal_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The reply is read exactly as in the blocking form, from element zero.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MarkAsNonLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid) {
            // Forwards with a null userState; when several calls are outstanding, the
            // three-argument overload lets the caller tell their events apart.
            this.MarkAsNonLocal_TaskAsync(_this, scsiDiskUuid, null);
        }
        
        /// <remarks/>
        public void MarkAsNonLocal_TaskAsync(ManagedObjectReference _this, string scsiDiskUuid, object userState) {
            if ((this.MarkAsNonLocal_TaskOperationCompleted == null)) {
                // The private handler is wired once and cached, mirroring the other Async methods
                // in this class.
                this.MarkAsNonLocal_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkAsNonLocal_TaskOperationCompleted);
            }
            // The call runs in the background, and its outcome arrives later through the completed
            // event.
            this.InvokeAsync("MarkAsNonLocal_Task", new object[] {
                        _this,
                        scsiDiskUuid}, this.MarkAsNonLocal_TaskOperationCompleted, userState);
        }
        
        private void OnMarkAsNonLocal_TaskOperationCompleted(object arg) {
            if ((this.MarkAsNonLocal_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises MarkAsNonLocal_TaskCompleted with the typed args on whatever thread the
                // base class used to deliver completion.
                this.MarkAsNonLocal_TaskCompleted(this, new MarkAsNonLocal_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVmfsUnmapPriority(ManagedObjectReference _this, string vmfsUuid, string unmapPriority) {
            // The results array from Invoke is ignored because this operation declares no return
            // element; success is signalled only by the absence of an exception. vmfsUuid and
            // unmapPriority travel as plain strings, and nothing here checks their values.
            this.Invoke("UpdateVmfsUnmapPriority", new object[] {
                        _this,
                        vmfsUuid,
                        unmapPriority});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVmfsUnmapPriority(ManagedObjectReference _this, string vmfsUuid, string unmapPriority, System.AsyncCallback callback, object asyncState) {
            // The three arguments are packed in the same order as the blocking call so the wrapped
            // request element matches.
            return this.BeginInvoke("UpdateVmfsUnmapPriority", new object[] {
                        _this,
                        vmfsUuid,
                        unmapPriority}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVmfsUnmapPriority(System.IAsyncResult asyncResult) {
            // No value is produced, but EndInvoke still has to be called, because that is where a
            // failure of the request is thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVmfsUnmapPriorityAsync(ManagedObjectReference _this, string vmfsUuid, string unmapPriority) {
            // Forwards with a null userState.
            this.UpdateVmfsUnmapPriorityAsync(_this, vmfsUuid, unmapPriority, null);
        }
        
        /// <remarks/>
        public void UpdateVmfsUnmapPriorityAsync(ManagedObjectReference _this, string vmfsUuid, string unmapPriority, object userState) {
            if ((this.UpdateVmfsUnmapPriorityOperationCompleted == null)) {
                // The handler delegate is cached on first use, just like those of the operations
                // that return values.
                this.UpdateVmfsUnmapPriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVmfsUnmapPriorityOperationCompleted);
            }
            // Fires the request and returns at once; the caller learns of completion only through
            // UpdateVmfsUnmapPriorityCompleted.
            this.InvokeAsync("UpdateVmfsUnmapPriority", new object[] {
                        _this,
                        vmfsUuid,
                        unmapPriority}, this.UpdateVmfsUnmapPriorityOperationCompleted, userState);
        }
        
        private void OnUpdateVmfsUnmapPriorityOperationCompleted(object arg) {
            if ((this.UpdateVmfsUnmapPriorityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operations raise plain AsyncCompletedEventArgs, so subscribers get Error,
                // Cancelled and UserState but no Results.
                this.UpdateVmfsUnmapPriorityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVmfsUnmapBandwidth(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec) {
            // The unmap bandwidth spec object is serialized as a nested element after _this and
            // vmfsUuid; its fields are sent as they stand, with no checks here.
            this.Invoke("UpdateVmfsUnmapBandwidth", new object[] {
                        _this,
                        vmfsUuid,
                        unmapBandwidthSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVmfsUnmapBandwidth(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form, so BeginInvoke builds an identical
            // request.
            return this.BeginInvoke("UpdateVmfsUnmapBandwidth", new object[] {
                        _this,
                        vmfsUuid,
                        unmapBandwidthSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVmfsUnmapBandwidth(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the request started by BeginUpdateVmfsUnmapBandwidth; there
            // is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVmfsUnmapBandwidthAsync(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec) {
            // Forwards with a null userState.
            this.UpdateVmfsUnmapBandwidthAsync(_this, vmfsUuid, unmapBandwidthSpec, null);
        }
        
        /// <remarks/>
        public void UpdateVmfsUnmapBandwidthAsync(ManagedObjectReference _this, string vmfsUuid, VmfsUnmapBandwidthSpec unmapBandwidthSpec, object userState) {
            if ((this.UpdateVmfsUnmapBandwidthOperationCompleted == null)) {
                // The delegate is built only if the field is still null and is then reused.
                this.UpdateVmfsUnmapBandwidthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVmfsUnmapBandwidthOperationCompleted);
            }
            // The spec is captured in the argument array when this line runs, but it is serialized
            // by the base class while the request is sent. Changing the object right after this
            // call can therefore race with the outgoing request.
            this.InvokeAsync("UpdateVmfsUnmapBandwidth", new object[] {
                        _this,
                        vmfsUuid,
                        unmapBandwidthSpec}, this.UpdateVmfsUnmapBandwidthOperationCompleted, userState);
        }
        
        private void OnUpdateVmfsUnmapBandwidthOperationCompleted(object arg) {
            if ((this.UpdateVmfsUnmapBandwidthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As for the other void calls, no Results are exposed; Error tells subscribers
                // whether the update failed.
                this.UpdateVmfsUnmapBandwidthCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VmfsConfigOption[] QueryVmfsConfigOption(ManagedObjectReference _this) {
            // The only argument is _this, so the request body holds a single child element inside
            // the wrapped QueryVmfsConfigOption element.
            object[] results = this.Invoke("QueryVmfsConfigOption", new object[] {
                        _this});
            // The reply is built from the repeated returnval elements, one array entry per
            // element, and cast to the typed array.
            return ((VmfsConfigOption[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryVmfsConfigOption(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Single-argument Begin form, paired with EndQueryVmfsConfigOption.
            return this.BeginInvoke("QueryVmfsConfigOption", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VmfsConfigOption[] EndQueryVmfsConfigOption(System.IAsyncResult asyncResult) {
            // Blocks until the query finishes if it has not yet, then hands back the raw results
            // or throws the call's fault.
            object[] results = this.EndInvoke(asyncResult);
            // Same array extraction as the blocking form.
            return ((VmfsConfigOption[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryVmfsConfigOptionAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.QueryVmfsConfigOptionAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryVmfsConfigOptionAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryVmfsConfigOptionOperationCompleted == null)) {
                // The cached delegate points at OnQueryVmfsConfigOptionOperationCompleted, which
                // turns the base-class args into the typed event args.
                this.QueryVmfsConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVmfsConfigOptionOperationCompleted);
            }
            // The query runs asynchronously; the array becomes available only in the completed
            // event.
            this.InvokeAsync("QueryVmfsConfigOption", new object[] {
                        _this}, this.QueryVmfsConfigOptionOperationCompleted, userState);
        }
        
        private void OnQueryVmfsConfigOptionOperationCompleted(object arg) {
            if ((this.QueryVmfsConfigOptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the Results array, from which subscribers read the
                // options after checking Error.
                this.QueryVmfsConfigOptionCompleted(this, new QueryVmfsConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkPerenniallyReserved(ManagedObjectReference _this, string lunUuid, bool state) {
            // The boolean is serialized as xsd:boolean text, so the same operation both sets and
            // clears the marking for lunUuid, depending on state.
            this.Invoke("MarkPerenniallyReserved", new object[] {
                        _this,
                        lunUuid,
                        state});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkPerenniallyReserved(ManagedObjectReference _this, string lunUuid, bool state, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three arguments in the same order.
            return this.BeginInvoke("MarkPerenniallyReserved", new object[] {
                        _this,
                        lunUuid,
                        state}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkPerenniallyReserved(System.IAsyncResult asyncResult) {
            // Nothing is returned; EndInvoke is called only to complete the call and surface any
            // fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkPerenniallyReservedAsync(ManagedObjectReference _this, string lunUuid, bool state) {
            // Forwards with a null userState.
            this.MarkPerenniallyReservedAsync(_this, lunUuid, state, null);
        }
        
        /// <remarks/>
        public void MarkPerenniallyReservedAsync(ManagedObjectReference _this, string lunUuid, bool state, object userState) {
            if ((this.MarkPerenniallyReservedOperationCompleted == null)) {
                // The completion delegate is created once and cached for all later Async calls of
                // this operation.
                this.MarkPerenniallyReservedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkPerenniallyReservedOperationCompleted);
            }
            // Returns immediately; success or failure arrives through
            // MarkPerenniallyReservedCompleted.
            this.InvokeAsync("MarkPerenniallyReserved", new object[] {
                        _this,
                        lunUuid,
                        state}, this.MarkPerenniallyReservedOperationCompleted, userState);
        }
        
        private void OnMarkPerenniallyReservedOperationCompleted(object arg) {
            if ((this.MarkPerenniallyReservedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Delivers plain AsyncCompletedEventArgs, since the operation returns nothing.
                this.MarkPerenniallyReservedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MarkPerenniallyReservedEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("lunUuid")] string[] lunUuid, bool state) {
            // Because of the XmlElement attribute on lunUuid, each UUID is written as a separate
            // repeated lunUuid element with no wrapping array element. A null or empty array
            // therefore sends no lunUuid elements at all, and state applies to every UUID in one
            // request.
            object[] results = this.Invoke("MarkPerenniallyReservedEx_Task", new object[] {
                        _this,
                        lunUuid,
                        state});
            // Unlike MarkPerenniallyReserved, this batch form returns a reference taken from
            // returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkPerenniallyReservedEx_Task(ManagedObjectReference _this, string[] lunUuid, bool state, System.AsyncCallback callback, object asyncState) {
            // The lunUuid parameter here has no XmlElement attribute, but the metadata is looked
            // up by the operation name from the blocking method, so the same repeated-element
            // layout is used.
            return this.BeginInvoke("MarkPerenniallyReservedEx_Task", new object[] {
                        _this,
                        lunUuid,
                        state}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMarkPerenniallyReservedEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The reference is read from element zero as in the blocking form; a fault is thrown
            // before this line.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MarkPerenniallyReservedEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, bool state) {
            // Forwards with a null userState.
            this.MarkPerenniallyReservedEx_TaskAsync(_this, lunUuid, state, null);
        }
        
        /// <remarks/>
        public void MarkPerenniallyReservedEx_TaskAsync(ManagedObjectReference _this, string[] lunUuid, bool state, object userState) {
            if ((this.MarkPerenniallyReservedEx_TaskOperationCompleted == null)) {
                // The delegate is cached on first use, as with the other operations.
                this.MarkPerenniallyReservedEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkPerenniallyReservedEx_TaskOperationCompleted);
            }
            // The array reference is captured in the argument list and read when the request is
            // serialized, so changes made to it before the send can change what is sent.
            this.InvokeAsync("MarkPerenniallyReservedEx_Task", new object[] {
                        _this,
                        lunUuid,
                        state}, this.MarkPerenniallyReservedEx_TaskOperationCompleted, userState);
        }
        
        private void OnMarkPerenniallyReservedEx_TaskOperationCompleted(object arg) {
            if ((this.MarkPerenniallyReservedEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the returned reference in Results for subscribers to read
                // once Error is null.
                this.MarkPerenniallyReservedEx_TaskCompleted(this, new MarkPerenniallyReservedEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateNvmeOverRdmaAdapter(ManagedObjectReference _this, string rdmaDeviceName) {
            // Sends _this and rdmaDeviceName and discards the reply; a failure on the server shows
            // up only as an exception from Invoke.
            this.Invoke("CreateNvmeOverRdmaAdapter", new object[] {
                        _this,
                        rdmaDeviceName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateNvmeOverRdmaAdapter(ManagedObjectReference _this, string rdmaDeviceName, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndCreateNvmeOverRdmaAdapter must be called to learn whether the
            // creation failed.
            return this.BeginInvoke("CreateNvmeOverRdmaAdapter", new object[] {
                        _this,
                        rdmaDeviceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateNvmeOverRdmaAdapter(System.IAsyncResult asyncResult) {
            // Throws the call's fault, if any; there is no result to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string rdmaDeviceName) {
            // Forwards with a null userState.
            this.CreateNvmeOverRdmaAdapterAsync(_this, rdmaDeviceName, null);
        }
        
        /// <remarks/>
        public void CreateNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string rdmaDeviceName, object userState) {
            if ((this.CreateNvmeOverRdmaAdapterOperationCompleted == null)) {
                // The handler delegate is cached so repeated Async calls share it.
                this.CreateNvmeOverRdmaAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateNvmeOverRdmaAdapterOperationCompleted);
            }
            // Returns without waiting; the caller hears of completion only through
            // CreateNvmeOverRdmaAdapterCompleted.
            this.InvokeAsync("CreateNvmeOverRdmaAdapter", new object[] {
                        _this,
                        rdmaDeviceName}, this.CreateNvmeOverRdmaAdapterOperationCompleted, userState);
        }
        
        private void OnCreateNvmeOverRdmaAdapterOperationCompleted(object arg) {
            if ((this.CreateNvmeOverRdmaAdapterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, with no Results, because the operation is void.
                this.CreateNvmeOverRdmaAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveNvmeOverRdmaAdapter(ManagedObjectReference _this, string hbaDeviceName) {
            // Takes hbaDeviceName rather than the RDMA device name used by the create call; the
            // reply is discarded, and a fault is thrown from Invoke.
            this.Invoke("RemoveNvmeOverRdmaAdapter", new object[] {
                        _this,
                        hbaDeviceName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveNvmeOverRdmaAdapter(ManagedObjectReference _this, string hbaDeviceName, System.AsyncCallback callback, object asyncState) {
            // Begin form paired with EndRemoveNvmeOverRdmaAdapter.
            return this.BeginInvoke("RemoveNvmeOverRdmaAdapter", new object[] {
                        _this,
                        hbaDeviceName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveNvmeOverRdmaAdapter(System.IAsyncResult asyncResult) {
            // Surfaces any fault from the removal request; there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string hbaDeviceName) {
            // Forwards with a null userState.
            this.RemoveNvmeOverRdmaAdapterAsync(_this, hbaDeviceName, null);
        }
        
        /// <remarks/>
        public void RemoveNvmeOverRdmaAdapterAsync(ManagedObjectReference _this, string hbaDeviceName, object userState) {
            if ((this.RemoveNvmeOverRdmaAdapterOperationCompleted == null)) {
                // Creates and caches the delegate for
                // OnRemoveNvmeOverRdmaAdapterOperationCompleted on first use.
                this.RemoveNvmeOverRdmaAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveNvmeOverRdmaAdapterOperationCompleted);
            }
            // Returns at once, and completion is reported through
            // RemoveNvmeOverRdmaAdapterCompleted.
            this.InvokeAsync("RemoveNvmeOverRdmaAdapter", new object[] {
                        _this,
                        hbaDeviceName}, this.RemoveNvmeOverRdmaAdapterOperationCompleted, userState);
        }
        
        private void OnRemoveNvmeOverRdmaAdapterOperationCompleted(object arg) {
            if ((this.RemoveNvmeOverRdmaAdapterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error in these args is the only sign that the removal failed.
                this.RemoveNvmeOverRdmaAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateSoftwareAdapter(ManagedObjectReference _this, HostHbaCreateSpec spec) {
            // The create spec object is serialized as a nested element after _this. The reply is
            // discarded, so success means only that no exception was thrown.
            this.Invoke("CreateSoftwareAdapter", new object[] {
                        _this,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateSoftwareAdapter(ManagedObjectReference _this, HostHbaCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            // Builds the same two-element argument list as the blocking form.
            return this.BeginInvoke("CreateSoftwareAdapter", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndCreateSoftwareAdapter(System.IAsyncResult asyncResult) {
            // Must be called with the IAsyncResult from BeginCreateSoftwareAdapter; this is where
            // a failure is thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void CreateSoftwareAdapterAsync(ManagedObjectReference _this, HostHbaCreateSpec spec) {
            // Forwards with a null userState.
            this.CreateSoftwareAdapterAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateSoftwareAdapterAsync(ManagedObjectReference _this, HostHbaCreateSpec spec, object userState) {
            if ((this.CreateSoftwareAdapterOperationCompleted == null)) {
                // The delegate field is filled once, then reused by later calls.
                this.CreateSoftwareAdapterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSoftwareAdapterOperationCompleted);
            }
            // The spec is serialized when the background request is sent, not at this line.
            this.InvokeAsync("CreateSoftwareAdapter", new object[] {
                        _this,
                        spec}, this.CreateSoftwareAdapterOperationCompleted, userState);
        }
        
        private void OnCreateSoftwareAdapterOperationCompleted(object arg) {
            if ((this.CreateSoftwareAdapterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are exposed; subscribers check Error and Cancelled to learn the
                // outcome.
                this.CreateSoftwareAdapterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSoftwareAdapter(ManagedObjectReference _this, string hbaDeviceName) {
            // Sends _this and hbaDeviceName for removal and discards the reply; a SOAP fault
            // surfaces as an exception from Invoke, and the method returns normally otherwise.
            this.Invoke("RemoveSoftwareAdapter", new object[] {
                        _this,
                        hbaDeviceName});
        }

    }
}
