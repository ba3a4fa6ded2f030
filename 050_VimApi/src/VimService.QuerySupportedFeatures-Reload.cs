/*
 * Client-side SOAP proxy methods for license operations of a vim25 web service, each routed
 * through the SoapHttpClientProtocol base class. Most operations come in three forms: a blocking
 * method that calls Invoke and casts the first result, a Begin/End pair over BeginInvoke and
 * EndInvoke, and an event-based Async method that calls InvokeAsync. The Async form uses a
 * per-operation SendOrPostCallback field that is created on first use and then reused. That field
 * points at a private handler that turns the base class's InvokeCompletedEventArgs into the
 * operation's completed event, raised only when a handler is subscribed. The SoapDocumentMethod
 * attribute on each blocking method sets the SOAPAction, namespaces and wrapped literal encoding.
 * The operation name string passed to the base class must equal that method's name so the base
 * class can find this metadata.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 1591

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Completion delegate handed to InvokeAsync for QuerySupportedFeatures. It stays null until
    /// the first QuerySupportedFeaturesAsync call creates it, and that single instance is then
    /// reused by later calls on this proxy.
    /// </summary>
    private System.Threading.SendOrPostCallback QuerySupportedFeaturesOperationCompleted;
    
    /// <summary>
    /// Lazily created completion delegate for QueryLicenseSourceAvailabilityAsync, bound to
    /// OnQueryLicenseSourceAvailabilityOperationCompleted on first use.
    /// </summary>
    private System.Threading.SendOrPostCallback QueryLicenseSourceAvailabilityOperationCompleted;
    
    /// <summary>
    /// Completion delegate for QueryLicenseUsageAsync; null until the first asynchronous call of
    /// that operation.
    /// </summary>
    private System.Threading.SendOrPostCallback QueryLicenseUsageOperationCompleted;
    
    /// <summary>
    /// Completion delegate for SetLicenseEditionAsync. Its handler reports only error, cancellation
    /// and user state, because the operation returns nothing.
    /// </summary>
    private System.Threading.SendOrPostCallback SetLicenseEditionOperationCompleted;
    
    /// <summary>
    /// Completion delegate for CheckLicenseFeatureAsync. Its handler passes the boolean reply on
    /// through CheckLicenseFeatureCompletedEventArgs.
    /// </summary>
    private System.Threading.SendOrPostCallback CheckLicenseFeatureOperationCompleted;
    
    /// <summary>
    /// Completion delegate for EnableFeatureAsync, created on first use.
    /// </summary>
    private System.Threading.SendOrPostCallback EnableFeatureOperationCompleted;
    
    /// <summary>
    /// Completion delegate for DisableFeatureAsync, created on first use.
    /// </summary>
    private System.Threading.SendOrPostCallback DisableFeatureOperationCompleted;
    
    /// <summary>
    /// Completion delegate for ConfigureLicenseSourceAsync. That operation has no return value, so
    /// its handler builds plain AsyncCompletedEventArgs.
    /// </summary>
    private System.Threading.SendOrPostCallback ConfigureLicenseSourceOperationCompleted;
    
    /// <summary>
    /// Completion delegate for UpdateLicenseAsync, whose handler carries a
    /// LicenseManagerLicenseInfo result.
    /// </summary>
    private System.Threading.SendOrPostCallback UpdateLicenseOperationCompleted;
    
    /// <summary>
    /// Completion delegate for AddLicenseAsync, whose handler carries a LicenseManagerLicenseInfo
    /// result.
    /// </summary>
    private System.Threading.SendOrPostCallback AddLicenseOperationCompleted;
    
    /// <summary>
    /// Completion delegate for RemoveLicenseAsync; the result-less operation reports only error,
    /// cancellation and state.
    /// </summary>
    private System.Threading.SendOrPostCallback RemoveLicenseOperationCompleted;
    
    /// <summary>
    /// Completion delegate for DecodeLicenseAsync, created on first use.
    /// </summary>
    private System.Threading.SendOrPostCallback DecodeLicenseOperationCompleted;
    
    /// <summary>
    /// Completion delegate for UpdateLicenseLabelAsync; the operation returns nothing.
    /// </summary>
    private System.Threading.SendOrPostCallback UpdateLicenseLabelOperationCompleted;
    
    /// <summary>
    /// Completion delegate for RemoveLicenseLabelAsync; the operation returns nothing.
    /// </summary>
    private System.Threading.SendOrPostCallback RemoveLicenseLabelOperationCompleted;
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseFeatureInfo[] QuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host) {
        // The base class serializes this array by position against the method's parameter list, so
        // _this must come first and host second. A SOAP fault from the server surfaces here as an
        // exception, not as a returned value.
        object[] results = this.Invoke("QuerySupportedFeatures", new object[] {
                    _this,
                    host});
        // results[0] holds the deserialized "returnval" element. For example, a reply listing
        // three features yields results = { LicenseFeatureInfo[3] }, and this cast returns that
        // array.
        return ((LicenseFeatureInfo[])(results[0]));
    }
    
    /// <summary>
    /// Starts the same request without blocking. The callback runs when the reply arrives, and
    /// asyncState is exposed again through the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginQuerySupportedFeatures(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QuerySupportedFeatures", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <summary>
    /// Takes the IAsyncResult returned by BeginQuerySupportedFeatures. It waits if the call is
    /// still running and rethrows any failure from the call before the cast is reached.
    /// </summary>
    public LicenseFeatureInfo[] EndQuerySupportedFeatures(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseFeatureInfo[])(results[0]));
    }
    
    /// <summary>
    /// Forwards with a null user state. Completion events from several overlapping calls made this
    /// way cannot be told apart by UserState.
    /// </summary>
    public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QuerySupportedFeaturesAsync(_this, host, null);
    }
    
    /// <summary>
    /// Event-based variant. InvokeAsync captures the caller's synchronization context, so the
    /// completed event is raised through it, for example on the UI thread of a UI application.
    /// userState comes back in the event args to match a reply to its request.
    /// </summary>
    public void QuerySupportedFeaturesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // Creates the delegate only once. Every later call reuses the same instance, which still
        // targets this proxy's handler.
        if ((this.QuerySupportedFeaturesOperationCompleted == null)) {
            this.QuerySupportedFeaturesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySupportedFeaturesOperationCompleted);
        }
        this.InvokeAsync("QuerySupportedFeatures", new object[] {
                    _this,
                    host}, this.QuerySupportedFeaturesOperationCompleted, userState);
    }
    
    /// <summary>
    /// Invoked through the stored delegate when the call ends, with the base class's
    /// InvokeCompletedEventArgs as arg. If nothing is subscribed, the outcome, including any error,
    /// is dropped silently.
    /// </summary>
    private void OnQuerySupportedFeaturesOperationCompleted(object arg) {
        if ((this.QuerySupportedFeaturesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Repackages Results, Error, Cancelled and UserState into the operation-specific args
            // type so subscribers can read a typed result instead of an object array.
            this.QuerySupportedFeaturesCompleted(this, new QuerySupportedFeaturesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same action, namespaces and wrapped literal binding as the other operations. The reply's
    /// value is read from its "returnval" element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseAvailabilityInfo[] QueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host) {
        // Arguments go in declared order, the managed object reference first and the host second,
        // matching the parameter list the serializer walks.
        object[] results = this.Invoke("QueryLicenseSourceAvailability", new object[] {
                    _this,
                    host});
        // Casts the first result to LicenseAvailabilityInfo[]. A type mismatch between the reply
        // and this cast throws InvalidCastException here.
        return ((LicenseAvailabilityInfo[])(results[0]));
    }
    
    /// <summary>
    /// Non-blocking start. The returned IAsyncResult must later be passed to
    /// EndQueryLicenseSourceAvailability to collect the result.
    /// </summary>
    public System.IAsyncResult BeginQueryLicenseSourceAvailability(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryLicenseSourceAvailability", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call started by BeginQueryLicenseSourceAvailability, rethrowing its error if
    /// it failed, then casts the first result.
    /// </summary>
    public LicenseAvailabilityInfo[] EndQueryLicenseSourceAvailability(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseAvailabilityInfo[])(results[0]));
    }
    
    /// <summary>
    /// Overload that supplies a null user state.
    /// </summary>
    public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryLicenseSourceAvailabilityAsync(_this, host, null);
    }
    
    /// <summary>
    /// Runs the operation through InvokeAsync. The result arrives through the
    /// QueryLicenseSourceAvailabilityCompleted event instead of a return value.
    /// </summary>
    public void QueryLicenseSourceAvailabilityAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // Lazily binds the handler on the first asynchronous call so no delegate is allocated on
        // later calls.
        if ((this.QueryLicenseSourceAvailabilityOperationCompleted == null)) {
            this.QueryLicenseSourceAvailabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseSourceAvailabilityOperationCompleted);
        }
        this.InvokeAsync("QueryLicenseSourceAvailability", new object[] {
                    _this,
                    host}, this.QueryLicenseSourceAvailabilityOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion target for the asynchronous call. It raises the event only if a handler is
    /// attached.
    /// </summary>
    private void OnQueryLicenseSourceAvailabilityOperationCompleted(object arg) {
        if ((this.QueryLicenseSourceAvailabilityCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the raw completion data in QueryLicenseSourceAvailabilityCompletedEventArgs,
            // which exposes the typed availability array.
            this.QueryLicenseSourceAvailabilityCompleted(this, new QueryLicenseSourceAvailabilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding metadata for QueryLicenseUsage. Unlike the two queries above, the returnval element
    /// here is a single object rather than an array.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseUsageInfo QueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host) {
        // Blocking call with the same two-argument shape, _this then host.
        object[] results = this.Invoke("QueryLicenseUsage", new object[] {
                    _this,
                    host});
        // Casts the first result to a single LicenseUsageInfo.
        return ((LicenseUsageInfo)(results[0]));
    }
    
    /// <summary>
    /// Starts QueryLicenseUsage asynchronously; pair it with EndQueryLicenseUsage.
    /// </summary>
    public System.IAsyncResult BeginQueryLicenseUsage(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryLicenseUsage", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the asynchronous call, surfacing any exception from it, and returns the single
    /// usage object.
    /// </summary>
    public LicenseUsageInfo EndQueryLicenseUsage(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseUsageInfo)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryLicenseUsageAsync(_this, host, null);
    }
    
    /// <summary>
    /// Event-based start. Completion is reported through QueryLicenseUsageCompleted on the captured
    /// synchronization context.
    /// </summary>
    public void QueryLicenseUsageAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // First-use creation of the completion delegate for this operation.
        if ((this.QueryLicenseUsageOperationCompleted == null)) {
            this.QueryLicenseUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLicenseUsageOperationCompleted);
        }
        this.InvokeAsync("QueryLicenseUsage", new object[] {
                    _this,
                    host}, this.QueryLicenseUsageOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the base class completion data into the event for this operation when a subscriber
    /// exists.
    /// </summary>
    private void OnQueryLicenseUsageOperationCompleted(object arg) {
        if ((this.QueryLicenseUsageCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes Results through so subscribers of QueryLicenseUsageCompleted can read the
            // typed usage result.
            this.QueryLicenseUsageCompleted(this, new QueryLicenseUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// No return attribute: the operation has no reply value, so only its success or fault matters
    /// to the caller.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        // The results array is not read. A SOAP fault thrown by Invoke is the only way a failed
        // edition change shows up.
        this.Invoke("SetLicenseEdition", new object[] {
                    _this,
                    host,
                    featureKey});
    }
    
    /// <summary>
    /// Three arguments, ordered _this, host, featureKey, as in the blocking method.
    /// </summary>
    public System.IAsyncResult BeginSetLicenseEdition(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetLicenseEdition", new object[] {
                    _this,
                    host,
                    featureKey}, callback, asyncState);
    }
    
    /// <summary>
    /// EndInvoke is called only to finish the call and rethrow any failure. There is no value to
    /// return.
    /// </summary>
    public void EndSetLicenseEdition(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        this.SetLicenseEditionAsync(_this, host, featureKey, null);
    }
    
    /// <summary>
    /// Event-based start for a result-less operation; completion reports success, error or
    /// cancellation only.
    /// </summary>
    public void SetLicenseEditionAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
        // Creates the handler delegate once and reuses it afterwards.
        if ((this.SetLicenseEditionOperationCompleted == null)) {
            this.SetLicenseEditionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetLicenseEditionOperationCompleted);
        }
        this.InvokeAsync("SetLicenseEdition", new object[] {
                    _this,
                    host,
                    featureKey}, this.SetLicenseEditionOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises SetLicenseEditionCompleted when a subscriber exists; otherwise the completion,
    /// including errors, goes unseen.
    /// </summary>
    private void OnSetLicenseEditionOperationCompleted(object arg) {
        if ((this.SetLicenseEditionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Uses plain AsyncCompletedEventArgs because there is no Results array to expose.
            this.SetLicenseEditionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for CheckLicenseFeature, whose returnval element carries a boolean.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool CheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        // Sends _this, host and featureKey in that order.
        object[] results = this.Invoke("CheckLicenseFeature", new object[] {
                    _this,
                    host,
                    featureKey});
        // Unboxes the first result to bool; the reply's returnval decides true or false.
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of the feature check.
    /// </summary>
    public System.IAsyncResult BeginCheckLicenseFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckLicenseFeature", new object[] {
                    _this,
                    host,
                    featureKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the check, rethrows any failure and unboxes the boolean result.
    /// </summary>
    public bool EndCheckLicenseFeature(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        this.CheckLicenseFeatureAsync(_this, host, featureKey, null);
    }
    
    /// <summary>
    /// Event-based feature check. The boolean arrives through CheckLicenseFeatureCompleted.
    /// </summary>
    public void CheckLicenseFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
        // Lazy delegate creation shared by all later CheckLicenseFeatureAsync calls on this proxy.
        if ((this.CheckLicenseFeatureOperationCompleted == null)) {
            this.CheckLicenseFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckLicenseFeatureOperationCompleted);
        }
        this.InvokeAsync("CheckLicenseFeature", new object[] {
                    _this,
                    host,
                    featureKey}, this.CheckLicenseFeatureOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler. It reads the base class args only when a subscriber is present.
    /// </summary>
    private void OnCheckLicenseFeatureOperationCompleted(object arg) {
        if ((this.CheckLicenseFeatureCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed args let subscribers read the boolean result without unboxing Results
            // themselves.
            this.CheckLicenseFeatureCompleted(this, new CheckLicenseFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for EnableFeature, which also returns a boolean in returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool EnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        // Arguments follow the parameter order _this, host, featureKey.
        object[] results = this.Invoke("EnableFeature", new object[] {
                    _this,
                    host,
                    featureKey});
        // Unboxes the boolean returned by the server.
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of EnableFeature; collect the result with EndEnableFeature.
    /// </summary>
    public System.IAsyncResult BeginEnableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnableFeature", new object[] {
                    _this,
                    host,
                    featureKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for or completes the call, rethrows its error and unboxes the boolean.
    /// </summary>
    public bool EndEnableFeature(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        this.EnableFeatureAsync(_this, host, featureKey, null);
    }
    
    /// <summary>
    /// Event-based EnableFeature, reported through EnableFeatureCompleted.
    /// </summary>
    public void EnableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
        // First-use creation of the completion delegate.
        if ((this.EnableFeatureOperationCompleted == null)) {
            this.EnableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableFeatureOperationCompleted);
        }
        this.InvokeAsync("EnableFeature", new object[] {
                    _this,
                    host,
                    featureKey}, this.EnableFeatureOperationCompleted, userState);
    }
    
    /// <summary>
    /// Fires EnableFeatureCompleted only when a handler is attached.
    /// </summary>
    private void OnEnableFeatureOperationCompleted(object arg) {
        if ((this.EnableFeatureCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Wraps the raw results so the boolean can be read in a typed way.
            this.EnableFeatureCompleted(this, new EnableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for DisableFeature. Its shape mirrors EnableFeature, with a boolean returnval.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool DisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        // Sends _this, host and featureKey positionally.
        object[] results = this.Invoke("DisableFeature", new object[] {
                    _this,
                    host,
                    featureKey});
        // Unboxes the boolean reply.
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of DisableFeature.
    /// </summary>
    public System.IAsyncResult BeginDisableFeature(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DisableFeature", new object[] {
                    _this,
                    host,
                    featureKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call and returns its boolean, rethrowing any failure first.
    /// </summary>
    public bool EndDisableFeature(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey) {
        this.DisableFeatureAsync(_this, host, featureKey, null);
    }
    
    /// <summary>
    /// Event-based DisableFeature, completed through DisableFeatureCompleted.
    /// </summary>
    public void DisableFeatureAsync(ManagedObjectReference _this, ManagedObjectReference host, string featureKey, object userState) {
        // Lazy creation of this operation's delegate.
        if ((this.DisableFeatureOperationCompleted == null)) {
            this.DisableFeatureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableFeatureOperationCompleted);
        }
        this.InvokeAsync("DisableFeature", new object[] {
                    _this,
                    host,
                    featureKey}, this.DisableFeatureOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler; skipped work when there are no subscribers.
    /// </summary>
    private void OnDisableFeatureOperationCompleted(object arg) {
        if ((this.DisableFeatureCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed event args carrying the boolean result.
            this.DisableFeatureCompleted(this, new DisableFeatureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for a result-less operation that takes a LicenseSource object as its third argument.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void ConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
        // licenseSource is serialized as an element of the request wrapper after _this and host.
        // No reply value is read.
        this.Invoke("ConfigureLicenseSource", new object[] {
                    _this,
                    host,
                    licenseSource});
    }
    
    /// <summary>
    /// Asynchronous start; the same three arguments are passed in the same order.
    /// </summary>
    public System.IAsyncResult BeginConfigureLicenseSource(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ConfigureLicenseSource", new object[] {
                    _this,
                    host,
                    licenseSource}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the call only to surface errors.
    /// </summary>
    public void EndConfigureLicenseSource(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource) {
        this.ConfigureLicenseSourceAsync(_this, host, licenseSource, null);
    }
    
    /// <summary>
    /// Event-based variant of ConfigureLicenseSource.
    /// </summary>
    public void ConfigureLicenseSourceAsync(ManagedObjectReference _this, ManagedObjectReference host, LicenseSource licenseSource, object userState) {
        // Creates the delegate on first use.
        if ((this.ConfigureLicenseSourceOperationCompleted == null)) {
            this.ConfigureLicenseSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureLicenseSourceOperationCompleted);
        }
        this.InvokeAsync("ConfigureLicenseSource", new object[] {
                    _this,
                    host,
                    licenseSource}, this.ConfigureLicenseSourceOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises ConfigureLicenseSourceCompleted if anyone subscribed.
    /// </summary>
    private void OnConfigureLicenseSourceOperationCompleted(object arg) {
        if ((this.ConfigureLicenseSourceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs, since the operation returns nothing.
            this.ConfigureLicenseSourceCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for UpdateLicense. It has no host argument, and its labels parameter is marked so
    /// that each KeyValue is written as its own repeated "labels" element directly in the request
    /// wrapper, not under an array container.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseManagerLicenseInfo UpdateLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
        // Arguments are _this, licenseKey and labels, in the method's declared order.
        object[] results = this.Invoke("UpdateLicense", new object[] {
                    _this,
                    licenseKey,
                    labels});
        // Casts the first result to the license info object sent back in returnval.
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start. The XML layout of labels still follows the attribute on the blocking
    /// UpdateLicense, because metadata is found by operation name.
    /// </summary>
    public System.IAsyncResult BeginUpdateLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateLicense", new object[] {
                    _this,
                    licenseKey,
                    labels}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call, rethrows any failure and casts the returned license info.
    /// </summary>
    public LicenseManagerLicenseInfo EndUpdateLicense(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
        this.UpdateLicenseAsync(_this, licenseKey, labels, null);
    }
    
    /// <summary>
    /// Event-based UpdateLicense, reported through UpdateLicenseCompleted.
    /// </summary>
    public void UpdateLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
        // Creates the delegate once per proxy.
        if ((this.UpdateLicenseOperationCompleted == null)) {
            this.UpdateLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseOperationCompleted);
        }
        this.InvokeAsync("UpdateLicense", new object[] {
                    _this,
                    licenseKey,
                    labels}, this.UpdateLicenseOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the asynchronous update.
    /// </summary>
    private void OnUpdateLicenseOperationCompleted(object arg) {
        if ((this.UpdateLicenseCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed args expose the returned LicenseManagerLicenseInfo.
            this.UpdateLicenseCompleted(this, new UpdateLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for AddLicense. Its parameters and return type match UpdateLicense, including the
    /// repeated "labels" elements.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseManagerLicenseInfo AddLicense(ManagedObjectReference _this, string licenseKey, [System.Xml.Serialization.XmlElementAttribute("labels")] KeyValue[] labels) {
        // Sends _this, licenseKey and labels in order.
        object[] results = this.Invoke("AddLicense", new object[] {
                    _this,
                    licenseKey,
                    labels});
        // Returns the license info from returnval.
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of AddLicense.
    /// </summary>
    public System.IAsyncResult BeginAddLicense(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddLicense", new object[] {
                    _this,
                    licenseKey,
                    labels}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call and casts the license info, rethrowing any failure.
    /// </summary>
    public LicenseManagerLicenseInfo EndAddLicense(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels) {
        this.AddLicenseAsync(_this, licenseKey, labels, null);
    }
    
    /// <summary>
    /// Event-based AddLicense, reported through AddLicenseCompleted.
    /// </summary>
    public void AddLicenseAsync(ManagedObjectReference _this, string licenseKey, KeyValue[] labels, object userState) {
        // First-use delegate creation.
        if ((this.AddLicenseOperationCompleted == null)) {
            this.AddLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLicenseOperationCompleted);
        }
        this.InvokeAsync("AddLicense", new object[] {
                    _this,
                    licenseKey,
                    labels}, this.AddLicenseOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises AddLicenseCompleted when subscribed.
    /// </summary>
    private void OnAddLicenseOperationCompleted(object arg) {
        if ((this.AddLicenseCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed args carrying the license info result.
            this.AddLicenseCompleted(this, new AddLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for RemoveLicense, which takes only the object reference and key and returns
    /// nothing.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveLicense(ManagedObjectReference _this, string licenseKey) {
        // Result array ignored; failure is signalled only by an exception from Invoke.
        this.Invoke("RemoveLicense", new object[] {
                    _this,
                    licenseKey});
    }
    
    /// <summary>
    /// Asynchronous start with the two arguments in declared order.
    /// </summary>
    public System.IAsyncResult BeginRemoveLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveLicense", new object[] {
                    _this,
                    licenseKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call to surface any error.
    /// </summary>
    public void EndRemoveLicense(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey) {
        this.RemoveLicenseAsync(_this, licenseKey, null);
    }
    
    /// <summary>
    /// Event-based RemoveLicense, reported through RemoveLicenseCompleted.
    /// </summary>
    public void RemoveLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
        // Lazy delegate creation.
        if ((this.RemoveLicenseOperationCompleted == null)) {
            this.RemoveLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseOperationCompleted);
        }
        this.InvokeAsync("RemoveLicense", new object[] {
                    _this,
                    licenseKey}, this.RemoveLicenseOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the result-less removal.
    /// </summary>
    private void OnRemoveLicenseOperationCompleted(object arg) {
        if ((this.RemoveLicenseCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // AsyncCompletedEventArgs carries only error, cancellation and state.
            this.RemoveLicenseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for DecodeLicense, which sends a key and reads back license info.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public LicenseManagerLicenseInfo DecodeLicense(ManagedObjectReference _this, string licenseKey) {
        // Two arguments, _this then licenseKey.
        object[] results = this.Invoke("DecodeLicense", new object[] {
                    _this,
                    licenseKey});
        // Casts the first result to the decoded license info.
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Asynchronous start of DecodeLicense.
    /// </summary>
    public System.IAsyncResult BeginDecodeLicense(ManagedObjectReference _this, string licenseKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DecodeLicense", new object[] {
                    _this,
                    licenseKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call, rethrows any failure and returns the decoded info.
    /// </summary>
    public LicenseManagerLicenseInfo EndDecodeLicense(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((LicenseManagerLicenseInfo)(results[0]));
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey) {
        this.DecodeLicenseAsync(_this, licenseKey, null);
    }
    
    /// <summary>
    /// Event-based DecodeLicense, reported through DecodeLicenseCompleted.
    /// </summary>
    public void DecodeLicenseAsync(ManagedObjectReference _this, string licenseKey, object userState) {
        // Creates the delegate on the first asynchronous call.
        if ((this.DecodeLicenseOperationCompleted == null)) {
            this.DecodeLicenseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDecodeLicenseOperationCompleted);
        }
        this.InvokeAsync("DecodeLicense", new object[] {
                    _this,
                    licenseKey}, this.DecodeLicenseOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises DecodeLicenseCompleted only when a handler is attached.
    /// </summary>
    private void OnDecodeLicenseOperationCompleted(object arg) {
        if ((this.DecodeLicenseCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Typed args expose the decoded LicenseManagerLicenseInfo.
            this.DecodeLicenseCompleted(this, new DecodeLicenseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for UpdateLicenseLabel: four string-typed arguments after the reference and no reply
    /// value.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
        // Order matters here: licenseKey, labelKey and labelValue are all strings, so swapping
        // them still compiles but sends the wrong values.
        this.Invoke("UpdateLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey,
                    labelValue});
    }
    
    /// <summary>
    /// Asynchronous start with the same four arguments in the same order.
    /// </summary>
    public System.IAsyncResult BeginUpdateLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey,
                    labelValue}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call to surface any error; nothing is returned.
    /// </summary>
    public void EndUpdateLicenseLabel(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue) {
        this.UpdateLicenseLabelAsync(_this, licenseKey, labelKey, labelValue, null);
    }
    
    /// <summary>
    /// Event-based UpdateLicenseLabel, reported through UpdateLicenseLabelCompleted.
    /// </summary>
    public void UpdateLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, string labelValue, object userState) {
        // Lazy delegate creation.
        if ((this.UpdateLicenseLabelOperationCompleted == null)) {
            this.UpdateLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLicenseLabelOperationCompleted);
        }
        this.InvokeAsync("UpdateLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey,
                    labelValue}, this.UpdateLicenseLabelOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for the label update.
    /// </summary>
    private void OnUpdateLicenseLabelOperationCompleted(object arg) {
        if ((this.UpdateLicenseLabelCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain completion args, since no result is returned.
            this.UpdateLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for RemoveLicenseLabel, which returns nothing.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey) {
        // licenseKey and labelKey are both strings, so their position in this array decides which
        // one the server receives as which.
        this.Invoke("RemoveLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey});
    }
    
    /// <summary>
    /// Asynchronous start of the label removal.
    /// </summary>
    public System.IAsyncResult BeginRemoveLicenseLabel(ManagedObjectReference _this, string licenseKey, string labelKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call only to rethrow failures.
    /// </summary>
    public void EndRemoveLicenseLabel(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Null user state overload.
    /// </summary>
    public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey) {
        this.RemoveLicenseLabelAsync(_this, licenseKey, labelKey, null);
    }
    
    /// <summary>
    /// Event-based RemoveLicenseLabel, reported through RemoveLicenseLabelCompleted.
    /// </summary>
    public void RemoveLicenseLabelAsync(ManagedObjectReference _this, string licenseKey, string labelKey, object userState) {
        // Creates the delegate once and reuses it afterwards.
        if ((this.RemoveLicenseLabelOperationCompleted == null)) {
            this.RemoveLicenseLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveLicenseLabelOperationCompleted);
        }
        this.InvokeAsync("RemoveLicenseLabel", new object[] {
                    _this,
                    licenseKey,
                    labelKey}, this.RemoveLicenseLabelOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises RemoveLicenseLabelCompleted only when a subscriber exists.
    /// </summary>
    private void OnRemoveLicenseLabelOperationCompleted(object arg) {
        if ((this.RemoveLicenseLabelCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // AsyncCompletedEventArgs with error, cancellation and user state only.
            this.RemoveLicenseLabelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Binding for Reload, which takes only the managed object reference and returns nothing.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void Reload(ManagedObjectReference _this) {
        // Single-argument request. A server fault surfaces as an exception.
        this.Invoke("Reload", new object[] {
                    _this});
    }
    
    /// <summary>
    /// Asynchronous start of Reload; finish it with EndReload.
    /// </summary>
    public System.IAsyncResult BeginReload(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Reload", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <summary>
    /// Completes the call and rethrows any failure; there is no result.
    /// </summary>
    public void EndReload(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Forwards to the overload that takes a user state, passing null.
    /// </summary>
    public void ReloadAsync(ManagedObjectReference _this) {
        this.ReloadAsync(_this, null);
    }
}
#pragma warning restore 1591
