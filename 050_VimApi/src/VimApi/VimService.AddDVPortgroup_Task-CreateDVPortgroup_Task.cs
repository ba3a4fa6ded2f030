/*
 * Wraps operations of the urn:vim25 SOAP service as methods on a SoapHttpClientProtocol proxy, and
 * exposes each operation in three calling styles that share one operation name. The synchronous
 * method carries the SOAP and XML attributes and calls Invoke. The Begin/End pair reaches the same
 * operation through BeginInvoke and EndInvoke. The ...Async overloads call InvokeAsync with a
 * SendOrPostCallback that is created on first use, and that callback later raises a ...Completed
 * event. Every call sends the target object first as _this, then the operation's own arguments in
 * declaration order; value-returning operations hand back the ManagedObjectReference found in
 * results[0].
 */
namespace VimApi {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Runs as the SendOrPostCallback for asynchronous MergeDvs_Task calls. It repackages the
        /// base class's completion data into MergeDvs_TaskCompletedEventArgs, carrying the raw
        /// Results array, Error, the Cancelled flag and the caller's UserState.
        /// </summary>
        private void OnMergeDvs_TaskOperationCompleted(object arg) {
            // When no handler is attached, the completion is dropped here, including any Error it
            // carries, so an InvokeAsync caller who never subscribed gets no word of a failure.
            if ((this.MergeDvs_TaskCompleted != null)) {
                // The cast holds because InvokeAsync passes InvokeCompletedEventArgs to the
                // callback it was given; handing this method any other object would throw
                // InvalidCastException.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // For a failed or cancelled call, Error or Cancelled is set and Results should not
                // be relied on, so handlers check those two first.
                this.MergeDvs_TaskCompleted(this, new MergeDvs_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddDVPortgroup_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("spec")] DVPortgroupConfigSpec[] spec) {
            // The string passed to Invoke must match the name of this attributed method, because
            // the base class looks up the SOAP action, namespaces and parameter serialization by
            // that name. The array order must match the parameter list, because values are mapped
            // by position.
            object[] results = this.Invoke("AddDVPortgroup_Task", new object[] {
                        _this,
                        spec});
            // Wrapped style returns one entry per output value, so the single returnval element
            // lands at index 0. A SOAP fault throws from Invoke as a SoapException before this
            // cast is reached.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginAddDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, System.AsyncCallback callback, object asyncState) {
            // Starts the same AddDVPortgroup_Task request without blocking. The callback, when not
            // null, runs on completion, and asyncState comes back through the returned
            // IAsyncResult. The result must then be collected with EndAddDVPortgroup_Task.
            return this.BeginInvoke("AddDVPortgroup_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }

        /// <remarks/>
        public ManagedObjectReference EndAddDVPortgroup_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running. Errors that arose while the request
            // was in flight, including faults, are rethrown here rather than from the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // Same extraction as the synchronous path: returnval is the first and only entry of
            // the results array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void AddDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec) {
            // Passes null userState, so the completed event cannot tell this call apart from other
            // pending ones, and CancelAsync cannot single it out.
            this.AddDVPortgroup_TaskAsync(_this, spec, null);
        }
        
        /// <remarks/>
        public void AddDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, object userState) {
            // The callback delegate is built on first use and then kept in the field, so every
            // later AddDVPortgroup_TaskAsync call on this proxy instance reuses the same instance.
            if ((this.AddDVPortgroup_TaskOperationCompleted == null)) {
                this.AddDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDVPortgroup_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and posts
            // AddDVPortgroup_TaskOperationCompleted back to it. The completed event therefore runs
            // on that context, such as a UI thread, rather than on a network thread.
            this.InvokeAsync("AddDVPortgroup_Task", new object[] {
                        _this,
                        spec}, this.AddDVPortgroup_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the generic completion into AddDVPortgroup_TaskCompletedEventArgs and raises
        /// AddDVPortgroup_TaskCompleted. In this style a failed call is reported through Error
        /// rather than thrown.
        /// </summary>
        private void OnAddDVPortgroup_TaskOperationCompleted(object arg) {
            // Checking for subscribers first avoids a NullReferenceException when no handler is
            // attached; in that case the outcome is discarded.
            if ((this.AddDVPortgroup_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // userState is copied through unchanged, so a handler serving several concurrent
                // calls can match this completion to the call that started it.
                this.AddDVPortgroup_TaskCompleted(this, new AddDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveDVPort_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKey")] string[] portKey, string destinationPortgroupKey) {
            // Sends three values in order: the target, the portKey array, and the destination key.
            // The XmlElementAttribute writes the array as repeated portKey elements with no
            // wrapping element, and the destination key becomes a single element named after its
            // parameter.
            object[] results = this.Invoke("MoveDVPort_Task", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey});
            // The reference comes from the returnval element named by the return attribute above;
            // if that element name changed, deserialization would not find the value.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMoveDVPort_Task(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, System.AsyncCallback callback, object asyncState) {
            // Argument order matches MoveDVPort_Task, whose serialization metadata BeginInvoke
            // reuses by looking up the name "MoveDVPort_Task".
            return this.BeginInvoke("MoveDVPort_Task", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndMoveDVPort_Task(System.IAsyncResult asyncResult) {
            // Must be given the IAsyncResult returned by BeginMoveDVPort_Task. EndInvoke blocks
            // until that request finishes and then yields its results array.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void MoveDVPort_TaskAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey) {
            // Forwards with a null userState for callers that need no correlation or cancellation
            // handle.
            this.MoveDVPort_TaskAsync(_this, portKey, destinationPortgroupKey, null);
        }
        
        /// <remarks/>
        public void MoveDVPort_TaskAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, object userState) {
            // The field is shared by every MoveDVPort_TaskAsync call on this proxy instance, so
            // the delegate is created only once per instance.
            if ((this.MoveDVPort_TaskOperationCompleted == null)) {
                this.MoveDVPort_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDVPort_TaskOperationCompleted);
            }
            // Each call starts its own request, and completions arrive through
            // MoveDVPort_TaskCompleted as requests finish, which may be in a different order from
            // the calls.
            this.InvokeAsync("MoveDVPort_Task", new object[] {
                        _this,
                        portKey,
                        destinationPortgroupKey}, this.MoveDVPort_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises MoveDVPort_TaskCompleted with typed event args built from the generic
        /// InvokeCompletedEventArgs, following the same null-check-then-raise sequence as the other
        /// handlers.
        /// </summary>
        private void OnMoveDVPort_TaskOperationCompleted(object arg) {
            if ((this.MoveDVPort_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveDVPort_TaskCompleted(this, new MoveDVPort_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateDvsCapability(ManagedObjectReference _this, DVSCapability capability) {
            // The operation declares no return value and no return attribute, so the results array
            // from Invoke is ignored. A fault still throws from Invoke, which makes a normal
            // return the only sign of success.
            this.Invoke("UpdateDvsCapability", new object[] {
                        _this,
                        capability});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateDvsCapability(ManagedObjectReference _this, DVSCapability capability, System.AsyncCallback callback, object asyncState) {
            // capability is a single object, serialized as one element named after the parameter
            // inside the wrapper element.
            return this.BeginInvoke("UpdateDvsCapability", new object[] {
                        _this,
                        capability}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateDvsCapability(System.IAsyncResult asyncResult) {
            // There is nothing to return, but EndInvoke must still be called: a fault from the
            // request is rethrown only here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateDvsCapabilityAsync(ManagedObjectReference _this, DVSCapability capability) {
            // Forwards with null userState, as the other short overloads do.
            this.UpdateDvsCapabilityAsync(_this, capability, null);
        }
        
        /// <remarks/>
        public void UpdateDvsCapabilityAsync(ManagedObjectReference _this, DVSCapability capability, object userState) {
            // Creates the completion delegate once for this operation and keeps it in its own
            // field, separate from every other operation's.
            if ((this.UpdateDvsCapabilityOperationCompleted == null)) {
                this.UpdateDvsCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDvsCapabilityOperationCompleted);
            }
            // Completion is routed to OnUpdateDvsCapabilityOperationCompleted through the delegate
            // stored just above.
            this.InvokeAsync("UpdateDvsCapability", new object[] {
                        _this,
                        capability}, this.UpdateDvsCapabilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// The operation has no result, so completion uses plain AsyncCompletedEventArgs, which
        /// carries only Error, Cancelled and UserState; invokeArgs.Results is not passed on.
        /// </summary>
        private void OnUpdateDvsCapabilityOperationCompleted(object arg) {
            if ((this.UpdateDvsCapabilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDvsCapabilityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureDVPort_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("port")] DVPortConfigSpec[] port) {
            // Each DVPortConfigSpec in port becomes its own port element in the request body, in
            // array order.
            object[] results = this.Invoke("ReconfigureDVPort_Task", new object[] {
                        _this,
                        port});
            // Returns the returnval reference; the port specs themselves are not echoed back.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginReconfigureDVPort_Task(ManagedObjectReference _this, DVPortConfigSpec[] port, System.AsyncCallback callback, object asyncState) {
            // Begins the ReconfigureDVPort_Task request; pair it with EndReconfigureDVPort_Task
            // using the returned IAsyncResult.
            return this.BeginInvoke("ReconfigureDVPort_Task", new object[] {
                        _this,
                        port}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndReconfigureDVPort_Task(System.IAsyncResult asyncResult) {
            // Blocks until the request completes, then rethrows any fault before the cast below is
            // attempted.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ReconfigureDVPort_TaskAsync(ManagedObjectReference _this, DVPortConfigSpec[] port) {
            // Delegates to the userState overload with null.
            this.ReconfigureDVPort_TaskAsync(_this, port, null);
        }
        
        /// <remarks/>
        public void ReconfigureDVPort_TaskAsync(ManagedObjectReference _this, DVPortConfigSpec[] port, object userState) {
            // Lazy creation of the delegate, shared by all ReconfigureDVPort_TaskAsync calls on
            // this instance.
            if ((this.ReconfigureDVPort_TaskOperationCompleted == null)) {
                this.ReconfigureDVPort_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDVPort_TaskOperationCompleted);
            }
            // The request runs in the background; its outcome arrives only through
            // ReconfigureDVPort_TaskCompleted.
            this.InvokeAsync("ReconfigureDVPort_Task", new object[] {
                        _this,
                        port}, this.ReconfigureDVPort_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in ReconfigureDVPort_TaskCompletedEventArgs when a handler is
        /// attached, and drops it otherwise.
        /// </summary>
        private void OnReconfigureDVPort_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureDVPort_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureDVPort_TaskCompleted(this, new ReconfigureDVPort_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshDVPortState(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKeys")] string[] portKeys) {
            // XmlSerializer writes no portKeys elements for either a null or an empty array, so
            // both send the same request body.
            this.Invoke("RefreshDVPortState", new object[] {
                        _this,
                        portKeys});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRefreshDVPortState(ManagedObjectReference _this, string[] portKeys, System.AsyncCallback callback, object asyncState) {
            // Two values only, target and keys, in the same order as the synchronous method's
            // parameters.
            return this.BeginInvoke("RefreshDVPortState", new object[] {
                        _this,
                        portKeys}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRefreshDVPortState(System.IAsyncResult asyncResult) {
            // Void end call; it exists so that errors from the request can surface to the caller.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RefreshDVPortStateAsync(ManagedObjectReference _this, string[] portKeys) {
            // Delegates with null userState.
            this.RefreshDVPortStateAsync(_this, portKeys, null);
        }
        
        /// <remarks/>
        public void RefreshDVPortStateAsync(ManagedObjectReference _this, string[] portKeys, object userState) {
            // Builds the RefreshDVPortState completion delegate on first use.
            if ((this.RefreshDVPortStateOperationCompleted == null)) {
                this.RefreshDVPortStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDVPortStateOperationCompleted);
            }
            // Posts completion to OnRefreshDVPortStateOperationCompleted on the captured
            // synchronization context.
            this.InvokeAsync("RefreshDVPortState", new object[] {
                        _this,
                        portKeys}, this.RefreshDVPortStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no result to carry, completion uses AsyncCompletedEventArgs, the same as the other
        /// void operations here.
        /// </summary>
        private void OnRefreshDVPortStateOperationCompleted(object arg) {
            if ((this.RefreshDVPortStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshDVPortStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RectifyDvsHost_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // hosts holds ManagedObjectReference values of the same type as _this, and each is
            // written as its own hosts element.
            object[] results = this.Invoke("RectifyDvsHost_Task", new object[] {
                        _this,
                        hosts});
            // Returns the reference from returnval at index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRectifyDvsHost_Task(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            // Begins RectifyDvsHost_Task with the same argument order as the synchronous method.
            return this.BeginInvoke("RectifyDvsHost_Task", new object[] {
                        _this,
                        hosts}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndRectifyDvsHost_Task(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any error before extracting the single result.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void RectifyDvsHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
            // Delegates with null userState.
            this.RectifyDvsHost_TaskAsync(_this, hosts, null);
        }
        
        /// <remarks/>
        public void RectifyDvsHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
            // Creates the completion delegate once per proxy instance.
            if ((this.RectifyDvsHost_TaskOperationCompleted == null)) {
                this.RectifyDvsHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRectifyDvsHost_TaskOperationCompleted);
            }
            // Starts the request; the outcome arrives through RectifyDvsHost_TaskCompleted.
            this.InvokeAsync("RectifyDvsHost_Task", new object[] {
                        _this,
                        hosts}, this.RectifyDvsHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds RectifyDvsHost_TaskCompletedEventArgs from the generic completion and raises the
        /// event only when it has subscribers.
        /// </summary>
        private void OnRectifyDvsHost_TaskOperationCompleted(object arg) {
            if ((this.RectifyDvsHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RectifyDvsHost_TaskCompleted(this, new RectifyDvsHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DVSNetworkResourcePoolConfigSpec[] configSpec) {
            // UpdateNetworkResourcePool and AddNetworkResourcePool take the same parameter type
            // and differ only in the name string passed to Invoke. A mistyped name would send the
            // specs to the wrong operation or fail the metadata lookup.
            this.Invoke("UpdateNetworkResourcePool", new object[] {
                        _this,
                        configSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateNetworkResourcePool(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
            // Each DVSNetworkResourcePoolConfigSpec is written as a repeated configSpec element.
            return this.BeginInvoke("UpdateNetworkResourcePool", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateNetworkResourcePool(System.IAsyncResult asyncResult) {
            // Void end call; it is still needed so that a failure of the update is seen.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec) {
            // Delegates with null userState.
            this.UpdateNetworkResourcePoolAsync(_this, configSpec, null);
        }
        
        /// <remarks/>
        public void UpdateNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, object userState) {
            // Creates the delegate on first use and reuses it afterwards.
            if ((this.UpdateNetworkResourcePoolOperationCompleted == null)) {
                this.UpdateNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateNetworkResourcePoolOperationCompleted);
            }
            // The completion goes to OnUpdateNetworkResourcePoolOperationCompleted.
            this.InvokeAsync("UpdateNetworkResourcePool", new object[] {
                        _this,
                        configSpec}, this.UpdateNetworkResourcePoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateNetworkResourcePoolCompleted with AsyncCompletedEventArgs, since there is
        /// no result to expose.
        /// </summary>
        private void OnUpdateNetworkResourcePoolOperationCompleted(object arg) {
            if ((this.UpdateNetworkResourcePoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DVSNetworkResourcePoolConfigSpec[] configSpec) {
            // Same shape as UpdateNetworkResourcePool; only the operation name differs, so the
            // correct string here is what selects the add operation.
            this.Invoke("AddNetworkResourcePool", new object[] {
                        _this,
                        configSpec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddNetworkResourcePool(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
            // Begins AddNetworkResourcePool; the caller must pair it with
            // EndAddNetworkResourcePool.
            return this.BeginInvoke("AddNetworkResourcePool", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddNetworkResourcePool(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request; nothing is returned on success.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec) {
            // Delegates with null userState.
            this.AddNetworkResourcePoolAsync(_this, configSpec, null);
        }
        
        /// <remarks/>
        public void AddNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, object userState) {
            // Creates the completion delegate once per proxy instance.
            if ((this.AddNetworkResourcePoolOperationCompleted == null)) {
                this.AddNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNetworkResourcePoolOperationCompleted);
            }
            // Starts the request; its outcome is reported only through
            // AddNetworkResourcePoolCompleted.
            this.InvokeAsync("AddNetworkResourcePool", new object[] {
                        _this,
                        configSpec}, this.AddNetworkResourcePoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Error, Cancelled and UserState through plain AsyncCompletedEventArgs.
        /// </summary>
        private void OnAddNetworkResourcePoolOperationCompleted(object arg) {
            if ((this.AddNetworkResourcePoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
            // Each string in key becomes its own key element; a null or empty array writes none.
            this.Invoke("RemoveNetworkResourcePool", new object[] {
                        _this,
                        key});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveNetworkResourcePool(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
            // Argument order matches RemoveNetworkResourcePool, whose metadata is found by that
            // name.
            return this.BeginInvoke("RemoveNetworkResourcePool", new object[] {
                        _this,
                        key}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveNetworkResourcePool(System.IAsyncResult asyncResult) {
            // Void end call that surfaces errors from the removal.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveNetworkResourcePoolAsync(ManagedObjectReference _this, string[] key) {
            // Delegates with null userState.
            this.RemoveNetworkResourcePoolAsync(_this, key, null);
        }
        
        /// <remarks/>
        public void RemoveNetworkResourcePoolAsync(ManagedObjectReference _this, string[] key, object userState) {
            // Creates the delegate on first use.
            if ((this.RemoveNetworkResourcePoolOperationCompleted == null)) {
                this.RemoveNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveNetworkResourcePoolOperationCompleted);
            }
            // The completion goes to OnRemoveNetworkResourcePoolOperationCompleted on the caller's
            // context.
            this.InvokeAsync("RemoveNetworkResourcePool", new object[] {
                        _this,
                        key}, this.RemoveNetworkResourcePoolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveNetworkResourcePoolCompleted without a result, because the operation
        /// returns none.
        /// </summary>
        private void OnRemoveNetworkResourcePoolOperationCompleted(object arg) {
            if ((this.RemoveNetworkResourcePoolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DvsReconfigureVmVnicNetworkResourcePool_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DvsVmVnicResourcePoolConfigSpec[] configSpec) {
            // Each DvsVmVnicResourcePoolConfigSpec becomes its own configSpec element, the same
            // element name the network resource pool operations use but with a different type.
            object[] results = this.Invoke("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                        _this,
                        configSpec});
            // Returns the returnval reference found at index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDvsReconfigureVmVnicNetworkResourcePool_Task(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
            // Begins the request with the target followed by the spec array.
            return this.BeginInvoke("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                        _this,
                        configSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDvsReconfigureVmVnicNetworkResourcePool_Task(System.IAsyncResult asyncResult) {
            // Blocks until the request is done and rethrows any error before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec) {
            // Delegates with null userState.
            this.DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(_this, configSpec, null);
        }
        
        /// <remarks/>
        public void DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec, object userState) {
            // Creates this operation's completion delegate once and keeps it.
            if ((this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted == null)) {
                this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted);
            }
            // Starts the request; completion is posted back through the stored delegate.
            this.InvokeAsync("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                        _this,
                        configSpec}, this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds the typed completion args from the four generic values and raises the event when
        /// someone is listening.
        /// </summary>
        private void OnDvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted(object arg) {
            if ((this.DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted(this, new DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EnableNetworkResourceManagement(ManagedObjectReference _this, bool enable) {
            // enable is written as an XML Schema boolean element, with text true or false.
            this.Invoke("EnableNetworkResourceManagement", new object[] {
                        _this,
                        enable});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEnableNetworkResourceManagement(ManagedObjectReference _this, bool enable, System.AsyncCallback callback, object asyncState) {
            // Begins the request; the bool is boxed into the argument array like every other
            // value.
            return this.BeginInvoke("EnableNetworkResourceManagement", new object[] {
                        _this,
                        enable}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndEnableNetworkResourceManagement(System.IAsyncResult asyncResult) {
            // Void end call that surfaces any error from the request.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void EnableNetworkResourceManagementAsync(ManagedObjectReference _this, bool enable) {
            // Delegates with null userState.
            this.EnableNetworkResourceManagementAsync(_this, enable, null);
        }
        
        /// <remarks/>
        public void EnableNetworkResourceManagementAsync(ManagedObjectReference _this, bool enable, object userState) {
            // Creates the delegate on first use.
            if ((this.EnableNetworkResourceManagementOperationCompleted == null)) {
                this.EnableNetworkResourceManagementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableNetworkResourceManagementOperationCompleted);
            }
            // Starts the request; its outcome is reported only through
            // EnableNetworkResourceManagementCompleted.
            this.InvokeAsync("EnableNetworkResourceManagement", new object[] {
                        _this,
                        enable}, this.EnableNetworkResourceManagementOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion carries no result, only Error, Cancelled and UserState.
        /// </summary>
        private void OnEnableNetworkResourceManagementOperationCompleted(object arg) {
            if ((this.EnableNetworkResourceManagementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnableNetworkResourceManagementCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVSRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
            // entityBackup is a single object, written as one element named after the parameter.
            object[] results = this.Invoke("DVSRollback_Task", new object[] {
                        _this,
                        entityBackup});
            // Returns the returnval reference at index 0.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDVSRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup, System.AsyncCallback callback, object asyncState) {
            // Begins DVSRollback_Task with the target followed by the backup configuration.
            return this.BeginInvoke("DVSRollback_Task", new object[] {
                        _this,
                        entityBackup}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndDVSRollback_Task(System.IAsyncResult asyncResult) {
            // Waits for the request and rethrows any error before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void DVSRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
            // Delegates with null userState.
            this.DVSRollback_TaskAsync(_this, entityBackup, null);
        }
        
        /// <remarks/>
        public void DVSRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup, object userState) {
            // Creates the completion delegate once per proxy instance.
            if ((this.DVSRollback_TaskOperationCompleted == null)) {
                this.DVSRollback_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSRollback_TaskOperationCompleted);
            }
            // Starts the request; the result arrives through DVSRollback_TaskCompleted.
            this.InvokeAsync("DVSRollback_Task", new object[] {
                        _this,
                        entityBackup}, this.DVSRollback_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DVSRollback_TaskCompleted with typed args built from the generic completion when
        /// a handler is attached.
        /// </summary>
        private void OnDVSRollback_TaskOperationCompleted(object arg) {
            if ((this.DVSRollback_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DVSRollback_TaskCompleted(this, new DVSRollback_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CreateDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            // Unlike AddDVPortgroup_Task, which takes an array, this operation takes one
            // DVPortgroupConfigSpec. The parameter therefore needs no XmlElementAttribute and is
            // written as a single spec element.
            object[] results = this.Invoke("CreateDVPortgroup_Task", new object[] {
                        _this,
                        spec});
            // Returns the reference from returnval, the first and only entry of the results.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCreateDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Begins CreateDVPortgroup_Task using the same name and argument order as the
            // synchronous method, so both reach the same serialization metadata.
            return this.BeginInvoke("CreateDVPortgroup_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
    }
}
