/*
 * Exposes a set of server operations as typed SOAP client calls, each in three shapes that share
 * one wire contract: a blocking call, a Begin/End pair, and an event-based XxxAsync call whose
 * outcome arrives through an XxxCompleted event. Every shape hands the operation name and an
 * object array of arguments to the SoapHttpClientProtocol base, which serializes them into a
 * document/literal request and parses the response. Blocking and End methods read the single
 * return value from slot 0 of the result array and cast it, while operations declared void ignore
 * the result. The event-based path lazily stores one SendOrPostCallback per operation in a field,
 * and that callback turns the base class's InvokeCompletedEventArgs into the event's own argument
 * type.
 */
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

namespace VimApi
{
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Document/literal, wrapped: the arguments travel as child elements of one request element
        /// named after the operation in the urn:vim25 namespace, and the attribute's first argument
        /// is sent as the SOAPAction value. The returnval attribute below names the response
        /// element that holds the result, and the hosts attribute on the array parameter makes each
        /// array item a repeated hosts element with no enclosing list element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterComputeResourceValidationResultBase[] ValidateHCIConfiguration(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec hciConfigSpec, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
            // The string must equal this C# method's name, because the base class looks up the
            // method by that name to find its parameter and return serialization metadata;
            // renaming one without the other breaks the call at run time. The array must list
            // arguments in the same order as the method's parameters, since the base class pairs
            // them by position. A SOAP fault from the server surfaces here as an exception, so
            // nothing after this line runs on failure.
            object[] results = this.Invoke("ValidateHCIConfiguration", new object[] {
                        _this,
                        hciConfigSpec,
                        hosts});
            // The response carries one value, so it sits at index 0; a cast of a null entry yields
            // null, while an entry of another type would throw InvalidCastException.
            return ((ClusterComputeResourceValidationResultBase[])(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns the IAsyncResult that must later be
        /// handed to EndValidateHCIConfiguration to get the result; callback, when not null, runs
        /// once the response arrives, and asyncState is exposed as the returned IAsyncResult's
        /// AsyncState.
        /// </summary>
        public System.IAsyncResult BeginValidateHCIConfiguration(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec hciConfigSpec, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateHCIConfiguration", new object[] {
                        _this,
                        hciConfigSpec,
                        hosts}, callback, asyncState);
        }

