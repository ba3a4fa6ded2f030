/*
 * Client-side SOAP proxy calls on VimService for host profile validation and composition,
 * scheduled task management, service-provider entity marking and prepareVcha_Task. Each operation
 * can be called in up to three ways, and all of them reuse the synchronous method's SOAP
 * attributes by naming it in a string. The first is a blocking call through Invoke. The second is
 * a Begin/End pair over IAsyncResult. The third is an event-based Async method that caches a
 * SendOrPostCallback in a field and reports completion through a private handler that raises a
 * Completed event. Every call packs its arguments into an object array in declared parameter
 * order, and value-returning calls cast element zero of the response array.
 */
#pragma warning disable 1591

namespace EvteTo.Vim {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ValidateHostProfileComposition_Task(ManagedObjectReference _this, ManagedObjectReference source, [System.Xml.Serialization.XmlElementAttribute("targets")] ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toReplaceWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, bool errorOnly, [System.Xml.Serialization.XmlIgnoreAttribute()] bool errorOnlySpecified) {
            // Invoke looks this method up by the name string, reads its SOAP attributes, writes
            // the array values as child elements of a wrapper element in parameter order, sends
            // the request and blocks until the response is parsed. A SOAP fault comes back as an
            // exception. Values are matched to parameters by position, so the array must list them
            // in exactly the declared order. errorOnlySpecified is never sent itself: under the
            // XmlSerializer Specified convention, false leaves errorOnly out of the request
            // whatever its value.
            object[] results = this.Invoke("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified});
            // results holds the deserialized response parts, and element 0 is the element named
            // returnval by the return attribute. The cast expects a ManagedObjectReference there,
            // and the reference is returned unchanged; nothing here waits on or polls whatever it
            // refers to.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginValidateHostProfileComposition_Task(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toReplaceWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns the IAsyncResult that must
            // later go to EndValidateHostProfileComposition_Task. callback, if given, runs when
            // the response arrives, and asyncState comes back as the result's AsyncState. The
            // string must stay the synchronous method's name, because the serialization rules,
            // including the repeated targets elements and the errorOnlySpecified handling, are
            // read from that method.
            return this.BeginInvoke("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndValidateHostProfileComposition_Task(System.IAsyncResult asyncResult) {
            // Blocks until the call begun by BeginValidateHostProfileComposition_Task finishes and
            // rethrows any failure from it. asyncResult must be the object that Begin call
            // returned.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the blocking path: element 0 is the returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void ValidateHostProfileComposition_TaskAsync(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toReplaceWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified) {
            // Forwards every argument unchanged and adds a null userState.
            this.ValidateHostProfileComposition_TaskAsync(_this, source, targets, toBeMerged, toReplaceWith, toBeDeleted, enableStatusToBeCopied, errorOnly, errorOnlySpecified, null);
        }

        /// <remarks/>
        public void ValidateHostProfileComposition_TaskAsync(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toReplaceWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, bool errorOnly, bool errorOnlySpecified, object userState) {
            // The callback delegate is built on first use and kept in
            // ValidateHostProfileComposition_TaskOperationCompleted, so later calls reuse one
            // delegate rather than allocating one per request.
            if ((this.ValidateHostProfileComposition_TaskOperationCompleted == null)) {
                this.ValidateHostProfileComposition_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHostProfileComposition_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, sends the request in the
            // background and returns at once. On completion, it posts the cached callback through
            // that context with an InvokeCompletedEventArgs, so the handler below runs on the
            // caller's context, such as a UI thread. userState is carried unchanged to the
            // completed event and also identifies this call to CancelAsync.
            this.InvokeAsync("ValidateHostProfileComposition_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toReplaceWith,
                        toBeDeleted,
                        enableStatusToBeCopied,
                        errorOnly,
                        errorOnlySpecified}, this.ValidateHostProfileComposition_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the posted callback to the public event by re-wrapping the framework's
        /// completion arguments in ValidateHostProfileComposition_TaskCompletedEventArgs.
        /// </summary>
        private void OnValidateHostProfileComposition_TaskOperationCompleted(object arg) {
            // With no subscriber, the outcome is discarded here, including any error the call
            // produced.
            if ((this.ValidateHostProfileComposition_TaskCompleted != null)) {
                // arg is the completion object that InvokeAsync passes to the callback registered
                // above, so this cast matches what is posted.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on together with Error, Cancelled and
                // UserState. A failed or cancelled call still raises the event, so handlers should
                // check Error and Cancelled before using any result.
                this.ValidateHostProfileComposition_TaskCompleted(this, new ValidateHostProfileComposition_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CompositeHostProfile_Task(ManagedObjectReference _this, ManagedObjectReference source, [System.Xml.Serialization.XmlElementAttribute("targets")] ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toBeReplacedWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied) {
            // Follows the same blocking pattern with seven values and no errorOnly flag. With the
            // wrapped style, element names come from parameter names, so this call sends
            // toBeReplacedWith where the validation call sends toReplaceWith. Renaming a parameter
            // therefore changes the XML on the wire.
            object[] results = this.Invoke("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied});
            // Returns the returnval reference. If Invoke threw, this line is never reached and no
            // reference is produced.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCompositeHostProfile_Task(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toBeReplacedWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndCompositeHostProfile_Task. The repeated
            // targets elements are written exactly as in the blocking call, since the metadata
            // comes from CompositeHostProfile_Task.
            return this.BeginInvoke("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndCompositeHostProfile_Task(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and rethrows its failure, if any.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the returnval reference, as on the blocking path.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void CompositeHostProfile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toBeReplacedWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied) {
            // Adds a null userState and forwards to the overload below.
            this.CompositeHostProfile_TaskAsync(_this, source, targets, toBeMerged, toBeReplacedWith, toBeDeleted, enableStatusToBeCopied, null);
        }

        /// <remarks/>
        public void CompositeHostProfile_TaskAsync(ManagedObjectReference _this, ManagedObjectReference source, ManagedObjectReference[] targets, HostApplyProfile toBeMerged, HostApplyProfile toBeReplacedWith, HostApplyProfile toBeDeleted, HostApplyProfile enableStatusToBeCopied, object userState) {
            // The delegate is created once and cached in
            // CompositeHostProfile_TaskOperationCompleted for all later calls.
            if ((this.CompositeHostProfile_TaskOperationCompleted == null)) {
                this.CompositeHostProfile_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompositeHostProfile_TaskOperationCompleted);
            }
            // Sends in the background and posts the cached callback through the captured
            // synchronization context when the response or an error arrives.
            this.InvokeAsync("CompositeHostProfile_Task", new object[] {
                        _this,
                        source,
                        targets,
                        toBeMerged,
                        toBeReplacedWith,
                        toBeDeleted,
                        enableStatusToBeCopied}, this.CompositeHostProfile_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the posted completion into a CompositeHostProfile_TaskCompleted event.
        /// </summary>
        private void OnCompositeHostProfile_TaskOperationCompleted(object arg) {
            // Without subscribers the result and any error are silently dropped.
            if ((this.CompositeHostProfile_TaskCompleted != null)) {
                // The posted argument is the framework's InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged; handlers should
                // test Error before reading results.
                this.CompositeHostProfile_TaskCompleted(this, new CompositeHostProfile_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveScheduledTask(ManagedObjectReference _this) {
            // A void operation: Invoke still makes the full round trip and throws on a SOAP fault,
            // but the response has nothing to return, so the results array is ignored.
            this.Invoke("RemoveScheduledTask", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRemoveScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The only thing EndRemoveScheduledTask can report is success or
            // an exception.
            return this.BeginInvoke("RemoveScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRemoveScheduledTask(System.IAsyncResult asyncResult) {
            // Waits and rethrows a failure. There is no value to return, but calling it is the
            // only way to observe an error on this path.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RemoveScheduledTaskAsync(_this, null);
        }

        /// <remarks/>
        public void RemoveScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates and caches the delegate in RemoveScheduledTaskOperationCompleted.
            if ((this.RemoveScheduledTaskOperationCompleted == null)) {
                this.RemoveScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveScheduledTaskOperationCompleted);
            }
            // Returns immediately; completion is posted to the handler below on the captured
            // context.
            this.InvokeAsync("RemoveScheduledTask", new object[] {
                        _this}, this.RemoveScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveScheduledTaskCompleted when the background call ends.
        /// </summary>
        private void OnRemoveScheduledTaskOperationCompleted(object arg) {
            // No subscriber means the outcome is dropped.
            if ((this.RemoveScheduledTaskCompleted != null)) {
                // arg is cast to the completion type that InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operations carry no results, so the plain AsyncCompletedEventArgs with
                // Error, Cancelled and UserState is used instead of a typed one.
                this.RemoveScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // Sends _this and spec, in that order, and ignores the empty response. A SOAP fault
            // surfaces as an exception.
            this.Invoke("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec});
        }

        /// <remarks/>
        public System.IAsyncResult BeginReconfigureScheduledTask(ManagedObjectReference _this, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndReconfigureScheduledTask.
            return this.BeginInvoke("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public void EndReconfigureScheduledTask(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows any failure; nothing is returned.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec) {
            // Forwards with a null userState.
            this.ReconfigureScheduledTaskAsync(_this, spec, null);
        }

        /// <remarks/>
        public void ReconfigureScheduledTaskAsync(ManagedObjectReference _this, ScheduledTaskSpec spec, object userState) {
            // Lazily creates and caches the delegate in
            // ReconfigureScheduledTaskOperationCompleted.
            if ((this.ReconfigureScheduledTaskOperationCompleted == null)) {
                this.ReconfigureScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureScheduledTaskOperationCompleted);
            }
            // Sends in the background and returns immediately.
            this.InvokeAsync("ReconfigureScheduledTask", new object[] {
                        _this,
                        spec}, this.ReconfigureScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ReconfigureScheduledTaskCompleted on the captured context.
        /// </summary>
        private void OnReconfigureScheduledTaskOperationCompleted(object arg) {
            // Nothing is raised, and any error is lost, when there are no subscribers.
            if ((this.ReconfigureScheduledTaskCompleted != null)) {
                // The cast matches what InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState are passed on, since this void operation has
                // no results.
                this.ReconfigureScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RunScheduledTask(ManagedObjectReference _this) {
            // Blocking void call with only the target reference. It returns once the server has
            // answered, and a fault becomes an exception.
            this.Invoke("RunScheduledTask", new object[] {
                        _this});
        }

        /// <remarks/>
        public System.IAsyncResult BeginRunScheduledTask(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndRunScheduledTask.
            return this.BeginInvoke("RunScheduledTask", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public void EndRunScheduledTask(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows a failure.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RunScheduledTaskAsync(_this, null);
        }

        /// <remarks/>
        public void RunScheduledTaskAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates and caches the delegate in RunScheduledTaskOperationCompleted.
            if ((this.RunScheduledTaskOperationCompleted == null)) {
                this.RunScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunScheduledTaskOperationCompleted);
            }
            // Background send; completion is posted to the handler below.
            this.InvokeAsync("RunScheduledTask", new object[] {
                        _this}, this.RunScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RunScheduledTaskCompleted.
        /// </summary>
        private void OnRunScheduledTaskOperationCompleted(object arg) {
            // Dropped silently when no handler is attached.
            if ((this.RunScheduledTaskCompleted != null)) {
                // The posted argument is InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Reported with the plain AsyncCompletedEventArgs because no results exist.
                this.RunScheduledTaskCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Sends three values in order: _this, entity, then spec. The order must match the
            // parameter list.
            object[] results = this.Invoke("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec});
            // Element 0 is the returnval reference taken from the response.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCreateScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndCreateScheduledTask.
            return this.BeginInvoke("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndCreateScheduledTask(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure from the call.
            object[] results = this.EndInvoke(asyncResult);
            // Same returnval extraction as the blocking path.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec) {
            // Forwards with a null userState.
            this.CreateScheduledTaskAsync(_this, entity, spec, null);
        }

        /// <remarks/>
        public void CreateScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, ScheduledTaskSpec spec, object userState) {
            // Lazily creates and caches the delegate in CreateScheduledTaskOperationCompleted.
            if ((this.CreateScheduledTaskOperationCompleted == null)) {
                this.CreateScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateScheduledTaskOperationCompleted);
            }
            // Background send of the same three values; completion is posted later.
            this.InvokeAsync("CreateScheduledTask", new object[] {
                        _this,
                        entity,
                        spec}, this.CreateScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateScheduledTaskCompleted with the typed argument object.
        /// </summary>
        private void OnCreateScheduledTaskOperationCompleted(object arg) {
            // No subscriber means the outcome is discarded.
            if ((this.CreateScheduledTaskCompleted != null)) {
                // The cast matches the completion object InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The full Results array goes to the typed arguments along with Error, Cancelled
                // and UserState.
                this.CreateScheduledTaskCompleted(this, new CreateScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Sends _this and entity and blocks for the response.
            object[] results = this.Invoke("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity});
            // The returnval part maps to an array, so element 0 is itself the whole
            // ManagedObjectReference[] rather than a single reference.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveEntityScheduledTask(ManagedObjectReference _this, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndRetrieveEntityScheduledTask.
            return this.BeginInvoke("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveEntityScheduledTask(System.IAsyncResult asyncResult) {
            // Waits and rethrows a failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts element 0 to the reference array, as on the blocking path.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity) {
            // Forwards with a null userState.
            this.RetrieveEntityScheduledTaskAsync(_this, entity, null);
        }

        /// <remarks/>
        public void RetrieveEntityScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference entity, object userState) {
            // Lazily creates and caches the delegate in
            // RetrieveEntityScheduledTaskOperationCompleted.
            if ((this.RetrieveEntityScheduledTaskOperationCompleted == null)) {
                this.RetrieveEntityScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityScheduledTaskOperationCompleted);
            }
            // Background send; completion is posted to the handler below.
            this.InvokeAsync("RetrieveEntityScheduledTask", new object[] {
                        _this,
                        entity}, this.RetrieveEntityScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveEntityScheduledTaskCompleted.
        /// </summary>
        private void OnRetrieveEntityScheduledTaskOperationCompleted(object arg) {
            // Without subscribers the array and any error are discarded.
            if ((this.RetrieveEntityScheduledTaskCompleted != null)) {
                // The posted argument is InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array and the error state pass through to the typed arguments
                // unchanged.
                this.RetrieveEntityScheduledTaskCompleted(this, new RetrieveEntityScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec) {
            // This call is the same as CreateScheduledTask except for the operation name, and the
            // second value is sent as an obj element instead of entity.
            object[] results = this.Invoke("CreateObjectScheduledTask", new object[] {
                        _this,
                        obj,
                        spec});
            // Returns the returnval reference in element 0.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginCreateObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndCreateObjectScheduledTask.
            return this.BeginInvoke("CreateObjectScheduledTask", new object[] {
                        _this,
                        obj,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndCreateObjectScheduledTask(System.IAsyncResult asyncResult) {
            // Waits and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same returnval extraction as the blocking path.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public void CreateObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec) {
            // Forwards with a null userState.
            this.CreateObjectScheduledTaskAsync(_this, obj, spec, null);
        }

        /// <remarks/>
        public void CreateObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, ScheduledTaskSpec spec, object userState) {
            // Lazily creates and caches the delegate in
            // CreateObjectScheduledTaskOperationCompleted.
            if ((this.CreateObjectScheduledTaskOperationCompleted == null)) {
                this.CreateObjectScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateObjectScheduledTaskOperationCompleted);
            }
            // Background send; returns immediately.
            this.InvokeAsync("CreateObjectScheduledTask", new object[] {
                        _this,
                        obj,
                        spec}, this.CreateObjectScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CreateObjectScheduledTaskCompleted.
        /// </summary>
        private void OnCreateObjectScheduledTaskOperationCompleted(object arg) {
            // Dropped when no handler is attached.
            if ((this.CreateObjectScheduledTaskCompleted != null)) {
                // The cast matches what InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded.
                this.CreateObjectScheduledTaskCompleted(this, new CreateObjectScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj) {
            // This call is the same as RetrieveEntityScheduledTask except that the second value is
            // sent as obj.
            object[] results = this.Invoke("RetrieveObjectScheduledTask", new object[] {
                        _this,
                        obj});
            // Element 0 holds the whole reference array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveObjectScheduledTask(ManagedObjectReference _this, ManagedObjectReference obj, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndRetrieveObjectScheduledTask.
            return this.BeginInvoke("RetrieveObjectScheduledTask", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveObjectScheduledTask(System.IAsyncResult asyncResult) {
            // Waits and rethrows a failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts element 0 to the reference array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj) {
            // Forwards with a null userState.
            this.RetrieveObjectScheduledTaskAsync(_this, obj, null);
        }

        /// <remarks/>
        public void RetrieveObjectScheduledTaskAsync(ManagedObjectReference _this, ManagedObjectReference obj, object userState) {
            // Lazily creates and caches the delegate in
            // RetrieveObjectScheduledTaskOperationCompleted.
            if ((this.RetrieveObjectScheduledTaskOperationCompleted == null)) {
                this.RetrieveObjectScheduledTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveObjectScheduledTaskOperationCompleted);
            }
            // Background send; completion is posted later.
            this.InvokeAsync("RetrieveObjectScheduledTask", new object[] {
                        _this,
                        obj}, this.RetrieveObjectScheduledTaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveObjectScheduledTaskCompleted.
        /// </summary>
        private void OnRetrieveObjectScheduledTaskOperationCompleted(object arg) {
            // Nothing happens without subscribers.
            if ((this.RetrieveObjectScheduledTaskCompleted != null)) {
                // The posted argument is InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results array and error state to the typed arguments.
                this.RetrieveObjectScheduledTaskCompleted(this, new RetrieveObjectScheduledTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MarkServiceProviderEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The XmlElement attribute on the array makes each reference its own entity element
            // directly inside the request wrapper, with no enclosing array element. Three
            // references therefore produce three sibling entity elements.
            this.Invoke("MarkServiceProviderEntities", new object[] {
                        _this,
                        entity});
        }

        /// <remarks/>
        public System.IAsyncResult BeginMarkServiceProviderEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The entity elements are written the same way as in the blocking
            // call, because the metadata comes from MarkServiceProviderEntities.
            return this.BeginInvoke("MarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public void EndMarkServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Completes the void call and rethrows a failure.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void MarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with a null userState.
            this.MarkServiceProviderEntitiesAsync(_this, entity, null);
        }

        /// <remarks/>
        public void MarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Lazily creates and caches the delegate in
            // MarkServiceProviderEntitiesOperationCompleted.
            if ((this.MarkServiceProviderEntitiesOperationCompleted == null)) {
                this.MarkServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMarkServiceProviderEntitiesOperationCompleted);
            }
            // Background send; completion is posted to the handler below.
            this.InvokeAsync("MarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, this.MarkServiceProviderEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MarkServiceProviderEntitiesCompleted.
        /// </summary>
        private void OnMarkServiceProviderEntitiesOperationCompleted(object arg) {
            // Dropped when there are no subscribers.
            if ((this.MarkServiceProviderEntitiesCompleted != null)) {
                // The cast matches the posted completion object.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Void operation, so only Error, Cancelled and UserState are reported.
                this.MarkServiceProviderEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnmarkServiceProviderEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Mirrors MarkServiceProviderEntities under another operation name, with the same flat
            // repeated entity elements.
            this.Invoke("UnmarkServiceProviderEntities", new object[] {
                        _this,
                        entity});
        }

        /// <remarks/>
        public System.IAsyncResult BeginUnmarkServiceProviderEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndUnmarkServiceProviderEntities.
            return this.BeginInvoke("UnmarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }

        /// <remarks/>
        public void EndUnmarkServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Completes the call and rethrows a failure.
            this.EndInvoke(asyncResult);
        }

        /// <remarks/>
        public void UnmarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            // Forwards with a null userState.
            this.UnmarkServiceProviderEntitiesAsync(_this, entity, null);
        }

        /// <remarks/>
        public void UnmarkServiceProviderEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            // Lazily creates and caches the delegate in
            // UnmarkServiceProviderEntitiesOperationCompleted.
            if ((this.UnmarkServiceProviderEntitiesOperationCompleted == null)) {
                this.UnmarkServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmarkServiceProviderEntitiesOperationCompleted);
            }
            // Background send; returns immediately.
            this.InvokeAsync("UnmarkServiceProviderEntities", new object[] {
                        _this,
                        entity}, this.UnmarkServiceProviderEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UnmarkServiceProviderEntitiesCompleted.
        /// </summary>
        private void OnUnmarkServiceProviderEntitiesOperationCompleted(object arg) {
            // Nothing is raised without subscribers.
            if ((this.UnmarkServiceProviderEntitiesCompleted != null)) {
                // The posted argument is InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, since there are no results.
                this.UnmarkServiceProviderEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] RetrieveServiceProviderEntities(ManagedObjectReference _this) {
            // Sends only the target reference.
            object[] results = this.Invoke("RetrieveServiceProviderEntities", new object[] {
                        _this});
            // Element 0 is the returned reference array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginRetrieveServiceProviderEntities(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start, to be paired with EndRetrieveServiceProviderEntities.
            return this.BeginInvoke("RetrieveServiceProviderEntities", new object[] {
                        _this}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference[] EndRetrieveServiceProviderEntities(System.IAsyncResult asyncResult) {
            // Waits and rethrows a failure.
            object[] results = this.EndInvoke(asyncResult);
            // Casts element 0 to the reference array.
            return ((ManagedObjectReference[])(results[0]));
        }

        /// <remarks/>
        public void RetrieveServiceProviderEntitiesAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RetrieveServiceProviderEntitiesAsync(_this, null);
        }

        /// <remarks/>
        public void RetrieveServiceProviderEntitiesAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates and caches the delegate in
            // RetrieveServiceProviderEntitiesOperationCompleted.
            if ((this.RetrieveServiceProviderEntitiesOperationCompleted == null)) {
                this.RetrieveServiceProviderEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveServiceProviderEntitiesOperationCompleted);
            }
            // Background send; completion is posted later.
            this.InvokeAsync("RetrieveServiceProviderEntities", new object[] {
                        _this}, this.RetrieveServiceProviderEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RetrieveServiceProviderEntitiesCompleted.
        /// </summary>
        private void OnRetrieveServiceProviderEntitiesOperationCompleted(object arg) {
            // Discarded without subscribers.
            if ((this.RetrieveServiceProviderEntitiesCompleted != null)) {
                // The cast matches what InvokeAsync posts.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the results array and error state to the typed arguments.
                this.RetrieveServiceProviderEntitiesCompleted(this, new RetrieveServiceProviderEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference prepareVcha_Task(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec) {
            // The string matches the lower-case method name exactly, which the lookup requires.
            // The wrapped request element also takes this name, so the operation is sent as
            // prepareVcha_Task with _this and networkSpec.
            object[] results = this.Invoke("prepareVcha_Task", new object[] {
                        _this,
                        networkSpec});
            // Returns the returnval reference as-is.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginprepareVcha_Task(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start. The names BeginprepareVcha_Task and EndprepareVcha_Task keep the
            // lower-case spelling, and the string still names the synchronous method.
            return this.BeginInvoke("prepareVcha_Task", new object[] {
                        _this,
                        networkSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndprepareVcha_Task(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and rethrows any failure.
            object[] results = this.EndInvoke(asyncResult);
            // Element 0 is the returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void prepareVcha_TaskAsync(ManagedObjectReference _this, VchaClusterNetworkSpec networkSpec) {
            // Forwards both arguments unchanged and adds a null userState.
            this.prepareVcha_TaskAsync(_this, networkSpec, null);
        }
    }
}

#pragma warning restore 1591
