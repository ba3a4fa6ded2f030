/*
 * Client-side SOAP proxy calls for a set of remote operations, each offered in four shapes on top
 * of SoapHttpClientProtocol: a blocking call, a Begin/End pair, an event-based Async overload
 * pair, and a private relay that raises the completion event. Every shape packs its arguments into
 * an object array in the same order as the synchronous method's parameters. It passes that array,
 * with the operation name string, to Invoke, BeginInvoke or InvokeAsync. The framework uses that
 * name to find the synchronous method and read its SOAP and XML attributes, so the string, the
 * method name and the argument order must stay in step. Results come back as an object array whose
 * first element is the return value, cast to the declared type. Event-based calls reuse one lazily
 * created SendOrPostCallback per operation and report completion only when a handler is attached
 * to that operation's event.
 */
using System.Xml.Serialization;

/// <remarks/>
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveServiceContent(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Returns at once with the IAsyncResult that must later be handed to
        // EndRetrieveServiceContent. The callback, if given, runs when the response arrives, and
        // asyncState comes back on that IAsyncResult.
        return this.BeginInvoke("RetrieveServiceContent", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ServiceContent EndRetrieveServiceContent(System.IAsyncResult asyncResult) {
        // EndInvoke blocks until the call started by BeginRetrieveServiceContent has finished, and
        // rethrows here any failure of that call, such as a SOAP fault, rather than at Begin time.
        object[] results = this.EndInvoke(asyncResult);
        // The response carries a single value at index 0; if it is not a ServiceContent, this cast
        // throws InvalidCastException.
        return ((ServiceContent)(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveServiceContentAsync(ManagedObjectReference _this) {
        // Forwards with a null userState, so the handler sees UserState as null and cannot use it
        // to tell overlapping calls of this operation apart.
        this.RetrieveServiceContentAsync(_this, null);
    }
    
    /// <remarks/>
    public void RetrieveServiceContentAsync(ManagedObjectReference _this, object userState) {
        // The completion delegate is created on the first Async call and kept, so every later
        // Async call for this operation reuses the same instance instead of allocating a new one.
        if ((this.RetrieveServiceContentOperationCompleted == null)) {
            // The delegate targets the private relay below. InvokeAsync runs it through the
            // synchronization context captured when the call starts, so in a UI application the
            // event is raised on the thread that began the call.
            this.RetrieveServiceContentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveServiceContentOperationCompleted);
        }
        // Queues the request and returns without waiting. userState travels unchanged to the
        // completion event so the caller can match a response to its request.
        this.InvokeAsync("RetrieveServiceContent", new object[] {
                    _this}, this.RetrieveServiceContentOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the framework's completion data as a plain object and turns it into the typed event
    /// args for this operation.
    /// </summary>
    private void OnRetrieveServiceContentOperationCompleted(object arg) {
        // With no subscriber, the outcome, including any error, is dropped without notice; the
        // check also avoids invoking a null delegate.
        if ((this.RetrieveServiceContentCompleted != null)) {
            // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
            // what arrives.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are passed across whole; the typed args
            // class decides how the result in Results is exposed to the handler.
            this.RetrieveServiceContentCompleted(this, new RetrieveServiceContentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Event[] ValidateMigration(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("vm")] ManagedObjectReference[] vm, VirtualMachinePowerState state, [System.Xml.Serialization.XmlIgnoreAttribute()] bool stateSpecified, [System.Xml.Serialization.XmlElementAttribute("testType")] string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
        // Values are listed in the method's parameter order, which the framework uses to map each
        // one to its element. Each entry of vm and testType becomes its own repeated vm or
        // testType element. stateSpecified is never sent itself: being XmlIgnore and named after
        // state, it tells the serializer whether to write the state element. For example,
        // stateSpecified false sends no state element, whatever state holds. The SOAPAction header
        // value comes from the attribute on this method.
        object[] results = this.Invoke("ValidateMigration", new object[] {
                    _this,
                    vm,
                    state,
                    stateSpecified,
                    testType,
                    pool,
                    host});
        // Index 0 holds the content of the returnval response element, read as an Event array to
        // match the return attribute above.
        return ((Event[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginValidateMigration(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Uses the same array as the blocking call, so the same rules hold: element order follows
        // the parameter list, and stateSpecified decides whether state is written at all.
        return this.BeginInvoke("ValidateMigration", new object[] {
                    _this,
                    vm,
                    state,
                    stateSpecified,
                    testType,
                    pool,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public Event[] EndValidateMigration(System.IAsyncResult asyncResult) {
        // Waits for the matching BeginValidateMigration to finish; failures of the remote call are
        // thrown here rather than from Begin.
        object[] results = this.EndInvoke(asyncResult);
        // Same index-0 cast as the blocking call, so both paths yield an identical Event array for
        // the same response.
        return ((Event[])(results[0]));
    }
    
    /// <remarks/>
    public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host) {
        // Passes a null userState, so completion events from this overload carry no caller token.
        this.ValidateMigrationAsync(_this, vm, state, stateSpecified, testType, pool, host, null);
    }
    
    /// <remarks/>
    public void ValidateMigrationAsync(ManagedObjectReference _this, ManagedObjectReference[] vm, VirtualMachinePowerState state, bool stateSpecified, string[] testType, ManagedObjectReference pool, ManagedObjectReference host, object userState) {
        // Same lazy caching of the completion delegate as the other operations; this field serves
        // only ValidateMigration calls.
        if ((this.ValidateMigrationOperationCompleted == null)) {
            this.ValidateMigrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateMigrationOperationCompleted);
        }
        // Sends the seven values without blocking; a false stateSpecified still drops state from
        // the request on this path.
        this.InvokeAsync("ValidateMigration", new object[] {
                    _this,
                    vm,
                    state,
                    stateSpecified,
                    testType,
                    pool,
                    host}, this.ValidateMigrationOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for ValidateMigration completions, run through the context captured when
    /// ValidateMigrationAsync was called.
    /// </summary>
    private void OnValidateMigrationOperationCompleted(object arg) {
        // Without a handler on ValidateMigrationCompleted, the returned events and any error are
        // discarded.
        if ((this.ValidateMigrationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the raw results so that handlers receive them through
            // ValidateMigrationCompletedEventArgs.
            this.ValidateMigrationCompleted(this, new ValidateMigrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostVMotionCompatibility[] QueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host, [System.Xml.Serialization.XmlElementAttribute("compatibility")] string[] compatibility) {
        // host and compatibility are arrays flagged with XmlElement, so each entry is written as
        // its own repeated element; for example, two host references produce two sibling host
        // elements. vm is a single reference.
        object[] results = this.Invoke("QueryVMotionCompatibility", new object[] {
                    _this,
                    vm,
                    host,
                    compatibility});
        // The returnval content is read as an array of HostVMotionCompatibility and cast from
        // index 0.
        return ((HostVMotionCompatibility[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryVMotionCompatibility(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, System.AsyncCallback callback, object asyncState) {
        // Asynchronous form of the same request; the four values keep the blocking call's order so
        // they map to the same elements.
        return this.BeginInvoke("QueryVMotionCompatibility", new object[] {
                    _this,
                    vm,
                    host,
                    compatibility}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostVMotionCompatibility[] EndQueryVMotionCompatibility(System.IAsyncResult asyncResult) {
        // Blocks until the matching Begin call has finished and rethrows any failure it met.
        object[] results = this.EndInvoke(asyncResult);
        return ((HostVMotionCompatibility[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility) {
        // Forwards with a null userState to the full overload.
        this.QueryVMotionCompatibilityAsync(_this, vm, host, compatibility, null);
    }
    
    /// <remarks/>
    public void QueryVMotionCompatibilityAsync(ManagedObjectReference _this, ManagedObjectReference vm, ManagedObjectReference[] host, string[] compatibility, object userState) {
        // Creates the QueryVMotionCompatibility completion delegate only once, then reuses it for
        // later calls.
        if ((this.QueryVMotionCompatibilityOperationCompleted == null)) {
            this.QueryVMotionCompatibilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVMotionCompatibilityOperationCompleted);
        }
        // Returns immediately; the outcome arrives later through
        // QueryVMotionCompatibilityCompleted, if anything is subscribed.
        this.InvokeAsync("QueryVMotionCompatibility", new object[] {
                    _this,
                    vm,
                    host,
                    compatibility}, this.QueryVMotionCompatibilityOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay that converts the framework's completion data into
    /// QueryVMotionCompatibilityCompletedEventArgs.
    /// </summary>
    private void OnQueryVMotionCompatibilityOperationCompleted(object arg) {
        // Skips all work when no handler is attached, so an unobserved failure leaves no trace.
        if ((this.QueryVMotionCompatibilityCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryVMotionCompatibilityCompleted(this, new QueryVMotionCompatibilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ProductComponentInfo[] RetrieveProductComponents(ManagedObjectReference _this) {
        // The only payload is the _this reference; the request is wrapped in an element named
        // after the operation, in the namespace set by the attribute.
        object[] results = this.Invoke("RetrieveProductComponents", new object[] {
                    _this});
        // Index 0 holds the ProductComponentInfo array read from the returnval elements.
        return ((ProductComponentInfo[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveProductComponents(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the same one-argument request without blocking; pair it with
        // EndRetrieveProductComponents.
        return this.BeginInvoke("RetrieveProductComponents", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ProductComponentInfo[] EndRetrieveProductComponents(System.IAsyncResult asyncResult) {
        // Waits for completion; any error from the remote call is thrown at this point.
        object[] results = this.EndInvoke(asyncResult);
        return ((ProductComponentInfo[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrieveProductComponentsAsync(ManagedObjectReference _this) {
        this.RetrieveProductComponentsAsync(_this, null);
    }
    
    /// <remarks/>
    public void RetrieveProductComponentsAsync(ManagedObjectReference _this, object userState) {
        // Lazily creates and caches the completion delegate for this operation.
        if ((this.RetrieveProductComponentsOperationCompleted == null)) {
            this.RetrieveProductComponentsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveProductComponentsOperationCompleted);
        }
        // The userState given here is the one the handler later reads from the event args.
        this.InvokeAsync("RetrieveProductComponents", new object[] {
                    _this}, this.RetrieveProductComponentsOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for RetrieveProductComponents completions.
    /// </summary>
    private void OnRetrieveProductComponentsOperationCompleted(object arg) {
        // Nothing is raised when no handler is attached.
        if ((this.RetrieveProductComponentsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveProductComponentsCompleted(this, new RetrieveProductComponentsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ServiceManagerServiceInfo[] QueryServiceList(ManagedObjectReference _this, string serviceName, [System.Xml.Serialization.XmlElementAttribute("location")] string[] location) {
        // serviceName is a single string element, while each entry of location becomes a repeated
        // location element; for example, three locations give three location elements after
        // serviceName.
        object[] results = this.Invoke("QueryServiceList", new object[] {
                    _this,
                    serviceName,
                    location});
        // The returned ServiceManagerServiceInfo array comes from index 0 of the results.
        return ((ServiceManagerServiceInfo[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryServiceList(ManagedObjectReference _this, string serviceName, string[] location, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form with the same argument order as the blocking call.
        return this.BeginInvoke("QueryServiceList", new object[] {
                    _this,
                    serviceName,
                    location}, callback, asyncState);
    }
    
    /// <remarks/>
    public ServiceManagerServiceInfo[] EndQueryServiceList(System.IAsyncResult asyncResult) {
        // Completes the call begun by BeginQueryServiceList and surfaces any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((ServiceManagerServiceInfo[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryServiceListAsync(ManagedObjectReference _this, string serviceName, string[] location) {
        // Null userState overload.
        this.QueryServiceListAsync(_this, serviceName, location, null);
    }
    
    /// <remarks/>
    public void QueryServiceListAsync(ManagedObjectReference _this, string serviceName, string[] location, object userState) {
        // Reuses one cached delegate for all QueryServiceList calls after the first.
        if ((this.QueryServiceListOperationCompleted == null)) {
            this.QueryServiceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryServiceListOperationCompleted);
        }
        // Queues the three-value request; the outcome arrives through QueryServiceListCompleted.
        this.InvokeAsync("QueryServiceList", new object[] {
                    _this,
                    serviceName,
                    location}, this.QueryServiceListOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the completion data into QueryServiceListCompletedEventArgs for subscribers.
    /// </summary>
    private void OnQueryServiceListOperationCompleted(object arg) {
        if ((this.QueryServiceListCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryServiceListCompleted(this, new QueryServiceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateServiceMessage(ManagedObjectReference _this, string message) {
        // No return attribute and a void signature: the results array from Invoke is ignored, and
        // success is signalled only by the absence of an exception.
        this.Invoke("UpdateServiceMessage", new object[] {
                    _this,
                    message});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateServiceMessage(ManagedObjectReference _this, string message, System.AsyncCallback callback, object asyncState) {
        // Starts the fire-and-wait form; EndUpdateServiceMessage must still be called to learn
        // whether it failed.
        return this.BeginInvoke("UpdateServiceMessage", new object[] {
                    _this,
                    message}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateServiceMessage(System.IAsyncResult asyncResult) {
        // Nothing is returned; the call exists to block until the request finishes and to rethrow
        // any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message) {
        // Forwards with a null userState.
        this.UpdateServiceMessageAsync(_this, message, null);
    }
    
    /// <remarks/>
    public void UpdateServiceMessageAsync(ManagedObjectReference _this, string message, object userState) {
        // Lazily creates and caches the UpdateServiceMessage completion delegate.
        if ((this.UpdateServiceMessageOperationCompleted == null)) {
            this.UpdateServiceMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateServiceMessageOperationCompleted);
        }
        // Queues the message update; completion is reported without any result value.
        this.InvokeAsync("UpdateServiceMessage", new object[] {
                    _this,
                    message}, this.UpdateServiceMessageOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for a void operation, so it needs no typed result class.
    /// </summary>
    private void OnUpdateServiceMessageOperationCompleted(object arg) {
        if ((this.UpdateServiceMessageCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Uses plain AsyncCompletedEventArgs and leaves Results out, since the operation
            // returns nothing; handlers see only error, cancellation and userState.
            this.UpdateServiceMessageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession LoginByToken(ManagedObjectReference _this, string locale) {
        // Only _this and locale are sent in the body; this method passes no other credential
        // argument.
        object[] results = this.Invoke("LoginByToken", new object[] {
                    _this,
                    locale});
        // The UserSession describing the new session is taken from index 0.
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLoginByToken(ManagedObjectReference _this, string locale, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; EndLoginByToken yields the same UserSession.
        return this.BeginInvoke("LoginByToken", new object[] {
                    _this,
                    locale}, callback, asyncState);
    }
    
    /// <remarks/>
    public UserSession EndLoginByToken(System.IAsyncResult asyncResult) {
        // Blocks until login finishes; a rejected login surfaces here as an exception.
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public void LoginByTokenAsync(ManagedObjectReference _this, string locale) {
        // Null userState overload.
        this.LoginByTokenAsync(_this, locale, null);
    }
    
    /// <remarks/>
    public void LoginByTokenAsync(ManagedObjectReference _this, string locale, object userState) {
        // Caches the LoginByToken completion delegate on first use.
        if ((this.LoginByTokenOperationCompleted == null)) {
            this.LoginByTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginByTokenOperationCompleted);
        }
        // Queues the login; the session arrives through LoginByTokenCompleted.
        this.InvokeAsync("LoginByToken", new object[] {
                    _this,
                    locale}, this.LoginByTokenOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay that wraps the completion data in LoginByTokenCompletedEventArgs.
    /// </summary>
    private void OnLoginByTokenOperationCompleted(object arg) {
        // Without a subscriber, the returned session and any login failure are dropped.
        if ((this.LoginByTokenCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LoginByTokenCompleted(this, new LoginByTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession Login(ManagedObjectReference _this, string userName, string password, string locale) {
        // userName, password and locale are written as body elements in this order, after _this,
        // exactly as passed, with no transformation in this method.
        object[] results = this.Invoke("Login", new object[] {
                    _this,
                    userName,
                    password,
                    locale});
        // On success, index 0 holds the UserSession; a failed login throws from Invoke instead of
        // returning.
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLogin(ManagedObjectReference _this, string userName, string password, string locale, System.AsyncCallback callback, object asyncState) {
        // Same four values as the blocking login, sent without waiting.
        return this.BeginInvoke("Login", new object[] {
                    _this,
                    userName,
                    password,
                    locale}, callback, asyncState);
    }
    
    /// <remarks/>
    public UserSession EndLogin(System.IAsyncResult asyncResult) {
        // Completes the asynchronous login and rethrows a failure raised by the server.
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale) {
        // Null userState overload.
        this.LoginAsync(_this, userName, password, locale, null);
    }
    
    /// <remarks/>
    public void LoginAsync(ManagedObjectReference _this, string userName, string password, string locale, object userState) {
        // Caches the Login completion delegate once for reuse.
        if ((this.LoginOperationCompleted == null)) {
            this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
        }
        // Queues the login request; the result and any failure come through LoginCompleted.
        this.InvokeAsync("Login", new object[] {
                    _this,
                    userName,
                    password,
                    locale}, this.LoginOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for Login completions.
    /// </summary>
    private void OnLoginOperationCompleted(object arg) {
        if ((this.LoginCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Builds LoginCompletedEventArgs from the raw results so the handler can read the
            // session.
            this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession LoginBySSPI(ManagedObjectReference _this, string base64Token, string locale) {
        // base64Token is sent as the string it already is; this method does no encoding or
        // checking of it.
        object[] results = this.Invoke("LoginBySSPI", new object[] {
                    _this,
                    base64Token,
                    locale});
        // The resulting UserSession is cast from index 0.
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLoginBySSPI(ManagedObjectReference _this, string base64Token, string locale, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form with the same argument order.
        return this.BeginInvoke("LoginBySSPI", new object[] {
                    _this,
                    base64Token,
                    locale}, callback, asyncState);
    }
    
    /// <remarks/>
    public UserSession EndLoginBySSPI(System.IAsyncResult asyncResult) {
        // Waits for the matching Begin call and rethrows its failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale) {
        // Null userState overload.
        this.LoginBySSPIAsync(_this, base64Token, locale, null);
    }
    
    /// <remarks/>
    public void LoginBySSPIAsync(ManagedObjectReference _this, string base64Token, string locale, object userState) {
        // Caches the LoginBySSPI completion delegate on first use.
        if ((this.LoginBySSPIOperationCompleted == null)) {
            this.LoginBySSPIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginBySSPIOperationCompleted);
        }
        // Queues the request; the outcome arrives through LoginBySSPICompleted.
        this.InvokeAsync("LoginBySSPI", new object[] {
                    _this,
                    base64Token,
                    locale}, this.LoginBySSPIOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay that wraps the completion data for LoginBySSPI handlers.
    /// </summary>
    private void OnLoginBySSPIOperationCompleted(object arg) {
        if ((this.LoginBySSPICompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LoginBySSPICompleted(this, new LoginBySSPICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Logout(ManagedObjectReference _this) {
        // Void call that sends only _this; the results array is ignored.
        this.Invoke("Logout", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLogout(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the request; EndLogout must be called to see any error.
        return this.BeginInvoke("Logout", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndLogout(System.IAsyncResult asyncResult) {
        // Blocks until the request completes and rethrows any failure.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void LogoutAsync(ManagedObjectReference _this) {
        // Null userState overload.
        this.LogoutAsync(_this, null);
    }
    
    /// <remarks/>
    public void LogoutAsync(ManagedObjectReference _this, object userState) {
        // Caches the Logout completion delegate once.
        if ((this.LogoutOperationCompleted == null)) {
            this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
        }
        // Queues the request; the event reports only error, cancellation and userState.
        this.InvokeAsync("Logout", new object[] {
                    _this}, this.LogoutOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for a void operation, so plain AsyncCompletedEventArgs is enough.
    /// </summary>
    private void OnLogoutOperationCompleted(object arg) {
        if ((this.LogoutCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public SessionManagerLocalTicket AcquireLocalTicket(ManagedObjectReference _this, string userName) {
        // userName is the only value sent besides _this.
        object[] results = this.Invoke("AcquireLocalTicket", new object[] {
                    _this,
                    userName});
        // Index 0 holds the SessionManagerLocalTicket read from returnval.
        return ((SessionManagerLocalTicket)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAcquireLocalTicket(ManagedObjectReference _this, string userName, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; EndAcquireLocalTicket returns the same ticket type.
        return this.BeginInvoke("AcquireLocalTicket", new object[] {
                    _this,
                    userName}, callback, asyncState);
    }
    
    /// <remarks/>
    public SessionManagerLocalTicket EndAcquireLocalTicket(System.IAsyncResult asyncResult) {
        // Blocks until completion and rethrows any remote failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((SessionManagerLocalTicket)(results[0]));
    }
    
    /// <remarks/>
    public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName) {
        // Null userState overload.
        this.AcquireLocalTicketAsync(_this, userName, null);
    }
    
    /// <remarks/>
    public void AcquireLocalTicketAsync(ManagedObjectReference _this, string userName, object userState) {
        // Lazily caches the AcquireLocalTicket completion delegate.
        if ((this.AcquireLocalTicketOperationCompleted == null)) {
            this.AcquireLocalTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireLocalTicketOperationCompleted);
        }
        // Queues the request; the ticket arrives through AcquireLocalTicketCompleted.
        this.InvokeAsync("AcquireLocalTicket", new object[] {
                    _this,
                    userName}, this.AcquireLocalTicketOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the completion data into AcquireLocalTicketCompletedEventArgs.
    /// </summary>
    private void OnAcquireLocalTicketOperationCompleted(object arg) {
        if ((this.AcquireLocalTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AcquireLocalTicketCompleted(this, new AcquireLocalTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public SessionManagerGenericServiceTicket AcquireGenericServiceTicket(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec) {
        // spec is serialized as a nested element with its own members; only _this and spec form
        // the body.
        object[] results = this.Invoke("AcquireGenericServiceTicket", new object[] {
                    _this,
                    spec});
        // The generic service ticket is cast from index 0.
        return ((SessionManagerGenericServiceTicket)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginAcquireGenericServiceTicket(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec, System.AsyncCallback callback, object asyncState) {
        // Same two values, sent without waiting.
        return this.BeginInvoke("AcquireGenericServiceTicket", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public SessionManagerGenericServiceTicket EndAcquireGenericServiceTicket(System.IAsyncResult asyncResult) {
        // Completes the call and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        return ((SessionManagerGenericServiceTicket)(results[0]));
    }
    
    /// <remarks/>
    public void AcquireGenericServiceTicketAsync(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec) {
        // Null userState overload.
        this.AcquireGenericServiceTicketAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void AcquireGenericServiceTicketAsync(ManagedObjectReference _this, SessionManagerServiceRequestSpec spec, object userState) {
        // Caches the AcquireGenericServiceTicket completion delegate once.
        if ((this.AcquireGenericServiceTicketOperationCompleted == null)) {
            this.AcquireGenericServiceTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireGenericServiceTicketOperationCompleted);
        }
        // Queues the request; the ticket arrives through AcquireGenericServiceTicketCompleted.
        this.InvokeAsync("AcquireGenericServiceTicket", new object[] {
                    _this,
                    spec}, this.AcquireGenericServiceTicketOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay that wraps the result for AcquireGenericServiceTicket handlers.
    /// </summary>
    private void OnAcquireGenericServiceTicketOperationCompleted(object arg) {
        if ((this.AcquireGenericServiceTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AcquireGenericServiceTicketCompleted(this, new AcquireGenericServiceTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void TerminateSession(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("sessionId")] string[] sessionId) {
        // Each entry of sessionId becomes its own repeated sessionId element, so two IDs give two
        // sibling elements in a single request; the call is void, so success means no exception.
        this.Invoke("TerminateSession", new object[] {
                    _this,
                    sessionId});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginTerminateSession(ManagedObjectReference _this, string[] sessionId, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form with the same array mapping.
        return this.BeginInvoke("TerminateSession", new object[] {
                    _this,
                    sessionId}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndTerminateSession(System.IAsyncResult asyncResult) {
        // Waits and rethrows any failure; there is no return value.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId) {
        // Null userState overload.
        this.TerminateSessionAsync(_this, sessionId, null);
    }
    
    /// <remarks/>
    public void TerminateSessionAsync(ManagedObjectReference _this, string[] sessionId, object userState) {
        // Caches the TerminateSession completion delegate on first use.
        if ((this.TerminateSessionOperationCompleted == null)) {
            this.TerminateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateSessionOperationCompleted);
        }
        // Queues the request; completion is reported without any result.
        this.InvokeAsync("TerminateSession", new object[] {
                    _this,
                    sessionId}, this.TerminateSessionOperationCompleted, userState);
    }
    
    /// <summary>
    /// Void-operation relay using plain AsyncCompletedEventArgs.
    /// </summary>
    private void OnTerminateSessionOperationCompleted(object arg) {
        if ((this.TerminateSessionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.TerminateSessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetLocale(ManagedObjectReference _this, string locale) {
        // Sends locale for the session named by _this; void, so the results array is ignored.
        this.Invoke("SetLocale", new object[] {
                    _this,
                    locale});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetLocale(ManagedObjectReference _this, string locale, System.AsyncCallback callback, object asyncState) {
        // Starts the request; EndSetLocale reports failure.
        return this.BeginInvoke("SetLocale", new object[] {
                    _this,
                    locale}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetLocale(System.IAsyncResult asyncResult) {
        // Blocks until the call completes and rethrows any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetLocaleAsync(ManagedObjectReference _this, string locale) {
        // Null userState overload.
        this.SetLocaleAsync(_this, locale, null);
    }
    
    /// <remarks/>
    public void SetLocaleAsync(ManagedObjectReference _this, string locale, object userState) {
        // Caches the SetLocale completion delegate once.
        if ((this.SetLocaleOperationCompleted == null)) {
            this.SetLocaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLocaleOperationCompleted);
        }
        // Queues the request; the event carries only status and userState.
        this.InvokeAsync("SetLocale", new object[] {
                    _this,
                    locale}, this.SetLocaleOperationCompleted, userState);
    }
    
    /// <summary>
    /// Relay for SetLocale, a void operation with no result to pass on.
    /// </summary>
    private void OnSetLocaleOperationCompleted(object arg) {
        if ((this.SetLocaleCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetLocaleCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession LoginExtensionBySubjectName(ManagedObjectReference _this, string extensionKey, string locale) {
        // extensionKey and locale follow _this in parameter order; nothing else is sent.
        object[] results = this.Invoke("LoginExtensionBySubjectName", new object[] {
                    _this,
                    extensionKey,
                    locale});
        // Index 0 holds the UserSession; a failure throws from Invoke instead.
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginLoginExtensionBySubjectName(ManagedObjectReference _this, string extensionKey, string locale, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; EndLoginExtensionBySubjectName yields the session.
        return this.BeginInvoke("LoginExtensionBySubjectName", new object[] {
                    _this,
                    extensionKey,
                    locale}, callback, asyncState);
    }
    
    /// <remarks/>
    public UserSession EndLoginExtensionBySubjectName(System.IAsyncResult asyncResult) {
        // Waits for the matching Begin call and rethrows any failure.
        object[] results = this.EndInvoke(asyncResult);
        // Same index-0 cast to UserSession as the blocking call.
        return ((UserSession)(results[0]));
    }
    
    /// <remarks/>
    public void LoginExtensionBySubjectNameAsync(ManagedObjectReference _this, string extensionKey, string locale) {
        // Forwards with a null userState.
        this.LoginExtensionBySubjectNameAsync(_this, extensionKey, locale, null);
    }
    
    /// <remarks/>
    public void LoginExtensionBySubjectNameAsync(ManagedObjectReference _this, string extensionKey, string locale, object userState) {
        // Creates the completion delegate on the first Async call and reuses it afterwards.
        if ((this.LoginExtensionBySubjectNameOperationCompleted == null)) {
            this.LoginExtensionBySubjectNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginExtensionBySubjectNameOperationCompleted);
        }
        // Queues the login and returns immediately; the outcome is delivered through the cached
        // delegate on the captured context.
        this.InvokeAsync("LoginExtensionBySubjectName", new object[] {
                    _this,
                    extensionKey,
                    locale}, this.LoginExtensionBySubjectNameOperationCompleted, userState);
    }
}
