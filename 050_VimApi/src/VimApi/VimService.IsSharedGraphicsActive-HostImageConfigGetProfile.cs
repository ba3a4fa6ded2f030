/*
 * Wraps remote SOAP operations that each act on a managed object reference, offering them in up to
 * three forms: a blocking call through Invoke, a Begin/End pair built on BeginInvoke and
 * EndInvoke, and an event-based Async method built on InvokeAsync. Every form packs its arguments
 * into an object array in the declared parameter order. It names the operation with a string that
 * matches a method of this class carrying SoapDocumentMethodAttribute, because the base protocol
 * reads serialization settings from that method. Event-based calls use a lazily created
 * SendOrPostCallback field per operation, which routes completion to a private handler that raises
 * the matching Completed event only when it has subscribers. Value-returning operations read their
 * result from slot zero of the returned object array and cast it to the declared type.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts IsSharedGraphicsActive without blocking. Hand the returned IAsyncResult to
        /// EndIsSharedGraphicsActive later to get the answer; asyncState travels on that result for
        /// the callback to read.
        /// </summary>
        public System.IAsyncResult BeginIsSharedGraphicsActive(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsSharedGraphicsActive", new object[] {
                        _this}, callback, asyncState);
        }
        /// <summary>
        /// Waits for the call begun by BeginIsSharedGraphicsActive if it is still running, rethrows
        /// any failure the call reported, and unboxes the first response slot to bool.
        /// </summary>
        public bool EndIsSharedGraphicsActive(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // This cast unboxes, so the slot must hold a boxed bool; a null slot throws instead of
            // giving false.
            return ((bool)(results[0]));
        }
        /// <summary>
        /// Starts the event-based call with no user state, so handlers of
        /// IsSharedGraphicsActiveCompleted see a null UserState.
        /// </summary>
        public void IsSharedGraphicsActiveAsync(ManagedObjectReference _this) {
            this.IsSharedGraphicsActiveAsync(_this, null);
        }
        /// <summary>
        /// Returns at once and delivers the outcome later through IsSharedGraphicsActiveCompleted,
        /// not as a return value. userState comes back unchanged on the event arguments so callers
        /// can tell concurrent requests apart.
        /// </summary>
        public void IsSharedGraphicsActiveAsync(ManagedObjectReference _this, object userState) {
            // The callback delegate is built on first use and reused for every later call of this
            // operation on the same instance.
            if ((this.IsSharedGraphicsActiveOperationCompleted == null)) {
                this.IsSharedGraphicsActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsSharedGraphicsActiveOperationCompleted);
            }
            // InvokeAsync posts completion through the caller's synchronization context to the
            // delegate above, which leads to OnIsSharedGraphicsActiveOperationCompleted.
            this.InvokeAsync("IsSharedGraphicsActive", new object[] {
                        _this}, this.IsSharedGraphicsActiveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completed call to subscribers; with no subscriber attached, the result and
        /// any error are not reported anywhere.
        /// </summary>
        private void OnIsSharedGraphicsActiveOperationCompleted(object arg) {
            if ((this.IsSharedGraphicsActiveCompleted != null)) {
                // The argument is cast to InvokeCompletedEventArgs to reach the response slots,
                // error, cancel flag and user state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event-args object receives the whole Results array so it can expose
                // the boolean answer; Error, Cancelled and UserState pass through unchanged.
                this.IsSharedGraphicsActiveCompleted(this, new IsSharedGraphicsActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sets the SOAPAction value, puts request and response elements in the urn:vim25
        /// namespace, and uses literal, wrapped document style, so the arguments become children of
        /// one element named after the operation. The Begin and Async forms below look up this
        /// metadata by operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateGraphicsConfig(ManagedObjectReference _this, HostGraphicsConfig config) {
            // Blocking call with no return value: the reply is awaited and a SOAP fault surfaces
            // as an exception, but the result array is discarded. The slots go in the order _this,
            // then config.
            this.Invoke("UpdateGraphicsConfig", new object[] {
                        _this,
                        config});
        }
        
        /// <summary>
        /// The argument array mirrors the blocking signature, _this first then config, because
        /// slots are matched to the parameters of UpdateGraphicsConfig by position.
        /// </summary>
        public System.IAsyncResult BeginUpdateGraphicsConfig(ManagedObjectReference _this, HostGraphicsConfig config, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateGraphicsConfig", new object[] {
                        _this,
                        config}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns nothing, but must still be called to wait for completion and to surface any
        /// fault the update raised.
        /// </summary>
        public void EndUpdateGraphicsConfig(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards with a null user state.
        /// </summary>
        public void UpdateGraphicsConfigAsync(ManagedObjectReference _this, HostGraphicsConfig config) {
            this.UpdateGraphicsConfigAsync(_this, config, null);
        }
        
        /// <summary>
        /// Starts the update and reports only success, failure or cancellation through
        /// UpdateGraphicsConfigCompleted, since no value comes back.
        /// </summary>
        public void UpdateGraphicsConfigAsync(ManagedObjectReference _this, HostGraphicsConfig config, object userState) {
            if ((this.UpdateGraphicsConfigOperationCompleted == null)) {
                this.UpdateGraphicsConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateGraphicsConfigOperationCompleted);
            }
            // Keeps the same positional order as the blocking call; swapping the entries would no
            // longer match the parameters of UpdateGraphicsConfig.
            this.InvokeAsync("UpdateGraphicsConfig", new object[] {
                        _this,
                        config}, this.UpdateGraphicsConfigOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion to UpdateGraphicsConfigCompleted when it has subscribers.
        /// </summary>
        private void OnUpdateGraphicsConfigOperationCompleted(object arg) {
            if ((this.UpdateGraphicsConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Uses plain AsyncCompletedEventArgs because the operation returns nothing, so
                // invokeArgs.Results is not passed on.
                this.UpdateGraphicsConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same wrapped literal document binding as the other operations; only the managed
        /// object reference is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefreshHealthStatusSystem(ManagedObjectReference _this) {
            this.Invoke("RefreshHealthStatusSystem", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Begins the refresh; pair it with EndRefreshHealthStatusSystem using the returned
        /// IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRefreshHealthStatusSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefreshHealthStatusSystem", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the refresh finishes and rethrows a fault if the server reported one.
        /// </summary>
        public void EndRefreshHealthStatusSystem(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void RefreshHealthStatusSystemAsync(ManagedObjectReference _this) {
            this.RefreshHealthStatusSystemAsync(_this, null);
        }
        
        /// <summary>
        /// Builds the completion delegate on first use, then queues the request; completion is
        /// reported through RefreshHealthStatusSystemCompleted.
        /// </summary>
        public void RefreshHealthStatusSystemAsync(ManagedObjectReference _this, object userState) {
            if ((this.RefreshHealthStatusSystemOperationCompleted == null)) {
                this.RefreshHealthStatusSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshHealthStatusSystemOperationCompleted);
            }
            this.InvokeAsync("RefreshHealthStatusSystem", new object[] {
                        _this}, this.RefreshHealthStatusSystemOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RefreshHealthStatusSystemCompleted with only the error, cancel flag and user
        /// state, since the operation has no result.
        /// </summary>
        private void OnRefreshHealthStatusSystemOperationCompleted(object arg) {
            if ((this.RefreshHealthStatusSystemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RefreshHealthStatusSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the target reference; the reply carries no value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetSystemHealthInfo(ManagedObjectReference _this) {
            this.Invoke("ResetSystemHealthInfo", new object[] {
                        _this});
        }
        
        public System.IAsyncResult BeginResetSystemHealthInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetSystemHealthInfo", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the asynchronous reset; a fault from the server is thrown here.
        /// </summary>
        public void EndResetSystemHealthInfo(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ResetSystemHealthInfoAsync(ManagedObjectReference _this) {
            this.ResetSystemHealthInfoAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based reset; completion arrives on ResetSystemHealthInfoCompleted with the
        /// supplied userState.
        /// </summary>
        public void ResetSystemHealthInfoAsync(ManagedObjectReference _this, object userState) {
            if ((this.ResetSystemHealthInfoOperationCompleted == null)) {
                this.ResetSystemHealthInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetSystemHealthInfoOperationCompleted);
            }
            this.InvokeAsync("ResetSystemHealthInfo", new object[] {
                        _this}, this.ResetSystemHealthInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises no event when no handler is attached, so the outcome, including an error, is not
        /// reported.
        /// </summary>
        private void OnResetSystemHealthInfoOperationCompleted(object arg) {
            if ((this.ResetSystemHealthInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetSystemHealthInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Acts on the object named by _this, sends no other arguments and expects no value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ClearSystemEventLog(ManagedObjectReference _this) {
            this.Invoke("ClearSystemEventLog", new object[] {
                        _this});
        }
        
        /// <summary>
        /// Starts the clear operation; the state passed here comes back on the IAsyncResult for the
        /// callback.
        /// </summary>
        public System.IAsyncResult BeginClearSystemEventLog(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ClearSystemEventLog", new object[] {
                        _this}, callback, asyncState);
        }
        
        public void EndClearSystemEventLog(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ClearSystemEventLogAsync(ManagedObjectReference _this) {
            this.ClearSystemEventLogAsync(_this, null);
        }
        
        /// <summary>
        /// Follows the same lazy-delegate pattern; each operation has its own delegate field, so
        /// completions of different operations never share a handler.
        /// </summary>
        public void ClearSystemEventLogAsync(ManagedObjectReference _this, object userState) {
            if ((this.ClearSystemEventLogOperationCompleted == null)) {
                this.ClearSystemEventLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClearSystemEventLogOperationCompleted);
            }
            this.InvokeAsync("ClearSystemEventLog", new object[] {
                        _this}, this.ClearSystemEventLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to ClearSystemEventLogCompleted without a result payload.
        /// </summary>
        private void OnClearSystemEventLogOperationCompleted(object arg) {
            if ((this.ClearSystemEventLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClearSystemEventLogCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// returnval names the response element. Because XmlElement sits directly on an array
        /// return, each entry arrives as a repeated returnval element, not nested in a wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public SystemEventInfo[] FetchSystemEventLog(ManagedObjectReference _this) {
            // Invoke deserializes the response into an object array that holds the return value at
            // index zero.
            object[] results = this.Invoke("FetchSystemEventLog", new object[] {
                        _this});
            // A null slot casts to a null array reference, so callers should handle null as well
            // as an empty array.
            return ((SystemEventInfo[])(results[0]));
        }
        
        public System.IAsyncResult BeginFetchSystemEventLog(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FetchSystemEventLog", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the fetch started by BeginFetchSystemEventLog and applies the same slot-zero
        /// cast as the blocking form.
        /// </summary>
        public SystemEventInfo[] EndFetchSystemEventLog(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SystemEventInfo[])(results[0]));
        }
        
        public void FetchSystemEventLogAsync(ManagedObjectReference _this) {
            this.FetchSystemEventLogAsync(_this, null);
        }
        
        /// <summary>
        /// Queues the fetch; the array arrives through FetchSystemEventLogCompleted, not as a
        /// return value.
        /// </summary>
        public void FetchSystemEventLogAsync(ManagedObjectReference _this, object userState) {
            if ((this.FetchSystemEventLogOperationCompleted == null)) {
                this.FetchSystemEventLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchSystemEventLogOperationCompleted);
            }
            this.InvokeAsync("FetchSystemEventLog", new object[] {
                        _this}, this.FetchSystemEventLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the raw Results array, not just element zero, to the typed arguments so
        /// subscribers can reach the log entries along with error and cancel state.
        /// </summary>
        private void OnFetchSystemEventLogOperationCompleted(object arg) {
            if ((this.FetchSystemEventLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FetchSystemEventLogCompleted(this, new FetchSystemEventLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses the same returnval convention as FetchSystemEventLog: entries are read from
        /// repeated returnval elements of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostAccessControlEntry[] RetrieveHostAccessControlEntries(ManagedObjectReference _this) {
            object[] results = this.Invoke("RetrieveHostAccessControlEntries", new object[] {
                        _this});
            // Element zero holds the deserialized entry array; a null slot gives a null reference.
            return ((HostAccessControlEntry[])(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveHostAccessControlEntries(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveHostAccessControlEntries", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the retrieval finishes, rethrows any fault, then casts element zero to the
        /// entry array.
        /// </summary>
        public HostAccessControlEntry[] EndRetrieveHostAccessControlEntries(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostAccessControlEntry[])(results[0]));
        }
        
        public void RetrieveHostAccessControlEntriesAsync(ManagedObjectReference _this) {
            this.RetrieveHostAccessControlEntriesAsync(_this, null);
        }
        
        /// <summary>
        /// Event-based retrieval; the entries are delivered through
        /// RetrieveHostAccessControlEntriesCompleted together with the caller's userState.
        /// </summary>
        public void RetrieveHostAccessControlEntriesAsync(ManagedObjectReference _this, object userState) {
            if ((this.RetrieveHostAccessControlEntriesOperationCompleted == null)) {
                this.RetrieveHostAccessControlEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostAccessControlEntriesOperationCompleted);
            }
            this.InvokeAsync("RetrieveHostAccessControlEntries", new object[] {
                        _this}, this.RetrieveHostAccessControlEntriesOperationCompleted, userState);
        }
        
        private void OnRetrieveHostAccessControlEntriesOperationCompleted(object arg) {
            if ((this.RetrieveHostAccessControlEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds typed arguments from the whole Results array so subscribers get the entry
                // array alongside the error and cancel information.
                this.RetrieveHostAccessControlEntriesCompleted(this, new RetrieveHostAccessControlEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends four arguments as sibling child elements in declaration order: the target
        /// reference, principal, isGroup and accessMode.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeAccessMode(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode) {
            // The array order must match the parameter list exactly, since slots are matched to
            // parameters by position.
            this.Invoke("ChangeAccessMode", new object[] {
                        _this,
                        principal,
                        isGroup,
                        accessMode});
        }
        
        /// <summary>
        /// Takes the same four operation arguments before the callback and state, and builds the
        /// array in the same order as ChangeAccessMode.
        /// </summary>
        public System.IAsyncResult BeginChangeAccessMode(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeAccessMode", new object[] {
                        _this,
                        principal,
                        isGroup,
                        accessMode}, callback, asyncState);
        }
        
        public void EndChangeAccessMode(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards all four arguments and a null user state.
        /// </summary>
        public void ChangeAccessModeAsync(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode) {
            this.ChangeAccessModeAsync(_this, principal, isGroup, accessMode, null);
        }
        
        /// <summary>
        /// Starts the access mode change; only completion status is reported, through
        /// ChangeAccessModeCompleted.
        /// </summary>
        public void ChangeAccessModeAsync(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode, object userState) {
            if ((this.ChangeAccessModeOperationCompleted == null)) {
                this.ChangeAccessModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAccessModeOperationCompleted);
            }
            this.InvokeAsync("ChangeAccessMode", new object[] {
                        _this,
                        principal,
                        isGroup,
                        accessMode}, this.ChangeAccessModeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion with no result payload, matching the void blocking form.
        /// </summary>
        private void OnChangeAccessModeOperationCompleted(object arg) {
            if ((this.ChangeAccessModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeAccessModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The response is a list of strings read from repeated returnval elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QuerySystemUsers(ManagedObjectReference _this) {
            object[] results = this.Invoke("QuerySystemUsers", new object[] {
                        _this});
            // Slot zero is cast to string[]; null passes through, and callers should treat it
            // apart from an empty list.
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginQuerySystemUsers(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuerySystemUsers", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Ends the asynchronous query; the IAsyncResult must come from BeginQuerySystemUsers.
        /// </summary>
        public string[] EndQuerySystemUsers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void QuerySystemUsersAsync(ManagedObjectReference _this) {
            this.QuerySystemUsersAsync(_this, null);
        }
        
        public void QuerySystemUsersAsync(ManagedObjectReference _this, object userState) {
            if ((this.QuerySystemUsersOperationCompleted == null)) {
                this.QuerySystemUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySystemUsersOperationCompleted);
            }
            this.InvokeAsync("QuerySystemUsers", new object[] {
                        _this}, this.QuerySystemUsersOperationCompleted, userState);
        }
        
        private void OnQuerySystemUsersOperationCompleted(object arg) {
            if ((this.QuerySystemUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the Results array to QuerySystemUsersCompletedEventArgs so subscribers
                // can read the user list.
                this.QuerySystemUsersCompleted(this, new QuerySystemUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The parameter-level XmlElement("users") sends each string as its own users element
        /// directly under the request element, not nested in an array wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateSystemUsers(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("users")] string[] users) {
            // The slot order is _this, then users; an empty array sends no users elements at all.
            this.Invoke("UpdateSystemUsers", new object[] {
                        _this,
                        users});
        }
        
        /// <summary>
        /// Needs no XmlElement attribute on users: BeginInvoke looks up UpdateSystemUsers by name
        /// and serializes with that method's settings.
        /// </summary>
        public System.IAsyncResult BeginUpdateSystemUsers(ManagedObjectReference _this, string[] users, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateSystemUsers", new object[] {
                        _this,
                        users}, callback, asyncState);
        }
        
        public void EndUpdateSystemUsers(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Forwards the user list with a null user state.
        /// </summary>
        public void UpdateSystemUsersAsync(ManagedObjectReference _this, string[] users) {
            this.UpdateSystemUsersAsync(_this, users, null);
        }
        
        public void UpdateSystemUsersAsync(ManagedObjectReference _this, string[] users, object userState) {
            if ((this.UpdateSystemUsersOperationCompleted == null)) {
                this.UpdateSystemUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemUsersOperationCompleted);
            }
            this.InvokeAsync("UpdateSystemUsers", new object[] {
                        _this,
                        users}, this.UpdateSystemUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion of the user update without a result.
        /// </summary>
        private void OnUpdateSystemUsersOperationCompleted(object arg) {
            if ((this.UpdateSystemUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSystemUsersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns strings in repeated returnval elements, the same shape as QuerySystemUsers.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string[] QueryLockdownExceptions(ManagedObjectReference _this) {
            object[] results = this.Invoke("QueryLockdownExceptions", new object[] {
                        _this});
            // Casts slot zero to a string array; a null slot stays null.
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginQueryLockdownExceptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryLockdownExceptions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call begun by BeginQueryLockdownExceptions to finish and returns the
        /// exception list from slot zero.
        /// </summary>
        public string[] EndQueryLockdownExceptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void QueryLockdownExceptionsAsync(ManagedObjectReference _this) {
            this.QueryLockdownExceptionsAsync(_this, null);
        }
        
        public void QueryLockdownExceptionsAsync(ManagedObjectReference _this, object userState) {
            if ((this.QueryLockdownExceptionsOperationCompleted == null)) {
                this.QueryLockdownExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLockdownExceptionsOperationCompleted);
            }
            this.InvokeAsync("QueryLockdownExceptions", new object[] {
                        _this}, this.QueryLockdownExceptionsOperationCompleted, userState);
        }
        
        private void OnQueryLockdownExceptionsOperationCompleted(object arg) {
            if ((this.QueryLockdownExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Gives the typed wrapper all response slots so it can expose the string list to
                // subscribers.
                this.QueryLockdownExceptionsCompleted(this, new QueryLockdownExceptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends each string as a separate users element, as UpdateSystemUsers does.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateLockdownExceptions(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("users")] string[] users) {
            this.Invoke("UpdateLockdownExceptions", new object[] {
                        _this,
                        users});
        }
        
        /// <summary>
        /// Uses the argument order _this, then users, matching UpdateLockdownExceptions, whose
        /// metadata drives serialization.
        /// </summary>
        public System.IAsyncResult BeginUpdateLockdownExceptions(ManagedObjectReference _this, string[] users, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLockdownExceptions", new object[] {
                        _this,
                        users}, callback, asyncState);
        }
        
        public void EndUpdateLockdownExceptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void UpdateLockdownExceptionsAsync(ManagedObjectReference _this, string[] users) {
            this.UpdateLockdownExceptionsAsync(_this, users, null);
        }
        
        /// <summary>
        /// Queues the update; UpdateLockdownExceptionsCompleted reports only the error,
        /// cancellation and userState.
        /// </summary>
        public void UpdateLockdownExceptionsAsync(ManagedObjectReference _this, string[] users, object userState) {
            if ((this.UpdateLockdownExceptionsOperationCompleted == null)) {
                this.UpdateLockdownExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLockdownExceptionsOperationCompleted);
            }
            this.InvokeAsync("UpdateLockdownExceptions", new object[] {
                        _this,
                        users}, this.UpdateLockdownExceptionsOperationCompleted, userState);
        }
        
        private void OnUpdateLockdownExceptionsOperationCompleted(object arg) {
            if ((this.UpdateLockdownExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLockdownExceptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the target and a HostLockdownMode value; the XML serializer writes the enum value
        /// as text in the mode element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeLockdownMode(ManagedObjectReference _this, HostLockdownMode mode) {
            // Returns no value; a rejected mode change arrives as an exception from Invoke.
            this.Invoke("ChangeLockdownMode", new object[] {
                        _this,
                        mode});
        }
        
        /// <summary>
        /// Begins the lockdown mode change with the same argument order as ChangeLockdownMode.
        /// </summary>
        public System.IAsyncResult BeginChangeLockdownMode(ManagedObjectReference _this, HostLockdownMode mode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeLockdownMode", new object[] {
                        _this,
                        mode}, callback, asyncState);
        }
        
        public void EndChangeLockdownMode(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ChangeLockdownModeAsync(ManagedObjectReference _this, HostLockdownMode mode) {
            this.ChangeLockdownModeAsync(_this, mode, null);
        }
        
        /// <summary>
        /// Starts the mode change; completion is reported through ChangeLockdownModeCompleted.
        /// </summary>
        public void ChangeLockdownModeAsync(ManagedObjectReference _this, HostLockdownMode mode, object userState) {
            if ((this.ChangeLockdownModeOperationCompleted == null)) {
                this.ChangeLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeLockdownModeOperationCompleted);
            }
            this.InvokeAsync("ChangeLockdownMode", new object[] {
                        _this,
                        mode}, this.ChangeLockdownModeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays completion without a result, since the blocking form is void.
        /// </summary>
        private void OnChangeLockdownModeOperationCompleted(object arg) {
            if ((this.ChangeLockdownModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChangeLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a single string taken from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string HostImageConfigGetAcceptance(ManagedObjectReference _this) {
            object[] results = this.Invoke("HostImageConfigGetAcceptance", new object[] {
                        _this});
            // This is a reference cast, so a null slot yields null rather than an exception.
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginHostImageConfigGetAcceptance(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostImageConfigGetAcceptance", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the asynchronous acceptance query and casts slot zero to string.
        /// </summary>
        public string EndHostImageConfigGetAcceptance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void HostImageConfigGetAcceptanceAsync(ManagedObjectReference _this) {
            this.HostImageConfigGetAcceptanceAsync(_this, null);
        }
        
        public void HostImageConfigGetAcceptanceAsync(ManagedObjectReference _this, object userState) {
            if ((this.HostImageConfigGetAcceptanceOperationCompleted == null)) {
                this.HostImageConfigGetAcceptanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostImageConfigGetAcceptanceOperationCompleted);
            }
            this.InvokeAsync("HostImageConfigGetAcceptance", new object[] {
                        _this}, this.HostImageConfigGetAcceptanceOperationCompleted, userState);
        }
        
        private void OnHostImageConfigGetAcceptanceOperationCompleted(object arg) {
            if ((this.HostImageConfigGetAcceptanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results to HostImageConfigGetAcceptanceCompletedEventArgs so the returned
                // string reaches subscribers.
                this.HostImageConfigGetAcceptanceCompleted(this, new HostImageConfigGetAcceptanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns one HostImageProfileSummary, deserialized from the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostImageProfileSummary HostImageConfigGetProfile(ManagedObjectReference _this) {
            object[] results = this.Invoke("HostImageConfigGetProfile", new object[] {
                        _this});
            // Slot zero holds the deserialized summary; a null slot yields a null reference.
            return ((HostImageProfileSummary)(results[0]));
        }
        
        public System.IAsyncResult BeginHostImageConfigGetProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("HostImageConfigGetProfile", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <summary>
        /// Finishes the call begun by BeginHostImageConfigGetProfile and applies the same cast as
        /// the blocking form.
        /// </summary>
        public HostImageProfileSummary EndHostImageConfigGetProfile(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostImageProfileSummary)(results[0]));
        }
        
        /// <summary>
        /// Starts the event-based profile query with a null user state by forwarding to the
        /// overload that also takes userState.
        /// </summary>
        public void HostImageConfigGetProfileAsync(ManagedObjectReference _this) {
            this.HostImageConfigGetProfileAsync(_this, null);
        }
    }
}
