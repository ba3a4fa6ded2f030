/*
 * Exposes remote SOAP operations as client methods, each in up to four call styles that all go
 * through the SoapHttpClientProtocol base class: a blocking method, a Begin/End pair built on
 * IAsyncResult, and event-based Async overloads. Only the blocking method carries the SOAP
 * attributes; the other styles name it by string, so the base class reuses its message shape for
 * every style. Each Async overload creates one SendOrPostCallback per operation on first use and
 * stores it in a field. The matching On...OperationCompleted handler turns the base class's
 * InvokeCompletedEventArgs into that operation's completion event. Operations with a return value
 * cast the first element of the response array, while void operations ignore it and raise plain
 * AsyncCompletedEventArgs.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the call and returns at once without waiting for the server. The outcome arrives
        /// later through ValidateStoragePodConfigCompleted, and userState comes back as UserState
        /// so one handler shared by several pending calls can tell them apart.
        /// </summary>
        public void ValidateStoragePodConfigAsync(ManagedObjectReference _this, ManagedObjectReference pod, StorageDrsConfigSpec spec, object userState) {
            // The callback delegate is built only when the field is still null, so the first call
            // creates it and every later call on this instance reuses the same delegate.
            if ((this.ValidateStoragePodConfigOperationCompleted == null)) {
                this.ValidateStoragePodConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateStoragePodConfigOperationCompleted);
            }
            // The operation name must match the attributed synchronous method on this class,
            // because the base class looks that method up by name to build the request. The array
            // lists _this, pod and spec in that method's parameter order, and a wrong order or
            // count breaks serialization.
            this.InvokeAsync("ValidateStoragePodConfig", new object[] {
                        _this,
                        pod,
                        spec}, this.ValidateStoragePodConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class calls this when the request finishes, posting it through the
        /// synchronization context captured when InvokeAsync was called, such as a UI thread where
        /// one exists.
        /// </summary>
        private void OnValidateStoragePodConfigOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice.
            if ((this.ValidateStoragePodConfigCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs to callbacks given to
                // InvokeAsync, so this cast matches the delegate created above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the
                // operation's own event args type, which receives the whole Results array.
                this.ValidateStoragePodConfigCompleted(this, new ValidateStoragePodConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first argument is the SOAPAction value sent with the request. Both bodies use the
        /// urn:vim25 namespace, Literal use writes parameters as plain XML elements, and Wrapped
        /// style nests them inside one element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public StoragePlacementResult RecommendDatastores(ManagedObjectReference _this, StoragePlacementSpec storageSpec) {
            // Invoke blocks until the reply arrives. A SOAP fault from the server surfaces as a
            // SoapException and a transport failure as a WebException, so in those cases nothing
            // is returned.
            object[] results = this.Invoke("RecommendDatastores", new object[] {
                        _this,
                        storageSpec});
            // The return value is the first entry of the response array, read from the returnval
            // element. If that element is absent the entry is null, and casting null to a
            // reference type yields null rather than throwing.
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking and returns an IAsyncResult at once. callback,
        /// if given, runs when the reply is ready, and asyncState is exposed as the result's
        /// AsyncState.
        /// </summary>
        public System.IAsyncResult BeginRecommendDatastores(ManagedObjectReference _this, StoragePlacementSpec storageSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecommendDatastores", new object[] {
                        _this,
                        storageSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Needs the IAsyncResult returned by BeginRecommendDatastores. It blocks until that call
        /// finishes and rethrows any failure, so an error from the Begin call is seen only here.
        /// </summary>
        public StoragePlacementResult EndRecommendDatastores(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((StoragePlacementResult)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so the completion handler receives null as UserState.
        /// </summary>
        public void RecommendDatastoresAsync(ManagedObjectReference _this, StoragePlacementSpec storageSpec) {
            this.RecommendDatastoresAsync(_this, storageSpec, null);
        }
        
        /// <summary>
        /// Same lazy-delegate pattern as the other operations.
        /// RecommendDatastoresOperationCompleted is one field shared by all calls on this instance,
        /// and every pending call reports through the same completion event.
        /// </summary>
        public void RecommendDatastoresAsync(ManagedObjectReference _this, StoragePlacementSpec storageSpec, object userState) {
            if ((this.RecommendDatastoresOperationCompleted == null)) {
                this.RecommendDatastoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendDatastoresOperationCompleted);
            }
            // Arguments follow the parameter order of RecommendDatastores: the target reference
            // first, then storageSpec.
            this.InvokeAsync("RecommendDatastores", new object[] {
                        _this,
                        storageSpec}, this.RecommendDatastoresOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results into RecommendDatastoresCompletedEventArgs. The full Results array
        /// is handed over, not just its first element, so that type decides how the result is
        /// exposed.
        /// </summary>
        private void OnRecommendDatastoresOperationCompleted(object arg) {
            if ((this.RecommendDatastoresCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecommendDatastoresCompleted(this, new RecommendDatastoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same SOAP binding as the other operations. There is no returnval attribute because this
        /// operation returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelTask(ManagedObjectReference _this) {
            // The reply array is discarded, so only a thrown exception signals that the server
            // rejected the call.
            this.Invoke("CancelTask", new object[] {
                        _this});
        }
        
        /// <summary>
        /// The only argument is the reference the operation acts on. callback and asyncState are
        /// passed through to the base class untouched.
        /// </summary>
        public System.IAsyncResult BeginCancelTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Has no result to return, but it still has to be called after BeginCancelTask, because a
        /// failed call is rethrown only from here.
        /// </summary>
        public void EndCancelTask(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void CancelTaskAsync(ManagedObjectReference _this) {
            this.CancelTaskAsync(_this, null);
        }
        
        /// <summary>
        /// A handler attached to CancelTaskCompleted receives the outcome, and userState identifies
        /// which call finished.
        /// </summary>
        public void CancelTaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.CancelTaskOperationCompleted == null)) {
                this.CancelTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelTaskOperationCompleted);
            }
            // A single-element array because CancelTask takes only the target reference.
            this.InvokeAsync("CancelTask", new object[] {
                        _this}, this.CancelTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the asynchronous CancelTask request ends, whether it succeeded, failed or was
        /// cancelled.
        /// </summary>
        private void OnCancelTaskOperationCompleted(object arg) {
            if ((this.CancelTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A void operation has no result to pass on, so the plain AsyncCompletedEventArgs
                // is used and invokeArgs.Results is dropped.
                this.CancelTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateProgress(ManagedObjectReference _this, int percentDone) {
            // percentDone is sent exactly as given. The client does no range check, so a value
            // such as -5 or 150 goes out unchanged and any rejection comes back as an exception
            // from Invoke.
            this.Invoke("UpdateProgress", new object[] {
                        _this,
                        percentDone});
        }
        
        /// <summary>
        /// Same two arguments as UpdateProgress, in the same order, followed by the standard
        /// callback and state.
        /// </summary>
        public System.IAsyncResult BeginUpdateProgress(ManagedObjectReference _this, int percentDone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateProgress", new object[] {
                        _this,
                        percentDone}, callback, asyncState);
        }
        
        /// <summary>
        /// Call with the IAsyncResult from BeginUpdateProgress to wait for completion and see any
        /// failure.
        /// </summary>
        public void EndUpdateProgress(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone) {
            // Shorthand that forwards with a null userState.
            this.UpdateProgressAsync(_this, percentDone, null);
        }
        
        public void UpdateProgressAsync(ManagedObjectReference _this, int percentDone, object userState) {
            // Builds the shared completion delegate only on the first asynchronous UpdateProgress
            // call on this instance.
            if ((this.UpdateProgressOperationCompleted == null)) {
                this.UpdateProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateProgressOperationCompleted);
            }
            // The boxed int keeps its slot after _this so the request matches the synchronous
            // signature.
            this.InvokeAsync("UpdateProgress", new object[] {
                        _this,
                        percentDone}, this.UpdateProgressOperationCompleted, userState);
        }
        
        private void OnUpdateProgressOperationCompleted(object arg) {
            if ((this.UpdateProgressCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to deliver, so only Error, Cancelled and UserState reach subscribers
                // of UpdateProgressCompleted.
                this.UpdateProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // result and fault are both passed on every call. A null entry still keeps its place
            // in the array, so fault stays fourth and the mapping to parameters does not shift.
            this.Invoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault});
        }
        
        /// <summary>
        /// Mirrors SetTaskState with the same four arguments in the same order; the base class
        /// reads their XML mapping from SetTaskState by name.
        /// </summary>
        public System.IAsyncResult BeginSetTaskState(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the BeginSetTaskState call behind asyncResult ends and rethrows any error
        /// it hit.
        /// </summary>
        public void EndSetTaskState(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault) {
            // Delegates with a null userState.
            this.SetTaskStateAsync(_this, state, result, fault, null);
        }
        
        public void SetTaskStateAsync(ManagedObjectReference _this, TaskInfoState state, object result, LocalizedMethodFault fault, object userState) {
            // Lazily creates the SetTaskState completion delegate once per instance.
            if ((this.SetTaskStateOperationCompleted == null)) {
                this.SetTaskStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskStateOperationCompleted);
            }
            // Argument order is _this, state, result, fault, matching the declared parameters.
            this.InvokeAsync("SetTaskState", new object[] {
                        _this,
                        state,
                        result,
                        fault}, this.SetTaskStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked after the asynchronous SetTaskState request ends. With no subscriber the
        /// outcome, including any error, is dropped.
        /// </summary>
        private void OnSetTaskStateOperationCompleted(object arg) {
            if ((this.SetTaskStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, because the operation returns nothing.
                this.SetTaskStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetTaskDescription(ManagedObjectReference _this, LocalizableMessage description) {
            // The description object is serialized as the second wrapped parameter; the reply
            // carries no value and is ignored.
            this.Invoke("SetTaskDescription", new object[] {
                        _this,
                        description});
        }
        
        /// <summary>
        /// Non-blocking form of SetTaskDescription; pair it with EndSetTaskDescription.
        /// </summary>
        public System.IAsyncResult BeginSetTaskDescription(ManagedObjectReference _this, LocalizableMessage description, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetTaskDescription", new object[] {
                        _this,
                        description}, callback, asyncState);
        }
        
        /// <summary>
        /// Surfaces any fault from the matching BeginSetTaskDescription call.
        /// </summary>
        public void EndSetTaskDescription(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description) {
            // Forwards with a null userState.
            this.SetTaskDescriptionAsync(_this, description, null);
        }
        
        public void SetTaskDescriptionAsync(ManagedObjectReference _this, LocalizableMessage description, object userState) {
            // Creates the delegate on first use and then reuses it.
            if ((this.SetTaskDescriptionOperationCompleted == null)) {
                this.SetTaskDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetTaskDescriptionOperationCompleted);
            }
            // Order must stay _this, description, to match the synchronous method's parameters.
            this.InvokeAsync("SetTaskDescription", new object[] {
                        _this,
                        description}, this.SetTaskDescriptionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetTaskDescriptionCompleted only if a handler is attached.
        /// </summary>
        private void OnSetTaskDescriptionOperationCompleted(object arg) {
            if ((this.SetTaskDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is dropped because the operation has no return value.
                this.SetTaskDescriptionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadNextTasks(ManagedObjectReference _this, int maxCount) {
            // maxCount is forwarded unchanged; the client sets no bound on it and does not check
            // it for zero or a negative value.
            object[] results = this.Invoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount});
            // The returnval elements are deserialized into a TaskInfo array. When the reply
            // contains none, the entry can be null rather than an empty array, so callers should
            // handle both.
            return ((TaskInfo[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadNextTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Same request as ReadNextTasks, sent without blocking.
            return this.BeginInvoke("ReadNextTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        public TaskInfo[] EndReadNextTasks(System.IAsyncResult asyncResult) {
            // Waits for the BeginReadNextTasks call and casts its first result the same way as the
            // blocking form, so it can also return null.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo[])(results[0]));
        }
        
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadNextTasksAsync(_this, maxCount, null);
        }
        
        public void ReadNextTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // One delegate per instance serves every asynchronous ReadNextTasks call.
            if ((this.ReadNextTasksOperationCompleted == null)) {
                this.ReadNextTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNextTasksOperationCompleted);
            }
            // _this then maxCount, in the declared order.
            this.InvokeAsync("ReadNextTasks", new object[] {
                        _this,
                        maxCount}, this.ReadNextTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous ReadNextTasks call completes.
        /// </summary>
        private void OnReadNextTasksOperationCompleted(object arg) {
            if ((this.ReadNextTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes to ReadNextTasksCompletedEventArgs, which decides
                // how the TaskInfo array is exposed.
                this.ReadNextTasksCompleted(this, new ReadNextTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo[] ReadPreviousTasks(ManagedObjectReference _this, int maxCount) {
            // Same shape as ReadNextTasks; only the operation name differs, so that name string
            // alone decides which server operation runs.
            object[] results = this.Invoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount});
            // As with ReadNextTasks, an empty reply can give null here instead of a zero-length
            // array.
            return ((TaskInfo[])(results[0]));
        }
        
        public System.IAsyncResult BeginReadPreviousTasks(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of ReadPreviousTasks with callback and asyncState passed through.
            return this.BeginInvoke("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount}, callback, asyncState);
        }
        
        public TaskInfo[] EndReadPreviousTasks(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the Begin call before the cast is reached.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo[])(results[0]));
        }
        
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount) {
            // Forwards with a null userState.
            this.ReadPreviousTasksAsync(_this, maxCount, null);
        }
        
        public void ReadPreviousTasksAsync(ManagedObjectReference _this, int maxCount, object userState) {
            // Lazily builds the completion delegate shared by all ReadPreviousTasks calls on this
            // instance.
            if ((this.ReadPreviousTasksOperationCompleted == null)) {
                this.ReadPreviousTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPreviousTasksOperationCompleted);
            }
            // Arguments are _this then maxCount.
            this.InvokeAsync("ReadPreviousTasks", new object[] {
                        _this,
                        maxCount}, this.ReadPreviousTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked after the asynchronous ReadPreviousTasks call ends.
        /// </summary>
        private void OnReadPreviousTasksOperationCompleted(object arg) {
            if ((this.ReadPreviousTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the whole Results array to ReadPreviousTasksCompletedEventArgs.
                this.ReadPreviousTasksCompleted(this, new ReadPreviousTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter) {
            // filter is serialized as the second wrapped parameter; a null filter still keeps its
            // slot in the array.
            object[] results = this.Invoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter});
            // Only a reference comes back. It can be passed as _this to the operations on this
            // class that take a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateCollectorForTasks(ManagedObjectReference _this, TaskFilterSpec filter, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of CreateCollectorForTasks.
            return this.BeginInvoke("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCreateCollectorForTasks(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and returns the reference it produced.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter) {
            // Forwards with a null userState.
            this.CreateCollectorForTasksAsync(_this, filter, null);
        }
        
        public void CreateCollectorForTasksAsync(ManagedObjectReference _this, TaskFilterSpec filter, object userState) {
            // Delegate created once per instance, on the first asynchronous call.
            if ((this.CreateCollectorForTasksOperationCompleted == null)) {
                this.CreateCollectorForTasksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForTasksOperationCompleted);
            }
            // Order is _this, filter.
            this.InvokeAsync("CreateCollectorForTasks", new object[] {
                        _this,
                        filter}, this.CreateCollectorForTasksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous CreateCollectorForTasks request finishes.
        /// </summary>
        private void OnCreateCollectorForTasksOperationCompleted(object arg) {
            if ((this.CreateCollectorForTasksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned reference reaches handlers through
                // CreateCollectorForTasksCompletedEventArgs, built from the full Results array.
                this.CreateCollectorForTasksCompleted(this, new CreateCollectorForTasksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public TaskInfo CreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            // Seven arguments in the order of the parameter list. Swapping two strings, such as
            // parentTaskKey and activationId, would still compile but would send each value under
            // the other's element name.
            object[] results = this.Invoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId});
            // The reply is cast to a single TaskInfo; a missing returnval gives null.
            return ((TaskInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateTask(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, System.AsyncCallback callback, object asyncState) {
            // Same seven values in the same order, then callback and asyncState.
            return this.BeginInvoke("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, callback, asyncState);
        }
        
        public TaskInfo EndCreateTask(System.IAsyncResult asyncResult) {
            // Rethrows failures from BeginCreateTask before casting the TaskInfo.
            object[] results = this.EndInvoke(asyncResult);
            return ((TaskInfo)(results[0]));
        }
        
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId) {
            // Forwards all seven values with a null userState.
            this.CreateTaskAsync(_this, obj, taskTypeId, initiatedBy, cancelable, parentTaskKey, activationId, null);
        }
        
        public void CreateTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey, string activationId, object userState) {
            // Lazily creates the CreateTask completion delegate.
            if ((this.CreateTaskOperationCompleted == null)) {
                this.CreateTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateTaskOperationCompleted);
            }
            // Keep this array in step with the synchronous CreateTask parameters whenever either
            // one changes.
            this.InvokeAsync("CreateTask", new object[] {
                        _this,
                        obj,
                        taskTypeId,
                        initiatedBy,
                        cancelable,
                        parentTaskKey,
                        activationId}, this.CreateTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked when the asynchronous CreateTask request ends.
        /// </summary>
        private void OnCreateTaskOperationCompleted(object arg) {
            if ((this.CreateTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // CreateTaskCompletedEventArgs receives the full Results array, whose first entry
                // is the TaskInfo.
                this.CreateTaskCompleted(this, new CreateTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserSearchResult[] RetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            // The three bools are sent as given. The client does not require findUsers or
            // findGroups to be true, and null strings are passed through as null.
            object[] results = this.Invoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups});
            // Results come back as a UserSearchResult array, which can be null when the reply has
            // no returnval elements.
            return ((UserSearchResult[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveUserGroups(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, System.AsyncCallback callback, object asyncState) {
            // Same eight search values in the same order, plus callback and asyncState.
            return this.BeginInvoke("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, callback, asyncState);
        }
        
        public UserSearchResult[] EndRetrieveUserGroups(System.IAsyncResult asyncResult) {
            // Waits for BeginRetrieveUserGroups and rethrows any error it hit.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserSearchResult[])(results[0]));
        }
        
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups) {
            // Forwards all search values with a null userState.
            this.RetrieveUserGroupsAsync(_this, domain, searchStr, belongsToGroup, belongsToUser, exactMatch, findUsers, findGroups, null);
        }
        
        public void RetrieveUserGroupsAsync(ManagedObjectReference _this, string domain, string searchStr, string belongsToGroup, string belongsToUser, bool exactMatch, bool findUsers, bool findGroups, object userState) {
            // One delegate per instance, created on the first asynchronous search.
            if ((this.RetrieveUserGroupsOperationCompleted == null)) {
                this.RetrieveUserGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveUserGroupsOperationCompleted);
            }
            // Order must match the eight declared parameters of RetrieveUserGroups.
            this.InvokeAsync("RetrieveUserGroups", new object[] {
                        _this,
                        domain,
                        searchStr,
                        belongsToGroup,
                        belongsToUser,
                        exactMatch,
                        findUsers,
                        findGroups}, this.RetrieveUserGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous search finishes.
        /// </summary>
        private void OnRetrieveUserGroupsOperationCompleted(object arg) {
            if ((this.RetrieveUserGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array goes to RetrieveUserGroupsCompletedEventArgs.
                this.RetrieveUserGroupsCompleted(this, new RetrieveUserGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVAppConfig(ManagedObjectReference _this, VAppConfigSpec spec) {
            // spec is sent as the second wrapped element; the reply carries no value and is
            // ignored.
            this.Invoke("UpdateVAppConfig", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginUpdateVAppConfig(ManagedObjectReference _this, VAppConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of UpdateVAppConfig.
            return this.BeginInvoke("UpdateVAppConfig", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public void EndUpdateVAppConfig(System.IAsyncResult asyncResult) {
            // Surfaces any failure from the matching Begin call.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateVAppConfigAsync(ManagedObjectReference _this, VAppConfigSpec spec) {
            // Forwards with a null userState.
            this.UpdateVAppConfigAsync(_this, spec, null);
        }
        
        public void UpdateVAppConfigAsync(ManagedObjectReference _this, VAppConfigSpec spec, object userState) {
            // Lazily builds the UpdateVAppConfig completion delegate.
            if ((this.UpdateVAppConfigOperationCompleted == null)) {
                this.UpdateVAppConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVAppConfigOperationCompleted);
            }
            // Order is _this, spec.
            this.InvokeAsync("UpdateVAppConfig", new object[] {
                        _this,
                        spec}, this.UpdateVAppConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked when the asynchronous UpdateVAppConfig request ends.
        /// </summary>
        private void OnUpdateVAppConfigOperationCompleted(object arg) {
            if ((this.UpdateVAppConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so plain AsyncCompletedEventArgs is used.
                this.UpdateVAppConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two array parameters carry XmlElementAttribute, so each item goes out as its own
        /// repeated addChangeSet or removeSet element with no enclosing array element. A null or
        /// empty array therefore adds no such elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLinkedChildren(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("addChangeSet")] VirtualAppLinkInfo[] addChangeSet, [System.Xml.Serialization.XmlElementAttribute("removeSet")] ManagedObjectReference[] removeSet) {
            // Both arrays go in whole, one slot each; the serializer expands them into repeated
            // elements.
            this.Invoke("UpdateLinkedChildren", new object[] {
                        _this,
                        addChangeSet,
                        removeSet});
        }
        
        /// <summary>
        /// These parameters carry no XML attributes, and they need none, because BeginInvoke takes
        /// its serialization metadata from UpdateLinkedChildren by name.
        /// </summary>
        public System.IAsyncResult BeginUpdateLinkedChildren(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLinkedChildren", new object[] {
                        _this,
                        addChangeSet,
                        removeSet}, callback, asyncState);
        }
        
        public void EndUpdateLinkedChildren(System.IAsyncResult asyncResult) {
            // Rethrows any error from BeginUpdateLinkedChildren.
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateLinkedChildrenAsync(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet) {
            // Forwards both arrays with a null userState.
            this.UpdateLinkedChildrenAsync(_this, addChangeSet, removeSet, null);
        }
        
        public void UpdateLinkedChildrenAsync(ManagedObjectReference _this, VirtualAppLinkInfo[] addChangeSet, ManagedObjectReference[] removeSet, object userState) {
            // Delegate created on the first asynchronous call and reused afterwards.
            if ((this.UpdateLinkedChildrenOperationCompleted == null)) {
                this.UpdateLinkedChildrenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLinkedChildrenOperationCompleted);
            }
            // Order is _this, addChangeSet, removeSet; the asynchronous path also uses the
            // synchronous method's repeated-element mapping.
            this.InvokeAsync("UpdateLinkedChildren", new object[] {
                        _this,
                        addChangeSet,
                        removeSet}, this.UpdateLinkedChildrenOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked when the asynchronous UpdateLinkedChildren request ends.
        /// </summary>
        private void OnUpdateLinkedChildrenOperationCompleted(object arg) {
            if ((this.UpdateLinkedChildrenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result, so only Error, Cancelled and UserState are passed on.
                this.UpdateLinkedChildrenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CloneVApp_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec) {
            // Four arguments: the source reference, the new name, the target reference and the
            // clone spec, in declared order.
            object[] results = this.Invoke("CloneVApp_Task", new object[] {
                        _this,
                        name,
                        target,
                        spec});
            // The reply is a single reference read from returnval; if that element is absent the
            // result is null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCloneVApp_Task(ManagedObjectReference _this, string name, ManagedObjectReference target, VAppCloneSpec spec, System.AsyncCallback callback, object asyncState) {
            // Same four arguments in the same order as CloneVApp_Task, so the request body is
            // identical to the blocking call.
            return this.BeginInvoke("CloneVApp_Task", new object[] {
                        _this,
                        name,
                        target,
                        spec}, callback, asyncState);
        }
    }
}
