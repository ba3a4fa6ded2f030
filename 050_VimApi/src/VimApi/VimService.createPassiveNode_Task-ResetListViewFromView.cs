/*
 * Exposes a set of vim25 SOAP operations as client methods on the VimService proxy, each in three
 * call styles that hand the same ordered argument array to the SoapHttpClientProtocol base. The
 * blocking form calls Invoke and casts element 0 of the reply array to the declared return type.
 * The Begin/End pair splits that work: BeginInvoke returns an IAsyncResult, and EndInvoke waits
 * for and yields the same reply array. The event form builds a per-operation SendOrPostCallback
 * field on first use and passes it to InvokeAsync; the matching On...OperationCompleted handler
 * then turns the InvokeCompletedEventArgs into a typed event raised with this proxy as sender. The
 * operation name string, the argument order and the attribute settings must stay in step across
 * all three forms, because the base class matches them against the method and the wire format.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Document/literal wrapped binding. The request goes out as a urn:vim25 element named
        /// after the operation, and the parameters become its child elements in declaration order.
        /// The first attribute argument is sent as the SOAPAction value. The return attribute below
        /// names the reply element returnval, which is what ends up in results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference createPassiveNode_Task(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec) {
            // Invoke finds this method by the name string, so the string must match the method
            // name exactly. It serializes the three arguments in this order and blocks until the
            // reply arrives. A SOAP fault from the server surfaces as a thrown SoapException, not
            // as a returned value.
            object[] results = this.Invoke("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec});
            // The reply array carries the return value first, followed by any out parameters. This
            // operation has no out parameters, so only element 0 is read. The cast passes null
            // through and throws only if the deserialized object has some other type.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that must later be
        /// passed to EndcreatePassiveNode_Task. The callback runs once the reply is in, and
        /// asyncState is exposed as the IAsyncResult's AsyncState.
        /// </summary>
        public System.IAsyncResult BegincreatePassiveNode_Task(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke blocks if the request is still running and rethrows any fault or transport
        /// error raised during it. Errors from a Begin call therefore appear here, not at
        /// BeginInvoke.
        /// </summary>
        public ManagedObjectReference EndcreatePassiveNode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so the UserState seen by createPassiveNode_TaskCompleted
        /// handlers is null for calls made through this overload.
        /// </summary>
        public void createPassiveNode_TaskAsync(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec) {
            this.createPassiveNode_TaskAsync(_this, passiveDeploymentSpec, sourceVcSpec, null);
        }
        
        /// <summary>
        /// Returns at once and reports the outcome only through the createPassiveNode_TaskCompleted
        /// event. userState travels with the call and comes back unchanged in the event args, which
        /// lets a handler tell overlapping calls apart.
        /// </summary>
        public void createPassiveNode_TaskAsync(ManagedObjectReference _this, PassiveNodeDeploymentSpec passiveDeploymentSpec, SourceNodeSpec sourceVcSpec, object userState) {
            // The delegate is created on the first event-style call and kept in the field. Every
            // later call reuses it, so all completions of this operation go through the one
            // handler method below.
            if ((this.createPassiveNode_TaskOperationCompleted == null)) {
                this.createPassiveNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreatePassiveNode_TaskOperationCompleted);
            }
            // InvokeAsync captures the synchronization context current at this call and posts the
            // callback through it. In a UI application the completion handler therefore runs on
            // the thread that started the call.
            this.InvokeAsync("createPassiveNode_Task", new object[] {
                        _this,
                        passiveDeploymentSpec,
                        sourceVcSpec}, this.createPassiveNode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completed call as an InvokeCompletedEventArgs boxed in arg. If no handler
        /// is subscribed, the result and any error are dropped without notice.
        /// </summary>
        private void OncreatePassiveNode_TaskOperationCompleted(object arg) {
            if ((this.createPassiveNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are handed over unchanged. A failed or
                // cancelled call still raises the event, with Error or Cancelled set, so handlers
                // see failures here rather than as exceptions.
                this.createPassiveNode_TaskCompleted(this, new createPassiveNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding as createPassiveNode_Task. Only the operation name and the second
        /// parameter's type, NodeDeploymentSpec, differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference createWitnessNode_Task(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec) {
            // The wrapped request lists _this, witnessDeploymentSpec and sourceVcSpec in this
            // order. Reordering this array without reordering the parameters would put values
            // under the wrong element names.
            object[] results = this.Invoke("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec});
            // Element 0 is the returnval reference from the reply; a null there is passed back as
            // null.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the witness-node call. The returned IAsyncResult is the only handle
        /// EndcreateWitnessNode_Task accepts.
        /// </summary>
        public System.IAsyncResult BegincreateWitnessNode_Task(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the witness-node request finishes, then returns the same reference the
        /// synchronous form would have returned, or throws the same error.
        /// </summary>
        public ManagedObjectReference EndcreateWitnessNode_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <summary>
        /// No-state overload; it delegates with userState null.
        /// </summary>
        public void createWitnessNode_TaskAsync(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec) {
            this.createWitnessNode_TaskAsync(_this, witnessDeploymentSpec, sourceVcSpec, null);
        }
        
        public void createWitnessNode_TaskAsync(ManagedObjectReference _this, NodeDeploymentSpec witnessDeploymentSpec, SourceNodeSpec sourceVcSpec, object userState) {
            // Created once per proxy instance and then reused by every createWitnessNode_TaskAsync
            // call.
            if ((this.createWitnessNode_TaskOperationCompleted == null)) {
                this.createWitnessNode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateWitnessNode_TaskOperationCompleted);
            }
            // Queues the request and returns without waiting; the outcome arrives only through
            // OncreateWitnessNode_TaskOperationCompleted.
            this.InvokeAsync("createWitnessNode_Task", new object[] {
                        _this,
                        witnessDeploymentSpec,
                        sourceVcSpec}, this.createWitnessNode_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises createWitnessNode_TaskCompleted only when at least one handler is attached;
        /// otherwise the outcome of the call is discarded.
        /// </summary>
        private void OncreateWitnessNode_TaskOperationCompleted(object arg) {
            if ((this.createWitnessNode_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createWitnessNode_TaskCompleted(this, new createWitnessNode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VchaClusterConfigInfo getVchaConfig(ManagedObjectReference _this) {
            // Only the managed object reference goes on the wire. The reply element is
            // deserialized as VchaClusterConfigInfo.
            object[] results = this.Invoke("getVchaConfig", new object[] {
                        _this});
            // A reply whose returnval is absent yields null here rather than an exception.
            return ((VchaClusterConfigInfo)(results[0]));
        }
        
        /// <summary>
        /// The single argument is still wrapped in an object array, because BeginInvoke takes
        /// parameters positionally in declaration order.
        /// </summary>
        public System.IAsyncResult BegingetVchaConfig(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getVchaConfig", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BegingetVchaConfig. EndInvoke rethrows any error from the call before the
        /// cast is reached.
        /// </summary>
        public VchaClusterConfigInfo EndgetVchaConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((VchaClusterConfigInfo)(results[0]));
        }
        
        public void getVchaConfigAsync(ManagedObjectReference _this) {
            this.getVchaConfigAsync(_this, null);
        }
        
        /// <summary>
        /// Event-style form of getVchaConfig; the configuration arrives in getVchaConfigCompleted,
        /// not as a return value.
        /// </summary>
        public void getVchaConfigAsync(ManagedObjectReference _this, object userState) {
            if ((this.getVchaConfigOperationCompleted == null)) {
                this.getVchaConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetVchaConfigOperationCompleted);
            }
            this.InvokeAsync("getVchaConfig", new object[] {
                        _this}, this.getVchaConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion into getVchaConfigCompletedEventArgs and raises the event when
        /// handlers exist.
        /// </summary>
        private void OngetVchaConfigOperationCompleted(object arg) {
            if ((this.getVchaConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVchaConfigCompleted(this, new getVchaConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference destroyVcha_Task(ManagedObjectReference _this) {
            // Sends only the reference of the object the operation is called on. The reply's
            // returnval reference is taken from element 0.
            object[] results = this.Invoke("destroyVcha_Task", new object[] {
                        _this});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin half of destroyVcha_Task. asyncState is stored on the IAsyncResult for the
        /// callback's use.
        /// </summary>
        public System.IAsyncResult BegindestroyVcha_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("destroyVcha_Task", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from BegindestroyVcha_Task. EndInvoke waits for completion
        /// and rethrows any failure.
        /// </summary>
        public ManagedObjectReference EnddestroyVcha_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void destroyVcha_TaskAsync(ManagedObjectReference _this) {
            this.destroyVcha_TaskAsync(_this, null);
        }

        /// <summary>
        /// The callback field is set up lazily on the first event-style call, then reused by later
        /// calls of this operation.
        /// </summary>
        public void destroyVcha_TaskAsync(ManagedObjectReference _this, object userState) {
            if ((this.destroyVcha_TaskOperationCompleted == null))
            {
                this.destroyVcha_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OndestroyVcha_TaskOperationCompleted);
            }
            this.InvokeAsync("destroyVcha_Task", new object[] {
                        _this}, this.destroyVcha_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Dispatches the finished destroyVcha_Task call to its typed event. Nothing happens when
        /// the event has no subscribers.
        /// </summary>
        private void OndestroyVcha_TaskOperationCompleted(object arg)
        {
            if ((this.destroyVcha_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.destroyVcha_TaskCompleted(this, new destroyVcha_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same wrapped literal binding. The mode parameter becomes a plain string element named
        /// mode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference setClusterMode_Task(ManagedObjectReference _this, string mode) {
            // mode is sent exactly as given. Nothing here checks its value, and a null string is
            // serialized by XmlSerializer rules, not rejected by this method.
            object[] results = this.Invoke("setClusterMode_Task", new object[] {
                        _this,
                        mode});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// The argument array must keep _this before mode, matching the declared parameter order
        /// that BeginInvoke relies on.
        /// </summary>
        public System.IAsyncResult BeginsetClusterMode_Task(ManagedObjectReference _this, string mode, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("setClusterMode_Task", new object[] {
                        _this,
                        mode}, callback, asyncState);
        }

        /// <summary>
        /// Returns the returnval reference from the completed setClusterMode_Task request, or
        /// rethrows its error.
        /// </summary>
        public ManagedObjectReference EndsetClusterMode_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void setClusterMode_TaskAsync(ManagedObjectReference _this, string mode) {
            this.setClusterMode_TaskAsync(_this, mode, null);
        }

        /// <summary>
        /// Arguments are copied into a fresh array for each call, so later changes to the caller's
        /// variables do not affect a queued request.
        /// </summary>
        public void setClusterMode_TaskAsync(ManagedObjectReference _this, string mode, object userState) {
            if ((this.setClusterMode_TaskOperationCompleted == null))
            {
                this.setClusterMode_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetClusterMode_TaskOperationCompleted);
            }
            this.InvokeAsync("setClusterMode_Task", new object[] {
                        _this,
                        mode}, this.setClusterMode_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Passes the completion of setClusterMode_Task to setClusterMode_TaskCompleted handlers
        /// together with the caller's userState.
        /// </summary>
        private void OnsetClusterMode_TaskOperationCompleted(object arg)
        {
            if ((this.setClusterMode_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setClusterMode_TaskCompleted(this, new setClusterMode_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string getClusterMode(ManagedObjectReference _this) {
            // Returns a plain string rather than a reference, so no further lookup on the reply is
            // needed.
            object[] results = this.Invoke("getClusterMode", new object[] {
                        _this});
            // A missing returnval element gives null; callers comparing the mode should allow for
            // that.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetClusterMode(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getClusterMode", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// String counterpart of the synchronous getClusterMode, completing a call started by
        /// BegingetClusterMode.
        /// </summary>
        public string EndgetClusterMode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getClusterModeAsync(ManagedObjectReference _this) {
            this.getClusterModeAsync(_this, null);
        }
        
        /// <summary>
        /// Event-style getClusterMode; the mode string arrives through getClusterModeCompleted.
        /// </summary>
        public void getClusterModeAsync(ManagedObjectReference _this, object userState) {
            if ((this.getClusterModeOperationCompleted == null)) {
                this.getClusterModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetClusterModeOperationCompleted);
            }
            this.InvokeAsync("getClusterMode", new object[] {
                        _this}, this.getClusterModeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raised on the captured synchronization context, so UI handlers may update controls
        /// directly.
        /// </summary>
        private void OngetClusterModeOperationCompleted(object arg) {
            if ((this.getClusterModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getClusterModeCompleted(this, new getClusterModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The operation name starts with a capital G. Invoke's lookup and the request element use
        /// this exact spelling, so case matters in both the method name and the string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public VchaClusterHealth GetVchaClusterHealth(ManagedObjectReference _this) {
            // Only _this is sent; the reply is deserialized as VchaClusterHealth.
            object[] results = this.Invoke("GetVchaClusterHealth", new object[] {
                        _this});
            return ((VchaClusterHealth)(results[0]));
        }

        public System.IAsyncResult BeginGetVchaClusterHealth(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetVchaClusterHealth", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Completes BeginGetVchaClusterHealth and casts the returnval to VchaClusterHealth.
        /// </summary>
        public VchaClusterHealth EndGetVchaClusterHealth(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((VchaClusterHealth)(results[0]));
        }

        public void GetVchaClusterHealthAsync(ManagedObjectReference _this) {
            this.GetVchaClusterHealthAsync(_this, null);
        }

        /// <summary>
        /// Event-style health query. The result is delivered through GetVchaClusterHealthCompleted
        /// along with userState.
        /// </summary>
        public void GetVchaClusterHealthAsync(ManagedObjectReference _this, object userState) {
            if ((this.GetVchaClusterHealthOperationCompleted == null))
            {
                this.GetVchaClusterHealthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVchaClusterHealthOperationCompleted);
            }
            this.InvokeAsync("GetVchaClusterHealth", new object[] {
                        _this}, this.GetVchaClusterHealthOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the finished health query into GetVchaClusterHealthCompletedEventArgs before
        /// raising the event.
        /// </summary>
        private void OnGetVchaClusterHealthOperationCompleted(object arg)
        {
            if ((this.GetVchaClusterHealthCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVchaClusterHealthCompleted(this, new GetVchaClusterHealthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference initiateFailover_Task(ManagedObjectReference _this, bool planned) {
            // planned is boxed into the object array and serialized as an XML boolean, true or
            // false, in the planned element.
            object[] results = this.Invoke("initiateFailover_Task", new object[] {
                        _this,
                        planned});
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Begin half of initiateFailover_Task; the bool is passed positionally after _this.
        /// </summary>
        public System.IAsyncResult BegininitiateFailover_Task(ManagedObjectReference _this, bool planned, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("initiateFailover_Task", new object[] {
                        _this,
                        planned}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the failover request completes, then returns the reply reference or
        /// rethrows its error.
        /// </summary>
        public ManagedObjectReference EndinitiateFailover_Task(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        public void initiateFailover_TaskAsync(ManagedObjectReference _this, bool planned) {
            this.initiateFailover_TaskAsync(_this, planned, null);
        }

        /// <summary>
        /// Event-style failover. The outcome, including any error, is delivered only through
        /// initiateFailover_TaskCompleted.
        /// </summary>
        public void initiateFailover_TaskAsync(ManagedObjectReference _this, bool planned, object userState) {
            if ((this.initiateFailover_TaskOperationCompleted == null))
            {
                this.initiateFailover_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OninitiateFailover_TaskOperationCompleted);
            }
            this.InvokeAsync("initiateFailover_Task", new object[] {
                        _this,
                        planned}, this.initiateFailover_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the raw completion into initiateFailover_TaskCompletedEventArgs when at least
        /// one handler is attached.
        /// </summary>
        private void OninitiateFailover_TaskOperationCompleted(object arg)
        {
            if ((this.initiateFailover_TaskCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.initiateFailover_TaskCompleted(this, new initiateFailover_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// XmlElementAttribute("entity") writes each array item as its own entity element directly
        /// under the request element, with no wrapping array element. A null or empty array
        /// therefore sends no entity elements at all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] OpenInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // The array is passed as a single slot of the argument array; the serializer, not this
            // method, expands it into repeated elements.
            object[] results = this.Invoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity});
            // The reply's returnval elements are gathered into one ManagedObjectReference array,
            // read from slot 0.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// Begin half of OpenInventoryViewFolder. The entity array is not copied, so the caller
        /// should not change it until the request has been sent.
        /// </summary>
        public System.IAsyncResult BeginOpenInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the call and returns the same array type as the synchronous form.
        /// </summary>
        public ManagedObjectReference[] EndOpenInventoryViewFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.OpenInventoryViewFolderAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-style OpenInventoryViewFolder. The returned references arrive through
        /// OpenInventoryViewFolderCompleted.
        /// </summary>
        public void OpenInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.OpenInventoryViewFolderOperationCompleted == null)) {
                this.OpenInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOpenInventoryViewFolderOperationCompleted);
            }
            this.InvokeAsync("OpenInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.OpenInventoryViewFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises OpenInventoryViewFolderCompleted with the raw results wrapped in the typed args.
        /// </summary>
        private void OnOpenInventoryViewFolderOperationCompleted(object arg) {
            if ((this.OpenInventoryViewFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OpenInventoryViewFolderCompleted(this, new OpenInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors OpenInventoryViewFolder with the same repeated entity elements; only the
        /// operation name differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] CloseInventoryViewFolder(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity) {
            // Sends _this and the entity array; the reply array is read from slot 0 as for the
            // open operation.
            object[] results = this.Invoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginCloseInventoryViewFolder(ManagedObjectReference _this, ManagedObjectReference[] entity, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginCloseInventoryViewFolder and returns the reply array, or throws the error
        /// raised during the call.
        /// </summary>
        public ManagedObjectReference[] EndCloseInventoryViewFolder(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity) {
            this.CloseInventoryViewFolderAsync(_this, entity, null);
        }
        
        /// <summary>
        /// Event-style CloseInventoryViewFolder, reporting through
        /// CloseInventoryViewFolderCompleted.
        /// </summary>
        public void CloseInventoryViewFolderAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, object userState) {
            if ((this.CloseInventoryViewFolderOperationCompleted == null)) {
                this.CloseInventoryViewFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloseInventoryViewFolderOperationCompleted);
            }
            this.InvokeAsync("CloseInventoryViewFolder", new object[] {
                        _this,
                        entity}, this.CloseInventoryViewFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Dispatches the completion to CloseInventoryViewFolderCompleted only when a handler
        /// exists.
        /// </summary>
        private void OnCloseInventoryViewFolderOperationCompleted(object arg) {
            if ((this.CloseInventoryViewFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CloseInventoryViewFolderCompleted(this, new CloseInventoryViewFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Two repeated-element arrays: every add item becomes an add element, and every remove
        /// item a remove element. Because of the declaration order, all add elements precede all
        /// remove elements in the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ModifyListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("add")] ManagedObjectReference[] add, [System.Xml.Serialization.XmlElementAttribute("remove")] ManagedObjectReference[] remove) {
            // add must come before remove in this array. Swapping them would send each list under
            // the other's element name.
            object[] results = this.Invoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove});
            // The reply's returnval items are returned as one array from slot 0.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <summary>
        /// Begin half of ModifyListView, with the same three positional arguments as the
        /// synchronous call.
        /// </summary>
        public System.IAsyncResult BeginModifyListView(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the list-view change to finish and returns its reply array.
        /// </summary>
        public ManagedObjectReference[] EndModifyListView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove) {
            this.ModifyListViewAsync(_this, add, remove, null);
        }
        
        /// <summary>
        /// Event-style ModifyListView. Passing null for either list simply omits those elements
        /// from the request.
        /// </summary>
        public void ModifyListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] add, ManagedObjectReference[] remove, object userState) {
            if ((this.ModifyListViewOperationCompleted == null)) {
                this.ModifyListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyListViewOperationCompleted);
            }
            this.InvokeAsync("ModifyListView", new object[] {
                        _this,
                        add,
                        remove}, this.ModifyListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completed ModifyListView call to ModifyListViewCompleted together with
        /// userState.
        /// </summary>
        private void OnModifyListViewOperationCompleted(object arg) {
            if ((this.ModifyListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyListViewCompleted(this, new ModifyListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Each obj item is sent as its own obj element, again with no wrapper element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] ResetListView(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("obj")] ManagedObjectReference[] obj) {
            // The whole obj array is sent in one request; its items become repeated obj elements.
            object[] results = this.Invoke("ResetListView", new object[] {
                        _this,
                        obj});
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public System.IAsyncResult BeginResetListView(ManagedObjectReference _this, ManagedObjectReference[] obj, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetListView", new object[] {
                        _this,
                        obj}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginResetListView and casts slot 0 to a ManagedObjectReference array.
        /// </summary>
        public ManagedObjectReference[] EndResetListView(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference[])(results[0]));
        }
        
        public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj) {
            this.ResetListViewAsync(_this, obj, null);
        }
        
        /// <summary>
        /// Event-style ResetListView, reporting through ResetListViewCompleted.
        /// </summary>
        public void ResetListViewAsync(ManagedObjectReference _this, ManagedObjectReference[] obj, object userState) {
            if ((this.ResetListViewOperationCompleted == null)) {
                this.ResetListViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewOperationCompleted);
            }
            this.InvokeAsync("ResetListView", new object[] {
                        _this,
                        obj}, this.ResetListViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ResetListViewCompleted only when subscribed; an unobserved error is lost.
        /// </summary>
        private void OnResetListViewOperationCompleted(object arg) {
            if ((this.ResetListViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetListViewCompleted(this, new ResetListViewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation declares no return value, so no returnval attribute is present and
        /// nothing is read from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view) {
            // The reply array from Invoke is ignored, but the call still blocks and still throws
            // on a fault.
            this.Invoke("ResetListViewFromView", new object[] {
                        _this,
                        view});
        }
        
        public System.IAsyncResult BeginResetListViewFromView(ManagedObjectReference _this, ManagedObjectReference view, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetListViewFromView", new object[] {
                        _this,
                        view}, callback, asyncState);
        }
        
        /// <summary>
        /// Called only to finish the request and rethrow any error, since there is no value to
        /// return.
        /// </summary>
        public void EndResetListViewFromView(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view) {
            this.ResetListViewFromViewAsync(_this, view, null);
        }
        
        /// <summary>
        /// Event-style ResetListViewFromView. Its completion carries no result, only error,
        /// cancellation and userState.
        /// </summary>
        public void ResetListViewFromViewAsync(ManagedObjectReference _this, ManagedObjectReference view, object userState) {
            if ((this.ResetListViewFromViewOperationCompleted == null)) {
                this.ResetListViewFromViewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetListViewFromViewOperationCompleted);
            }
            this.InvokeAsync("ResetListViewFromView", new object[] {
                        _this,
                        view}, this.ResetListViewFromViewOperationCompleted, userState);
        }
        
        /// <summary>
        /// Uses the plain AsyncCompletedEventArgs because this operation has no result to expose;
        /// invokeArgs.Results is not passed on.
        /// </summary>
        private void OnResetListViewFromViewOperationCompleted(object arg) {
            if ((this.ResetListViewFromViewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetListViewFromViewCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
