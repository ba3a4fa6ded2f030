public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    public event DestroyPropertyFilterCompletedEventHandler DestroyPropertyFilterCompleted;
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public int AddAuthorizationRole(ManagedObjectReference _this, string name, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
        // Invoke finds the SOAP metadata of the method named by this string on this class, so the
        // string must match the method name exactly. The array is serialized by position against
        // that method's parameters, here as _this, name and privIds inside a wrapped
        // AddAuthorizationRole request element. The call blocks until the response arrives, and a
        // SOAP fault from the server is thrown here as an exception instead of being returned.
        object[] results = this.Invoke("AddAuthorizationRole", new object[] {
                    _this,
                    name,
                    privIds});
        // Invoke returns the response values with the return value first, so index 0 holds the
        // deserialized returnval element. The cast unboxes it to int, so a response of 12 makes
        // this method return 12.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAddAuthorizationRole(ManagedObjectReference _this, string name, string[] privIds, System.AsyncCallback callback, object asyncState) {
        // The operation name is the synchronous method's name, so this call reuses that method's
        // SOAP attributes and parameter order. The callback runs when the call finishes, and
        // asyncState comes back through the AsyncState of the returned IAsyncResult.
        return this.BeginInvoke("AddAuthorizationRole", new object[] {
                    _this,
                    name,
                    privIds}, callback, asyncState);
    }
    
    /// <remarks/>
    public int EndAddAuthorizationRole(System.IAsyncResult asyncResult) {
        // EndInvoke waits for the call that BeginAddAuthorizationRole started and rethrows any
        // failure of that call here, so it must receive the IAsyncResult that Begin returned.
        object[] results = this.EndInvoke(asyncResult);
        // The value is unboxed the same way as in the synchronous path; it is read only after
        // EndInvoke has returned without throwing.
        return ((int)(results[0]));
    }
    
    /// <remarks/>
    public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds) {
        // A null userState gives every such call the same token in the completion event. Callers
        // that run several additions at once need the other overload with their own token to tell
        // the results apart.
        this.AddAuthorizationRoleAsync(_this, name, privIds, null);
    }
    
    /// <remarks/>
    public void AddAuthorizationRoleAsync(ManagedObjectReference _this, string name, string[] privIds, object userState) {
        // The SendOrPostCallback is created on the first event-based call and stored in a field.
        // Later calls reuse the same delegate instead of allocating a new one.
        if ((this.AddAuthorizationRoleOperationCompleted == null)) {
            // The delegate targets the private handler below, which turns the library's completion
            // callback into the public AddAuthorizationRoleCompleted event.
            this.AddAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddAuthorizationRoleOperationCompleted);
        }
        // InvokeAsync returns at once. When the call ends, the library posts the stored callback
        // through the synchronization context that was current when the call started, so a handler
        // subscribed from a UI thread runs back on that thread. userState is passed unchanged to
        // the handler.
        this.InvokeAsync("AddAuthorizationRole", new object[] {
                    _this,
                    name,
                    privIds}, this.AddAuthorizationRoleOperationCompleted, userState);
    }
    
    /// <summary>
    /// The argument arrives as object because SendOrPostCallback takes object. For calls started by
    /// InvokeAsync it is the library's InvokeCompletedEventArgs.
    /// </summary>
    private void OnAddAuthorizationRoleOperationCompleted(object arg) {
        // With no subscriber the outcome is dropped, including any Error, because an event-based
        // call reports its result nowhere else.
        if ((this.AddAuthorizationRoleCompleted != null)) {
            // The cast holds for arguments produced by InvokeAsync, which carry Results, Error,
            // Cancelled and UserState.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the role id at index 0, while Error and Cancelled report failure or
            // cancellation. All four values go to the typed args, so a handler can read the
            // outcome and, on success, the new id.
            this.AddAuthorizationRoleCompleted(this, new AddAuthorizationRoleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed) {
        // The operation returns nothing, so the results array from Invoke is discarded, and
        // success means only that no exception was thrown. roleId and failIfUsed are serialized
        // after _this in this order.
        this.Invoke("RemoveAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    failIfUsed});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveAuthorizationRole(ManagedObjectReference _this, int roleId, bool failIfUsed, System.AsyncCallback callback, object asyncState) {
        // Nothing comes back except completion. The returned IAsyncResult must still be passed to
        // EndRemoveAuthorizationRole, because a server failure is only reported through EndInvoke.
        return this.BeginInvoke("RemoveAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    failIfUsed}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveAuthorizationRole(System.IAsyncResult asyncResult) {
        // EndInvoke is needed even though there is no return value, because it is where a fault
        // from the call is rethrown and where the caller waits for completion.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed) {
        // This overload forwards a null token, so concurrent removals cannot be told apart in the
        // completion handler.
        this.RemoveAuthorizationRoleAsync(_this, roleId, failIfUsed, null);
    }
    
    /// <remarks/>
    public void RemoveAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, bool failIfUsed, object userState) {
        // The completion delegate is created lazily, the same way as for the other operations, and
        // reused for every later removal.
        if ((this.RemoveAuthorizationRoleOperationCompleted == null)) {
            this.RemoveAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveAuthorizationRoleOperationCompleted);
        }
        // The parameters travel in declaration order, and userState is kept aside to be passed
        // back with the completion.
        this.InvokeAsync("RemoveAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    failIfUsed}, this.RemoveAuthorizationRoleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Bridges the library's completion into the public RemoveAuthorizationRoleCompleted event.
    /// </summary>
    private void OnRemoveAuthorizationRoleOperationCompleted(object arg) {
        if ((this.RemoveAuthorizationRoleCompleted != null)) {
            // Results is not read here, because a void operation has no return value to forward.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The plain AsyncCompletedEventArgs is used because there is no result. Handlers must
            // check Error and Cancelled to learn whether the removal took effect.
            this.RemoveAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, [System.Xml.Serialization.XmlElementAttribute("privIds")] string[] privIds) {
        // Each privIds entry is sent as its own repeated privIds element, because of the
        // XmlElement attribute on the parameter, and not inside a wrapping array element. A null
        // array and an empty array both produce no privIds elements. The four values are
        // serialized in the order roleId, newName, privIds after _this.
        this.Invoke("UpdateAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    newName,
                    privIds});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateAuthorizationRole(ManagedObjectReference _this, int roleId, string newName, string[] privIds, System.AsyncCallback callback, object asyncState) {
        // The argument order must match the synchronous UpdateAuthorizationRole, because its
        // metadata is used to serialize this array.
        return this.BeginInvoke("UpdateAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    newName,
                    privIds}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateAuthorizationRole(System.IAsyncResult asyncResult) {
        // Any failure of the update surfaces here. Until this call returns, the caller cannot know
        // whether the server applied the change.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds) {
        // Forwards with a null token, like the other short overloads.
        this.UpdateAuthorizationRoleAsync(_this, roleId, newName, privIds, null);
    }
    
    /// <remarks/>
    public void UpdateAuthorizationRoleAsync(ManagedObjectReference _this, int roleId, string newName, string[] privIds, object userState) {
        // The delegate is created once per client instance and then reused for every update.
        if ((this.UpdateAuthorizationRoleOperationCompleted == null)) {
            this.UpdateAuthorizationRoleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateAuthorizationRoleOperationCompleted);
        }
        // The four parameters and the token are handed to the library. The method returns before
        // the request is sent or answered.
        this.InvokeAsync("UpdateAuthorizationRole", new object[] {
                    _this,
                    roleId,
                    newName,
                    privIds}, this.UpdateAuthorizationRoleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateAuthorizationRoleCompleted from the library's completion, if there are
    /// subscribers.
    /// </summary>
    private void OnUpdateAuthorizationRoleOperationCompleted(object arg) {
        if ((this.UpdateAuthorizationRoleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No result is forwarded, only the error, the cancellation flag and the caller's
            // token.
            this.UpdateAuthorizationRoleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void MergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
        // Both role ids are ints, so swapping them still compiles and sends. The position in this
        // array is the only thing that ties each value to the srcRoleId or dstRoleId element.
        this.Invoke("MergePermissions", new object[] {
                    _this,
                    srcRoleId,
                    dstRoleId});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginMergePermissions(ManagedObjectReference _this, int srcRoleId, int dstRoleId, System.AsyncCallback callback, object asyncState) {
        // The arguments are in the same source-then-destination order as the synchronous call,
        // because that method's parameter list drives the serialization.
        return this.BeginInvoke("MergePermissions", new object[] {
                    _this,
                    srcRoleId,
                    dstRoleId}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndMergePermissions(System.IAsyncResult asyncResult) {
        // Completes the merge and rethrows any fault the server returned for it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId) {
        // Forwards a null userState to the full overload.
        this.MergePermissionsAsync(_this, srcRoleId, dstRoleId, null);
    }
    
    /// <remarks/>
    public void MergePermissionsAsync(ManagedObjectReference _this, int srcRoleId, int dstRoleId, object userState) {
        // The callback field is filled on first use and shared by every later
        // MergePermissionsAsync call on this client.
        if ((this.MergePermissionsOperationCompleted == null)) {
            this.MergePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergePermissionsOperationCompleted);
        }
        // Starts the merge without blocking. The outcome is reported through
        // OnMergePermissionsOperationCompleted.
        this.InvokeAsync("MergePermissions", new object[] {
                    _this,
                    srcRoleId,
                    dstRoleId}, this.MergePermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Translates the library's completion into MergePermissionsCompleted.
    /// </summary>
    private void OnMergePermissionsOperationCompleted(object arg) {
        if ((this.MergePermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the outcome and the token are forwarded, because the merge returns nothing.
            this.MergePermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Permission[] RetrieveRolePermissions(ManagedObjectReference _this, int roleId) {
        // The request carries only _this and roleId. The response element is named returnval, as
        // the return attribute states, and its repeated returnval elements are deserialized into
        // the Permission array.
        object[] results = this.Invoke("RetrieveRolePermissions", new object[] {
                    _this,
                    roleId});
        // The cast to Permission[] matches the return type declared in the metadata. The array
        // order is the order in which the elements appeared in the response.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveRolePermissions(ManagedObjectReference _this, int roleId, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking. The callback and asyncState are passed
        // straight through to the library.
        return this.BeginInvoke("RetrieveRolePermissions", new object[] {
                    _this,
                    roleId}, callback, asyncState);
    }
    
    /// <remarks/>
    public Permission[] EndRetrieveRolePermissions(System.IAsyncResult asyncResult) {
        // EndInvoke rethrows any failure before the cast below is reached.
        object[] results = this.EndInvoke(asyncResult);
        // The permissions are read from index 0, the same slot the synchronous path uses.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId) {
        // Forwards a null token.
        this.RetrieveRolePermissionsAsync(_this, roleId, null);
    }
    
    /// <remarks/>
    public void RetrieveRolePermissionsAsync(ManagedObjectReference _this, int roleId, object userState) {
        // The delegate is built on first use and reused afterwards.
        if ((this.RetrieveRolePermissionsOperationCompleted == null)) {
            this.RetrieveRolePermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveRolePermissionsOperationCompleted);
        }
        // The role id and the caller's token are handed to the library, which returns at once.
        this.InvokeAsync("RetrieveRolePermissions", new object[] {
                    _this,
                    roleId}, this.RetrieveRolePermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the library's completion to RetrieveRolePermissionsCompleted.
    /// </summary>
    private void OnRetrieveRolePermissionsOperationCompleted(object arg) {
        if ((this.RetrieveRolePermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the typed args can hand the Permission array to handlers
            // along with Error and Cancelled.
            this.RetrieveRolePermissionsCompleted(this, new RetrieveRolePermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Permission[] RetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
        // entity is a second object reference, sent after _this, and inherited is sent as a
        // boolean element. Swapping _this and entity still compiles, because both have the same
        // type, so their position is what gives them their roles.
        object[] results = this.Invoke("RetrieveEntityPermissions", new object[] {
                    _this,
                    entity,
                    inherited});
        // The returned Permission array comes from the returnval elements of the response.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, System.AsyncCallback callback, object asyncState) {
        // Begins the same three-argument request. The caller gets control back at once.
        return this.BeginInvoke("RetrieveEntityPermissions", new object[] {
                    _this,
                    entity,
                    inherited}, callback, asyncState);
    }
    
    /// <remarks/>
    public Permission[] EndRetrieveEntityPermissions(System.IAsyncResult asyncResult) {
        // Waits for the matching Begin call and rethrows its fault, if any.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the synchronous path, applied to the finished asynchronous results.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited) {
        // Forwards a null userState.
        this.RetrieveEntityPermissionsAsync(_this, entity, inherited, null);
    }
    
    /// <remarks/>
    public void RetrieveEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool inherited, object userState) {
        // The completion delegate is created once and cached in its field.
        if ((this.RetrieveEntityPermissionsOperationCompleted == null)) {
            this.RetrieveEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveEntityPermissionsOperationCompleted);
        }
        // The arguments are passed in declaration order, with the token kept for the handler.
        this.InvokeAsync("RetrieveEntityPermissions", new object[] {
                    _this,
                    entity,
                    inherited}, this.RetrieveEntityPermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RetrieveEntityPermissionsCompleted when the library reports that the call is done.
    /// </summary>
    private void OnRetrieveEntityPermissionsOperationCompleted(object arg) {
        if ((this.RetrieveEntityPermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The results and status are wrapped in the operation-specific args type so the
            // permission list reaches handlers.
            this.RetrieveEntityPermissionsCompleted(this, new RetrieveEntityPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Permission[] RetrieveAllPermissions(ManagedObjectReference _this) {
        // The only argument is the target reference, so the request body holds just _this.
        object[] results = this.Invoke("RetrieveAllPermissions", new object[] {
                    _this});
        // The single returned value is the full Permission array at index 0.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveAllPermissions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the one-argument request asynchronously.
        return this.BeginInvoke("RetrieveAllPermissions", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public Permission[] EndRetrieveAllPermissions(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the call before its results are read.
        object[] results = this.EndInvoke(asyncResult);
        // Reads the permission array from the first result slot.
        return ((Permission[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveAllPermissionsAsync(ManagedObjectReference _this) {
        // Forwards a null token.
        this.RetrieveAllPermissionsAsync(_this, null);
    }
    
    /// <remarks/>
    public void RetrieveAllPermissionsAsync(ManagedObjectReference _this, object userState) {
        // The delegate is created lazily and reused.
        if ((this.RetrieveAllPermissionsOperationCompleted == null)) {
            this.RetrieveAllPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveAllPermissionsOperationCompleted);
        }
        // Returns at once. The result reaches handlers through the completion path below.
        this.InvokeAsync("RetrieveAllPermissions", new object[] {
                    _this}, this.RetrieveAllPermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays completion to RetrieveAllPermissionsCompleted.
    /// </summary>
    private void OnRetrieveAllPermissionsOperationCompleted(object arg) {
        if ((this.RetrieveAllPermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards the results and status so handlers can read the array or the error.
            this.RetrieveAllPermissionsCompleted(this, new RetrieveAllPermissionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
        // Each Permission in the array becomes its own repeated permission element, as with
        // privIds in UpdateAuthorizationRole. Nothing is returned, so a missing exception is the
        // only sign of success.
        this.Invoke("SetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
        // The argument order is _this, entity, then the permissions array, matching the
        // synchronous method.
        return this.BeginInvoke("SetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetEntityPermissions(System.IAsyncResult asyncResult) {
        // Completes the set operation and surfaces any server fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
        // Forwards a null token.
        this.SetEntityPermissionsAsync(_this, entity, permission, null);
    }
    
    /// <remarks/>
    public void SetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
        // The completion delegate is cached on first use.
        if ((this.SetEntityPermissionsOperationCompleted == null)) {
            this.SetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetEntityPermissionsOperationCompleted);
        }
        // Hands the request to the library without waiting for the server.
        this.InvokeAsync("SetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission}, this.SetEntityPermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays the library's completion to SetEntityPermissionsCompleted.
    /// </summary>
    private void OnSetEntityPermissionsOperationCompleted(object arg) {
        if ((this.SetEntityPermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // There is no result, so only the error, the cancellation flag and the token reach
            // handlers.
            this.SetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, [System.Xml.Serialization.XmlElementAttribute("permission")] Permission[] permission) {
        // Has the same signature and wire shape as SetEntityPermissions and differs only in the
        // operation name sent. Passing the wrong name would silently run the other operation with
        // the same arguments.
        this.Invoke("ResetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginResetEntityPermissions(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, System.AsyncCallback callback, object asyncState) {
        // Starts the reset asynchronously, with the same argument order as the synchronous call.
        return this.BeginInvoke("ResetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndResetEntityPermissions(System.IAsyncResult asyncResult) {
        // Waits for the reset and rethrows any failure.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission) {
        // Forwards a null userState.
        this.ResetEntityPermissionsAsync(_this, entity, permission, null);
    }
    
    /// <remarks/>
    public void ResetEntityPermissionsAsync(ManagedObjectReference _this, ManagedObjectReference entity, Permission[] permission, object userState) {
        // The delegate for this operation is created once and then reused.
        if ((this.ResetEntityPermissionsOperationCompleted == null)) {
            this.ResetEntityPermissionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnResetEntityPermissionsOperationCompleted);
        }
        // The request runs in the background, and completion goes to the handler below.
        this.InvokeAsync("ResetEntityPermissions", new object[] {
                    _this,
                    entity,
                    permission}, this.ResetEntityPermissionsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the library's completion into ResetEntityPermissionsCompleted.
    /// </summary>
    private void OnResetEntityPermissionsOperationCompleted(object arg) {
        if ((this.ResetEntityPermissionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards only the status and the token, since the operation returns nothing.
            this.ResetEntityPermissionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
        // The user name string and the isGroup flag are sent after entity, and the boolean tells
        // the server how to read the name. No value is returned.
        this.Invoke("RemoveEntityPermission", new object[] {
                    _this,
                    entity,
                    user,
                    isGroup});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveEntityPermission(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, System.AsyncCallback callback, object asyncState) {
        // Starts the removal without blocking, with the arguments in declaration order.
        return this.BeginInvoke("RemoveEntityPermission", new object[] {
                    _this,
                    entity,
                    user,
                    isGroup}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveEntityPermission(System.IAsyncResult asyncResult) {
        // Completes the removal and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup) {
        // Forwards a null token.
        this.RemoveEntityPermissionAsync(_this, entity, user, isGroup, null);
    }
    
    /// <remarks/>
    public void RemoveEntityPermissionAsync(ManagedObjectReference _this, ManagedObjectReference entity, string user, bool isGroup, object userState) {
        // The completion delegate is created on first use.
        if ((this.RemoveEntityPermissionOperationCompleted == null)) {
            this.RemoveEntityPermissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveEntityPermissionOperationCompleted);
        }
        // Passes the four arguments and the token to the library and returns at once.
        this.InvokeAsync("RemoveEntityPermission", new object[] {
                    _this,
                    entity,
                    user,
                    isGroup}, this.RemoveEntityPermissionOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays completion to RemoveEntityPermissionCompleted.
    /// </summary>
    private void OnRemoveEntityPermissionOperationCompleted(object arg) {
        if ((this.RemoveEntityPermissionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Handlers receive the status and the token, with no result.
            this.RemoveEntityPermissionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool[] HasPrivilegeOnEntity(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
        // sessionId is a plain string element, and privId is flattened into repeated privId
        // elements. The response is deserialized as an array of booleans.
        object[] results = this.Invoke("HasPrivilegeOnEntity", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId});
        // The cast expects a bool array at index 0, as declared by the return type.
        return ((bool[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginHasPrivilegeOnEntity(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId, System.AsyncCallback callback, object asyncState) {
        // Begins the same privilege check asynchronously.
        return this.BeginInvoke("HasPrivilegeOnEntity", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId}, callback, asyncState);
    }
    
    /// <remarks/>
    public bool[] EndHasPrivilegeOnEntity(System.IAsyncResult asyncResult) {
        // Rethrows any failure before the answers are read.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the boolean array from the first result slot.
        return ((bool[])(results[0]));
    }
    
    /// <remarks/>
    public void HasPrivilegeOnEntityAsync(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId) {
        // Forwards a null token.
        this.HasPrivilegeOnEntityAsync(_this, entity, sessionId, privId, null);
    }
    
    /// <remarks/>
    public void HasPrivilegeOnEntityAsync(ManagedObjectReference _this, ManagedObjectReference entity, string sessionId, string[] privId, object userState) {
        // The delegate is created lazily for this operation.
        if ((this.HasPrivilegeOnEntityOperationCompleted == null)) {
            this.HasPrivilegeOnEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasPrivilegeOnEntityOperationCompleted);
        }
        // Queues the privilege check and returns immediately.
        this.InvokeAsync("HasPrivilegeOnEntity", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId}, this.HasPrivilegeOnEntityOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays the completion of the privilege check to HasPrivilegeOnEntityCompleted.
    /// </summary>
    private void OnHasPrivilegeOnEntityOperationCompleted(object arg) {
        if ((this.HasPrivilegeOnEntityCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args receive Results, so handlers can read the boolean answers when Error
            // is null.
            this.HasPrivilegeOnEntityCompleted(this, new HasPrivilegeOnEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public EntityPrivilege[] HasPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entity")] ManagedObjectReference[] entity, string sessionId, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
        // Both arrays are flattened into repeated entity and privId elements, with sessionId
        // between them, and the server receives them as two separate lists. The result is an
        // EntityPrivilege array instead of plain booleans.
        object[] results = this.Invoke("HasPrivilegeOnEntities", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId});
        // Casts the first result to the EntityPrivilege array named by the return attribute.
        return ((EntityPrivilege[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginHasPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId, System.AsyncCallback callback, object asyncState) {
        // Begins the multi-entity check, with the same argument order as the synchronous call.
        return this.BeginInvoke("HasPrivilegeOnEntities", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId}, callback, asyncState);
    }
    
    /// <remarks/>
    public EntityPrivilege[] EndHasPrivilegeOnEntities(System.IAsyncResult asyncResult) {
        // Waits for the call and rethrows its fault, if any.
        object[] results = this.EndInvoke(asyncResult);
        // Reads the EntityPrivilege array from index 0.
        return ((EntityPrivilege[])(results[0]));
    }
    
    /// <remarks/>
    public void HasPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId) {
        // Forwards a null token.
        this.HasPrivilegeOnEntitiesAsync(_this, entity, sessionId, privId, null);
    }
    
    /// <remarks/>
    public void HasPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entity, string sessionId, string[] privId, object userState) {
        // The completion delegate is created once and cached.
        if ((this.HasPrivilegeOnEntitiesOperationCompleted == null)) {
            this.HasPrivilegeOnEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasPrivilegeOnEntitiesOperationCompleted);
        }
        // Starts the check in the background.
        this.InvokeAsync("HasPrivilegeOnEntities", new object[] {
                    _this,
                    entity,
                    sessionId,
                    privId}, this.HasPrivilegeOnEntitiesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays completion to HasPrivilegeOnEntitiesCompleted.
    /// </summary>
    private void OnHasPrivilegeOnEntitiesOperationCompleted(object arg) {
        if ((this.HasPrivilegeOnEntitiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, error, cancellation flag and token all go to the typed args.
            this.HasPrivilegeOnEntitiesCompleted(this, new HasPrivilegeOnEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public EntityPrivilege[] HasUserPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities, string userName, [System.Xml.Serialization.XmlElementAttribute("privId")] string[] privId) {
        // The reference array is sent as repeated entities elements, because the attribute sets
        // that element name, and a user name replaces the session id of HasPrivilegeOnEntities.
        // The return type is the same EntityPrivilege array.
        object[] results = this.Invoke("HasUserPrivilegeOnEntities", new object[] {
                    _this,
                    entities,
                    userName,
                    privId});
        // The cast mirrors HasPrivilegeOnEntities, because both operations declare the same result
        // type.
        return ((EntityPrivilege[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginHasUserPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId, System.AsyncCallback callback, object asyncState) {
        // Begins the user-based check asynchronously.
        return this.BeginInvoke("HasUserPrivilegeOnEntities", new object[] {
                    _this,
                    entities,
                    userName,
                    privId}, callback, asyncState);
    }
    
    /// <remarks/>
    public EntityPrivilege[] EndHasUserPrivilegeOnEntities(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the user-based check.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the EntityPrivilege array from the finished call.
        return ((EntityPrivilege[])(results[0]));
    }
    
    /// <remarks/>
    public void HasUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId) {
        // Forwards a null token.
        this.HasUserPrivilegeOnEntitiesAsync(_this, entities, userName, privId, null);
    }
    
    /// <remarks/>
    public void HasUserPrivilegeOnEntitiesAsync(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, string[] privId, object userState) {
        // The delegate is created on first use and reused.
        if ((this.HasUserPrivilegeOnEntitiesOperationCompleted == null)) {
            this.HasUserPrivilegeOnEntitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHasUserPrivilegeOnEntitiesOperationCompleted);
        }
        // Queues the request and returns to the caller at once.
        this.InvokeAsync("HasUserPrivilegeOnEntities", new object[] {
                    _this,
                    entities,
                    userName,
                    privId}, this.HasUserPrivilegeOnEntitiesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relays completion to HasUserPrivilegeOnEntitiesCompleted.
    /// </summary>
    private void OnHasUserPrivilegeOnEntitiesOperationCompleted(object arg) {
        if ((this.HasUserPrivilegeOnEntitiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards the results and status so handlers get the per-entity answers or the error.
            this.HasUserPrivilegeOnEntitiesCompleted(this, new HasUserPrivilegeOnEntitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserPrivilegeResult[] FetchUserPrivilegeOnEntities(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("entities")] ManagedObjectReference[] entities, string userName) {
        // Sends the entity references as repeated entities elements, followed by the user name,
        // and passes no privilege list. The server's reply is deserialized into
        // UserPrivilegeResult objects.
        object[] results = this.Invoke("FetchUserPrivilegeOnEntities", new object[] {
                    _this,
                    entities,
                    userName});
        // Casts the first response value to the UserPrivilegeResult array declared by the return
        // attribute.
        return ((UserPrivilegeResult[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginFetchUserPrivilegeOnEntities(ManagedObjectReference _this, ManagedObjectReference[] entities, string userName, System.AsyncCallback callback, object asyncState) {
        // Begins the fetch without blocking. The callback and state pass straight through to the
        // library.
        return this.BeginInvoke("FetchUserPrivilegeOnEntities", new object[] {
                    _this,
                    entities,
                    userName}, callback, asyncState);
    }
    
    /// <remarks/>
    public UserPrivilegeResult[] EndFetchUserPrivilegeOnEntities(System.IAsyncResult asyncResult) {
        // EndInvoke must receive the IAsyncResult from BeginFetchUserPrivilegeOnEntities, and it
        // rethrows any fault of that call.
        object[] results = this.EndInvoke(asyncResult);
        // Returns the UserPrivilegeResult array from index 0, the same slot the synchronous method
        // reads.
        return ((UserPrivilegeResult[])(results[0]));
    }
}
