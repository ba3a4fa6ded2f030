using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Description;
using System.Xml;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

    private System.Threading.SendOrPostCallback DeleteDirectoryOperationCompleted;

    private System.Threading.SendOrPostCallback ConvertNamespacePathToUuidPathOperationCompleted;

    private System.Threading.SendOrPostCallback QueryDescriptionsOperationCompleted;

    private System.Threading.SendOrPostCallback BrowseDiagnosticLogOperationCompleted;

    private System.Threading.SendOrPostCallback GenerateLogBundles_TaskOperationCompleted;

    private System.Threading.SendOrPostCallback FetchAuditRecordsOperationCompleted;

    private System.Threading.SendOrPostCallback FetchDVPortKeysOperationCompleted;

    private System.Threading.SendOrPostCallback FetchDVPortsOperationCompleted;

    private System.Threading.SendOrPostCallback QueryUsedVlanIdInDvsOperationCompleted;

    private System.Threading.SendOrPostCallback ReconfigureDvs_TaskOperationCompleted;

    private System.Threading.SendOrPostCallback PerformDvsProductSpecOperation_TaskOperationCompleted;

    private System.Threading.SendOrPostCallback MergeDvs_TaskOperationCompleted;

    private System.Threading.SendOrPostCallback AddDVPortgroup_TaskOperationCompleted;

    public void DeleteDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath) {
        this.DeleteDirectoryAsync(_this, datacenter, datastorePath, null);
    }
    
    public void DeleteDirectoryAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string datastorePath, object userState) {
        if ((this.DeleteDirectoryOperationCompleted == null)) {
            this.DeleteDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteDirectoryOperationCompleted);
        }
        this.InvokeAsync("DeleteDirectory", new object[] {
                    _this,
                    datacenter,
                    datastorePath}, this.DeleteDirectoryOperationCompleted, userState);
    }
    
    private void OnDeleteDirectoryOperationCompleted(object arg) {
        if ((this.DeleteDirectoryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DeleteDirectoryCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string ConvertNamespacePathToUuidPath(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl) {
        object[] results = this.Invoke("ConvertNamespacePathToUuidPath", new object[] {
                    _this,
                    datacenter,
                    namespaceUrl});
        return ((string)(results[0]));
    }

    public System.IAsyncResult BeginConvertNamespacePathToUuidPath(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ConvertNamespacePathToUuidPath", new object[] {
                    _this,
                    datacenter,
                    namespaceUrl}, callback, asyncState);
    }
    
    public string EndConvertNamespacePathToUuidPath(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }

    public void ConvertNamespacePathToUuidPathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl) {
        this.ConvertNamespacePathToUuidPathAsync(_this, datacenter, namespaceUrl, null);
    }
    
    public void ConvertNamespacePathToUuidPathAsync(ManagedObjectReference _this, ManagedObjectReference datacenter, string namespaceUrl, object userState) {
        if ((this.ConvertNamespacePathToUuidPathOperationCompleted == null)) {
            this.ConvertNamespacePathToUuidPathOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConvertNamespacePathToUuidPathOperationCompleted);
        }
        this.InvokeAsync("ConvertNamespacePathToUuidPath", new object[] {
                    _this,
                    datacenter,
                    namespaceUrl}, this.ConvertNamespacePathToUuidPathOperationCompleted, userState);
    }
    
    private void OnConvertNamespacePathToUuidPathOperationCompleted(object arg) {
        if ((this.ConvertNamespacePathToUuidPathCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ConvertNamespacePathToUuidPathCompleted(this, new ConvertNamespacePathToUuidPathCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public DiagnosticManagerLogDescriptor[] QueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host) {
        object[] results = this.Invoke("QueryDescriptions", new object[] {
                    _this,
                    host});
        return ((DiagnosticManagerLogDescriptor[])(results[0]));
    }

    public System.IAsyncResult BeginQueryDescriptions(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryDescriptions", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    public DiagnosticManagerLogDescriptor[] EndQueryDescriptions(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((DiagnosticManagerLogDescriptor[])(results[0]));
    }

    public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryDescriptionsAsync(_this, host, null);
    }
    
    public void QueryDescriptionsAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        if ((this.QueryDescriptionsOperationCompleted == null)) {
            this.QueryDescriptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDescriptionsOperationCompleted);
        }
        this.InvokeAsync("QueryDescriptions", new object[] {
                    _this,
                    host}, this.QueryDescriptionsOperationCompleted, userState);
    }
    
    private void OnQueryDescriptionsOperationCompleted(object arg) {
        if ((this.QueryDescriptionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryDescriptionsCompleted(this, new QueryDescriptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, [System.Xml.Serialization.XmlIgnoreAttribute()] bool startSpecified, int lines, [System.Xml.Serialization.XmlIgnoreAttribute()] bool linesSpecified) {
        object[] results = this.Invoke("BrowseDiagnosticLog", new object[] {
                    _this,
                    host,
                    key,
                    start,
                    startSpecified,
                    lines,
                    linesSpecified});
        return ((DiagnosticManagerLogHeader)(results[0]));
    }

    public System.IAsyncResult BeginBrowseDiagnosticLog(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("BrowseDiagnosticLog", new object[] {
                    _this,
                    host,
                    key,
                    start,
                    startSpecified,
                    lines,
                    linesSpecified}, callback, asyncState);
    }
    
    public DiagnosticManagerLogHeader EndBrowseDiagnosticLog(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((DiagnosticManagerLogHeader)(results[0]));
    }

    public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified) {
        this.BrowseDiagnosticLogAsync(_this, host, key, start, startSpecified, lines, linesSpecified, null);
    }
    
    public void BrowseDiagnosticLogAsync(ManagedObjectReference _this, ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified, object userState) {
        if ((this.BrowseDiagnosticLogOperationCompleted == null)) {
            this.BrowseDiagnosticLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBrowseDiagnosticLogOperationCompleted);
        }
        this.InvokeAsync("BrowseDiagnosticLog", new object[] {
                    _this,
                    host,
                    key,
                    start,
                    startSpecified,
                    lines,
                    linesSpecified}, this.BrowseDiagnosticLogOperationCompleted, userState);
    }
    
    private void OnBrowseDiagnosticLogOperationCompleted(object arg) {
        if ((this.BrowseDiagnosticLogCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.BrowseDiagnosticLogCompleted(this, new BrowseDiagnosticLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference GenerateLogBundles_Task(ManagedObjectReference _this, bool includeDefault, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host) {
        object[] results = this.Invoke("GenerateLogBundles_Task", new object[] {
                    _this,
                    includeDefault,
                    host});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginGenerateLogBundles_Task(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GenerateLogBundles_Task", new object[] {
                    _this,
                    includeDefault,
                    host}, callback, asyncState);
    }
    
    public ManagedObjectReference EndGenerateLogBundles_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host) {
        this.GenerateLogBundles_TaskAsync(_this, includeDefault, host, null);
    }
    
    public void GenerateLogBundles_TaskAsync(ManagedObjectReference _this, bool includeDefault, ManagedObjectReference[] host, object userState) {
        if ((this.GenerateLogBundles_TaskOperationCompleted == null)) {
            this.GenerateLogBundles_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGenerateLogBundles_TaskOperationCompleted);
        }
        this.InvokeAsync("GenerateLogBundles_Task", new object[] {
                    _this,
                    includeDefault,
                    host}, this.GenerateLogBundles_TaskOperationCompleted, userState);
    }
    
    private void OnGenerateLogBundles_TaskOperationCompleted(object arg) {
        if ((this.GenerateLogBundles_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GenerateLogBundles_TaskCompleted(this, new GenerateLogBundles_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public DiagnosticManagerAuditRecordResult FetchAuditRecords(ManagedObjectReference _this, string token) {
        object[] results = this.Invoke("FetchAuditRecords", new object[] {
                    _this,
                    token});
        return ((DiagnosticManagerAuditRecordResult)(results[0]));
    }

    public System.IAsyncResult BeginFetchAuditRecords(ManagedObjectReference _this, string token, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FetchAuditRecords", new object[] {
                    _this,
                    token}, callback, asyncState);
    }
    
    public DiagnosticManagerAuditRecordResult EndFetchAuditRecords(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((DiagnosticManagerAuditRecordResult)(results[0]));
    }

    public void FetchAuditRecordsAsync(ManagedObjectReference _this, string token) {
        this.FetchAuditRecordsAsync(_this, token, null);
    }
    
    public void FetchAuditRecordsAsync(ManagedObjectReference _this, string token, object userState) {
        if ((this.FetchAuditRecordsOperationCompleted == null)) {
            this.FetchAuditRecordsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchAuditRecordsOperationCompleted);
        }
        this.InvokeAsync("FetchAuditRecords", new object[] {
                    _this,
                    token}, this.FetchAuditRecordsOperationCompleted, userState);
    }
    
    private void OnFetchAuditRecordsOperationCompleted(object arg) {
        if ((this.FetchAuditRecordsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FetchAuditRecordsCompleted(this, new FetchAuditRecordsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string[] FetchDVPortKeys(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
        object[] results = this.Invoke("FetchDVPortKeys", new object[] {
                    _this,
                    criteria});
        return ((string[])(results[0]));
    }

    public System.IAsyncResult BeginFetchDVPortKeys(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FetchDVPortKeys", new object[] {
                    _this,
                    criteria}, callback, asyncState);
    }
    
    public string[] EndFetchDVPortKeys(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string[])(results[0]));
    }

    public void FetchDVPortKeysAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
        this.FetchDVPortKeysAsync(_this, criteria, null);
    }
    
    public void FetchDVPortKeysAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
        if ((this.FetchDVPortKeysOperationCompleted == null)) {
            this.FetchDVPortKeysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchDVPortKeysOperationCompleted);
        }
        this.InvokeAsync("FetchDVPortKeys", new object[] {
                    _this,
                    criteria}, this.FetchDVPortKeysOperationCompleted, userState);
    }
    
    private void OnFetchDVPortKeysOperationCompleted(object arg) {
        if ((this.FetchDVPortKeysCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FetchDVPortKeysCompleted(this, new FetchDVPortKeysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public DistributedVirtualPort[] FetchDVPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
        object[] results = this.Invoke("FetchDVPorts", new object[] {
                    _this,
                    criteria});
        return ((DistributedVirtualPort[])(results[0]));
    }

    public System.IAsyncResult BeginFetchDVPorts(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FetchDVPorts", new object[] {
                    _this,
                    criteria}, callback, asyncState);
    }
    
    public DistributedVirtualPort[] EndFetchDVPorts(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((DistributedVirtualPort[])(results[0]));
    }

    public void FetchDVPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria) {
        this.FetchDVPortsAsync(_this, criteria, null);
    }
    
    public void FetchDVPortsAsync(ManagedObjectReference _this, DistributedVirtualSwitchPortCriteria criteria, object userState) {
        if ((this.FetchDVPortsOperationCompleted == null)) {
            this.FetchDVPortsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFetchDVPortsOperationCompleted);
        }
        this.InvokeAsync("FetchDVPorts", new object[] {
                    _this,
                    criteria}, this.FetchDVPortsOperationCompleted, userState);
    }
    
    private void OnFetchDVPortsOperationCompleted(object arg) {
        if ((this.FetchDVPortsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FetchDVPortsCompleted(this, new FetchDVPortsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public int[] QueryUsedVlanIdInDvs(ManagedObjectReference _this) {
        object[] results = this.Invoke("QueryUsedVlanIdInDvs", new object[] {
                    _this});
        return ((int[])(results[0]));
    }

    public System.IAsyncResult BeginQueryUsedVlanIdInDvs(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryUsedVlanIdInDvs", new object[] {
                    _this}, callback, asyncState);
    }
    
    public int[] EndQueryUsedVlanIdInDvs(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((int[])(results[0]));
    }

    public void QueryUsedVlanIdInDvsAsync(ManagedObjectReference _this) {
        this.QueryUsedVlanIdInDvsAsync(_this, null);
    }
    
    public void QueryUsedVlanIdInDvsAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryUsedVlanIdInDvsOperationCompleted == null)) {
            this.QueryUsedVlanIdInDvsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryUsedVlanIdInDvsOperationCompleted);
        }
        this.InvokeAsync("QueryUsedVlanIdInDvs", new object[] {
                    _this}, this.QueryUsedVlanIdInDvsOperationCompleted, userState);
    }
    
    private void OnQueryUsedVlanIdInDvsOperationCompleted(object arg) {
        if ((this.QueryUsedVlanIdInDvsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryUsedVlanIdInDvsCompleted(this, new QueryUsedVlanIdInDvsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ReconfigureDvs_Task(ManagedObjectReference _this, DVSConfigSpec spec) {
        object[] results = this.Invoke("ReconfigureDvs_Task", new object[] {
                    _this,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginReconfigureDvs_Task(ManagedObjectReference _this, DVSConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReconfigureDvs_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndReconfigureDvs_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void ReconfigureDvs_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec) {
        this.ReconfigureDvs_TaskAsync(_this, spec, null);
    }
    
    public void ReconfigureDvs_TaskAsync(ManagedObjectReference _this, DVSConfigSpec spec, object userState) {
        if ((this.ReconfigureDvs_TaskOperationCompleted == null)) {
            this.ReconfigureDvs_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureDvs_TaskOperationCompleted);
        }
        this.InvokeAsync("ReconfigureDvs_Task", new object[] {
                    _this,
                    spec}, this.ReconfigureDvs_TaskOperationCompleted, userState);
    }
    
    private void OnReconfigureDvs_TaskOperationCompleted(object arg) {
        if ((this.ReconfigureDvs_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReconfigureDvs_TaskCompleted(this, new ReconfigureDvs_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference PerformDvsProductSpecOperation_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
        object[] results = this.Invoke("PerformDvsProductSpecOperation_Task", new object[] {
                    _this,
                    operation,
                    productSpec});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginPerformDvsProductSpecOperation_Task(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PerformDvsProductSpecOperation_Task", new object[] {
                    _this,
                    operation,
                    productSpec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndPerformDvsProductSpecOperation_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void PerformDvsProductSpecOperation_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec) {
        this.PerformDvsProductSpecOperation_TaskAsync(_this, operation, productSpec, null);
    }
    
    public void PerformDvsProductSpecOperation_TaskAsync(ManagedObjectReference _this, string operation, DistributedVirtualSwitchProductSpec productSpec, object userState) {
        if ((this.PerformDvsProductSpecOperation_TaskOperationCompleted == null)) {
            this.PerformDvsProductSpecOperation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPerformDvsProductSpecOperation_TaskOperationCompleted);
        }
        this.InvokeAsync("PerformDvsProductSpecOperation_Task", new object[] {
                    _this,
                    operation,
                    productSpec}, this.PerformDvsProductSpecOperation_TaskOperationCompleted, userState);
    }
    
    private void OnPerformDvsProductSpecOperation_TaskOperationCompleted(object arg) {
        if ((this.PerformDvsProductSpecOperation_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.PerformDvsProductSpecOperation_TaskCompleted(this, new PerformDvsProductSpecOperation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MergeDvs_Task(ManagedObjectReference _this, ManagedObjectReference dvs) {
        object[] results = this.Invoke("MergeDvs_Task", new object[] {
                    _this,
                    dvs});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginMergeDvs_Task(ManagedObjectReference _this, ManagedObjectReference dvs, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MergeDvs_Task", new object[] {
                    _this,
                    dvs}, callback, asyncState);
    }
    
    public ManagedObjectReference EndMergeDvs_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void MergeDvs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs) {
        this.MergeDvs_TaskAsync(_this, dvs, null);
    }
    
    public void MergeDvs_TaskAsync(ManagedObjectReference _this, ManagedObjectReference dvs, object userState) {
        if ((this.MergeDvs_TaskOperationCompleted == null)) {
            this.MergeDvs_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMergeDvs_TaskOperationCompleted);
        }
        this.InvokeAsync("MergeDvs_Task", new object[] {
                    _this,
                    dvs}, this.MergeDvs_TaskOperationCompleted, userState);
    }
    
    private void OnMergeDvs_TaskOperationCompleted(object arg) {
        if ((this.MergeDvs_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MergeDvs_TaskCompleted(this, new MergeDvs_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference AddDVPortgroup_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("spec")] DVPortgroupConfigSpec[] spec) {
        object[] results = this.Invoke("AddDVPortgroup_Task", new object[] {
                    _this,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginAddDVPortgroup_Task(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddDVPortgroup_Task", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndAddDVPortgroup_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void AddDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec) {
        this.AddDVPortgroup_TaskAsync(_this, spec, null);
    }
    
    public void AddDVPortgroup_TaskAsync(ManagedObjectReference _this, DVPortgroupConfigSpec[] spec, object userState) {
        if ((this.AddDVPortgroup_TaskOperationCompleted == null)) {
            this.AddDVPortgroup_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDVPortgroup_TaskOperationCompleted);
        }
        this.InvokeAsync("AddDVPortgroup_Task", new object[] {
                    _this,
                    spec}, this.AddDVPortgroup_TaskOperationCompleted, userState);
    }
    
    private void OnAddDVPortgroup_TaskOperationCompleted(object arg) {
        if ((this.AddDVPortgroup_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddDVPortgroup_TaskCompleted(this, new AddDVPortgroup_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MoveDVPort_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("portKey")] string[] portKey, string destinationPortgroupKey) {
        object[] results = this.Invoke("MoveDVPort_Task", new object[] {
                    _this,
                    portKey,
                    destinationPortgroupKey});
        return ((ManagedObjectReference)(results[0]));
    }

    public System.IAsyncResult BeginMoveDVPort_Task(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MoveDVPort_Task", new object[] {
                    _this,
                    portKey,
                    destinationPortgroupKey}, callback, asyncState);
    }
    
    public ManagedObjectReference EndMoveDVPort_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }

    public void MoveDVPort_TaskAsync(ManagedObjectReference _this, string[] portKey, string destinationPortgroupKey) {
        this.MoveDVPort_TaskAsync(_this, portKey, destinationPortgroupKey, null);
    }
}
