/*
 * Exposes the authorization operations of a remote SOAP endpoint as client methods: adding,
 * updating and removing roles, merging permissions between roles, reading permissions by role, by
 * entity or in full, and setting or resetting an entity's permissions. Every operation comes in
 * three forms: a blocking method that packs its arguments into an object array for Invoke and
 * reads results[0], a Begin/End pair, and Async overloads that report through a completion event.
 * Each call sends _this first, the reference of the managed object that receives the request. The
 * base SoapHttpClientProtocol builds and parses the XML from the operation name string and the
 * method's attributes.
 */
namespace VimApi {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public int AddAuthorizationRole(ManagedObjectReference _this, string name, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
            // Invoke finds the SOAP metadata by this name string, so it must equal the name of the
            // attributed method. The array order must follow the parameter order, because the
            // request elements are written in that sequence. privIds goes out as repeated privIds
            // elements with no wrapping element, because of its XmlElement attribute.
            object[] results = this.Invoke("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds});
            // results[0] holds the deserialized returnval element. The unboxing cast to int throws
            // if that slot holds no int; a null there gives a NullReferenceException.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddAuthorizationRole(ManagedObjectReference _this, string name, string[] privIds, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking. The returned IAsyncResult must later be
            // passed to EndAddAuthorizationRole to obtain the int. callback runs when the reply
            // arrives, and asyncState can be read back from the result.
            return this.BeginInvoke("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddAuthorizationRole(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any SOAP or transport
            // error. Failures of the request begun in BeginAddAuthorizationRole therefore surface
            // here, not in Begin.
            object[] results = this.EndInvoke(asyncResult);
            // This is the same unboxing as in the blocking form, so the same null and type rules
            // apply to the reply.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds) {
            // Passes a null userState, so the completion event carries no caller object for
            // telling overlapping calls apart.
            this.AddAuthorizationRoleAsync(_this, name, privIds, null);
        }
        
        /// <remarks/>
        public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds, object userState) {
            // The callback delegate is built on first use and kept in the field, so later calls
            // reuse one delegate instead of allocating a new one each time.
            if ((this.AddAuthorizationRoleOperationCompleted == null)) {
                // The delegate is bound to this instance's handler, so completions are routed back
                // to the client that started them.
                this.AddAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAuthorizationRoleOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the base class posts the cached
            // callback on the synchronization context captured at the start, passing an
            // InvokeCompletedEventArgs that carries the results, the error, the cancel flag and
            // userState.
            this.InvokeAsync("AddAuthorizationRole", new object[] {
                        _this,
                        name,
                        privIds}, this.AddAuthorizationRoleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call finishes. It turns the base-class arguments into typed
        /// event arguments that hold the int result.
        /// </summary>
        private void OnAddAuthorizationRoleOperationCompleted(object arg) {
            // With no subscriber the outcome is dropped, any error included. A failed call is then
            // noticed only by code that listens to the event.
            if ((this.AddAuthorizationRoleCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged, and the sender
                // is this client instance.
                this.AddAuthorizationRoleCompleted(this, new AddAuthorizationRoleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed) {
            // The reply has no return value, so the array from Invoke is discarded. A SOAP fault
            // from the server still arrives as an exception thrown from Invoke.
            this.Invoke("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed, System.AsyncCallback callback, object asyncState) {
            // roleId comes before failIfUsed here, matching the blocking method, because both
            // forms are serialized through the same SOAP metadata.
            return this.BeginInvoke("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndRemoveAuthorizationRole(System.IAsyncResult asyncResult) {
            // Only finishes the call and rethrows any error raised during it; there is no result
            // to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed) {
            // Forwards with a null userState to the full overload.
            this.RemoveAuthorizationRoleAsync(_this, roleId, failIfUsed, null);
        }
        
        /// <remarks/>
        public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed, object userState) {
            // Same lazy caching of the completion delegate as in the other Async methods.
            if ((this.RemoveAuthorizationRoleOperationCompleted == null)) {
                this.RemoveAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAuthorizationRoleOperationCompleted);
            }
            // The element order roleId, failIfUsed matches the signature of the attributed
            // RemoveAuthorizationRole.
            this.InvokeAsync("RemoveAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        failIfUsed}, this.RemoveAuthorizationRoleOperationCompleted, userState);
        }
        
        /// <summary>
        /// A void operation completes with plain AsyncCompletedEventArgs, so the Results of the
        /// base arguments are not passed on.
        /// </summary>
        private void OnRemoveAuthorizationRoleOperationCompleted(object arg) {
            // Without a subscriber, errors from the removal are silently lost.
            if ((this.RemoveAuthorizationRoleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only Error, Cancelled and UserState reach the listener.
                this.RemoveAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
            // Sends the role id, the new name and the full privIds list, with privIds again
            // written as repeated elements. The reply carries no value, so nothing is read back.
            this.Invoke("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginUpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, string[] privIds, System.AsyncCallback callback, object asyncState) {
            // The argument order must match UpdateAuthorizationRole, since the name string selects
            // that method's metadata.
            return this.BeginInvoke("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndUpdateAuthorizationRole(System.IAsyncResult asyncResult) {
            // Rethrows any error from the update; there is no return value.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds) {
            // Uses a null userState.
            this.UpdateAuthorizationRoleAsync(_this, roleId, newName, privIds, null);
        }
        
        /// <remarks/>
        public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds, object userState) {
            // The completion delegate is created once per client instance and then reused.
            if ((this.UpdateAuthorizationRoleOperationCompleted == null)) {
                this.UpdateAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAuthorizationRoleOperationCompleted);
            }
            // Four values are sent in signature order: _this, roleId, newName, privIds.
            this.InvokeAsync("UpdateAuthorizationRole", new object[] {
                        _this,
                        roleId,
                        newName,
                        privIds}, this.UpdateAuthorizationRoleOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateAuthorizationRoleCompleted with the completion status only.
        /// </summary>
        private void OnUpdateAuthorizationRoleOperationCompleted(object arg) {
            // The event is raised only when a handler is attached.
            if ((this.UpdateAuthorizationRoleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Status is passed on with no result payload.
                this.UpdateAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
            // srcRoleId comes before dstRoleId in the array, matching the signature; swapping them
            // would send the two roles in reverse.
            this.Invoke("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginMergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId, System.AsyncCallback callback, object asyncState) {
            // Uses the same ordering as the blocking call, with callback and asyncState handed to
            // BeginInvoke.
            return this.BeginInvoke("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndMergePermissions(System.IAsyncResult asyncResult) {
            // Completes the merge started by BeginMergePermissions and rethrows its error, if any.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
            // Overload with a null userState.
            this.MergePermissionsAsync(_this, srcRoleId, dstRoleId, null);
        }
        
        /// <remarks/>
        public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId, object userState) {
            // Caches the delegate on first use.
            if ((this.MergePermissionsOperationCompleted == null)) {
                this.MergePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergePermissionsOperationCompleted);
            }
            // The reply to this call carries no value.
            this.InvokeAsync("MergePermissions", new object[] {
                        _this,
                        srcRoleId,
                        dstRoleId}, this.MergePermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Maps the completion into AsyncCompletedEventArgs for MergePermissionsCompleted.
        /// </summary>
        private void OnMergePermissionsOperationCompleted(object arg) {
            // The event is raised only if there are subscribers; otherwise the result is dropped.
            if ((this.MergePermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result is forwarded, only status and userState.
                this.MergePermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveRolePermissions(ManagedObjectReference _this, int roleId) {
            // Sends only _this and the role id.
            object[] results = this.Invoke("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId});
            // The serializer gathers the returnval elements into a Permission array, and the cast
            // only re-types the object taken from results[0].
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveRolePermissions(ManagedObjectReference _this, int roleId, System.AsyncCallback callback, object asyncState) {
            // Begins the role permission query; the matching End method returns the array.
            return this.BeginInvoke("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveRolePermissions(System.IAsyncResult asyncResult) {
            // Blocks until the reply arrives if it has not arrived yet, and rethrows any error.
            object[] results = this.EndInvoke(asyncResult);
            // Same conversion as in the blocking form.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId) {
            // Forwards with a null userState.
            this.RetrieveRolePermissionsAsync(_this, roleId, null);
        }
        
        /// <remarks/>
        public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId, object userState) {
            // Lazily creates the completion delegate and stores it for reuse.
            if ((this.RetrieveRolePermissionsOperationCompleted == null)) {
                this.RetrieveRolePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveRolePermissionsOperationCompleted);
            }
            // Two values are sent: _this and roleId.
            this.InvokeAsync("RetrieveRolePermissions", new object[] {
                        _this,
                        roleId}, this.RetrieveRolePermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the reply in RetrieveRolePermissionsCompletedEventArgs, which carries the
        /// Permission array.
        /// </summary>
        private void OnRetrieveRolePermissionsOperationCompleted(object arg) {
            if ((this.RetrieveRolePermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed over, and the typed event arguments read the
                // permission array from it.
                this.RetrieveRolePermissionsCompleted(this, new RetrieveRolePermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
            // inherited is sent as a boolean element next to the entity reference, after _this.
            object[] results = this.Invoke("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited});
            // Returns the deserialized returnval elements as a Permission array.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, System.AsyncCallback callback, object asyncState) {
            // Starts the entity query without blocking; collect the array with
            // EndRetrieveEntityPermissions.
            return this.BeginInvoke("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveEntityPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any error from the request before reading the results.
            object[] results = this.EndInvoke(asyncResult);
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
            // Null userState overload.
            this.RetrieveEntityPermissionsAsync(_this, entity, inherited, null);
        }
        
        /// <remarks/>
        public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, object userState) {
            // The delegate is cached on the first call.
            if ((this.RetrieveEntityPermissionsOperationCompleted == null)) {
                this.RetrieveEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityPermissionsOperationCompleted);
            }
            // Sends the same three values as the blocking form.
            this.InvokeAsync("RetrieveEntityPermissions", new object[] {
                        _this,
                        entity,
                        inherited}, this.RetrieveEntityPermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds typed arguments so listeners can read the permission array.
        /// </summary>
        private void OnRetrieveEntityPermissionsOperationCompleted(object arg) {
            if ((this.RetrieveEntityPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded together.
                this.RetrieveEntityPermissionsCompleted(this, new RetrieveEntityPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public Permission[] RetrieveAllPermissions(ManagedObjectReference _this) {
            // Sends only _this, so the request element has a single child.
            object[] results = this.Invoke("RetrieveAllPermissions", new object[] {
                        _this});
            // The Permission array is taken from the first result slot.
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRetrieveAllPermissions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
            // Starts the query for all permissions; EndRetrieveAllPermissions returns the array.
            return this.BeginInvoke("RetrieveAllPermissions", new object[] {
                        _this}, callback, asyncState);
        }
        
        /// <remarks/>
        public Permission[] EndRetrieveAllPermissions(System.IAsyncResult asyncResult) {
            // Waits for completion and surfaces any error.
            object[] results = this.EndInvoke(asyncResult);
            return ((Permission[])(results[0]));
        }
        
        /// <remarks/>
        public void RetrieveAllPermissionsAsync(ManagedObjectReference _this) {
            // Forwards with a null userState.
            this.RetrieveAllPermissionsAsync(_this, null);
        }
        
        /// <remarks/>
        public void RetrieveAllPermissionsAsync(ManagedObjectReference _this, object userState) {
            // Creates the completion delegate once and reuses it.
            if ((this.RetrieveAllPermissionsOperationCompleted == null)) {
                this.RetrieveAllPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAllPermissionsOperationCompleted);
            }
            // Only _this is sent.
            this.InvokeAsync("RetrieveAllPermissions", new object[] {
                        _this}, this.RetrieveAllPermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion into RetrieveAllPermissionsCompletedEventArgs.
        /// </summary>
        private void OnRetrieveAllPermissionsOperationCompleted(object arg) {
            // The outcome is dropped when no handler is attached.
            if ((this.RetrieveAllPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The listener receives the results together with any error.
                this.RetrieveAllPermissionsCompleted(this, new RetrieveAllPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
            // The permission array goes out as repeated permission elements after _this and
            // entity, and the reply carries no value.
            this.Invoke("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
            // Same arguments as the blocking call, in the same order.
            return this.BeginInvoke("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetEntityPermissions(System.IAsyncResult asyncResult) {
            // Completes the set call; it has no return value but can throw.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
            // Null userState overload.
            this.SetEntityPermissionsAsync(_this, entity, permission, null);
        }
        
        /// <remarks/>
        public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
            // Lazily caches the completion delegate.
            if ((this.SetEntityPermissionsOperationCompleted == null)) {
                this.SetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEntityPermissionsOperationCompleted);
            }
            // Three values are sent in signature order.
            this.InvokeAsync("SetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, this.SetEntityPermissionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports completion through plain AsyncCompletedEventArgs, since there is no result.
        /// </summary>
        private void OnSetEntityPermissionsOperationCompleted(object arg) {
            // Raised only if a handler is attached.
            if ((this.SetEntityPermissionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status and userState.
                this.SetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.2.0", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
            // Shares the argument layout of SetEntityPermissions (_this, entity, and permission as
            // repeated elements) but is sent under its own operation name.
            this.Invoke("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
            // Starts the reset without blocking; finish it with EndResetEntityPermissions.
            return this.BeginInvoke("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndResetEntityPermissions(System.IAsyncResult asyncResult) {
            // Rethrows any error from the reset.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
            // Forwards with a null userState.
            this.ResetEntityPermissionsAsync(_this, entity, permission, null);
        }
        
        /// <remarks/>
        public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
            // The delegate is created on first use and reused afterward.
            if ((this.ResetEntityPermissionsOperationCompleted == null)) {
                // Binds the callback to this instance's reset completion handler.
                this.ResetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetEntityPermissionsOperationCompleted);
            }
            // The reset result is reported through the cached callback once the call ends.
            this.InvokeAsync("ResetEntityPermissions", new object[] {
                        _this,
                        entity,
                        permission}, this.ResetEntityPermissionsOperationCompleted, userState);
        }
    }
}
