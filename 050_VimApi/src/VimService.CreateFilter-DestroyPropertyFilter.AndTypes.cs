using System.Xml.Serialization;
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
        object[] results = this.Invoke("CreateFilter", new object[] {
                    _this,
                    spec,
                    partialUpdates});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreateFilter(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateFilter", new object[] {
                    _this,
                    spec,
                    partialUpdates}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreateFilter(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates) {
        this.CreateFilterAsync(_this, spec, partialUpdates, null);
    }
    
    /// <remarks/>
    public void CreateFilterAsync(ManagedObjectReference _this, PropertyFilterSpec spec, bool partialUpdates, object userState) {
        if ((this.CreateFilterOperationCompleted == null)) {
            this.CreateFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateFilterOperationCompleted);
        }
        this.InvokeAsync("CreateFilter", new object[] {
                    _this,
                    spec,
                    partialUpdates}, this.CreateFilterOperationCompleted, userState);
    }
    
    private void OnCreateFilterOperationCompleted(object arg) {
        if ((this.CreateFilterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateFilterCompleted(this, new CreateFilterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ObjectContent[] RetrieveProperties(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet) {
        object[] results = this.Invoke("RetrieveProperties", new object[] {
                    _this,
                    specSet});
        return ((ObjectContent[])(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrieveProperties(ManagedObjectReference _this, PropertyFilterSpec[] specSet, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveProperties", new object[] {
                    _this,
                    specSet}, callback, asyncState);
    }
    
    /// <remarks/>
    public ObjectContent[] EndRetrieveProperties(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ObjectContent[])(results[0]));
    }
    
    /// <remarks/>
    public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet) {
        this.RetrievePropertiesAsync(_this, specSet, null);
    }
    
    /// <remarks/>
    public void RetrievePropertiesAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, object userState) {
        if ((this.RetrievePropertiesOperationCompleted == null)) {
            this.RetrievePropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesOperationCompleted);
        }
        this.InvokeAsync("RetrieveProperties", new object[] {
                    _this,
                    specSet}, this.RetrievePropertiesOperationCompleted, userState);
    }
    
    private void OnRetrievePropertiesOperationCompleted(object arg) {
        if ((this.RetrievePropertiesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrievePropertiesCompleted(this, new RetrievePropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UpdateSet CheckForUpdates(ManagedObjectReference _this, string version) {
        object[] results = this.Invoke("CheckForUpdates", new object[] {
                    _this,
                    version});
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCheckForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CheckForUpdates", new object[] {
                    _this,
                    version}, callback, asyncState);
    }
    
    /// <remarks/>
    public UpdateSet EndCheckForUpdates(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public void CheckForUpdatesAsync(ManagedObjectReference _this, string version) {
        this.CheckForUpdatesAsync(_this, version, null);
    }
    
    /// <remarks/>
    public void CheckForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
        if ((this.CheckForUpdatesOperationCompleted == null)) {
            this.CheckForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckForUpdatesOperationCompleted);
        }
        this.InvokeAsync("CheckForUpdates", new object[] {
                    _this,
                    version}, this.CheckForUpdatesOperationCompleted, userState);
    }
    
    private void OnCheckForUpdatesOperationCompleted(object arg) {
        if ((this.CheckForUpdatesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CheckForUpdatesCompleted(this, new CheckForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UpdateSet WaitForUpdates(ManagedObjectReference _this, string version) {
        object[] results = this.Invoke("WaitForUpdates", new object[] {
                    _this,
                    version});
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginWaitForUpdates(ManagedObjectReference _this, string version, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("WaitForUpdates", new object[] {
                    _this,
                    version}, callback, asyncState);
    }
    
    /// <remarks/>
    public UpdateSet EndWaitForUpdates(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public void WaitForUpdatesAsync(ManagedObjectReference _this, string version) {
        this.WaitForUpdatesAsync(_this, version, null);
    }
    
    /// <remarks/>
    public void WaitForUpdatesAsync(ManagedObjectReference _this, string version, object userState) {
        if ((this.WaitForUpdatesOperationCompleted == null)) {
            this.WaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesOperationCompleted);
        }
        this.InvokeAsync("WaitForUpdates", new object[] {
                    _this,
                    version}, this.WaitForUpdatesOperationCompleted, userState);
    }
    
    private void OnWaitForUpdatesOperationCompleted(object arg) {
        if ((this.WaitForUpdatesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.WaitForUpdatesCompleted(this, new WaitForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CancelWaitForUpdates(ManagedObjectReference _this) {
        this.Invoke("CancelWaitForUpdates", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCancelWaitForUpdates(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CancelWaitForUpdates", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCancelWaitForUpdates(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CancelWaitForUpdatesAsync(ManagedObjectReference _this) {
        this.CancelWaitForUpdatesAsync(_this, null);
    }
    
    /// <remarks/>
    public void CancelWaitForUpdatesAsync(ManagedObjectReference _this, object userState) {
        if ((this.CancelWaitForUpdatesOperationCompleted == null)) {
            this.CancelWaitForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelWaitForUpdatesOperationCompleted);
        }
        this.InvokeAsync("CancelWaitForUpdates", new object[] {
                    _this}, this.CancelWaitForUpdatesOperationCompleted, userState);
    }
    
    private void OnCancelWaitForUpdatesOperationCompleted(object arg) {
        if ((this.CancelWaitForUpdatesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CancelWaitForUpdatesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UpdateSet WaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options) {
        object[] results = this.Invoke("WaitForUpdatesEx", new object[] {
                    _this,
                    version,
                    options});
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginWaitForUpdatesEx(ManagedObjectReference _this, string version, WaitOptions options, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("WaitForUpdatesEx", new object[] {
                    _this,
                    version,
                    options}, callback, asyncState);
    }
    
    /// <remarks/>
    public UpdateSet EndWaitForUpdatesEx(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UpdateSet)(results[0]));
    }
    
    /// <remarks/>
    public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options) {
        this.WaitForUpdatesExAsync(_this, version, options, null);
    }
    
    /// <remarks/>
    public void WaitForUpdatesExAsync(ManagedObjectReference _this, string version, WaitOptions options, object userState) {
        if ((this.WaitForUpdatesExOperationCompleted == null)) {
            this.WaitForUpdatesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaitForUpdatesExOperationCompleted);
        }
        this.InvokeAsync("WaitForUpdatesEx", new object[] {
                    _this,
                    version,
                    options}, this.WaitForUpdatesExOperationCompleted, userState);
    }
    
    private void OnWaitForUpdatesExOperationCompleted(object arg) {
        if ((this.WaitForUpdatesExCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.WaitForUpdatesExCompleted(this, new WaitForUpdatesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public RetrieveResult RetrievePropertiesEx(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("specSet")] PropertyFilterSpec[] specSet, RetrieveOptions options) {
        object[] results = this.Invoke("RetrievePropertiesEx", new object[] {
                    _this,
                    specSet,
                    options});
        return ((RetrieveResult)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginRetrievePropertiesEx(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrievePropertiesEx", new object[] {
                    _this,
                    specSet,
                    options}, callback, asyncState);
    }
    
    /// <remarks/>
    public RetrieveResult EndRetrievePropertiesEx(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RetrieveResult)(results[0]));
    }
    
    /// <remarks/>
    public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options) {
        this.RetrievePropertiesExAsync(_this, specSet, options, null);
    }
    
    /// <remarks/>
    public void RetrievePropertiesExAsync(ManagedObjectReference _this, PropertyFilterSpec[] specSet, RetrieveOptions options, object userState) {
        if ((this.RetrievePropertiesExOperationCompleted == null)) {
            this.RetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrievePropertiesExOperationCompleted);
        }
        this.InvokeAsync("RetrievePropertiesEx", new object[] {
                    _this,
                    specSet,
                    options}, this.RetrievePropertiesExOperationCompleted, userState);
    }
    
    private void OnRetrievePropertiesExOperationCompleted(object arg) {
        if ((this.RetrievePropertiesExCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrievePropertiesExCompleted(this, new RetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public RetrieveResult ContinueRetrievePropertiesEx(ManagedObjectReference _this, string token) {
        object[] results = this.Invoke("ContinueRetrievePropertiesEx", new object[] {
                    _this,
                    token});
        return ((RetrieveResult)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginContinueRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ContinueRetrievePropertiesEx", new object[] {
                    _this,
                    token}, callback, asyncState);
    }
    
    /// <remarks/>
    public RetrieveResult EndContinueRetrievePropertiesEx(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((RetrieveResult)(results[0]));
    }
    
    /// <remarks/>
    public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
        this.ContinueRetrievePropertiesExAsync(_this, token, null);
    }
    
    /// <remarks/>
    public void ContinueRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
        if ((this.ContinueRetrievePropertiesExOperationCompleted == null)) {
            this.ContinueRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnContinueRetrievePropertiesExOperationCompleted);
        }
        this.InvokeAsync("ContinueRetrievePropertiesEx", new object[] {
                    _this,
                    token}, this.ContinueRetrievePropertiesExOperationCompleted, userState);
    }
    
    private void OnContinueRetrievePropertiesExOperationCompleted(object arg) {
        if ((this.ContinueRetrievePropertiesExCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ContinueRetrievePropertiesExCompleted(this, new ContinueRetrievePropertiesExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CancelRetrievePropertiesEx(ManagedObjectReference _this, string token) {
        this.Invoke("CancelRetrievePropertiesEx", new object[] {
                    _this,
                    token});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCancelRetrievePropertiesEx(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CancelRetrievePropertiesEx", new object[] {
                    _this,
                    token}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndCancelRetrievePropertiesEx(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token) {
        this.CancelRetrievePropertiesExAsync(_this, token, null);
    }
    
    /// <remarks/>
    public void CancelRetrievePropertiesExAsync(ManagedObjectReference _this, string token, object userState) {
        if ((this.CancelRetrievePropertiesExOperationCompleted == null)) {
            this.CancelRetrievePropertiesExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCancelRetrievePropertiesExOperationCompleted);
        }
        this.InvokeAsync("CancelRetrievePropertiesEx", new object[] {
                    _this,
                    token}, this.CancelRetrievePropertiesExOperationCompleted, userState);
    }
    
    private void OnCancelRetrievePropertiesExOperationCompleted(object arg) {
        if ((this.CancelRetrievePropertiesExCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CancelRetrievePropertiesExCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreatePropertyCollector(ManagedObjectReference _this) {
        object[] results = this.Invoke("CreatePropertyCollector", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginCreatePropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreatePropertyCollector", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public ManagedObjectReference EndCreatePropertyCollector(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    /// <remarks/>
    public void CreatePropertyCollectorAsync(ManagedObjectReference _this) {
        this.CreatePropertyCollectorAsync(_this, null);
    }
    
    /// <remarks/>
    public void CreatePropertyCollectorAsync(ManagedObjectReference _this, object userState) {
        if ((this.CreatePropertyCollectorOperationCompleted == null)) {
            this.CreatePropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreatePropertyCollectorOperationCompleted);
        }
        this.InvokeAsync("CreatePropertyCollector", new object[] {
                    _this}, this.CreatePropertyCollectorOperationCompleted, userState);
    }
    
    private void OnCreatePropertyCollectorOperationCompleted(object arg) {
        if ((this.CreatePropertyCollectorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreatePropertyCollectorCompleted(this, new CreatePropertyCollectorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DestroyPropertyCollector(ManagedObjectReference _this) {
        this.Invoke("DestroyPropertyCollector", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDestroyPropertyCollector(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DestroyPropertyCollector", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDestroyPropertyCollector(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DestroyPropertyCollectorAsync(ManagedObjectReference _this) {
        this.DestroyPropertyCollectorAsync(_this, null);
    }
    
    /// <remarks/>
    public void DestroyPropertyCollectorAsync(ManagedObjectReference _this, object userState) {
        if ((this.DestroyPropertyCollectorOperationCompleted == null)) {
            this.DestroyPropertyCollectorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyCollectorOperationCompleted);
        }
        this.InvokeAsync("DestroyPropertyCollector", new object[] {
                    _this}, this.DestroyPropertyCollectorOperationCompleted, userState);
    }
    
    private void OnDestroyPropertyCollectorOperationCompleted(object arg) {
        if ((this.DestroyPropertyCollectorCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DestroyPropertyCollectorCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DestroyPropertyFilter(ManagedObjectReference _this) {
        this.Invoke("DestroyPropertyFilter", new object[] {
                    _this});
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginDestroyPropertyFilter(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DestroyPropertyFilter", new object[] {
                    _this}, callback, asyncState);
    }
    
    /// <remarks/>
    public void EndDestroyPropertyFilter(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    /// <remarks/>
    public void DestroyPropertyFilterAsync(ManagedObjectReference _this) {
        this.DestroyPropertyFilterAsync(_this, null);
    }
    
    /// <remarks/>
    public void DestroyPropertyFilterAsync(ManagedObjectReference _this, object userState) {
        if ((this.DestroyPropertyFilterOperationCompleted == null)) {
            this.DestroyPropertyFilterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDestroyPropertyFilterOperationCompleted);
        }
        this.InvokeAsync("DestroyPropertyFilter", new object[] {
                    _this}, this.DestroyPropertyFilterOperationCompleted, userState);
    }
    
    private void OnDestroyPropertyFilterOperationCompleted(object arg) {
        if ((this.DestroyPropertyFilterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DestroyPropertyFilterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class ManagedObjectReference {
    
    private string typeField;
    
    private string valueField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class VCenterUpdateVStorageObjectMetadataExRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private KeyValue[] metadataField;
    
    private string[] deleteKeysField;
    
    /// <remarks/>
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    
    /// <remarks/>
    public ID id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    /// <remarks/>
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("metadata")]
    public KeyValue[] metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deleteKeys")]
    public string[] deleteKeys {
        get {
            return this.deleteKeysField;
        }
        set {
            this.deleteKeysField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class DynamicData {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class VStorageObjectSnapshotInfo : DynamicData {
    
    private VStorageObjectSnapshotInfoVStorageObjectSnapshot[] snapshotsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("snapshots")]
    public VStorageObjectSnapshotInfoVStorageObjectSnapshot[] snapshots {
        get {
            return this.snapshotsField;
        }
        set {
            this.snapshotsField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class VStorageObjectSnapshotDetails : DynamicData {
    
    private string pathField;
    
    private string changedBlockTrackingIdField;
    
    /// <remarks/>
    public string path {
        get {
            return this.pathField;
        }
        set {
            this.pathField = value;
        }
    }
    
    /// <remarks/>
    public string changedBlockTrackingId {
        get {
            return this.changedBlockTrackingIdField;
        }
        set {
            this.changedBlockTrackingIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class VStorageObject : DynamicData {
    
    private VStorageObjectConfigInfo configField;
    
    /// <remarks/>
    public VStorageObjectConfigInfo config {
        get {
            return this.configField;
        }
        set {
            this.configField = value;
        }
    }
}
