/*
 * Exposes a group of vim25 SOAP operations as client methods on VimService, each in up to four
 * calling styles built on the SoapHttpClientProtocol base: a blocking call, a Begin/End pair, and
 * an event-based Async method whose outcome arrives through a Completed event. Every style packs
 * its arguments into an object array in parameter order and passes the operation name as a string.
 * The base uses that name to find the attributed synchronous method and reads the SOAP action,
 * namespaces and element names from it. Event-based calls reuse one lazily created
 * SendOrPostCallback field per operation, and its handler turns InvokeCompletedEventArgs into the
 * event's argument type. Operations that return something read the reply from slot 0 of the result
 * array.
 */
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;

public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    /// <summary>
    /// Event-based start of MoveDVPort_Task. userState comes back unchanged in the completed event
    /// args, so a caller running several of these calls at once can tell which reply is which.
    /// </summary>
    public void MoveDVPort_TaskAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, object userState) {
        // The callback delegate is built on the first event-based call and kept in the field, so
        // later calls reuse that one instance instead of allocating a new one each time.
        if ((this.MoveDVPort_TaskOperationCompleted == null)) {
            this.MoveDVPort_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDVPort_TaskOperationCompleted);
        }
        // The array must list the arguments in the same order as the parameters of the attributed
        // synchronous MoveDVPort_Task method, because the base matches them to that method's
        // parameters by position when it serializes.
        this.InvokeAsync("MoveDVPort_Task", new object[] {
                    _this,
                    portKey,
                    destinationPortgroupKey}, this.MoveDVPort_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Runs when the base finishes the call. arg is always the InvokeCompletedEventArgs the base
    /// built, holding the result array, any error, the cancelled flag and the caller's userState.
    /// </summary>
    private void OnMoveDVPort_TaskOperationCompleted(object arg) {
        // If nobody subscribed, the outcome is dropped here, errors included. Nothing is thrown
        // back to whoever called MoveDVPort_TaskAsync.
        if ((this.MoveDVPort_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed on so the typed args can expose the returned reference. A handler
            // should check Error and Cancelled before using it, because a failed or cancelled call
            // may have produced no reply.
            this.MoveDVPort_TaskCompleted(this, new MoveDVPort_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The base reads this metadata for every calling style of the operation. The first argument is
    /// the SOAPAction value. Literal use with Wrapped style sends the arguments as child elements
    /// of one element named after the operation, in the urn:vim25 namespace.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateDvsCapability(ManagedObjectReference _this, DVSCapability capability) {
        // Blocking call: the base serializes the request, waits for the reply, and throws on a
        // SOAP fault or a transport failure. The returned array is ignored because this operation
        // has no result.
        this.Invoke("UpdateDvsCapability", new object[] {
                    _this,
                    capability});
    }
    
    /// <summary>
    /// Begin half of the IAsyncResult pattern. It returns at once, callback runs when the reply
    /// arrives, and asyncState can be read back from the returned IAsyncResult.
    /// </summary>
    public System.IAsyncResult BeginUpdateDvsCapability(ManagedObjectReference _this, DVSCapability capability, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateDvsCapability", new object[] {
                    _this,
                    capability}, callback, asyncState);
    }
    
    /// <summary>
    /// Takes the IAsyncResult that BeginUpdateDvsCapability returned. It blocks until that call
    /// ends and rethrows any fault it hit, so an error from a Begin call only shows up here.
    /// </summary>
    public void EndUpdateDvsCapability(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Shorthand that starts the event-based call with a null userState.
    /// </summary>
    public void UpdateDvsCapabilityAsync(ManagedObjectReference _this, DVSCapability capability) {
        this.UpdateDvsCapabilityAsync(_this, capability, null);
    }
    
    /// <summary>
    /// Event-based start: it returns at once and raises UpdateDvsCapabilityCompleted later, through
    /// the callback held in the field.
    /// </summary>
    public void UpdateDvsCapabilityAsync(ManagedObjectReference _this, DVSCapability capability, object userState) {
        if ((this.UpdateDvsCapabilityOperationCompleted == null)) {
            this.UpdateDvsCapabilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDvsCapabilityOperationCompleted);
        }
        // The operation name must match the synchronous method exactly, or the base cannot find
        // the metadata it needs to build the request.
        this.InvokeAsync("UpdateDvsCapability", new object[] {
                    _this,
                    capability}, this.UpdateDvsCapabilityOperationCompleted, userState);
    }
    
    private void OnUpdateDvsCapabilityOperationCompleted(object arg) {
        if ((this.UpdateDvsCapabilityCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation has no result, so the plain AsyncCompletedEventArgs is raised with
            // only the error, the cancelled flag and userState.
            this.UpdateDvsCapabilityCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// returnval names the reply element whose content the base deserializes into slot 0 of the
    /// result array.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ReconfigureDVPort_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("port")] DVPortConfigSpec[] port) {
        // The XmlElement attribute on the port parameter sends each DVPortConfigSpec as its own
        // repeated port element, with no wrapper element for the array.
        object[] results = this.Invoke("ReconfigureDVPort_Task", new object[] {
                    _this,
                    port});
        // Slot 0 holds the deserialized returnval. The cast relies on the reply element having
        // been read as a ManagedObjectReference.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Passes the same name and argument array as the synchronous method, so both send the same
    /// request. Only the waiting moves to the callback and EndReconfigureDVPort_Task.
    /// </summary>
    public System.IAsyncResult BeginReconfigureDVPort_Task(ManagedObjectReference _this, DVPortConfigSpec[] port, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReconfigureDVPort_Task", new object[] {
                    _this,
                    port}, callback, asyncState);
    }
    
    public ManagedObjectReference EndReconfigureDVPort_Task(System.IAsyncResult asyncResult) {
        // EndInvoke blocks until the call finishes and gives the same array shape as Invoke, so
        // the reply is again read from slot 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// A null userState is fine for a single call. To run several ReconfigureDVPort_Task calls at
    /// once, use the overload below and give each call its own state.
    /// </summary>
    public void ReconfigureDVPort_TaskAsync(ManagedObjectReference _this, DVPortConfigSpec[] port) {
        this.ReconfigureDVPort_TaskAsync(_this, port, null);
    }
    
    /// <summary>
    /// The completed event fires through the callback field and not on this thread, so code placed
    /// after this call cannot rely on the reply having arrived.
    /// </summary>
    public void ReconfigureDVPort_TaskAsync(ManagedObjectReference _this, DVPortConfigSpec[] port, object userState) {
        if ((this.ReconfigureDVPort_TaskOperationCompleted == null)) {
            this.ReconfigureDVPort_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDVPort_TaskOperationCompleted);
        }
        this.InvokeAsync("ReconfigureDVPort_Task", new object[] {
                    _this,
                    port}, this.ReconfigureDVPort_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// This handler and the field initializer above must refer to the same method; if one is
    /// renamed and the other is not, completed events stop arriving.
    /// </summary>
    private void OnReconfigureDVPort_TaskOperationCompleted(object arg) {
        if ((this.ReconfigureDVPort_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The results are wrapped in ReconfigureDVPort_TaskCompletedEventArgs so subscribers
            // can get the returned reference without casting the array themselves.
            this.ReconfigureDVPort_TaskCompleted(this, new ReconfigureDVPort_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Uses the same SOAP settings as the other operations; only the operation name and its
    /// parameters differ.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RefreshDVPortState(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKeys")] string[] portKeys) {
        // Each key becomes a repeated portKeys element. Under XmlSerializer, a null array and an
        // empty array both produce no elements, so the server receives the same request for
        // either.
        this.Invoke("RefreshDVPortState", new object[] {
                    _this,
                    portKeys});
    }
    
    /// <summary>
    /// Begin form of RefreshDVPortState. Because the operation returns nothing, the matching End
    /// method just waits and surfaces errors.
    /// </summary>
    public System.IAsyncResult BeginRefreshDVPortState(ManagedObjectReference _this, string[] portKeys, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RefreshDVPortState", new object[] {
                    _this,
                    portKeys}, callback, asyncState);
    }
    
    /// <summary>
    /// Still needed for a void operation: calling it is the only way to learn whether the Begin
    /// call failed.
    /// </summary>
    public void EndRefreshDVPortState(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RefreshDVPortStateAsync(ManagedObjectReference _this, string[] portKeys) {
        // Passes a null userState to the full overload.
        this.RefreshDVPortStateAsync(_this, portKeys, null);
    }
    
    public void RefreshDVPortStateAsync(ManagedObjectReference _this, string[] portKeys, object userState) {
        // The field is checked on every call but assigned only once, on the first event-based
        // call.
        if ((this.RefreshDVPortStateOperationCompleted == null)) {
            this.RefreshDVPortStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDVPortStateOperationCompleted);
        }
        this.InvokeAsync("RefreshDVPortState", new object[] {
                    _this,
                    portKeys}, this.RefreshDVPortStateOperationCompleted, userState);
    }
    
    /// <summary>
    /// Completion handler for RefreshDVPortState. It only forwards the outcome, because there is no
    /// reply value to unpack.
    /// </summary>
    private void OnRefreshDVPortStateOperationCompleted(object arg) {
        if ((this.RefreshDVPortStateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Void operation, so AsyncCompletedEventArgs carries no result; success is Error being
            // null and Cancelled being false.
            this.RefreshDVPortStateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The return attribute ties the reply element returnval to the value this method gives back.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference RectifyDvsHost_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("hosts")] ManagedObjectReference[] hosts) {
        // Each host reference is serialized as its own hosts element; the order of the array is
        // the order sent.
        object[] results = this.Invoke("RectifyDvsHost_Task", new object[] {
                    _this,
                    hosts});
        // The reference read from returnval is handed back as is; this method does not follow up
        // on it.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Sends the same request as RectifyDvsHost_Task without blocking; collect the reference with
    /// EndRectifyDvsHost_Task.
    /// </summary>
    public System.IAsyncResult BeginRectifyDvsHost_Task(ManagedObjectReference _this, ManagedObjectReference[] hosts, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RectifyDvsHost_Task", new object[] {
                    _this,
                    hosts}, callback, asyncState);
    }
    
    /// <summary>
    /// Must be called once per BeginRectifyDvsHost_Task, with that call's IAsyncResult; it blocks
    /// if the reply has not yet arrived.
    /// </summary>
    public ManagedObjectReference EndRectifyDvsHost_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Event-based form with no userState; the reply reference arrives in
    /// RectifyDvsHost_TaskCompleted.
    /// </summary>
    public void RectifyDvsHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts) {
        this.RectifyDvsHost_TaskAsync(_this, hosts, null);
    }
    
    /// <summary>
    /// Starts the call and returns at once; the callback field is filled in first so the base has
    /// somewhere to deliver the outcome.
    /// </summary>
    public void RectifyDvsHost_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] hosts, object userState) {
        if ((this.RectifyDvsHost_TaskOperationCompleted == null)) {
            this.RectifyDvsHost_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRectifyDvsHost_TaskOperationCompleted);
        }
        this.InvokeAsync("RectifyDvsHost_Task", new object[] {
                    _this,
                    hosts}, this.RectifyDvsHost_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Turns the base's completion data into RectifyDvsHost_TaskCompletedEventArgs when a handler
    /// is attached.
    /// </summary>
    private void OnRectifyDvsHost_TaskOperationCompleted(object arg) {
        if ((this.RectifyDvsHost_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RectifyDvsHost_TaskCompleted(this, new RectifyDvsHost_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Shares the configSpec element name and the DVSNetworkResourcePoolConfigSpec type with
    /// AddNetworkResourcePool, so only the operation name decides whether pools are updated or
    /// added.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DVSNetworkResourcePoolConfigSpec[] configSpec) {
        // Each spec goes out as its own configSpec element. The call has no result, and a fault
        // from the server surfaces as an exception.
        this.Invoke("UpdateNetworkResourcePool", new object[] {
                    _this,
                    configSpec});
    }
    
    /// <summary>
    /// Begin form; pair it with EndUpdateNetworkResourcePool to find out whether the update
    /// succeeded.
    /// </summary>
    public System.IAsyncResult BeginUpdateNetworkResourcePool(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateNetworkResourcePool", new object[] {
                    _this,
                    configSpec}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the call behind asyncResult finishes and rethrows any fault it ended with.
    /// </summary>
    public void EndUpdateNetworkResourcePool(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <summary>
    /// Passes a null userState to the full overload.
    /// </summary>
    public void UpdateNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec) {
        this.UpdateNetworkResourcePoolAsync(_this, configSpec, null);
    }
    
    /// <summary>
    /// Each operation has its own callback field, so pending calls of different operations never
    /// share a delegate.
    /// </summary>
    public void UpdateNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, object userState) {
        if ((this.UpdateNetworkResourcePoolOperationCompleted == null)) {
            this.UpdateNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateNetworkResourcePoolOperationCompleted);
        }
        this.InvokeAsync("UpdateNetworkResourcePool", new object[] {
                    _this,
                    configSpec}, this.UpdateNetworkResourcePoolOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises UpdateNetworkResourcePoolCompleted only when there are subscribers; with none, any
    /// error from the call is lost.
    /// </summary>
    private void OnUpdateNetworkResourcePoolOperationCompleted(object arg) {
        if ((this.UpdateNetworkResourcePoolCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Same wire shape as UpdateNetworkResourcePool; sending specs under the wrong operation name
    /// would apply the wrong action to them.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void AddNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DVSNetworkResourcePoolConfigSpec[] configSpec) {
        // Serializes the specs as repeated configSpec elements and waits; there is no reply value
        // to return.
        this.Invoke("AddNetworkResourcePool", new object[] {
                    _this,
                    configSpec});
    }
    
    /// <summary>
    /// Non-blocking form of AddNetworkResourcePool, completed with EndAddNetworkResourcePool.
    /// </summary>
    public System.IAsyncResult BeginAddNetworkResourcePool(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddNetworkResourcePool", new object[] {
                    _this,
                    configSpec}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the Begin call and rethrows its error, if it had one.
    /// </summary>
    public void EndAddNetworkResourcePool(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void AddNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec) {
        this.AddNetworkResourcePoolAsync(_this, configSpec, null);
    }
    
    /// <summary>
    /// Event-based start; the outcome is reported through AddNetworkResourcePoolCompleted.
    /// </summary>
    public void AddNetworkResourcePoolAsync(ManagedObjectReference _this, DVSNetworkResourcePoolConfigSpec[] configSpec, object userState) {
        if ((this.AddNetworkResourcePoolOperationCompleted == null)) {
            this.AddNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddNetworkResourcePoolOperationCompleted);
        }
        this.InvokeAsync("AddNetworkResourcePool", new object[] {
                    _this,
                    configSpec}, this.AddNetworkResourcePoolOperationCompleted, userState);
    }
    
    /// <summary>
    /// Unpacks only the error, cancelled flag and userState, since adding pools returns nothing.
    /// </summary>
    private void OnAddNetworkResourcePoolOperationCompleted(object arg) {
        if ((this.AddNetworkResourcePoolCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Removal is addressed by key strings, not by spec objects, unlike the add and update
    /// operations above.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveNetworkResourcePool(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
        // Each key becomes a key element; with an empty array the request carries no keys at all.
        this.Invoke("RemoveNetworkResourcePool", new object[] {
                    _this,
                    key});
    }
    
    /// <summary>
    /// Begin form of RemoveNetworkResourcePool; finish it with EndRemoveNetworkResourcePool.
    /// </summary>
    public System.IAsyncResult BeginRemoveNetworkResourcePool(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RemoveNetworkResourcePool", new object[] {
                    _this,
                    key}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the Begin call and rethrows its error, if it had one.
    /// </summary>
    public void EndRemoveNetworkResourcePool(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RemoveNetworkResourcePoolAsync(ManagedObjectReference _this, string[] key) {
        this.RemoveNetworkResourcePoolAsync(_this, key, null);
    }
    
    /// <summary>
    /// Event-based start; the outcome is reported through RemoveNetworkResourcePoolCompleted.
    /// </summary>
    public void RemoveNetworkResourcePoolAsync(ManagedObjectReference _this, string[] key, object userState) {
        if ((this.RemoveNetworkResourcePoolOperationCompleted == null)) {
            this.RemoveNetworkResourcePoolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveNetworkResourcePoolOperationCompleted);
        }
        this.InvokeAsync("RemoveNetworkResourcePool", new object[] {
                    _this,
                    key}, this.RemoveNetworkResourcePoolOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the outcome as AsyncCompletedEventArgs when a handler is attached.
    /// </summary>
    private void OnRemoveNetworkResourcePoolOperationCompleted(object arg) {
        if ((this.RemoveNetworkResourcePoolCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RemoveNetworkResourcePoolCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Returns a reference from returnval like the other operations ending in _Task in this group.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DvsReconfigureVmVnicNetworkResourcePool_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("configSpec")] DvsVmVnicResourcePoolConfigSpec[] configSpec) {
        // Each DvsVmVnicResourcePoolConfigSpec becomes a configSpec element, the same element name
        // the network resource pool operations use for a different type.
        object[] results = this.Invoke("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                    _this,
                    configSpec});
        // The reply reference is read from slot 0, the same way as in the Begin/End form below.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking form; EndDvsReconfigureVmVnicNetworkResourcePool_Task returns the same
    /// reference the blocking call would.
    /// </summary>
    public System.IAsyncResult BeginDvsReconfigureVmVnicNetworkResourcePool_Task(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                    _this,
                    configSpec}, callback, asyncState);
    }
    
    /// <summary>
    /// Blocks until the matching Begin call finishes, then casts slot 0 exactly as the synchronous
    /// method does.
    /// </summary>
    public ManagedObjectReference EndDvsReconfigureVmVnicNetworkResourcePool_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec) {
        this.DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(_this, configSpec, null);
    }
    
    /// <summary>
    /// Event-based start; the reply arrives in
    /// DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted along with userState.
    /// </summary>
    public void DvsReconfigureVmVnicNetworkResourcePool_TaskAsync(ManagedObjectReference _this, DvsVmVnicResourcePoolConfigSpec[] configSpec, object userState) {
        if ((this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted == null)) {
            this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted);
        }
        this.InvokeAsync("DvsReconfigureVmVnicNetworkResourcePool_Task", new object[] {
                    _this,
                    configSpec}, this.DvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the result array in the operation's own event args type so subscribers get a typed
    /// result.
    /// </summary>
    private void OnDvsReconfigureVmVnicNetworkResourcePool_TaskOperationCompleted(object arg) {
        if ((this.DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DvsReconfigureVmVnicNetworkResourcePool_TaskCompleted(this, new DvsReconfigureVmVnicNetworkResourcePool_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// The only operation here with a value-type argument: enable cannot be null, so the element is
    /// always sent.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableNetworkResourceManagement(ManagedObjectReference _this, bool enable) {
        // enable is boxed into the object array; the serializer writes it as an XML boolean, so
        // false is sent explicitly rather than left out.
        this.Invoke("EnableNetworkResourceManagement", new object[] {
                    _this,
                    enable});
    }
    
    /// <summary>
    /// Begin form; pair it with EndEnableNetworkResourceManagement to learn whether the switch took
    /// effect.
    /// </summary>
    public System.IAsyncResult BeginEnableNetworkResourceManagement(ManagedObjectReference _this, bool enable, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnableNetworkResourceManagement", new object[] {
                    _this,
                    enable}, callback, asyncState);
    }
    
    /// <summary>
    /// Waits for the Begin call and rethrows its error, if it had one.
    /// </summary>
    public void EndEnableNetworkResourceManagement(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void EnableNetworkResourceManagementAsync(ManagedObjectReference _this, bool enable) {
        this.EnableNetworkResourceManagementAsync(_this, enable, null);
    }
    
    /// <summary>
    /// Event-based start; the outcome is reported through EnableNetworkResourceManagementCompleted.
    /// </summary>
    public void EnableNetworkResourceManagementAsync(ManagedObjectReference _this, bool enable, object userState) {
        if ((this.EnableNetworkResourceManagementOperationCompleted == null)) {
            this.EnableNetworkResourceManagementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableNetworkResourceManagementOperationCompleted);
        }
        this.InvokeAsync("EnableNetworkResourceManagement", new object[] {
                    _this,
                    enable}, this.EnableNetworkResourceManagementOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards only the error, cancelled flag and userState, since the operation returns nothing.
    /// </summary>
    private void OnEnableNetworkResourceManagementOperationCompleted(object arg) {
        if ((this.EnableNetworkResourceManagementCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnableNetworkResourceManagementCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes a single EntityBackupConfig, not an array, so the request has at most one entityBackup
    /// element.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DVSRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
        // Sends entityBackup as given; the content of the backup is not checked here.
        object[] results = this.Invoke("DVSRollback_Task", new object[] {
                    _this,
                    entityBackup});
        // Returns the reference read from returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginDVSRollback_Task(ManagedObjectReference _this, EntityBackupConfig entityBackup, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DVSRollback_Task", new object[] {
                    _this,
                    entityBackup}, callback, asyncState);
    }
    
    /// <summary>
    /// Reads slot 0 of the array from EndInvoke, matching the blocking call.
    /// </summary>
    public ManagedObjectReference EndDVSRollback_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void DVSRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup) {
        this.DVSRollback_TaskAsync(_this, entityBackup, null);
    }
    
    /// <summary>
    /// Event-based start; the reply comes back in DVSRollback_TaskCompleted.
    /// </summary>
    public void DVSRollback_TaskAsync(ManagedObjectReference _this, EntityBackupConfig entityBackup, object userState) {
        if ((this.DVSRollback_TaskOperationCompleted == null)) {
            this.DVSRollback_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDVSRollback_TaskOperationCompleted);
        }
        this.InvokeAsync("DVSRollback_Task", new object[] {
                    _this,
                    entityBackup}, this.DVSRollback_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Hands the result array to DVSRollback_TaskCompletedEventArgs when a handler is attached.
    /// </summary>
    private void OnDVSRollback_TaskOperationCompleted(object arg) {
        if ((this.DVSRollback_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DVSRollback_TaskCompleted(this, new DVSRollback_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Takes one DVPortgroupConfigSpec per call; the elements inside spec decide what is created.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
        // Sends spec under the element name spec, taken from the parameter name since no
        // XmlElement attribute renames it.
        object[] results = this.Invoke("CreateDVPortgroup_Task", new object[] {
                    _this,
                    spec});
        // Returns the reference read from returnval.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginCreateDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDVPortgroup_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    /// <summary>
    /// Finishes the Begin call and returns the same reference the blocking form would.
    /// </summary>
    public ManagedObjectReference EndCreateDVPortgroup_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CreateDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec) {
        this.CreateDVPortgroup_TaskAsync(_this, spec, null);
    }
    
    /// <summary>
    /// Event-based start; the reply comes back in CreateDVPortgroup_TaskCompleted.
    /// </summary>
    public void CreateDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec spec, object userState) {
        if ((this.CreateDVPortgroup_TaskOperationCompleted == null)) {
            this.CreateDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDVPortgroup_TaskOperationCompleted);
        }
        this.InvokeAsync("CreateDVPortgroup_Task", new object[] {
                    _this,
                    spec}, this.CreateDVPortgroup_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Wraps the outcome in CreateDVPortgroup_TaskCompletedEventArgs when a handler is attached.
    /// </summary>
    private void OnCreateDVPortgroup_TaskOperationCompleted(object arg) {
        if ((this.CreateDVPortgroup_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDVPortgroup_TaskCompleted(this, new CreateDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// Each DVSHealthCheckConfig goes out as a repeated healthCheckConfig element, in array order.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference UpdateDVSHealthCheckConfig_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("healthCheckConfig")] DVSHealthCheckConfig[] healthCheckConfig) {
        // Blocks for the reply and returns the reference from slot 0.
        object[] results = this.Invoke("UpdateDVSHealthCheckConfig_Task", new object[] {
                    _this,
                    healthCheckConfig});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form; finish it with EndUpdateDVSHealthCheckConfig_Task to get the reference.
    /// </summary>
    public System.IAsyncResult BeginUpdateDVSHealthCheckConfig_Task(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateDVSHealthCheckConfig_Task", new object[] {
                    _this,
                    healthCheckConfig}, callback, asyncState);
    }
    
    /// <summary>
    /// Rethrows any fault from the Begin call; otherwise casts slot 0 as the blocking call does.
    /// </summary>
    public ManagedObjectReference EndUpdateDVSHealthCheckConfig_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void UpdateDVSHealthCheckConfig_TaskAsync(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig) {
        this.UpdateDVSHealthCheckConfig_TaskAsync(_this, healthCheckConfig, null);
    }
    
    /// <summary>
    /// Event-based start; the reply comes back in UpdateDVSHealthCheckConfig_TaskCompleted.
    /// </summary>
    public void UpdateDVSHealthCheckConfig_TaskAsync(ManagedObjectReference _this, DVSHealthCheckConfig[] healthCheckConfig, object userState) {
        if ((this.UpdateDVSHealthCheckConfig_TaskOperationCompleted == null)) {
            this.UpdateDVSHealthCheckConfig_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDVSHealthCheckConfig_TaskOperationCompleted);
        }
        this.InvokeAsync("UpdateDVSHealthCheckConfig_Task", new object[] {
                    _this,
                    healthCheckConfig}, this.UpdateDVSHealthCheckConfig_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Forwards the full result array through the operation's own event args when a handler is
    /// attached.
    /// </summary>
    private void OnUpdateDVSHealthCheckConfig_TaskOperationCompleted(object arg) {
        if ((this.UpdateDVSHealthCheckConfig_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateDVSHealthCheckConfig_TaskCompleted(this, new UpdateDVSHealthCheckConfig_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <summary>
    /// A lookup by one key string: the reference it returns identifies the port group itself, and
    /// nothing is started or changed.
    /// </summary>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference LookupDvPortGroup(ManagedObjectReference _this, string portgroupKey) {
        // portgroupKey is sent as a single element named after the parameter; the server resolves
        // it against the object in _this.
        object[] results = this.Invoke("LookupDvPortGroup", new object[] {
                    _this,
                    portgroupKey});
        // The cast takes slot 0 as it is; this method adds no check of its own for a key that was
        // not found.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Begin form of the lookup; EndLookupDvPortGroup gives the same reference the blocking call
    /// would.
    /// </summary>
    public System.IAsyncResult BeginLookupDvPortGroup(ManagedObjectReference _this, string portgroupKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("LookupDvPortGroup", new object[] {
                    _this,
                    portgroupKey}, callback, asyncState);
    }
    
    /// <summary>
    /// Must get the IAsyncResult from BeginLookupDvPortGroup; it blocks until the reply arrives and
    /// rethrows any fault.
    /// </summary>
    public ManagedObjectReference EndLookupDvPortGroup(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Passes a null userState; use the overload below when several lookups run at once and their
    /// replies must be told apart.
    /// </summary>
    public void LookupDvPortGroupAsync(ManagedObjectReference _this, string portgroupKey) {
        this.LookupDvPortGroupAsync(_this, portgroupKey, null);
    }
    
    /// <summary>
    /// Event-based start; the found reference arrives in LookupDvPortGroupCompleted, not as a
    /// return value.
    /// </summary>
    public void LookupDvPortGroupAsync(ManagedObjectReference _this, string portgroupKey, object userState) {
        if ((this.LookupDvPortGroupOperationCompleted == null)) {
            this.LookupDvPortGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLookupDvPortGroupOperationCompleted);
        }
        this.InvokeAsync("LookupDvPortGroup", new object[] {
                    _this,
                    portgroupKey}, this.LookupDvPortGroupOperationCompleted, userState);
    }
    
    /// <summary>
    /// Last completion handler in the file, following the same pattern as the others: cast the
    /// base's args, then raise the typed event only when it has subscribers.
    /// </summary>
    private void OnLookupDvPortGroupOperationCompleted(object arg) {
        if ((this.LookupDvPortGroupCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // LookupDvPortGroupCompletedEventArgs receives the whole result array, and its first
            // slot holds the looked-up reference.
            this.LookupDvPortGroupCompleted(this, new LookupDvPortGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
