using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback RetrieveFreeEpcMemoryOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseGetManifestOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseSetManifestChecksumTypeOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseCompleteOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseAbortOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseProgressOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeasePullFromUrls_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback HttpNfcLeaseProbeUrlsOperationCompleted;
    
    private System.Threading.SendOrPostCallback InstallIoFilter_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback UninstallIoFilter_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback UpgradeIoFilter_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryIoFilterIssuesOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryIoFilterInfoOperationCompleted;
    public void RetrieveFreeEpcMemoryAsync(ManagedObjectReference _this, object userState) {
        if ((this.RetrieveFreeEpcMemoryOperationCompleted == null)) {
            this.RetrieveFreeEpcMemoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveFreeEpcMemoryOperationCompleted);
        }
        this.InvokeAsync("RetrieveFreeEpcMemory", new object[] {
                    _this}, this.RetrieveFreeEpcMemoryOperationCompleted, userState);
    }
    
    private void OnRetrieveFreeEpcMemoryOperationCompleted(object arg) {
        if ((this.RetrieveFreeEpcMemoryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveFreeEpcMemoryCompleted(this, new RetrieveFreeEpcMemoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HttpNfcLeaseManifestEntry[] HttpNfcLeaseGetManifest(ManagedObjectReference _this) {
        object[] results = this.Invoke("HttpNfcLeaseGetManifest", new object[] {
                    _this});
        return ((HttpNfcLeaseManifestEntry[])(results[0]));
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseGetManifest(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseGetManifest", new object[] {
                    _this}, callback, asyncState);
    }
    
    public HttpNfcLeaseManifestEntry[] EndHttpNfcLeaseGetManifest(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HttpNfcLeaseManifestEntry[])(results[0]));
    }
    
    public void HttpNfcLeaseGetManifestAsync(ManagedObjectReference _this) {
        this.HttpNfcLeaseGetManifestAsync(_this, null);
    }
    
    public void HttpNfcLeaseGetManifestAsync(ManagedObjectReference _this, object userState) {
        if ((this.HttpNfcLeaseGetManifestOperationCompleted == null)) {
            this.HttpNfcLeaseGetManifestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseGetManifestOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseGetManifest", new object[] {
                    _this}, this.HttpNfcLeaseGetManifestOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseGetManifestOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseGetManifestCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseGetManifestCompleted(this, new HttpNfcLeaseGetManifestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void HttpNfcLeaseSetManifestChecksumType(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("deviceUrlsToChecksumTypes")] KeyValue[] deviceUrlsToChecksumTypes) {
        this.Invoke("HttpNfcLeaseSetManifestChecksumType", new object[] {
                    _this,
                    deviceUrlsToChecksumTypes});
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseSetManifestChecksumType(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseSetManifestChecksumType", new object[] {
                    _this,
                    deviceUrlsToChecksumTypes}, callback, asyncState);
    }
    
    public void EndHttpNfcLeaseSetManifestChecksumType(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void HttpNfcLeaseSetManifestChecksumTypeAsync(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes) {
        this.HttpNfcLeaseSetManifestChecksumTypeAsync(_this, deviceUrlsToChecksumTypes, null);
    }
    
    public void HttpNfcLeaseSetManifestChecksumTypeAsync(ManagedObjectReference _this, KeyValue[] deviceUrlsToChecksumTypes, object userState) {
        if ((this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted == null)) {
            this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseSetManifestChecksumTypeOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseSetManifestChecksumType", new object[] {
                    _this,
                    deviceUrlsToChecksumTypes}, this.HttpNfcLeaseSetManifestChecksumTypeOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseSetManifestChecksumTypeOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseSetManifestChecksumTypeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseSetManifestChecksumTypeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void HttpNfcLeaseComplete(ManagedObjectReference _this) {
        this.Invoke("HttpNfcLeaseComplete", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseComplete(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseComplete", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndHttpNfcLeaseComplete(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this) {
        this.HttpNfcLeaseCompleteAsync(_this, null);
    }
    
    public void HttpNfcLeaseCompleteAsync(ManagedObjectReference _this, object userState) {
        if ((this.HttpNfcLeaseCompleteOperationCompleted == null)) {
            this.HttpNfcLeaseCompleteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseCompleteOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseComplete", new object[] {
                    _this}, this.HttpNfcLeaseCompleteOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseCompleteOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseCompleteCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseCompleteCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void HttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault) {
        this.Invoke("HttpNfcLeaseAbort", new object[] {
                    _this,
                    fault});
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseAbort(ManagedObjectReference _this, LocalizedMethodFault fault, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseAbort", new object[] {
                    _this,
                    fault}, callback, asyncState);
    }
    
    public void EndHttpNfcLeaseAbort(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault) {
        this.HttpNfcLeaseAbortAsync(_this, fault, null);
    }
    
    public void HttpNfcLeaseAbortAsync(ManagedObjectReference _this, LocalizedMethodFault fault, object userState) {
        if ((this.HttpNfcLeaseAbortOperationCompleted == null)) {
            this.HttpNfcLeaseAbortOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseAbortOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseAbort", new object[] {
                    _this,
                    fault}, this.HttpNfcLeaseAbortOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseAbortOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseAbortCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseAbortCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void HttpNfcLeaseProgress(ManagedObjectReference _this, int percent) {
        this.Invoke("HttpNfcLeaseProgress", new object[] {
                    _this,
                    percent});
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseProgress(ManagedObjectReference _this, int percent, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseProgress", new object[] {
                    _this,
                    percent}, callback, asyncState);
    }
    
    public void EndHttpNfcLeaseProgress(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent) {
        this.HttpNfcLeaseProgressAsync(_this, percent, null);
    }
    
    public void HttpNfcLeaseProgressAsync(ManagedObjectReference _this, int percent, object userState) {
        if ((this.HttpNfcLeaseProgressOperationCompleted == null)) {
            this.HttpNfcLeaseProgressOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseProgressOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseProgress", new object[] {
                    _this,
                    percent}, this.HttpNfcLeaseProgressOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseProgressOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseProgressCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseProgressCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference HttpNfcLeasePullFromUrls_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("files")] HttpNfcLeaseSourceFile[] files) {
        object[] results = this.Invoke("HttpNfcLeasePullFromUrls_Task", new object[] {
                    _this,
                    files});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginHttpNfcLeasePullFromUrls_Task(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeasePullFromUrls_Task", new object[] {
                    _this,
                    files}, callback, asyncState);
    }
    
    public ManagedObjectReference EndHttpNfcLeasePullFromUrls_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void HttpNfcLeasePullFromUrls_TaskAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files) {
        this.HttpNfcLeasePullFromUrls_TaskAsync(_this, files, null);
    }
    
    public void HttpNfcLeasePullFromUrls_TaskAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, object userState) {
        if ((this.HttpNfcLeasePullFromUrls_TaskOperationCompleted == null)) {
            this.HttpNfcLeasePullFromUrls_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeasePullFromUrls_TaskOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeasePullFromUrls_Task", new object[] {
                    _this,
                    files}, this.HttpNfcLeasePullFromUrls_TaskOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeasePullFromUrls_TaskOperationCompleted(object arg) {
        if ((this.HttpNfcLeasePullFromUrls_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeasePullFromUrls_TaskCompleted(this, new HttpNfcLeasePullFromUrls_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HttpNfcLeaseProbeResult[] HttpNfcLeaseProbeUrls(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("files")] HttpNfcLeaseSourceFile[] files, int timeout, [System.Xml.Serialization.XmlIgnoreAttribute()] bool timeoutSpecified) {
        object[] results = this.Invoke("HttpNfcLeaseProbeUrls", new object[] {
                    _this,
                    files,
                    timeout,
                    timeoutSpecified});
        return ((HttpNfcLeaseProbeResult[])(results[0]));
    }
    
    public System.IAsyncResult BeginHttpNfcLeaseProbeUrls(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("HttpNfcLeaseProbeUrls", new object[] {
                    _this,
                    files,
                    timeout,
                    timeoutSpecified}, callback, asyncState);
    }
    
    public HttpNfcLeaseProbeResult[] EndHttpNfcLeaseProbeUrls(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HttpNfcLeaseProbeResult[])(results[0]));
    }
    
    public void HttpNfcLeaseProbeUrlsAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified) {
        this.HttpNfcLeaseProbeUrlsAsync(_this, files, timeout, timeoutSpecified, null);
    }
    
    public void HttpNfcLeaseProbeUrlsAsync(ManagedObjectReference _this, HttpNfcLeaseSourceFile[] files, int timeout, bool timeoutSpecified, object userState) {
        if ((this.HttpNfcLeaseProbeUrlsOperationCompleted == null)) {
            this.HttpNfcLeaseProbeUrlsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHttpNfcLeaseProbeUrlsOperationCompleted);
        }
        this.InvokeAsync("HttpNfcLeaseProbeUrls", new object[] {
                    _this,
                    files,
                    timeout,
                    timeoutSpecified}, this.HttpNfcLeaseProbeUrlsOperationCompleted, userState);
    }
    
    private void OnHttpNfcLeaseProbeUrlsOperationCompleted(object arg) {
        if ((this.HttpNfcLeaseProbeUrlsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.HttpNfcLeaseProbeUrlsCompleted(this, new HttpNfcLeaseProbeUrlsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference InstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
        object[] results = this.Invoke("InstallIoFilter_Task", new object[] {
                    _this,
                    vibUrl,
                    compRes});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginInstallIoFilter_Task(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("InstallIoFilter_Task", new object[] {
                    _this,
                    vibUrl,
                    compRes}, callback, asyncState);
    }
    
    public ManagedObjectReference EndInstallIoFilter_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes) {
        this.InstallIoFilter_TaskAsync(_this, vibUrl, compRes, null);
    }
    
    public void InstallIoFilter_TaskAsync(ManagedObjectReference _this, string vibUrl, ManagedObjectReference compRes, object userState) {
        if ((this.InstallIoFilter_TaskOperationCompleted == null)) {
            this.InstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInstallIoFilter_TaskOperationCompleted);
        }
        this.InvokeAsync("InstallIoFilter_Task", new object[] {
                    _this,
                    vibUrl,
                    compRes}, this.InstallIoFilter_TaskOperationCompleted, userState);
    }
    
    private void OnInstallIoFilter_TaskOperationCompleted(object arg) {
        if ((this.InstallIoFilter_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.InstallIoFilter_TaskCompleted(this, new InstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference UninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
        object[] results = this.Invoke("UninstallIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginUninstallIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UninstallIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes}, callback, asyncState);
    }
    
    public ManagedObjectReference EndUninstallIoFilter_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
        this.UninstallIoFilter_TaskAsync(_this, filterId, compRes, null);
    }
    
    public void UninstallIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
        if ((this.UninstallIoFilter_TaskOperationCompleted == null)) {
            this.UninstallIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUninstallIoFilter_TaskOperationCompleted);
        }
        this.InvokeAsync("UninstallIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes}, this.UninstallIoFilter_TaskOperationCompleted, userState);
    }
    
    private void OnUninstallIoFilter_TaskOperationCompleted(object arg) {
        if ((this.UninstallIoFilter_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UninstallIoFilter_TaskCompleted(this, new UninstallIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference UpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
        object[] results = this.Invoke("UpgradeIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes,
                    vibUrl});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginUpgradeIoFilter_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpgradeIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes,
                    vibUrl}, callback, asyncState);
    }
    
    public ManagedObjectReference EndUpgradeIoFilter_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl) {
        this.UpgradeIoFilter_TaskAsync(_this, filterId, compRes, vibUrl, null);
    }
    
    public void UpgradeIoFilter_TaskAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, string vibUrl, object userState) {
        if ((this.UpgradeIoFilter_TaskOperationCompleted == null)) {
            this.UpgradeIoFilter_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpgradeIoFilter_TaskOperationCompleted);
        }
        this.InvokeAsync("UpgradeIoFilter_Task", new object[] {
                    _this,
                    filterId,
                    compRes,
                    vibUrl}, this.UpgradeIoFilter_TaskOperationCompleted, userState);
    }
    
    private void OnUpgradeIoFilter_TaskOperationCompleted(object arg) {
        if ((this.UpgradeIoFilter_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpgradeIoFilter_TaskCompleted(this, new UpgradeIoFilter_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public IoFilterQueryIssueResult QueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
        object[] results = this.Invoke("QueryIoFilterIssues", new object[] {
                    _this,
                    filterId,
                    compRes});
        return ((IoFilterQueryIssueResult)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryIoFilterIssues(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryIoFilterIssues", new object[] {
                    _this,
                    filterId,
                    compRes}, callback, asyncState);
    }
    
    public IoFilterQueryIssueResult EndQueryIoFilterIssues(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((IoFilterQueryIssueResult)(results[0]));
    }
    
    public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes) {
        this.QueryIoFilterIssuesAsync(_this, filterId, compRes, null);
    }
    
    public void QueryIoFilterIssuesAsync(ManagedObjectReference _this, string filterId, ManagedObjectReference compRes, object userState) {
        if ((this.QueryIoFilterIssuesOperationCompleted == null)) {
            this.QueryIoFilterIssuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterIssuesOperationCompleted);
        }
        this.InvokeAsync("QueryIoFilterIssues", new object[] {
                    _this,
                    filterId,
                    compRes}, this.QueryIoFilterIssuesOperationCompleted, userState);
    }
    
    private void OnQueryIoFilterIssuesOperationCompleted(object arg) {
        if ((this.QueryIoFilterIssuesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryIoFilterIssuesCompleted(this, new QueryIoFilterIssuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ClusterIoFilterInfo[] QueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes) {
        object[] results = this.Invoke("QueryIoFilterInfo", new object[] {
                    _this,
                    compRes});
        return ((ClusterIoFilterInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryIoFilterInfo(ManagedObjectReference _this, ManagedObjectReference compRes, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryIoFilterInfo", new object[] {
                    _this,
                    compRes}, callback, asyncState);
    }
    
    public ClusterIoFilterInfo[] EndQueryIoFilterInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ClusterIoFilterInfo[])(results[0]));
    }
    
    public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes) {
        this.QueryIoFilterInfoAsync(_this, compRes, null);
    }
    
    public void QueryIoFilterInfoAsync(ManagedObjectReference _this, ManagedObjectReference compRes, object userState) {
        if ((this.QueryIoFilterInfoOperationCompleted == null)) {
            this.QueryIoFilterInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIoFilterInfoOperationCompleted);
        }
        this.InvokeAsync("QueryIoFilterInfo", new object[] {
                    _this,
                    compRes}, this.QueryIoFilterInfoOperationCompleted, userState);
    }
    
    private void OnQueryIoFilterInfoOperationCompleted(object arg) {
        if ((this.QueryIoFilterInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryIoFilterInfoCompleted(this, new QueryIoFilterInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host) {
        object[] results = this.Invoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                    _this,
                    filterId,
                    host});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginResolveInstallationErrorsOnHost_Task(ManagedObjectReference _this, string filterId, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ResolveInstallationErrorsOnHost_Task", new object[] {
                    _this,
                    filterId,
                    host}, callback, asyncState);
    }
    
    public ManagedObjectReference EndResolveInstallationErrorsOnHost_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
}
