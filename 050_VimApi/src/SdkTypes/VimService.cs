/*
 * Forwards calls to named SOAP operations on a remote service through the inherited
 * SoapHttpClientProtocol, covering custom field definitions, customization specs and host
 * connection queries. Each operation has four entry points: a blocking method, a Begin/End pair
 * using IAsyncResult, and two event-based Async overloads. Every entry point packs its arguments
 * into an object array in parameter order and passes the operation name to the base class, which
 * finds the SOAP metadata on the attribute-decorated method of that name. The event-based path
 * keeps one lazily created SendOrPostCallback per operation and raises that operation's Completed
 * event when the response or error arrives.
 */
#pragma warning disable 1591

namespace SdkTypes {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Starts the request and returns at once with an IAsyncResult; the callback, if not null,
        /// fires when the call finishes, and asyncState is carried through unchanged for the caller
        /// to read back from the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginRemoveCustomFieldDef(ManagedObjectReference _this, int key, System.AsyncCallback callback, object asyncState) {
            // Array elements are matched to the operation's parameters by position, so this order
            // must stay _this first and key second, the same as the blocking method's signature.
            return this.BeginInvoke("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, callback, asyncState);
        }

        /// <summary>
        /// Takes only an IAsyncResult that BeginRemoveCustomFieldDef returned; it blocks until that
        /// call is done.
        /// </summary>
        public void EndRemoveCustomFieldDef(System.IAsyncResult asyncResult) {
            // The returned array is ignored because the operation yields no value, but the call is
            // still needed, because a SOAP fault or transport error from the request is thrown
            // here rather than in Begin.
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Passes a null userState, so handlers of the Completed event see null in UserState and
        /// cannot tell overlapping calls apart by it.
        /// </summary>
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key) {
            this.RemoveCustomFieldDefAsync(_this, key, null);
        }

