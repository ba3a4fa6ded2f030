/*
 * Sends disk mapping, vSAN, option, compliance and profile operations as SOAP requests from the
 * partial VimService client proxy. Each operation comes in four forms on top of the base protocol
 * class: a blocking call through Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and
 * two event-based overloads through InvokeAsync. Every form passes the same operation name and the
 * same ordered argument array, so the wire format is fixed only by the attributes on the blocking
 * method. Most operations return a ManagedObjectReference or a data object or array, while
 * UpdateOptions, ClearComplianceStatus and DestroyProfile return nothing. For event-based calls, a
 * lazily created SendOrPostCallback field per operation routes completion into a private handler
 * that raises that operation's Completed event.
 */
namespace VimApi {
    public partial class VimService {
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnmountDiskMapping_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("mapping")] VsanHostDiskMapping[] mapping) {
            // Invoke finds this method's SOAP metadata by the name string, so the string must
            // match the method name exactly; renaming one without the other makes the call fail at
            // run time. Because mapping carries XmlElement, each array item is written as a
            // repeated mapping element with no wrapping element.
            object[] results = this.Invoke("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping});
            // results holds the deserialized response parts with the returnval element at index 0.
            // A SOAP fault is thrown by Invoke before this cast is reached, so a failed call never
            // returns null here.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnmountDiskMapping_Task(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned IAsyncResult must later be
            // passed to EndUnmountDiskMapping_Task to get the reference, and callback, if given,
            // runs when the response arrives.
            return this.BeginInvoke("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnmountDiskMapping_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits until the request begun above has finished, and any transport error
            // or SOAP fault is thrown here rather than from BeginUnmountDiskMapping_Task.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnmountDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping) {
            // A null userState gives the completion args no caller token, so overlapping calls of
            // this operation cannot be told apart in the event handler.
            this.UnmountDiskMapping_TaskAsync(_this, mapping, null);
        }
        
        /// <remarks/>
        public void UnmountDiskMapping_TaskAsync(ManagedObjectReference _this, VsanHostDiskMapping[] mapping, object userState) {
            // The delegate is created on the first event-based call and cached in this field, so
            // later calls reuse one instance bound to the private handler below.
            if ((this.UnmountDiskMapping_TaskOperationCompleted == null)) {
                this.UnmountDiskMapping_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountDiskMapping_TaskOperationCompleted);
            }
            // InvokeAsync returns at once. When the response or an error arrives, the cached
            // callback is posted through the synchronization context that was current at this
            // call, so a caller on a UI thread gets the event on that thread.
            this.InvokeAsync("UnmountDiskMapping_Task", new object[] {
                        _this,
                        mapping}, this.UnmountDiskMapping_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs built by the base class and rewraps its Results,
        /// Error, Cancelled flag and UserState in this operation's own event args type.
        /// </summary>
        private void OnUnmountDiskMapping_TaskOperationCompleted(object arg) {
            // With no subscriber, the completion, including any Error, is dropped. A handler must
            // therefore be attached before UnmountDiskMapping_TaskAsync is called, or neither the
            // result nor a failure is seen.
            if ((this.UnmountDiskMapping_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed on unchanged; picking out and casting index 0
                // is left to the event args class.
                this.UnmountDiskMapping_TaskCompleted(this, new UnmountDiskMapping_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as the operations around it. config is a single object, so it is written as
        /// one config element inside the request wrapper rather than as a repeated sequence.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UpdateVsan_Task(ManagedObjectReference _this, VsanHostConfigInfo config) {
            // The array order _this, config must follow the parameter order of the signature,
            // because Invoke maps array positions to the serialized parameters.
            object[] results = this.Invoke("UpdateVsan_Task", new object[] {
                        _this,
                        config});
            // Index 0 is the returnval element, deserialized as a ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVsan_Task(ManagedObjectReference _this, VsanHostConfigInfo config, System.AsyncCallback callback, object asyncState) {
            // Pair this with EndUpdateVsan_Task, so that the cast of index 0 matches the type this
            // operation returns.
            return this.BeginInvoke("UpdateVsan_Task", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUpdateVsan_Task(System.IAsyncResult asyncResult) {
            // Blocks until the begun call completes and throws any fault from it here.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateVsan_TaskAsync(ManagedObjectReference _this, VsanHostConfigInfo config) {
            // Delegates to the three-argument overload with a null userState.
            this.UpdateVsan_TaskAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateVsan_TaskAsync(ManagedObjectReference _this, VsanHostConfigInfo config, object userState) {
            // Created once and reused; it always points at OnUpdateVsan_TaskOperationCompleted.
            if ((this.UpdateVsan_TaskOperationCompleted == null)) {
                this.UpdateVsan_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVsan_TaskOperationCompleted);
            }
            // Completion is raised later through UpdateVsan_TaskCompleted, not returned from this
            // call.
            this.InvokeAsync("UpdateVsan_Task", new object[] {
                        _this,
                        config}, this.UpdateVsan_TaskOperationCompleted, userState);
        }
        
        private void OnUpdateVsan_TaskOperationCompleted(object arg) {
            // If nothing is subscribed, the result and any error of this call are lost.
            if ((this.UpdateVsan_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // userState is passed through untouched, so a caller that starts several updates
                // can match each event to its own request.
                this.UpdateVsan_TaskCompleted(this, new UpdateVsan_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The request element carries only the _this reference, and the reply's returnval is
        /// deserialized as a VsanHostClusterStatus object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VsanHostClusterStatus QueryHostStatus(ManagedObjectReference _this) {
            // A one-element argument array, because this operation takes no input besides the
            // target reference.
            object[] results = this.Invoke("QueryHostStatus", new object[] {
                        _this});
            // Returns the status object itself rather than a ManagedObjectReference, unlike the
            // operations above.
            return ((VsanHostClusterStatus)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHostStatus(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndQueryHostStatus with this IAsyncResult yields the
            // VsanHostClusterStatus.
            return this.BeginInvoke("QueryHostStatus", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public VsanHostClusterStatus EndQueryHostStatus(System.IAsyncResult asyncResult) {
            // Any fault raised by the server during the begun call is thrown from here.
            object[] results = this.EndInvoke(asyncResult);
            return ((VsanHostClusterStatus)(results[0]));
        }
        
        /// <remarks/>
        public void QueryHostStatusAsync(ManagedObjectReference _this) {
            // Same as the two-argument overload with no caller token.
            this.QueryHostStatusAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryHostStatusAsync(ManagedObjectReference _this, object userState) {
            // Lazily creates the cached completion delegate for QueryHostStatus on first use.
            if ((this.QueryHostStatusOperationCompleted == null)) {
                this.QueryHostStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostStatusOperationCompleted);
            }
            // Returns immediately; the status arrives later through QueryHostStatusCompleted.
            this.InvokeAsync("QueryHostStatus", new object[] {
                        _this}, this.QueryHostStatusOperationCompleted, userState);
        }
        
        private void OnQueryHostStatusOperationCompleted(object arg) {
            // A missing subscriber means the returned status and any error are silently discarded.
            if ((this.QueryHostStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on whole; the typed args class exposes the
                // VsanHostClusterStatus from it.
                this.QueryHostStatusCompleted(this, new QueryHostStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes three arguments; timeout is an int, so it is always written to the request,
        /// including when it is 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EvacuateVsanNode_Task(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout) {
            // Order matters: maintenanceSpec must stay before timeout, matching the signature,
            // because Invoke binds array entries to parameters by position.
            object[] results = this.Invoke("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout});
            // Index 0 holds the returned ManagedObjectReference from the returnval element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEvacuateVsanNode_Task(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout, System.AsyncCallback callback, object asyncState) {
            // Same three arguments in the same order as the blocking form, followed by the APM
            // callback and state.
            return this.BeginInvoke("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndEvacuateVsanNode_Task(System.IAsyncResult asyncResult) {
            // Finishes the begun call and throws any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void EvacuateVsanNode_TaskAsync(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout) {
            // Forwards timeout unchanged and adds a null userState.
            this.EvacuateVsanNode_TaskAsync(_this, maintenanceSpec, timeout, null);
        }
        
        /// <remarks/>
        public void EvacuateVsanNode_TaskAsync(ManagedObjectReference _this, HostMaintenanceSpec maintenanceSpec, int timeout, object userState) {
            // Delegate cached on first event-based call for this operation.
            if ((this.EvacuateVsanNode_TaskOperationCompleted == null)) {
                this.EvacuateVsanNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEvacuateVsanNode_TaskOperationCompleted);
            }
            // The argument array matches the blocking form exactly, so event-based and blocking
            // calls produce the same request.
            this.InvokeAsync("EvacuateVsanNode_Task", new object[] {
                        _this,
                        maintenanceSpec,
                        timeout}, this.EvacuateVsanNode_TaskOperationCompleted, userState);
        }
        
        private void OnEvacuateVsanNode_TaskOperationCompleted(object arg) {
            // Without a subscriber, the returned reference and any fault are dropped.
            if ((this.EvacuateVsanNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base class results in EvacuateVsanNode_TaskCompletedEventArgs for the
                // typed event.
                this.EvacuateVsanNode_TaskCompleted(this, new EvacuateVsanNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the target reference and reads a ManagedObjectReference from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RecommissionVsanNode_Task(ManagedObjectReference _this) {
            // Single-element argument array, because _this is the only input.
            object[] results = this.Invoke("RecommissionVsanNode_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRecommissionVsanNode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form; finish it with EndRecommissionVsanNode_Task.
            return this.BeginInvoke("RecommissionVsanNode_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRecommissionVsanNode_Task(System.IAsyncResult asyncResult) {
            // Waits for the begun call and throws any fault from it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RecommissionVsanNode_TaskAsync(ManagedObjectReference _this) {
            // Uses a null userState.
            this.RecommissionVsanNode_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void RecommissionVsanNode_TaskAsync(ManagedObjectReference _this, object userState) {
            // Creates the completion delegate once and keeps it in the field for reuse.
            if ((this.RecommissionVsanNode_TaskOperationCompleted == null)) {
                this.RecommissionVsanNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommissionVsanNode_TaskOperationCompleted);
            }
            // Completion is reported only through RecommissionVsanNode_TaskCompleted.
            this.InvokeAsync("RecommissionVsanNode_Task", new object[] {
                        _this}, this.RecommissionVsanNode_TaskOperationCompleted, userState);
        }
        
        private void OnRecommissionVsanNode_TaskOperationCompleted(object arg) {
            // Drops the outcome, errors included, when no handler is attached.
            if ((this.RecommissionVsanNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecommissionVsanNode_TaskCompleted(this, new RecommissionVsanNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// name is written as a single name element after _this. The reply is a sequence of
        /// returnval elements, deserialized as an OptionValue array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public OptionValue[] QueryOptions(ManagedObjectReference _this, string name) {
            // Argument order _this then name must match the signature.
            object[] results = this.Invoke("QueryOptions", new object[] {
                        _this,
                        name});
            // The array cast applies to index 0, where the serializer places the whole returnval
            // sequence.
            return ((OptionValue[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryOptions(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndQueryOptions returns the OptionValue array.
            return this.BeginInvoke("QueryOptions", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public OptionValue[] EndQueryOptions(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun query.
            object[] results = this.EndInvoke(asyncResult);
            return ((OptionValue[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryOptionsAsync(ManagedObjectReference _this, string name) {
            // Adds a null userState.
            this.QueryOptionsAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void QueryOptionsAsync(ManagedObjectReference _this, string name, object userState) {
            // Lazily creates the cached completion delegate for QueryOptions.
            if ((this.QueryOptionsOperationCompleted == null)) {
                this.QueryOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryOptionsOperationCompleted);
            }
            // Returns at once; the options arrive through QueryOptionsCompleted.
            this.InvokeAsync("QueryOptions", new object[] {
                        _this,
                        name}, this.QueryOptionsOperationCompleted, userState);
        }
        
        private void OnQueryOptionsOperationCompleted(object arg) {
            // With no subscriber, the options and any error are discarded.
            if ((this.QueryOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryOptionsCompleted(this, new QueryOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// No return attribute, because this operation has no result; changedValue is written as
        /// repeated changedValue elements with no wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateOptions(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("changedValue")] OptionValue[] changedValue) {
            // The array Invoke returns is ignored, so for this operation, returning without an
            // exception is the only sign of success.
            this.Invoke("UpdateOptions", new object[] {
                        _this,
                        changedValue});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateOptions(ManagedObjectReference _this, OptionValue[] changedValue, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateOptions", new object[] {
                        _this,
                        changedValue}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateOptions(System.IAsyncResult asyncResult) {
            // Must still be called: it is the only place a fault from the begun update is thrown.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue) {
            // Adds a null userState.
            this.UpdateOptionsAsync(_this, changedValue, null);
        }
        
        /// <remarks/>
        public void UpdateOptionsAsync(ManagedObjectReference _this, OptionValue[] changedValue, object userState) {
            // Creates the completion delegate on first use and caches it.
            if ((this.UpdateOptionsOperationCompleted == null)) {
                this.UpdateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOptionsOperationCompleted);
            }
            // Returns immediately; success or failure is reported only through
            // UpdateOptionsCompleted.
            this.InvokeAsync("UpdateOptions", new object[] {
                        _this,
                        changedValue}, this.UpdateOptionsOperationCompleted, userState);
        }
        
        private void OnUpdateOptionsOperationCompleted(object arg) {
            // Without a subscriber, a failed update goes unnoticed.
            if ((this.UpdateOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs, because there is no result: handlers see
                // only Error, Cancelled and UserState.
                this.UpdateOptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both array parameters carry XmlElement, so the request holds repeated profile elements
        /// followed by repeated entity elements, each without a wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckCompliance_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // profile must come before entity, matching the signature; swapping them would send
            // profiles as entities and entities as profiles.
            object[] results = this.Invoke("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity});
            // Index 0 is the returned ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckCompliance_Task(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form: profile, then entity.
            return this.BeginInvoke("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCheckCompliance_Task(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            // Adds a null userState.
            this.CheckCompliance_TaskAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void CheckCompliance_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // Lazily creates the cached completion delegate for CheckCompliance_Task.
            if ((this.CheckCompliance_TaskOperationCompleted == null)) {
                this.CheckCompliance_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCompliance_TaskOperationCompleted);
            }
            // Returns at once; the reference arrives through CheckCompliance_TaskCompleted.
            this.InvokeAsync("CheckCompliance_Task", new object[] {
                        _this,
                        profile,
                        entity}, this.CheckCompliance_TaskOperationCompleted, userState);
        }
        
        private void OnCheckCompliance_TaskOperationCompleted(object arg) {
            // With no subscriber, the reference and any error are lost.
            if ((this.CheckCompliance_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckCompliance_TaskCompleted(this, new CheckCompliance_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same profile and entity arrays as CheckCompliance_Task, but reads a
        /// ComplianceResult array from returnval instead of a reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ComplianceResult[] QueryComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // profile then entity, in signature order.
            object[] results = this.Invoke("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
            // Index 0 holds the deserialized ComplianceResult array.
            return ((ComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndQueryComplianceStatus returns the ComplianceResult array.
            return this.BeginInvoke("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public ComplianceResult[] EndQueryComplianceStatus(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun query.
            object[] results = this.EndInvoke(asyncResult);
            return ((ComplianceResult[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            // Adds a null userState.
            this.QueryComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void QueryComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.QueryComplianceStatusOperationCompleted == null)) {
                this.QueryComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryComplianceStatusOperationCompleted);
            }
            // Results arrive later through QueryComplianceStatusCompleted.
            this.InvokeAsync("QueryComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.QueryComplianceStatusOperationCompleted, userState);
        }
        
        private void OnQueryComplianceStatusOperationCompleted(object arg) {
            // Without a subscriber, the results and any error are discarded.
            if ((this.QueryComplianceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryComplianceStatusCompleted(this, new QueryComplianceStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same two repeated-element arrays as the compliance operations above, but with no return
        /// value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearComplianceStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profile")] ManagedObjectReference[] profile, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Nothing is read from Invoke's result; an exception is the only failure signal.
            this.Invoke("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginClearComplianceStatus(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking form.
            return this.BeginInvoke("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndClearComplianceStatus(System.IAsyncResult asyncResult) {
            // Must be called to see whether the begun call failed, since it has no result to
            // return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity) {
            // Adds a null userState.
            this.ClearComplianceStatusAsync(_this, profile, entity, null);
        }
        
        /// <remarks/>
        public void ClearComplianceStatusAsync(ManagedObjectReference _this, ManagedObjectReference[] profile, ManagedObjectReference[] entity, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.ClearComplianceStatusOperationCompleted == null)) {
                this.ClearComplianceStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearComplianceStatusOperationCompleted);
            }
            // Completion is reported only through ClearComplianceStatusCompleted.
            this.InvokeAsync("ClearComplianceStatus", new object[] {
                        _this,
                        profile,
                        entity}, this.ClearComplianceStatusOperationCompleted, userState);
        }
        
        private void OnClearComplianceStatusOperationCompleted(object arg) {
            // Without a subscriber, a failure of this call is never observed.
            if ((this.ClearComplianceStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, because the operation returns nothing.
                this.ClearComplianceStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// expressionName is written as repeated expressionName elements, followed by one profile
        /// element holding a single reference; the reply is a ProfileExpressionMetadata array.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileExpressionMetadata[] QueryExpressionMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("expressionName")] string[] expressionName, ManagedObjectReference profile) {
            // Order is expressionName then profile, matching the signature, even though here the
            // array comes first.
            object[] results = this.Invoke("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile});
            // Index 0 holds the deserialized metadata array.
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryExpressionMetadata(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndQueryExpressionMetadata returns the metadata array.
            return this.BeginInvoke("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileExpressionMetadata[] EndQueryExpressionMetadata(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun query.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileExpressionMetadata[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile) {
            // Adds a null userState.
            this.QueryExpressionMetadataAsync(_this, expressionName, profile, null);
        }
        
        /// <remarks/>
        public void QueryExpressionMetadataAsync(ManagedObjectReference _this, string[] expressionName, ManagedObjectReference profile, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.QueryExpressionMetadataOperationCompleted == null)) {
                this.QueryExpressionMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryExpressionMetadataOperationCompleted);
            }
            // Returns immediately; metadata arrives through QueryExpressionMetadataCompleted.
            this.InvokeAsync("QueryExpressionMetadata", new object[] {
                        _this,
                        expressionName,
                        profile}, this.QueryExpressionMetadataOperationCompleted, userState);
        }
        
        private void OnQueryExpressionMetadataOperationCompleted(object arg) {
            // Without a subscriber, the metadata and any error are dropped.
            if ((this.QueryExpressionMetadataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryExpressionMetadataCompleted(this, new QueryExpressionMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only _this and reads a ProfileDescription object from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ProfileDescription RetrieveDescription(ManagedObjectReference _this) {
            // Single-element argument array.
            object[] results = this.Invoke("RetrieveDescription", new object[] {
                        _this});
            return ((ProfileDescription)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveDescription(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndRetrieveDescription returns the ProfileDescription.
            return this.BeginInvoke("RetrieveDescription", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ProfileDescription EndRetrieveDescription(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ProfileDescription)(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveDescriptionAsync(ManagedObjectReference _this) {
            // Adds a null userState.
            this.RetrieveDescriptionAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveDescriptionAsync(ManagedObjectReference _this, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.RetrieveDescriptionOperationCompleted == null)) {
                this.RetrieveDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDescriptionOperationCompleted);
            }
            // The description arrives later through RetrieveDescriptionCompleted.
            this.InvokeAsync("RetrieveDescription", new object[] {
                        _this}, this.RetrieveDescriptionOperationCompleted, userState);
        }
        
        private void OnRetrieveDescriptionOperationCompleted(object arg) {
            // Without a subscriber, the description and any error are lost.
            if ((this.RetrieveDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveDescriptionCompleted(this, new RetrieveDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Void operation that sends only _this and expects no returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DestroyProfile(ManagedObjectReference _this) {
            // The result array is ignored; returning normally means the server raised no fault.
            this.Invoke("DestroyProfile", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDestroyProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form; EndDestroyProfile must be called to observe a failure.
            return this.BeginInvoke("DestroyProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndDestroyProfile(System.IAsyncResult asyncResult) {
            // Throws any fault from the begun call; there is nothing else to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void DestroyProfileAsync(ManagedObjectReference _this) {
            // Adds a null userState.
            this.DestroyProfileAsync(_this, null);
        }
        
        /// <remarks/>
        public void DestroyProfileAsync(ManagedObjectReference _this, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.DestroyProfileOperationCompleted == null)) {
                this.DestroyProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyProfileOperationCompleted);
            }
            // Completion is reported only through DestroyProfileCompleted.
            this.InvokeAsync("DestroyProfile", new object[] {
                        _this}, this.DestroyProfileOperationCompleted, userState);
        }
        
        private void OnDestroyProfileOperationCompleted(object arg) {
            // If no handler is attached, a failed call passes unnoticed.
            if ((this.DestroyProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs, as for the other void operations in this file,
                // carrying only Error, Cancelled and UserState.
                this.DestroyProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
