/*
 * Client calls for fifteen SOAP operations in the urn:vim25 namespace, each sending a managed
 * object reference named _this plus its own arguments. Every operation comes in four shapes that
 * hand the same operation name string to the SoapHttpClientProtocol base class: Invoke blocks and
 * returns, BeginInvoke and EndInvoke split one call across an IAsyncResult, and InvokeAsync
 * reports back through a per-operation completed event. The event path keeps state in class
 * fields: a SendOrPostCallback per operation, created on first use and reused, and a completed
 * event that is raised only when its field is non-null. Operations with a result read it as item 0
 * of the returned object array and cast it; void operations discard that array.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineConfigOptionDescriptor[] QueryConfigOptionDescriptor(ManagedObjectReference _this) {
        object[] results = this.Invoke("QueryConfigOptionDescriptor", new object[] {
                    _this});
        // Item 0 holds what was read from the returnval element; the cast passes null through
        // unchanged, so a response without that element reaches the caller as null rather than as
        // an empty array.
        return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryConfigOptionDescriptor(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts the same request without blocking; the returned IAsyncResult must later go to
        // EndQueryConfigOptionDescriptor, and the callback, if given, runs when the response
        // arrives, with asyncState readable from IAsyncResult.AsyncState.
        return this.BeginInvoke("QueryConfigOptionDescriptor", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public VirtualMachineConfigOptionDescriptor[] EndQueryConfigOptionDescriptor(System.IAsyncResult asyncResult) {
        // EndInvoke waits if the call is still running and rethrows any fault or transport error
        // here, not in the callback, so every Begin call needs a matching End call for errors to
        // be seen.
        object[] results = this.EndInvoke(asyncResult);
        // Same unpacking as the blocking form: the array returned by EndInvoke has the returnval
        // content at index 0.
        return ((VirtualMachineConfigOptionDescriptor[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this) {
        // Forwards with a null userState, so the completion event carries no caller state for
        // telling overlapping calls of this operation apart.
        this.QueryConfigOptionDescriptorAsync(_this, null);
    }
    
    /// <remarks/>
    public void QueryConfigOptionDescriptorAsync(ManagedObjectReference _this, object userState) {
        // The completion delegate is built once on first use and kept in a field, so every later
        // call of this operation on this instance reuses the same delegate.
        if ((this.QueryConfigOptionDescriptorOperationCompleted == null)) {
            this.QueryConfigOptionDescriptorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionDescriptorOperationCompleted);
        }
        // InvokeAsync returns at once; when the request ends, the base class posts
        // OnQueryConfigOptionDescriptorOperationCompleted through the synchronization context
        // captured at this call, so in a UI application the handler runs on the thread that
        // started the call.
        this.InvokeAsync("QueryConfigOptionDescriptor", new object[] {
                    _this}, this.QueryConfigOptionDescriptorOperationCompleted, userState);
    }
    
    /// <summary>
    /// Receives the InvokeCompletedEventArgs posted by the base class and turns it into the typed
    /// event for this operation.
    /// </summary>
    private void OnQueryConfigOptionDescriptorOperationCompleted(object arg) {
        // With no subscriber the outcome, including any Error, is dropped and nothing is thrown.
        if ((this.QueryConfigOptionDescriptorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands the raw Results array together with Error, Cancelled and UserState to the
            // typed event args, so a handler can tell failure or cancellation from success before
            // it reads a result.
            this.QueryConfigOptionDescriptorCompleted(this, new QueryConfigOptionDescriptorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineConfigOption QueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host) {
        // Invoke maps array positions to the declared parameters, so the order _this, key, host
        // must match the method signature; each becomes a child element of the request under its
        // parameter name.
        object[] results = this.Invoke("QueryConfigOption", new object[] {
                    _this,
                    key,
                    host});
        // Unlike the descriptor query, the result is a single VirtualMachineConfigOption; a
        // missing returnval yields null.
        return ((VirtualMachineConfigOption)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryConfigOption(ManagedObjectReference _this, string key, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form with the same three arguments in the same order; pair each call with
        // exactly one EndQueryConfigOption on the returned IAsyncResult.
        return this.BeginInvoke("QueryConfigOption", new object[] {
                    _this,
                    key,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public VirtualMachineConfigOption EndQueryConfigOption(System.IAsyncResult asyncResult) {
        // Blocks until the response has arrived if it has not yet, and raises any fault from the
        // request here.
        object[] results = this.EndInvoke(asyncResult);
        return ((VirtualMachineConfigOption)(results[0]));
    }
    
    /// <remarks/>
    public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host) {
        // Convenience overload: same request, no user state in the completion event.
        this.QueryConfigOptionAsync(_this, key, host, null);
    }
    
    /// <remarks/>
    public void QueryConfigOptionAsync(ManagedObjectReference _this, string key, ManagedObjectReference host, object userState) {
        // Creates the shared completion delegate only on the first event-based call of this
        // operation.
        if ((this.QueryConfigOptionOperationCompleted == null)) {
            this.QueryConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionOperationCompleted);
        }
        // Argument order here must stay identical to the blocking call, since all three entry
        // points share the metadata found by the name QueryConfigOption.
        this.InvokeAsync("QueryConfigOption", new object[] {
                    _this,
                    key,
                    host}, this.QueryConfigOptionOperationCompleted, userState);
    }
    
    private void OnQueryConfigOptionOperationCompleted(object arg) {
        if ((this.QueryConfigOptionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raised on the captured synchronization context; UserState is the object passed to
            // QueryConfigOptionAsync, or null from the shorter overload.
            this.QueryConfigOptionCompleted(this, new QueryConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineConfigOption QueryConfigOptionEx(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec) {
        // The query is passed as one spec object rather than as separate key and host arguments;
        // XmlSerializer writes its members as nested elements inside the spec element.
        object[] results = this.Invoke("QueryConfigOptionEx", new object[] {
                    _this,
                    spec});
        // Returns the same VirtualMachineConfigOption type as QueryConfigOption; only the request
        // shape differs.
        return ((VirtualMachineConfigOption)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryConfigOptionEx(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec, System.AsyncCallback callback, object asyncState) {
        // The spec object is serialized when the request is written, so changing it after this
        // call returns may or may not affect what is sent; leave it untouched until
        // EndQueryConfigOptionEx.
        return this.BeginInvoke("QueryConfigOptionEx", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <remarks/>
    public VirtualMachineConfigOption EndQueryConfigOptionEx(System.IAsyncResult asyncResult) {
        // Must receive the IAsyncResult from BeginQueryConfigOptionEx; faults from the request
        // appear as exceptions here.
        object[] results = this.EndInvoke(asyncResult);
        return ((VirtualMachineConfigOption)(results[0]));
    }
    
    /// <remarks/>
    public void QueryConfigOptionExAsync(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec) {
        this.QueryConfigOptionExAsync(_this, spec, null);
    }
    
    /// <remarks/>
    public void QueryConfigOptionExAsync(ManagedObjectReference _this, EnvironmentBrowserConfigOptionQuerySpec spec, object userState) {
        // One delegate per operation: this field is separate from the ones used by
        // QueryConfigOption and QueryConfigOptionDescriptor.
        if ((this.QueryConfigOptionExOperationCompleted == null)) {
            this.QueryConfigOptionExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigOptionExOperationCompleted);
        }
        this.InvokeAsync("QueryConfigOptionEx", new object[] {
                    _this,
                    spec}, this.QueryConfigOptionExOperationCompleted, userState);
    }
    
    private void OnQueryConfigOptionExOperationCompleted(object arg) {
        if ((this.QueryConfigOptionExCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The typed args wrap the Results array, whose item 0 is the
            // VirtualMachineConfigOption, or null on error.
            this.QueryConfigOptionExCompleted(this, new QueryConfigOptionExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ConfigTarget QueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host) {
        // Sends _this followed by host; swapping them in the array would send each value under the
        // other parameter name.
        object[] results = this.Invoke("QueryConfigTarget", new object[] {
                    _this,
                    host});
        // ConfigTarget is read from returnval and cast; a missing element gives null.
        return ((ConfigTarget)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryConfigTarget(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Begin form of QueryConfigTarget; the callback runs on a thread chosen by the base class,
        // unlike the event form, which posts to the captured context.
        return this.BeginInvoke("QueryConfigTarget", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public ConfigTarget EndQueryConfigTarget(System.IAsyncResult asyncResult) {
        // Completes the call begun by BeginQueryConfigTarget and rethrows its error, if any.
        object[] results = this.EndInvoke(asyncResult);
        return ((ConfigTarget)(results[0]));
    }
    
    /// <remarks/>
    public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryConfigTargetAsync(_this, host, null);
    }
    
    /// <remarks/>
    public void QueryConfigTargetAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // Lazily creates the completion delegate for QueryConfigTarget; calls made before any
        // handler subscribes still create it.
        if ((this.QueryConfigTargetOperationCompleted == null)) {
            this.QueryConfigTargetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConfigTargetOperationCompleted);
        }
        // The outcome only reaches callers through QueryConfigTargetCompleted; with no handler
        // attached the result is lost.
        this.InvokeAsync("QueryConfigTarget", new object[] {
                    _this,
                    host}, this.QueryConfigTargetOperationCompleted, userState);
    }
    
    private void OnQueryConfigTargetOperationCompleted(object arg) {
        if ((this.QueryConfigTargetCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Error and Cancelled travel with the Results array, so handlers should test them
            // before reading the ConfigTarget.
            this.QueryConfigTargetCompleted(this, new QueryConfigTargetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostCapability QueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host) {
        // Same argument shape as QueryConfigTarget, _this then host, but the operation name
        // selects a different response type.
        object[] results = this.Invoke("QueryTargetCapabilities", new object[] {
                    _this,
                    host});
        // The returnval content is deserialized as a HostCapability and cast; absent content gives
        // null.
        return ((HostCapability)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryTargetCapabilities(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Non-blocking start of QueryTargetCapabilities; asyncState comes back through
        // IAsyncResult.AsyncState.
        return this.BeginInvoke("QueryTargetCapabilities", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    /// <remarks/>
    public HostCapability EndQueryTargetCapabilities(System.IAsyncResult asyncResult) {
        // Blocks until the QueryTargetCapabilities response is in, then returns the raw result
        // array.
        object[] results = this.EndInvoke(asyncResult);
        return ((HostCapability)(results[0]));
    }
    
    /// <remarks/>
    public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryTargetCapabilitiesAsync(_this, host, null);
    }
    
    /// <remarks/>
    public void QueryTargetCapabilitiesAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // The delegate field for this operation is created once and then reused by every later
        // call.
        if ((this.QueryTargetCapabilitiesOperationCompleted == null)) {
            this.QueryTargetCapabilitiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryTargetCapabilitiesOperationCompleted);
        }
        this.InvokeAsync("QueryTargetCapabilities", new object[] {
                    _this,
                    host}, this.QueryTargetCapabilitiesOperationCompleted, userState);
    }
    
    private void OnQueryTargetCapabilitiesOperationCompleted(object arg) {
        if ((this.QueryTargetCapabilitiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Converts the base-class completion into QueryTargetCapabilitiesCompletedEventArgs
            // with the same four values.
            this.QueryTargetCapabilitiesCompleted(this, new QueryTargetCapabilitiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void setCustomValue(ManagedObjectReference _this, string key, string value) {
        // No returnval attribute and no result is read; the array Invoke returns is discarded, so
        // success is simply the absence of an exception. The lowercase name is the wire operation
        // name and must match the method name exactly.
        this.Invoke("setCustomValue", new object[] {
                    _this,
                    key,
                    value});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginsetCustomValue(ManagedObjectReference _this, string key, string value, System.AsyncCallback callback, object asyncState) {
        // Begin form of a void operation; the IAsyncResult is still needed to finish the call.
        return this.BeginInvoke("setCustomValue", new object[] {
                    _this,
                    key,
                    value}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndsetCustomValue(System.IAsyncResult asyncResult) {
        // Nothing to return, but calling EndInvoke is the only way a fault from setCustomValue
        // becomes visible to a Begin caller.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void setCustomValueAsync(ManagedObjectReference _this, string key, string value) {
        this.setCustomValueAsync(_this, key, value, null);
    }
    
    /// <remarks/>
    public void setCustomValueAsync(ManagedObjectReference _this, string key, string value, object userState) {
        // Delegate field for setCustomValue, created on first use like those of the query
        // operations.
        if ((this.setCustomValueOperationCompleted == null)) {
            this.setCustomValueOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetCustomValueOperationCompleted);
        }
        // Key and value are sent as two separate string elements after _this, in that order.
        this.InvokeAsync("setCustomValue", new object[] {
                    _this,
                    key,
                    value}, this.setCustomValueOperationCompleted, userState);
    }
    
    private void OnsetCustomValueOperationCompleted(object arg) {
        if ((this.setCustomValueCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A void operation has no Results, so the plain AsyncCompletedEventArgs is raised
            // instead of a typed subclass.
            this.setCustomValueCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnregisterExtension(ManagedObjectReference _this, string extensionKey) {
        // Removes by key only; the array carries _this and the key, and a server fault surfaces as
        // a SoapException.
        this.Invoke("UnregisterExtension", new object[] {
                    _this,
                    extensionKey});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUnregisterExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
        // Begin form of UnregisterExtension; pair with EndUnregisterExtension to observe faults.
        return this.BeginInvoke("UnregisterExtension", new object[] {
                    _this,
                    extensionKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUnregisterExtension(System.IAsyncResult asyncResult) {
        // No value is returned; this call only ends the operation and rethrows any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey) {
        this.UnregisterExtensionAsync(_this, extensionKey, null);
    }
    
    /// <remarks/>
    public void UnregisterExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
        // Creates the UnregisterExtension completion delegate on first use.
        if ((this.UnregisterExtensionOperationCompleted == null)) {
            this.UnregisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterExtensionOperationCompleted);
        }
        this.InvokeAsync("UnregisterExtension", new object[] {
                    _this,
                    extensionKey}, this.UnregisterExtensionOperationCompleted, userState);
    }
    
    private void OnUnregisterExtensionOperationCompleted(object arg) {
        if ((this.UnregisterExtensionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Carries error, cancel flag and user state only, because the operation returns
            // nothing.
            this.UnregisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Extension FindExtension(ManagedObjectReference _this, string extensionKey) {
        // Looks up one record by its key string; the response is a single Extension, not an array.
        object[] results = this.Invoke("FindExtension", new object[] {
                    _this,
                    extensionKey});
        // A missing returnval gives null, so callers need to handle a null Extension.
        return ((Extension)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginFindExtension(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
        // Non-blocking FindExtension; the returned IAsyncResult must go to EndFindExtension.
        return this.BeginInvoke("FindExtension", new object[] {
                    _this,
                    extensionKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public Extension EndFindExtension(System.IAsyncResult asyncResult) {
        // Waits for the FindExtension response and rethrows any fault.
        object[] results = this.EndInvoke(asyncResult);
        return ((Extension)(results[0]));
    }
    
    /// <remarks/>
    public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey) {
        this.FindExtensionAsync(_this, extensionKey, null);
    }
    
    /// <remarks/>
    public void FindExtensionAsync(ManagedObjectReference _this, string extensionKey, object userState) {
        // Delegate for FindExtension completions, built once per instance.
        if ((this.FindExtensionOperationCompleted == null)) {
            this.FindExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindExtensionOperationCompleted);
        }
        this.InvokeAsync("FindExtension", new object[] {
                    _this,
                    extensionKey}, this.FindExtensionOperationCompleted, userState);
    }
    
    private void OnFindExtensionOperationCompleted(object arg) {
        if ((this.FindExtensionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The Extension result travels inside Results and is exposed by
            // FindExtensionCompletedEventArgs.
            this.FindExtensionCompleted(this, new FindExtensionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RegisterExtension(ManagedObjectReference _this, Extension extension) {
        // Sends a whole Extension object, serialized with all its members; the response carries no
        // value, so success is shown only by no exception.
        this.Invoke("RegisterExtension", new object[] {
                    _this,
                    extension});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRegisterExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
        // Begin form of RegisterExtension; the Extension is serialized when the request is
        // written.
        return this.BeginInvoke("RegisterExtension", new object[] {
                    _this,
                    extension}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndRegisterExtension(System.IAsyncResult asyncResult) {
        // Completes RegisterExtension; faults from the server are thrown here.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension) {
        this.RegisterExtensionAsync(_this, extension, null);
    }
    
    /// <remarks/>
    public void RegisterExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
        // One-time creation of the RegisterExtension completion delegate.
        if ((this.RegisterExtensionOperationCompleted == null)) {
            this.RegisterExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterExtensionOperationCompleted);
        }
        this.InvokeAsync("RegisterExtension", new object[] {
                    _this,
                    extension}, this.RegisterExtensionOperationCompleted, userState);
    }
    
    private void OnRegisterExtensionOperationCompleted(object arg) {
        if ((this.RegisterExtensionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so no Results are passed on.
            this.RegisterExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateExtension(ManagedObjectReference _this, Extension extension) {
        // Same argument shape as RegisterExtension, a full Extension after _this; only the
        // operation name differs.
        this.Invoke("UpdateExtension", new object[] {
                    _this,
                    extension});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginUpdateExtension(ManagedObjectReference _this, Extension extension, System.AsyncCallback callback, object asyncState) {
        // Begin form of UpdateExtension with the same arguments.
        return this.BeginInvoke("UpdateExtension", new object[] {
                    _this,
                    extension}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndUpdateExtension(System.IAsyncResult asyncResult) {
        // Ends the UpdateExtension call and rethrows any error.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension) {
        this.UpdateExtensionAsync(_this, extension, null);
    }
    
    /// <remarks/>
    public void UpdateExtensionAsync(ManagedObjectReference _this, Extension extension, object userState) {
        // Delegate field for UpdateExtension completions, created lazily.
        if ((this.UpdateExtensionOperationCompleted == null)) {
            this.UpdateExtensionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateExtensionOperationCompleted);
        }
        this.InvokeAsync("UpdateExtension", new object[] {
                    _this,
                    extension}, this.UpdateExtensionOperationCompleted, userState);
    }
    
    private void OnUpdateExtensionOperationCompleted(object arg) {
        if ((this.UpdateExtensionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Raised with plain AsyncCompletedEventArgs because UpdateExtension has no result.
            this.UpdateExtensionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string GetPublicKey(ManagedObjectReference _this) {
        // Takes only _this; the returned value is a single string read from returnval.
        object[] results = this.Invoke("GetPublicKey", new object[] {
                    _this});
        // The string is cast as is; a missing element gives null, an empty element an empty
        // string.
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginGetPublicKey(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Begin form of GetPublicKey, carrying _this alone.
        return this.BeginInvoke("GetPublicKey", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public string EndGetPublicKey(System.IAsyncResult asyncResult) {
        // Finishes GetPublicKey and returns the raw result array for unpacking.
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    /// <remarks/>
    public void GetPublicKeyAsync(ManagedObjectReference _this) {
        this.GetPublicKeyAsync(_this, null);
    }
    
    /// <remarks/>
    public void GetPublicKeyAsync(ManagedObjectReference _this, object userState) {
        // Creates the GetPublicKey completion delegate on first use.
        if ((this.GetPublicKeyOperationCompleted == null)) {
            this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
        }
        this.InvokeAsync("GetPublicKey", new object[] {
                    _this}, this.GetPublicKeyOperationCompleted, userState);
    }
    
    private void OnGetPublicKeyOperationCompleted(object arg) {
        if ((this.GetPublicKeyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // GetPublicKeyCompletedEventArgs receives the Results array, whose item 0 is the
            // string.
            this.GetPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey) {
        // Arguments go as _this, extensionKey, publicKey; the key string is sent as given, with no
        // change on the client side.
        this.Invoke("SetPublicKey", new object[] {
                    _this,
                    extensionKey,
                    publicKey});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetPublicKey(ManagedObjectReference _this, string extensionKey, string publicKey, System.AsyncCallback callback, object asyncState) {
        // Begin form of SetPublicKey with the same three arguments in the same order.
        return this.BeginInvoke("SetPublicKey", new object[] {
                    _this,
                    extensionKey,
                    publicKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetPublicKey(System.IAsyncResult asyncResult) {
        // No result; ending the call is how faults reach a Begin caller.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey) {
        this.SetPublicKeyAsync(_this, extensionKey, publicKey, null);
    }
    
    /// <remarks/>
    public void SetPublicKeyAsync(ManagedObjectReference _this, string extensionKey, string publicKey, object userState) {
        // Delegate field for SetPublicKey, built once.
        if ((this.SetPublicKeyOperationCompleted == null)) {
            this.SetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPublicKeyOperationCompleted);
        }
        this.InvokeAsync("SetPublicKey", new object[] {
                    _this,
                    extensionKey,
                    publicKey}, this.SetPublicKeyOperationCompleted, userState);
    }
    
    private void OnSetPublicKeyOperationCompleted(object arg) {
        if ((this.SetPublicKeyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void completion: error, cancel flag and user state only.
            this.SetPublicKeyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetExtensionCertificate(ManagedObjectReference _this, string extensionKey, string certificatePem) {
        // The certificate is passed as a single string after the key; the client sends it without
        // parsing or checking it.
        this.Invoke("SetExtensionCertificate", new object[] {
                    _this,
                    extensionKey,
                    certificatePem});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginSetExtensionCertificate(ManagedObjectReference _this, string extensionKey, string certificatePem, System.AsyncCallback callback, object asyncState) {
        // Begin form of SetExtensionCertificate; argument order must match the blocking method.
        return this.BeginInvoke("SetExtensionCertificate", new object[] {
                    _this,
                    extensionKey,
                    certificatePem}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndSetExtensionCertificate(System.IAsyncResult asyncResult) {
        // Ends SetExtensionCertificate and rethrows any fault.
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void SetExtensionCertificateAsync(ManagedObjectReference _this, string extensionKey, string certificatePem) {
        this.SetExtensionCertificateAsync(_this, extensionKey, certificatePem, null);
    }
    
    /// <remarks/>
    public void SetExtensionCertificateAsync(ManagedObjectReference _this, string extensionKey, string certificatePem, object userState) {
        // Creates the SetExtensionCertificate completion delegate on first use.
        if ((this.SetExtensionCertificateOperationCompleted == null)) {
            this.SetExtensionCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetExtensionCertificateOperationCompleted);
        }
        this.InvokeAsync("SetExtensionCertificate", new object[] {
                    _this,
                    extensionKey,
                    certificatePem}, this.SetExtensionCertificateOperationCompleted, userState);
    }
    
    private void OnSetExtensionCertificateOperationCompleted(object arg) {
        if ((this.SetExtensionCertificateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Plain AsyncCompletedEventArgs, since the operation returns nothing.
            this.SetExtensionCertificateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference[] QueryManagedBy(ManagedObjectReference _this, string extensionKey) {
        // Sends a single key and gets back an array of managed object references.
        object[] results = this.Invoke("QueryManagedBy", new object[] {
                    _this,
                    extensionKey});
        // The array comes from returnval; if the response has no such element, the cast result is
        // null rather than an empty array.
        return ((ManagedObjectReference[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryManagedBy(ManagedObjectReference _this, string extensionKey, System.AsyncCallback callback, object asyncState) {
        // Begin form of QueryManagedBy.
        return this.BeginInvoke("QueryManagedBy", new object[] {
                    _this,
                    extensionKey}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference[] EndQueryManagedBy(System.IAsyncResult asyncResult) {
        // Waits for QueryManagedBy and surfaces any error.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryManagedByAsync(ManagedObjectReference _this, string extensionKey) {
        this.QueryManagedByAsync(_this, extensionKey, null);
    }
    
    /// <remarks/>
    public void QueryManagedByAsync(ManagedObjectReference _this, string extensionKey, object userState) {
        // Delegate field for QueryManagedBy completions, created lazily.
        if ((this.QueryManagedByOperationCompleted == null)) {
            this.QueryManagedByOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryManagedByOperationCompleted);
        }
        this.InvokeAsync("QueryManagedBy", new object[] {
                    _this,
                    extensionKey}, this.QueryManagedByOperationCompleted, userState);
    }
    
    private void OnQueryManagedByOperationCompleted(object arg) {
        if ((this.QueryManagedByCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The array result is handed over inside Results to QueryManagedByCompletedEventArgs.
            this.QueryManagedByCompleted(this, new QueryManagedByCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ExtensionManagerIpAllocationUsage[] QueryExtensionIpAllocationUsage(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("extensionKeys")] string[] extensionKeys) {
        // The XmlElement attribute on extensionKeys writes each key as its own extensionKeys
        // element directly inside the request, with no wrapping array element; for example two
        // keys give two sibling extensionKeys elements after _this.
        object[] results = this.Invoke("QueryExtensionIpAllocationUsage", new object[] {
                    _this,
                    extensionKeys});
        // Returns one usage entry array read from returnval; null when that element is absent.
        return ((ExtensionManagerIpAllocationUsage[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginQueryExtensionIpAllocationUsage(ManagedObjectReference _this, string[] extensionKeys, System.AsyncCallback callback, object asyncState) {
        // The Begin and event forms lack the XmlElement attribute on the parameter, but they share
        // the metadata found by the name QueryExtensionIpAllocationUsage, so the keys are written
        // the same way.
        return this.BeginInvoke("QueryExtensionIpAllocationUsage", new object[] {
                    _this,
                    extensionKeys}, callback, asyncState);
    }
    
    /// <remarks/>
    public ExtensionManagerIpAllocationUsage[] EndQueryExtensionIpAllocationUsage(System.IAsyncResult asyncResult) {
        // Completes the call started by BeginQueryExtensionIpAllocationUsage and rethrows any
        // fault.
        object[] results = this.EndInvoke(asyncResult);
        // Item 0 is cast to the usage array, as in the blocking form.
        return ((ExtensionManagerIpAllocationUsage[])(results[0]));
    }
    
    /// <remarks/>
    public void QueryExtensionIpAllocationUsageAsync(ManagedObjectReference _this, string[] extensionKeys) {
        // Forwards with no user state, so handlers cannot tell concurrent calls apart by
        // UserState.
        this.QueryExtensionIpAllocationUsageAsync(_this, extensionKeys, null);
    }
    
    /// <remarks/>
    public void QueryExtensionIpAllocationUsageAsync(ManagedObjectReference _this, string[] extensionKeys, object userState) {
        // One-time creation of the completion delegate for this operation.
        if ((this.QueryExtensionIpAllocationUsageOperationCompleted == null)) {
            this.QueryExtensionIpAllocationUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryExtensionIpAllocationUsageOperationCompleted);
        }
        // The keys array is passed through as is, in the same position as in the blocking call.
        this.InvokeAsync("QueryExtensionIpAllocationUsage", new object[] {
                    _this,
                    extensionKeys}, this.QueryExtensionIpAllocationUsageOperationCompleted, userState);
    }
    
    private void OnQueryExtensionIpAllocationUsageOperationCompleted(object arg) {
        // Without a subscriber to QueryExtensionIpAllocationUsageCompleted the result and any
        // error are dropped.
        if ((this.QueryExtensionIpAllocationUsageCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results, Error, Cancelled and UserState are wrapped in the typed args that expose
            // the usage array.
            this.QueryExtensionIpAllocationUsageCompleted(this, new QueryExtensionIpAllocationUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
