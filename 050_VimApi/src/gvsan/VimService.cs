/*
 * Client-side SOAP proxy methods for host storage, flash-cache, network-adapter and internal
 * storage-query operations, all passing through the Invoke, BeginInvoke/EndInvoke and InvokeAsync
 * machinery of SoapHttpClientProtocol. Each remote operation comes in up to four forms: a blocking
 * call, an IAsyncResult Begin/End pair, and an event-based Async overload pair whose completion is
 * routed through a private On…OperationCompleted handler. The first argument of every call is the
 * ManagedObjectReference that names the server-side object to act on, and it is sent as the first
 * element of the request. The event-based forms share per-operation SendOrPostCallback fields on
 * this instance, created lazily on first use and reused for later calls. Operations that return a
 * value cast element zero of the result array, while void operations discard the array.
 */
namespace gvsan {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The SOAPAction header carries the first string, and Wrapped style means the request body
        /// is one element named after the operation in the urn:vim25 namespace, with each argument
        /// as a child element in the order of the object array below. The response element's child
        /// named returnval becomes the return value, and because disconnectSpec carries
        /// XmlElementAttribute, an array of two specs is sent as two sibling disconnectSpec
        /// elements with no enclosing array element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisconnectNvmeControllerEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("disconnectSpec")] HostNvmeDisconnectSpec[] disconnectSpec) {
            // Invoke serializes the argument array in order, blocks until the HTTP response
            // arrives, and throws a SoapException when the server answers with a fault, so no
            // result is returned in that case.
            object[] results = this.Invoke("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec});
            // The result array holds one entry per returned element, so index zero is the
            // returnval reference; the reference returned here names a task object on the server
            // rather than the finished outcome of the disconnect.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns an IAsyncResult that must later be
        /// passed to EndDisconnectNvmeControllerEx_Task to collect the result or any fault.
        /// </summary>
        public System.IAsyncResult BeginDisconnectNvmeControllerEx_Task(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec, System.AsyncCallback callback, object asyncState) {
            // The method name string must match the name of the synchronous method carrying the
            // SoapDocumentMethodAttribute, since the base class looks up the serialization
            // metadata by that name.
            return this.BeginInvoke("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by the matching Begin method finishes, then unwraps it
        /// exactly as the synchronous form does.
        /// </summary>
        public ManagedObjectReference EndDisconnectNvmeControllerEx_Task(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any exception raised by the call, including a SOAP fault, so a
            // failure surfaces here rather than in the Begin call.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, which means the completed event
        /// cannot tell this call apart from others by its state object.
        /// </summary>
        public void DisconnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec) {
            this.DisconnectNvmeControllerEx_TaskAsync(_this, disconnectSpec, null);
        }
        
        /// <summary>
        /// Event-based form: the result is delivered by raising
        /// DisconnectNvmeControllerEx_TaskCompleted instead of being returned, and userState is
        /// handed back unchanged in the event arguments.
        /// </summary>
        public void DisconnectNvmeControllerEx_TaskAsync(ManagedObjectReference _this, HostNvmeDisconnectSpec[] disconnectSpec, object userState) {
            // The completion delegate is created once per proxy instance on the first asynchronous
            // call and then reused by every later call of this operation.
            if ((this.DisconnectNvmeControllerEx_TaskOperationCompleted == null)) {
                this.DisconnectNvmeControllerEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisconnectNvmeControllerEx_TaskOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion
            // callback is posted back to it, for example to a UI thread when the call was made
            // from one.
            this.InvokeAsync("DisconnectNvmeControllerEx_Task", new object[] {
                        _this,
                        disconnectSpec}, this.DisconnectNvmeControllerEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's InvokeCompletedEventArgs as a plain object and converts it
        /// into the typed event arguments for subscribers.
        /// </summary>
        private void OnDisconnectNvmeControllerEx_TaskOperationCompleted(object arg) {
            // With no subscribers the outcome, including any error, is dropped silently; raising a
            // null event instead would throw a NullReferenceException.
            if ((this.DisconnectNvmeControllerEx_TaskCompleted != null)) {
                // The cast holds because InvokeAsync always passes InvokeCompletedEventArgs to the
                // callback registered above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged, so a failed
                // call is reported through Error and never thrown from this handler.
                this.DisconnectNvmeControllerEx_TaskCompleted(this, new DisconnectNvmeControllerEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same wrapped document-literal binding as the other operations; the devicePath array is
        /// sent as repeated devicePath elements, so the strings {"a","b"} become two sibling
        /// elements in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureVFlashResourceEx_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("devicePath")] string[] devicePath) {
            // Sends the target reference and device path list, blocking until the server replies
            // or faults.
            object[] results = this.Invoke("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath});
            // Index zero holds the returnval element, a reference to a server-side task rather
            // than the final configuration result.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking start of ConfigureVFlashResourceEx_Task; the returned IAsyncResult must be
        /// passed to EndConfigureVFlashResourceEx_Task.
        /// </summary>
        public System.IAsyncResult BeginConfigureVFlashResourceEx_Task(ManagedObjectReference _this, string[] devicePath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the pending call and unwraps its task reference; a fault raised by the server
        /// is rethrown from here.
        /// </summary>
        public ManagedObjectReference EndConfigureVFlashResourceEx_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Delegates with a null userState to the three-argument overload.
        /// </summary>
        public void ConfigureVFlashResourceEx_TaskAsync(ManagedObjectReference _this, string[] devicePath) {
            this.ConfigureVFlashResourceEx_TaskAsync(_this, devicePath, null);
        }
        
        /// <summary>
        /// Reports completion through ConfigureVFlashResourceEx_TaskCompleted, with the completion
        /// delegate created lazily on the first call and then reused.
        /// </summary>
        public void ConfigureVFlashResourceEx_TaskAsync(ManagedObjectReference _this, string[] devicePath, object userState) {
            if ((this.ConfigureVFlashResourceEx_TaskOperationCompleted == null)) {
                this.ConfigureVFlashResourceEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureVFlashResourceEx_TaskOperationCompleted);
            }
            this.InvokeAsync("ConfigureVFlashResourceEx_Task", new object[] {
                        _this,
                        devicePath}, this.ConfigureVFlashResourceEx_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Posted back on the caller's captured context once the request finishes, whether it
        /// succeeded, failed or was cancelled.
        /// </summary>
        private void OnConfigureVFlashResourceEx_TaskOperationCompleted(object arg) {
            if ((this.ConfigureVFlashResourceEx_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event arguments take the raw result array so the task reference can be
                // read from them; the error and cancel flags pass through unchanged.
                this.ConfigureVFlashResourceEx_TaskCompleted(this, new ConfigureVFlashResourceEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation has no return attribute because it returns nothing, so the response
        /// element is read only for a possible fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostConfigureVFlashResource(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec) {
            // The result array from Invoke is ignored because the operation returns nothing; a
            // server fault still raises an exception here.
            this.Invoke("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginHostConfigureVFlashResource(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the pending call and discards its empty result, rethrowing any fault so the
        /// caller learns of a failure.
        /// </summary>
        public void EndHostConfigureVFlashResource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void HostConfigureVFlashResourceAsync(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec) {
            this.HostConfigureVFlashResourceAsync(_this, spec, null);
        }
        
        /// <summary>
        /// Event-based form whose completion reports only error, cancellation and userState,
        /// because there is no return value to deliver.
        /// </summary>
        public void HostConfigureVFlashResourceAsync(ManagedObjectReference _this, HostVFlashManagerVFlashResourceConfigSpec spec, object userState) {
            if ((this.HostConfigureVFlashResourceOperationCompleted == null)) {
                this.HostConfigureVFlashResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostConfigureVFlashResourceOperationCompleted);
            }
            this.InvokeAsync("HostConfigureVFlashResource", new object[] {
                        _this,
                        spec}, this.HostConfigureVFlashResourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by HostConfigureVFlashResourceAsync when the call finishes.
        /// </summary>
        private void OnHostConfigureVFlashResourceOperationCompleted(object arg) {
            if ((this.HostConfigureVFlashResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses the plain AsyncCompletedEventArgs rather than a typed subclass, since
                // InvokeCompletedEventArgs.Results carries nothing needed for a void operation.
                this.HostConfigureVFlashResourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The request carries only the target reference, so the wrapped body holds a single _this
        /// child element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostRemoveVFlashResource(ManagedObjectReference _this) {
            // A single-element argument array matches the one parameter of the operation; the
            // result array is discarded.
            this.Invoke("HostRemoveVFlashResource", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginHostRemoveVFlashResource(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostRemoveVFlashResource", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the Begin call; nothing is returned, but a fault raised by the server is
        /// rethrown here.
        /// </summary>
        public void EndHostRemoveVFlashResource(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void HostRemoveVFlashResourceAsync(ManagedObjectReference _this) {
            this.HostRemoveVFlashResourceAsync(_this, null);
        }
        
        /// <summary>
        /// Lazily creates the shared completion delegate for this operation and starts the request
        /// with only the target reference as its argument.
        /// </summary>
        public void HostRemoveVFlashResourceAsync(ManagedObjectReference _this, object userState) {
            if ((this.HostRemoveVFlashResourceOperationCompleted == null)) {
                this.HostRemoveVFlashResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostRemoveVFlashResourceOperationCompleted);
            }
            this.InvokeAsync("HostRemoveVFlashResource", new object[] {
                        _this}, this.HostRemoveVFlashResourceOperationCompleted, userState);
        }
        
        private void OnHostRemoveVFlashResourceOperationCompleted(object arg) {
            if ((this.HostRemoveVFlashResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostRemoveVFlashResourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one cache configuration spec to the target object and returns nothing, so only a
        /// fault is read from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void HostConfigVFlashCache(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec) {
            this.Invoke("HostConfigVFlashCache", new object[] {
                        _this,
                        spec});
        }
        
        public System.IAsyncResult BeginHostConfigVFlashCache(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostConfigVFlashCache", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the pending request and rethrows any fault; there is no result to unwrap.
        /// </summary>
        public void EndHostConfigVFlashCache(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void HostConfigVFlashCacheAsync(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec) {
            this.HostConfigVFlashCacheAsync(_this, spec, null);
        }
        
        public void HostConfigVFlashCacheAsync(ManagedObjectReference _this, HostVFlashManagerVFlashCacheConfigSpec spec, object userState) {
            if ((this.HostConfigVFlashCacheOperationCompleted == null)) {
                this.HostConfigVFlashCacheOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostConfigVFlashCacheOperationCompleted);
            }
            this.InvokeAsync("HostConfigVFlashCache", new object[] {
                        _this,
                        spec}, this.HostConfigVFlashCacheOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards only the error, cancellation flag and userState, matching the void signature of
        /// HostConfigVFlashCache.
        /// </summary>
        private void OnHostConfigVFlashCacheOperationCompleted(object arg) {
            if ((this.HostConfigVFlashCacheCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HostConfigVFlashCacheCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the void operations above, this one declares a returnval element whose content is
        /// deserialized into a VirtualDiskVFlashCacheConfigInfo.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualDiskVFlashCacheConfigInfo HostGetVFlashModuleDefaultConfig(ManagedObjectReference _this, string vFlashModule) {
            object[] results = this.Invoke("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule});
            // The cast assumes the server's returnval deserialized into this type; the same cast
            // appears in the End method so both forms behave alike.
            return ((VirtualDiskVFlashCacheConfigInfo)(results[0]));
        }
        
        /// <summary>
        /// Starts the lookup for the named module without blocking; pass the returned IAsyncResult
        /// to EndHostGetVFlashModuleDefaultConfig to obtain the configuration.
        /// </summary>
        public System.IAsyncResult BeginHostGetVFlashModuleDefaultConfig(ManagedObjectReference _this, string vFlashModule, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule}, callback, asyncState);
        }
        
        public VirtualDiskVFlashCacheConfigInfo EndHostGetVFlashModuleDefaultConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualDiskVFlashCacheConfigInfo)(results[0]));
        }
        
        public void HostGetVFlashModuleDefaultConfigAsync(ManagedObjectReference _this, string vFlashModule) {
            this.HostGetVFlashModuleDefaultConfigAsync(_this, vFlashModule, null);
        }
        
        /// <summary>
        /// Delivers the configuration through HostGetVFlashModuleDefaultConfigCompleted instead of
        /// returning it, creating the completion delegate only on the first call.
        /// </summary>
        public void HostGetVFlashModuleDefaultConfigAsync(ManagedObjectReference _this, string vFlashModule, object userState) {
            if ((this.HostGetVFlashModuleDefaultConfigOperationCompleted == null)) {
                this.HostGetVFlashModuleDefaultConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostGetVFlashModuleDefaultConfigOperationCompleted);
            }
            this.InvokeAsync("HostGetVFlashModuleDefaultConfig", new object[] {
                        _this,
                        vFlashModule}, this.HostGetVFlashModuleDefaultConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base completion arguments into
        /// HostGetVFlashModuleDefaultConfigCompletedEventArgs so subscribers can read the returned
        /// configuration.
        /// </summary>
        private void OnHostGetVFlashModuleDefaultConfigOperationCompleted(object arg) {
            if ((this.HostGetVFlashModuleDefaultConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is passed on, keeping the configuration at index zero as
                // in the synchronous form.
                this.HostGetVFlashModuleDefaultConfigCompleted(this, new HostGetVFlashModuleDefaultConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a HostIpConfig to the target object; there is no return value, so success is
        /// signalled only by the absence of a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig) {
            this.Invoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig});
        }
        
        public System.IAsyncResult BeginUpdateIpConfig(ManagedObjectReference _this, HostIpConfig ipConfig, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a BeginUpdateIpConfig call, rethrowing any fault from the server.
        /// </summary>
        public void EndUpdateIpConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig) {
            this.UpdateIpConfigAsync(_this, ipConfig, null);
        }
        
        public void UpdateIpConfigAsync(ManagedObjectReference _this, HostIpConfig ipConfig, object userState) {
            if ((this.UpdateIpConfigOperationCompleted == null)) {
                this.UpdateIpConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpConfigOperationCompleted);
            }
            this.InvokeAsync("UpdateIpConfig", new object[] {
                        _this,
                        ipConfig}, this.UpdateIpConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateIpConfigCompleted only when someone has subscribed; otherwise the outcome,
        /// including an error, is lost.
        /// </summary>
        private void OnUpdateIpConfigOperationCompleted(object arg) {
            if ((this.UpdateIpConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateIpConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The device name travels as a single string element after the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectVnic(ManagedObjectReference _this, string device) {
            this.Invoke("SelectVnic", new object[] {
                        _this,
                        device});
        }
        
        public System.IAsyncResult BeginSelectVnic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVnic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        public void EndSelectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SelectVnicAsync(ManagedObjectReference _this, string device) {
            this.SelectVnicAsync(_this, device, null);
        }
        
        /// <summary>
        /// Reuses the lazily created SelectVnicOperationCompleted delegate across calls and reports
        /// completion with the plain AsyncCompletedEventArgs.
        /// </summary>
        public void SelectVnicAsync(ManagedObjectReference _this, string device, object userState) {
            if ((this.SelectVnicOperationCompleted == null)) {
                this.SelectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVnicOperationCompleted);
            }
            this.InvokeAsync("SelectVnic", new object[] {
                        _this,
                        device}, this.SelectVnicOperationCompleted, userState);
        }
        
        private void OnSelectVnicOperationCompleted(object arg) {
            if ((this.SelectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no device argument, so the request body holds only the target reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeselectVnic(ManagedObjectReference _this) {
            this.Invoke("DeselectVnic", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginDeselectVnic(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeselectVnic", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndDeselectVnic(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Passes a null userState, leaving subscribers no state object with which to tell calls
        /// apart.
        /// </summary>
        public void DeselectVnicAsync(ManagedObjectReference _this) {
            this.DeselectVnicAsync(_this, null);
        }
        
        public void DeselectVnicAsync(ManagedObjectReference _this, object userState) {
            if ((this.DeselectVnicOperationCompleted == null)) {
                this.DeselectVnicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeselectVnicOperationCompleted);
            }
            this.InvokeAsync("DeselectVnic", new object[] {
                        _this}, this.DeselectVnicOperationCompleted, userState);
        }
        
        private void OnDeselectVnicOperationCompleted(object arg) {
            if ((this.DeselectVnicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeselectVnicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a VirtualNicManagerNetConfig for the given nicType string, taken from the
        /// returnval element of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VirtualNicManagerNetConfig QueryNetConfig(ManagedObjectReference _this, string nicType) {
            object[] results = this.Invoke("QueryNetConfig", new object[] {
                        _this,
                        nicType});
            // Index zero is the only returned element; a fault from the server would have been
            // thrown by Invoke before this cast runs.
            return ((VirtualNicManagerNetConfig)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryNetConfig(ManagedObjectReference _this, string nicType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryNetConfig", new object[] {
                        _this,
                        nicType}, callback, asyncState);
        }
        
        public VirtualNicManagerNetConfig EndQueryNetConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VirtualNicManagerNetConfig)(results[0]));
        }
        
        public void QueryNetConfigAsync(ManagedObjectReference _this, string nicType) {
            this.QueryNetConfigAsync(_this, nicType, null);
        }
        
        /// <summary>
        /// Starts the query on the event-based path; the configuration reaches subscribers through
        /// QueryNetConfigCompletedEventArgs built from the raw results.
        /// </summary>
        public void QueryNetConfigAsync(ManagedObjectReference _this, string nicType, object userState) {
            if ((this.QueryNetConfigOperationCompleted == null)) {
                this.QueryNetConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNetConfigOperationCompleted);
            }
            this.InvokeAsync("QueryNetConfig", new object[] {
                        _this,
                        nicType}, this.QueryNetConfigOperationCompleted, userState);
        }
        
        private void OnQueryNetConfigOperationCompleted(object arg) {
            if ((this.QueryNetConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryNetConfigCompleted(this, new QueryNetConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes two strings after the target reference, and their order in the argument array
        /// fixes their order as child elements of the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SelectVnicForNicType(ManagedObjectReference _this, string nicType, string device) {
            // Swapping nicType and device here would send each value under the other element's
            // name, because the wrapped binding serializes arguments by position.
            this.Invoke("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        /// <summary>
        /// The Begin form passes the same three arguments in the same order as the synchronous
        /// call, followed by the callback and state object.
        /// </summary>
        public System.IAsyncResult BeginSelectVnicForNicType(ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        public void EndSelectVnicForNicType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void SelectVnicForNicTypeAsync(ManagedObjectReference _this, string nicType, string device) {
            this.SelectVnicForNicTypeAsync(_this, nicType, device, null);
        }
        
        /// <summary>
        /// Delivers completion through SelectVnicForNicTypeCompleted, with the error, cancellation
        /// flag and userState as the only information, since the operation returns nothing.
        /// </summary>
        public void SelectVnicForNicTypeAsync(ManagedObjectReference _this, string nicType, string device, object userState) {
            if ((this.SelectVnicForNicTypeOperationCompleted == null)) {
                this.SelectVnicForNicTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectVnicForNicTypeOperationCompleted);
            }
            this.InvokeAsync("SelectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, this.SelectVnicForNicTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by SelectVnicForNicTypeAsync and does nothing when there
        /// are no subscribers.
        /// </summary>
        private void OnSelectVnicForNicTypeOperationCompleted(object arg) {
            if ((this.SelectVnicForNicTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SelectVnicForNicTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirror of SelectVnicForNicType with the same nicType and device parameters in the same
        /// order, sent under a different operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeselectVnicForNicType(ManagedObjectReference _this, string nicType, string device) {
            this.Invoke("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device});
        }
        
        public System.IAsyncResult BeginDeselectVnicForNicType(ManagedObjectReference _this, string nicType, string device, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the pending call and rethrows any fault; no value is returned.
        /// </summary>
        public void EndDeselectVnicForNicType(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void DeselectVnicForNicTypeAsync(ManagedObjectReference _this, string nicType, string device) {
            this.DeselectVnicForNicTypeAsync(_this, nicType, device, null);
        }
        
        public void DeselectVnicForNicTypeAsync(ManagedObjectReference _this, string nicType, string device, object userState) {
            if ((this.DeselectVnicForNicTypeOperationCompleted == null)) {
                this.DeselectVnicForNicTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeselectVnicForNicTypeOperationCompleted);
            }
            this.InvokeAsync("DeselectVnicForNicType", new object[] {
                        _this,
                        nicType,
                        device}, this.DeselectVnicForNicTypeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion outcome as AsyncCompletedEventArgs, matching the void result of
        /// DeselectVnicForNicType.
        /// </summary>
        private void OnDeselectVnicForNicTypeOperationCompleted(object arg) {
            if ((this.DeselectVnicForNicTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeselectVnicForNicTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends each query as a repeated queries element and returns the returnval content as a
        /// plain string, which this proxy does not parse further.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryCmmds(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("queries")] HostVsanInternalSystemCmmdsQuery[] queries) {
            object[] results = this.Invoke("QueryCmmds", new object[] {
                        _this,
                        queries});
            // The result is cast to string as-is, so any structure inside the text is left to the
            // caller to interpret.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form of QueryCmmds; the string result is unwrapped by EndQueryCmmds from
        /// the IAsyncResult returned here.
        /// </summary>
        public System.IAsyncResult BeginQueryCmmds(ManagedObjectReference _this, HostVsanInternalSystemCmmdsQuery[] queries, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryCmmds", new object[] {
                        _this,
                        queries}, callback, asyncState);
        }
        
        public string EndQueryCmmds(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void QueryCmmdsAsync(ManagedObjectReference _this, HostVsanInternalSystemCmmdsQuery[] queries) {
            this.QueryCmmdsAsync(_this, queries, null);
        }
        
        public void QueryCmmdsAsync(ManagedObjectReference _this, HostVsanInternalSystemCmmdsQuery[] queries, object userState) {
            if ((this.QueryCmmdsOperationCompleted == null)) {
                this.QueryCmmdsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCmmdsOperationCompleted);
            }
            this.InvokeAsync("QueryCmmds", new object[] {
                        _this,
                        queries}, this.QueryCmmdsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw results in QueryCmmdsCompletedEventArgs so subscribers can read the
        /// returned string.
        /// </summary>
        private void OnQueryCmmdsOperationCompleted(object arg) {
            if ((this.QueryCmmdsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryCmmdsCompleted(this, new QueryCmmdsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The props array is serialized as repeated props elements in array order, and the reply
        /// is read back as one string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryPhysicalVsanDisks(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("props")] string[] props) {
            object[] results = this.Invoke("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginQueryPhysicalVsanDisks(ManagedObjectReference _this, string[] props, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any fault from the server; otherwise the string in index zero is returned
        /// unchanged.
        /// </summary>
        public string EndQueryPhysicalVsanDisks(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void QueryPhysicalVsanDisksAsync(ManagedObjectReference _this, string[] props) {
            this.QueryPhysicalVsanDisksAsync(_this, props, null);
        }
        
        public void QueryPhysicalVsanDisksAsync(ManagedObjectReference _this, string[] props, object userState) {
            if ((this.QueryPhysicalVsanDisksOperationCompleted == null)) {
                this.QueryPhysicalVsanDisksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPhysicalVsanDisksOperationCompleted);
            }
            this.InvokeAsync("QueryPhysicalVsanDisks", new object[] {
                        _this,
                        props}, this.QueryPhysicalVsanDisksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds QueryPhysicalVsanDisksCompletedEventArgs from the raw results only when a handler
        /// is attached to QueryPhysicalVsanDisksCompleted.
        /// </summary>
        private void OnQueryPhysicalVsanDisksOperationCompleted(object arg) {
            if ((this.QueryPhysicalVsanDisksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryPhysicalVsanDisksCompleted(this, new QueryPhysicalVsanDisksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each entry of uuids becomes its own uuids element in the request, and the reply is taken
        /// as a single string from returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryVsanObjects(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("uuids")] string[] uuids) {
            // Blocks until the server replies; a fault surfaces as an exception instead of a
            // string result.
            object[] results = this.Invoke("QueryVsanObjects", new object[] {
                        _this,
                        uuids});
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Starts QueryVsanObjects without blocking, sending the target reference followed by the
        /// uuids array, and returns the IAsyncResult that tracks the pending call.
        /// </summary>
        public System.IAsyncResult BeginQueryVsanObjects(ManagedObjectReference _this, string[] uuids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryVsanObjects", new object[] {
                        _this,
                        uuids}, callback, asyncState);
        }
    }
}
