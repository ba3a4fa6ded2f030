#pragma warning disable 1591

using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

/// <remarks/>
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    public System.IAsyncResult BeginQueryEvents(ManagedObjectReference _this, EventFilterSpec filter, System.AsyncCallback callback, object asyncState) {
        // Returns at once with an IAsyncResult that must later be passed to EndQueryEvents;
        // callback, when not null, runs after the reply has arrived. The name string must match a
        // method of this class that carries SoapDocumentMethodAttribute, because the base class
        // looks up the SOAP metadata by that name and throws if it finds none.
        return this.BeginInvoke("QueryEvents", new object[] {
                    _this,
                    filter}, callback, asyncState);
    }
    
    /// <remarks/>
    public Event[] EndQueryEvents(System.IAsyncResult asyncResult) {
        // EndInvoke blocks until the call started by BeginQueryEvents completes. It rethrows any
        // SOAP fault or transport error from that call, so errors show up here and not in the
        // callback.
        object[] results = this.EndInvoke(asyncResult);
        // The base class returns the reply's values as an array whose slot 0 holds the operation's
        // return value. This cast gives the caller that value as a typed Event array.
        return ((Event[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryEventsAsync(ManagedObjectReference _this, EventFilterSpec filter) {
        // Passes null as userState, so the completion event reports a null UserState. Callers
        // running several QueryEvents calls at once cannot tell their completions apart with this
        // overload.
        this.QueryEventsAsync(_this, filter, null);
    }
    
    /// <remarks/>
    public void QueryEventsAsync(ManagedObjectReference _this, EventFilterSpec filter, object userState) {
        // The callback delegate is created only on the first call and then stored, so every later
        // call reuses the same instance.
        if ((this.QueryEventsOperationCompleted == null)) {
            this.QueryEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryEventsOperationCompleted);
        }
        // InvokeAsync returns at once. The base class runs the request and later posts
        // QueryEventsOperationCompleted through the synchronization context captured for this
        // call, so the handler runs on the caller's context, such as a UI thread, when there is
        // one. userState is also the token that CancelAsync takes to cancel this call.
        this.InvokeAsync("QueryEvents", new object[] {
                    _this,
                    filter}, this.QueryEventsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs once for each QueryEventsAsync call, whether the call succeeded, failed or was
    /// cancelled. The base class passes the outcome in arg as an InvokeCompletedEventArgs.
    /// </summary>
    private void OnQueryEventsOperationCompleted(object arg) {
        // With no subscribers the completion is dropped, including any Error, because nothing else
        // receives it.
        if ((this.QueryEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes to QueryEventsCompletedEventArgs along with Error, Cancelled and
            // UserState, so subscribers get the returned values and the outcome in one object.
            this.QueryEventsCompleted(this, new QueryEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void PostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
        // Blocks until the server replies. The array order _this, eventToPost, taskInfo must match
        // the parameter order, because the serializer pairs array slots with parameters by
        // position. The operation has no return value, so the result array is ignored; a SOAP
        // fault is thrown from Invoke as an exception.
        this.Invoke("PostEvent", new object[] {
                    _this,
                    eventToPost,
                    taskInfo});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginPostEvent(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, System.AsyncCallback callback, object asyncState) {
        // Sends the same three-part request as PostEvent without waiting. taskInfo is sent as
        // given, including when it is null.
        return this.BeginInvoke("PostEvent", new object[] {
                    _this,
                    eventToPost,
                    taskInfo}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndPostEvent(System.IAsyncResult asyncResult) {
        // The result array is discarded because PostEvent returns nothing. Calling this still
        // matters: any fault or transport error from the call is rethrown here.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo) {
        // Forwards with a null userState, so this overload gives no token for telling apart or
        // cancelling individual PostEvent calls.
        this.PostEventAsync(_this, eventToPost, taskInfo, null);
    }
    
    /// <remarks/>
    public void PostEventAsync(ManagedObjectReference _this, Event eventToPost, TaskInfo taskInfo, object userState) {
        // The PostEvent callback is built once and reused by every later PostEventAsync call on
        // this instance.
        if ((this.PostEventOperationCompleted == null)) {
            this.PostEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPostEventOperationCompleted);
        }
        // Returns at once. The reply, or the error, reaches OnPostEventOperationCompleted through
        // the context captured at this call.
        this.InvokeAsync("PostEvent", new object[] {
                    _this,
                    eventToPost,
                    taskInfo}, this.PostEventOperationCompleted, userState);
    }
    
    /// <summary>
    /// Handles completion of PostEventAsync; arg carries the base class's InvokeCompletedEventArgs.
    /// </summary>
    private void OnPostEventOperationCompleted(object arg) {
        if ((this.PostEventCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Uses plain AsyncCompletedEventArgs with no Results, because PostEvent returns
            // nothing. Subscribers see only Error, Cancelled and UserState.
            this.PostEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference JoinDomain_Task(ManagedObjectReference _this, string domainName, string userName, string password) {
        // Blocks until the reply arrives. domainName, userName and password are sent as three
        // string elements in this order inside the request element.
        object[] results = this.Invoke("JoinDomain_Task", new object[] {
                    _this,
                    domainName,
                    userName,
                    password});
        // The XmlElementAttribute on the return value names the reply element returnval; its
        // content is turned into the ManagedObjectReference read from slot 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginJoinDomain_Task(ManagedObjectReference _this, string domainName, string userName, string password, System.AsyncCallback callback, object asyncState) {
        // Sends the same four values as JoinDomain_Task without waiting. The caller must keep the
        // IAsyncResult and pass it to EndJoinDomain_Task.
        return this.BeginInvoke("JoinDomain_Task", new object[] {
                    _this,
                    domainName,
                    userName,
                    password}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndJoinDomain_Task(System.IAsyncResult asyncResult) {
        // Blocks until the matching BeginJoinDomain_Task call has finished, and rethrows any
        // failure it hit.
        object[] results = this.EndInvoke(asyncResult);
        // Gives back the same ManagedObjectReference that the blocking JoinDomain_Task would
        // return.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void JoinDomain_TaskAsync(ManagedObjectReference _this, string domainName, string userName, string password) {
        // Forwards with a null userState.
        this.JoinDomain_TaskAsync(_this, domainName, userName, password, null);
    }
    
    /// <remarks/>
    public void JoinDomain_TaskAsync(ManagedObjectReference _this, string domainName, string userName, string password, object userState) {
        // The callback field is filled on the first JoinDomain_TaskAsync call only, so all later
        // calls share one delegate.
        if ((this.JoinDomain_TaskOperationCompleted == null)) {
            this.JoinDomain_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJoinDomain_TaskOperationCompleted);
        }
        // The credentials go in the same request layout as the blocking call. The result comes
        // back through JoinDomain_TaskCompleted and not as a return value.
        this.InvokeAsync("JoinDomain_Task", new object[] {
                    _this,
                    domainName,
                    userName,
                    password}, this.JoinDomain_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the completed call's outcome from the base class and turns it into the typed event.
    /// </summary>
    private void OnJoinDomain_TaskOperationCompleted(object arg) {
        if ((this.JoinDomain_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes to JoinDomain_TaskCompletedEventArgs, so subscribers can get the
            // returned reference and must check Error and Cancelled first.
            this.JoinDomain_TaskCompleted(this, new JoinDomain_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference JoinDomainWithCAM_Task(ManagedObjectReference _this, string domainName, string camServer) {
        // Blocks for the reply. The order _this, domainName, camServer must match the parameter
        // order for the positional pairing done by the serializer.
        object[] results = this.Invoke("JoinDomainWithCAM_Task", new object[] {
                    _this,
                    domainName,
                    camServer});
        // Slot 0 holds the returnval element, turned into a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginJoinDomainWithCAM_Task(ManagedObjectReference _this, string domainName, string camServer, System.AsyncCallback callback, object asyncState) {
        // Starts JoinDomainWithCAM_Task without waiting. Completion is collected with
        // EndJoinDomainWithCAM_Task.
        return this.BeginInvoke("JoinDomainWithCAM_Task", new object[] {
                    _this,
                    domainName,
                    camServer}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndJoinDomainWithCAM_Task(System.IAsyncResult asyncResult) {
        // Waits for the started call and rethrows any error from it.
        object[] results = this.EndInvoke(asyncResult);
        // Same typed result as the blocking JoinDomainWithCAM_Task.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void JoinDomainWithCAM_TaskAsync(ManagedObjectReference _this, string domainName, string camServer) {
        // Forwards with a null userState.
        this.JoinDomainWithCAM_TaskAsync(_this, domainName, camServer, null);
    }
    
    /// <remarks/>
    public void JoinDomainWithCAM_TaskAsync(ManagedObjectReference _this, string domainName, string camServer, object userState) {
        // Creates the completion callback once per VimService instance, on first use.
        if ((this.JoinDomainWithCAM_TaskOperationCompleted == null)) {
            this.JoinDomainWithCAM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnJoinDomainWithCAM_TaskOperationCompleted);
        }
        // Returns at once. The handler runs later on the context captured here.
        this.InvokeAsync("JoinDomainWithCAM_Task", new object[] {
                    _this,
                    domainName,
                    camServer}, this.JoinDomainWithCAM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for JoinDomainWithCAM_TaskAsync.
    /// </summary>
    private void OnJoinDomainWithCAM_TaskOperationCompleted(object arg) {
        // Without subscribers the result and any error are dropped.
        if ((this.JoinDomainWithCAM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Puts the result array, error, cancel flag and user state into the typed event args
            // for JoinDomainWithCAM_Task.
            this.JoinDomainWithCAM_TaskCompleted(this, new JoinDomainWithCAM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ImportCertificateForCAM_Task(ManagedObjectReference _this, string certPath, string camServer) {
        // Blocks for the reply. certPath and camServer are sent as plain strings in that order
        // after _this.
        object[] results = this.Invoke("ImportCertificateForCAM_Task", new object[] {
                    _this,
                    certPath,
                    camServer});
        // Returns the ManagedObjectReference from the returnval element in slot 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginImportCertificateForCAM_Task(ManagedObjectReference _this, string certPath, string camServer, System.AsyncCallback callback, object asyncState) {
        // Starts ImportCertificateForCAM_Task without waiting. The IAsyncResult goes to
        // EndImportCertificateForCAM_Task.
        return this.BeginInvoke("ImportCertificateForCAM_Task", new object[] {
                    _this,
                    certPath,
                    camServer}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndImportCertificateForCAM_Task(System.IAsyncResult asyncResult) {
        // Waits for the started call to finish and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Same typed result as the blocking call.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void ImportCertificateForCAM_TaskAsync(ManagedObjectReference _this, string certPath, string camServer) {
        // Forwards with a null userState.
        this.ImportCertificateForCAM_TaskAsync(_this, certPath, camServer, null);
    }
    
    /// <remarks/>
    public void ImportCertificateForCAM_TaskAsync(ManagedObjectReference _this, string certPath, string camServer, object userState) {
        // One shared callback delegate for every ImportCertificateForCAM_TaskAsync call, created
        // on first use.
        if ((this.ImportCertificateForCAM_TaskOperationCompleted == null)) {
            this.ImportCertificateForCAM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportCertificateForCAM_TaskOperationCompleted);
        }
        // Returns at once. The result arrives through ImportCertificateForCAM_TaskCompleted.
        this.InvokeAsync("ImportCertificateForCAM_Task", new object[] {
                    _this,
                    certPath,
                    camServer}, this.ImportCertificateForCAM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs on completion, failure or cancellation of ImportCertificateForCAM_TaskAsync.
    /// </summary>
    private void OnImportCertificateForCAM_TaskOperationCompleted(object arg) {
        if ((this.ImportCertificateForCAM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Puts the outcome and Results into the typed event args for this operation.
            this.ImportCertificateForCAM_TaskCompleted(this, new ImportCertificateForCAM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference LeaveCurrentDomain_Task(ManagedObjectReference _this, bool force) {
        // Blocks for the reply. force is sent as an XML boolean, true or false, after _this.
        object[] results = this.Invoke("LeaveCurrentDomain_Task", new object[] {
                    _this,
                    force});
        // Slot 0 holds the returned reference from returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLeaveCurrentDomain_Task(ManagedObjectReference _this, bool force, System.AsyncCallback callback, object asyncState) {
        // Starts LeaveCurrentDomain_Task without waiting. The IAsyncResult must go to
        // EndLeaveCurrentDomain_Task.
        return this.BeginInvoke("LeaveCurrentDomain_Task", new object[] {
                    _this,
                    force}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndLeaveCurrentDomain_Task(System.IAsyncResult asyncResult) {
        // Waits for completion and rethrows any error from the call.
        object[] results = this.EndInvoke(asyncResult);
        // Same typed result as the blocking LeaveCurrentDomain_Task.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void LeaveCurrentDomain_TaskAsync(ManagedObjectReference _this, bool force) {
        // Forwards with a null userState.
        this.LeaveCurrentDomain_TaskAsync(_this, force, null);
    }
    
    /// <remarks/>
    public void LeaveCurrentDomain_TaskAsync(ManagedObjectReference _this, bool force, object userState) {
        // The callback delegate is built on the first LeaveCurrentDomain_TaskAsync call and kept
        // for later ones.
        if ((this.LeaveCurrentDomain_TaskOperationCompleted == null)) {
            this.LeaveCurrentDomain_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLeaveCurrentDomain_TaskOperationCompleted);
        }
        // Sends the same request as the blocking form and returns at once.
        this.InvokeAsync("LeaveCurrentDomain_Task", new object[] {
                    _this,
                    force}, this.LeaveCurrentDomain_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler. arg is the InvokeCompletedEventArgs from the base class.
    /// </summary>
    private void OnLeaveCurrentDomain_TaskOperationCompleted(object arg) {
        if ((this.LeaveCurrentDomain_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raises LeaveCurrentDomain_TaskCompleted with the returned values and outcome, but
            // only when there is a subscriber.
            this.LeaveCurrentDomain_TaskCompleted(this, new LeaveCurrentDomain_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableSmartCardAuthentication(ManagedObjectReference _this) {
        // The request carries only _this. There is no return value, so the blocking call just
        // waits, and a fault is thrown from here.
        this.Invoke("EnableSmartCardAuthentication", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginEnableSmartCardAuthentication(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts EnableSmartCardAuthentication without waiting.
        return this.BeginInvoke("EnableSmartCardAuthentication", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndEnableSmartCardAuthentication(System.IAsyncResult asyncResult) {
        // Returns nothing, but it must be called to finish the call and to see any error it
        // raised.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void EnableSmartCardAuthenticationAsync(ManagedObjectReference _this) {
        // Forwards with a null userState.
        this.EnableSmartCardAuthenticationAsync(_this, null);
    }
    
    /// <remarks/>
    public void EnableSmartCardAuthenticationAsync(ManagedObjectReference _this, object userState) {
        // The delegate is created once and reused by later EnableSmartCardAuthenticationAsync
        // calls.
        if ((this.EnableSmartCardAuthenticationOperationCompleted == null)) {
            this.EnableSmartCardAuthenticationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableSmartCardAuthenticationOperationCompleted);
        }
        // Returns at once. The handler runs on the context captured here.
        this.InvokeAsync("EnableSmartCardAuthentication", new object[] {
                    _this}, this.EnableSmartCardAuthenticationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for EnableSmartCardAuthenticationAsync.
    /// </summary>
    private void OnEnableSmartCardAuthenticationOperationCompleted(object arg) {
        if ((this.EnableSmartCardAuthenticationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs, because the operation returns no value.
            this.EnableSmartCardAuthenticationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void InstallSmartCardTrustAnchor(ManagedObjectReference _this, string cert) {
        // Blocks for the reply. cert is sent as one string element after _this, and nothing is
        // returned.
        this.Invoke("InstallSmartCardTrustAnchor", new object[] {
                    _this,
                    cert});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginInstallSmartCardTrustAnchor(ManagedObjectReference _this, string cert, System.AsyncCallback callback, object asyncState) {
        // Starts InstallSmartCardTrustAnchor without waiting.
        return this.BeginInvoke("InstallSmartCardTrustAnchor", new object[] {
                    _this,
                    cert}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndInstallSmartCardTrustAnchor(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any error from it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void InstallSmartCardTrustAnchorAsync(ManagedObjectReference _this, string cert) {
        // Forwards with a null userState.
        this.InstallSmartCardTrustAnchorAsync(_this, cert, null);
    }
    
    /// <remarks/>
    public void InstallSmartCardTrustAnchorAsync(ManagedObjectReference _this, string cert, object userState) {
        // Builds the shared completion callback on first use only.
        if ((this.InstallSmartCardTrustAnchorOperationCompleted == null)) {
            this.InstallSmartCardTrustAnchorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallSmartCardTrustAnchorOperationCompleted);
        }
        // Returns at once. The outcome arrives through InstallSmartCardTrustAnchorCompleted.
        this.InvokeAsync("InstallSmartCardTrustAnchor", new object[] {
                    _this,
                    cert}, this.InstallSmartCardTrustAnchorOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for InstallSmartCardTrustAnchorAsync.
    /// </summary>
    private void OnInstallSmartCardTrustAnchorOperationCompleted(object arg) {
        if ((this.InstallSmartCardTrustAnchorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // No Results are passed because the operation returns nothing.
            this.InstallSmartCardTrustAnchorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ReplaceSmartCardTrustAnchors(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("certs")] string[] certs) {
        // The XmlElementAttribute on certs makes each string its own repeated certs element
        // directly under the request element, with no wrapping array element. An empty array
        // therefore sends no certs elements.
        this.Invoke("ReplaceSmartCardTrustAnchors", new object[] {
                    _this,
                    certs});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginReplaceSmartCardTrustAnchors(ManagedObjectReference _this, string[] certs, System.AsyncCallback callback, object asyncState) {
        // This parameter has no XmlElementAttribute. Serialization still matches the blocking
        // call, because the base class takes the metadata from the method named
        // ReplaceSmartCardTrustAnchors.
        return this.BeginInvoke("ReplaceSmartCardTrustAnchors", new object[] {
                    _this,
                    certs}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndReplaceSmartCardTrustAnchors(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any error from it.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void ReplaceSmartCardTrustAnchorsAsync(ManagedObjectReference _this, string[] certs) {
        // Forwards with a null userState.
        this.ReplaceSmartCardTrustAnchorsAsync(_this, certs, null);
    }
    
    /// <remarks/>
    public void ReplaceSmartCardTrustAnchorsAsync(ManagedObjectReference _this, string[] certs, object userState) {
        // The completion delegate is created once per instance.
        if ((this.ReplaceSmartCardTrustAnchorsOperationCompleted == null)) {
            this.ReplaceSmartCardTrustAnchorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReplaceSmartCardTrustAnchorsOperationCompleted);
        }
        // Same certs layout as the blocking call. Returns at once.
        this.InvokeAsync("ReplaceSmartCardTrustAnchors", new object[] {
                    _this,
                    certs}, this.ReplaceSmartCardTrustAnchorsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ReplaceSmartCardTrustAnchorsAsync.
    /// </summary>
    private void OnReplaceSmartCardTrustAnchorsOperationCompleted(object arg) {
        if ((this.ReplaceSmartCardTrustAnchorsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only Error, Cancelled and UserState reach subscribers, because there is no return
            // value.
            this.ReplaceSmartCardTrustAnchorsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveSmartCardTrustAnchor(ManagedObjectReference _this, string issuer, string serial) {
        // Blocks for the reply. issuer and serial are sent as two strings in that order, and the
        // call returns nothing.
        this.Invoke("RemoveSmartCardTrustAnchor", new object[] {
                    _this,
                    issuer,
                    serial});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveSmartCardTrustAnchor(ManagedObjectReference _this, string issuer, string serial, System.AsyncCallback callback, object asyncState) {
        // Starts RemoveSmartCardTrustAnchor without waiting.
        return this.BeginInvoke("RemoveSmartCardTrustAnchor", new object[] {
                    _this,
                    issuer,
                    serial}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveSmartCardTrustAnchor(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveSmartCardTrustAnchorAsync(ManagedObjectReference _this, string issuer, string serial) {
        // Forwards with a null userState.
        this.RemoveSmartCardTrustAnchorAsync(_this, issuer, serial, null);
    }
    
    /// <remarks/>
    public void RemoveSmartCardTrustAnchorAsync(ManagedObjectReference _this, string issuer, string serial, object userState) {
        // Creates the shared callback only on the first call.
        if ((this.RemoveSmartCardTrustAnchorOperationCompleted == null)) {
            this.RemoveSmartCardTrustAnchorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSmartCardTrustAnchorOperationCompleted);
        }
        // Returns at once. The result is reported through RemoveSmartCardTrustAnchorCompleted.
        this.InvokeAsync("RemoveSmartCardTrustAnchor", new object[] {
                    _this,
                    issuer,
                    serial}, this.RemoveSmartCardTrustAnchorOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for RemoveSmartCardTrustAnchorAsync.
    /// </summary>
    private void OnRemoveSmartCardTrustAnchorOperationCompleted(object arg) {
        if ((this.RemoveSmartCardTrustAnchorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs, because the operation returns no value.
            this.RemoveSmartCardTrustAnchorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveSmartCardTrustAnchorByFingerprint(ManagedObjectReference _this, string fingerprint, string digest) {
        // Blocks for the reply. fingerprint then digest follow _this as strings, in this order.
        this.Invoke("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                    _this,
                    fingerprint,
                    digest});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRemoveSmartCardTrustAnchorByFingerprint(ManagedObjectReference _this, string fingerprint, string digest, System.AsyncCallback callback, object asyncState) {
        // Starts RemoveSmartCardTrustAnchorByFingerprint without waiting.
        return this.BeginInvoke("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                    _this,
                    fingerprint,
                    digest}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRemoveSmartCardTrustAnchorByFingerprint(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RemoveSmartCardTrustAnchorByFingerprintAsync(ManagedObjectReference _this, string fingerprint, string digest) {
        // Forwards with a null userState.
        this.RemoveSmartCardTrustAnchorByFingerprintAsync(_this, fingerprint, digest, null);
    }
    
    /// <remarks/>
    public void RemoveSmartCardTrustAnchorByFingerprintAsync(ManagedObjectReference _this, string fingerprint, string digest, object userState) {
        // The callback is built on first use and reused afterwards.
        if ((this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted == null)) {
            this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSmartCardTrustAnchorByFingerprintOperationCompleted);
        }
        // Returns at once. The handler runs on the captured context.
        this.InvokeAsync("RemoveSmartCardTrustAnchorByFingerprint", new object[] {
                    _this,
                    fingerprint,
                    digest}, this.RemoveSmartCardTrustAnchorByFingerprintOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for RemoveSmartCardTrustAnchorByFingerprintAsync.
    /// </summary>
    private void OnRemoveSmartCardTrustAnchorByFingerprintOperationCompleted(object arg) {
        if ((this.RemoveSmartCardTrustAnchorByFingerprintCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raises the event without Results, because the operation returns nothing.
            this.RemoveSmartCardTrustAnchorByFingerprintCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string[] ListSmartCardTrustAnchors(ManagedObjectReference _this) {
        // Blocks for the reply, which carries the strings in returnval elements.
        object[] results = this.Invoke("ListSmartCardTrustAnchors", new object[] {
                    _this});
        // Slot 0 holds the string array turned back from the reply.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginListSmartCardTrustAnchors(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts ListSmartCardTrustAnchors without waiting.
        return this.BeginInvoke("ListSmartCardTrustAnchors", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public string[] EndListSmartCardTrustAnchors(System.IAsyncResult asyncResult) {
        // Waits for the started call and rethrows any error.
        object[] results = this.EndInvoke(asyncResult);
        // Same string array as the blocking call.
        return ((string[])(results[0]));
    }
    
    /// <remarks/>
    public void ListSmartCardTrustAnchorsAsync(ManagedObjectReference _this) {
        // Forwards with a null userState.
        this.ListSmartCardTrustAnchorsAsync(_this, null);
    }
    
    /// <remarks/>
    public void ListSmartCardTrustAnchorsAsync(ManagedObjectReference _this, object userState) {
        // The delegate is created once and reused by later ListSmartCardTrustAnchorsAsync calls.
        if ((this.ListSmartCardTrustAnchorsOperationCompleted == null)) {
            this.ListSmartCardTrustAnchorsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSmartCardTrustAnchorsOperationCompleted);
        }
        // Returns at once. The array arrives through ListSmartCardTrustAnchorsCompleted.
        this.InvokeAsync("ListSmartCardTrustAnchors", new object[] {
                    _this}, this.ListSmartCardTrustAnchorsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for ListSmartCardTrustAnchorsAsync.
    /// </summary>
    private void OnListSmartCardTrustAnchorsOperationCompleted(object arg) {
        if ((this.ListSmartCardTrustAnchorsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes to the typed event args, so subscribers can get the returned strings.
            this.ListSmartCardTrustAnchorsCompleted(this, new ListSmartCardTrustAnchorsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DisableSmartCardAuthentication(ManagedObjectReference _this) {
        // Sends only _this and blocks. A fault is thrown from Invoke.
        this.Invoke("DisableSmartCardAuthentication", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDisableSmartCardAuthentication(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts DisableSmartCardAuthentication without waiting.
        return this.BeginInvoke("DisableSmartCardAuthentication", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDisableSmartCardAuthentication(System.IAsyncResult asyncResult) {
        // Finishes the call and rethrows any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DisableSmartCardAuthenticationAsync(ManagedObjectReference _this) {
        // Forwards with a null userState.
        this.DisableSmartCardAuthenticationAsync(_this, null);
    }
    
    /// <remarks/>
    public void DisableSmartCardAuthenticationAsync(ManagedObjectReference _this, object userState) {
        // Creates the callback on the first call only.
        if ((this.DisableSmartCardAuthenticationOperationCompleted == null)) {
            this.DisableSmartCardAuthenticationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSmartCardAuthenticationOperationCompleted);
        }
        // Returns at once. The outcome reaches DisableSmartCardAuthenticationCompleted.
        this.InvokeAsync("DisableSmartCardAuthentication", new object[] {
                    _this}, this.DisableSmartCardAuthenticationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for DisableSmartCardAuthenticationAsync.
    /// </summary>
    private void OnDisableSmartCardAuthenticationOperationCompleted(object arg) {
        if ((this.DisableSmartCardAuthenticationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Carries no Results, because the operation returns nothing.
            this.DisableSmartCardAuthenticationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval", DataType="base64Binary")]
    public byte[] DownloadDescriptionTree(ManagedObjectReference _this) {
        // The DataType base64Binary on the return value tells the serializer to decode the
        // returnval text from base64 into the byte array.
        object[] results = this.Invoke("DownloadDescriptionTree", new object[] {
                    _this});
        // Slot 0 holds the already decoded bytes.
        return ((byte[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDownloadDescriptionTree(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts DownloadDescriptionTree without waiting.
        return this.BeginInvoke("DownloadDescriptionTree", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public byte[] EndDownloadDescriptionTree(System.IAsyncResult asyncResult) {
        // Waits for the call and rethrows any error.
        object[] results = this.EndInvoke(asyncResult);
        // Same decoded byte array as the blocking call.
        return ((byte[])(results[0]));
    }
    
    /// <remarks/>
    public void DownloadDescriptionTreeAsync(ManagedObjectReference _this) {
        // Forwards with a null userState.
        this.DownloadDescriptionTreeAsync(_this, null);
    }
    
    /// <remarks/>
    public void DownloadDescriptionTreeAsync(ManagedObjectReference _this, object userState) {
        // The callback delegate is created once per instance.
        if ((this.DownloadDescriptionTreeOperationCompleted == null)) {
            this.DownloadDescriptionTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadDescriptionTreeOperationCompleted);
        }
        // Returns at once. The bytes arrive through DownloadDescriptionTreeCompleted.
        this.InvokeAsync("DownloadDescriptionTree", new object[] {
                    _this}, this.DownloadDescriptionTreeOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for DownloadDescriptionTreeAsync.
    /// </summary>
    private void OnDownloadDescriptionTreeOperationCompleted(object arg) {
        if ((this.DownloadDescriptionTreeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results goes to the typed event args, so subscribers can get the decoded bytes.
            this.DownloadDescriptionTreeCompleted(this, new DownloadDescriptionTreeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineDynamicPassthroughInfo[] RetrieveDynamicPassthroughInfo(ManagedObjectReference _this) {
        // Blocks for the reply. Each returnval element in it is turned into one
        // VirtualMachineDynamicPassthroughInfo.
        object[] results = this.Invoke("RetrieveDynamicPassthroughInfo", new object[] {
                    _this});
        // Slot 0 holds the typed array.
        return ((VirtualMachineDynamicPassthroughInfo[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveDynamicPassthroughInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts RetrieveDynamicPassthroughInfo without waiting. The IAsyncResult must go to
        // EndRetrieveDynamicPassthroughInfo.
        return this.BeginInvoke("RetrieveDynamicPassthroughInfo", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public VirtualMachineDynamicPassthroughInfo[] EndRetrieveDynamicPassthroughInfo(System.IAsyncResult asyncResult) {
        // Blocks until the started call ends and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        // Same typed array as the blocking call.
        return ((VirtualMachineDynamicPassthroughInfo[])(results[0]));
    }
}

#pragma warning restore 1591
