/*
 * Exposes the vim25 SOAP operations for health update providers, plus the event-based end of the
 * batch add hosts call, as client methods on the service proxy. Most operations come in four
 * shapes, and each shape passes the same operation name and argument array to the
 * SoapHttpClientProtocol base: a blocking call through Invoke, a Begin/End pair over IAsyncResult,
 * an event-based Async overload that takes an optional userState, and a private handler that turns
 * the base class's InvokeCompletedEventArgs into the operation's Completed event. The only state
 * used here is one lazily created SendOrPostCallback per operation, which later Async calls reuse.
 * Begin and End must be paired on the same IAsyncResult.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi {
    /// <remarks/>
    public partial class VimService : SoapHttpClientProtocol {
        
        /// <remarks/>
        public void BatchAddHostsToCluster_TaskAsync(ManagedObjectReference _this, ManagedObjectReference cluster, FolderNewHostSpec[] newHosts, ManagedObjectReference[] existingHosts, ComputeResourceConfigSpec compResSpec, string desiredState, object userState) {
            // The completion delegate is built on the first Async call and kept in a field, so
            // later BatchAddHostsToCluster_Task calls reuse one delegate instead of allocating a
            // new one each time.
            if ((this.BatchAddHostsToCluster_TaskOperationCompleted == null)) {
                // InvokeAsync runs this handler through the synchronization context captured when
                // the call starts, so a subscriber on a UI thread receives the Completed event on
                // that thread.
                this.BatchAddHostsToCluster_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchAddHostsToCluster_TaskOperationCompleted);
            }
            // The base class finds the operation's SOAP metadata by this name and serializes the
            // array by position, so the six values must stay in the declared parameter order.
            // userState is not sent; it comes back in the completion event and can be passed to
            // CancelAsync to abandon just this call.
            this.InvokeAsync("BatchAddHostsToCluster_Task", new object[] {
                        _this,
                        cluster,
                        newHosts,
                        existingHosts,
                        compResSpec,
                        desiredState}, this.BatchAddHostsToCluster_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an async BatchAddHostsToCluster_Task request ends, whether it succeeded,
        /// failed or was cancelled; the outcome arrives in the argument instead of as a thrown
        /// exception.
        /// </summary>
        private void OnBatchAddHostsToCluster_TaskOperationCompleted(object arg) {
            // With no subscriber, the result and any error are dropped silently, so a caller that
            // never attaches the event never sees a failure.
            if ((this.BatchAddHostsToCluster_TaskCompleted != null)) {
                // The base class hands this handler an InvokeCompletedEventArgs, and the cast
                // recovers its Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded whole so the typed event args can expose the returned
                // value, while Error and Cancelled let the subscriber tell a fault or a
                // cancellation apart from success.
                this.BatchAddHostsToCluster_TaskCompleted(this, new BatchAddHostsToCluster_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string RegisterHealthUpdateProvider(ManagedObjectReference _this, string name, [System.Xml.Serialization.XmlElementAttribute("healthUpdateInfo")] HealthUpdateInfo[] healthUpdateInfo) {
            // Blocks until the server answers, and a SOAP fault surfaces as an exception thrown
            // from Invoke, so the return below is reached only on success. Because of the
            // XmlElement attribute on the parameter, healthUpdateInfo is written as repeated
            // healthUpdateInfo elements with no outer wrapper element.
            object[] results = this.Invoke("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo});
            // results[0] holds the deserialized returnval element, and the cast to string matches
            // the declared return type.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRegisterHealthUpdateProvider(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo, System.AsyncCallback callback, object asyncState) {
            // Starts the same request and returns at once. callback fires when the response
            // arrives, and asyncState rides on the returned IAsyncResult for the caller's own use.
            return this.BeginInvoke("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndRegisterHealthUpdateProvider(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any fault, so it must
            // receive the IAsyncResult from BeginRegisterHealthUpdateProvider and not one from
            // another operation.
            object[] results = this.EndInvoke(asyncResult);
            // The result is unpacked the same way as in the blocking form: slot zero holds the
            // returned string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterHealthUpdateProviderAsync(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo) {
            // Forwards with a null userState, so the call has no token of its own for CancelAsync
            // or for telling overlapping calls apart in the Completed handler.
            this.RegisterHealthUpdateProviderAsync(_this, name, healthUpdateInfo, null);
        }
        
        /// <remarks/>
        public void RegisterHealthUpdateProviderAsync(ManagedObjectReference _this, string name, HealthUpdateInfo[] healthUpdateInfo, object userState) {
            // The shared completion delegate is created once, on first use, and reused after that.
            if ((this.RegisterHealthUpdateProviderOperationCompleted == null)) {
                this.RegisterHealthUpdateProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterHealthUpdateProviderOperationCompleted);
            }
            // Queues the request and returns immediately; the outcome reaches the caller only
            // through OnRegisterHealthUpdateProviderOperationCompleted and the event it raises.
            this.InvokeAsync("RegisterHealthUpdateProvider", new object[] {
                        _this,
                        name,
                        healthUpdateInfo}, this.RegisterHealthUpdateProviderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class completion for RegisterHealthUpdateProvider into the typed
        /// Completed event.
        /// </summary>
        private void OnRegisterHealthUpdateProviderOperationCompleted(object arg) {
            // If no subscriber is attached, the completion is discarded, including any fault.
            if ((this.RegisterHealthUpdateProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args receive the Results array so the subscriber can read the
                // returned string.
                this.RegisterHealthUpdateProviderCompleted(this, new RegisterHealthUpdateProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void UnregisterHealthUpdateProvider(ManagedObjectReference _this, string providerId) {
            // The operation returns nothing, so the array from Invoke is discarded; success shows
            // only as Invoke returning without an exception.
            this.Invoke("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUnregisterHealthUpdateProvider(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Starts the void call; the IAsyncResult must later go to
            // EndUnregisterHealthUpdateProvider so that any fault is observed.
            return this.BeginInvoke("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUnregisterHealthUpdateProvider(System.IAsyncResult asyncResult) {
            // Has no value to return but must still be called: it waits for completion and
            // rethrows a fault that would otherwise go unseen.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UnregisterHealthUpdateProviderAsync(ManagedObjectReference _this, string providerId) {
            // Uses a null userState, so this call cannot be singled out for CancelAsync.
            this.UnregisterHealthUpdateProviderAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void UnregisterHealthUpdateProviderAsync(ManagedObjectReference _this, string providerId, object userState) {
            // The callback is reused across calls once it is first created.
            if ((this.UnregisterHealthUpdateProviderOperationCompleted == null)) {
                this.UnregisterHealthUpdateProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterHealthUpdateProviderOperationCompleted);
            }
            // Only two values are sent, the target object reference and the provider id, in that
            // order.
            this.InvokeAsync("UnregisterHealthUpdateProvider", new object[] {
                        _this,
                        providerId}, this.UnregisterHealthUpdateProviderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UnregisterHealthUpdateProviderCompleted once its async request ends.
        /// </summary>
        private void OnUnregisterHealthUpdateProviderOperationCompleted(object arg) {
            // The event is raised only when a handler is attached.
            if ((this.UnregisterHealthUpdateProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Plain AsyncCompletedEventArgs is enough because there is no return value, so
                // Results from the base class is not passed on.
                this.UnregisterHealthUpdateProviderCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryProviderList(ManagedObjectReference _this) {
            // Only the target reference is sent; the reply's repeated returnval elements come back
            // together as one result.
            object[] results = this.Invoke("QueryProviderList", new object[] {
                        _this});
            // The XML serializer gathers the repeated returnval elements into this string array,
            // and the cast exposes it with the declared type.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProviderList(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the provider list query; pair it with EndQueryProviderList.
            return this.BeginInvoke("QueryProviderList", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndQueryProviderList(System.IAsyncResult asyncResult) {
            // Blocks until the Begin call finishes and rethrows its fault, if any.
            object[] results = this.EndInvoke(asyncResult);
            // The list is again the first result slot, cast to a string array.
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryProviderListAsync(ManagedObjectReference _this) {
            // Forwards with no userState, so overlapping list queries cannot be told apart in the
            // Completed event.
            this.QueryProviderListAsync(_this, null);
        }
        
        /// <remarks/>
        public void QueryProviderListAsync(ManagedObjectReference _this, object userState) {
            // The completion delegate is created lazily and shared by later list queries.
            if ((this.QueryProviderListOperationCompleted == null)) {
                this.QueryProviderListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProviderListOperationCompleted);
            }
            // Returns at once; QueryProviderListCompleted reports the array later.
            this.InvokeAsync("QueryProviderList", new object[] {
                        _this}, this.QueryProviderListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the finished list query to QueryProviderListCompleted subscribers.
        /// </summary>
        private void OnQueryProviderListOperationCompleted(object arg) {
            // With no subscriber, the returned list is dropped.
            if ((this.QueryProviderListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is forwarded so the typed args can expose the string array.
                this.QueryProviderListCompleted(this, new QueryProviderListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool HasProvider(ManagedObjectReference _this, string id) {
            // Sends the target reference and the id to test; a SOAP fault is thrown, not returned
            // as false.
            object[] results = this.Invoke("HasProvider", new object[] {
                        _this,
                        id});
            // results[0] is a boxed bool, and the cast unboxes it; false here means the server
            // answered no, not that the call failed.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasProvider(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // Begins the membership check without blocking; EndHasProvider yields the answer.
            return this.BeginInvoke("HasProvider", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndHasProvider(System.IAsyncResult asyncResult) {
            // Waits for and finishes the matching BeginHasProvider call, rethrowing any fault.
            object[] results = this.EndInvoke(asyncResult);
            // The answer is unboxed from the first slot, the same as in the blocking form.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void HasProviderAsync(ManagedObjectReference _this, string id) {
            // Null userState overload; pass a distinct state instead when checking several ids at
            // once so each Completed event can be matched to its id.
            this.HasProviderAsync(_this, id, null);
        }
        
        /// <remarks/>
        public void HasProviderAsync(ManagedObjectReference _this, string id, object userState) {
            // The delegate is bound once and reused for every later HasProvider Async call.
            if ((this.HasProviderOperationCompleted == null)) {
                this.HasProviderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasProviderOperationCompleted);
            }
            // The id travels in the request; the bool arrives later in HasProviderCompleted.
            this.InvokeAsync("HasProvider", new object[] {
                        _this,
                        id}, this.HasProviderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises HasProviderCompleted when an async check ends.
        /// </summary>
        private void OnHasProviderOperationCompleted(object arg) {
            // The event is skipped when there is no handler.
            if ((this.HasProviderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the Results array so the subscriber can read the bool.
                this.HasProviderCompleted(this, new HasProviderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string QueryProviderName(ManagedObjectReference _this, string id) {
            // Sends the target reference and the id whose name is wanted.
            object[] results = this.Invoke("QueryProviderName", new object[] {
                        _this,
                        id});
            // The cast turns the returnval element into the declared string return.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryProviderName(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
            // Starts the name lookup without blocking; the IAsyncResult goes to
            // EndQueryProviderName.
            return this.BeginInvoke("QueryProviderName", new object[] {
                        _this,
                        id}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndQueryProviderName(System.IAsyncResult asyncResult) {
            // Blocks until the lookup started by BeginQueryProviderName completes, and rethrows
            // its fault.
            object[] results = this.EndInvoke(asyncResult);
            // The name sits in result slot zero.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueryProviderNameAsync(ManagedObjectReference _this, string id) {
            // Forwards with a null userState.
            this.QueryProviderNameAsync(_this, id, null);
        }
        
        /// <remarks/>
        public void QueryProviderNameAsync(ManagedObjectReference _this, string id, object userState) {
            // The callback is created on the first name lookup and reused afterwards.
            if ((this.QueryProviderNameOperationCompleted == null)) {
                this.QueryProviderNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProviderNameOperationCompleted);
            }
            // Queues the lookup; QueryProviderNameCompleted carries the name or the error.
            this.InvokeAsync("QueryProviderName", new object[] {
                        _this,
                        id}, this.QueryProviderNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for async name lookups.
        /// </summary>
        private void OnQueryProviderNameOperationCompleted(object arg) {
            // Nothing is raised without a subscriber.
            if ((this.QueryProviderNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed on so the typed args can expose the returned name.
                this.QueryProviderNameCompleted(this, new QueryProviderNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HealthUpdateInfo[] QueryHealthUpdateInfos(ManagedObjectReference _this, string providerId) {
            // Sends the target reference and providerId; the reply is a list of HealthUpdateInfo
            // entries.
            object[] results = this.Invoke("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId});
            // The repeated returnval elements are deserialized into HealthUpdateInfo objects and
            // cast to the declared array type.
            return ((HealthUpdateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHealthUpdateInfos(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryHealthUpdateInfos.
            return this.BeginInvoke("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public HealthUpdateInfo[] EndQueryHealthUpdateInfos(System.IAsyncResult asyncResult) {
            // Finishes the matching Begin call, waiting if needed and rethrowing faults.
            object[] results = this.EndInvoke(asyncResult);
            // The array is read from slot zero, the same as in the blocking form.
            return ((HealthUpdateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryHealthUpdateInfosAsync(ManagedObjectReference _this, string providerId) {
            // Null userState overload.
            this.QueryHealthUpdateInfosAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void QueryHealthUpdateInfosAsync(ManagedObjectReference _this, string providerId, object userState) {
            // The shared delegate is created on first use.
            if ((this.QueryHealthUpdateInfosOperationCompleted == null)) {
                this.QueryHealthUpdateInfosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHealthUpdateInfosOperationCompleted);
            }
            // Returns at once; QueryHealthUpdateInfosCompleted receives the array.
            this.InvokeAsync("QueryHealthUpdateInfos", new object[] {
                        _this,
                        providerId}, this.QueryHealthUpdateInfosOperationCompleted, userState);
        }
        
        /// <summary>
        /// Routes the finished info query to its typed Completed event.
        /// </summary>
        private void OnQueryHealthUpdateInfosOperationCompleted(object arg) {
            // Without a subscriber, the returned infos are lost.
            if ((this.QueryHealthUpdateInfosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array is handed to the typed args, which expose the infos.
                this.QueryHealthUpdateInfosCompleted(this, new QueryHealthUpdateInfosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void AddMonitoredEntities(ManagedObjectReference _this, string providerId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            // Sends providerId and the entity references; the entities array is written as
            // repeated entities elements because of its XmlElement attribute, and nothing is
            // returned.
            this.Invoke("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddMonitoredEntities(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            // Starts adding entities without blocking; EndAddMonitoredEntities must follow to
            // observe faults.
            return this.BeginInvoke("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAddMonitoredEntities(System.IAsyncResult asyncResult) {
            // Waits for the add to finish and rethrows any fault; there is no value to return.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AddMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities) {
            // Forwards with no userState.
            this.AddMonitoredEntitiesAsync(_this, providerId, entities, null);
        }
        
        /// <remarks/>
        public void AddMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, object userState) {
            // The delegate is bound once and shared by later calls.
            if ((this.AddMonitoredEntitiesOperationCompleted == null)) {
                this.AddMonitoredEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddMonitoredEntitiesOperationCompleted);
            }
            // The three values are sent in declared order; completion comes through
            // AddMonitoredEntitiesCompleted.
            this.InvokeAsync("AddMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, this.AddMonitoredEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddMonitoredEntitiesCompleted for a finished async add.
        /// </summary>
        private void OnAddMonitoredEntitiesOperationCompleted(object arg) {
            // The completion is dropped when no handler is attached.
            if ((this.AddMonitoredEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The operation is void, so only Error, Cancelled and UserState are passed on.
                this.AddMonitoredEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void RemoveMonitoredEntities(ManagedObjectReference _this, string providerId, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities) {
            // Mirror of the add call: the same three arguments, sent as repeated entities
            // elements, with no return value.
            this.Invoke("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveMonitoredEntities(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, System.AsyncCallback callback, object asyncState) {
            // Begins the removal; the IAsyncResult must later reach EndRemoveMonitoredEntities.
            return this.BeginInvoke("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveMonitoredEntities(System.IAsyncResult asyncResult) {
            // Completes the removal, rethrowing any fault it hit.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities) {
            // Null userState overload.
            this.RemoveMonitoredEntitiesAsync(_this, providerId, entities, null);
        }
        
        /// <remarks/>
        public void RemoveMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference[] entities, object userState) {
            // The callback is created lazily and reused.
            if ((this.RemoveMonitoredEntitiesOperationCompleted == null)) {
                this.RemoveMonitoredEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveMonitoredEntitiesOperationCompleted);
            }
            // Queues the removal; the outcome arrives through RemoveMonitoredEntitiesCompleted.
            this.InvokeAsync("RemoveMonitoredEntities", new object[] {
                        _this,
                        providerId,
                        entities}, this.RemoveMonitoredEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for async removals.
        /// </summary>
        private void OnRemoveMonitoredEntitiesOperationCompleted(object arg) {
            // The event fires only when subscribed.
            if ((this.RemoveMonitoredEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is ignored because the operation returns nothing.
                this.RemoveMonitoredEntitiesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryMonitoredEntities(ManagedObjectReference _this, string providerId) {
            // Asks for the entity references held under providerId.
            object[] results = this.Invoke("QueryMonitoredEntities", new object[] {
                        _this,
                        providerId});
            // The returnval elements are deserialized into an array of ManagedObjectReference.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryMonitoredEntities(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking start of the monitored entities query.
            return this.BeginInvoke("QueryMonitoredEntities", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndQueryMonitoredEntities(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and rethrows its fault.
            object[] results = this.EndInvoke(asyncResult);
            // The references are read from the first slot.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId) {
            // Forwards with a null userState.
            this.QueryMonitoredEntitiesAsync(_this, providerId, null);
        }
        
        /// <remarks/>
        public void QueryMonitoredEntitiesAsync(ManagedObjectReference _this, string providerId, object userState) {
            // The delegate is bound on first use.
            if ((this.QueryMonitoredEntitiesOperationCompleted == null)) {
                this.QueryMonitoredEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryMonitoredEntitiesOperationCompleted);
            }
            // QueryMonitoredEntitiesCompleted later delivers the array.
            this.InvokeAsync("QueryMonitoredEntities", new object[] {
                        _this,
                        providerId}, this.QueryMonitoredEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryMonitoredEntitiesCompleted when the query ends.
        /// </summary>
        private void OnQueryMonitoredEntitiesOperationCompleted(object arg) {
            // Without a subscriber, the result is discarded.
            if ((this.QueryMonitoredEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed so the typed args can expose the references.
                this.QueryMonitoredEntitiesCompleted(this, new QueryMonitoredEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool HasMonitoredEntity(ManagedObjectReference _this, string providerId, ManagedObjectReference entity) {
            // Sends the provider id and the single entity to test, after the target reference.
            object[] results = this.Invoke("HasMonitoredEntity", new object[] {
                        _this,
                        providerId,
                        entity});
            // Unboxes the bool answer; a fault throws instead of returning false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasMonitoredEntity(ManagedObjectReference _this, string providerId, ManagedObjectReference entity, System.AsyncCallback callback, object asyncState) {
            // Starts the single-entity check without blocking.
            return this.BeginInvoke("HasMonitoredEntity", new object[] {
                        _this,
                        providerId,
                        entity}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndHasMonitoredEntity(System.IAsyncResult asyncResult) {
            // Blocks until the matching Begin call completes.
            object[] results = this.EndInvoke(asyncResult);
            // The answer is unboxed from slot zero.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void HasMonitoredEntityAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference entity) {
            // Null userState overload; give each overlapping check its own state to match up the
            // answers.
            this.HasMonitoredEntityAsync(_this, providerId, entity, null);
        }
        
        /// <remarks/>
        public void HasMonitoredEntityAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference entity, object userState) {
            // The callback is created once and shared.
            if ((this.HasMonitoredEntityOperationCompleted == null)) {
                this.HasMonitoredEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasMonitoredEntityOperationCompleted);
            }
            // The entity check is queued, and the bool comes back in HasMonitoredEntityCompleted.
            this.InvokeAsync("HasMonitoredEntity", new object[] {
                        _this,
                        providerId,
                        entity}, this.HasMonitoredEntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for async entity checks.
        /// </summary>
        private void OnHasMonitoredEntityOperationCompleted(object arg) {
            // No handler means no event.
            if ((this.HasMonitoredEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive Results to expose the bool.
                this.HasMonitoredEntityCompleted(this, new HasMonitoredEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference[] QueryUnmonitoredHosts(ManagedObjectReference _this, string providerId, ManagedObjectReference cluster) {
            // Sends providerId and the cluster reference; the reply lists host references.
            object[] results = this.Invoke("QueryUnmonitoredHosts", new object[] {
                        _this,
                        providerId,
                        cluster});
            // The cast yields the returned host references as an array.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryUnmonitoredHosts(ManagedObjectReference _this, string providerId, ManagedObjectReference cluster, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of QueryUnmonitoredHosts.
            return this.BeginInvoke("QueryUnmonitoredHosts", new object[] {
                        _this,
                        providerId,
                        cluster}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference[] EndQueryUnmonitoredHosts(System.IAsyncResult asyncResult) {
            // Finishes the Begin call, rethrowing any fault.
            object[] results = this.EndInvoke(asyncResult);
            // The hosts array is read from slot zero.
            return ((ManagedObjectReference[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryUnmonitoredHostsAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference cluster) {
            // Forwards with no userState.
            this.QueryUnmonitoredHostsAsync(_this, providerId, cluster, null);
        }
        
        /// <remarks/>
        public void QueryUnmonitoredHostsAsync(ManagedObjectReference _this, string providerId, ManagedObjectReference cluster, object userState) {
            // The delegate is bound once per proxy instance.
            if ((this.QueryUnmonitoredHostsOperationCompleted == null)) {
                this.QueryUnmonitoredHostsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUnmonitoredHostsOperationCompleted);
            }
            // QueryUnmonitoredHostsCompleted delivers the hosts or the error.
            this.InvokeAsync("QueryUnmonitoredHosts", new object[] {
                        _this,
                        providerId,
                        cluster}, this.QueryUnmonitoredHostsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises QueryUnmonitoredHostsCompleted when the async query ends.
        /// </summary>
        private void OnQueryUnmonitoredHostsOperationCompleted(object arg) {
            // The event is skipped if nobody listens.
            if ((this.QueryUnmonitoredHostsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded for the typed args to expose.
                this.QueryUnmonitoredHostsCompleted(this, new QueryUnmonitoredHostsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public void PostHealthUpdates(ManagedObjectReference _this, string providerId, [System.Xml.Serialization.XmlElementAttribute("updates")] HealthUpdate[] updates) {
            // Sends the updates array as repeated updates elements; nothing is returned, so only
            // an exception signals failure.
            this.Invoke("PostHealthUpdates", new object[] {
                        _this,
                        providerId,
                        updates});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPostHealthUpdates(ManagedObjectReference _this, string providerId, HealthUpdate[] updates, System.AsyncCallback callback, object asyncState) {
            // Starts posting without blocking; pair it with EndPostHealthUpdates.
            return this.BeginInvoke("PostHealthUpdates", new object[] {
                        _this,
                        providerId,
                        updates}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndPostHealthUpdates(System.IAsyncResult asyncResult) {
            // Waits for the post to finish and rethrows a fault that would otherwise be missed.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void PostHealthUpdatesAsync(ManagedObjectReference _this, string providerId, HealthUpdate[] updates) {
            // Null userState overload.
            this.PostHealthUpdatesAsync(_this, providerId, updates, null);
        }
        
        /// <remarks/>
        public void PostHealthUpdatesAsync(ManagedObjectReference _this, string providerId, HealthUpdate[] updates, object userState) {
            // The callback is created lazily and reused.
            if ((this.PostHealthUpdatesOperationCompleted == null)) {
                this.PostHealthUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostHealthUpdatesOperationCompleted);
            }
            // Queues the post; PostHealthUpdatesCompleted reports success or the error.
            this.InvokeAsync("PostHealthUpdates", new object[] {
                        _this,
                        providerId,
                        updates}, this.PostHealthUpdatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for async posts.
        /// </summary>
        private void OnPostHealthUpdatesOperationCompleted(object arg) {
            // Dropped without a subscriber.
            if ((this.PostHealthUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The post has no return value, so plain AsyncCompletedEventArgs is used.
                this.PostHealthUpdatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HealthUpdate[] QueryHealthUpdates(ManagedObjectReference _this, string providerId) {
            // Asks for the HealthUpdate records under providerId.
            object[] results = this.Invoke("QueryHealthUpdates", new object[] {
                        _this,
                        providerId});
            // The returnval elements are deserialized into a HealthUpdate array.
            return ((HealthUpdate[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryHealthUpdates(ManagedObjectReference _this, string providerId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the updates query.
            return this.BeginInvoke("QueryHealthUpdates", new object[] {
                        _this,
                        providerId}, callback, asyncState);
        }
        
        /// <remarks/>
        public HealthUpdate[] EndQueryHealthUpdates(System.IAsyncResult asyncResult) {
            // Waits for the matching Begin call and rethrows its fault.
            object[] results = this.EndInvoke(asyncResult);
            // The updates are read from the first result slot.
            return ((HealthUpdate[])(results[0]));
        }
        
        /// <remarks/>
        public void QueryHealthUpdatesAsync(ManagedObjectReference _this, string providerId) {
            // Forwards with a null userState to the overload that also takes a userState.
            this.QueryHealthUpdatesAsync(_this, providerId, null);
        }
    }
}
