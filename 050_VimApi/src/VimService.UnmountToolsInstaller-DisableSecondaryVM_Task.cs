public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <summary>
    /// Runs when an asynchronous MountToolsInstaller call started through InvokeAsync finishes. The
    /// base protocol hands its InvokeCompletedEventArgs to the SendOrPostCallback as a plain
    /// object, which is why it is cast back below.
    /// </summary>
    private void OnMountToolsInstallerOperationCompleted(object arg) {
        // With no subscriber the completion is dropped, along with any error it carries. A failed
        // call made through the event-based pattern then goes unnoticed.
        if ((this.MountToolsInstallerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // The operation returns nothing, so only the error, the cancellation flag and the
            // caller's user state are forwarded, and invokeArgs.Results is ignored.
            this.MountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UnmountToolsInstaller(ManagedObjectReference _this) {
        // Invoke sends the request and blocks until the response arrives; a SOAP fault from the
        // server surfaces here as a SoapException. The name string must equal this method's own
        // name, because the base class reads this method's SOAP attributes by that name. The array
        // must list the arguments in parameter order. The returned array is discarded since the
        // operation yields no value.
        this.Invoke("UnmountToolsInstaller", new object[] {
                    _this});
    }

    /// <summary>
    /// Starts the same request without blocking, following the IAsyncResult pattern. The handle
    /// returned here must later be passed to EndUnmountToolsInstaller to finish the call and see
    /// whether it failed.
    /// </summary>
    public System.IAsyncResult BeginUnmountToolsInstaller(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // "UnmountToolsInstaller" names the synchronous method above, whose attributes decide how
        // this request is encoded. Renaming that method would therefore break this one too.
        // asyncState comes back through IAsyncResult.AsyncState.
        return this.BeginInvoke("UnmountToolsInstaller", new object[] {
                    _this}, callback, asyncState);
    }

    public void EndUnmountToolsInstaller(System.IAsyncResult asyncResult) {
        // EndInvoke waits for the request if it has not finished yet and rethrows any failure of
        // the call. It expects the handle returned by BeginUnmountToolsInstaller.
        this.EndInvoke(asyncResult);
    }

    public void UnmountToolsInstallerAsync(ManagedObjectReference _this) {
        // Passing null as user state means the completion event carries a null UserState. Callers
        // with several calls in flight cannot tell the completions apart through this overload.
        this.UnmountToolsInstallerAsync(_this, null);
    }

    public void UnmountToolsInstallerAsync(ManagedObjectReference _this, object userState) {
        // The callback delegate is built on first use and kept in a field, so later calls reuse
        // the same instance instead of allocating one each time.
        if ((this.UnmountToolsInstallerOperationCompleted == null)) {
            this.UnmountToolsInstallerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnmountToolsInstallerOperationCompleted);
        }
        // InvokeAsync returns at once and captures the caller's synchronization context. When the
        // call ends, the stored callback is posted to that context, so
        // UnmountToolsInstallerCompleted handlers run on the caller's UI thread when one exists.
        // userState is handed back unchanged in the event args.
        this.InvokeAsync("UnmountToolsInstaller", new object[] {
                    _this}, this.UnmountToolsInstallerOperationCompleted, userState);
    }

    /// <summary>
    /// Receives the InvokeCompletedEventArgs posted by InvokeAsync for UnmountToolsInstaller and
    /// turns it into the public completion event.
    /// </summary>
    private void OnUnmountToolsInstallerOperationCompleted(object arg) {
        if ((this.UnmountToolsInstallerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // As with every void operation here, only the error, cancel flag and user state reach
            // subscribers.
            this.UnmountToolsInstallerCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference UpgradeTools_Task(ManagedObjectReference _this, string installerOptions) {
        // For an operation with a result, the returned array holds the response values in order.
        // Element 0 is the value read from the returnval element named by the return attribute.
        // installerOptions is passed through as given, with no client-side checks.
        object[] results = this.Invoke("UpgradeTools_Task", new object[] {
                    _this,
                    installerOptions});
        // The cast expects the deserializer to have produced a ManagedObjectReference for element
        // 0, which matches the declared return type of this method.
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <summary>
    /// Sends the same message as UpgradeTools_Task without blocking. callback is invoked when the
    /// call completes, and asyncState is exposed through IAsyncResult.AsyncState.
    /// </summary>
    public System.IAsyncResult BeginUpgradeTools_Task(ManagedObjectReference _this, string installerOptions, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpgradeTools_Task", new object[] {
                    _this,
                    installerOptions}, callback, asyncState);
    }
    
    public ManagedObjectReference EndUpgradeTools_Task(System.IAsyncResult asyncResult) {
        // EndInvoke yields an array of the same shape as Invoke, so the reference again comes from
        // element 0. A failed call throws here rather than inside the callback.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions) {
        // Forwards with a null user state, with the same limits on telling concurrent completions
        // apart.
        this.UpgradeTools_TaskAsync(_this, installerOptions, null);
    }
    
    public void UpgradeTools_TaskAsync(ManagedObjectReference _this, string installerOptions, object userState) {
        // Lazily creates the shared completion delegate for this operation, as the other Async
        // methods do for theirs.
        if ((this.UpgradeTools_TaskOperationCompleted == null)) {
            this.UpgradeTools_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeTools_TaskOperationCompleted);
        }
        // Both arguments travel in parameter order. The result arrives only through
        // UpgradeTools_TaskCompleted, never as a return value of this call.
        this.InvokeAsync("UpgradeTools_Task", new object[] {
                    _this,
                    installerOptions}, this.UpgradeTools_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Maps the raw completion posted by InvokeAsync onto the UpgradeTools_TaskCompleted event.
    /// </summary>
    private void OnUpgradeTools_TaskOperationCompleted(object arg) {
        if ((this.UpgradeTools_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Unlike the void operations, the Results array is forwarded to
            // UpgradeTools_TaskCompletedEventArgs together with the error, cancel flag and state.
            // This is the only route by which the returned reference reaches subscribers.
            this.UpgradeTools_TaskCompleted(this, new UpgradeTools_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineMksTicket AcquireMksTicket(ManagedObjectReference _this) {
        // Sends AcquireMksTicket for the object in _this and blocks for the reply. Element 0 of
        // the result array holds the deserialized returnval element.
        object[] results = this.Invoke("AcquireMksTicket", new object[] {
                    _this});
        // The cast requires element 0 to be a VirtualMachineMksTicket, the type declared for the
        // return value.
        return ((VirtualMachineMksTicket)(results[0]));
    }
    
    /// <summary>
    /// Non-blocking form of AcquireMksTicket. Its request encoding is taken from the synchronous
    /// method of that name.
    /// </summary>
    public System.IAsyncResult BeginAcquireMksTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AcquireMksTicket", new object[] {
                    _this}, callback, asyncState);
    }
    
    public VirtualMachineMksTicket EndAcquireMksTicket(System.IAsyncResult asyncResult) {
        // Completes the call begun by BeginAcquireMksTicket, rethrowing its failure, and extracts
        // the ticket from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((VirtualMachineMksTicket)(results[0]));
    }

    public void AcquireMksTicketAsync(ManagedObjectReference _this) {
        // Convenience overload with no user state.
        this.AcquireMksTicketAsync(_this, null);
    }
    
    public void AcquireMksTicketAsync(ManagedObjectReference _this, object userState) {
        // Shared completion delegate for AcquireMksTicket, created once and reused.
        if ((this.AcquireMksTicketOperationCompleted == null)) {
            this.AcquireMksTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireMksTicketOperationCompleted);
        }
        // Returns immediately; the ticket is delivered through AcquireMksTicketCompleted on the
        // captured context.
        this.InvokeAsync("AcquireMksTicket", new object[] {
                    _this}, this.AcquireMksTicketOperationCompleted, userState);
    }

    /// <summary>
    /// Converts the posted completion into the AcquireMksTicketCompleted event and does nothing
    /// when no handler is attached.
    /// </summary>
    private void OnAcquireMksTicketOperationCompleted(object arg) {
        if ((this.AcquireMksTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed to AcquireMksTicketCompletedEventArgs so the ticket in element 0
            // reaches subscribers alongside error, cancel flag and state.
            this.AcquireMksTicketCompleted(this, new AcquireMksTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineConnection[] QueryConnections(ManagedObjectReference _this) {
        // The reply's array value is deserialized as a whole and placed in element 0 of the result
        // array.
        object[] results = this.Invoke("QueryConnections", new object[] {
                    _this});
        // The cast yields the deserialized array itself; its length is whatever the reply
        // contained.
        return ((VirtualMachineConnection[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryConnections(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts QueryConnections without blocking; the array is obtained later from
        // EndQueryConnections.
        return this.BeginInvoke("QueryConnections", new object[] {
                    _this}, callback, asyncState);
    }
    
    public VirtualMachineConnection[] EndQueryConnections(System.IAsyncResult asyncResult) {
        // Waits for and finishes the call started by BeginQueryConnections, then takes the array
        // from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((VirtualMachineConnection[])(results[0]));
    }

    public void QueryConnectionsAsync(ManagedObjectReference _this) {
        // Forwards with a null user state.
        this.QueryConnectionsAsync(_this, null);
    }
    
    public void QueryConnectionsAsync(ManagedObjectReference _this, object userState) {
        // Creates the QueryConnections completion delegate on first use so repeated calls share
        // it.
        if ((this.QueryConnectionsOperationCompleted == null)) {
            this.QueryConnectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryConnectionsOperationCompleted);
        }
        // Fires the request and returns; the connections arrive in QueryConnectionsCompleted.
        this.InvokeAsync("QueryConnections", new object[] {
                    _this}, this.QueryConnectionsOperationCompleted, userState);
    }

    /// <summary>
    /// Turns the completion posted by InvokeAsync into the QueryConnectionsCompleted event.
    /// </summary>
    private void OnQueryConnectionsOperationCompleted(object arg) {
        if ((this.QueryConnectionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Passes the raw Results array on to QueryConnectionsCompletedEventArgs so subscribers
            // can reach the returned array.
            this.QueryConnectionsCompleted(this, new QueryConnectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool DropConnections(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("listOfConnections")] VirtualMachineConnection[] listOfConnections) {
        // listOfConnections carries an XmlElement attribute, so its items are written as repeated
        // listOfConnections elements rather than inside a wrapper element. The array is sent as
        // given.
        object[] results = this.Invoke("DropConnections", new object[] {
                    _this,
                    listOfConnections});
        // The result is unboxed from element 0; the cast expects a boxed bool there, as declared
        // for the return value.
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginDropConnections(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form of DropConnections. The array is captured by reference in the argument
        // list, so changes to it before the request is serialized could affect what is sent.
        return this.BeginInvoke("DropConnections", new object[] {
                    _this,
                    listOfConnections}, callback, asyncState);
    }
    
    public bool EndDropConnections(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the call begun by BeginDropConnections, then unboxes the bool
        // from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }

    public void DropConnectionsAsync(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections) {
        // Convenience overload passing a null user state.
        this.DropConnectionsAsync(_this, listOfConnections, null);
    }
    
    public void DropConnectionsAsync(ManagedObjectReference _this, VirtualMachineConnection[] listOfConnections, object userState) {
        // Shared completion delegate for DropConnections, built on the first asynchronous call.
        if ((this.DropConnectionsOperationCompleted == null)) {
            this.DropConnectionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDropConnectionsOperationCompleted);
        }
        // Starts the request and returns immediately; the bool is delivered only through
        // DropConnectionsCompleted.
        this.InvokeAsync("DropConnections", new object[] {
                    _this,
                    listOfConnections}, this.DropConnectionsOperationCompleted, userState);
    }

    /// <summary>
    /// Raises DropConnectionsCompleted from the args posted by InvokeAsync, if any handler is
    /// attached.
    /// </summary>
    private void OnDropConnectionsOperationCompleted(object arg) {
        if ((this.DropConnectionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded to DropConnectionsCompletedEventArgs, the only path by which
            // the returned bool reaches subscribers.
            this.DropConnectionsCompleted(this, new DropConnectionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public VirtualMachineTicket AcquireTicket(ManagedObjectReference _this, string ticketType) {
        // ticketType is sent as a string and is not validated on the client. Element 0 holds the
        // deserialized ticket.
        object[] results = this.Invoke("AcquireTicket", new object[] {
                    _this,
                    ticketType});
        // The cast expects element 0 to be a VirtualMachineTicket, the declared return type.
        return ((VirtualMachineTicket)(results[0]));
    }
    
    public System.IAsyncResult BeginAcquireTicket(ManagedObjectReference _this, string ticketType, System.AsyncCallback callback, object asyncState) {
        // Starts AcquireTicket without blocking. The handle must be passed to EndAcquireTicket to
        // get the ticket.
        return this.BeginInvoke("AcquireTicket", new object[] {
                    _this,
                    ticketType}, callback, asyncState);
    }
    
    public VirtualMachineTicket EndAcquireTicket(System.IAsyncResult asyncResult) {
        // Waits for the call from BeginAcquireTicket, rethrows its failure, and returns the ticket
        // from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((VirtualMachineTicket)(results[0]));
    }

    public void AcquireTicketAsync(ManagedObjectReference _this, string ticketType) {
        // Forwards with a null user state.
        this.AcquireTicketAsync(_this, ticketType, null);
    }
    
    public void AcquireTicketAsync(ManagedObjectReference _this, string ticketType, object userState) {
        // Lazily creates and caches the AcquireTicket completion delegate.
        if ((this.AcquireTicketOperationCompleted == null)) {
            this.AcquireTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireTicketOperationCompleted);
        }
        // Both arguments travel in parameter order; the ticket arrives in AcquireTicketCompleted.
        this.InvokeAsync("AcquireTicket", new object[] {
                    _this,
                    ticketType}, this.AcquireTicketOperationCompleted, userState);
    }

    /// <summary>
    /// Maps the completion posted by InvokeAsync onto the AcquireTicketCompleted event.
    /// </summary>
    private void OnAcquireTicketOperationCompleted(object arg) {
        if ((this.AcquireTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results to AcquireTicketCompletedEventArgs with the error, cancel flag and
            // state.
            this.AcquireTicketCompleted(this, new AcquireTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetScreenResolution(ManagedObjectReference _this, int width, int height) {
        // width and height are boxed into the argument array and sent exactly as given; no range
        // check happens on this side. For example, 1024 and 768 go out unchanged, and so would
        // zero or negative values.
        this.Invoke("SetScreenResolution", new object[] {
                    _this,
                    width,
                    height});
    }
    
    public System.IAsyncResult BeginSetScreenResolution(ManagedObjectReference _this, int width, int height, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; the argument order _this, width, height must match the synchronous
        // method's parameters.
        return this.BeginInvoke("SetScreenResolution", new object[] {
                    _this,
                    width,
                    height}, callback, asyncState);
    }
    
    public void EndSetScreenResolution(System.IAsyncResult asyncResult) {
        // Completes the call and surfaces its failure; no value is returned.
        this.EndInvoke(asyncResult);
    }

    public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height) {
        // Forwards the dimensions with a null user state.
        this.SetScreenResolutionAsync(_this, width, height, null);
    }
    
    public void SetScreenResolutionAsync(ManagedObjectReference _this, int width, int height, object userState) {
        // Creates the SetScreenResolution completion delegate on first use.
        if ((this.SetScreenResolutionOperationCompleted == null)) {
            this.SetScreenResolutionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetScreenResolutionOperationCompleted);
        }
        // Returns immediately; success or failure is reported only through
        // SetScreenResolutionCompleted.
        this.InvokeAsync("SetScreenResolution", new object[] {
                    _this,
                    width,
                    height}, this.SetScreenResolutionOperationCompleted, userState);
    }

    /// <summary>
    /// Raises SetScreenResolutionCompleted when a handler is attached; otherwise the outcome is
    /// dropped.
    /// </summary>
    private void OnSetScreenResolutionOperationCompleted(object arg) {
        if ((this.SetScreenResolutionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // A void operation, so subscribers get only the error, cancel flag and user state.
            this.SetScreenResolutionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DefragmentAllDisks(ManagedObjectReference _this) {
        // Blocks until the server answers; there is no return value, so success is signaled only
        // by the absence of an exception.
        this.Invoke("DefragmentAllDisks", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginDefragmentAllDisks(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Starts DefragmentAllDisks without blocking; EndDefragmentAllDisks must be called to
        // observe failure.
        return this.BeginInvoke("DefragmentAllDisks", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndDefragmentAllDisks(System.IAsyncResult asyncResult) {
        // Waits for the request if needed and rethrows any error it produced.
        this.EndInvoke(asyncResult);
    }

    public void DefragmentAllDisksAsync(ManagedObjectReference _this) {
        // Forwards with a null user state.
        this.DefragmentAllDisksAsync(_this, null);
    }
    
    public void DefragmentAllDisksAsync(ManagedObjectReference _this, object userState) {
        // Caches the DefragmentAllDisks completion delegate for reuse.
        if ((this.DefragmentAllDisksOperationCompleted == null)) {
            this.DefragmentAllDisksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDefragmentAllDisksOperationCompleted);
        }
        // Fires the request and returns; completion is signaled through
        // DefragmentAllDisksCompleted.
        this.InvokeAsync("DefragmentAllDisks", new object[] {
                    _this}, this.DefragmentAllDisksOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the posted completion into the DefragmentAllDisksCompleted event.
    /// </summary>
    private void OnDefragmentAllDisksOperationCompleted(object arg) {
        if ((this.DefragmentAllDisksCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Only the error, cancel flag and user state are passed on, as for the other void
            // operations.
            this.DefragmentAllDisksCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host) {
        // host is a second object reference sent alongside _this, in parameter order. Element 0
        // holds the returned reference.
        object[] results = this.Invoke("CreateSecondaryVM_Task", new object[] {
                    _this,
                    host});
        // The cast expects the declared ManagedObjectReference type in element 0.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginCreateSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form of CreateSecondaryVM_Task, encoded from the synchronous method's
        // attributes.
        return this.BeginInvoke("CreateSecondaryVM_Task", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCreateSecondaryVM_Task(System.IAsyncResult asyncResult) {
        // Finishes the call from BeginCreateSecondaryVM_Task, rethrowing its failure, and returns
        // element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        // Forwards with a null user state.
        this.CreateSecondaryVM_TaskAsync(_this, host, null);
    }
    
    public void CreateSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        // Creates the CreateSecondaryVM_Task completion delegate once and reuses it.
        if ((this.CreateSecondaryVM_TaskOperationCompleted == null)) {
            this.CreateSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVM_TaskOperationCompleted);
        }
        // Returns immediately; the reference arrives in CreateSecondaryVM_TaskCompleted.
        this.InvokeAsync("CreateSecondaryVM_Task", new object[] {
                    _this,
                    host}, this.CreateSecondaryVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises CreateSecondaryVM_TaskCompleted from the args posted by InvokeAsync.
    /// </summary>
    private void OnCreateSecondaryVM_TaskOperationCompleted(object arg) {
        if ((this.CreateSecondaryVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded to CreateSecondaryVM_TaskCompletedEventArgs so the returned
            // reference reaches subscribers.
            this.CreateSecondaryVM_TaskCompleted(this, new CreateSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateSecondaryVMEx_Task(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec) {
        // Three arguments go out in parameter order: _this, host, then the spec object, which is
        // serialized as given.
        object[] results = this.Invoke("CreateSecondaryVMEx_Task", new object[] {
                    _this,
                    host,
                    spec});
        // Element 0 holds the reference decoded from the returnval element.
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginCreateSecondaryVMEx_Task(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; the argument order must stay in step with CreateSecondaryVMEx_Task's
        // parameters.
        return this.BeginInvoke("CreateSecondaryVMEx_Task", new object[] {
                    _this,
                    host,
                    spec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCreateSecondaryVMEx_Task(System.IAsyncResult asyncResult) {
        // Waits for and completes the call, then returns the reference from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void CreateSecondaryVMEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec) {
        // Forwards all three arguments with a null user state.
        this.CreateSecondaryVMEx_TaskAsync(_this, host, spec, null);
    }
    
    public void CreateSecondaryVMEx_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, FaultToleranceConfigSpec spec, object userState) {
        // Shared completion delegate for CreateSecondaryVMEx_Task, built on first use.
        if ((this.CreateSecondaryVMEx_TaskOperationCompleted == null)) {
            this.CreateSecondaryVMEx_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateSecondaryVMEx_TaskOperationCompleted);
        }
        // Starts the request; the result is reported through CreateSecondaryVMEx_TaskCompleted.
        this.InvokeAsync("CreateSecondaryVMEx_Task", new object[] {
                    _this,
                    host,
                    spec}, this.CreateSecondaryVMEx_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Maps the posted completion onto the CreateSecondaryVMEx_TaskCompleted event.
    /// </summary>
    private void OnCreateSecondaryVMEx_TaskOperationCompleted(object arg) {
        if ((this.CreateSecondaryVMEx_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Hands Results to CreateSecondaryVMEx_TaskCompletedEventArgs along with error, cancel
            // flag and state.
            this.CreateSecondaryVMEx_TaskCompleted(this, new CreateSecondaryVMEx_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference TurnOffFaultToleranceForVM_Task(ManagedObjectReference _this) {
        // Only the target reference is sent; element 0 of the reply holds the returned reference.
        object[] results = this.Invoke("TurnOffFaultToleranceForVM_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginTurnOffFaultToleranceForVM_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form of TurnOffFaultToleranceForVM_Task.
        return this.BeginInvoke("TurnOffFaultToleranceForVM_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndTurnOffFaultToleranceForVM_Task(System.IAsyncResult asyncResult) {
        // Rethrows any failure of the call, then returns element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void TurnOffFaultToleranceForVM_TaskAsync(ManagedObjectReference _this) {
        // Forwards with a null user state.
        this.TurnOffFaultToleranceForVM_TaskAsync(_this, null);
    }
    
    public void TurnOffFaultToleranceForVM_TaskAsync(ManagedObjectReference _this, object userState) {
        // Creates the completion delegate for this operation on first use.
        if ((this.TurnOffFaultToleranceForVM_TaskOperationCompleted == null)) {
            this.TurnOffFaultToleranceForVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTurnOffFaultToleranceForVM_TaskOperationCompleted);
        }
        // Returns immediately; the outcome is delivered via
        // TurnOffFaultToleranceForVM_TaskCompleted.
        this.InvokeAsync("TurnOffFaultToleranceForVM_Task", new object[] {
                    _this}, this.TurnOffFaultToleranceForVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises TurnOffFaultToleranceForVM_TaskCompleted when a handler is attached.
    /// </summary>
    private void OnTurnOffFaultToleranceForVM_TaskOperationCompleted(object arg) {
        if ((this.TurnOffFaultToleranceForVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results so the returned reference reaches subscribers.
            this.TurnOffFaultToleranceForVM_TaskCompleted(this, new TurnOffFaultToleranceForVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
        // vm is sent after _this, in parameter order; element 0 holds the returned reference.
        object[] results = this.Invoke("MakePrimaryVM_Task", new object[] {
                    _this,
                    vm});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginMakePrimaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; it reuses the encoding of MakePrimaryVM_Task.
        return this.BeginInvoke("MakePrimaryVM_Task", new object[] {
                    _this,
                    vm}, callback, asyncState);
    }
    
    public ManagedObjectReference EndMakePrimaryVM_Task(System.IAsyncResult asyncResult) {
        // Completes the call and returns the reference from element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
        // Forwards with a null user state.
        this.MakePrimaryVM_TaskAsync(_this, vm, null);
    }
    
    public void MakePrimaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
        // Caches the MakePrimaryVM_Task completion delegate.
        if ((this.MakePrimaryVM_TaskOperationCompleted == null)) {
            this.MakePrimaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMakePrimaryVM_TaskOperationCompleted);
        }
        // Starts the request; the reference arrives in MakePrimaryVM_TaskCompleted.
        this.InvokeAsync("MakePrimaryVM_Task", new object[] {
                    _this,
                    vm}, this.MakePrimaryVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Converts the posted completion into the MakePrimaryVM_TaskCompleted event.
    /// </summary>
    private void OnMakePrimaryVM_TaskOperationCompleted(object arg) {
        if ((this.MakePrimaryVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is forwarded to MakePrimaryVM_TaskCompletedEventArgs with error, cancel flag
            // and state.
            this.MakePrimaryVM_TaskCompleted(this, new MakePrimaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference TerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
        // Sends _this and vm in parameter order and blocks; element 0 holds the returned
        // reference.
        object[] results = this.Invoke("TerminateFaultTolerantVM_Task", new object[] {
                    _this,
                    vm});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginTerminateFaultTolerantVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form of TerminateFaultTolerantVM_Task.
        return this.BeginInvoke("TerminateFaultTolerantVM_Task", new object[] {
                    _this,
                    vm}, callback, asyncState);
    }
    
    public ManagedObjectReference EndTerminateFaultTolerantVM_Task(System.IAsyncResult asyncResult) {
        // Rethrows a failed call's error, otherwise returns element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
        // Forwards with a null user state.
        this.TerminateFaultTolerantVM_TaskAsync(_this, vm, null);
    }
    
    public void TerminateFaultTolerantVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
        // Creates this operation's completion delegate once.
        if ((this.TerminateFaultTolerantVM_TaskOperationCompleted == null)) {
            this.TerminateFaultTolerantVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTerminateFaultTolerantVM_TaskOperationCompleted);
        }
        // Returns immediately; the result comes through TerminateFaultTolerantVM_TaskCompleted.
        this.InvokeAsync("TerminateFaultTolerantVM_Task", new object[] {
                    _this,
                    vm}, this.TerminateFaultTolerantVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Raises TerminateFaultTolerantVM_TaskCompleted from the posted args when subscribed.
    /// </summary>
    private void OnTerminateFaultTolerantVM_TaskOperationCompleted(object arg) {
        if ((this.TerminateFaultTolerantVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Forwards Results so subscribers can reach the returned reference.
            this.TerminateFaultTolerantVM_TaskCompleted(this, new TerminateFaultTolerantVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference DisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm) {
        // Same shape as the other vm-taking operations: _this then vm, with the reply's element 0
        // as the result.
        object[] results = this.Invoke("DisableSecondaryVM_Task", new object[] {
                    _this,
                    vm});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginDisableSecondaryVM_Task(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
        // Non-blocking form; the operation name must match DisableSecondaryVM_Task above.
        return this.BeginInvoke("DisableSecondaryVM_Task", new object[] {
                    _this,
                    vm}, callback, asyncState);
    }
    
    public ManagedObjectReference EndDisableSecondaryVM_Task(System.IAsyncResult asyncResult) {
        // Waits for the call, rethrows its failure, and returns element 0.
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
        // Forwards with a null user state.
        this.DisableSecondaryVM_TaskAsync(_this, vm, null);
    }
    
    public void DisableSecondaryVM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
        // Shared completion delegate for DisableSecondaryVM_Task, built on first use.
        if ((this.DisableSecondaryVM_TaskOperationCompleted == null)) {
            this.DisableSecondaryVM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableSecondaryVM_TaskOperationCompleted);
        }
        // Starts the request and returns; the reference arrives in
        // DisableSecondaryVM_TaskCompleted.
        this.InvokeAsync("DisableSecondaryVM_Task", new object[] {
                    _this,
                    vm}, this.DisableSecondaryVM_TaskOperationCompleted, userState);
    }
    
    /// <summary>
    /// Maps the completion posted by InvokeAsync onto the DisableSecondaryVM_TaskCompleted event.
    /// </summary>
    private void OnDisableSecondaryVM_TaskOperationCompleted(object arg) {
        if ((this.DisableSecondaryVM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is handed to DisableSecondaryVM_TaskCompletedEventArgs together with error,
            // cancel flag and user state.
            this.DisableSecondaryVM_TaskCompleted(this, new DisableSecondaryVM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
}