        /// <summary>
        /// Event-based form: returns without waiting, and the result or error arrives only through
        /// RemoveCustomFieldDefCompleted, so callers must subscribe before the call finishes.
        /// </summary>
        public void RemoveCustomFieldDefAsync(ManagedObjectReference _this, int key, object userState) {
            // The delegate is built on the first call and kept in the field, so later calls reuse
            // one instance instead of allocating a new one each time.
            if ((this.RemoveCustomFieldDefOperationCompleted == null)) {
                this.RemoveCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveCustomFieldDefOperationCompleted);
            }
            // userState travels with the request and comes back in the completion arguments; it is
            // also the token HttpWebClientProtocol.CancelAsync accepts to cancel this particular
            // call.
            this.InvokeAsync("RemoveCustomFieldDef", new object[] {
                        _this,
                        key}, this.RemoveCustomFieldDefOperationCompleted, userState);
        }

        /// <summary>
        /// Runs through the AsyncOperation that InvokeAsync created, so it executes on the
        /// synchronization context that was current when RemoveCustomFieldDefAsync was called, such
        /// as a UI thread.
        /// </summary>
        private void OnRemoveCustomFieldDefOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice.
            if ((this.RemoveCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results are left out because the operation returns nothing; Error, Cancelled and
                // UserState are copied into plain AsyncCompletedEventArgs, and Error is not null
                // when the call failed.
                this.RemoveCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The action string, both namespaces, literal use and wrapped style tell the base class
        /// how to build the envelope: the arguments go inside one element named after the operation
        /// in the urn:vim25 namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomFieldDef(ManagedObjectReference _this, int key, string name) {
            // Blocks the calling thread for the whole round trip and throws if the server returns
            // a fault; nothing is read from the response because the method is void.
            this.Invoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name});
        }

        /// <summary>
        /// key and name are sent together in one request; as with the other Begin methods, the
        /// operation name string must match the decorated method exactly or the base class cannot
        /// find its metadata.
        /// </summary>
        public System.IAsyncResult BeginRenameCustomFieldDef(ManagedObjectReference _this, int key, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Must be paired with the IAsyncResult from BeginRenameCustomFieldDef; failures of the
        /// rename surface as exceptions here.
        /// </summary>
        public void EndRenameCustomFieldDef(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Convenience overload that sends no user state.
        /// </summary>
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name) {
            this.RenameCustomFieldDefAsync(_this, key, name, null);
        }

        /// <summary>
        /// Any errors come back only in RenameCustomFieldDefCompleted's Error property, never as an
        /// exception thrown from this method.
        /// </summary>
        public void RenameCustomFieldDefAsync(ManagedObjectReference _this, int key, string name, object userState) {
            // Null check keeps one cached completion delegate for this operation, created on first
            // use.
            if ((this.RenameCustomFieldDefOperationCompleted == null)) {
                this.RenameCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomFieldDefOperationCompleted);
            }
            // Argument order mirrors RenameCustomFieldDef: target reference, key, then the new
            // name.
            this.InvokeAsync("RenameCustomFieldDef", new object[] {
                        _this,
                        key,
                        name}, this.RenameCustomFieldDefOperationCompleted, userState);
        }

        /// <summary>
        /// Receives the InvokeCompletedEventArgs built by the base class and turns it into the
        /// public event's argument type.
        /// </summary>
        private void OnRenameCustomFieldDefOperationCompleted(object arg) {
            if ((this.RenameCustomFieldDefCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only completion status is forwarded, because renaming returns no value to hand
                // back.
                this.RenameCustomFieldDefCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// SetField sends two references: _this as the target object and entity as the object whose
        /// field is set by key to value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            // Four elements in signature order; swapping _this and entity would still serialize,
            // because both have the same type, but would address the wrong objects.
            this.Invoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value});
        }

        /// <summary>
        /// The same four arguments as the blocking form, in the same order, followed by the
        /// callback and state for the IAsyncResult pattern.
        /// </summary>
        public System.IAsyncResult BeginSetField(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, callback, asyncState);
        }

        /// <summary>
        /// Completes a call begun by BeginSetField and rethrows any failure; there is no value to
        /// return.
        /// </summary>
        public void EndSetField(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Shorthand that leaves the user state null.
        /// </summary>
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value) {
            this.SetFieldAsync(_this, entity, key, value, null);
        }

        /// <summary>
        /// Returns at once; the outcome is reported through SetFieldCompleted.
        /// </summary>
        public void SetFieldAsync(ManagedObjectReference _this, ManagedObjectReference entity, int key, string value, object userState) {
            // Lazily creates and caches the completion delegate shared by all SetField calls on
            // this instance.
            if ((this.SetFieldOperationCompleted == null)) {
                this.SetFieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetFieldOperationCompleted);
            }
            // Element order must match SetField's parameters, as the base class maps them by
            // position.
            this.InvokeAsync("SetField", new object[] {
                        _this,
                        entity,
                        key,
                        value}, this.SetFieldOperationCompleted, userState);
        }

        /// <summary>
        /// Does nothing when SetFieldCompleted has no handlers.
        /// </summary>
        private void OnSetFieldOperationCompleted(object arg) {
            if ((this.SetFieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the event with this instance as sender, so one handler can serve several
                // client objects and tell them apart.
                this.SetFieldCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The return attribute sets the name of the response element read as the result to
        /// returnval.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public bool DoesCustomizationSpecExist(ManagedObjectReference _this, string name) {
            // Invoke returns the deserialized response values as an array whose first element is
            // the return value.
            object[] results = this.Invoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name});
            // Unboxes the first response value to bool; true or false is whatever the server put
            // in returnval.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Asynchronous start of the existence check for the spec called name; the answer is read
        /// later by EndDoesCustomizationSpecExist.
        /// </summary>
        public System.IAsyncResult BeginDoesCustomizationSpecExist(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Waits for the call if it is still running, then reads the answer; any fault from the
        /// server is thrown here.
        /// </summary>
        public bool EndDoesCustomizationSpecExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // Same unboxing as the blocking form, applied to the array returned by EndInvoke.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Starts the check without user state, so completion handlers get null for UserState.
        /// </summary>
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name) {
            this.DoesCustomizationSpecExistAsync(_this, name, null);
        }

        /// <summary>
        /// The boolean answer reaches callers through DoesCustomizationSpecExistCompleted, not
        /// through a return value.
        /// </summary>
        public void DoesCustomizationSpecExistAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.DoesCustomizationSpecExistOperationCompleted == null)) {
                this.DoesCustomizationSpecExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDoesCustomizationSpecExistOperationCompleted);
            }
            // Arguments are the target reference followed by the spec name, matching the blocking
            // method.
            this.InvokeAsync("DoesCustomizationSpecExist", new object[] {
                        _this,
                        name}, this.DoesCustomizationSpecExistOperationCompleted, userState);
        }

        /// <summary>
        /// Translates the base class's completion arguments into the operation's own event argument
        /// type.
        /// </summary>
        private void OnDoesCustomizationSpecExistOperationCompleted(object arg) {
            if ((this.DoesCustomizationSpecExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Unlike the void operations, Results is passed on so the typed event arguments
                // can expose the returned value along with Error, Cancelled and UserState.
                this.DoesCustomizationSpecExistCompleted(this, new DoesCustomizationSpecExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The result element is again named returnval and is deserialized as a
        /// CustomizationSpecItem.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem GetCustomizationSpec(ManagedObjectReference _this, string name) {
            // Sends the spec name and blocks until the server replies or a fault is thrown.
            object[] results = this.Invoke("GetCustomizationSpec", new object[] {
                        _this,
                        name});
            // Casts the first response value to CustomizationSpecItem; a null value passes the
            // cast and is returned as null.
            return ((CustomizationSpecItem)(results[0]));
        }

        /// <summary>
        /// Begins the fetch of a spec by name; pair with EndGetCustomizationSpec to obtain the
        /// item.
        /// </summary>
        public System.IAsyncResult BeginGetCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Extracts the item from the array EndInvoke returns, using the same cast as the blocking
        /// call.
        /// </summary>
        public CustomizationSpecItem EndGetCustomizationSpec(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }

        /// <summary>
        /// Delegates to the full overload with no user state.
        /// </summary>
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.GetCustomizationSpecAsync(_this, name, null);
        }

        /// <summary>
        /// The cached delegate is created only on the first call; the spec item is delivered in
        /// GetCustomizationSpecCompleted.
        /// </summary>
        public void GetCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.GetCustomizationSpecOperationCompleted == null)) {
                this.GetCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("GetCustomizationSpec", new object[] {
                        _this,
                        name}, this.GetCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Only runs the wrapping and raising when GetCustomizationSpecCompleted has at least one
        /// handler.
        /// </summary>
        private void OnGetCustomizationSpecOperationCompleted(object arg) {
            if ((this.GetCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results goes into GetCustomizationSpecCompletedEventArgs so the handler can read
                // the fetched item.
                this.GetCustomizationSpecCompleted(this, new GetCustomizationSpecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Uploads a whole CustomizationSpecItem, which is serialized as an element inside the
        /// wrapper for this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // No response value is read; success is signalled only by the absence of an exception.
            this.Invoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item});
        }

        /// <summary>
        /// Starts the create call with the spec item; the matching End method must be called to
        /// learn whether it failed.
        /// </summary>
        public System.IAsyncResult BeginCreateCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any fault from the create call; returns nothing on success.
        /// </summary>
        public void EndCreateCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Starts the create call without a user state.
        /// </summary>
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CreateCustomizationSpecAsync(_this, item, null);
        }

        /// <summary>
        /// Completion, success or failure, comes through CreateCustomizationSpecCompleted.
        /// </summary>
        public void CreateCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            // One completion delegate is kept per operation, created the first time this is
            // called.
            if ((this.CreateCustomizationSpecOperationCompleted == null)) {
                this.CreateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("CreateCustomizationSpec", new object[] {
                        _this,
                        item}, this.CreateCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Called once per finished create request.
        /// </summary>
        private void OnCreateCustomizationSpecOperationCompleted(object arg) {
            if ((this.CreateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status only, since creation returns no value.
                this.CreateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes a full CustomizationSpecItem like CreateCustomizationSpec, but under the
        /// OverwriteCustomizationSpec operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void OverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item) {
            // Blocks until the server answers; nothing is read from the response.
            this.Invoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item});
        }

        /// <summary>
        /// The item is sent as-is; any conflict the server reports shows up when
        /// EndOverwriteCustomizationSpec is called.
        /// </summary>
        public System.IAsyncResult BeginOverwriteCustomizationSpec(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, callback, asyncState);
        }

        /// <summary>
        /// Finishes the call and throws if the server reported a fault.
        /// </summary>
        public void EndOverwriteCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Same as the full overload with a null user state.
        /// </summary>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.OverwriteCustomizationSpecAsync(_this, item, null);
        }

        /// <summary>
        /// The callback field is shared by every call to this operation, while userState
        /// distinguishes the individual calls.
        /// </summary>
        public void OverwriteCustomizationSpecAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.OverwriteCustomizationSpecOperationCompleted == null)) {
                this.OverwriteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOverwriteCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("OverwriteCustomizationSpec", new object[] {
                        _this,
                        item}, this.OverwriteCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Returns early when OverwriteCustomizationSpecCompleted has no handlers.
        /// </summary>
        private void OnOverwriteCustomizationSpecOperationCompleted(object arg) {
            if ((this.OverwriteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // No result to forward, so the base arguments are reduced to
                // AsyncCompletedEventArgs.
                this.OverwriteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Identifies the spec to delete only by its name string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteCustomizationSpec(ManagedObjectReference _this, string name) {
            // Target reference and name in signature order; the call blocks until the server has
            // answered.
            this.Invoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name});
        }

        /// <summary>
        /// Asynchronous delete by name; the outcome is known only after EndDeleteCustomizationSpec
        /// returns or throws.
        /// </summary>
        public System.IAsyncResult BeginDeleteCustomizationSpec(ManagedObjectReference _this, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Throws any error from the delete; a normal return means the server reported no fault.
        /// </summary>
        public void EndDeleteCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Leaves the user state null.
        /// </summary>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name) {
            this.DeleteCustomizationSpecAsync(_this, name, null);
        }

        /// <summary>
        /// The handler attached to DeleteCustomizationSpecCompleted receives the outcome along with
        /// the userState given here.
        /// </summary>
        public void DeleteCustomizationSpecAsync(ManagedObjectReference _this, string name, object userState) {
            if ((this.DeleteCustomizationSpecOperationCompleted == null)) {
                this.DeleteCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("DeleteCustomizationSpec", new object[] {
                        _this,
                        name}, this.DeleteCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Same completion shape as the other operations without a return value.
        /// </summary>
        private void OnDeleteCustomizationSpecOperationCompleted(object arg) {
            if ((this.DeleteCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error carries any fault from the delete; Results is not used.
                this.DeleteCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes the existing spec name and a second name; both are plain strings, so nothing here
        /// checks their values.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // The two names are sent in the order name then newName; swapping them would send the
            // names the other way round without any error from this code.
            this.Invoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }

        /// <summary>
        /// Starts the duplicate call with the same argument order as the blocking method.
        /// </summary>
        public System.IAsyncResult BeginDuplicateCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }

        /// <summary>
        /// Completes the duplicate call and surfaces any server fault as an exception.
        /// </summary>
        public void EndDuplicateCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// No user state is attached to this call.
        /// </summary>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            this.DuplicateCustomizationSpecAsync(_this, name, newName, null);
        }

        /// <summary>
        /// The outcome is raised on DuplicateCustomizationSpecCompleted.
        /// </summary>
        public void DuplicateCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.DuplicateCustomizationSpecOperationCompleted == null)) {
                this.DuplicateCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDuplicateCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("DuplicateCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.DuplicateCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Invoked through the cached delegate once the duplicate request finishes.
        /// </summary>
        private void OnDuplicateCustomizationSpecOperationCompleted(object arg) {
            if ((this.DuplicateCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards status only, since nothing is returned.
                this.DuplicateCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Same parameter shape as DuplicateCustomizationSpec, but sent under the
        /// RenameCustomizationSpec operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RenameCustomizationSpec(ManagedObjectReference _this, string name, string newName) {
            // Order name then newName must be kept, because both are strings and a swap would not
            // be caught at compile time.
            this.Invoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName});
        }

        /// <summary>
        /// Asynchronous rename; finish it with EndRenameCustomizationSpec.
        /// </summary>
        public System.IAsyncResult BeginRenameCustomizationSpec(ManagedObjectReference _this, string name, string newName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure of the rename.
        /// </summary>
        public void EndRenameCustomizationSpec(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Passes null as the user state.
        /// </summary>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName) {
            this.RenameCustomizationSpecAsync(_this, name, newName, null);
        }

        /// <summary>
        /// Reports through RenameCustomizationSpecCompleted instead of returning or throwing.
        /// </summary>
        public void RenameCustomizationSpecAsync(ManagedObjectReference _this, string name, string newName, object userState) {
            if ((this.RenameCustomizationSpecOperationCompleted == null)) {
                this.RenameCustomizationSpecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameCustomizationSpecOperationCompleted);
            }
            this.InvokeAsync("RenameCustomizationSpec", new object[] {
                        _this,
                        name,
                        newName}, this.RenameCustomizationSpecOperationCompleted, userState);
        }

        /// <summary>
        /// Handles completion for every RenameCustomizationSpecAsync call on this instance.
        /// </summary>
        private void OnRenameCustomizationSpecOperationCompleted(object arg) {
            if ((this.RenameCustomizationSpecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only status information is forwarded.
                this.RenameCustomizationSpecCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends a spec item and receives a string in the returnval element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public string CustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item) {
            // The item is serialized into the request; the conversion result comes back as the
            // first response value.
            object[] results = this.Invoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item});
            // Casts the first response value to string; a null value is returned as null.
            return ((string)(results[0]));
        }

        /// <summary>
        /// Starts the conversion; the string is read with EndCustomizationSpecItemToXml.
        /// </summary>
        public System.IAsyncResult BeginCustomizationSpecItemToXml(ManagedObjectReference _this, CustomizationSpecItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, callback, asyncState);
        }

        /// <summary>
        /// Waits if needed, then returns the string from the first element of the array EndInvoke
        /// returns.
        /// </summary>
        public string EndCustomizationSpecItemToXml(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <summary>
        /// Convenience form without user state.
        /// </summary>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item) {
            this.CustomizationSpecItemToXmlAsync(_this, item, null);
        }

        /// <summary>
        /// The resulting string arrives via CustomizationSpecItemToXmlCompleted.
        /// </summary>
        public void CustomizationSpecItemToXmlAsync(ManagedObjectReference _this, CustomizationSpecItem item, object userState) {
            if ((this.CustomizationSpecItemToXmlOperationCompleted == null)) {
                this.CustomizationSpecItemToXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCustomizationSpecItemToXmlOperationCompleted);
            }
            this.InvokeAsync("CustomizationSpecItemToXml", new object[] {
                        _this,
                        item}, this.CustomizationSpecItemToXmlOperationCompleted, userState);
        }

        /// <summary>
        /// Wraps the base completion data in the operation's typed event arguments.
        /// </summary>
        private void OnCustomizationSpecItemToXmlOperationCompleted(object arg) {
            if ((this.CustomizationSpecItemToXmlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is handed on so handlers can read the returned string.
                this.CustomizationSpecItemToXmlCompleted(this, new CustomizationSpecItemToXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Reverse of CustomizationSpecItemToXml: sends a string and receives a
        /// CustomizationSpecItem.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public CustomizationSpecItem XmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml) {
            // The string goes to the server as a single argument after the target reference.
            object[] results = this.Invoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml});
            // Cast to CustomizationSpecItem; a null response value is returned as null.
            return ((CustomizationSpecItem)(results[0]));
        }

        /// <summary>
        /// Begins the conversion of specItemXml; the item is obtained from
        /// EndXmlToCustomizationSpecItem.
        /// </summary>
        public System.IAsyncResult BeginXmlToCustomizationSpecItem(ManagedObjectReference _this, string specItemXml, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, callback, asyncState);
        }

        /// <summary>
        /// Returns the deserialized item or throws the server's fault.
        /// </summary>
        public CustomizationSpecItem EndXmlToCustomizationSpecItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((CustomizationSpecItem)(results[0]));
        }

        /// <summary>
        /// Starts the conversion with no user state.
        /// </summary>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml) {
            this.XmlToCustomizationSpecItemAsync(_this, specItemXml, null);
        }

        /// <summary>
        /// The parsed item comes back through XmlToCustomizationSpecItemCompleted.
        /// </summary>
        public void XmlToCustomizationSpecItemAsync(ManagedObjectReference _this, string specItemXml, object userState) {
            if ((this.XmlToCustomizationSpecItemOperationCompleted == null)) {
                this.XmlToCustomizationSpecItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnXmlToCustomizationSpecItemOperationCompleted);
            }
            this.InvokeAsync("XmlToCustomizationSpecItem", new object[] {
                        _this,
                        specItemXml}, this.XmlToCustomizationSpecItemOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once per completed conversion request.
        /// </summary>
        private void OnXmlToCustomizationSpecItemOperationCompleted(object arg) {
            if ((this.XmlToCustomizationSpecItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so the typed arguments can expose the returned item.
                this.XmlToCustomizationSpecItemCompleted(this, new XmlToCustomizationSpecItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends one string, guestOs, and returns nothing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CheckCustomizationResources(ManagedObjectReference _this, string guestOs) {
            // Blocking call; completing without an exception is the only success signal this
            // method gives.
            this.Invoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs});
        }

        /// <summary>
        /// Begins the check; call EndCheckCustomizationResources to learn whether it failed.
        /// </summary>
        public System.IAsyncResult BeginCheckCustomizationResources(ManagedObjectReference _this, string guestOs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any fault the server returned for the check.
        /// </summary>
        public void EndCheckCustomizationResources(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// No user state is attached.
        /// </summary>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs) {
            this.CheckCustomizationResourcesAsync(_this, guestOs, null);
        }

        /// <summary>
        /// The check's outcome, including any error, is raised on
        /// CheckCustomizationResourcesCompleted.
        /// </summary>
        public void CheckCustomizationResourcesAsync(ManagedObjectReference _this, string guestOs, object userState) {
            if ((this.CheckCustomizationResourcesOperationCompleted == null)) {
                this.CheckCustomizationResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckCustomizationResourcesOperationCompleted);
            }
            this.InvokeAsync("CheckCustomizationResources", new object[] {
                        _this,
                        guestOs}, this.CheckCustomizationResourcesOperationCompleted, userState);
        }

        /// <summary>
        /// Returns without doing anything if no handler is attached.
        /// </summary>
        private void OnCheckCustomizationResourcesOperationCompleted(object arg) {
            if ((this.CheckCustomizationResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Status only, because the operation yields no value.
                this.CheckCustomizationResourcesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The XmlElementAttribute on hostSpecs makes the array serialize as repeated hostSpecs
        /// elements with no enclosing wrapper element, and the array returned is read from repeated
        /// returnval elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public DatacenterBasicConnectInfo[] BatchQueryConnectInfo(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hostSpecs")] HostConnectSpec[] hostSpecs) {
            // The whole array is one element of the argument array; an empty array sends no
            // hostSpecs elements.
            object[] results = this.Invoke("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs});
            // The first response value is cast to an array of DatacenterBasicConnectInfo.
            return ((DatacenterBasicConnectInfo[])(results[0]));
        }

        /// <summary>
        /// No XmlElementAttribute is needed here, because serialization follows the metadata of the
        /// decorated BatchQueryConnectInfo method that this name refers to.
        /// </summary>
        public System.IAsyncResult BeginBatchQueryConnectInfo(ManagedObjectReference _this, HostConnectSpec[] hostSpecs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs}, callback, asyncState);
        }

        /// <summary>
        /// Returns the array from the completed call or throws its fault.
        /// </summary>
        public DatacenterBasicConnectInfo[] EndBatchQueryConnectInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DatacenterBasicConnectInfo[])(results[0]));
        }

        /// <summary>
        /// Starts the batch query without user state.
        /// </summary>
        public void BatchQueryConnectInfoAsync(ManagedObjectReference _this, HostConnectSpec[] hostSpecs) {
            this.BatchQueryConnectInfoAsync(_this, hostSpecs, null);
        }

        /// <summary>
        /// The result array is delivered in BatchQueryConnectInfoCompleted.
        /// </summary>
        public void BatchQueryConnectInfoAsync(ManagedObjectReference _this, HostConnectSpec[] hostSpecs, object userState) {
            if ((this.BatchQueryConnectInfoOperationCompleted == null)) {
                this.BatchQueryConnectInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBatchQueryConnectInfoOperationCompleted);
            }
            this.InvokeAsync("BatchQueryConnectInfo", new object[] {
                        _this,
                        hostSpecs}, this.BatchQueryConnectInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Translates the base completion data for the batch query into its typed event arguments.
        /// </summary>
        private void OnBatchQueryConnectInfoOperationCompleted(object arg) {
            if ((this.BatchQueryConnectInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is forwarded so handlers can read the returned array.
                this.BatchQueryConnectInfoCompleted(this, new BatchQueryConnectInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Six arguments go to the server: the target reference, host name, integer port, user
        /// name, password and sslThumbprint, each as its own element in the wrapper.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
        public HostConnectInfo QueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            // The credentials become ordinary arguments in the request body; their order here must
            // match the signature, because username and password are both strings and a swap would
            // not be detected.
            object[] results = this.Invoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint});
            // The first response value is cast to HostConnectInfo.
            return ((HostConnectInfo)(results[0]));
        }

        /// <summary>
        /// Same six arguments in the same order as the blocking method, followed by the callback
        /// and state.
        /// </summary>
        public System.IAsyncResult BeginQueryConnectionInfo(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, callback, asyncState);
        }

        /// <summary>
        /// Finishes the query and returns the HostConnectInfo, or throws any fault from it.
        /// </summary>
        public HostConnectInfo EndQueryConnectionInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((HostConnectInfo)(results[0]));
        }

        /// <summary>
        /// Forwards all six arguments with a null user state.
        /// </summary>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint) {
            this.QueryConnectionInfoAsync(_this, hostname, port, username, password, sslThumbprint, null);
        }

        /// <summary>
        /// The HostConnectInfo result arrives through QueryConnectionInfoCompleted.
        /// </summary>
        public void QueryConnectionInfoAsync(ManagedObjectReference _this, string hostname, int port, string username, string password, string sslThumbprint, object userState) {
            if ((this.QueryConnectionInfoOperationCompleted == null)) {
                this.QueryConnectionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionInfoOperationCompleted);
            }
            // Argument order matches QueryConnectionInfo exactly, as the base class maps the array
            // by position.
            this.InvokeAsync("QueryConnectionInfo", new object[] {
                        _this,
                        hostname,
                        port,
                        username,
                        password,
                        sslThumbprint}, this.QueryConnectionInfoOperationCompleted, userState);
        }

        /// <summary>
        /// Last completion handler in this part of the class; it follows the same shape as the
        /// others that return a value.
        /// </summary>
        private void OnQueryConnectionInfoOperationCompleted(object arg) {
            if ((this.QueryConnectionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results so QueryConnectionInfoCompletedEventArgs can expose the returned
                // connection information.
                this.QueryConnectionInfoCompleted(this, new QueryConnectionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
#pragma warning restore 1591
