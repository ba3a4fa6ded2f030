/*
 * Exposes eleven SOAP operations of the urn:vim25 service as methods on the VimService client
 * proxy, each in three calling styles built on SoapHttpClientProtocol. The synchronous method
 * carries the SoapDocumentMethod attribute and passes its arguments, in declaration order, to
 * Invoke. Invoke serializes a wrapped literal request, posts it, and returns the deserialized
 * reply as an object array whose first element is cast to the return type. The Begin and End pair
 * splits that round trip around an IAsyncResult. The Async overloads start it on the event-based
 * pattern through a lazily cached SendOrPostCallback that raises a per-operation completed event,
 * and all three styles share one operation name string.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The first argument is the SOAPAction header value sent with the request. Wrapped
        /// parameter style puts all parameters inside one request element named after the method in
        /// the urn:vim25 namespace, and Literal use writes them by their schema types without SOAP
        /// encoding. Every synchronous method below carries the same binding.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DisableEvcMode_Task(ManagedObjectReference _this) {
            // Invoke finds this method's SOAP metadata by the name string, so the string must
            // match a method that carries the attribute. The array must list the arguments in
            // declaration order, because each value is mapped to a parameter by position.
            object[] results = this.Invoke("DisableEvcMode_Task", new object[] {
                        _this});
            // The reply's returnval element is deserialized into the first slot of the result
            // array. A SOAP fault makes Invoke throw, so this cast is reached only when the server
            // sent a normal reply.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking. BeginInvoke reuses the metadata of
        /// DisableEvcMode_Task, found by name, so this overload needs no SOAP attributes of its
        /// own. The callback runs when the call ends, and asyncState comes back as the
        /// IAsyncResult's AsyncState.
        /// </summary>
        public System.IAsyncResult BeginDisableEvcMode_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisableEvcMode_Task", new object[] {
                        _this}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDisableEvcMode_Task(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any fault or transport
            // error raised during it. asyncResult must come from BeginDisableEvcMode_Task, because
            // the cast below assumes that operation's return type.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based call with a null userState, so the completed event reports
        /// UserState as null.
        /// </summary>
        public void DisableEvcMode_TaskAsync(ManagedObjectReference _this) {
            this.DisableEvcMode_TaskAsync(_this, null);
        }
        
        public void DisableEvcMode_TaskAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is created on the first event-based call and kept in a field,
            // so later calls reuse it instead of allocating one per request.
            if ((this.DisableEvcMode_TaskOperationCompleted == null)) {
                this.DisableEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableEvcMode_TaskOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends it invokes the cached callback with
            // an InvokeCompletedEventArgs, through the synchronization context captured when the
            // call started, so a UI caller receives the event on its own thread.
            this.InvokeAsync("DisableEvcMode_Task", new object[] {
                        _this}, this.DisableEvcMode_TaskOperationCompleted, userState);
        }
        
        private void OnDisableEvcMode_TaskOperationCompleted(object arg) {
            // The event is raised only when a handler is attached. With no subscribers the outcome
            // of the call is dropped, including any error it carried.
            if ((this.DisableEvcMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the
                // operation-specific arguments. A handler should check Error and Cancelled before
                // it uses the result.
                this.DisableEvcMode_TaskCompleted(this, new DisableEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as above. The two string keys go out as separate child elements after
        /// _this, named after their parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
            // Order in this untyped array is wire order. Swapping evcModeKey and
            // evcGraphicsModeKey here would still compile, but it would send each value under the
            // other's element name.
            object[] results = this.Invoke("CheckConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey});
            // As with every reference-returning call in this class, the result is the returnval
            // reference the server sent, taken from the first array slot.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// The three arguments are mapped through the metadata of CheckConfigureEvcMode_Task, found
        /// by name, so their order must match that method's parameter list.
        /// </summary>
        public System.IAsyncResult BeginCheckConfigureEvcMode_Task(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCheckConfigureEvcMode_Task(System.IAsyncResult asyncResult) {
            // Waits for the call started by BeginCheckConfigureEvcMode_Task, then returns its
            // reference or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CheckConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey) {
            // A null userState is forwarded, so the completed event carries no caller token for
            // this call.
            this.CheckConfigureEvcMode_TaskAsync(_this, evcModeKey, evcGraphicsModeKey, null);
        }
        
        public void CheckConfigureEvcMode_TaskAsync(ManagedObjectReference _this, string evcModeKey, string evcGraphicsModeKey, object userState) {
            // Each operation keeps its own callback field. The delegate stored here therefore
            // raises only CheckConfigureEvcMode_TaskCompleted and never another operation's event.
            if ((this.CheckConfigureEvcMode_TaskOperationCompleted == null)) {
                this.CheckConfigureEvcMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckConfigureEvcMode_TaskOperationCompleted);
            }
            // userState returns unchanged as UserState in the completed event. This lets one
            // handler tell apart several checks started concurrently from this proxy.
            this.InvokeAsync("CheckConfigureEvcMode_Task", new object[] {
                        _this,
                        evcModeKey,
                        evcGraphicsModeKey}, this.CheckConfigureEvcMode_TaskOperationCompleted, userState);
        }
        
        private void OnCheckConfigureEvcMode_TaskOperationCompleted(object arg) {
            // Skipped when no handler is subscribed. In that case a failed check reports its error
            // nowhere.
            if ((this.CheckConfigureEvcMode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The arg object is the InvokeCompletedEventArgs built by the base class, so the
                // cast cannot meet another type on this path.
                this.CheckConfigureEvcMode_TaskCompleted(this, new CheckConfigureEvcMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CheckAddHostEvc_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
            // cnxSpec is a structured object, so the XML serializer writes its members as nested
            // elements under one cnxSpec element that follows _this.
            object[] results = this.Invoke("CheckAddHostEvc_Task", new object[] {
                        _this,
                        cnxSpec});
            // The returned reference comes from the returnval element and is cast from the first
            // slot of the array.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckAddHostEvc_Task(ManagedObjectReference _this, HostConnectSpec cnxSpec, System.AsyncCallback callback, object asyncState) {
            // The request is built from the metadata of CheckAddHostEvc_Task, found by name, with
            // cnxSpec serialized exactly as in the synchronous call.
            return this.BeginInvoke("CheckAddHostEvc_Task", new object[] {
                        _this,
                        cnxSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndCheckAddHostEvc_Task(System.IAsyncResult asyncResult) {
            // The IAsyncResult must come from BeginCheckAddHostEvc_Task. A failure raised during
            // that call surfaces here as an exception, not in the callback.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void CheckAddHostEvc_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec) {
            // Delegates with a null userState, so handlers cannot tell this call from other calls
            // that also used null.
            this.CheckAddHostEvc_TaskAsync(_this, cnxSpec, null);
        }
        
        public void CheckAddHostEvc_TaskAsync(ManagedObjectReference _this, HostConnectSpec cnxSpec, object userState) {
            // The cached delegate is shared by every event-based CheckAddHostEvc_Task call made on
            // this proxy instance.
            if ((this.CheckAddHostEvc_TaskOperationCompleted == null)) {
                this.CheckAddHostEvc_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAddHostEvc_TaskOperationCompleted);
            }
            // Returns before the server replies. The outcome arrives only through
            // CheckAddHostEvc_TaskCompleted.
            this.InvokeAsync("CheckAddHostEvc_Task", new object[] {
                        _this,
                        cnxSpec}, this.CheckAddHostEvc_TaskOperationCompleted, userState);
        }
        
        private void OnCheckAddHostEvc_TaskOperationCompleted(object arg) {
            // With no subscriber, the completion is ignored and its Error is never observed.
            if ((this.CheckAddHostEvc_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base-class results in the typed arguments for this operation and
                // raises the event with this proxy as sender.
                this.CheckAddHostEvc_TaskCompleted(this, new CheckAddHostEvc_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            // spec goes out as one nested spec element after _this. Any member the serializer
            // omits is absent from the request rather than sent as empty.
            object[] results = this.Invoke("ReconfigureDVPortgroup_Task", new object[] {
                        _this,
                        spec});
            // Cast of the returnval reference from the first slot. A fault from the server has
            // already thrown inside Invoke.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginReconfigureDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec, System.AsyncCallback callback, object asyncState) {
            // Uses the metadata of ReconfigureDVPortgroup_Task, found by name, so spec is
            // serialized the same way as in the blocking call.
            return this.BeginInvoke("ReconfigureDVPortgroup_Task", new object[] {
                        _this,
                        spec}, callback, asyncState);
        }
        
        public ManagedObjectReference EndReconfigureDVPortgroup_Task(System.IAsyncResult asyncResult) {
            // Blocks until the matching Begin call ends, and rethrows any SOAP fault it produced.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void ReconfigureDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
            // Forwards a null userState to the full overload.
            this.ReconfigureDVPortgroup_TaskAsync(_this, spec, null);
        }
        
        public void ReconfigureDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec, object userState) {
            // Created once per proxy instance, then reused for every later
            // ReconfigureDVPortgroup_TaskAsync call.
            if ((this.ReconfigureDVPortgroup_TaskOperationCompleted == null)) {
                this.ReconfigureDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDVPortgroup_TaskOperationCompleted);
            }
            // userState is echoed back in the completed event, which lets concurrent
            // reconfigurations be matched to their results.
            this.InvokeAsync("ReconfigureDVPortgroup_Task", new object[] {
                        _this,
                        spec}, this.ReconfigureDVPortgroup_TaskOperationCompleted, userState);
        }
        
        private void OnReconfigureDVPortgroup_TaskOperationCompleted(object arg) {
            // Raised only when a handler is attached. Otherwise the result and any error are
            // discarded.
            if ((this.ReconfigureDVPortgroup_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The sender passed to handlers is this proxy, so one handler can serve several
                // VimService instances.
                this.ReconfigureDVPortgroup_TaskCompleted(this, new ReconfigureDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference DVPortgroupRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
            // entityBackup is written as one nested element under its parameter name, after _this.
            object[] results = this.Invoke("DVPortgroupRollback_Task", new object[] {
                        _this,
                        entityBackup});
            // The first array slot holds the deserialized returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        public System.IAsyncResult BeginDVPortgroupRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup, System.AsyncCallback callback, object asyncState) {
            // Reuses the metadata of DVPortgroupRollback_Task, found by name. The callback and
            // asyncState do not enter the request.
            return this.BeginInvoke("DVPortgroupRollback_Task", new object[] {
                        _this,
                        entityBackup}, callback, asyncState);
        }
        
        public ManagedObjectReference EndDVPortgroupRollback_Task(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginDVPortgroupRollback_Task. It waits for
            // completion and rethrows errors.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        public void DVPortgroupRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
            // Null userState overload. Handlers see UserState as null.
            this.DVPortgroupRollback_TaskAsync(_this, entityBackup, null);
        }
        
        public void DVPortgroupRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup, object userState) {
            // Lazily creates the delegate that routes completion to
            // OnDVPortgroupRollback_TaskOperationCompleted.
            if ((this.DVPortgroupRollback_TaskOperationCompleted == null)) {
                this.DVPortgroupRollback_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVPortgroupRollback_TaskOperationCompleted);
            }
            // Starts the call and returns at once. Completion is reported only through
            // DVPortgroupRollback_TaskCompleted.
            this.InvokeAsync("DVPortgroupRollback_Task", new object[] {
                        _this,
                        entityBackup}, this.DVPortgroupRollback_TaskOperationCompleted, userState);
        }
        
        private void OnDVPortgroupRollback_TaskOperationCompleted(object arg) {
            // With no handler subscribed, the completion is ignored.
            if ((this.DVPortgroupRollback_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the base-class outcome into the typed arguments for this operation before
                // raising the event.
                this.DVPortgroupRollback_TaskCompleted(this, new DVPortgroupRollback_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here returnval maps to an array, so each returnval element in the reply becomes one
        /// DistributedVirtualSwitchProductSpec in the result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchProductSpec[] QueryAvailableDvsSpec(ManagedObjectReference _this, bool recommended, [System.Xml.Serialization.XmlIgnoreAttribute()] bool recommendedSpecified) {
            // recommendedSpecified follows the XmlSerializer Specified convention: XmlIgnore keeps
            // the flag itself off the wire, and when it is false the recommended element is left
            // out. For example, recommended true with recommendedSpecified false sends only _this,
            // while recommended false with recommendedSpecified true sends an explicit false.
            object[] results = this.Invoke("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified});
            // The cast needs the first slot to hold a DistributedVirtualSwitchProductSpec array,
            // which the returnval mapping above produces.
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryAvailableDvsSpec(ManagedObjectReference _this, bool recommended, bool recommendedSpecified, System.AsyncCallback callback, object asyncState) {
            // These overloads declare recommendedSpecified without XmlIgnore, yet the flag still
            // only gates recommended. The request is built from the metadata of
            // QueryAvailableDvsSpec, found by name.
            return this.BeginInvoke("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchProductSpec[] EndQueryAvailableDvsSpec(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and returns the deserialized array, or rethrows
            // its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchProductSpec[])(results[0]));
        }
        
        public void QueryAvailableDvsSpecAsync(ManagedObjectReference _this, bool recommended, bool recommendedSpecified) {
            // Forwards both the value and its Specified flag, so omitting recommended works the
            // same in the event-based style.
            this.QueryAvailableDvsSpecAsync(_this, recommended, recommendedSpecified, null);
        }
        
        public void QueryAvailableDvsSpecAsync(ManagedObjectReference _this, bool recommended, bool recommendedSpecified, object userState) {
            // One delegate per proxy instance, created on the first event-based query.
            if ((this.QueryAvailableDvsSpecOperationCompleted == null)) {
                this.QueryAvailableDvsSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableDvsSpecOperationCompleted);
            }
            // The array order here must match the synchronous method so that the Specified flag
            // pairs with recommended.
            this.InvokeAsync("QueryAvailableDvsSpec", new object[] {
                        _this,
                        recommended,
                        recommendedSpecified}, this.QueryAvailableDvsSpecOperationCompleted, userState);
        }
        
        private void OnQueryAvailableDvsSpecOperationCompleted(object arg) {
            // Skipped when nothing is subscribed, so the queried specs are dropped.
            if ((this.QueryAvailableDvsSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers read the array from the typed arguments built here from
                // invokeArgs.Results.
                this.QueryAvailableDvsSpecCompleted(this, new QueryAvailableDvsSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchNetworkOffloadSpec[] QuerySupportedNetworkOffloadSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // switchProductSpec is written as one nested element after _this. The reply is an
            // array of offload specs taken from repeated returnval elements.
            object[] results = this.Invoke("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec});
            // Casts the first slot to the offload spec array type named by the return declaration.
            return ((DistributedVirtualSwitchNetworkOffloadSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginQuerySupportedNetworkOffloadSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            // Uses the metadata of QuerySupportedNetworkOffloadSpec, found by name, so
            // switchProductSpec is serialized as in the blocking call.
            return this.BeginInvoke("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchNetworkOffloadSpec[] EndQuerySupportedNetworkOffloadSpec(System.IAsyncResult asyncResult) {
            // Returns the array from the matching Begin call, waiting if needed and rethrowing any
            // fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchNetworkOffloadSpec[])(results[0]));
        }
        
        public void QuerySupportedNetworkOffloadSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Starts the event-based query with a null userState.
            this.QuerySupportedNetworkOffloadSpecAsync(_this, switchProductSpec, null);
        }
        
        public void QuerySupportedNetworkOffloadSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            // Lazily creates the delegate that routes completion to
            // OnQuerySupportedNetworkOffloadSpecOperationCompleted.
            if ((this.QuerySupportedNetworkOffloadSpecOperationCompleted == null)) {
                this.QuerySupportedNetworkOffloadSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySupportedNetworkOffloadSpecOperationCompleted);
            }
            // Returns immediately. The result reaches callers only through
            // QuerySupportedNetworkOffloadSpecCompleted.
            this.InvokeAsync("QuerySupportedNetworkOffloadSpec", new object[] {
                        _this,
                        switchProductSpec}, this.QuerySupportedNetworkOffloadSpecOperationCompleted, userState);
        }
        
        private void OnQuerySupportedNetworkOffloadSpecOperationCompleted(object arg) {
            // Without a subscriber, the completion is discarded.
            if ((this.QuerySupportedNetworkOffloadSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results array on, so the typed arguments can expose the offload
                // specs to handlers.
                this.QuerySupportedNetworkOffloadSpecCompleted(this, new QuerySupportedNetworkOffloadSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The XmlElement attribute on hosts sends the array as repeated hosts elements directly
        /// inside the request, with no wrapper element. For example, two host references produce
        /// two sibling hosts elements followed by one dvs element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DVSManagerPhysicalNicsList[] QueryCompatibleVmnicsFromHosts(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts, ManagedObjectReference dvs) {
            // hosts must stay in the second slot, because that position carries the
            // repeated-element mapping declared on the synchronous parameter.
            object[] results = this.Invoke("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs});
            // Each physical-NIC list in the reply arrives as one element of this array, cast from
            // the first slot.
            return ((DVSManagerPhysicalNicsList[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryCompatibleVmnicsFromHosts(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // The Begin overload lacks the XmlElement attribute, but hosts is still written as
            // repeated elements because the metadata is found by name.
            return this.BeginInvoke("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs}, callback, asyncState);
        }
        
        public DVSManagerPhysicalNicsList[] EndQueryCompatibleVmnicsFromHosts(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and returns the NIC lists or rethrows its error.
            object[] results = this.EndInvoke(asyncResult);
            return ((DVSManagerPhysicalNicsList[])(results[0]));
        }
        
        public void QueryCompatibleVmnicsFromHostsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs) {
            // Forwards hosts and dvs with a null userState.
            this.QueryCompatibleVmnicsFromHostsAsync(_this, hosts, dvs, null);
        }
        
        public void QueryCompatibleVmnicsFromHostsAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, ManagedObjectReference dvs, object userState) {
            // One cached delegate serves every event-based call of this operation on this proxy.
            if ((this.QueryCompatibleVmnicsFromHostsOperationCompleted == null)) {
                this.QueryCompatibleVmnicsFromHostsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleVmnicsFromHostsOperationCompleted);
            }
            // Uses the same positional mapping as the synchronous call, so hosts again goes out as
            // repeated elements.
            this.InvokeAsync("QueryCompatibleVmnicsFromHosts", new object[] {
                        _this,
                        hosts,
                        dvs}, this.QueryCompatibleVmnicsFromHostsOperationCompleted, userState);
        }
        
        private void OnQueryCompatibleVmnicsFromHostsOperationCompleted(object arg) {
            // Completion without a subscriber is ignored.
            if ((this.QueryCompatibleVmnicsFromHostsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments carry the NIC lists from invokeArgs.Results to handlers.
                this.QueryCompatibleVmnicsFromHostsCompleted(this, new QueryCompatibleVmnicsFromHostsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// recursive has no Specified flag, so it is always sent, false included. container and
        /// switchProductSpec follow it as separate elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryCompatibleHostForNewDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Argument order container, recursive, switchProductSpec must match the parameter
            // list, since values are mapped by position.
            object[] results = this.Invoke("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec});
            // The reply is an array of host references read from repeated returnval elements.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryCompatibleHostForNewDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            // Uses the metadata of QueryCompatibleHostForNewDvs, found by name. recursive is
            // always sent, as in the blocking call.
            return this.BeginInvoke("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryCompatibleHostForNewDvs(System.IAsyncResult asyncResult) {
            // Returns the host references from the matching Begin call, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryCompatibleHostForNewDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Null userState overload for the event-based query.
            this.QueryCompatibleHostForNewDvsAsync(_this, container, recursive, switchProductSpec, null);
        }
        
        public void QueryCompatibleHostForNewDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            // Created on first use and kept for later calls on this proxy.
            if ((this.QueryCompatibleHostForNewDvsOperationCompleted == null)) {
                this.QueryCompatibleHostForNewDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleHostForNewDvsOperationCompleted);
            }
            // Returns at once. Hosts arrive through QueryCompatibleHostForNewDvsCompleted.
            this.InvokeAsync("QueryCompatibleHostForNewDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        switchProductSpec}, this.QueryCompatibleHostForNewDvsOperationCompleted, userState);
        }
        
        private void OnQueryCompatibleHostForNewDvsOperationCompleted(object arg) {
            // No subscriber means the host list is dropped.
            if ((this.QueryCompatibleHostForNewDvsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in the typed arguments for this operation, with this proxy as
                // sender.
                this.QueryCompatibleHostForNewDvsCompleted(this, new QueryCompatibleHostForNewDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the previous query, except that an existing dvs reference replaces the
        /// product spec as the last parameter. recursive is again always sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryCompatibleHostForExistingDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs) {
            // dvs is the fourth positional argument, so it follows container and recursive in the
            // request.
            object[] results = this.Invoke("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs});
            // Host references from repeated returnval elements, cast from the first slot.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryCompatibleHostForExistingDvs(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
            // Request metadata comes from QueryCompatibleHostForExistingDvs, found by name.
            return this.BeginInvoke("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs}, callback, asyncState);
        }
        
        public ManagedObjectReference[] EndQueryCompatibleHostForExistingDvs(System.IAsyncResult asyncResult) {
            // asyncResult must come from BeginQueryCompatibleHostForExistingDvs, whose result type
            // matches the cast below.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void QueryCompatibleHostForExistingDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs) {
            // Starts the event-based call with a null userState.
            this.QueryCompatibleHostForExistingDvsAsync(_this, container, recursive, dvs, null);
        }
        
        public void QueryCompatibleHostForExistingDvsAsync(ManagedObjectReference _this, ManagedObjectReference container, bool recursive, ManagedObjectReference dvs, object userState) {
            // Lazily creates the callback that routes completion to this operation's handler.
            if ((this.QueryCompatibleHostForExistingDvsOperationCompleted == null)) {
                this.QueryCompatibleHostForExistingDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCompatibleHostForExistingDvsOperationCompleted);
            }
            // userState is echoed back in the completed event and is not sent to the server.
            this.InvokeAsync("QueryCompatibleHostForExistingDvs", new object[] {
                        _this,
                        container,
                        recursive,
                        dvs}, this.QueryCompatibleHostForExistingDvsOperationCompleted, userState);
        }
        
        private void OnQueryCompatibleHostForExistingDvsOperationCompleted(object arg) {
            // Ignored when no handler is attached.
            if ((this.QueryCompatibleHostForExistingDvsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers get the results, error, cancel flag and user state copied from
                // invokeArgs.
                this.QueryCompatibleHostForExistingDvsCompleted(this, new QueryCompatibleHostForExistingDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DistributedVirtualSwitchHostProductSpec[] QueryDvsCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // switchProductSpec is the only argument after _this, and the reply lists host product
            // specs as repeated returnval elements.
            object[] results = this.Invoke("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec});
            // Casts the first slot to the host product spec array type.
            return ((DistributedVirtualSwitchHostProductSpec[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryDvsCompatibleHostSpec(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, System.AsyncCallback callback, object asyncState) {
            // Uses the metadata of QueryDvsCompatibleHostSpec, found by name.
            return this.BeginInvoke("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec}, callback, asyncState);
        }
        
        public DistributedVirtualSwitchHostProductSpec[] EndQueryDvsCompatibleHostSpec(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call, then returns its array or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            return ((DistributedVirtualSwitchHostProductSpec[])(results[0]));
        }
        
        public void QueryDvsCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec) {
            // Forwards the spec with a null userState.
            this.QueryDvsCompatibleHostSpecAsync(_this, switchProductSpec, null);
        }
        
        public void QueryDvsCompatibleHostSpecAsync(ManagedObjectReference _this, DistributedVirtualSwitchProductSpec switchProductSpec, object userState) {
            // The delegate is created on the first event-based call and reused afterwards.
            if ((this.QueryDvsCompatibleHostSpecOperationCompleted == null)) {
                this.QueryDvsCompatibleHostSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDvsCompatibleHostSpecOperationCompleted);
            }
            // Returns immediately. The outcome is delivered only through
            // QueryDvsCompatibleHostSpecCompleted.
            this.InvokeAsync("QueryDvsCompatibleHostSpec", new object[] {
                        _this,
                        switchProductSpec}, this.QueryDvsCompatibleHostSpecOperationCompleted, userState);
        }
        
        private void OnQueryDvsCompatibleHostSpecOperationCompleted(object arg) {
            // With no subscriber the completion, and any error in it, is dropped.
            if ((this.QueryDvsCompatibleHostSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed arguments for this operation from the base-class outcome and
                // raises the event with this proxy as sender.
                this.QueryDvsCompatibleHostSpecCompleted(this, new QueryDvsCompatibleHostSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
