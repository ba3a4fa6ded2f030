/*
 * Exposes a group of remote SOAP operations on the VimService client: removing, reconfiguring,
 * running, creating and listing scheduled tasks (by entity or by object), marking, unmarking and
 * listing service-provider entities, and the prepareVcha_Task, deployVcha_Task and
 * configureVcha_Task calls. Every operation comes in three calling styles, and all three send the
 * same named request through the base SoapHttpClientProtocol: a blocking method, a Begin/End pair,
 * and Async overloads that report through a Completed event. The only instance state touched here
 * is one SendOrPostCallback field per operation, created on first async use and reused afterward.
 * An End method must receive the IAsyncResult returned by its own Begin method.
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveScheduledTask(ManagedObjectReference _this) {
            // Invoke finds the operation's serialization metadata by this name string, so the
            // string must match the method name exactly, and the array must list arguments in the
            // same order as the parameters. The call blocks until the server answers. A SOAP fault
            // surfaces as an exception, and because nothing is returned the result array is
            // ignored.
            this.Invoke("RemoveScheduledTask", new object[] {
                    _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRemoveScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and hands back the IAsyncResult at once.
            // The callback runs when the response arrives, and asyncState reaches it unchanged
            // through the IAsyncResult.
            return this.BeginInvoke("RemoveScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveScheduledTask(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any fault or transport
            // error from the call, so errors from the Begin form appear only here. The argument
            // must come from BeginRemoveScheduledTask.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this) {
            // Delegates to the overload below with a null userState, so the Completed handler sees
            // null as its UserState.
            this.RemoveScheduledTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built once per proxy instance and then reused by every
            // later RemoveScheduledTaskAsync call, instead of a new one being allocated each time.
            if ((this.RemoveScheduledTaskOperationCompleted == null)) {
                this.RemoveScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveScheduledTaskOperationCompleted);
            }
            // InvokeAsync returns immediately. When the response, a fault or a cancellation
            // arrives, the base class calls the stored delegate through the synchronization
            // context that was current at this call, so the event is raised in that context.
            this.InvokeAsync("RemoveScheduledTask", new object[] {
                        _this}, this.RemoveScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion record posted by the base class; arg is the
        /// InvokeCompletedEventArgs that the cast below depends on.
        /// </summary>
        private void OnRemoveScheduledTaskOperationCompleted(object arg) {
            // When no handler is attached to RemoveScheduledTaskCompleted, the outcome, including
            // any error, is dropped without notice.
            if ((this.RemoveScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // This operation returns nothing, so invokeArgs.Results is left out and the
                // handler gets only the error, the cancelled flag and the caller's userState.
                // Handlers must check Error before assuming success.
                this.RemoveScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // spec goes second, after _this, matching the parameter order. The whole
            // ScheduledTaskSpec object is serialized into the request body, and no result is read
            // back.
            this.Invoke("ReconfigureScheduledTask", new object[] {
                    _this,
                    spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // The two-element argument array must keep the same order as in
            // ReconfigureScheduledTask, because both forms use the same serialization metadata,
            // looked up by the operation name.
            return this.BeginInvoke("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndReconfigureScheduledTask(System.IAsyncResult asyncResult) {
            // Returns nothing, yet it is still needed after the Begin call, because this is where
            // a server fault on the reconfigure request is thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // Passes a null userState. Two such calls in flight can't be told apart in the
            // Completed handler.
            this.ReconfigureScheduledTaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec, object userState) {
            if ((this.ReconfigureScheduledTaskOperationCompleted == null)) {
                // Lazy initialization keeps a single delegate for reconfigure completions. It
                // points at OnReconfigureScheduledTaskOperationCompleted below.
                this.ReconfigureScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureScheduledTaskOperationCompleted);
            }
            // The userState given here comes back unchanged as UserState in
            // ReconfigureScheduledTaskCompleted, which is how a caller matches a completion to its
            // request.
            this.InvokeAsync("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, this.ReconfigureScheduledTaskOperationCompleted, userState);
        }
        
        private void OnReconfigureScheduledTaskOperationCompleted(object arg) {
            // As with the other void operations, the completion is ignored when there is no
            // subscriber.
            if ((this.ReconfigureScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is discarded because ReconfigureScheduledTask has no return value; only
                // Error, Cancelled and UserState reach the handler.
                this.ReconfigureScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RunScheduledTask(ManagedObjectReference _this) {
            // Sends RunScheduledTask with only the target reference. The blocking call returns
            // once the server replies, and a fault becomes an exception here.
            this.Invoke("RunScheduledTask", new object[] {
                    _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRunScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of RunScheduledTask; pair it with EndRunScheduledTask, passing the
            // returned IAsyncResult.
            return this.BeginInvoke("RunScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRunScheduledTask(System.IAsyncResult asyncResult) {
            // Blocks until the run request finishes, if it has not already, then rethrows any
            // error it raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this) {
            // Convenience overload with no userState.
            this.RunScheduledTaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.RunScheduledTaskOperationCompleted == null)) {
                // Created on the first async call, then shared by all later RunScheduledTaskAsync
                // calls on this instance.
                this.RunScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunScheduledTaskOperationCompleted);
            }
            // Starts the request and returns at once. Completion is reported only through
            // RunScheduledTaskCompleted, never as a return value or thrown exception.
            this.InvokeAsync("RunScheduledTask", new object[] {
                        _this}, this.RunScheduledTaskOperationCompleted, userState);
        }
        
        private void OnRunScheduledTaskOperationCompleted(object arg) {
            // Without a subscriber, the run's success or failure goes unreported.
            if ((this.RunScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in a plain AsyncCompletedEventArgs, because RunScheduledTask
                // returns no value.
                this.RunScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Sends _this, entity and spec in parameter order. The base class returns the
            // deserialized response parts as an object array, with the element named returnval
            // first.
            object[] results = this.Invoke("CreateScheduledTask", new object[] {
                    _this,
                    entity,
                    spec});
            // Casts the first response part to ManagedObjectReference. A null element casts to
            // null rather than throwing, while an element of another type would raise
            // InvalidCastException.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begins CreateScheduledTask without blocking. The new reference is available only
            // later, from EndCreateScheduledTask.
            return this.BeginInvoke("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateScheduledTask(System.IAsyncResult asyncResult) {
            // EndInvoke yields the same result array that the blocking form gets, or throws the
            // call's error.
            object[] results = this.EndInvoke(asyncResult);
            // Index 0 holds returnval, exactly as in CreateScheduledTask, so both forms return the
            // same reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Overload with a null userState.
            this.CreateScheduledTaskAsync(_this, entity, spec, null);
        }
        
        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, object userState) {
            if ((this.CreateScheduledTaskOperationCompleted == null)) {
                // Lazily builds the completion delegate shared by all CreateScheduledTaskAsync
                // calls.
                this.CreateScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScheduledTaskOperationCompleted);
            }
            // The reference the server returns is not returned here; it reaches the caller only
            // through CreateScheduledTaskCompleted.
            this.InvokeAsync("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateScheduledTaskOperationCompleted, userState);
        }
        
        private void OnCreateScheduledTaskOperationCompleted(object arg) {
            // Skips building event args entirely when nobody listens.
            if ((this.CreateScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, this passes invokeArgs.Results on, so the returned
                // reference travels inside CreateScheduledTaskCompletedEventArgs together with
                // Error, Cancelled and UserState.
                this.CreateScheduledTaskCompleted(this, new CreateScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Sends _this and entity, then reads back a single returnval part holding the array of
            // references.
            object[] results = this.Invoke("RetrieveEntityScheduledTask", new object[] {
                    _this,
                    entity});
            // The first part is cast to an array. A null element casts to null, so callers must
            // handle a null array as well as an empty one.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Begin form of the array-returning call. Nothing is deserialized for the caller until
            // EndRetrieveEntityScheduledTask runs.
            return this.BeginInvoke("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveEntityScheduledTask(System.IAsyncResult asyncResult) {
            // EndInvoke throws first if the request failed, so the cast below is reached only on
            // success.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as the blocking form, with the same null behaviour.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Passes a null userState to the full overload.
            this.RetrieveEntityScheduledTaskAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            if ((this.RetrieveEntityScheduledTaskOperationCompleted == null)) {
                // One delegate per instance, created here on first use.
                this.RetrieveEntityScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityScheduledTaskOperationCompleted);
            }
            // Argument order matches RetrieveEntityScheduledTask: _this, then entity.
            this.InvokeAsync("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, this.RetrieveEntityScheduledTaskOperationCompleted, userState);
        }
        
        private void OnRetrieveEntityScheduledTaskOperationCompleted(object arg) {
            if ((this.RetrieveEntityScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results so the handler can reach the returned array through
                // RetrieveEntityScheduledTaskCompletedEventArgs.
                this.RetrieveEntityScheduledTaskCompleted(this, new RetrieveEntityScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec) {
            // Works like CreateScheduledTask, but the second argument is named obj rather than
            // entity. In wrapped literal style, parameter names become element names, so renaming
            // obj would change the element the server receives.
            object[] results = this.Invoke("CreateObjectScheduledTask", new object[] {
                    _this,
                    obj,
                    spec});
            // Returns the first response part, the returnval element, cast to
            // ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Starts CreateObjectScheduledTask without blocking, with the arguments in the same
            // order as the blocking form.
            return this.BeginInvoke("CreateObjectScheduledTask", new object[] {
                        _this,
                        obj,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateObjectScheduledTask(System.IAsyncResult asyncResult) {
            // Rethrows any failure from the Begin call before a result is read.
            object[] results = this.EndInvoke(asyncResult);
            // Reads index 0, as the blocking form does.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec) {
            // Overload with a null userState.
            this.CreateObjectScheduledTaskAsync(_this, obj, spec, null);
        }
        
        /// <remarks/>
        public void CreateObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec, object userState) {
            if ((this.CreateObjectScheduledTaskOperationCompleted == null)) {
                // Lazily creates the delegate used for every CreateObjectScheduledTaskAsync
                // completion on this instance.
                this.CreateObjectScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateObjectScheduledTaskOperationCompleted);
            }
            // The result arrives only through CreateObjectScheduledTaskCompleted, and only if a
            // handler is attached by then.
            this.InvokeAsync("CreateObjectScheduledTask", new object[] {
                        _this,
                        obj,
                        spec}, this.CreateObjectScheduledTaskOperationCompleted, userState);
        }
        
        private void OnCreateObjectScheduledTaskOperationCompleted(object arg) {
            if ((this.CreateObjectScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so the handler can read the created reference from
                // CreateObjectScheduledTaskCompletedEventArgs.
                this.CreateObjectScheduledTaskCompleted(this, new CreateObjectScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj) {
            // Sends _this and obj; the obj parameter name sets the request element name, just as
            // in CreateObjectScheduledTask.
            object[] results = this.Invoke("RetrieveObjectScheduledTask", new object[] {
                    _this,
                    obj});
            // Casts the single returnval part to an array, which may be null when the element is
            // null.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, System.AsyncCallback callback, object asyncState) {
            // Begin form; the array result is read later by EndRetrieveObjectScheduledTask.
            return this.BeginInvoke("RetrieveObjectScheduledTask", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveObjectScheduledTask(System.IAsyncResult asyncResult) {
            // Blocks if needed and rethrows any error from the request.
            object[] results = this.EndInvoke(asyncResult);
            // Same array cast as the blocking form.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj) {
            // Overload with a null userState.
            this.RetrieveObjectScheduledTaskAsync(_this, obj, null);
        }
        
        /// <remarks/>
        public void RetrieveObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, object userState) {
            if ((this.RetrieveObjectScheduledTaskOperationCompleted == null)) {
                // Creates the completion delegate once and keeps it for later calls.
                this.RetrieveObjectScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveObjectScheduledTaskOperationCompleted);
            }
            // Returns at once; the array is delivered through
            // RetrieveObjectScheduledTaskCompleted.
            this.InvokeAsync("RetrieveObjectScheduledTask", new object[] {
                        _this,
                        obj}, this.RetrieveObjectScheduledTaskOperationCompleted, userState);
        }
        
        private void OnRetrieveObjectScheduledTaskOperationCompleted(object arg) {
            if ((this.RetrieveObjectScheduledTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Includes Results so the returned array reaches the handler inside
                // RetrieveObjectScheduledTaskCompletedEventArgs.
                this.RetrieveObjectScheduledTaskCompleted(this, new RetrieveObjectScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkServiceProviderEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The XmlElementAttribute on entity makes each array item a separate, repeated entity
            // element instead of one wrapper element, so an empty array sends no entity elements
            // at all.
            this.Invoke("MarkServiceProviderEntities", new object[] {
                    _this,
                    entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMarkServiceProviderEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // This Begin parameter carries no attribute, but serialization uses the metadata of
            // MarkServiceProviderEntities, found by name, so items still go out as repeated entity
            // elements.
            return this.BeginInvoke("MarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMarkServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Nothing is returned; the call exists to wait for completion and surface any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Overload with a null userState.
            this.MarkServiceProviderEntitiesAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void MarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.MarkServiceProviderEntitiesOperationCompleted == null)) {
                // Builds the delegate on first use and reuses it for every mark request from this
                // instance.
                this.MarkServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkServiceProviderEntitiesOperationCompleted);
            }
            // The entity array is passed as is; it is not copied here before the request starts.
            this.InvokeAsync("MarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, this.MarkServiceProviderEntitiesOperationCompleted, userState);
        }
        
        private void OnMarkServiceProviderEntitiesOperationCompleted(object arg) {
            if ((this.MarkServiceProviderEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No Results are forwarded, because marking returns no value.
                this.MarkServiceProviderEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmarkServiceProviderEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Mirrors MarkServiceProviderEntities with the same repeated entity encoding; only the
            // operation name sent differs.
            this.Invoke("UnmarkServiceProviderEntities", new object[] {
                    _this,
                    entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmarkServiceProviderEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Like the mark Begin form, this relies on the synchronous method's metadata, looked
            // up by name, for element layout.
            return this.BeginInvoke("UnmarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnmarkServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Rethrows any server fault from the unmark request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnmarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Overload with a null userState.
            this.UnmarkServiceProviderEntitiesAsync(_this, entity, null);
        }
        
        /// <remarks/>
        public void UnmarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.UnmarkServiceProviderEntitiesOperationCompleted == null)) {
                // One completion delegate per instance, created here if missing.
                this.UnmarkServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmarkServiceProviderEntitiesOperationCompleted);
            }
            // Starts the unmark request; the outcome comes back only through
            // UnmarkServiceProviderEntitiesCompleted.
            this.InvokeAsync("UnmarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, this.UnmarkServiceProviderEntitiesOperationCompleted, userState);
        }
        
        private void OnUnmarkServiceProviderEntitiesOperationCompleted(object arg) {
            if ((this.UnmarkServiceProviderEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reports Error, Cancelled and UserState only, since unmarking returns no value.
                this.UnmarkServiceProviderEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveServiceProviderEntities(ManagedObjectReference _this) {
            // Sends only _this and reads the returned references from the single returnval part.
            object[] results = this.Invoke("RetrieveServiceProviderEntities", new object[] {
                    _this});
            // Array cast of index 0; a null element yields a null array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveServiceProviderEntities(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with a single argument besides the callback and state.
            return this.BeginInvoke("RetrieveServiceProviderEntities", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Waits if needed and throws the request's error before any cast.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as RetrieveServiceProviderEntities.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveServiceProviderEntitiesAsync(ManagedObjectReference _this) {
            // Passes a null userState to the full overload.
            this.RetrieveServiceProviderEntitiesAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveServiceProviderEntitiesAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveServiceProviderEntitiesOperationCompleted == null)) {
                // Lazily creates the shared completion delegate.
                this.RetrieveServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveServiceProviderEntitiesOperationCompleted);
            }
            // Returns immediately; the array arrives in RetrieveServiceProviderEntitiesCompleted.
            this.InvokeAsync("RetrieveServiceProviderEntities", new object[] {
                        _this}, this.RetrieveServiceProviderEntitiesOperationCompleted, userState);
        }
        
        private void OnRetrieveServiceProviderEntitiesOperationCompleted(object arg) {
            if ((this.RetrieveServiceProviderEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results on so the returned array is available in
                // RetrieveServiceProviderEntitiesCompletedEventArgs.
                this.RetrieveServiceProviderEntitiesCompleted(this, new RetrieveServiceProviderEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference prepareVcha_Task(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec) {
            // Sends _this and networkSpec; the blocking call returns the reference found in the
            // response's returnval element.
            object[] results = this.Invoke("prepareVcha_Task", new object[] {
                    _this,
                    networkSpec});
            // Casts index 0 to ManagedObjectReference; a null element gives null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginprepareVcha_Task(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec, System.AsyncCallback callback, object asyncState) {
            // The method and operation names keep the lowercase prefix, and the string passed must
            // match the method name exactly for the metadata lookup.
            return this.BeginInvoke("prepareVcha_Task", new object[] {
                        _this,
                        networkSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndprepareVcha_Task(System.IAsyncResult asyncResult) {
            // Throws any fault from the prepare request; otherwise it yields the result array.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the same index 0 reference as the blocking form.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void prepareVcha_TaskAsync(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec) {
            // Overload with a null userState.
            this.prepareVcha_TaskAsync(_this, networkSpec, null);
        }
        
        /// <remarks/>
        public void prepareVcha_TaskAsync(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec, object userState) {
            if ((this.prepareVcha_TaskOperationCompleted == null)) {
                // The handler name OnprepareVcha_TaskOperationCompleted follows the operation name
                // as written, lowercase prefix included.
                this.prepareVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnprepareVcha_TaskOperationCompleted);
            }
            // Non-blocking; the returned reference is delivered through prepareVcha_TaskCompleted.
            this.InvokeAsync("prepareVcha_Task", new object[] {
                        _this,
                        networkSpec}, this.prepareVcha_TaskOperationCompleted, userState);
        }
        
        private void OnprepareVcha_TaskOperationCompleted(object arg) {
            if ((this.prepareVcha_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards Results inside prepareVcha_TaskCompletedEventArgs so the handler can
                // read the returned reference.
                this.prepareVcha_TaskCompleted(this, new prepareVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference deployVcha_Task(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec) {
            // Sends _this and deploymentSpec, then returns the reference from the response.
            object[] results = this.Invoke("deployVcha_Task", new object[] {
                    _this,
                    deploymentSpec});
            // Casts the first response part; a null element casts to null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BegindeployVcha_Task(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec, System.AsyncCallback callback, object asyncState) {
            // Begin form; the argument order must match deployVcha_Task.
            return this.BeginInvoke("deployVcha_Task", new object[] {
                        _this,
                        deploymentSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EnddeployVcha_Task(System.IAsyncResult asyncResult) {
            // Rethrows a fault from the deploy request before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void deployVcha_TaskAsync(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec) {
            // Overload with a null userState.
            this.deployVcha_TaskAsync(_this, deploymentSpec, null);
        }
        
        /// <remarks/>
        public void deployVcha_TaskAsync(ManagedObjectReference _this, VchaClusterDeploymentSpec deploymentSpec, object userState) {
            if ((this.deployVcha_TaskOperationCompleted == null)) {
                // Created on first use, then reused by each later deployVcha_TaskAsync call.
                this.deployVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeployVcha_TaskOperationCompleted);
            }
            // The userState given here is returned as UserState in deployVcha_TaskCompleted.
            this.InvokeAsync("deployVcha_Task", new object[] {
                        _this,
                        deploymentSpec}, this.deployVcha_TaskOperationCompleted, userState);
        }
        
        private void OndeployVcha_TaskOperationCompleted(object arg) {
            if ((this.deployVcha_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Includes Results so the reference reaches the handler in
                // deployVcha_TaskCompletedEventArgs.
                this.deployVcha_TaskCompleted(this, new deployVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference configureVcha_Task(ManagedObjectReference _this, VchaClusterConfigSpec configSpec) {
            // Sends _this and configSpec, blocks for the reply, and returns the reference it
            // carries.
            object[] results = this.Invoke("configureVcha_Task", new object[] {
                    _this,
                    configSpec});
            // Index 0 holds returnval; a null element gives null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginconfigureVcha_Task(ManagedObjectReference _this, VchaClusterConfigSpec configSpec, System.AsyncCallback callback, object asyncState) {
            // Starts configureVcha_Task without blocking, with the arguments in the same order as
            // the blocking form.
            return this.BeginInvoke("configureVcha_Task", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndconfigureVcha_Task(System.IAsyncResult asyncResult) {
            // Waits if needed and rethrows any fault from the configure request.
            object[] results = this.EndInvoke(asyncResult);
            // Same cast as configureVcha_Task.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void configureVcha_TaskAsync(ManagedObjectReference _this, VchaClusterConfigSpec configSpec) {
            // Overload with a null userState.
            this.configureVcha_TaskAsync(_this, configSpec, null);
        }
        
        /// <remarks/>
        public void configureVcha_TaskAsync(ManagedObjectReference _this, VchaClusterConfigSpec configSpec, object userState) {
            if ((this.configureVcha_TaskOperationCompleted == null)) {
                // Lazily creates the delegate for configure completions.
                this.configureVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfigureVcha_TaskOperationCompleted);
            }
            // Returns at once; the reference is delivered through configureVcha_TaskCompleted.
            this.InvokeAsync("configureVcha_Task", new object[] {
                        _this,
                        configSpec}, this.configureVcha_TaskOperationCompleted, userState);
        }
        
        private void OnconfigureVcha_TaskOperationCompleted(object arg) {
            // When no handler is attached, the returned reference and any error are discarded.
            if ((this.configureVcha_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState into
                // configureVcha_TaskCompletedEventArgs.
                this.configureVcha_TaskCompleted(this, new configureVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