        /// <summary>
        /// Completes a call started by BeginValidateHCIConfiguration: it blocks if the response has
        /// not arrived yet, and any fault or transport error from the call is thrown here rather
        /// than from Begin.
        /// </summary>
        public ClusterComputeResourceValidationResultBase[] EndValidateHCIConfiguration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same slot-0 cast as the blocking call, so both paths give identical results for the
            // same response.
            return ((ClusterComputeResourceValidationResultBase[])(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so the completion event carries null in UserState and
        /// overlapping calls started this way cannot be told apart in the handler.
        /// </summary>
        public void ValidateHCIConfigurationAsync(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec hciConfigSpec, ManagedObjectReference[] hosts) {
            this.ValidateHCIConfigurationAsync(_this, hciConfigSpec, hosts, null);
        }

        /// <summary>
        /// Returns at once; the outcome, including any error, is delivered through
        /// ValidateHCIConfigurationCompleted instead of being thrown to this caller.
        /// </summary>
        public void ValidateHCIConfigurationAsync(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec hciConfigSpec, ManagedObjectReference[] hosts, object userState) {
            // The completion delegate is built on first use and cached in a field, so every later
            // call on this instance reuses the same SendOrPostCallback rather than allocating a
            // new one.
            if ((this.ValidateHCIConfigurationOperationCompleted == null)) {
                this.ValidateHCIConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHCIConfigurationOperationCompleted);
            }
            // The base class captures the caller's synchronization context when the call starts,
            // so the cached callback later runs on that context, such as a UI thread; userState is
            // handed back unchanged in the event arguments.
            this.InvokeAsync("ValidateHCIConfiguration", new object[] {
                        _this,
                        hciConfigSpec,
                        hosts}, this.ValidateHCIConfigurationOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the captured context when a response, an error or a cancellation arrives; the
        /// base class passes an InvokeCompletedEventArgs as arg, which is why the cast below is
        /// made without a type check.
        /// </summary>
        private void OnValidateHCIConfigurationOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, including any Error, since nothing here
            // rethrows it.
            if ((this.ValidateHCIConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the raw object array from the response and is given whole to the
                // typed args together with Error, Cancelled and UserState, so a handler has to
                // look at Error and Cancelled before relying on any result.
                this.ValidateHCIConfigurationCompleted(this, new ValidateHCIConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same wire contract as the other operations; modify is a value-type bool, so false is
        /// written into the request as a value rather than left out.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ReconfigureCluster_Task(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            // Argument order _this, spec, modify mirrors the parameter list; swapping entries
            // would give values to the wrong parameters or fail when the base class serializes
            // them by declared type.
            object[] results = this.Invoke("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify});
            // The result is only the ManagedObjectReference from returnval; this method returns as
            // soon as the response is parsed and does nothing further with that reference.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking start; each call pairs with one EndReconfigureCluster_Task on the returned
        /// IAsyncResult, which is where errors become visible.
        /// </summary>
        public System.IAsyncResult BeginReconfigureCluster_Task(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until the response is in if called early, then casts slot 0 exactly as the
        /// blocking call does.
        /// </summary>
        public ManagedObjectReference EndReconfigureCluster_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void ReconfigureCluster_TaskAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify) {
            this.ReconfigureCluster_TaskAsync(_this, spec, modify, null);
        }

        /// <summary>
        /// The cached delegate field is specific to this operation, so its completions never reach
        /// another operation's event even when several kinds of call are in flight on one instance.
        /// </summary>
        public void ReconfigureCluster_TaskAsync(ManagedObjectReference _this, ClusterConfigSpec spec, bool modify, object userState) {
            if ((this.ReconfigureCluster_TaskOperationCompleted == null)) {
                this.ReconfigureCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureCluster_TaskOperationCompleted);
            }
            this.InvokeAsync("ReconfigureCluster_Task", new object[] {
                        _this,
                        spec,
                        modify}, this.ReconfigureCluster_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the base-class args in ReconfigureCluster_TaskCompletedEventArgs only when a
        /// handler is attached; otherwise the result and any error are discarded.
        /// </summary>
        private void OnReconfigureCluster_TaskOperationCompleted(object arg) {
            if ((this.ReconfigureCluster_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReconfigureCluster_TaskCompleted(this, new ReconfigureCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// No return attribute: the operation is declared void, so no value is read from the
        /// response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyRecommendation(ManagedObjectReference _this, string key) {
            // The result array from Invoke is discarded; success is signalled only by returning
            // without an exception, and a fault is thrown to the caller.
            this.Invoke("ApplyRecommendation", new object[] {
                        _this,
                        key});
        }

        /// <summary>
        /// Starts the call without blocking; EndApplyRecommendation returns nothing but is still
        /// where any error from the call is thrown.
        /// </summary>
        public System.IAsyncResult BeginApplyRecommendation(ManagedObjectReference _this, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplyRecommendation", new object[] {
                        _this,
                        key}, callback, asyncState);
        }

        /// <summary>
        /// EndInvoke is called only for its effects: it waits for completion and throws any error,
        /// and its empty result is ignored.
        /// </summary>
        public void EndApplyRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ApplyRecommendationAsync(ManagedObjectReference _this, string key) {
            this.ApplyRecommendationAsync(_this, key, null);
        }

        /// <summary>
        /// Same lazy delegate caching as the other Async methods; the outcome arrives through
        /// ApplyRecommendationCompleted, never as a return value.
        /// </summary>
        public void ApplyRecommendationAsync(ManagedObjectReference _this, string key, object userState) {
            if ((this.ApplyRecommendationOperationCompleted == null)) {
                this.ApplyRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyRecommendationOperationCompleted);
            }
            this.InvokeAsync("ApplyRecommendation", new object[] {
                        _this,
                        key}, this.ApplyRecommendationOperationCompleted, userState);
        }

        /// <summary>
        /// Invoked on the captured context once the base class reports completion.
        /// </summary>
        private void OnApplyRecommendationOperationCompleted(object arg) {
            if ((this.ApplyRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Because the operation has no result, the event uses the plain
                // AsyncCompletedEventArgs, which carries only Error, Cancelled and UserState; the
                // base class's Results is left unread.
                this.ApplyRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same shape as ApplyRecommendation: a target reference and one key string, with no
        /// result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelRecommendation(ManagedObjectReference _this, string key) {
            // Discarded result; only an exception tells the caller the request failed.
            this.Invoke("CancelRecommendation", new object[] {
                        _this,
                        key});
        }

        /// <summary>
        /// Non-blocking start; pair it with EndCancelRecommendation on the returned IAsyncResult to
        /// observe errors.
        /// </summary>
        public System.IAsyncResult BeginCancelRecommendation(ManagedObjectReference _this, string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelRecommendation", new object[] {
                        _this,
                        key}, callback, asyncState);
        }

        /// <summary>
        /// Waits for completion and rethrows any error; there is no value to return.
        /// </summary>
        public void EndCancelRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void CancelRecommendationAsync(ManagedObjectReference _this, string key) {
            this.CancelRecommendationAsync(_this, key, null);
        }

        /// <summary>
        /// Builds and caches this operation's completion delegate on first use, then queues the
        /// call.
        /// </summary>
        public void CancelRecommendationAsync(ManagedObjectReference _this, string key, object userState) {
            if ((this.CancelRecommendationOperationCompleted == null)) {
                this.CancelRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelRecommendationOperationCompleted);
            }
            this.InvokeAsync("CancelRecommendation", new object[] {
                        _this,
                        key}, this.CancelRecommendationOperationCompleted, userState);
        }

        /// <summary>
        /// Raises CancelRecommendationCompleted with plain AsyncCompletedEventArgs, since the
        /// operation returns no value.
        /// </summary>
        private void OnCancelRecommendationOperationCompleted(object arg) {
            if ((this.CancelRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CancelRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// vm and pool are single references, so unlike the array parameters elsewhere they need no
        /// XmlElement attribute and are written as one element each.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterHostRecommendation[] RecommendHostsForVm(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool) {
            // Argument order _this, vm, pool matches the parameters; the two references have the
            // same type, so swapping them would still serialize but send each under the other's
            // element name.
            object[] results = this.Invoke("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool});
            // The array is built from the returnval elements of the response; callers should be
            // ready for either a null or an empty array when the server returns no
            // recommendations.
            return ((ClusterHostRecommendation[])(results[0]));
        }

        /// <summary>
        /// Non-blocking start; EndRecommendHostsForVm returns the same array the blocking call
        /// would.
        /// </summary>
        public System.IAsyncResult BeginRecommendHostsForVm(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool}, callback, asyncState);
        }

        /// <summary>
        /// Blocks if needed, rethrows any call error, then casts slot 0 to the array type.
        /// </summary>
        public ClusterHostRecommendation[] EndRecommendHostsForVm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterHostRecommendation[])(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RecommendHostsForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool) {
            this.RecommendHostsForVmAsync(_this, vm, pool, null);
        }

        /// <summary>
        /// Caches this operation's completion delegate on first use so later calls reuse it.
        /// </summary>
        public void RecommendHostsForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference pool, object userState) {
            if ((this.RecommendHostsForVmOperationCompleted == null)) {
                this.RecommendHostsForVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecommendHostsForVmOperationCompleted);
            }
            this.InvokeAsync("RecommendHostsForVm", new object[] {
                        _this,
                        vm,
                        pool}, this.RecommendHostsForVmOperationCompleted, userState);
        }

        /// <summary>
        /// Only raises the event when a handler is attached; otherwise the array and any error are
        /// dropped.
        /// </summary>
        private void OnRecommendHostsForVmOperationCompleted(object arg) {
            if ((this.RecommendHostsForVmCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecommendHostsForVmCompleted(this, new RecommendHostsForVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Five arguments, the most of any operation here; they are written in the declared order
        /// _this, spec, asConnected, resourcePool, license.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference AddHost_Task(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            // Each array entry must line up with the parameter at the same position; asConnected
            // is boxed here and the base class writes it as a bool element, while license is a
            // plain string the client passes on without inspecting.
            object[] results = this.Invoke("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license});
            // Returns only the reference from returnval; the call completes when the response is
            // parsed.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Same five arguments as the blocking call, followed by the APM callback and state.
        /// </summary>
        public System.IAsyncResult BeginAddHost_Task(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until done if called early and throws any error from the call.
        /// </summary>
        public ManagedObjectReference EndAddHost_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AddHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license) {
            this.AddHost_TaskAsync(_this, spec, asConnected, resourcePool, license, null);
        }

        /// <summary>
        /// The delegate field is created once and reused by every later AddHost_TaskAsync call on
        /// this instance.
        /// </summary>
        public void AddHost_TaskAsync(ManagedObjectReference _this, HostConnectSpec spec, bool asConnected, ManagedObjectReference resourcePool, string license, object userState) {
            if ((this.AddHost_TaskOperationCompleted == null)) {
                this.AddHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddHost_TaskOperationCompleted);
            }
            this.InvokeAsync("AddHost_Task", new object[] {
                        _this,
                        spec,
                        asConnected,
                        resourcePool,
                        license}, this.AddHost_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base-class args into AddHost_TaskCompletedEventArgs for subscribers, if
        /// any.
        /// </summary>
        private void OnAddHost_TaskOperationCompleted(object arg) {
            if ((this.AddHost_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddHost_TaskCompleted(this, new AddHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The host array is written as repeated host elements because of the XmlElement attribute
        /// on the parameter, and items keep their array order in the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveInto_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Two arguments only: the target reference and the host array, passed by position.
            object[] results = this.Invoke("MoveInto_Task", new object[] {
                        _this,
                        host});
            // Slot 0 holds the returnval reference; a null entry casts to null.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; the host array is serialized when the request is sent.
        /// </summary>
        public System.IAsyncResult BeginMoveInto_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveInto_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }

        /// <summary>
        /// Waits for and returns the reference, rethrowing any call error.
        /// </summary>
        public ManagedObjectReference EndMoveInto_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            this.MoveInto_TaskAsync(_this, host, null);
        }

        /// <summary>
        /// Lazily caches this operation's completion delegate, then queues the call.
        /// </summary>
        public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            if ((this.MoveInto_TaskOperationCompleted == null)) {
                this.MoveInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveInto_TaskOperationCompleted);
            }
            this.InvokeAsync("MoveInto_Task", new object[] {
                        _this,
                        host}, this.MoveInto_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Raises MoveInto_TaskCompleted only when a handler is subscribed.
        /// </summary>
        private void OnMoveInto_TaskOperationCompleted(object arg) {
            if ((this.MoveInto_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveInto_TaskCompleted(this, new MoveInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a single host reference plus a resourcePool, unlike MoveInto_Task, which takes an
        /// array of hosts and no pool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference MoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            // Order _this, host, resourcePool matches the parameters; host and resourcePool share
            // a type, so a swap would not fail at serialization.
            object[] results = this.Invoke("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool});
            // Returns only the reference from returnval.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Same three arguments as the blocking call, with the APM callback and state appended.
        /// </summary>
        public System.IAsyncResult BeginMoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool}, callback, asyncState);
        }

        /// <summary>
        /// Blocks until done if needed and throws any error from the call.
        /// </summary>
        public ManagedObjectReference EndMoveHostInto_Task(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
            this.MoveHostInto_TaskAsync(_this, host, resourcePool, null);
        }

        /// <summary>
        /// Caches this operation's completion delegate on first use.
        /// </summary>
        public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, object userState) {
            if ((this.MoveHostInto_TaskOperationCompleted == null)) {
                this.MoveHostInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveHostInto_TaskOperationCompleted);
            }
            this.InvokeAsync("MoveHostInto_Task", new object[] {
                        _this,
                        host,
                        resourcePool}, this.MoveHostInto_TaskOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the base-class args into MoveHostInto_TaskCompletedEventArgs when a handler is
        /// attached.
        /// </summary>
        private void OnMoveHostInto_TaskOperationCompleted(object arg) {
            if ((this.MoveHostInto_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveHostInto_TaskCompleted(this, new MoveHostInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The request carries only the target reference, and the operation is declared void.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshRecommendation(ManagedObjectReference _this) {
            // The result is discarded; only an exception signals failure.
            this.Invoke("RefreshRecommendation", new object[] {
                        _this});
        }

        /// <summary>
        /// Non-blocking start of the same one-argument request.
        /// </summary>
        public System.IAsyncResult BeginRefreshRecommendation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshRecommendation", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Waits for completion and rethrows any error; there is no value to return.
        /// </summary>
        public void EndRefreshRecommendation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RefreshRecommendationAsync(ManagedObjectReference _this) {
            this.RefreshRecommendationAsync(_this, null);
        }

        /// <summary>
        /// Caches the completion delegate once, then queues the call.
        /// </summary>
        public void RefreshRecommendationAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshRecommendationOperationCompleted == null)) {
                this.RefreshRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshRecommendationOperationCompleted);
            }
            this.InvokeAsync("RefreshRecommendation", new object[] {
                        _this}, this.RefreshRecommendationOperationCompleted, userState);
        }

        /// <summary>
        /// Uses plain AsyncCompletedEventArgs because there is no result to carry.
        /// </summary>
        private void OnRefreshRecommendationOperationCompleted(object arg) {
            if ((this.RefreshRecommendationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes only the target reference, yet each call still makes a full request to the server;
        /// this client keeps no copy of the returned reference between calls.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference EvcManager(ManagedObjectReference _this) {
            object[] results = this.Invoke("EvcManager", new object[] {
                        _this});
            // Slot 0 holds the returned reference, or null if the response entry is null.
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of the same request.
        /// </summary>
        public System.IAsyncResult BeginEvcManager(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EvcManager", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the response and returns the reference, rethrowing any call error.
        /// </summary>
        public ManagedObjectReference EndEvcManager(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void EvcManagerAsync(ManagedObjectReference _this) {
            this.EvcManagerAsync(_this, null);
        }

        /// <summary>
        /// Lazily caches this operation's completion delegate.
        /// </summary>
        public void EvcManagerAsync(ManagedObjectReference _this, object userState) {
            if ((this.EvcManagerOperationCompleted == null)) {
                this.EvcManagerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEvcManagerOperationCompleted);
            }
            this.InvokeAsync("EvcManager", new object[] {
                        _this}, this.EvcManagerOperationCompleted, userState);
        }

        /// <summary>
        /// Raises EvcManagerCompleted with the raw results only when a handler is attached.
        /// </summary>
        private void OnEvcManagerOperationCompleted(object arg) {
            if ((this.EvcManagerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EvcManagerCompleted(this, new EvcManagerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Single-argument request whose result is read back as a ClusterDasAdvancedRuntimeInfo
        /// object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterDasAdvancedRuntimeInfo RetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this});
            // The response element is deserialized into ClusterDasAdvancedRuntimeInfo; a response
            // entry of a different type would make this cast throw.
            return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
        }

        /// <summary>
        /// Non-blocking form of the same request.
        /// </summary>
        public System.IAsyncResult BeginRetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this}, callback, asyncState);
        }

        /// <summary>
        /// Waits for completion and casts slot 0 to ClusterDasAdvancedRuntimeInfo, as the blocking
        /// call does.
        /// </summary>
        public ClusterDasAdvancedRuntimeInfo EndRetrieveDasAdvancedRuntimeInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this) {
            this.RetrieveDasAdvancedRuntimeInfoAsync(_this, null);
        }

        /// <summary>
        /// Caches this operation's completion delegate on first use.
        /// </summary>
        public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveDasAdvancedRuntimeInfoOperationCompleted == null)) {
                this.RetrieveDasAdvancedRuntimeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDasAdvancedRuntimeInfoOperationCompleted);
            }
            this.InvokeAsync("RetrieveDasAdvancedRuntimeInfo", new object[] {
                        _this}, this.RetrieveDasAdvancedRuntimeInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Hands Results, Error, Cancelled and UserState on to subscribers, if any.
        /// </summary>
        private void OnRetrieveDasAdvancedRuntimeInfoOperationCompleted(object arg) {
            if ((this.RetrieveDasAdvancedRuntimeInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RetrieveDasAdvancedRuntimeInfoCompleted(this, new RetrieveDasAdvancedRuntimeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Both arrays carry XmlElement attributes, so each is written as repeated host or option
        /// elements with no wrapper, and an empty array produces no elements for that parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ClusterEnterMaintenanceResult ClusterEnterMaintenanceMode(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host, [System.Xml.Serialization.XmlElementAttribute("option")] OptionValue[] option) {
            // Order _this, host, option matches the parameters; the two arrays differ in type, so
            // a swap would fail when the request is serialized.
            object[] results = this.Invoke("ClusterEnterMaintenanceMode", new object[] {
                        _this,
                        host,
                        option});
            // Returns the single ClusterEnterMaintenanceResult from returnval.
            return ((ClusterEnterMaintenanceResult)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; both arrays are serialized when the request is sent.
        /// </summary>
        public System.IAsyncResult BeginClusterEnterMaintenanceMode(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClusterEnterMaintenanceMode", new object[] {
                        _this,
                        host,
                        option}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the response and returns the result, rethrowing any call error.
        /// </summary>
        public ClusterEnterMaintenanceResult EndClusterEnterMaintenanceMode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ClusterEnterMaintenanceResult)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void ClusterEnterMaintenanceModeAsync(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option) {
            this.ClusterEnterMaintenanceModeAsync(_this, host, option, null);
        }

        /// <summary>
        /// Caches this operation's completion delegate once, then queues the call.
        /// </summary>
        public void ClusterEnterMaintenanceModeAsync(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option, object userState) {
            if ((this.ClusterEnterMaintenanceModeOperationCompleted == null)) {
                this.ClusterEnterMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClusterEnterMaintenanceModeOperationCompleted);
            }
            this.InvokeAsync("ClusterEnterMaintenanceMode", new object[] {
                        _this,
                        host,
                        option}, this.ClusterEnterMaintenanceModeOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base-class args into ClusterEnterMaintenanceModeCompletedEventArgs for
        /// subscribers.
        /// </summary>
        private void OnClusterEnterMaintenanceModeOperationCompleted(object arg) {
            if ((this.ClusterEnterMaintenanceModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClusterEnterMaintenanceModeCompleted(this, new ClusterEnterMaintenanceModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends one PlacementSpec and reads back one PlacementResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace = "urn:vim25", ResponseNamespace = "urn:vim25", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public PlacementResult PlaceVm(ManagedObjectReference _this, PlacementSpec placementSpec) {
            // Argument order _this, placementSpec matches the parameters.
            object[] results = this.Invoke("PlaceVm", new object[] {
                        _this,
                        placementSpec});
            // Slot 0 holds the deserialized PlacementResult, or null.
            return ((PlacementResult)(results[0]));
        }

        /// <summary>
        /// Non-blocking form; pair it with EndPlaceVm to get the result or the error.
        /// </summary>
        public System.IAsyncResult BeginPlaceVm(ManagedObjectReference _this, PlacementSpec placementSpec, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PlaceVm", new object[] {
                        _this,
                        placementSpec}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed, rethrows any call error and casts slot 0 as the blocking call does.
        /// </summary>
        public PlacementResult EndPlaceVm(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((PlacementResult)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void PlaceVmAsync(ManagedObjectReference _this, PlacementSpec placementSpec) {
            this.PlaceVmAsync(_this, placementSpec, null);
        }

        /// <summary>
        /// Returns at once; the outcome is reported through the completion delegate cached below,
        /// not through a return value.
        /// </summary>
        public void PlaceVmAsync(ManagedObjectReference _this, PlacementSpec placementSpec, object userState) {
            // Built on first use and reused by every later PlaceVmAsync call on this instance.
            if ((this.PlaceVmOperationCompleted == null)) {
                this.PlaceVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPlaceVmOperationCompleted);
            }
            // The base class posts the outcome to OnPlaceVmOperationCompleted on the caller's
            // captured synchronization context, with userState passed through unchanged.
            this.InvokeAsync("PlaceVm", new object[] {
                        _this,
                        placementSpec}, this.PlaceVmOperationCompleted, userState);
        }
    }
}
