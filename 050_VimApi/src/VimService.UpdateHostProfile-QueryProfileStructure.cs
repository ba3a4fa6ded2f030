#pragma warning disable 1591

using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;


public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs that the base class posts when an UpdateReferenceHost
    /// async call ends. Because that operation has no return value, it forwards only the error, the
    /// cancellation flag and the user state.
    /// </summary>
    private void OnUpdateReferenceHostOperationCompleted(object arg) {
        // If no handler is subscribed, the completion is dropped without notice, and so is any
        // Error it carries.
        if ((this.UpdateReferenceHostCompleted != null)) {
            // The argument arrives typed as object because SendOrPostCallback takes an object. The
            // cast relies on the base posting an InvokeCompletedEventArgs to callbacks registered
            // through InvokeAsync.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs is enough because Results is not needed. A subscriber
            // should check Error before treating the update as applied.
            this.UpdateReferenceHostCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateHostProfile(ManagedObjectReference _this, HostProfileConfigSpec config) {
        // The string must match this method's name, because the base looks up the SOAP action,
        // namespaces and wrapped literal style from the method that carries
        // SoapDocumentMethodAttribute. The array order must follow the parameter order. With the
        // Wrapped style the request body becomes an UpdateHostProfile element holding _this and
        // config as child elements. The returned array is ignored, and a SOAP fault comes back as
        // an exception thrown here.
        this.Invoke("UpdateHostProfile", new object[] {
                    _this,
                    config});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateHostProfile(ManagedObjectReference _this, HostProfileConfigSpec config, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking. The callback runs when the response arrives,
        // and asyncState is exposed as the result's AsyncState. This method carries no SOAP
        // attribute, so the operation name string is what ties it to UpdateHostProfile's metadata.
        return this.BeginInvoke("UpdateHostProfile", new object[] {
                    _this,
                    config}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateHostProfile(System.IAsyncResult asyncResult) {
        // Needs the IAsyncResult returned by BeginUpdateHostProfile on this same instance. It
        // blocks until that call finishes and rethrows any fault or transport error the call hit.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateHostProfileAsync(ManagedObjectReference _this, HostProfileConfigSpec config) {
        // Passes a null user state. The completion event then reports UserState as null, so
        // overlapping calls cannot be told apart by that value.
        this.UpdateHostProfileAsync(_this, config, null);
    }
    
    /// <remarks/>
    public void UpdateHostProfileAsync(ManagedObjectReference _this, HostProfileConfigSpec config, object userState) {
        // The callback delegate is built on the first async call and cached in this field, so
        // later calls reuse it instead of allocating a new one each time.
        if ((this.UpdateHostProfileOperationCompleted == null)) {
            this.UpdateHostProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostProfileOperationCompleted);
        }
        // Returns at once. When the call ends or fails, the base posts the cached callback,
        // through the synchronization context captured at this point, with an
        // InvokeCompletedEventArgs.
        this.InvokeAsync("UpdateHostProfile", new object[] {
                    _this,
                    config}, this.UpdateHostProfileOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when an UpdateHostProfileAsync call finishes. The operation is void, so only the error,
    /// the cancellation flag and the user state reach subscribers.
    /// </summary>
    private void OnUpdateHostProfileOperationCompleted(object arg) {
        if ((this.UpdateHostProfileCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A failed call raises this same event instead of throwing, so subscribers must
            // inspect Error themselves.
            this.UpdateHostProfileCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ProfileExecuteResult ExecuteHostProfile(ManagedObjectReference _this, ManagedObjectReference host, [System.Xml.Serialization.XmlElementAttribute("deferredParam")] ProfileDeferredPolicyOptionParameter[] deferredParam) {
        // Arguments go out in the order _this, host, deferredParam. Because deferredParam is
        // marked XmlElement, each array item is written as its own deferredParam element with no
        // wrapping element, and an empty array writes none.
        object[] results = this.Invoke("ExecuteHostProfile", new object[] {
                    _this,
                    host,
                    deferredParam});
        // The returnval attribute makes the base read the response's returnval element into
        // results[0]. If that slot is null the cast yields null; if it holds another type the cast
        // throws InvalidCastException.
        return ((ProfileExecuteResult)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginExecuteHostProfile(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, System.AsyncCallback callback, object asyncState) {
        // Nothing is deserialized for the caller until EndExecuteHostProfile is given this
        // IAsyncResult.
        return this.BeginInvoke("ExecuteHostProfile", new object[] {
                    _this,
                    host,
                    deferredParam}, callback, asyncState);
    }
    
    /// <remarks/>
    public ProfileExecuteResult EndExecuteHostProfile(System.IAsyncResult asyncResult) {
        // Blocks if the call is still running, then yields the same decoded array that the
        // blocking form receives.
        object[] results = this.EndInvoke(asyncResult);
        // Same cast as the blocking form; the result only becomes typed at this point.
        return ((ProfileExecuteResult)(results[0]));
    }
    
    /// <remarks/>
    public void ExecuteHostProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam) {
        // Null user state, as in the other short Async overloads.
        this.ExecuteHostProfileAsync(_this, host, deferredParam, null);
    }
    
    /// <remarks/>
    public void ExecuteHostProfileAsync(ManagedObjectReference _this, ManagedObjectReference host, ProfileDeferredPolicyOptionParameter[] deferredParam, object userState) {
        // Each operation has its own cached callback field, so completions of different operations
        // reach different handlers.
        if ((this.ExecuteHostProfileOperationCompleted == null)) {
            this.ExecuteHostProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecuteHostProfileOperationCompleted);
        }
        // userState is carried through unchanged and comes back on the completed event args, which
        // lets one handler match replies to requests.
        this.InvokeAsync("ExecuteHostProfile", new object[] {
                    _this,
                    host,
                    deferredParam}, this.ExecuteHostProfileOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when ExecuteHostProfileAsync completes, and turns the base result into the operation's
    /// typed event arguments.
    /// </summary>
    private void OnExecuteHostProfileOperationCompleted(object arg) {
        if ((this.ExecuteHostProfileCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Unlike the void operations, this passes invokeArgs.Results, so
            // ExecuteHostProfileCompletedEventArgs can expose the decoded ProfileExecuteResult.
            // Handlers should check Error before relying on that result.
            this.ExecuteHostProfileCompleted(this, new ExecuteHostProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec) {
        // Sends _this, host and hostSpec in that order. Nothing comes back, so the caller learns
        // of failure only through a thrown fault.
        this.Invoke("UpdateHostSpecification", new object[] {
                    _this,
                    host,
                    hostSpec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of UpdateHostSpecification; the caller must later pass the
        // IAsyncResult to EndUpdateHostSpecification.
        return this.BeginInvoke("UpdateHostSpecification", new object[] {
                    _this,
                    host,
                    hostSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateHostSpecification(System.IAsyncResult asyncResult) {
        // Needed even though the operation returns nothing, because this is where a fault from the
        // asynchronous call is rethrown.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec) {
        // Null user state.
        this.UpdateHostSpecificationAsync(_this, host, hostSpec, null);
    }
    
    /// <remarks/>
    public void UpdateHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSpecification hostSpec, object userState) {
        // Created on first use and shared by every later UpdateHostSpecificationAsync call on this
        // instance.
        if ((this.UpdateHostSpecificationOperationCompleted == null)) {
            this.UpdateHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostSpecificationOperationCompleted);
        }
        // The three arguments keep the same order as in the blocking form. Reordering them here
        // would pair values with the wrong parameter elements.
        this.InvokeAsync("UpdateHostSpecification", new object[] {
                    _this,
                    host,
                    hostSpec}, this.UpdateHostSpecificationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for UpdateHostSpecificationAsync; like the other void operations, it has no
    /// Results to forward.
    /// </summary>
    private void OnUpdateHostSpecificationOperationCompleted(object arg) {
        if ((this.UpdateHostSpecificationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error, Cancelled and UserState are copied across unchanged.
            this.UpdateHostSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec) {
        // Same shape as UpdateHostSpecification, but the third value is a HostSubSpecification,
        // serialized as the hostSubSpec element.
        this.Invoke("UpdateHostSubSpecification", new object[] {
                    _this,
                    host,
                    hostSubSpec});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec, System.AsyncCallback callback, object asyncState) {
        // Begins UpdateHostSubSpecification; asyncState comes back through the IAsyncResult.
        return this.BeginInvoke("UpdateHostSubSpecification", new object[] {
                    _this,
                    host,
                    hostSubSpec}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateHostSubSpecification(System.IAsyncResult asyncResult) {
        // Completes the call, rethrowing any error it produced.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec) {
        // Null user state.
        this.UpdateHostSubSpecificationAsync(_this, host, hostSubSpec, null);
    }
    
    /// <remarks/>
    public void UpdateHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, HostSubSpecification hostSubSpec, object userState) {
        // Callback is cached after the first call.
        if ((this.UpdateHostSubSpecificationOperationCompleted == null)) {
            this.UpdateHostSubSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostSubSpecificationOperationCompleted);
        }
        // Starts the call and returns immediately; the result arrives through
        // UpdateHostSubSpecificationCompleted.
        this.InvokeAsync("UpdateHostSubSpecification", new object[] {
                    _this,
                    host,
                    hostSubSpec}, this.UpdateHostSubSpecificationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateHostSubSpecificationCompleted only if a handler is attached.
    /// </summary>
    private void OnUpdateHostSubSpecificationOperationCompleted(object arg) {
        if ((this.UpdateHostSubSpecificationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so plain AsyncCompletedEventArgs is used.
            this.UpdateHostSubSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostSpecification RetrieveHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost) {
        // fromHost is a bool, so it is always written as true or false. Unlike the reference-typed
        // arguments, it can never be left out of the request.
        object[] results = this.Invoke("RetrieveHostSpecification", new object[] {
                    _this,
                    host,
                    fromHost});
        // The HostSpecification is read from the returnval element. A null slot yields null rather
        // than an exception.
        return ((HostSpecification)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost, System.AsyncCallback callback, object asyncState) {
        // fromHost is boxed into the object array, like every value placed there.
        return this.BeginInvoke("RetrieveHostSpecification", new object[] {
                    _this,
                    host,
                    fromHost}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostSpecification EndRetrieveHostSpecification(System.IAsyncResult asyncResult) {
        // Blocks until RetrieveHostSpecification completes, then returns the decoded values.
        object[] results = this.EndInvoke(asyncResult);
        // results[0] holds the returnval content.
        return ((HostSpecification)(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost) {
        // Null user state.
        this.RetrieveHostSpecificationAsync(_this, host, fromHost, null);
    }
    
    /// <remarks/>
    public void RetrieveHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, bool fromHost, object userState) {
        // Cached delegate, created once per instance.
        if ((this.RetrieveHostSpecificationOperationCompleted == null)) {
            this.RetrieveHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveHostSpecificationOperationCompleted);
        }
        // Argument order matches RetrieveHostSpecification: _this, host, fromHost.
        this.InvokeAsync("RetrieveHostSpecification", new object[] {
                    _this,
                    host,
                    fromHost}, this.RetrieveHostSpecificationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Delivers the RetrieveHostSpecification outcome to subscribers.
    /// </summary>
    private void OnRetrieveHostSpecificationOperationCompleted(object arg) {
        if ((this.RetrieveHostSpecificationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // invokeArgs.Results is forwarded so the typed event arguments can expose the
            // HostSpecification.
            this.RetrieveHostSpecificationCompleted(this, new RetrieveHostSpecificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName) {
        // subSpecName is sent as a plain string element after host. The proxy does not check it
        // against any list of names.
        this.Invoke("DeleteHostSubSpecification", new object[] {
                    _this,
                    host,
                    subSpecName});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteHostSubSpecification(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName, System.AsyncCallback callback, object asyncState) {
        // Begins DeleteHostSubSpecification without waiting for the server.
        return this.BeginInvoke("DeleteHostSubSpecification", new object[] {
                    _this,
                    host,
                    subSpecName}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDeleteHostSubSpecification(System.IAsyncResult asyncResult) {
        // Rethrows any error from the deletion call.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DeleteHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName) {
        // Null user state.
        this.DeleteHostSubSpecificationAsync(_this, host, subSpecName, null);
    }
    
    /// <remarks/>
    public void DeleteHostSubSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, string subSpecName, object userState) {
        // Cached callback for DeleteHostSubSpecificationAsync.
        if ((this.DeleteHostSubSpecificationOperationCompleted == null)) {
            this.DeleteHostSubSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHostSubSpecificationOperationCompleted);
        }
        // Starts the deletion and returns immediately.
        this.InvokeAsync("DeleteHostSubSpecification", new object[] {
                    _this,
                    host,
                    subSpecName}, this.DeleteHostSubSpecificationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for DeleteHostSubSpecificationAsync.
    /// </summary>
    private void OnDeleteHostSubSpecificationOperationCompleted(object arg) {
        if ((this.DeleteHostSubSpecificationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A void result, so only the status fields are passed on.
            this.DeleteHostSubSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DeleteHostSpecification(ManagedObjectReference _this, ManagedObjectReference host) {
        // Only _this and host are sent; no sub-specification name narrows what the request names.
        this.Invoke("DeleteHostSpecification", new object[] {
                    _this,
                    host});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDeleteHostSpecification(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Two-argument array, in the same order as the blocking form.
        return this.BeginInvoke("DeleteHostSpecification", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDeleteHostSpecification(System.IAsyncResult asyncResult) {
        // Finishes the call and surfaces any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DeleteHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        // Null user state.
        this.DeleteHostSpecificationAsync(_this, host, null);
    }
    
    /// <remarks/>
    public void DeleteHostSpecificationAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // Delegate cached on first use.
        if ((this.DeleteHostSpecificationOperationCompleted == null)) {
            this.DeleteHostSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHostSpecificationOperationCompleted);
        }
        // Starts DeleteHostSpecification asynchronously.
        this.InvokeAsync("DeleteHostSpecification", new object[] {
                    _this,
                    host}, this.DeleteHostSpecificationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Delivers the DeleteHostSpecification completion.
    /// </summary>
    private void OnDeleteHostSpecificationOperationCompleted(object arg) {
        if ((this.DeleteHostSpecificationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Status-only event arguments for a void operation.
            this.DeleteHostSpecificationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference[] HostSpecGetUpdatedHosts(ManagedObjectReference _this, string startChangeID, string endChangeID) {
        // startChangeID and endChangeID are passed through as opaque strings. The proxy neither
        // parses them nor checks how they relate to each other.
        object[] results = this.Invoke("HostSpecGetUpdatedHosts", new object[] {
                    _this,
                    startChangeID,
                    endChangeID});
        // The whole decoded array is cast at once, so results[0] must already be a
        // ManagedObjectReference array. A null slot comes back as null, not as an empty array.
        return ((ManagedObjectReference[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginHostSpecGetUpdatedHosts(ManagedObjectReference _this, string startChangeID, string endChangeID, System.AsyncCallback callback, object asyncState) {
        // Begins HostSpecGetUpdatedHosts with the two change identifiers in signature order.
        return this.BeginInvoke("HostSpecGetUpdatedHosts", new object[] {
                    _this,
                    startChangeID,
                    endChangeID}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference[] EndHostSpecGetUpdatedHosts(System.IAsyncResult asyncResult) {
        // Blocks until the call ends, then returns the decoded values.
        object[] results = this.EndInvoke(asyncResult);
        // Same array cast as the blocking form.
        return ((ManagedObjectReference[])(results[0]));
    }
    
    /// <remarks/>
    public void HostSpecGetUpdatedHostsAsync(ManagedObjectReference _this, string startChangeID, string endChangeID) {
        // Null user state.
        this.HostSpecGetUpdatedHostsAsync(_this, startChangeID, endChangeID, null);
    }
    
    /// <remarks/>
    public void HostSpecGetUpdatedHostsAsync(ManagedObjectReference _this, string startChangeID, string endChangeID, object userState) {
        // Cached delegate for this operation.
        if ((this.HostSpecGetUpdatedHostsOperationCompleted == null)) {
            this.HostSpecGetUpdatedHostsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostSpecGetUpdatedHostsOperationCompleted);
        }
        // Starts the query; the reference array arrives through the completed event.
        this.InvokeAsync("HostSpecGetUpdatedHosts", new object[] {
                    _this,
                    startChangeID,
                    endChangeID}, this.HostSpecGetUpdatedHostsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for HostSpecGetUpdatedHostsAsync.
    /// </summary>
    private void OnHostSpecGetUpdatedHostsOperationCompleted(object arg) {
        if ((this.HostSpecGetUpdatedHostsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so that HostSpecGetUpdatedHostsCompletedEventArgs can expose
            // the array.
            this.HostSpecGetUpdatedHostsCompleted(this, new HostSpecGetUpdatedHostsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ApplyHostConfig_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, [System.Xml.Serialization.XmlElementAttribute("userInput")] ProfileDeferredPolicyOptionParameter[] userInput) {
        // Four arguments in the order _this, host, configSpec, userInput. userInput is marked
        // XmlElement, so its items become repeated userInput elements with no wrapper.
        object[] results = this.Invoke("ApplyHostConfig_Task", new object[] {
                    _this,
                    host,
                    configSpec,
                    userInput});
        // The reply is a single ManagedObjectReference taken from returnval; nothing in this
        // method waits for work beyond that reply.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginApplyHostConfig_Task(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput, System.AsyncCallback callback, object asyncState) {
        // Begins ApplyHostConfig_Task with the same four arguments.
        return this.BeginInvoke("ApplyHostConfig_Task", new object[] {
                    _this,
                    host,
                    configSpec,
                    userInput}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndApplyHostConfig_Task(System.IAsyncResult asyncResult) {
        // Blocks until the reply arrives.
        object[] results = this.EndInvoke(asyncResult);
        // Casts the first decoded value to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ApplyHostConfig_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput) {
        // Null user state.
        this.ApplyHostConfig_TaskAsync(_this, host, configSpec, userInput, null);
    }
    
    /// <remarks/>
    public void ApplyHostConfig_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, HostConfigSpec configSpec, ProfileDeferredPolicyOptionParameter[] userInput, object userState) {
        // Cached callback for ApplyHostConfig_TaskAsync.
        if ((this.ApplyHostConfig_TaskOperationCompleted == null)) {
            this.ApplyHostConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyHostConfig_TaskOperationCompleted);
        }
        // Starts the call; the returned reference is delivered through
        // ApplyHostConfig_TaskCompleted.
        this.InvokeAsync("ApplyHostConfig_Task", new object[] {
                    _this,
                    host,
                    configSpec,
                    userInput}, this.ApplyHostConfig_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for ApplyHostConfig_TaskAsync.
    /// </summary>
    private void OnApplyHostConfig_TaskOperationCompleted(object arg) {
        if ((this.ApplyHostConfig_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the typed arguments can carry the returned reference.
            this.ApplyHostConfig_TaskCompleted(this, new ApplyHostConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostProfileManagerConfigTaskList GenerateConfigTaskList(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
        // The order here is configSpec then host, following this method's signature rather than
        // ApplyHostConfig_Task's host-first order. Swapping them would pair each value with the
        // other parameter's element and type.
        object[] results = this.Invoke("GenerateConfigTaskList", new object[] {
                    _this,
                    configSpec,
                    host});
        // The HostProfileManagerConfigTaskList comes directly in the reply.
        return ((HostProfileManagerConfigTaskList)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGenerateConfigTaskList(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Keeps the configSpec-then-host order of the blocking form.
        return this.BeginInvoke("GenerateConfigTaskList", new object[] {
                    _this,
                    configSpec,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostProfileManagerConfigTaskList EndGenerateConfigTaskList(System.IAsyncResult asyncResult) {
        // Waits for GenerateConfigTaskList to finish.
        object[] results = this.EndInvoke(asyncResult);
        // Typed cast of the decoded return value.
        return ((HostProfileManagerConfigTaskList)(results[0]));
    }
    
    /// <remarks/>
    public void GenerateConfigTaskListAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
        // Null user state.
        this.GenerateConfigTaskListAsync(_this, configSpec, host, null);
    }
    
    /// <remarks/>
    public void GenerateConfigTaskListAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, object userState) {
        // Cached delegate.
        if ((this.GenerateConfigTaskListOperationCompleted == null)) {
            this.GenerateConfigTaskListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateConfigTaskListOperationCompleted);
        }
        // Starts the call; the task list arrives on the completed event.
        this.InvokeAsync("GenerateConfigTaskList", new object[] {
                    _this,
                    configSpec,
                    host}, this.GenerateConfigTaskListOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for GenerateConfigTaskListAsync.
    /// </summary>
    private void OnGenerateConfigTaskListOperationCompleted(object arg) {
        if ((this.GenerateConfigTaskListCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed through for the typed task-list result.
            this.GenerateConfigTaskListCompleted(this, new GenerateConfigTaskListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference GenerateHostProfileTaskList_Task(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
        // Takes the same arguments in the same order as GenerateConfigTaskList, but the reply is a
        // ManagedObjectReference rather than the task list itself.
        object[] results = this.Invoke("GenerateHostProfileTaskList_Task", new object[] {
                    _this,
                    configSpec,
                    host});
        // The reference is read from returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGenerateHostProfileTaskList_Task(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // configSpec precedes host here too.
        return this.BeginInvoke("GenerateHostProfileTaskList_Task", new object[] {
                    _this,
                    configSpec,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndGenerateHostProfileTaskList_Task(System.IAsyncResult asyncResult) {
        // Blocks until the reply is decoded.
        object[] results = this.EndInvoke(asyncResult);
        // Casts the first value to ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void GenerateHostProfileTaskList_TaskAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host) {
        // Null user state.
        this.GenerateHostProfileTaskList_TaskAsync(_this, configSpec, host, null);
    }
    
    /// <remarks/>
    public void GenerateHostProfileTaskList_TaskAsync(ManagedObjectReference _this, HostConfigSpec configSpec, ManagedObjectReference host, object userState) {
        // Cached callback.
        if ((this.GenerateHostProfileTaskList_TaskOperationCompleted == null)) {
            this.GenerateHostProfileTaskList_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateHostProfileTaskList_TaskOperationCompleted);
        }
        // Starts GenerateHostProfileTaskList_Task asynchronously.
        this.InvokeAsync("GenerateHostProfileTaskList_Task", new object[] {
                    _this,
                    configSpec,
                    host}, this.GenerateHostProfileTaskList_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for GenerateHostProfileTaskList_TaskAsync.
    /// </summary>
    private void OnGenerateHostProfileTaskList_TaskOperationCompleted(object arg) {
        if ((this.GenerateHostProfileTaskList_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the returned reference is available to handlers.
            this.GenerateHostProfileTaskList_TaskCompleted(this, new GenerateHostProfileTaskList_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ProfileMetadata[] QueryHostProfileMetadata(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("profileName")] string[] profileName, ManagedObjectReference profile) {
        // profileName is marked XmlElement, so each name is written as its own profileName element
        // and an empty array writes none. profile follows as a single reference.
        object[] results = this.Invoke("QueryHostProfileMetadata", new object[] {
                    _this,
                    profileName,
                    profile});
        // The array of ProfileMetadata is cast as a whole from results[0].
        return ((ProfileMetadata[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryHostProfileMetadata(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
        // Begins QueryHostProfileMetadata with names before profile, as in the signature.
        return this.BeginInvoke("QueryHostProfileMetadata", new object[] {
                    _this,
                    profileName,
                    profile}, callback, asyncState);
    }
    
    /// <remarks/>
    public ProfileMetadata[] EndQueryHostProfileMetadata(System.IAsyncResult asyncResult) {
        // Waits for the metadata reply.
        object[] results = this.EndInvoke(asyncResult);
        // Same array cast as the blocking form.
        return ((ProfileMetadata[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryHostProfileMetadataAsync(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile) {
        // Null user state.
        this.QueryHostProfileMetadataAsync(_this, profileName, profile, null);
    }
    
    /// <remarks/>
    public void QueryHostProfileMetadataAsync(ManagedObjectReference _this, string[] profileName, ManagedObjectReference profile, object userState) {
        // Cached delegate.
        if ((this.QueryHostProfileMetadataOperationCompleted == null)) {
            this.QueryHostProfileMetadataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostProfileMetadataOperationCompleted);
        }
        // Starts the metadata query asynchronously.
        this.InvokeAsync("QueryHostProfileMetadata", new object[] {
                    _this,
                    profileName,
                    profile}, this.QueryHostProfileMetadataOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for QueryHostProfileMetadataAsync.
    /// </summary>
    private void OnQueryHostProfileMetadataOperationCompleted(object arg) {
        if ((this.QueryHostProfileMetadataCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so the typed arguments can expose the metadata array.
            this.QueryHostProfileMetadataCompleted(this, new QueryHostProfileMetadataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ProfileProfileStructure QueryProfileStructure(ManagedObjectReference _this, ManagedObjectReference profile) {
        // Only _this and profile are sent.
        object[] results = this.Invoke("QueryProfileStructure", new object[] {
                    _this,
                    profile});
        // The ProfileProfileStructure is read from returnval; a null slot yields null.
        return ((ProfileProfileStructure)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryProfileStructure(ManagedObjectReference _this, ManagedObjectReference profile, System.AsyncCallback callback, object asyncState) {
        // Begins QueryProfileStructure.
        return this.BeginInvoke("QueryProfileStructure", new object[] {
                    _this,
                    profile}, callback, asyncState);
    }
    
    /// <remarks/>
    public ProfileProfileStructure EndQueryProfileStructure(System.IAsyncResult asyncResult) {
        // Blocks until QueryProfileStructure completes.
        object[] results = this.EndInvoke(asyncResult);
        // Casts the decoded return value.
        return ((ProfileProfileStructure)(results[0]));
    }
    
    /// <remarks/>
    public void QueryProfileStructureAsync(ManagedObjectReference _this, ManagedObjectReference profile) {
        // Null user state.
        this.QueryProfileStructureAsync(_this, profile, null);
    }
    
    /// <remarks/>
    public void QueryProfileStructureAsync(ManagedObjectReference _this, ManagedObjectReference profile, object userState) {
        // Cached callback for QueryProfileStructureAsync.
        if ((this.QueryProfileStructureOperationCompleted == null)) {
            this.QueryProfileStructureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryProfileStructureOperationCompleted);
        }
        // Starts the query and returns at once.
        this.InvokeAsync("QueryProfileStructure", new object[] {
                    _this,
                    profile}, this.QueryProfileStructureOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion for QueryProfileStructureAsync, the last of this group of operations.
    /// </summary>
    private void OnQueryProfileStructureOperationCompleted(object arg) {
        if ((this.QueryProfileStructureCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded so QueryProfileStructureCompletedEventArgs can expose the
            // structure. Subscribers should check Error first.
            this.QueryProfileStructureCompleted(this, new QueryProfileStructureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}

#pragma warning restore 1591
