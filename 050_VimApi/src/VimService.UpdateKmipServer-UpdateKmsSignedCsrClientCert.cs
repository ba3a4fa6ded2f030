/*
 * Client-side calls for a set of SOAP operations on key-provider servers, generated keys and
 * client certificates and signing requests, all sent to the urn:vim25 namespace against the object
 * named by _this. Operations appear in up to four forms: a blocking call, a Begin/End pair, and an
 * event-based Async overload pair whose completion is routed through a private handler. Every form
 * passes the operation name plus a positional argument array to the base SoapHttpClientProtocol,
 * which finds the matching attributed method by that name to shape the XML. Per-operation
 * SendOrPostCallback fields are created on first async use and then reused by later calls.
 */
using System;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Completion handler for the MarkDefault event-based call. The base class posts it back on the
    /// synchronization context captured when the async call started, so subscribers run there
    /// rather than on a network thread.
    /// </summary>
    private void OnMarkDefaultOperationCompleted(object arg) {
        // Skipping the work when nobody subscribed avoids building event args no one will read;
        // without the check, raising a null event would throw NullReferenceException.
        if ((this.MarkDefaultCompleted != null)) {
            // The base class always hands this callback an InvokeCompletedEventArgs boxed as
            // object, because SendOrPostCallback only takes a single object parameter.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation has no return value, so only the error, the cancelled flag and the
            // caller's userState are passed on. Subscribers must check Error themselves, because a
            // failed call does not throw here.
            this.MarkDefaultCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Wrapped literal style puts each argument, in declaration order, as a child element inside an
    /// element named after the operation. The SOAPAction string is sent as the request's action
    /// header.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateKmipServer(ManagedObjectReference _this, KmipServerSpec server) {
        // The array must follow the method's parameter order, because the base class binds values
        // by position to the parameters of the attributed method with this name. Swapping _this
        // and server would serialize each value under the other's element.
        this.Invoke("UpdateKmipServer", new object[] {
                    _this,
                    server});
    }
    
    /// <summary>
    /// Starts the request without blocking and returns the IAsyncResult the caller must later hand
    /// to EndUpdateKmipServer. The callback, if given, fires when the response arrives, and
    /// asyncState comes back through IAsyncResult.AsyncState.
    /// </summary>
    public System.IAsyncResult BeginUpdateKmipServer(ManagedObjectReference _this, KmipServerSpec server, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateKmipServer", new object[] {
                    _this,
                    server}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the call started by BeginUpdateKmipServer finishes. Any SOAP fault or transport
    /// error from the call is rethrown here, so this call is needed even though it returns nothing.
    /// </summary>
    public void EndUpdateKmipServer(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Convenience overload with a null userState. With no state there is nothing to tell
    /// overlapping calls apart in UpdateKmipServerCompleted, so only one such call should be
    /// outstanding if callers need to match results.
    /// </summary>
    public void UpdateKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server) {
        this.UpdateKmipServerAsync(_this, server, null);
    }
    
    /// <summary>
    /// Event-based form. It returns at once, and the outcome arrives only through
    /// UpdateKmipServerCompleted.
    /// </summary>
    public void UpdateKmipServerAsync(ManagedObjectReference _this, KmipServerSpec server, object userState) {
        // The delegate is built on first use and stored, so later async calls reuse one instance
        // instead of allocating a new delegate each time.
        if ((this.UpdateKmipServerOperationCompleted == null)) {
            this.UpdateKmipServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateKmipServerOperationCompleted);
        }
        // InvokeAsync captures the current synchronization context and later posts the stored
        // callback with the InvokeCompletedEventArgs, which leads to
        // OnUpdateKmipServerOperationCompleted.
        this.InvokeAsync("UpdateKmipServer", new object[] {
                    _this,
                    server}, this.UpdateKmipServerOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base completion object into the public UpdateKmipServerCompleted event. A void
    /// operation gets plain AsyncCompletedEventArgs with no result.
    /// </summary>
    private void OnUpdateKmipServerOperationCompleted(object arg) {
        if ((this.UpdateKmipServerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateKmipServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Removes a server entry named by serverName within the provider cluster given by clusterId.
    /// Both go over the wire as child elements in that order after _this.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveKmipServer(ManagedObjectReference _this, KeyProviderId clusterId, string serverName) {
        // Order here must stay _this, clusterId, serverName to match the parameter list above. For
        // example, passing {ref, id, "kms1"} serializes "kms1" under serverName.
        this.Invoke("RemoveKmipServer", new object[] {
                    _this,
                    clusterId,
                    serverName});
    }
    
    /// <summary>
    /// Same three arguments as the blocking call, plus the standard callback and state. Pair it
    /// with EndRemoveKmipServer on the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginRemoveKmipServer(ManagedObjectReference _this, KeyProviderId clusterId, string serverName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveKmipServer", new object[] {
                    _this,
                    clusterId,
                    serverName}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any fault from the remote removal, so callers learn of failure only by calling
    /// this.
    /// </summary>
    public void EndRemoveKmipServer(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Forwards with a null userState to the four-argument overload, which does the actual work.
    /// </summary>
    public void RemoveKmipServerAsync(ManagedObjectReference _this, KeyProviderId clusterId, string serverName) {
        this.RemoveKmipServerAsync(_this, clusterId, serverName, null);
    }
    
    /// <summary>
    /// Completion is reported through RemoveKmipServerCompleted. Concurrent calls are distinguished
    /// only by the userState passed here.
    /// </summary>
    public void RemoveKmipServerAsync(ManagedObjectReference _this, KeyProviderId clusterId, string serverName, object userState) {
        // The callback field is created once and reused, the same lazy pattern used by every async
        // overload in this class.
        if ((this.RemoveKmipServerOperationCompleted == null)) {
            this.RemoveKmipServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveKmipServerOperationCompleted);
        }
        this.InvokeAsync("RemoveKmipServer", new object[] {
                    _this,
                    clusterId,
                    serverName}, this.RemoveKmipServerOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RemoveKmipServerCompleted with error, cancellation and user state only, since the
    /// operation returns nothing.
    /// </summary>
    private void OnRemoveKmipServerOperationCompleted(object arg) {
        if ((this.RemoveKmipServerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveKmipServerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// The returnval element name tells the serializer which response element becomes results[0].
    /// Without it the return value would be looked for under a different element name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public KmipClusterInfo[] ListKmipServers(ManagedObjectReference _this, int limit, [System.Xml.Serialization.XmlIgnoreAttribute()] bool limitSpecified) {
        // limitSpecified follows the XmlSerializer Specified convention and is itself ignored as
        // an element. When true, limit is written; when false, the limit element is left out
        // whatever its value. For example, {ref, 5, false} sends no limit at all, while {ref, 5,
        // true} sends limit 5.
        object[] results = this.Invoke("ListKmipServers", new object[] {
                    _this,
                    limit,
                    limitSpecified});
        // Invoke returns the response's out values as an array, and the single return value sits
        // at index 0. The cast is to KmipClusterInfo[], matching the declared return type.
        return ((KmipClusterInfo[])(results[0]));
    }
    
    /// <summary>
    /// Begin form of the listing call. limitSpecified must still be passed, because the argument
    /// array is matched by position to the attributed method's three parameters.
    /// </summary>
    public System.IAsyncResult BeginListKmipServers(ManagedObjectReference _this, int limit, bool limitSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ListKmipServers", new object[] {
                    _this,
                    limit,
                    limitSpecified}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the listing and unpacks results[0] the same way as the blocking call; a fault from
    /// the server is rethrown here instead of returning an array.
    /// </summary>
    public KmipClusterInfo[] EndListKmipServers(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((KmipClusterInfo[])(results[0]));
    }
    
    /// <summary>
    /// Overload without user state, forwarding null to the full async overload.
    /// </summary>
    public void ListKmipServersAsync(ManagedObjectReference _this, int limit, bool limitSpecified) {
        this.ListKmipServersAsync(_this, limit, limitSpecified, null);
    }
    
    /// <summary>
    /// Starts the listing without blocking. The array of cluster infos is delivered through
    /// ListKmipServersCompleted.
    /// </summary>
    public void ListKmipServersAsync(ManagedObjectReference _this, int limit, bool limitSpecified, object userState) {
        // Lazily creates the shared completion delegate the first time this operation is called
        // asynchronously.
        if ((this.ListKmipServersOperationCompleted == null)) {
            this.ListKmipServersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListKmipServersOperationCompleted);
        }
        this.InvokeAsync("ListKmipServers", new object[] {
                    _this,
                    limit,
                    limitSpecified}, this.ListKmipServersOperationCompleted, userState);
    }
    
    /// <summary>
    /// Unlike the void operations, this handler keeps the response values so subscribers can read
    /// the returned array.
    /// </summary>
    private void OnListKmipServersOperationCompleted(object arg) {
        if ((this.ListKmipServersCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The raw Results array is handed to ListKmipServersCompletedEventArgs, which is
            // responsible for exposing results[0] as the typed listing.
            this.ListKmipServersCompleted(this, new ListKmipServersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Returns a ManagedObjectReference rather than any status data, so the caller gets only a
    /// reference to the server-side object named by this call and must query that object for the
    /// outcome.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RetrieveKmipServersStatus_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("clusters")] KmipClusterInfo[] clusters) {
        // The XmlElement("clusters") attribute serializes the array as repeated clusters elements
        // with no wrapper element around them. Two entries, for example, become two sibling
        // clusters elements after _this.
        object[] results = this.Invoke("RetrieveKmipServersStatus_Task", new object[] {
                    _this,
                    clusters});
        // The single returned reference is taken from results[0] and cast to
        // ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the status request. The IAsyncResult must be passed to
    /// EndRetrieveKmipServersStatus_Task to obtain the reference.
    /// </summary>
    public System.IAsyncResult BeginRetrieveKmipServersStatus_Task(ManagedObjectReference _this, KmipClusterInfo[] clusters, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveKmipServersStatus_Task", new object[] {
                    _this,
                    clusters}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the Begin call and returns the same reference the blocking form would, or rethrows
    /// the call's fault.
    /// </summary>
    public ManagedObjectReference EndRetrieveKmipServersStatus_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null userState.
    /// </summary>
    public void RetrieveKmipServersStatus_TaskAsync(ManagedObjectReference _this, KmipClusterInfo[] clusters) {
        this.RetrieveKmipServersStatus_TaskAsync(_this, clusters, null);
    }
    
    /// <summary>
    /// Event-based form. The returned reference arrives through
    /// RetrieveKmipServersStatus_TaskCompleted.
    /// </summary>
    public void RetrieveKmipServersStatus_TaskAsync(ManagedObjectReference _this, KmipClusterInfo[] clusters, object userState) {
        if ((this.RetrieveKmipServersStatus_TaskOperationCompleted == null)) {
            this.RetrieveKmipServersStatus_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveKmipServersStatus_TaskOperationCompleted);
        }
        this.InvokeAsync("RetrieveKmipServersStatus_Task", new object[] {
                    _this,
                    clusters}, this.RetrieveKmipServersStatus_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Builds typed event args carrying Results, so subscribers can read the reference after
    /// checking Error.
    /// </summary>
    private void OnRetrieveKmipServersStatus_TaskOperationCompleted(object arg) {
        if ((this.RetrieveKmipServersStatus_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveKmipServersStatus_TaskCompleted(this, new RetrieveKmipServersStatus_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Asks the server to generate a key with the provider given by keyProvider. The outcome comes
    /// back as one CryptoKeyResult from the returnval element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public CryptoKeyResult GenerateKey(ManagedObjectReference _this, KeyProviderId keyProvider) {
        object[] results = this.Invoke("GenerateKey", new object[] {
                    _this,
                    keyProvider});
        // Casts the single out value, results[0], to CryptoKeyResult.
        return ((CryptoKeyResult)(results[0]));
    }
    
    /// <summary>
    /// Begin form of key generation; the result is available only from EndGenerateKey.
    /// </summary>
    public System.IAsyncResult BeginGenerateKey(ManagedObjectReference _this, KeyProviderId keyProvider, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GenerateKey", new object[] {
                    _this,
                    keyProvider}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for key generation to finish and returns its CryptoKeyResult, or rethrows any fault
    /// raised during the call.
    /// </summary>
    public CryptoKeyResult EndGenerateKey(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CryptoKeyResult)(results[0]));
    }
    
    /// <summary>
    /// Forwards with no user state.
    /// </summary>
    public void GenerateKeyAsync(ManagedObjectReference _this, KeyProviderId keyProvider) {
        this.GenerateKeyAsync(_this, keyProvider, null);
    }
    
    /// <summary>
    /// Event-based key generation; the result is delivered through GenerateKeyCompleted.
    /// </summary>
    public void GenerateKeyAsync(ManagedObjectReference _this, KeyProviderId keyProvider, object userState) {
        if ((this.GenerateKeyOperationCompleted == null)) {
            this.GenerateKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateKeyOperationCompleted);
        }
        this.InvokeAsync("GenerateKey", new object[] {
                    _this,
                    keyProvider}, this.GenerateKeyOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the response in GenerateKeyCompletedEventArgs so subscribers get the key result
    /// together with error and cancellation status.
    /// </summary>
    private void OnGenerateKeyOperationCompleted(object arg) {
        if ((this.GenerateKeyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GenerateKeyCompleted(this, new GenerateKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Needs both the provider id and a KmipServerInfo describing the server. The returned cert
    /// info is read from the returnval element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public CryptoManagerKmipServerCertInfo RetrieveKmipServerCert(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server) {
        // Positional order _this, keyProvider, server must match the parameter list, or the values
        // would be serialized under the wrong element names.
        object[] results = this.Invoke("RetrieveKmipServerCert", new object[] {
                    _this,
                    keyProvider,
                    server});
        // The sole returned value at index 0 is cast to CryptoManagerKmipServerCertInfo.
        return ((CryptoManagerKmipServerCertInfo)(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveKmipServerCert(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveKmipServerCert", new object[] {
                    _this,
                    keyProvider,
                    server}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the Begin call and returns the cert info from results[0]; faults surface here.
    /// </summary>
    public CryptoManagerKmipServerCertInfo EndRetrieveKmipServerCert(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CryptoManagerKmipServerCertInfo)(results[0]));
    }
    
    public void RetrieveKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server) {
        this.RetrieveKmipServerCertAsync(_this, keyProvider, server, null);
    }
    
    /// <summary>
    /// Non-blocking form; the cert info arrives through RetrieveKmipServerCertCompleted.
    /// </summary>
    public void RetrieveKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId keyProvider, KmipServerInfo server, object userState) {
        if ((this.RetrieveKmipServerCertOperationCompleted == null)) {
            this.RetrieveKmipServerCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveKmipServerCertOperationCompleted);
        }
        this.InvokeAsync("RetrieveKmipServerCert", new object[] {
                    _this,
                    keyProvider,
                    server}, this.RetrieveKmipServerCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// Passes Results on through RetrieveKmipServerCertCompletedEventArgs so subscribers can reach
    /// the cert info.
    /// </summary>
    private void OnRetrieveKmipServerCertOperationCompleted(object arg) {
        if ((this.RetrieveKmipServerCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveKmipServerCertCompleted(this, new RetrieveKmipServerCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Sends a certificate string for the provider cluster given by cluster. The operation returns
    /// nothing, so success is shown only by the absence of an exception.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UploadKmipServerCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        // The certificate text is sent as a string element after cluster, in the same order as the
        // parameters.
        this.Invoke("UploadKmipServerCert", new object[] {
                    _this,
                    cluster,
                    certificate});
    }
    
    public System.IAsyncResult BeginUploadKmipServerCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UploadKmipServerCert", new object[] {
                    _this,
                    cluster,
                    certificate}, callback, asyncState);
    }
    
    /// <summary>
    /// Needed to observe failure of an upload begun with BeginUploadKmipServerCert, since any fault
    /// is rethrown only here.
    /// </summary>
    public void EndUploadKmipServerCert(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UploadKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        this.UploadKmipServerCertAsync(_this, cluster, certificate, null);
    }
    
    /// <summary>
    /// Event-based upload; the completion event carries only error, cancellation and user state.
    /// </summary>
    public void UploadKmipServerCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
        if ((this.UploadKmipServerCertOperationCompleted == null)) {
            this.UploadKmipServerCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadKmipServerCertOperationCompleted);
        }
        this.InvokeAsync("UploadKmipServerCert", new object[] {
                    _this,
                    cluster,
                    certificate}, this.UploadKmipServerCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// A void operation, so plain AsyncCompletedEventArgs are used and no Results are passed on.
    /// </summary>
    private void OnUploadKmipServerCertOperationCompleted(object arg) {
        if ((this.UploadKmipServerCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UploadKmipServerCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Has the server produce a self-signed client certificate for the given cluster and returns it
    /// as a string read from returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string GenerateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("GenerateSelfSignedClientCert", new object[] {
                    _this,
                    cluster});
        // The certificate text is results[0], cast to string.
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGenerateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GenerateSelfSignedClientCert", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the certificate produced by the Begin call, or rethrows the fault.
    /// </summary>
    public string EndGenerateSelfSignedClientCert(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GenerateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.GenerateSelfSignedClientCertAsync(_this, cluster, null);
    }
    
    /// <summary>
    /// Event-based form; the certificate string arrives through
    /// GenerateSelfSignedClientCertCompleted.
    /// </summary>
    public void GenerateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.GenerateSelfSignedClientCertOperationCompleted == null)) {
            this.GenerateSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateSelfSignedClientCertOperationCompleted);
        }
        this.InvokeAsync("GenerateSelfSignedClientCert", new object[] {
                    _this,
                    cluster}, this.GenerateSelfSignedClientCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// Passes Results into GenerateSelfSignedClientCertCompletedEventArgs so the string can be read
    /// after checking Error.
    /// </summary>
    private void OnGenerateSelfSignedClientCertOperationCompleted(object arg) {
        if ((this.GenerateSelfSignedClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GenerateSelfSignedClientCertCompleted(this, new GenerateSelfSignedClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Asks the server for a signing request for the cluster's client and returns it as a string
    /// from returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string GenerateClientCsr(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("GenerateClientCsr", new object[] {
                    _this,
                    cluster});
        // The request text is the single out value at results[0].
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginGenerateClientCsr(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GenerateClientCsr", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the Begin form and returns the request string; faults are rethrown here.
    /// </summary>
    public string EndGenerateClientCsr(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void GenerateClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.GenerateClientCsrAsync(_this, cluster, null);
    }
    
    /// <summary>
    /// Event-based form; the result is delivered through GenerateClientCsrCompleted.
    /// </summary>
    public void GenerateClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.GenerateClientCsrOperationCompleted == null)) {
            this.GenerateClientCsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateClientCsrOperationCompleted);
        }
        this.InvokeAsync("GenerateClientCsr", new object[] {
                    _this,
                    cluster}, this.GenerateClientCsrOperationCompleted, userState);
    }
    
    /// <summary>
    /// Typed event args keep Results so subscribers can read the returned request text.
    /// </summary>
    private void OnGenerateClientCsrOperationCompleted(object arg) {
        if ((this.GenerateClientCsrCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GenerateClientCsrCompleted(this, new GenerateClientCsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Reads back the self-signed client certificate for the cluster as a string, using the same
    /// argument shape as GenerateSelfSignedClientCert but a different operation name.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string RetrieveSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("RetrieveSelfSignedClientCert", new object[] {
                    _this,
                    cluster});
        // The returned certificate string is taken from index 0.
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveSelfSignedClientCert", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the Begin call and returns the certificate string, or rethrows any fault.
    /// </summary>
    public string EndRetrieveSelfSignedClientCert(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void RetrieveSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.RetrieveSelfSignedClientCertAsync(_this, cluster, null);
    }
    
    /// <summary>
    /// Non-blocking form reporting through RetrieveSelfSignedClientCertCompleted.
    /// </summary>
    public void RetrieveSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.RetrieveSelfSignedClientCertOperationCompleted == null)) {
            this.RetrieveSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveSelfSignedClientCertOperationCompleted);
        }
        this.InvokeAsync("RetrieveSelfSignedClientCert", new object[] {
                    _this,
                    cluster}, this.RetrieveSelfSignedClientCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// Carries Results into RetrieveSelfSignedClientCertCompletedEventArgs for subscribers.
    /// </summary>
    private void OnRetrieveSelfSignedClientCertOperationCompleted(object arg) {
        if ((this.RetrieveSelfSignedClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveSelfSignedClientCertCompleted(this, new RetrieveSelfSignedClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Reads back the cluster's client signing request as a string; only the operation name
    /// distinguishes it from GenerateClientCsr on the wire.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string RetrieveClientCsr(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("RetrieveClientCsr", new object[] {
                    _this,
                    cluster});
        // The string result is results[0].
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveClientCsr(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveClientCsr", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the Begin form, returning the request string or rethrowing the fault.
    /// </summary>
    public string EndRetrieveClientCsr(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void RetrieveClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.RetrieveClientCsrAsync(_this, cluster, null);
    }
    
    /// <summary>
    /// Event-based form reporting through RetrieveClientCsrCompleted.
    /// </summary>
    public void RetrieveClientCsrAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.RetrieveClientCsrOperationCompleted == null)) {
            this.RetrieveClientCsrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveClientCsrOperationCompleted);
        }
        this.InvokeAsync("RetrieveClientCsr", new object[] {
                    _this,
                    cluster}, this.RetrieveClientCsrOperationCompleted, userState);
    }
    
    /// <summary>
    /// Passes Results on so the request text is available in RetrieveClientCsrCompletedEventArgs.
    /// </summary>
    private void OnRetrieveClientCsrOperationCompleted(object arg) {
        if ((this.RetrieveClientCsrCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveClientCsrCompleted(this, new RetrieveClientCsrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Returns the cluster's client certificate as a string from returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string RetrieveClientCert(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("RetrieveClientCert", new object[] {
                    _this,
                    cluster});
        // The certificate string comes from index 0 of the response values.
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveClientCert(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveClientCert", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    /// <summary>
    /// Returns the certificate from the Begin call or rethrows its fault.
    /// </summary>
    public string EndRetrieveClientCert(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void RetrieveClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.RetrieveClientCertAsync(_this, cluster, null);
    }
    
    /// <summary>
    /// Non-blocking form whose result is raised through RetrieveClientCertCompleted.
    /// </summary>
    public void RetrieveClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.RetrieveClientCertOperationCompleted == null)) {
            this.RetrieveClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveClientCertOperationCompleted);
        }
        this.InvokeAsync("RetrieveClientCert", new object[] {
                    _this,
                    cluster}, this.RetrieveClientCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// Typed event args keep Results so the certificate string can be read.
    /// </summary>
    private void OnRetrieveClientCertOperationCompleted(object arg) {
        if ((this.RetrieveClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveClientCertCompleted(this, new RetrieveClientCertCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Replaces the cluster's self-signed client certificate with the given string. It returns
    /// nothing, so failures surface only as exceptions.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        // Arguments go in the order _this, cluster, certificate, the same shape as
        // UploadKmipServerCert but under a different operation name.
        this.Invoke("UpdateSelfSignedClientCert", new object[] {
                    _this,
                    cluster,
                    certificate});
    }
    
    public System.IAsyncResult BeginUpdateSelfSignedClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateSelfSignedClientCert", new object[] {
                    _this,
                    cluster,
                    certificate}, callback, asyncState);
    }
    
    /// <summary>
    /// Needed to learn whether the update begun with BeginUpdateSelfSignedClientCert failed, since
    /// faults are rethrown only here.
    /// </summary>
    public void EndUpdateSelfSignedClientCert(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        this.UpdateSelfSignedClientCertAsync(_this, cluster, certificate, null);
    }
    
    /// <summary>
    /// Event-based update; completion carries no result, only error, cancellation and user state.
    /// </summary>
    public void UpdateSelfSignedClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
        if ((this.UpdateSelfSignedClientCertOperationCompleted == null)) {
            this.UpdateSelfSignedClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSelfSignedClientCertOperationCompleted);
        }
        this.InvokeAsync("UpdateSelfSignedClientCert", new object[] {
                    _this,
                    cluster,
                    certificate}, this.UpdateSelfSignedClientCertOperationCompleted, userState);
    }
    
    /// <summary>
    /// A void operation, so plain AsyncCompletedEventArgs without Results are raised.
    /// </summary>
    private void OnUpdateSelfSignedClientCertOperationCompleted(object arg) {
        if ((this.UpdateSelfSignedClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateSelfSignedClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <summary>
    /// Sets the cluster's client certificate from a certificate string, taking the same three
    /// arguments as UpdateSelfSignedClientCert.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateKmsSignedCsrClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        // Positional array order must match the parameters. For example, {ref, id, certText}
        // places certText in the certificate element.
        this.Invoke("UpdateKmsSignedCsrClientCert", new object[] {
                    _this,
                    cluster,
                    certificate});
    }
    
    /// <summary>
    /// Begin form; EndUpdateKmsSignedCsrClientCert must be called with the returned IAsyncResult to
    /// observe the outcome.
    /// </summary>
    public System.IAsyncResult BeginUpdateKmsSignedCsrClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateKmsSignedCsrClientCert", new object[] {
                    _this,
                    cluster,
                    certificate}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any fault from the certificate update, which is the only way this void form reports
    /// failure.
    /// </summary>
    public void EndUpdateKmsSignedCsrClientCert(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Forwards with a null userState to the full async overload.
    /// </summary>
    public void UpdateKmsSignedCsrClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate) {
        this.UpdateKmsSignedCsrClientCertAsync(_this, cluster, certificate, null);
    }
    
    /// <summary>
    /// Event-based form; the outcome is reported through the handler stored in
    /// UpdateKmsSignedCsrClientCertOperationCompleted.
    /// </summary>
    public void UpdateKmsSignedCsrClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, object userState) {
        // As elsewhere, the completion delegate is created on first use and kept for later calls.
        if ((this.UpdateKmsSignedCsrClientCertOperationCompleted == null)) {
            this.UpdateKmsSignedCsrClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateKmsSignedCsrClientCertOperationCompleted);
        }
        // InvokeAsync posts the stored delegate on the captured synchronization context when the
        // response or an error arrives.
        this.InvokeAsync("UpdateKmsSignedCsrClientCert", new object[] {
                    _this,
                    cluster,
                    certificate}, this.UpdateKmsSignedCsrClientCertOperationCompleted, userState);
    }
}
