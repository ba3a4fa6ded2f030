/*
 * Sends a run of remote operations to a SOAP endpoint and hands each reply back to the caller.
 * Every operation is offered in three calling styles, all built on the SoapHttpClientProtocol base
 * class: a blocking method over Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and two
 * event-based Async overloads over InvokeAsync. The Async style creates one SendOrPostCallback per
 * operation on first use, keeps it in an instance field, and routes completion through a private
 * handler. That handler wraps the raw InvokeCompletedEventArgs in a typed event-args object and
 * raises the operation's Completed event. Each request packs its arguments into an object array in
 * declared parameter order, and each reply with a value is read from the first slot of the result
 * array.
 */
namespace VimService {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        private void OnCreateDatacenterOperationCompleted(object arg) {
            // Runs when an asynchronous CreateDatacenter call finishes, posted through the
            // synchronization context that InvokeAsync captured. If no handler is attached, the
            // outcome, including any error, is dropped: it is neither raised nor thrown.
            if ((this.CreateDatacenterCompleted != null)) {
                // The base class passes the completion data as a plain object. It is always an
                // InvokeCompletedEventArgs carrying the deserialized results, the error, the
                // cancellation flag and the caller's user state, so this cast does not fail.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // All four pieces are passed on unchanged, so subscribers can check Error and
                // Cancelled before they read the typed result.
                this.CreateDatacenterCompleted(this, new CreateDatacenterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference UnregisterAndDestroy_Task(ManagedObjectReference _this) {
            // Invoke uses the method-name string to find this method's SOAP attributes by
            // reflection, so the string must match the attributed method exactly. It blocks until
            // the reply is deserialized and throws when the server answers with a fault. With the
            // wrapped style, the single argument becomes a child of one request element named
            // after the operation.
            object[] results = this.Invoke("UnregisterAndDestroy_Task", new object[] {
                        _this});
            // The response wrapper holds one returnval element, so the result array has a single
            // slot. The cast relies on the serializer having built a ManagedObjectReference from
            // that element.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterAndDestroy_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the same exchange without blocking the caller. The callback runs when the
            // exchange completes, and asyncState is exposed as the AsyncState of the returned
            // IAsyncResult.
            return this.BeginInvoke("UnregisterAndDestroy_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndUnregisterAndDestroy_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any fault, so it must get
            // the IAsyncResult returned by BeginUnregisterAndDestroy_Task.
            object[] results = this.EndInvoke(asyncResult);
            // Reads the reply the same way the blocking path does: slot zero, cast to the
            // reference type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this) {
            // Passes a null user state. Completions from such calls cannot be told apart by state,
            // and CancelAsync cannot single this call out.
            this.UnregisterAndDestroy_TaskAsync(_this, null);
        }
        
        /// <remarks/>
        public void UnregisterAndDestroy_TaskAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is built only the first time this path runs on the instance.
            // Later calls reuse the stored delegate instead of allocating a new one.
            if ((this.UnregisterAndDestroy_TaskOperationCompleted == null)) {
                this.UnregisterAndDestroy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterAndDestroy_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and later posts the stored
            // delegate back to it. For several calls to be pending at once, each must have a
            // distinct non-null userState, because the base class tracks pending calls by that
            // object.
            this.InvokeAsync("UnregisterAndDestroy_Task", new object[] {
                        _this}, this.UnregisterAndDestroy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Connects the base class's untyped completion callback to the public
        /// UnregisterAndDestroy_TaskCompleted event. It is reached only through the delegate
        /// created in UnregisterAndDestroy_TaskAsync.
        /// </summary>
        private void OnUnregisterAndDestroy_TaskOperationCompleted(object arg) {
            if ((this.UnregisterAndDestroy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // UnregisterAndDestroy_TaskCompletedEventArgs receives the raw results array, so
                // the typed result is read from it, not from this handler.
                this.UnregisterAndDestroy_TaskCompleted(this, new UnregisterAndDestroy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDVS_Task(ManagedObjectReference _this, DVSCreateSpec spec) {
            // Sends two arguments in order: the target reference, then the create spec. Each
            // becomes a child element of the wrapped request, and swapping them in this array
            // would misalign them against the serializer's parameter layout.
            object[] results = this.Invoke("CreateDVS_Task", new object[] {
                        _this,
                        spec});
            // A non-null reply reference can be passed as _this to later calls in this class.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDVS_Task(ManagedObjectReference _this, DVSCreateSpec spec, System.AsyncCallback callback, object asyncState) {
            // The overload has no serialization attributes of its own. BeginInvoke finds the
            // layout by looking up the blocking CreateDVS_Task method by name, so both must stay
            // in step.
            return this.BeginInvoke("CreateDVS_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateDVS_Task(System.IAsyncResult asyncResult) {
            // Rethrows a server fault here, not at Begin time, so the exception of a failed create
            // shows up only when this method is called.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateDVS_TaskAsync(ManagedObjectReference _this, DVSCreateSpec spec) {
            // Shorthand for the overload below, with no user state.
            this.CreateDVS_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void CreateDVS_TaskAsync(ManagedObjectReference _this, DVSCreateSpec spec, object userState) {
            // Creates the completion delegate once per instance and caches it in the field checked
            // here.
            if ((this.CreateDVS_TaskOperationCompleted == null)) {
                this.CreateDVS_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDVS_TaskOperationCompleted);
            }
            // The array passed here must match the blocking method's array element for element.
            // Both go through the same serializer layout, which is found under the name
            // "CreateDVS_Task".
            this.InvokeAsync("CreateDVS_Task", new object[] {
                        _this,
                        spec}, this.CreateDVS_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured context. A caller that never subscribes to
        /// CreateDVS_TaskCompleted gets no signal that the call finished or failed.
        /// </summary>
        private void OnCreateDVS_TaskOperationCompleted(object arg) {
            if ((this.CreateDVS_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the result array, error, cancellation flag and user state to the typed
                // args so subscribers read the reference from one place.
                this.CreateDVS_TaskCompleted(this, new CreateDVS_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateStoragePod(ManagedObjectReference _this, string name) {
            // The name string is the second child of the request element. This operation shares
            // the single-reference reply shape of the _Task operations around it.
            object[] results = this.Invoke("CreateStoragePod", new object[] {
                        _this,
                        name});
            // Casts the lone returnval element to a reference, as the other single-reference
            // operations in this class do.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateStoragePod(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            // Begins the storage-pod request. The returned IAsyncResult must later go to
            // EndCreateStoragePod exactly once to collect the reply or the fault.
            return this.BeginInvoke("CreateStoragePod", new object[] {
                        _this,
                        name}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCreateStoragePod(System.IAsyncResult asyncResult) {
            // Blocks until completion if the exchange is still under way.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CreateStoragePodAsync(ManagedObjectReference _this, string name) {
            this.CreateStoragePodAsync(_this, name, null);
        }
        
        /// <remarks/>
        public void CreateStoragePodAsync(ManagedObjectReference _this, string name, object userState) {
            // The check-then-assign gives one delegate instance per client object. Each operation
            // has its own field, so completions of different operations never share a handler.
            if ((this.CreateStoragePodOperationCompleted == null)) {
                this.CreateStoragePodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateStoragePodOperationCompleted);
            }
            // The cached delegate is passed with the arguments, so completion always lands in
            // OnCreateStoragePodOperationCompleted.
            this.InvokeAsync("CreateStoragePod", new object[] {
                        _this,
                        name}, this.CreateStoragePodOperationCompleted, userState);
        }
        
        private void OnCreateStoragePodOperationCompleted(object arg) {
            if ((this.CreateStoragePodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds CreateStoragePodCompletedEventArgs from the completion data, so
                // subscribers see the reply reference through the typed event.
                this.CreateStoragePodCompleted(this, new CreateStoragePodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference BatchAddStandaloneHosts_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("newHosts")] FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected) {
            // The XmlElement attribute on newHosts writes the array as repeated newHosts elements
            // with no enclosing array element. With two host specs, the request body holds _this,
            // two newHosts elements, compResSpec and addConnected, in that order. The bool is a
            // value type and is written as given.
            object[] results = this.Invoke("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected});
            // One reference comes back for the whole batch, whatever the number of host specs
            // sent.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBatchAddStandaloneHosts_Task(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected, System.AsyncCallback callback, object asyncState) {
            // The array is passed without attributes here. Flattening still applies because
            // BeginInvoke reads the attribute from the blocking method of the same name.
            return this.BeginInvoke("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndBatchAddStandaloneHosts_Task(System.IAsyncResult asyncResult) {
            // Collects the single reference the batch call returns, or throws the fault that ended
            // the call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void BatchAddStandaloneHosts_TaskAsync(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected) {
            // Adds a null user state and defers to the full overload.
            this.BatchAddStandaloneHosts_TaskAsync(_this, newHosts, compResSpec, addConnected, null);
        }
        
        /// <remarks/>
        public void BatchAddStandaloneHosts_TaskAsync(ManagedObjectReference _this, FolderNewHostSpec[] newHosts, ComputeResourceConfigSpec compResSpec, bool addConnected, object userState) {
            if ((this.BatchAddStandaloneHosts_TaskOperationCompleted == null)) {
                // Delegate created on first use only and reused by later batch calls on this
                // instance.
                this.BatchAddStandaloneHosts_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchAddStandaloneHosts_TaskOperationCompleted);
            }
            // The four arguments keep the blocking method's order, which the serializer relies on
            // to pair values with parameter elements.
            this.InvokeAsync("BatchAddStandaloneHosts_Task", new object[] {
                        _this,
                        newHosts,
                        compResSpec,
                        addConnected}, this.BatchAddStandaloneHosts_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion of the batch call is reported only through
        /// BatchAddStandaloneHosts_TaskCompleted. Without a subscriber, a failed batch raises no
        /// exception anywhere.
        /// </summary>
        private void OnBatchAddStandaloneHosts_TaskOperationCompleted(object arg) {
            if ((this.BatchAddStandaloneHosts_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BatchAddStandaloneHosts_TaskCompleted(this, new BatchAddStandaloneHosts_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference BatchAddHostsToCluster_Task(ManagedObjectReference _this, ManagedObjectReference cluster, [System.Xml.Serialization.XmlElementAttribute("newHosts")] FolderNewHostSpec[] newHosts, [System.Xml.Serialization.XmlElementAttribute("existingHosts")] ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState) {
            // Six arguments in fixed order. The target and cluster references come first, then the
            // flattened newHosts and existingHosts arrays, each written as repeated elements, then
            // compResSpec and the desiredState string. For one new host and two existing hosts,
            // the body has _this, cluster, one newHosts, two existingHosts, compResSpec and
            // desiredState.
            object[] results = this.Invoke("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState});
            // Whatever mix of new and existing hosts is sent, the reply is one reference read from
            // slot zero.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBatchAddHostsToCluster_Task(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState, System.AsyncCallback callback, object asyncState) {
            // Uses the blocking method's attribute layout, found by the name
            // "BatchAddHostsToCluster_Task", so changes to that method's parameters must be copied
            // here.
            return this.BeginInvoke("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndBatchAddHostsToCluster_Task(System.IAsyncResult asyncResult) {
            // Returns the reference from the completed call, or rethrows the fault that ended it.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void BatchAddHostsToCluster_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState) {
            this.BatchAddHostsToCluster_TaskAsync(_this, cluster, newHosts, existingHosts, compResSpec, desiredState, null);
        }
        
        /// <remarks/>
        public void BatchAddHostsToCluster_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState, object userState) {
            // The cached delegate for this operation is created lazily, the same way as for the
            // others.
            if ((this.BatchAddHostsToCluster_TaskOperationCompleted == null)) {
                this.BatchAddHostsToCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchAddHostsToCluster_TaskOperationCompleted);
            }
            // Passes the six arguments in the same order as the blocking call, along with the
            // stored delegate and the caller's user state.
            this.InvokeAsync("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState}, this.BatchAddHostsToCluster_TaskOperationCompleted, userState);
        }
        
        private void OnBatchAddHostsToCluster_TaskOperationCompleted(object arg) {
            if ((this.BatchAddHostsToCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results through, so BatchAddHostsToCluster_TaskCompletedEventArgs
                // exposes the returned reference to subscribers.
                this.BatchAddHostsToCluster_TaskCompleted(this, new BatchAddHostsToCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string RegisterHealthUpdateProvider(ManagedObjectReference _this, string name, [System.Xml.Serialization.XmlElementAttribute("healthUpdateInfo")] HealthUpdateInfo[] healthUpdateInfo) {
            // healthUpdateInfo is flattened into repeated healthUpdateInfo elements after the
            // target reference and the name string.
            object[] results = this.Invoke("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo});
            // Unlike the reference-returning operations above, this one reads its returnval
            // element as a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterHealthUpdateProvider(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo, System.AsyncCallback callback, object asyncState) {
            // Starts the registration without blocking. Serialization details come from the
            // blocking method of the same name.
            return this.BeginInvoke("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterHealthUpdateProvider(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Gives the string reply, or throws the fault that ended the call.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterHealthUpdateProviderAsync(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo) {
            this.RegisterHealthUpdateProviderAsync(_this, name, healthUpdateInfo, null);
        }
        
        /// <remarks/>
        public void RegisterHealthUpdateProviderAsync(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo, object userState) {
            // One completion delegate per instance, created the first time this path is used.
            if ((this.RegisterHealthUpdateProviderOperationCompleted == null)) {
                this.RegisterHealthUpdateProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterHealthUpdateProviderOperationCompleted);
            }
            this.InvokeAsync("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo}, this.RegisterHealthUpdateProviderOperationCompleted, userState);
        }
        
        private void OnRegisterHealthUpdateProviderOperationCompleted(object arg) {
            if ((this.RegisterHealthUpdateProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // RegisterHealthUpdateProviderCompletedEventArgs gets the raw results, from which
                // the returned string is exposed.
                this.RegisterHealthUpdateProviderCompleted(this, new RegisterHealthUpdateProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UnregisterHealthUpdateProvider(ManagedObjectReference _this, string providerId) {
            // A void operation with no return attribute. Whatever Invoke returns is discarded, but
            // a server fault still surfaces here as an exception.
            this.Invoke("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterHealthUpdateProvider(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnregisterHealthUpdateProvider(System.IAsyncResult asyncResult) {
            // Nothing is returned, yet this call is still what surfaces a failure of the exchange,
            // so skipping it leaves errors unseen.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnregisterHealthUpdateProviderAsync(ManagedObjectReference _this, string providerId) {
            this.UnregisterHealthUpdateProviderAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void UnregisterHealthUpdateProviderAsync(ManagedObjectReference _this, string providerId, object userState) {
            if ((this.UnregisterHealthUpdateProviderOperationCompleted == null)) {
                // Created once and reused, like the other completion delegates.
                this.UnregisterHealthUpdateProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterHealthUpdateProviderOperationCompleted);
            }
            // Sends the target reference and provider id with the cached delegate and caller
            // state.
            this.InvokeAsync("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId}, this.UnregisterHealthUpdateProviderOperationCompleted, userState);
        }
        
        private void OnUnregisterHealthUpdateProviderOperationCompleted(object arg) {
            if ((this.UnregisterHealthUpdateProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Because the operation returns nothing, the plain AsyncCompletedEventArgs is used
                // and invokeArgs.Results is not passed on. Subscribers get only the error, the
                // cancellation flag and the user state.
                this.UnregisterHealthUpdateProviderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryProviderList(ManagedObjectReference _this) {
            // The only argument is the target reference. The reply is a list of strings.
            object[] results = this.Invoke("QueryProviderList", new object[] {
                        _this});
            // The returnval content is cast to a string array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProviderList(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begins the list query. The returned IAsyncResult goes to EndQueryProviderList.
            return this.BeginInvoke("QueryProviderList", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryProviderList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Reads the string array from slot zero, as the blocking path does.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryProviderListAsync(ManagedObjectReference _this) {
            this.QueryProviderListAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProviderListAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryProviderListOperationCompleted == null)) {
                // Delegate for the list query, created on first use and kept in its own field.
                this.QueryProviderListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProviderListOperationCompleted);
            }
            this.InvokeAsync("QueryProviderList", new object[] {
                        _this}, this.QueryProviderListOperationCompleted, userState);
        }
        
        private void OnQueryProviderListOperationCompleted(object arg) {
            if ((this.QueryProviderListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryProviderListCompletedEventArgs receives the raw results that hold the
                // string array.
                this.QueryProviderListCompleted(this, new QueryProviderListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool HasProvider(ManagedObjectReference _this, string id) {
            // Sends the target reference and the id to look up.
            object[] results = this.Invoke("HasProvider", new object[] {
                        _this,
                        id});
            // This cast unboxes a value type, where the other casts in this class are reference
            // conversions.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasProvider(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // Same request, started without blocking. The answer is collected by EndHasProvider.
            return this.BeginInvoke("HasProvider", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndHasProvider(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Unboxes the reply exactly as the blocking HasProvider does.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void HasProviderAsync(ManagedObjectReference _this, string id) {
            this.HasProviderAsync(_this, id, null);
        }
        
        /// <remarks/>
        public void HasProviderAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.HasProviderOperationCompleted == null)) {
                // Built once per instance, then reused for each HasProviderAsync call.
                this.HasProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasProviderOperationCompleted);
            }
            this.InvokeAsync("HasProvider", new object[] {
                        _this,
                        id}, this.HasProviderOperationCompleted, userState);
        }
        
        private void OnHasProviderOperationCompleted(object arg) {
            if ((this.HasProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // HasProviderCompletedEventArgs keeps the raw results that carry the boolean
                // answer.
                this.HasProviderCompleted(this, new HasProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryProviderName(ManagedObjectReference _this, string id) {
            // Sends the target reference and the id. The reply is a string.
            object[] results = this.Invoke("QueryProviderName", new object[] {
                        _this,
                        id});
            // Reads the reply string from the single returnval slot.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProviderName(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // Serialization comes from the blocking QueryProviderName method, matched by name.
            return this.BeginInvoke("QueryProviderName", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryProviderName(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Throws the fault if the call failed. Otherwise it returns the reply string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryProviderNameAsync(ManagedObjectReference _this, string id) {
            this.QueryProviderNameAsync(_this, id, null);
        }
        
        /// <remarks/>
        public void QueryProviderNameAsync(ManagedObjectReference _this, string id, object userState) {
            if ((this.QueryProviderNameOperationCompleted == null)) {
                // Created lazily and reused, one per instance.
                this.QueryProviderNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProviderNameOperationCompleted);
            }
            this.InvokeAsync("QueryProviderName", new object[] {
                        _this,
                        id}, this.QueryProviderNameOperationCompleted, userState);
        }
        
        private void OnQueryProviderNameOperationCompleted(object arg) {
            if ((this.QueryProviderNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryProviderNameCompletedEventArgs exposes the string reply from the results
                // array.
                this.QueryProviderNameCompleted(this, new QueryProviderNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HealthUpdateInfo[] QueryHealthUpdateInfos(ManagedObjectReference _this, string providerId) {
            // Sends the target and the provider id. The reply is an array of HealthUpdateInfo.
            object[] results = this.Invoke("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId});
            // Casts the returnval content to a HealthUpdateInfo array.
            return ((HealthUpdateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHealthUpdateInfos(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Starts the same query without blocking. EndQueryHealthUpdateInfos collects the
            // array.
            return this.BeginInvoke("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public HealthUpdateInfo[] EndQueryHealthUpdateInfos(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Reads slot zero as the array type, matching the blocking path.
            return ((HealthUpdateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryHealthUpdateInfosAsync(ManagedObjectReference _this, string providerId) {
            this.QueryHealthUpdateInfosAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void QueryHealthUpdateInfosAsync(ManagedObjectReference _this, string providerId, object userState) {
            if ((this.QueryHealthUpdateInfosOperationCompleted == null)) {
                // Cached delegate for this operation, created on first use.
                this.QueryHealthUpdateInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHealthUpdateInfosOperationCompleted);
            }
            this.InvokeAsync("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId}, this.QueryHealthUpdateInfosOperationCompleted, userState);
        }
        
        private void OnQueryHealthUpdateInfosOperationCompleted(object arg) {
            if ((this.QueryHealthUpdateInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // QueryHealthUpdateInfosCompletedEventArgs carries the raw results that hold the
                // array.
                this.QueryHealthUpdateInfosCompleted(this, new QueryHealthUpdateInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddMonitoredEntities(ManagedObjectReference _this, string providerId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            // entities is flattened into repeated entities elements after the provider id. The
            // call returns nothing, so only a fault, thrown as an exception, shows that it did not
            // succeed.
            this.Invoke("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddMonitoredEntities(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            // Layout comes from the blocking AddMonitoredEntities method, found by name, including
            // the flattening of entities.
            return this.BeginInvoke("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddMonitoredEntities(System.IAsyncResult asyncResult) {
            // Must be called with the matching IAsyncResult to observe any fault of the add call.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities) {
            // Uses a null user state.
            this.AddMonitoredEntitiesAsync(_this, providerId, entities, null);
        }
        
        /// <remarks/>
        public void AddMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, object userState) {
            if ((this.AddMonitoredEntitiesOperationCompleted == null)) {
                // Delegate created once per instance and reused.
                this.AddMonitoredEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddMonitoredEntitiesOperationCompleted);
            }
            // Same three arguments in the same order as the blocking call.
            this.InvokeAsync("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, this.AddMonitoredEntitiesOperationCompleted, userState);
        }
        
        private void OnAddMonitoredEntitiesOperationCompleted(object arg) {
            if ((this.AddMonitoredEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to carry, so plain AsyncCompletedEventArgs is raised with just error,
                // cancellation and user state.
                this.AddMonitoredEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveMonitoredEntities(ManagedObjectReference _this, string providerId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            // Mirrors AddMonitoredEntities in shape: target, provider id, then the flattened
            // entities, with no reply value.
            this.Invoke("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveMonitoredEntities(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            // Begins the removal. Serialization metadata comes from the blocking method of the
            // same name.
            return this.BeginInvoke("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveMonitoredEntities(System.IAsyncResult asyncResult) {
            // Completes the removal and rethrows any fault. There is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities) {
            this.RemoveMonitoredEntitiesAsync(_this, providerId, entities, null);
        }
        
        /// <remarks/>
        public void RemoveMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, object userState) {
            if ((this.RemoveMonitoredEntitiesOperationCompleted == null)) {
                // The stored delegate for removal is separate from the one for adding, so the two
                // operations complete through different handlers.
                this.RemoveMonitoredEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveMonitoredEntitiesOperationCompleted);
            }
            this.InvokeAsync("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, this.RemoveMonitoredEntitiesOperationCompleted, userState);
        }
        
        private void OnRemoveMonitoredEntitiesOperationCompleted(object arg) {
            if ((this.RemoveMonitoredEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The removal returns nothing, so only the error, cancellation flag and user state
                // reach subscribers.
                this.RemoveMonitoredEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryMonitoredEntities(ManagedObjectReference _this, string providerId) {
            // Sends the target and provider id. The reply is an array of references.
            object[] results = this.Invoke("QueryMonitoredEntities", new object[] {
                        _this,
                        providerId});
            // Casts the returnval content to a ManagedObjectReference array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMonitoredEntities(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Starts the query without blocking. The returned IAsyncResult carries asyncState and
            // must be kept to collect the result.
            return this.BeginInvoke("QueryMonitoredEntities", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
    }
}
