/*
 * Client-side SOAP proxy calls for host resource, swap, connection, maintenance, power and
 * memory-overhead operations, each offered in three calling styles built on
 * SoapHttpClientProtocol. The blocking form passes its arguments, in signature order, to Invoke,
 * and where the operation returns a value it casts the first entry of the reply array. The
 * Begin/End pair splits the same request around an IAsyncResult, so the End method must receive
 * the object that Begin returned. The Async form goes through InvokeAsync and caches one
 * SendOrPostCallback per operation in a field on first use; that callback turns the library's
 * InvokeCompletedEventArgs into the matching Completed event. Every operation names its target
 * through the ManagedObjectReference passed as _this.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Marks the method as a document/literal SOAP operation. The first argument is the
        /// SOAPAction header value, the parameters are wrapped in one element named after the
        /// operation in the urn:vim25 namespace, and the reply is read from that same namespace.
        /// Invoke, BeginInvoke and InvokeAsync read this attribute from the method whose name they
        /// are given, so the attribute must stay on this method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            // Invoke blocks until the reply arrives and throws on a SOAP fault or transport error.
            // The string must equal this method's own name, because the library uses it to find
            // the attributed method and its serialization mapping. The array must list the
            // arguments in the same order as the parameters.
            object[] results = this.Invoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo});
        }
        
        /// <summary>
        /// Starts the same request without blocking. The callback, if given, runs when the reply
        /// arrives, and asyncState is handed back through the returned IAsyncResult. The caller
        /// must later pass that IAsyncResult to EndUpdateSystemResources to finish the call.
        /// </summary>
        public System.IAsyncResult BeginUpdateSystemResources(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call begun by BeginUpdateSystemResources. It waits if the reply has not
        /// arrived yet, and it rethrows any fault from the server, so a failed call shows up only
        /// if this method is called.
        /// </summary>
        public void EndUpdateSystemResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Event-based form with no user state. It forwards null as userState, so handlers of
        /// UpdateSystemResourcesCompleted receive null and cannot tell overlapping calls apart.
        /// </summary>
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo) {
            this.UpdateSystemResourcesAsync(_this, resourceInfo, null);
        }
        
        public void UpdateSystemResourcesAsync(ManagedObjectReference _this, HostSystemResourceInfo resourceInfo, object userState) {
            // The completion delegate is created on the first call and kept in a field, so every
            // later call on this instance reuses the same delegate.
            if ((this.UpdateSystemResourcesOperationCompleted == null)) {
                this.UpdateSystemResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemResourcesOperationCompleted);
            }
            // InvokeAsync returns at once and later posts the cached delegate with the outcome. A
            // non-null userState that is already in use by a pending call on this instance is
            // rejected by the library, so give each outstanding call its own state object.
            this.InvokeAsync("UpdateSystemResources", new object[] {
                        _this,
                        resourceInfo}, this.UpdateSystemResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call ends, with arg being the library's
        /// InvokeCompletedEventArgs. If no handler is subscribed, the outcome, including any error,
        /// is dropped. The operation returns nothing, so only Error, Cancelled and UserState are
        /// copied into a plain AsyncCompletedEventArgs.
        /// </summary>
        private void OnUpdateSystemResourcesOperationCompleted(object arg) {
            if ((this.UpdateSystemResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSystemResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same SOAP binding as the operation above; only the wrapper element name, which
        /// comes from the method name, differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemSwapConfiguration(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig) {
            // Sends the target reference and the swap configuration as the two children of the
            // wrapper element. Nothing here checks either argument for null; both go to the
            // serializer as they are.
            object[] results = this.Invoke("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig});
        }
        
        /// <summary>
        /// Non-blocking start of the swap configuration call. Pair it with
        /// EndUpdateSystemSwapConfiguration and the IAsyncResult it returns.
        /// </summary>
        public System.IAsyncResult BeginUpdateSystemSwapConfiguration(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the call and rethrows any server fault. There is no result to hand back.
        /// </summary>
        public void EndUpdateSystemSwapConfiguration(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Convenience overload that passes a null user state.
        /// </summary>
        public void UpdateSystemSwapConfigurationAsync(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig) {
            this.UpdateSystemSwapConfigurationAsync(_this, sysSwapConfig, null);
        }
        
        public void UpdateSystemSwapConfigurationAsync(ManagedObjectReference _this, HostSystemSwapConfiguration sysSwapConfig, object userState) {
            // This operation has its own cached delegate field, created on the first asynchronous
            // call.
            if ((this.UpdateSystemSwapConfigurationOperationCompleted == null)) {
                this.UpdateSystemSwapConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemSwapConfigurationOperationCompleted);
            }
            // Because each operation has its own delegate and Completed event, handlers for this
            // call never fire for UpdateSystemResources, and the reverse.
            this.InvokeAsync("UpdateSystemSwapConfiguration", new object[] {
                        _this,
                        sysSwapConfig}, this.UpdateSystemSwapConfigurationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateSystemSwapConfigurationCompleted only when a handler is attached. It
        /// carries just the error, cancellation and user state, because there is no return value.
        /// </summary>
        private void OnUpdateSystemSwapConfigurationOperationCompleted(object arg) {
            if ((this.UpdateSystemSwapConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSystemSwapConfigurationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return attribute on the next line tells the serializer that the reply value is the
        /// element named returnval inside the response wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec) {
            // Three arguments go out in this order: target, connection spec, reconnect spec.
            // Neither spec is checked for null here.
            object[] results = this.Invoke("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec});
            // Index 0 of the reply array is the returnval element, cast to ManagedObjectReference.
            // The method returns as soon as the reply is parsed; it does not follow or poll the
            // returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start with the same three arguments in the same order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginReconnectHost_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke yields the same reply array that Invoke would, so the result is read from
        /// index 0 exactly as in the blocking form. Any fault is rethrown here.
        /// </summary>
        public ManagedObjectReference EndReconnectHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards a null user state to the full overload.
        /// </summary>
        public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec) {
            this.ReconnectHost_TaskAsync(_this, cnxSpec, reconnectSpec, null);
        }
        
        public void ReconnectHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, HostSystemReconnectSpec reconnectSpec, object userState) {
            // Creates the completion delegate once per instance, on the first call.
            if ((this.ReconnectHost_TaskOperationCompleted == null)) {
                this.ReconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconnectHost_TaskOperationCompleted);
            }
            // The argument array must match the blocking method's parameter order, because the
            // serializer maps entries to parameters by position.
            this.InvokeAsync("ReconnectHost_Task", new object[] {
                        _this,
                        cnxSpec,
                        reconnectSpec}, this.ReconnectHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this handler passes invokeArgs.Results into
        /// ReconnectHost_TaskCompletedEventArgs, so subscribers can read the returned reference.
        /// With no subscriber, the result is discarded.
        /// </summary>
        private void OnReconnectHost_TaskOperationCompleted(object arg) {
            if ((this.ReconnectHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconnectHost_TaskCompleted(this, new ReconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference, so the request wrapper carries a single child element.
        /// The reply is read from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisconnectHost_Task(ManagedObjectReference _this) {
            // A one-element argument array. A null _this is not checked here.
            object[] results = this.Invoke("DisconnectHost_Task", new object[] {
                        _this});
            // Casts the first reply entry to the reference type, as the other reference-returning
            // operations do.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndDisconnectHost_Task.
        /// </summary>
        public System.IAsyncResult BeginDisconnectHost_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisconnectHost_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same reply layout as the blocking form and rethrows faults.
        /// </summary>
        public ManagedObjectReference EndDisconnectHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DisconnectHost_TaskAsync(ManagedObjectReference _this) {
            // Null user state overload.
            this.DisconnectHost_TaskAsync(_this, null);
        }
        
        public void DisconnectHost_TaskAsync(ManagedObjectReference _this, object userState) {
            // Creates the cached delegate on first use.
            if ((this.DisconnectHost_TaskOperationCompleted == null)) {
                this.DisconnectHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectHost_TaskOperationCompleted);
            }
            // Begins the request and returns at once; the outcome arrives through the cached
            // delegate.
            this.InvokeAsync("DisconnectHost_Task", new object[] {
                        _this}, this.DisconnectHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands invokeArgs.Results to DisconnectHost_TaskCompletedEventArgs, but only when
        /// DisconnectHost_TaskCompleted has a subscriber.
        /// </summary>
        private void OnDisconnectHost_TaskOperationCompleted(object arg) {
            if ((this.DisconnectHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisconnectHost_TaskCompleted(this, new DisconnectHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// In the blocking signature, evacuatePoweredOffVmsSpecified is marked XmlIgnore. Under the
        /// XmlSerializer Specified convention it is not sent itself; it decides whether
        /// evacuatePoweredOffVms is written. With false, that element is left out of the request
        /// whatever its value; with true, the given value is sent. timeout and maintenanceSpec have
        /// no such flag.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, [System.Xml.Serialization.XmlIgnoreAttribute()] bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec) {
            // The Specified flag still sits in the argument array at its signature position,
            // because entries are matched to parameters by position. Dropping it would shift
            // maintenanceSpec into the wrong slot.
            object[] results = this.Invoke("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec});
            // Returns the reference from returnval without waiting on it.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// This signature and the Async ones lack the XmlIgnore marker on the flag. The library
        /// takes the mapping from the attributed blocking method named in the call, so the flag
        /// behaves the same on all three paths.
        /// </summary>
        public System.IAsyncResult BeginEnterMaintenanceMode_Task(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and casts index 0, matching the blocking form.
        /// </summary>
        public ManagedObjectReference EndEnterMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Passes a null user state through, with all five arguments in order.
        /// </summary>
        public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec) {
            this.EnterMaintenanceMode_TaskAsync(_this, timeout, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, maintenanceSpec, null);
        }
        
        public void EnterMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, HostMaintenanceSpec maintenanceSpec, object userState) {
            // Creates the cached delegate on first use.
            if ((this.EnterMaintenanceMode_TaskOperationCompleted == null)) {
                this.EnterMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnterMaintenanceMode_TaskOperationCompleted);
            }
            // Same five-entry array as the blocking call. For example, evacuatePoweredOffVms true
            // with evacuatePoweredOffVmsSpecified false still sends no evacuate element.
            this.InvokeAsync("EnterMaintenanceMode_Task", new object[] {
                        _this,
                        timeout,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified,
                        maintenanceSpec}, this.EnterMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps Results, Error, Cancelled and UserState in
        /// EnterMaintenanceMode_TaskCompletedEventArgs for subscribers.
        /// </summary>
        private void OnEnterMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.EnterMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EnterMaintenanceMode_TaskCompleted(this, new EnterMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// timeout has no Specified companion, so its value is always written, 0 included.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout) {
            // Two-entry array: the target, then timeout.
            object[] results = this.Invoke("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout});
            // Casts the returnval entry to ManagedObjectReference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; pair it with EndExitMaintenanceMode_Task.
        /// </summary>
        public System.IAsyncResult BeginExitMaintenanceMode_Task(ManagedObjectReference _this, int timeout, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows faults and returns index 0 of the reply.
        /// </summary>
        public ManagedObjectReference EndExitMaintenanceMode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout) {
            this.ExitMaintenanceMode_TaskAsync(_this, timeout, null);
        }
        
        public void ExitMaintenanceMode_TaskAsync(ManagedObjectReference _this, int timeout, object userState) {
            // Creates the cached delegate on first use.
            if ((this.ExitMaintenanceMode_TaskOperationCompleted == null)) {
                this.ExitMaintenanceMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExitMaintenanceMode_TaskOperationCompleted);
            }
            // Starts the request with the same argument order as the blocking form.
            this.InvokeAsync("ExitMaintenanceMode_Task", new object[] {
                        _this,
                        timeout}, this.ExitMaintenanceMode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the reply through ExitMaintenanceMode_TaskCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnExitMaintenanceMode_TaskOperationCompleted(object arg) {
            if ((this.ExitMaintenanceMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ExitMaintenanceMode_TaskCompleted(this, new ExitMaintenanceMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// force is a plain bool with no Specified flag, so both true and false are always sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference RebootHost_Task(ManagedObjectReference _this, bool force) {
            // Two-entry array: the target, then force.
            object[] results = this.Invoke("RebootHost_Task", new object[] {
                        _this,
                        force});
            // Returns the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndRebootHost_Task.
        /// </summary>
        public System.IAsyncResult BeginRebootHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RebootHost_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads index 0 of the reply after any fault has been rethrown.
        /// </summary>
        public ManagedObjectReference EndRebootHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force) {
            this.RebootHost_TaskAsync(_this, force, null);
        }
        
        public void RebootHost_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            // Creates the cached delegate on first use.
            if ((this.RebootHost_TaskOperationCompleted == null)) {
                this.RebootHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRebootHost_TaskOperationCompleted);
            }
            // Starts the request and returns at once.
            this.InvokeAsync("RebootHost_Task", new object[] {
                        _this,
                        force}, this.RebootHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RebootHost_TaskCompleted with the reply parts only if a handler exists.
        /// </summary>
        private void OnRebootHost_TaskOperationCompleted(object arg) {
            if ((this.RebootHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RebootHost_TaskCompleted(this, new RebootHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the reboot operation; only the operation name in the wrapper element and
        /// SOAP call differs, so each string below must stay in step with this method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ShutdownHost_Task(ManagedObjectReference _this, bool force) {
            // Target and force, in signature order.
            object[] results = this.Invoke("ShutdownHost_Task", new object[] {
                        _this,
                        force});
            // Casts the first reply entry.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndShutdownHost_Task.
        /// </summary>
        public System.IAsyncResult BeginShutdownHost_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ShutdownHost_Task", new object[] {
                        _this,
                        force}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns index 0.
        /// </summary>
        public ManagedObjectReference EndShutdownHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force) {
            this.ShutdownHost_TaskAsync(_this, force, null);
        }
        
        public void ShutdownHost_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
            // Creates the cached delegate on first use.
            if ((this.ShutdownHost_TaskOperationCompleted == null)) {
                this.ShutdownHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnShutdownHost_TaskOperationCompleted);
            }
            // Starts the request with the cached completion delegate.
            this.InvokeAsync("ShutdownHost_Task", new object[] {
                        _this,
                        force}, this.ShutdownHost_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results into ShutdownHost_TaskCompletedEventArgs for subscribers.
        /// </summary>
        private void OnShutdownHost_TaskOperationCompleted(object arg) {
            if ((this.ShutdownHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ShutdownHost_TaskCompleted(this, new ShutdownHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// timeoutSec is always sent. evacuatePoweredOffVms is written only when
        /// evacuatePoweredOffVmsSpecified is true, which is the same Specified rule as the
        /// maintenance-mode call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, [System.Xml.Serialization.XmlIgnoreAttribute()] bool evacuatePoweredOffVmsSpecified) {
            // Four entries, with the flag kept in third-plus-one position so that positional
            // mapping lines up with the signature.
            object[] results = this.Invoke("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified});
            // Returns the reference parsed from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; the flag works here as in the blocking form because the mapping
        /// comes from that method.
        /// </summary>
        public System.IAsyncResult BeginPowerDownHostToStandBy_Task(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns index 0.
        /// </summary>
        public ManagedObjectReference EndPowerDownHostToStandBy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified) {
            this.PowerDownHostToStandBy_TaskAsync(_this, timeoutSec, evacuatePoweredOffVms, evacuatePoweredOffVmsSpecified, null);
        }
        
        public void PowerDownHostToStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, bool evacuatePoweredOffVms, bool evacuatePoweredOffVmsSpecified, object userState) {
            // Creates the cached delegate on first use.
            if ((this.PowerDownHostToStandBy_TaskOperationCompleted == null)) {
                this.PowerDownHostToStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerDownHostToStandBy_TaskOperationCompleted);
            }
            // Starts the request with the four arguments in order.
            this.InvokeAsync("PowerDownHostToStandBy_Task", new object[] {
                        _this,
                        timeoutSec,
                        evacuatePoweredOffVms,
                        evacuatePoweredOffVmsSpecified}, this.PowerDownHostToStandBy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the reply parts in PowerDownHostToStandBy_TaskCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnPowerDownHostToStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerDownHostToStandBy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerDownHostToStandBy_TaskCompleted(this, new PowerDownHostToStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target and timeoutSec, both always sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference PowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec) {
            // Two-entry array in signature order.
            object[] results = this.Invoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec});
            // Casts the returnval entry.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndPowerUpHostFromStandBy_Task.
        /// </summary>
        public System.IAsyncResult BeginPowerUpHostFromStandBy_Task(ManagedObjectReference _this, int timeoutSec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns index 0.
        /// </summary>
        public ManagedObjectReference EndPowerUpHostFromStandBy_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec) {
            this.PowerUpHostFromStandBy_TaskAsync(_this, timeoutSec, null);
        }
        
        public void PowerUpHostFromStandBy_TaskAsync(ManagedObjectReference _this, int timeoutSec, object userState) {
            // Creates the cached delegate on first use.
            if ((this.PowerUpHostFromStandBy_TaskOperationCompleted == null)) {
                this.PowerUpHostFromStandBy_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPowerUpHostFromStandBy_TaskOperationCompleted);
            }
            // Starts the request and returns at once.
            this.InvokeAsync("PowerUpHostFromStandBy_Task", new object[] {
                        _this,
                        timeoutSec}, this.PowerUpHostFromStandBy_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PowerUpHostFromStandBy_TaskCompleted with the reply parts only if subscribed.
        /// </summary>
        private void OnPowerUpHostFromStandBy_TaskOperationCompleted(object arg) {
            if ((this.PowerUpHostFromStandBy_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PowerUpHostFromStandBy_TaskCompleted(this, new PowerUpHostFromStandBy_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a long read from returnval. videoRamSizeSpecified follows the Specified rule, so
        /// with false the videoRamSize element is left out. For example, (host, 4096, 0, false, 2)
        /// sends memorySize 4096 and numVcpus 2 with no videoRamSize element. memorySize and
        /// numVcpus are always sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, [System.Xml.Serialization.XmlIgnoreAttribute()] bool videoRamSizeSpecified, int numVcpus) {
            // Five entries in signature order, with the flag directly after the value it governs.
            object[] results = this.Invoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus});
            // The cast unboxes the first reply entry to long. Unlike the reference-returning
            // operations, this result cannot come back as null.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start with the same five arguments.
        /// </summary>
        public System.IAsyncResult BeginQueryMemoryOverhead(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes index 0 to long once the reply is in; faults are rethrown before that.
        /// </summary>
        public long EndQueryMemoryOverhead(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Null user state overload.
        /// </summary>
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus) {
            this.QueryMemoryOverheadAsync(_this, memorySize, videoRamSize, videoRamSizeSpecified, numVcpus, null);
        }
        
        public void QueryMemoryOverheadAsync(ManagedObjectReference _this, long memorySize, int videoRamSize, bool videoRamSizeSpecified, int numVcpus, object userState) {
            // Creates the cached delegate on first use.
            if ((this.QueryMemoryOverheadOperationCompleted == null)) {
                this.QueryMemoryOverheadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMemoryOverheadOperationCompleted);
            }
            // Starts the request; the long result reaches subscribers through
            // QueryMemoryOverheadCompletedEventArgs.
            this.InvokeAsync("QueryMemoryOverhead", new object[] {
                        _this,
                        memorySize,
                        videoRamSize,
                        videoRamSizeSpecified,
                        numVcpus}, this.QueryMemoryOverheadOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies Results into QueryMemoryOverheadCompletedEventArgs so handlers can read the long;
        /// with no handler, the result is dropped.
        /// </summary>
        private void OnQueryMemoryOverheadOperationCompleted(object arg) {
            if ((this.QueryMemoryOverheadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryMemoryOverheadCompleted(this, new QueryMemoryOverheadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a whole VirtualMachineConfigInfo instead of separate size and CPU arguments. The
        /// object is serialized as one child element, and the reply is again a long from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public long QueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            // Two-entry array: the target, then the configuration object, which is not checked for
            // null here.
            object[] results = this.Invoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo});
            // Unboxes the first reply entry to long.
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start; finish it with EndQueryMemoryOverheadEx.
        /// </summary>
        public System.IAsyncResult BeginQueryMemoryOverheadEx(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryMemoryOverheadEx", new object[] {
                        _this,
                        vmConfigInfo}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call, rethrows any fault and unboxes index 0.
        /// </summary>
        public long EndQueryMemoryOverheadEx(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        public void QueryMemoryOverheadExAsync(ManagedObjectReference _this, VirtualMachineConfigInfo vmConfigInfo) {
            // Forwards to the three-argument overload with a null user state, so completion
            // handlers see UserState as null.
            this.QueryMemoryOverheadExAsync(_this, vmConfigInfo, null);
        }
    }
}
