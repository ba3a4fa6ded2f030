/*
 * Client-side SOAP bindings for a group of vim25 operations: entity permissions, privilege checks,
 * certificate refresh and revocation on hosts, and HCI cluster setup. Each operation comes in
 * three forms, and all of them go through the base SoapHttpClientProtocol: a blocking call through
 * Invoke, a Begin/End pair through BeginInvoke and EndInvoke, and an event-based Async call
 * through InvokeAsync. The Async path stores a SendOrPostCallback in a field on first use. That
 * callback unpacks InvokeCompletedEventArgs and raises the operation's Completed event. Every path
 * names the operation by a string and packs its arguments into an object array in signature order,
 * and value-returning paths read the reply from element zero of the results array.
 */
namespace VimApi {
    using System.Web.Services;
    using System.ComponentModel;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Completion relay for ResetEntityPermissions calls started through InvokeAsync. Because
        /// that operation returns nothing, only the error, cancel flag and caller state are copied
        /// into a plain AsyncCompletedEventArgs, and Results is ignored.
        /// </summary>
        private void OnResetEntityPermissionsOperationCompleted(object arg) {
            // With no subscriber attached, the outcome is dropped, including any Error, and
            // nothing is raised or thrown.
            if ((this.ResetEntityPermissionsCompleted != null)) {
                // The base protocol passes an InvokeCompletedEventArgs as the callback argument,
                // which is why this cast from object holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ResetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
            // The string must equal this method's own name, because Invoke finds the
            // SoapDocumentMethod metadata by that name and serializes the array by position
            // against the declared parameters. The array must therefore stay in the order _this,
            // entity, user, isGroup. A SOAP fault from the server surfaces here as an exception.
            object[] results = this.Invoke("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, System.AsyncCallback callback, object asyncState) {
            // Sends the same request without blocking. The returned IAsyncResult must later be
            // handed to EndRemoveEntityPermission, and callback, when not null, runs once the
            // reply arrives, with asyncState exposed as its AsyncState.
            return this.BeginInvoke("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveEntityPermission(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the request is still running and rethrows any fault or transport
            // error from it, so failures of a Begin call appear here rather than in Begin.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
            // Passes a null userState, so completion events from several calls started through
            // this overload cannot be told apart by UserState.
            this.RemoveEntityPermissionAsync(_this, entity, user, isGroup, null);
        }
        
        /// <remarks/>
        public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, object userState) {
            // The delegate is built on the first Async call and reused for every later one, so
            // each call completes through OnRemoveEntityPermissionOperationCompleted.
            if ((this.RemoveEntityPermissionOperationCompleted == null)) {
                this.RemoveEntityPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveEntityPermissionOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context and posts the callback
            // there, so the Completed event runs on that context (for example a UI thread) rather
            // than on the I/O thread.
            this.InvokeAsync("RemoveEntityPermission", new object[] {
                        _this,
                        entity,
                        user,
                        isGroup}, this.RemoveEntityPermissionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for RemoveEntityPermission, built the same way as the reset handler: it copies
        /// only the error, cancellation and state, since the operation returns nothing.
        /// </summary>
        private void OnRemoveEntityPermissionOperationCompleted(object arg) {
            if ((this.RemoveEntityPermissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers must check e.Error before assuming the permission was removed, because
                // on this path failures arrive as data instead of being thrown.
                this.RemoveEntityPermissionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool[] HasPrivilegeOnEntity(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
            // privId has an XmlElement attribute, so the array is written as repeated privId
            // elements with no wrapper. For example, {"a","b"} produces two privId siblings after
            // sessionId inside the wrapped HasPrivilegeOnEntity request element.
            object[] results = this.Invoke("HasPrivilegeOnEntity", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId});
            // Element zero holds the returnval content, the only slot here because the method has
            // no out or ref parameters; the cast matches the declared return type.
            return ((bool[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasPrivilegeOnEntity(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId, System.AsyncCallback callback, object asyncState) {
            // The Begin variant carries no XmlElement attribute on privId. BeginInvoke serializes
            // using the synchronous method's metadata, found by this name, so the wire shape is
            // the same as the blocking call's.
            return this.BeginInvoke("HasPrivilegeOnEntity", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool[] EndHasPrivilegeOnEntity(System.IAsyncResult asyncResult) {
            // The reply array is taken from results[0] only after EndInvoke returns, and faults
            // are rethrown before the cast is reached.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool[])(results[0]));
        }
        
        /// <remarks/>
        public void HasPrivilegeOnEntityAsync(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId) {
            // Forwards with a null userState to the overload below.
            this.HasPrivilegeOnEntityAsync(_this, entity, sessionId, privId, null);
        }
        
        /// <remarks/>
        public void HasPrivilegeOnEntityAsync(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId, object userState) {
            // Cached on first use, as with the other Async methods, so repeated calls reuse one
            // delegate pointing at OnHasPrivilegeOnEntityOperationCompleted.
            if ((this.HasPrivilegeOnEntityOperationCompleted == null)) {
                this.HasPrivilegeOnEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasPrivilegeOnEntityOperationCompleted);
            }
            // Argument order matches the synchronous signature, since the serializer maps the
            // array by position.
            this.InvokeAsync("HasPrivilegeOnEntity", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId}, this.HasPrivilegeOnEntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Event-based completion for HasPrivilegeOnEntity; it runs on the context captured when
        /// InvokeAsync was called.
        /// </summary>
        private void OnHasPrivilegeOnEntityOperationCompleted(object arg) {
            if ((this.HasPrivilegeOnEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void relays, this one passes invokeArgs.Results into a dedicated args
                // type, so handlers get the reply along with the error, cancel flag and state.
                this.HasPrivilegeOnEntityCompleted(this, new HasPrivilegeOnEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public EntityPrivilege[] HasPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity, string sessionId, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
            // Both entity and privId are written as repeated elements around sessionId. With two
            // entities and three privileges, the request holds two entity siblings, one sessionId,
            // then three privId siblings.
            object[] results = this.Invoke("HasPrivilegeOnEntities", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId});
            // The returnval elements are deserialized into an EntityPrivilege array in slot zero.
            return ((EntityPrivilege[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId, System.AsyncCallback callback, object asyncState) {
            // Same positional array as the blocking call, paired with the caller's callback and
            // state.
            return this.BeginInvoke("HasPrivilegeOnEntities", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId}, callback, asyncState);
        }
        
        /// <remarks/>
        public EntityPrivilege[] EndHasPrivilegeOnEntities(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the Begin call, then casts the reply.
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityPrivilege[])(results[0]));
        }
        
        /// <remarks/>
        public void HasPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId) {
            // Null userState forward.
            this.HasPrivilegeOnEntitiesAsync(_this, entity, sessionId, privId, null);
        }
        
        /// <remarks/>
        public void HasPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId, object userState) {
            // Lazily created completion delegate, reused for later calls.
            if ((this.HasPrivilegeOnEntitiesOperationCompleted == null)) {
                this.HasPrivilegeOnEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasPrivilegeOnEntitiesOperationCompleted);
            }
            // The cached delegate is passed so the base class can post completion back through
            // OnHasPrivilegeOnEntitiesOperationCompleted.
            this.InvokeAsync("HasPrivilegeOnEntities", new object[] {
                        _this,
                        entity,
                        sessionId,
                        privId}, this.HasPrivilegeOnEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays HasPrivilegeOnEntities results to subscribers.
        /// </summary>
        private void OnHasPrivilegeOnEntitiesOperationCompleted(object arg) {
            if ((this.HasPrivilegeOnEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results goes to HasPrivilegeOnEntitiesCompletedEventArgs unchanged.
                this.HasPrivilegeOnEntitiesCompleted(this, new HasPrivilegeOnEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public EntityPrivilege[] HasUserPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities, string userName, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
            // Takes a userName where the two previous checks take a sessionId, and its entity list
            // is written as repeated entities elements. The array order must stay _this, entities,
            // userName, privId.
            object[] results = this.Invoke("HasUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName,
                        privId});
            // Reply is read as EntityPrivilege entries from slot zero.
            return ((EntityPrivilege[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginHasUserPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; its results come back through EndHasUserPrivilegeOnEntities.
            return this.BeginInvoke("HasUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName,
                        privId}, callback, asyncState);
        }
        
        /// <remarks/>
        public EntityPrivilege[] EndHasUserPrivilegeOnEntities(System.IAsyncResult asyncResult) {
            // Errors from the request surface here rather than in Begin.
            object[] results = this.EndInvoke(asyncResult);
            return ((EntityPrivilege[])(results[0]));
        }
        
        /// <remarks/>
        public void HasUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId) {
            // Null userState forward.
            this.HasUserPrivilegeOnEntitiesAsync(_this, entities, userName, privId, null);
        }
        
        /// <remarks/>
        public void HasUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId, object userState) {
            // Delegate created once, then reused.
            if ((this.HasUserPrivilegeOnEntitiesOperationCompleted == null)) {
                this.HasUserPrivilegeOnEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasUserPrivilegeOnEntitiesOperationCompleted);
            }
            // Completion posts back to the captured context through the cached delegate.
            this.InvokeAsync("HasUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName,
                        privId}, this.HasUserPrivilegeOnEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for HasUserPrivilegeOnEntities.
        /// </summary>
        private void OnHasUserPrivilegeOnEntitiesOperationCompleted(object arg) {
            if ((this.HasUserPrivilegeOnEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results array into the matching args type.
                this.HasUserPrivilegeOnEntitiesCompleted(this, new HasUserPrivilegeOnEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public UserPrivilegeResult[] FetchUserPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities, string userName) {
            // Only three arguments are sent, with no privilege list, and the reply is read as
            // UserPrivilegeResult entries for the given entities and userName.
            object[] results = this.Invoke("FetchUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName});
            // The cast matches the declared returnval type.
            return ((UserPrivilegeResult[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFetchUserPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three-element positional array.
            return this.BeginInvoke("FetchUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName}, callback, asyncState);
        }
        
        /// <remarks/>
        public UserPrivilegeResult[] EndFetchUserPrivilegeOnEntities(System.IAsyncResult asyncResult) {
            // Waits for or collects the reply and rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((UserPrivilegeResult[])(results[0]));
        }
        
        /// <remarks/>
        public void FetchUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName) {
            // Null userState forward.
            this.FetchUserPrivilegeOnEntitiesAsync(_this, entities, userName, null);
        }
        
        /// <remarks/>
        public void FetchUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, object userState) {
            // One-time creation of the completion delegate.
            if ((this.FetchUserPrivilegeOnEntitiesOperationCompleted == null)) {
                this.FetchUserPrivilegeOnEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchUserPrivilegeOnEntitiesOperationCompleted);
            }
            // Three-argument payload; completion runs through
            // OnFetchUserPrivilegeOnEntitiesOperationCompleted.
            this.InvokeAsync("FetchUserPrivilegeOnEntities", new object[] {
                        _this,
                        entities,
                        userName}, this.FetchUserPrivilegeOnEntitiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for FetchUserPrivilegeOnEntities.
        /// </summary>
        private void OnFetchUserPrivilegeOnEntitiesOperationCompleted(object arg) {
            if ((this.FetchUserPrivilegeOnEntitiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on unchanged, together with error, cancellation and state.
                this.FetchUserPrivilegeOnEntitiesCompleted(this, new FetchUserPrivilegeOnEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CertMgrRefreshCACertificatesAndCRLs_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // The host array is written as repeated host elements, so an empty array adds no host
            // elements to the request. The reply is a single ManagedObjectReference rather than an
            // array.
            object[] results = this.Invoke("CertMgrRefreshCACertificatesAndCRLs_Task", new object[] {
                        _this,
                        host});
            // Returns once the reply arrives; this method does not follow or poll the returned
            // reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCertMgrRefreshCACertificatesAndCRLs_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Two-element payload: _this and the host array.
            return this.BeginInvoke("CertMgrRefreshCACertificatesAndCRLs_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCertMgrRefreshCACertificatesAndCRLs_Task(System.IAsyncResult asyncResult) {
            // Single reference from slot zero, after any fault has been rethrown.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CertMgrRefreshCACertificatesAndCRLs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            // Null userState forward.
            this.CertMgrRefreshCACertificatesAndCRLs_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CertMgrRefreshCACertificatesAndCRLs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // Lazily cached delegate for this operation.
            if ((this.CertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted == null)) {
                this.CertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted);
            }
            // Two-argument async request.
            this.InvokeAsync("CertMgrRefreshCACertificatesAndCRLs_Task", new object[] {
                        _this,
                        host}, this.CertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for CertMgrRefreshCACertificatesAndCRLs_Task.
        /// </summary>
        private void OnCertMgrRefreshCACertificatesAndCRLs_TaskOperationCompleted(object arg) {
            if ((this.CertMgrRefreshCACertificatesAndCRLs_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The returned reference reaches handlers through the dedicated args type.
                this.CertMgrRefreshCACertificatesAndCRLs_TaskCompleted(this, new CertMgrRefreshCACertificatesAndCRLs_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CertMgrRefreshCertificates_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Same shape as the CA refresh call: repeated host elements in, one reference back;
            // only the operation name differs.
            object[] results = this.Invoke("CertMgrRefreshCertificates_Task", new object[] {
                        _this,
                        host});
            // Slot zero holds the returnval reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCertMgrRefreshCertificates_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Begin form of the certificate refresh.
            return this.BeginInvoke("CertMgrRefreshCertificates_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCertMgrRefreshCertificates_Task(System.IAsyncResult asyncResult) {
            // Rethrows failures, then returns the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CertMgrRefreshCertificates_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            // Null userState forward.
            this.CertMgrRefreshCertificates_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CertMgrRefreshCertificates_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // Delegate cached on first Async use.
            if ((this.CertMgrRefreshCertificates_TaskOperationCompleted == null)) {
                this.CertMgrRefreshCertificates_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertMgrRefreshCertificates_TaskOperationCompleted);
            }
            // Posts completion through OnCertMgrRefreshCertificates_TaskOperationCompleted.
            this.InvokeAsync("CertMgrRefreshCertificates_Task", new object[] {
                        _this,
                        host}, this.CertMgrRefreshCertificates_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for CertMgrRefreshCertificates_Task.
        /// </summary>
        private void OnCertMgrRefreshCertificates_TaskOperationCompleted(object arg) {
            if ((this.CertMgrRefreshCertificates_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results through unchanged.
                this.CertMgrRefreshCertificates_TaskCompleted(this, new CertMgrRefreshCertificates_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference CertMgrRevokeCertificates_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
            // Revocation request with the same host array shape. The operation name string is the
            // only thing that separates it from the refresh calls, so a typo here would send a
            // different operation or none.
            object[] results = this.Invoke("CertMgrRevokeCertificates_Task", new object[] {
                        _this,
                        host});
            // Returns the reference read from returnval.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCertMgrRevokeCertificates_Task(ManagedObjectReference _this, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
            // Non-blocking revocation.
            return this.BeginInvoke("CertMgrRevokeCertificates_Task", new object[] {
                        _this,
                        host}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndCertMgrRevokeCertificates_Task(System.IAsyncResult asyncResult) {
            // Collects the revocation reply or its fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void CertMgrRevokeCertificates_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
            // Null userState forward.
            this.CertMgrRevokeCertificates_TaskAsync(_this, host, null);
        }
        
        /// <remarks/>
        public void CertMgrRevokeCertificates_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
            // One delegate per client instance, created on first use.
            if ((this.CertMgrRevokeCertificates_TaskOperationCompleted == null)) {
                this.CertMgrRevokeCertificates_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertMgrRevokeCertificates_TaskOperationCompleted);
            }
            // Async revocation request.
            this.InvokeAsync("CertMgrRevokeCertificates_Task", new object[] {
                        _this,
                        host}, this.CertMgrRevokeCertificates_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for CertMgrRevokeCertificates_Task.
        /// </summary>
        private void OnCertMgrRevokeCertificates_TaskOperationCompleted(object arg) {
            if ((this.CertMgrRevokeCertificates_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the reply to CertMgrRevokeCertificates_TaskCompletedEventArgs.
                this.CertMgrRevokeCertificates_TaskCompleted(this, new CertMgrRevokeCertificates_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ConfigureHCI_Task(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec clusterSpec, [System.Xml.Serialization.XmlElementAttribute("hostInputs")] ClusterComputeResourceHostConfigurationInput[] hostInputs) {
            // clusterSpec is written as a single element and hostInputs as repeated hostInputs
            // elements after it. The array order _this, clusterSpec, hostInputs must mirror the
            // signature.
            object[] results = this.Invoke("ConfigureHCI_Task", new object[] {
                        _this,
                        clusterSpec,
                        hostInputs});
            // A single reference comes back in slot zero.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginConfigureHCI_Task(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec clusterSpec, ClusterComputeResourceHostConfigurationInput[] hostInputs, System.AsyncCallback callback, object asyncState) {
            // Begin form with the same three-element array.
            return this.BeginInvoke("ConfigureHCI_Task", new object[] {
                        _this,
                        clusterSpec,
                        hostInputs}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndConfigureHCI_Task(System.IAsyncResult asyncResult) {
            // Rethrows any failure, then returns the reference.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ConfigureHCI_TaskAsync(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec clusterSpec, ClusterComputeResourceHostConfigurationInput[] hostInputs) {
            // Null userState forward.
            this.ConfigureHCI_TaskAsync(_this, clusterSpec, hostInputs, null);
        }
        
        /// <remarks/>
        public void ConfigureHCI_TaskAsync(ManagedObjectReference _this, ClusterComputeResourceHCIConfigSpec clusterSpec, ClusterComputeResourceHostConfigurationInput[] hostInputs, object userState) {
            // Lazily created completion delegate.
            if ((this.ConfigureHCI_TaskOperationCompleted == null)) {
                this.ConfigureHCI_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureHCI_TaskOperationCompleted);
            }
            // Async form of the cluster configuration request.
            this.InvokeAsync("ConfigureHCI_Task", new object[] {
                        _this,
                        clusterSpec,
                        hostInputs}, this.ConfigureHCI_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for ConfigureHCI_Task.
        /// </summary>
        private void OnConfigureHCI_TaskOperationCompleted(object arg) {
            if ((this.ConfigureHCI_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on unchanged.
                this.ConfigureHCI_TaskCompleted(this, new ConfigureHCI_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public ManagedObjectReference ExtendHCI_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostInputs")] ClusterComputeResourceHostConfigurationInput[] hostInputs, SDDCBase vSanConfigSpec) {
            // Here hostInputs comes before vSanConfigSpec, the reverse of ConfigureHCI_Task's
            // spec-then-hosts order. An array copied from that method would pass arguments to the
            // wrong positions.
            object[] results = this.Invoke("ExtendHCI_Task", new object[] {
                        _this,
                        hostInputs,
                        vSanConfigSpec});
            // Slot zero holds the returned reference.
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginExtendHCI_Task(ManagedObjectReference _this, ClusterComputeResourceHostConfigurationInput[] hostInputs, SDDCBase vSanConfigSpec, System.AsyncCallback callback, object asyncState) {
            // Begin form; hostInputs still precedes vSanConfigSpec.
            return this.BeginInvoke("ExtendHCI_Task", new object[] {
                        _this,
                        hostInputs,
                        vSanConfigSpec}, callback, asyncState);
        }
        
        /// <remarks/>
        public ManagedObjectReference EndExtendHCI_Task(System.IAsyncResult asyncResult) {
            // Faults are rethrown before the cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((ManagedObjectReference)(results[0]));
        }
        
        /// <remarks/>
        public void ExtendHCI_TaskAsync(ManagedObjectReference _this, ClusterComputeResourceHostConfigurationInput[] hostInputs, SDDCBase vSanConfigSpec) {
            // Null userState forward.
            this.ExtendHCI_TaskAsync(_this, hostInputs, vSanConfigSpec, null);
        }
        
        /// <remarks/>
        public void ExtendHCI_TaskAsync(ManagedObjectReference _this, ClusterComputeResourceHostConfigurationInput[] hostInputs, SDDCBase vSanConfigSpec, object userState) {
            // Delegate cached after the first call.
            if ((this.ExtendHCI_TaskOperationCompleted == null)) {
                this.ExtendHCI_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtendHCI_TaskOperationCompleted);
            }
            // Async request using the same argument order as the blocking call.
            this.InvokeAsync("ExtendHCI_Task", new object[] {
                        _this,
                        hostInputs,
                        vSanConfigSpec}, this.ExtendHCI_TaskOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for ExtendHCI_Task.
        /// </summary>
        private void OnExtendHCI_TaskOperationCompleted(object arg) {
            if ((this.ExtendHCI_TaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results to ExtendHCI_TaskCompletedEventArgs.
                this.ExtendHCI_TaskCompleted(this, new ExtendHCI_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AbandonHciWorkflow(ManagedObjectReference _this) {
            // Only the target reference is sent, as a one-element array, and no reply value is
            // read.
            object[] results = this.Invoke("AbandonHciWorkflow", new object[] {
                        _this});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAbandonHciWorkflow(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Begin form with a one-element payload.
            return this.BeginInvoke("AbandonHciWorkflow", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndAbandonHciWorkflow(System.IAsyncResult asyncResult) {
            // Nothing is returned; this call only waits and rethrows any failure.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void AbandonHciWorkflowAsync(ManagedObjectReference _this) {
            // Null userState forward.
            this.AbandonHciWorkflowAsync(_this, null);
        }
        
        /// <remarks/>
        public void AbandonHciWorkflowAsync(ManagedObjectReference _this, object userState) {
            // Created once, then reused by later calls.
            if ((this.AbandonHciWorkflowOperationCompleted == null)) {
                this.AbandonHciWorkflowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAbandonHciWorkflowOperationCompleted);
            }
            // Async request carrying only _this.
            this.InvokeAsync("AbandonHciWorkflow", new object[] {
                        _this}, this.AbandonHciWorkflowOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relay for AbandonHciWorkflow, which uses the void pattern: no results are forwarded.
        /// </summary>
        private void OnAbandonHciWorkflowOperationCompleted(object arg) {
            if ((this.AbandonHciWorkflowCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only the error, cancel flag and state reach subscribers, so e.Error is the only
                // sign that the request failed.
                this.AbandonHciWorkflowCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
