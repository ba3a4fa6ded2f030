/*
 * Client-side SOAP calls for a group of virtual-disk operations and a storage-info refresh, all
 * sent through the SoapHttpClientProtocol base as document/literal wrapped requests in the
 * urn:vim25 namespace. Most operations come in three styles: a blocking method that uses Invoke, a
 * Begin/End pair over BeginInvoke and EndInvoke, and an event-based ...Async method that uses
 * InvokeAsync and reports back through a private On...OperationCompleted handler, which raises the
 * matching ...Completed event. Every style for one operation passes the same operation name and
 * the same ordered argument array. The base class finds the SOAP metadata by that name and maps
 * the array onto parameters by position, so the name and the argument order must match the
 * attributed synchronous method. Each operation keeps its completion callback in its own field,
 * created the first time its Async method runs.
 */
namespace VmomiLib
{
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts the call without blocking and returns the IAsyncResult that
        /// EndExtendVirtualDisk_Task needs; callback runs when the response arrives, and asyncState
        /// is handed back unchanged on the result.
        /// </summary>
        public System.IAsyncResult BeginExtendVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified, System.AsyncCallback callback, object asyncState) {
            // eagerZeroSpecified travels at the end of the array so the serializer can decide
            // whether the eagerZero element is written; when it is false, the eagerZero value is
            // not sent at all.
            return this.BeginInvoke("ExtendVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb,
                        eagerZero,
                        eagerZeroSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginExtendVirtualDisk_Task on this same client; it
        /// blocks until the response is in, and a SOAP fault or transport error is thrown from here
        /// rather than from the Begin call.
        /// </summary>
        public ManagedObjectReference EndExtendVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // The response has one out value, the element named returnval, so the first slot holds
            // the reference and the cast only restores its static type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload: passing null as userState means this call can't be told apart from
        /// other null-state calls in the Completed event or through CancelAsync.
        /// </summary>
        public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified) {
            this.ExtendVirtualDisk_TaskAsync(_this, name, datacenter, newCapacityKb, eagerZero, eagerZeroSpecified, null);
        }
        
        /// <summary>
        /// Event-based form: the request runs in the background and ExtendVirtualDisk_TaskCompleted
        /// is raised when it ends. A non-null userState is the key for this pending call in the
        /// base class, so it must differ from any other call still running on this client, or the
        /// base class rejects the new call.
        /// </summary>
        public void ExtendVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, long newCapacityKb, bool eagerZero, bool eagerZeroSpecified, object userState) {
            // The delegate is built once and reused for later calls; it routes the finished call
            // back through OnExtendVirtualDisk_TaskOperationCompleted.
            if ((this.ExtendVirtualDisk_TaskOperationCompleted == null)) {
                this.ExtendVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendVirtualDisk_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion
            // callback is posted back to it (for example the UI thread) rather than run on a
            // worker thread.
            this.InvokeAsync("ExtendVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        newCapacityKb,
                        eagerZero,
                        eagerZeroSpecified}, this.ExtendVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's InvokeCompletedEventArgs boxed as object and turns it into the
        /// typed event args for this operation.
        /// </summary>
        private void OnExtendVirtualDisk_TaskOperationCompleted(object arg) {
            // With no subscribers the result is dropped, including any error, since nothing else
            // reads it.
            if ((this.ExtendVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through as they are; when
                // Error is set or the call was cancelled, Results can't be used and the typed args
                // are expected to refuse access to the result.
                this.ExtendVirtualDisk_TaskCompleted(this, new ExtendVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int QueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter});
            // Unboxing to int: if the first result slot held another type or null, this would
            // throw InvalidCastException or NullReferenceException.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Same three arguments as the blocking form, in the same order, plus the standard callback
        /// and state of the Begin/End pattern.
        /// </summary>
        public System.IAsyncResult BeginQueryVirtualDiskFragmentation(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Call exactly once per Begin call; skipping it leaves any fault unobserved.
        /// </summary>
        public int EndQueryVirtualDiskFragmentation(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Equivalent to the overload below with a null userState.
        /// </summary>
        public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.QueryVirtualDiskFragmentationAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Completion comes through QueryVirtualDiskFragmentationCompleted; the int result is read
        /// from the event args, not returned here.
        /// </summary>
        public void QueryVirtualDiskFragmentationAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.QueryVirtualDiskFragmentationOperationCompleted == null)) {
                this.QueryVirtualDiskFragmentationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskFragmentationOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskFragmentation", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskFragmentationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by InvokeAsync and forwards the outcome to the event's
        /// handlers, if any.
        /// </summary>
        private void OnQueryVirtualDiskFragmentationOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskFragmentationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args carry the raw Results array; the int lives in its first slot.
                this.QueryVirtualDiskFragmentationCompleted(this, new QueryVirtualDiskFragmentationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // A null element in the response yields a null reference here, with no exception.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pair; the matching EndDefragmentVirtualDisk_Task yields
        /// the same reference the blocking call would.
        /// </summary>
        public System.IAsyncResult BeginDefragmentVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Casts the first response slot exactly as the blocking form does, so both paths return
        /// identical values for identical responses.
        /// </summary>
        public ManagedObjectReference EndDefragmentVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with no user state; results arrive through
        /// DefragmentVirtualDisk_TaskCompleted.
        /// </summary>
        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.DefragmentVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// userState comes back unchanged in the event args, which lets one handler match several
        /// concurrent calls to their replies.
        /// </summary>
        public void DefragmentVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.DefragmentVirtualDisk_TaskOperationCompleted == null)) {
                this.DefragmentVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("DefragmentVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.DefragmentVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Like the other completion handlers, casts arg without checking, relying on InvokeAsync
        /// to always post an InvokeCompletedEventArgs.
        /// </summary>
        private void OnDefragmentVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.DefragmentVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DefragmentVirtualDisk_TaskCompleted(this, new DefragmentVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, [System.Xml.Serialization.XmlIgnoreAttribute()] bool copySpecified) {
            // copySpecified sits directly after copy in the array so its position lines up with
            // the parameter list of this method.
            object[] results = this.Invoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified});
            // Returns the reference from the returnval element, as the other task-style calls do.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The Begin form repeats the copy/copySpecified pair in the same positions; leaving
        /// copySpecified false drops copy here too.
        /// </summary>
        public System.IAsyncResult BeginShrinkVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the shrink request's response arrives, then rethrows any fault that the
        /// background call recorded.
        /// </summary>
        public ManagedObjectReference EndShrinkVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the call can only be cancelled together with other
        /// null-state calls.
        /// </summary>
        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified) {
            this.ShrinkVirtualDisk_TaskAsync(_this, name, datacenter, copy, copySpecified, null);
        }
        
        /// <summary>
        /// Registers OnShrinkVirtualDisk_TaskOperationCompleted on first use, then starts the same
        /// five-argument request in the background.
        /// </summary>
        public void ShrinkVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, bool copy, bool copySpecified, object userState) {
            if ((this.ShrinkVirtualDisk_TaskOperationCompleted == null)) {
                this.ShrinkVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShrinkVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("ShrinkVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter,
                        copy,
                        copySpecified}, this.ShrinkVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's generic completion data into the shrink-specific event args and
        /// raises the event once per finished call.
        /// </summary>
        private void OnShrinkVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.ShrinkVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ShrinkVirtualDisk_TaskCompleted(this, new ShrinkVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference InflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // The cast restores ManagedObjectReference from the deserialized object; the object is
            // not copied or checked.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous start of the inflate request; pair it with EndInflateVirtualDisk_Task.
        /// </summary>
        public System.IAsyncResult BeginInflateVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the asynchronous inflate call and returns its reference, or throws the error that
        /// the call produced.
        /// </summary>
        public ManagedObjectReference EndInflateVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Shortcut for the userState overload with null.
        /// </summary>
        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.InflateVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Reuses one cached callback for every inflate call on this client; the per-call
        /// difference travels only in userState.
        /// </summary>
        public void InflateVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.InflateVirtualDisk_TaskOperationCompleted == null)) {
                this.InflateVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInflateVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("InflateVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.InflateVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Only raises InflateVirtualDisk_TaskCompleted when a handler is attached; otherwise the
        /// outcome, including errors, is dropped.
        /// </summary>
        private void OnInflateVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.InflateVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InflateVirtualDisk_TaskCompleted(this, new InflateVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EagerZeroVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // First and only result slot, taken from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Same arguments as the blocking eager-zero call, followed by the Begin/End callback and
        /// state.
        /// </summary>
        public System.IAsyncResult BeginEagerZeroVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes a BeginEagerZeroVirtualDisk_Task call; passing an IAsyncResult from another
        /// Begin method or another client is rejected by the base class.
        /// </summary>
        public ManagedObjectReference EndEagerZeroVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shortcut for the event-based eager-zero call.
        /// </summary>
        public void EagerZeroVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.EagerZeroVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// The event-based call returns before any network work is done; exceptions from the
        /// request show up only as Error in the Completed event args.
        /// </summary>
        public void EagerZeroVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.EagerZeroVirtualDisk_TaskOperationCompleted == null)) {
                this.EagerZeroVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEagerZeroVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("EagerZeroVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.EagerZeroVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds EagerZeroVirtualDisk_TaskCompletedEventArgs from the four generic fields and
        /// raises the event.
        /// </summary>
        private void OnEagerZeroVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.EagerZeroVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EagerZeroVirtualDisk_TaskCompleted(this, new EagerZeroVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter});
            // Unchecked cast of the first response slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the zero-fill pair, with argument order matching the blocking call.
        /// </summary>
        public System.IAsyncResult BeginZeroFillVirtualDisk_Task(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks on the zero-fill response if it hasn't arrived, then returns its reference.
        /// </summary>
        public ManagedObjectReference EndZeroFillVirtualDisk_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts zero-fill with no userState.
        /// </summary>
        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.ZeroFillVirtualDisk_TaskAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Caches OnZeroFillVirtualDisk_TaskOperationCompleted on first use and starts the request
        /// in the background.
        /// </summary>
        public void ZeroFillVirtualDisk_TaskAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.ZeroFillVirtualDisk_TaskOperationCompleted == null)) {
                this.ZeroFillVirtualDisk_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnZeroFillVirtualDisk_TaskOperationCompleted);
            }
            this.InvokeAsync("ZeroFillVirtualDisk_Task", new object[] {
                        _this,
                        name,
                        datacenter}, this.ZeroFillVirtualDisk_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished zero-fill call to ZeroFillVirtualDisk_TaskCompleted handlers, if
        /// any.
        /// </summary>
        private void OnZeroFillVirtualDisk_TaskOperationCompleted(object arg) {
            if ((this.ZeroFillVirtualDisk_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ZeroFillVirtualDisk_TaskCompleted(this, new ZeroFillVirtualDisk_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid) {
            // The result array from Invoke is discarded because the response carries no values.
            this.Invoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid});
        }
        
        /// <summary>
        /// Asynchronous start; uuid is sent as given, so formatting rules are left to the server.
        /// </summary>
        public System.IAsyncResult BeginSetVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, callback, asyncState);
        }
        
        /// <summary>
        /// Called only to finish the call and surface a fault; nothing is returned.
        /// </summary>
        public void EndSetVirtualDiskUuid(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState shortcut for setting the uuid in the background.
        /// </summary>
        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid) {
            this.SetVirtualDiskUuidAsync(_this, name, datacenter, uuid, null);
        }
        
        /// <summary>
        /// Raises SetVirtualDiskUuidCompleted when done; with no result to carry, the event args
        /// report only error, cancellation and userState.
        /// </summary>
        public void SetVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, string uuid, object userState) {
            if ((this.SetVirtualDiskUuidOperationCompleted == null)) {
                this.SetVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVirtualDiskUuidOperationCompleted);
            }
            this.InvokeAsync("SetVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter,
                        uuid}, this.SetVirtualDiskUuidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because there is no result to pass on.
        /// </summary>
        private void OnSetVirtualDiskUuidOperationCompleted(object arg) {
            if ((this.SetVirtualDiskUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is left out here; only Error, Cancelled and UserState reach handlers.
                this.SetVirtualDiskUuidCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter});
            // Reference cast to string; a null slot passes through as null.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts the uuid query without blocking.
        /// </summary>
        public System.IAsyncResult BeginQueryVirtualDiskUuid(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the queried string, or throws the fault recorded by the background call.
        /// </summary>
        public string EndQueryVirtualDiskUuid(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shortcut for the uuid query.
        /// </summary>
        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.QueryVirtualDiskUuidAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Result is delivered through QueryVirtualDiskUuidCompleted on the caller's captured
        /// context.
        /// </summary>
        public void QueryVirtualDiskUuidAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.QueryVirtualDiskUuidOperationCompleted == null)) {
                this.QueryVirtualDiskUuidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskUuidOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskUuid", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskUuidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the Results array in QueryVirtualDiskUuidCompletedEventArgs so handlers can read
        /// the string from the first slot.
        /// </summary>
        private void OnQueryVirtualDiskUuidOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskUuidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVirtualDiskUuidCompleted(this, new QueryVirtualDiskUuidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostDiskDimensionsChs QueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            object[] results = this.Invoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter});
            // Cast only; the deserialized object is returned as is.
            return ((HostDiskDimensionsChs)(results[0]));
        }
        
        /// <summary>
        /// Begin form of the geometry query; same three arguments.
        /// </summary>
        public System.IAsyncResult BeginQueryVirtualDiskGeometry(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the geometry query and returns the deserialized dimensions object.
        /// </summary>
        public HostDiskDimensionsChs EndQueryVirtualDiskGeometry(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostDiskDimensionsChs)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shortcut for the geometry query.
        /// </summary>
        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter) {
            this.QueryVirtualDiskGeometryAsync(_this, name, datacenter, null);
        }
        
        /// <summary>
        /// Raises QueryVirtualDiskGeometryCompleted when the background request ends.
        /// </summary>
        public void QueryVirtualDiskGeometryAsync(ManagedObjectReference _this, string name, ManagedObjectReference datacenter, object userState) {
            if ((this.QueryVirtualDiskGeometryOperationCompleted == null)) {
                this.QueryVirtualDiskGeometryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVirtualDiskGeometryOperationCompleted);
            }
            this.InvokeAsync("QueryVirtualDiskGeometry", new object[] {
                        _this,
                        name,
                        datacenter}, this.QueryVirtualDiskGeometryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw Results array on so the typed args can expose the dimensions object.
        /// </summary>
        private void OnQueryVirtualDiskGeometryOperationCompleted(object arg) {
            if ((this.QueryVirtualDiskGeometryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryVirtualDiskGeometryCompleted(this, new QueryVirtualDiskGeometryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ImportUnmanagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId) {
            // No return value; the array must still hold all four arguments in declared order.
            this.Invoke("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId});
        }
        
        /// <summary>
        /// Begin form with the same four arguments.
        /// </summary>
        public System.IAsyncResult BeginImportUnmanagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the import call and rethrows any fault; nothing is returned.
        /// </summary>
        public void EndImportUnmanagedSnapshot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState shortcut for the background import.
        /// </summary>
        public void ImportUnmanagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId) {
            this.ImportUnmanagedSnapshotAsync(_this, vdisk, datacenter, vvolId, null);
        }
        
        /// <summary>
        /// Caches the import completion callback on first use and starts the request.
        /// </summary>
        public void ImportUnmanagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, string vvolId, object userState) {
            if ((this.ImportUnmanagedSnapshotOperationCompleted == null)) {
                this.ImportUnmanagedSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportUnmanagedSnapshotOperationCompleted);
            }
            this.InvokeAsync("ImportUnmanagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter,
                        vvolId}, this.ImportUnmanagedSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion without results, as the other void operations do.
        /// </summary>
        private void OnImportUnmanagedSnapshotOperationCompleted(object arg) {
            if ((this.ImportUnmanagedSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs since the operation returns nothing.
                this.ImportUnmanagedSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReleaseManagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter) {
            // The three values are serialized as the wrapped request's child elements in this
            // order.
            this.Invoke("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter});
        }
        
        /// <summary>
        /// Asynchronous start of the release call.
        /// </summary>
        public System.IAsyncResult BeginReleaseManagedSnapshot(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the release call; needed to observe any fault.
        /// </summary>
        public void EndReleaseManagedSnapshot(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState shortcut for the background release.
        /// </summary>
        public void ReleaseManagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter) {
            this.ReleaseManagedSnapshotAsync(_this, vdisk, datacenter, null);
        }
        
        /// <summary>
        /// Raises ReleaseManagedSnapshotCompleted when done, on the captured context.
        /// </summary>
        public void ReleaseManagedSnapshotAsync(ManagedObjectReference _this, string vdisk, ManagedObjectReference datacenter, object userState) {
            if ((this.ReleaseManagedSnapshotOperationCompleted == null)) {
                this.ReleaseManagedSnapshotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReleaseManagedSnapshotOperationCompleted);
            }
            this.InvokeAsync("ReleaseManagedSnapshot", new object[] {
                        _this,
                        vdisk,
                        datacenter}, this.ReleaseManagedSnapshotOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result to forward, so only the status fields reach the event.
        /// </summary>
        private void OnReleaseManagedSnapshotOperationCompleted(object arg) {
            if ((this.ReleaseManagedSnapshotCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error set here means the release request failed; handlers must check it
                // themselves.
                this.ReleaseManagedSnapshotCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshStorageInfo(ManagedObjectReference _this) {
            // A one-element array: the _this reference alone.
            this.Invoke("RefreshStorageInfo", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begin form of the refresh call, with just the target reference plus callback and state.
        /// </summary>
        public System.IAsyncResult BeginRefreshStorageInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshStorageInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the refresh and rethrows any fault.
        /// </summary>
        public void EndRefreshStorageInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Null-userState shortcut for the background refresh.
        /// </summary>
        public void RefreshStorageInfoAsync(ManagedObjectReference _this) {
            this.RefreshStorageInfoAsync(_this, null);
        }
        
        /// <summary>
        /// Caches the refresh completion callback on first use and starts the one-argument request.
        /// </summary>
        public void RefreshStorageInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshStorageInfoOperationCompleted == null)) {
                this.RefreshStorageInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshStorageInfoOperationCompleted);
            }
            this.InvokeAsync("RefreshStorageInfo", new object[] {
                        _this}, this.RefreshStorageInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Final handler in this group; like the others it does nothing when no one subscribes to
        /// RefreshStorageInfoCompleted.
        /// </summary>
        private void OnRefreshStorageInfoOperationCompleted(object arg) {
            if ((this.RefreshStorageInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since the refresh produces no values.
                this.RefreshStorageInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
