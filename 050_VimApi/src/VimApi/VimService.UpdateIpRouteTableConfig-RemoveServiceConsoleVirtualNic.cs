/*
 * Wraps a group of host networking SOAP operations on top of the base SOAP client, and offers each
 * one in up to four calling styles. The blocking form packs its arguments into an object array in
 * parameter order and passes it to Invoke under the operation name. The Begin/End pair does the
 * same through BeginInvoke and EndInvoke. The Async overloads go through InvokeAsync and report
 * back through a private handler that raises the operation's Completed event. Every style names
 * the operation by string, and the base class resolves that name to the attributed synchronous
 * method of the same name, whose SOAP settings shape the request and the response.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateIpRouteTableConfig(ManagedObjectReference _this, HostIpRouteTableConfig config, System.AsyncCallback callback, object asyncState) {
            // Starts the request without blocking and returns the IAsyncResult that
            // EndUpdateIpRouteTableConfig must later receive. The callback runs when the reply
            // arrives, and asyncState comes back as the result's AsyncState. The array order must
            // match the parameter order of the attributed UpdateIpRouteTableConfig method, because
            // values are matched to SOAP elements by position.
            return this.BeginInvoke("UpdateIpRouteTableConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateIpRouteTableConfig(System.IAsyncResult asyncResult) {
            // Blocks until the request started by BeginUpdateIpRouteTableConfig finishes, and
            // rethrows any SOAP fault or transport error from it here rather than in the callback.
            // No element of the result array is read, because the operation returns nothing.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateIpRouteTableConfigAsync(ManagedObjectReference _this, HostIpRouteTableConfig config) {
            // Forwards with a null userState, so the Completed event sees a null UserState, and
            // callers running several of these at once cannot tell the replies apart by token.
            this.UpdateIpRouteTableConfigAsync(_this, config, null);
        }
        
        /// <remarks/>
        public void UpdateIpRouteTableConfigAsync(ManagedObjectReference _this, HostIpRouteTableConfig config, object userState) {
            // The delegate is built on the first async call and stored in the field, so later
            // calls on this instance reuse one delegate that points at
            // OnUpdateIpRouteTableConfigOperationCompleted.
            if ((this.UpdateIpRouteTableConfigOperationCompleted == null)) {
                this.UpdateIpRouteTableConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateIpRouteTableConfigOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the base class posts the callback
            // through the synchronization context that was current at this point, so the Completed
            // event runs on that context rather than on a pool thread.
            this.InvokeAsync("UpdateIpRouteTableConfig", new object[] {
                        _this,
                        config}, this.UpdateIpRouteTableConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs that InvokeAsync built and turns it into the
        /// public event arguments. The operation has no result, so only Error, Cancelled and
        /// UserState are carried over.
        /// </summary>
        private void OnUpdateIpRouteTableConfigOperationCompleted(object arg) {
            // When UpdateIpRouteTableConfigCompleted is null the outcome is dropped, including any Error. A failed call then goes
            // unnoticed unless xb is set before the reply arrives.
            if ((this.UpdateIpRouteTableConfigCompleted != null)) {
                // The cast relies on arg being the InvokeCompletedEventArgs that InvokeAsync hands
                // to its callback; any other type would throw InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A server fault is not thrown in this style. It arrives in Error, so subscribers
                // must check Error and Cancelled before assuming the operation took effect.
                this.UpdateIpRouteTableConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Blocks the calling thread for the whole round trip, and a SOAP fault from the server
            // surfaces as an exception thrown out of Invoke. The returned array is ignored because
            // the operation has no return value.
            this.Invoke("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, System.AsyncCallback callback, object asyncState) {
            // Takes the same three arguments as the blocking call, in the same order. The
            // IAsyncResult returned here is the only handle for collecting the outcome through
            // EndAddVirtualSwitch.
            return this.BeginInvoke("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddVirtualSwitch(System.IAsyncResult asyncResult) {
            // Pass the IAsyncResult from BeginAddVirtualSwitch. The call waits if the request is
            // still running and throws if it failed, which is the only place an error in this
            // style becomes visible.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Convenience overload that passes a null userState to the full overload.
            this.AddVirtualSwitchAsync(_this, vswitchName, spec, null);
        }
        
        /// <remarks/>
        public void AddVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, object userState) {
            // Lazy setup of the shared completion delegate. It happens only when the field is
            // still null, so the handler is wired once per instance.
            if ((this.AddVirtualSwitchOperationCompleted == null)) {
                this.AddVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddVirtualSwitchOperationCompleted);
            }
            // Unlike the Begin form, this style reports completion through the
            // AddVirtualSwitchCompleted event instead of a callback parameter. userState is
            // carried unchanged into the event arguments.
            this.InvokeAsync("AddVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, this.AddVirtualSwitchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the context captured by AddVirtualSwitchAsync and translates the base class's
        /// completion arguments into AsyncCompletedEventArgs for subscribers.
        /// </summary>
        private void OnAddVirtualSwitchOperationCompleted(object arg) {
            // When AddVirtualSwitchCompleted is null the outcome is dropped, including any Error.
            if ((this.AddVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to subscribers is this proxy instance, so one handler can
                // serve several proxies and still tell which one finished.
                this.AddVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveVirtualSwitch(ManagedObjectReference _this, string vswitchName) {
            // The request body is a wrapped element in the urn:vim25 namespace holding _this and
            // vswitchName. Nothing is returned, so success is signalled only by the absence of an
            // exception.
            this.Invoke("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveVirtualSwitch(ManagedObjectReference _this, string vswitchName, System.AsyncCallback callback, object asyncState) {
            // Starts RemoveVirtualSwitch without blocking. The two arguments must stay in the same
            // order as in the blocking method for serialization to line them up.
            return this.BeginInvoke("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveVirtualSwitch(System.IAsyncResult asyncResult) {
            // Completes the request begun by BeginRemoveVirtualSwitch, blocking if needed and
            // rethrowing any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName) {
            // With a null userState the Completed event cannot be matched back to a particular
            // call by its token.
            this.RemoveVirtualSwitchAsync(_this, vswitchName, null);
        }
        
        /// <remarks/>
        public void RemoveVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, object userState) {
            // Builds the completion delegate the first time only and keeps it in the field for
            // reuse by later calls.
            if ((this.RemoveVirtualSwitchOperationCompleted == null)) {
                this.RemoveVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVirtualSwitchOperationCompleted);
            }
            // The base class keeps the pending call until the reply arrives and then invokes
            // RemoveVirtualSwitchOperationCompleted with the outcome.
            this.InvokeAsync("RemoveVirtualSwitch", new object[] {
                        _this,
                        vswitchName}, this.RemoveVirtualSwitchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards only Error, Cancelled and UserState, because there is no return value to
        /// expose.
        /// </summary>
        private void OnRemoveVirtualSwitchOperationCompleted(object arg) {
            // When RemoveVirtualSwitchCompleted is null the outcome is dropped, including any Error.
            if ((this.RemoveVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive faults as Error instead of exceptions, so they must inspect it
                // to learn that the removal failed.
                this.RemoveVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Synchronous update. The argument order is _this, vswitchName, spec, the same as the
            // blocking method's parameters, which the serializer maps by position.
            this.Invoke("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVirtualSwitch(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of UpdateVirtualSwitch. The returned IAsyncResult must be handed
            // to EndUpdateVirtualSwitch to observe errors.
            return this.BeginInvoke("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVirtualSwitch(System.IAsyncResult asyncResult) {
            // Waits for and finalises the update, throwing any fault the server returned.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec) {
            // Forwards with a null userState to the four-argument overload.
            this.UpdateVirtualSwitchAsync(_this, vswitchName, spec, null);
        }
        
        /// <remarks/>
        public void UpdateVirtualSwitchAsync(ManagedObjectReference _this, string vswitchName, HostVirtualSwitchSpec spec, object userState) {
            // First call creates the SendOrPostCallback, and later calls reuse it.
            if ((this.UpdateVirtualSwitchOperationCompleted == null)) {
                this.UpdateVirtualSwitchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualSwitchOperationCompleted);
            }
            // Starts the update in the event-based style. The outcome reaches subscribers through
            // UpdateVirtualSwitchCompleted on the caller's synchronization context.
            this.InvokeAsync("UpdateVirtualSwitch", new object[] {
                        _this,
                        vswitchName,
                        spec}, this.UpdateVirtualSwitchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the base class's completion arguments into AsyncCompletedEventArgs; there is no
        /// result to pass on.
        /// </summary>
        private void OnUpdateVirtualSwitchOperationCompleted(object arg) {
            // When UpdateVirtualSwitchCompleted is null the outcome is dropped, including any Error.
            if ((this.UpdateVirtualSwitchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualSwitchCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddPortGroup(ManagedObjectReference _this, HostPortGroupSpec portgrp) {
            // Sends the port group spec in one blocking call. Nothing comes back on success, and a
            // fault is thrown from Invoke.
            this.Invoke("AddPortGroup", new object[] {
                        _this,
                        portgrp});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddPortGroup(ManagedObjectReference _this, HostPortGroupSpec portgrp, System.AsyncCallback callback, object asyncState) {
            // Starts AddPortGroup asynchronously. asyncState is returned on the IAsyncResult for
            // the caller's own bookkeeping.
            return this.BeginInvoke("AddPortGroup", new object[] {
                        _this,
                        portgrp}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddPortGroup(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginAddPortGroup. Any error from the request is
            // rethrown here.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddPortGroupAsync(ManagedObjectReference _this, HostPortGroupSpec portgrp) {
            // Forwards with a null userState.
            this.AddPortGroupAsync(_this, portgrp, null);
        }
        
        /// <remarks/>
        public void AddPortGroupAsync(ManagedObjectReference _this, HostPortGroupSpec portgrp, object userState) {
            // The delegate is created once and stored, so each later AddPortGroupAsync call reuses
            // it.
            if ((this.AddPortGroupOperationCompleted == null)) {
                this.AddPortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddPortGroupOperationCompleted);
            }
            // Queues the call and returns. Completion is reported through
            // OnAddPortGroupOperationCompleted.
            this.InvokeAsync("AddPortGroup", new object[] {
                        _this,
                        portgrp}, this.AddPortGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages the outcome as AsyncCompletedEventArgs for AddPortGroupCompleted subscribers.
        /// </summary>
        private void OnAddPortGroupOperationCompleted(object arg) {
            // When AddPortGroupCompleted is null the outcome is dropped, including any Error.
            if ((this.AddPortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddPortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemovePortGroup(ManagedObjectReference _this, string pgName) {
            // The port group is identified here by the pgName string alone, sent after _this in
            // the wrapped request.
            this.Invoke("RemovePortGroup", new object[] {
                        _this,
                        pgName});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemovePortGroup(ManagedObjectReference _this, string pgName, System.AsyncCallback callback, object asyncState) {
            // Starts RemovePortGroup without blocking, with arguments in the same order as the
            // blocking method.
            return this.BeginInvoke("RemovePortGroup", new object[] {
                        _this,
                        pgName}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemovePortGroup(System.IAsyncResult asyncResult) {
            // Blocks until BeginRemovePortGroup's request finishes and rethrows its failure, if
            // any.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemovePortGroupAsync(ManagedObjectReference _this, string pgName) {
            // Null userState overload.
            this.RemovePortGroupAsync(_this, pgName, null);
        }
        
        /// <remarks/>
        public void RemovePortGroupAsync(ManagedObjectReference _this, string pgName, object userState) {
            // Wires the completion handler the first time and reuses it on later calls.
            if ((this.RemovePortGroupOperationCompleted == null)) {
                this.RemovePortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemovePortGroupOperationCompleted);
            }
            // userState is stored with the pending call and returned unchanged in the event
            // arguments.
            this.InvokeAsync("RemovePortGroup", new object[] {
                        _this,
                        pgName}, this.RemovePortGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// There is no result, so only status and token reach RemovePortGroupCompleted.
        /// </summary>
        private void OnRemovePortGroupOperationCompleted(object arg) {
            // When RemovePortGroupCompleted is null the outcome is dropped, including any Error.
            if ((this.RemovePortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemovePortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePortGroup(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp) {
            // Three arguments: _this, the existing name in pgName, and the new spec in portgrp.
            // Their order must match this method's parameter list.
            this.Invoke("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdatePortGroup(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp, System.AsyncCallback callback, object asyncState) {
            // Asynchronous start of UpdatePortGroup. The returned handle is required by
            // EndUpdatePortGroup.
            return this.BeginInvoke("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdatePortGroup(System.IAsyncResult asyncResult) {
            // Finishes the update started by BeginUpdatePortGroup and throws any fault.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdatePortGroupAsync(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp) {
            // Forwards with a null userState.
            this.UpdatePortGroupAsync(_this, pgName, portgrp, null);
        }
        
        /// <remarks/>
        public void UpdatePortGroupAsync(ManagedObjectReference _this, string pgName, HostPortGroupSpec portgrp, object userState) {
            // Lazily creates the shared completion delegate for this operation.
            if ((this.UpdatePortGroupOperationCompleted == null)) {
                this.UpdatePortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePortGroupOperationCompleted);
            }
            // Event-based start. The reply is routed through UpdatePortGroupOperationCompleted to
            // UpdatePortGroupCompleted.
            this.InvokeAsync("UpdatePortGroup", new object[] {
                        _this,
                        pgName,
                        portgrp}, this.UpdatePortGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Repackages status, error and token; no result is returned by this operation.
        /// </summary>
        private void OnUpdatePortGroupOperationCompleted(object arg) {
            // When UpdatePortGroupCompleted is null the outcome is dropped, including any Error.
            if ((this.UpdatePortGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePortGroupCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdatePhysicalNicLinkSpeed(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed) {
            // Sends the device string and the PhysicalNicLinkInfo in one blocking call. Success is
            // signalled only by the absence of an exception.
            this.Invoke("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdatePhysicalNicLinkSpeed(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed, System.AsyncCallback callback, object asyncState) {
            // Starts the link speed update without blocking. End it with
            // EndUpdatePhysicalNicLinkSpeed to see errors.
            return this.BeginInvoke("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdatePhysicalNicLinkSpeed(System.IAsyncResult asyncResult) {
            // Blocks until the request finishes and rethrows any fault from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdatePhysicalNicLinkSpeedAsync(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed) {
            // Null userState overload.
            this.UpdatePhysicalNicLinkSpeedAsync(_this, device, linkSpeed, null);
        }
        
        /// <remarks/>
        public void UpdatePhysicalNicLinkSpeedAsync(ManagedObjectReference _this, string device, PhysicalNicLinkInfo linkSpeed, object userState) {
            // The delegate is created on first use and cached in the field.
            if ((this.UpdatePhysicalNicLinkSpeedOperationCompleted == null)) {
                this.UpdatePhysicalNicLinkSpeedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePhysicalNicLinkSpeedOperationCompleted);
            }
            // Queues the request. Completion is reported on the caller's synchronization context
            // through UpdatePhysicalNicLinkSpeedCompleted.
            this.InvokeAsync("UpdatePhysicalNicLinkSpeed", new object[] {
                        _this,
                        device,
                        linkSpeed}, this.UpdatePhysicalNicLinkSpeedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Copies Error, Cancelled and UserState into AsyncCompletedEventArgs; there is nothing
        /// else to report.
        /// </summary>
        private void OnUpdatePhysicalNicLinkSpeedOperationCompleted(object arg) {
            // When UpdatePhysicalNicLinkSpeedCompleted is null the outcome is dropped, including any Error.
            if ((this.UpdatePhysicalNicLinkSpeedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePhysicalNicLinkSpeedCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PhysicalNicHintInfo[] QueryNetworkHint(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("device")] string[] device) {
            // The XmlElement attribute on device writes each string as its own device element
            // instead of wrapping them in an array element. Invoke deserializes the returnval
            // elements of the reply into results[0].
            object[] results = this.Invoke("QueryNetworkHint", new object[] {
                        _this,
                        device});
            // The cast assumes the first result is a PhysicalNicHintInfo array, matching the
            // returnval element named on this method. A different type there would throw
            // InvalidCastException.
            return ((PhysicalNicHintInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryNetworkHint(ManagedObjectReference _this, string[] device, System.AsyncCallback callback, object asyncState) {
            // Starts QueryNetworkHint without blocking. The array of hints is collected later by
            // EndQueryNetworkHint.
            return this.BeginInvoke("QueryNetworkHint", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public PhysicalNicHintInfo[] EndQueryNetworkHint(System.IAsyncResult asyncResult) {
            // EndInvoke waits if needed and throws on failure, so the cast below runs only after a
            // successful reply.
            object[] results = this.EndInvoke(asyncResult);
            // Takes the hint array from the first result slot, just as the blocking method does.
            return ((PhysicalNicHintInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryNetworkHintAsync(ManagedObjectReference _this, string[] device) {
            // Forwards with a null userState.
            this.QueryNetworkHintAsync(_this, device, null);
        }
        
        /// <remarks/>
        public void QueryNetworkHintAsync(ManagedObjectReference _this, string[] device, object userState) {
            // Builds the completion delegate on the first async query and reuses it afterwards.
            if ((this.QueryNetworkHintOperationCompleted == null)) {
                this.QueryNetworkHintOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryNetworkHintOperationCompleted);
            }
            // Queues the query. The hint array later reaches subscribers inside
            // QueryNetworkHintCompletedEventArgs.
            this.InvokeAsync("QueryNetworkHint", new object[] {
                        _this,
                        device}, this.QueryNetworkHintOperationCompleted, userState);
        }
        
        /// <summary>
        /// Unlike the void operations, this handler passes invokeArgs.Results on, so subscribers
        /// can read the returned hints.
        /// </summary>
        private void OnQueryNetworkHintOperationCompleted(object arg) {
            // When QueryNetworkHintCompleted is null the returned array is dropped along with any Error.
            if ((this.QueryNetworkHintCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the same object array the blocking form indexes at 0, handed over
                // together with the error, cancel flag and token.
                this.QueryNetworkHintCompleted(this, new QueryNetworkHintCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            // Blocking call that sends _this, the portgroup name and the nic spec, and returns the
            // single value the server puts in returnval.
            object[] results = this.Invoke("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic});
            // The result is read from the first slot and cast to string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            // Starts AddVirtualNic without blocking. The string result is retrieved later through
            // EndAddVirtualNic.
            return this.BeginInvoke("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddVirtualNic(System.IAsyncResult asyncResult) {
            // Blocks until done and rethrows any fault before the result is read.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the same returnval string that the blocking AddVirtualNic returns.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            // Null userState overload.
            this.AddVirtualNicAsync(_this, portgroup, nic, null);
        }
        
        /// <remarks/>
        public void AddVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, object userState) {
            // The delegate is created once per instance and reused.
            if ((this.AddVirtualNicOperationCompleted == null)) {
                this.AddVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddVirtualNicOperationCompleted);
            }
            // Queues the request. The string result arrives later through
            // AddVirtualNicCompletedEventArgs.
            this.InvokeAsync("AddVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, this.AddVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results through, so subscribers can get the returned string from the event
        /// arguments.
        /// </summary>
        private void OnAddVirtualNicOperationCompleted(object arg) {
            // When AddVirtualNicCompleted is null the returned string is dropped along with any Error.
            if ((this.AddVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddVirtualNicCompleted(this, new AddVirtualNicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveVirtualNic(ManagedObjectReference _this, string device) {
            // Removes by the device string alone. Nothing is returned, and a server fault is
            // thrown from Invoke.
            this.Invoke("RemoveVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of RemoveVirtualNic, paired with EndRemoveVirtualNic.
            return this.BeginInvoke("RemoveVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveVirtualNic(System.IAsyncResult asyncResult) {
            // Completes the request and rethrows any error from it.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveVirtualNicAsync(ManagedObjectReference _this, string device) {
            // Forwards with a null userState.
            this.RemoveVirtualNicAsync(_this, device, null);
        }
        
        /// <remarks/>
        public void RemoveVirtualNicAsync(ManagedObjectReference _this, string device, object userState) {
            // The completion delegate is created on first use and cached.
            if ((this.RemoveVirtualNicOperationCompleted == null)) {
                this.RemoveVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveVirtualNicOperationCompleted);
            }
            // Queues the call. The outcome reaches RemoveVirtualNicCompleted on the caller's
            // synchronization context.
            this.InvokeAsync("RemoveVirtualNic", new object[] {
                        _this,
                        device}, this.RemoveVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// No result exists, so only status, error and token are forwarded.
        /// </summary>
        private void OnRemoveVirtualNicOperationCompleted(object arg) {
            // When RemoveVirtualNicCompleted is null the outcome is dropped, including any Error.
            if ((this.RemoveVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            // Sends the device to change and the new nic spec, in that order after _this.
            this.Invoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateVirtualNic(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            // Starts UpdateVirtualNic without blocking. The returned handle must go to
            // EndUpdateVirtualNic.
            return this.BeginInvoke("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateVirtualNic(System.IAsyncResult asyncResult) {
            // Blocks until BeginUpdateVirtualNic's request ends and throws on failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic) {
            // Null userState overload.
            this.UpdateVirtualNicAsync(_this, device, nic, null);
        }
        
        /// <remarks/>
        public void UpdateVirtualNicAsync(ManagedObjectReference _this, string device, HostVirtualNicSpec nic, object userState) {
            // Lazily creates the shared completion delegate.
            if ((this.UpdateVirtualNicOperationCompleted == null)) {
                this.UpdateVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateVirtualNicOperationCompleted);
            }
            // Queues the update and returns at once.
            this.InvokeAsync("UpdateVirtualNic", new object[] {
                        _this,
                        device,
                        nic}, this.UpdateVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Error, Cancelled and UserState to UpdateVirtualNicCompleted subscribers.
        /// </summary>
        private void OnUpdateVirtualNicOperationCompleted(object arg) {
            // When UpdateVirtualNicCompleted is null the outcome is dropped, including any Error.
            if ((this.UpdateVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateVirtualNicCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string AddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            // Same argument shape as AddVirtualNic, but sent as a separate SOAP operation with its
            // own name and element.
            object[] results = this.Invoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic});
            // Returns the string taken from returnval in the first result slot.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddServiceConsoleVirtualNic(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, System.AsyncCallback callback, object asyncState) {
            // Starts AddServiceConsoleVirtualNic without blocking. Collect the string result
            // through EndAddServiceConsoleVirtualNic.
            return this.BeginInvoke("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndAddServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            // Waits for completion and rethrows any fault before reading the result.
            object[] results = this.EndInvoke(asyncResult);
            // Returns the same string value that the blocking form would.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic) {
            // Forwards with a null userState.
            this.AddServiceConsoleVirtualNicAsync(_this, portgroup, nic, null);
        }
        
        /// <remarks/>
        public void AddServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string portgroup, HostVirtualNicSpec nic, object userState) {
            // Builds the completion delegate on first use and reuses it afterwards.
            if ((this.AddServiceConsoleVirtualNicOperationCompleted == null)) {
                this.AddServiceConsoleVirtualNicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddServiceConsoleVirtualNicOperationCompleted);
            }
            // Queues the request. The string result is delivered in
            // AddServiceConsoleVirtualNicCompletedEventArgs.
            this.InvokeAsync("AddServiceConsoleVirtualNic", new object[] {
                        _this,
                        portgroup,
                        nic}, this.AddServiceConsoleVirtualNicOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results on, so subscribers can read the returned string.
        /// </summary>
        private void OnAddServiceConsoleVirtualNicOperationCompleted(object arg) {
            // When AddServiceConsoleVirtualNicCompleted is null the returned string is dropped along with any Error.
            if ((this.AddServiceConsoleVirtualNicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddServiceConsoleVirtualNicCompleted(this, new AddServiceConsoleVirtualNicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device) {
            // Blocking removal by device string. Success means no exception was thrown, because
            // nothing is returned.
            this.Invoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveServiceConsoleVirtualNic(ManagedObjectReference _this, string device, System.AsyncCallback callback, object asyncState) {
            // Starts RemoveServiceConsoleVirtualNic without blocking, with the same argument order
            // as the blocking call.
            return this.BeginInvoke("RemoveServiceConsoleVirtualNic", new object[] {
                        _this,
                        device}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveServiceConsoleVirtualNic(System.IAsyncResult asyncResult) {
            // Completes the request and throws any error it produced.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveServiceConsoleVirtualNicAsync(ManagedObjectReference _this, string device) {
            // Forwards with a null userState, so the completion event cannot tell this call apart
            // from others by token.
            this.RemoveServiceConsoleVirtualNicAsync(_this, device, null);
        }
    }
}
