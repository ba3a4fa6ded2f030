using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback LoginExtensionByCertificateOperationCompleted;
    
    private System.Threading.SendOrPostCallback ImpersonateUserOperationCompleted;
    
    private System.Threading.SendOrPostCallback SessionIsActiveOperationCompleted;
    
    private System.Threading.SendOrPostCallback AcquireCloneTicketOperationCompleted;
    
    private System.Threading.SendOrPostCallback CloneSessionOperationCompleted;
    
    private System.Threading.SendOrPostCallback ExecuteSimpleCommandOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetSiteInfoOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryHostsWithAttachedLunOperationCompleted;
    
    private System.Threading.SendOrPostCallback ConfigureDatastoreIORM_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryIORMConfigOptionOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryDatastorePerformanceSummaryOperationCompleted;
    
    private System.Threading.SendOrPostCallback ApplyStorageDrsRecommendationToPod_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback ApplyStorageDrsRecommendation_TaskOperationCompleted;
    
    private void OnLoginExtensionBySubjectNameOperationCompleted(object arg) {
        if ((this.LoginExtensionBySubjectNameCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LoginExtensionBySubjectNameCompleted(this, new LoginExtensionBySubjectNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession LoginExtensionByCertificate(ManagedObjectReference _this, string extensionKey, string locale) {
        object[] results = this.Invoke("LoginExtensionByCertificate", new object[] {
                    _this,
                    extensionKey,
                    locale});
        return ((UserSession)(results[0]));
    }
    
    public System.IAsyncResult BeginLoginExtensionByCertificate(ManagedObjectReference _this, string extensionKey, string locale, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("LoginExtensionByCertificate", new object[] {
                    _this,
                    extensionKey,
                    locale}, callback, asyncState);
    }
    
    public UserSession EndLoginExtensionByCertificate(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    public void LoginExtensionByCertificateAsync(ManagedObjectReference _this, string extensionKey, string locale) {
        this.LoginExtensionByCertificateAsync(_this, extensionKey, locale, null);
    }
    
    public void LoginExtensionByCertificateAsync(ManagedObjectReference _this, string extensionKey, string locale, object userState) {
        if ((this.LoginExtensionByCertificateOperationCompleted == null)) {
            this.LoginExtensionByCertificateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginExtensionByCertificateOperationCompleted);
        }
        this.InvokeAsync("LoginExtensionByCertificate", new object[] {
                    _this,
                    extensionKey,
                    locale}, this.LoginExtensionByCertificateOperationCompleted, userState);
    }
    
    private void OnLoginExtensionByCertificateOperationCompleted(object arg) {
        if ((this.LoginExtensionByCertificateCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LoginExtensionByCertificateCompleted(this, new LoginExtensionByCertificateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession ImpersonateUser(ManagedObjectReference _this, string userName, string locale) {
        object[] results = this.Invoke("ImpersonateUser", new object[] {
                    _this,
                    userName,
                    locale});
        return ((UserSession)(results[0]));
    }
    
    public System.IAsyncResult BeginImpersonateUser(ManagedObjectReference _this, string userName, string locale, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ImpersonateUser", new object[] {
                    _this,
                    userName,
                    locale}, callback, asyncState);
    }
    
    public UserSession EndImpersonateUser(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale) {
        this.ImpersonateUserAsync(_this, userName, locale, null);
    }
    
    public void ImpersonateUserAsync(ManagedObjectReference _this, string userName, string locale, object userState) {
        if ((this.ImpersonateUserOperationCompleted == null)) {
            this.ImpersonateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImpersonateUserOperationCompleted);
        }
        this.InvokeAsync("ImpersonateUser", new object[] {
                    _this,
                    userName,
                    locale}, this.ImpersonateUserOperationCompleted, userState);
    }
    
    private void OnImpersonateUserOperationCompleted(object arg) {
        if ((this.ImpersonateUserCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ImpersonateUserCompleted(this, new ImpersonateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool SessionIsActive(ManagedObjectReference _this, string sessionID, string userName) {
        object[] results = this.Invoke("SessionIsActive", new object[] {
                    _this,
                    sessionID,
                    userName});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginSessionIsActive(ManagedObjectReference _this, string sessionID, string userName, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SessionIsActive", new object[] {
                    _this,
                    sessionID,
                    userName}, callback, asyncState);
    }
    
    public bool EndSessionIsActive(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName) {
        this.SessionIsActiveAsync(_this, sessionID, userName, null);
    }
    
    public void SessionIsActiveAsync(ManagedObjectReference _this, string sessionID, string userName, object userState) {
        if ((this.SessionIsActiveOperationCompleted == null)) {
            this.SessionIsActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionIsActiveOperationCompleted);
        }
        this.InvokeAsync("SessionIsActive", new object[] {
                    _this,
                    sessionID,
                    userName}, this.SessionIsActiveOperationCompleted, userState);
    }
    
    private void OnSessionIsActiveOperationCompleted(object arg) {
        if ((this.SessionIsActiveCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SessionIsActiveCompleted(this, new SessionIsActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string AcquireCloneTicket(ManagedObjectReference _this) {
        object[] results = this.Invoke("AcquireCloneTicket", new object[] {
                    _this});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginAcquireCloneTicket(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AcquireCloneTicket", new object[] {
                    _this}, callback, asyncState);
    }
    
    public string EndAcquireCloneTicket(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void AcquireCloneTicketAsync(ManagedObjectReference _this) {
        this.AcquireCloneTicketAsync(_this, null);
    }
    
    public void AcquireCloneTicketAsync(ManagedObjectReference _this, object userState) {
        if ((this.AcquireCloneTicketOperationCompleted == null)) {
            this.AcquireCloneTicketOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAcquireCloneTicketOperationCompleted);
        }
        this.InvokeAsync("AcquireCloneTicket", new object[] {
                    _this}, this.AcquireCloneTicketOperationCompleted, userState);
    }
    
    private void OnAcquireCloneTicketOperationCompleted(object arg) {
        if ((this.AcquireCloneTicketCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AcquireCloneTicketCompleted(this, new AcquireCloneTicketCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public UserSession CloneSession(ManagedObjectReference _this, string cloneTicket) {
        object[] results = this.Invoke("CloneSession", new object[] {
                    _this,
                    cloneTicket});
        return ((UserSession)(results[0]));
    }
    
    public System.IAsyncResult BeginCloneSession(ManagedObjectReference _this, string cloneTicket, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CloneSession", new object[] {
                    _this,
                    cloneTicket}, callback, asyncState);
    }
    
    public UserSession EndCloneSession(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((UserSession)(results[0]));
    }
    
    public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket) {
        this.CloneSessionAsync(_this, cloneTicket, null);
    }
    
    public void CloneSessionAsync(ManagedObjectReference _this, string cloneTicket, object userState) {
        if ((this.CloneSessionOperationCompleted == null)) {
            this.CloneSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloneSessionOperationCompleted);
        }
        this.InvokeAsync("CloneSession", new object[] {
                    _this,
                    cloneTicket}, this.CloneSessionOperationCompleted, userState);
    }
    
    private void OnCloneSessionOperationCompleted(object arg) {
        if ((this.CloneSessionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CloneSessionCompleted(this, new CloneSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public string ExecuteSimpleCommand(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("arguments")] string[] arguments) {
        object[] results = this.Invoke("ExecuteSimpleCommand", new object[] {
                    _this,
                    arguments});
        return ((string)(results[0]));
    }
    
    public System.IAsyncResult BeginExecuteSimpleCommand(ManagedObjectReference _this, string[] arguments, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ExecuteSimpleCommand", new object[] {
                    _this,
                    arguments}, callback, asyncState);
    }
    
    public string EndExecuteSimpleCommand(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((string)(results[0]));
    }
    
    public void ExecuteSimpleCommandAsync(ManagedObjectReference _this, string[] arguments) {
        this.ExecuteSimpleCommandAsync(_this, arguments, null);
    }
    
    public void ExecuteSimpleCommandAsync(ManagedObjectReference _this, string[] arguments, object userState) {
        if ((this.ExecuteSimpleCommandOperationCompleted == null)) {
            this.ExecuteSimpleCommandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExecuteSimpleCommandOperationCompleted);
        }
        this.InvokeAsync("ExecuteSimpleCommand", new object[] {
                    _this,
                    arguments}, this.ExecuteSimpleCommandOperationCompleted, userState);
    }
    
    private void OnExecuteSimpleCommandOperationCompleted(object arg) {
        if ((this.ExecuteSimpleCommandCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ExecuteSimpleCommandCompleted(this, new ExecuteSimpleCommandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public SiteInfo GetSiteInfo(ManagedObjectReference _this) {
        object[] results = this.Invoke("GetSiteInfo", new object[] {
                    _this});
        return ((SiteInfo)(results[0]));
    }
    
    public System.IAsyncResult BeginGetSiteInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSiteInfo", new object[] {
                    _this}, callback, asyncState);
    }
    
    public SiteInfo EndGetSiteInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((SiteInfo)(results[0]));
    }
    
    public void GetSiteInfoAsync(ManagedObjectReference _this) {
        this.GetSiteInfoAsync(_this, null);
    }
    
    public void GetSiteInfoAsync(ManagedObjectReference _this, object userState) {
        if ((this.GetSiteInfoOperationCompleted == null)) {
            this.GetSiteInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSiteInfoOperationCompleted);
        }
        this.InvokeAsync("GetSiteInfo", new object[] {
                    _this}, this.GetSiteInfoOperationCompleted, userState);
    }
    
    private void OnGetSiteInfoOperationCompleted(object arg) {
        if ((this.GetSiteInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetSiteInfoCompleted(this, new GetSiteInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference[] QueryHostsWithAttachedLun(ManagedObjectReference _this, string lunUuid) {
        object[] results = this.Invoke("QueryHostsWithAttachedLun", new object[] {
                    _this,
                    lunUuid});
        return ((ManagedObjectReference[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryHostsWithAttachedLun(ManagedObjectReference _this, string lunUuid, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryHostsWithAttachedLun", new object[] {
                    _this,
                    lunUuid}, callback, asyncState);
    }
    
    public ManagedObjectReference[] EndQueryHostsWithAttachedLun(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference[])(results[0]));
    }
    
    public void QueryHostsWithAttachedLunAsync(ManagedObjectReference _this, string lunUuid) {
        this.QueryHostsWithAttachedLunAsync(_this, lunUuid, null);
    }
    
    public void QueryHostsWithAttachedLunAsync(ManagedObjectReference _this, string lunUuid, object userState) {
        if ((this.QueryHostsWithAttachedLunOperationCompleted == null)) {
            this.QueryHostsWithAttachedLunOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryHostsWithAttachedLunOperationCompleted);
        }
        this.InvokeAsync("QueryHostsWithAttachedLun", new object[] {
                    _this,
                    lunUuid}, this.QueryHostsWithAttachedLunOperationCompleted, userState);
    }
    
    private void OnQueryHostsWithAttachedLunOperationCompleted(object arg) {
        if ((this.QueryHostsWithAttachedLunCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryHostsWithAttachedLunCompleted(this, new QueryHostsWithAttachedLunCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ConfigureDatastoreIORM_Task(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec) {
        object[] results = this.Invoke("ConfigureDatastoreIORM_Task", new object[] {
                    _this,
                    datastore,
                    spec});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginConfigureDatastoreIORM_Task(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ConfigureDatastoreIORM_Task", new object[] {
                    _this,
                    datastore,
                    spec}, callback, asyncState);
    }
    
    public ManagedObjectReference EndConfigureDatastoreIORM_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ConfigureDatastoreIORM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec) {
        this.ConfigureDatastoreIORM_TaskAsync(_this, datastore, spec, null);
    }
    
    public void ConfigureDatastoreIORM_TaskAsync(ManagedObjectReference _this, ManagedObjectReference datastore, StorageIORMConfigSpec spec, object userState) {
        if ((this.ConfigureDatastoreIORM_TaskOperationCompleted == null)) {
            this.ConfigureDatastoreIORM_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConfigureDatastoreIORM_TaskOperationCompleted);
        }
        this.InvokeAsync("ConfigureDatastoreIORM_Task", new object[] {
                    _this,
                    datastore,
                    spec}, this.ConfigureDatastoreIORM_TaskOperationCompleted, userState);
    }
    
    private void OnConfigureDatastoreIORM_TaskOperationCompleted(object arg) {
        if ((this.ConfigureDatastoreIORM_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ConfigureDatastoreIORM_TaskCompleted(this, new ConfigureDatastoreIORM_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public StorageIORMConfigOption QueryIORMConfigOption(ManagedObjectReference _this, ManagedObjectReference host) {
        object[] results = this.Invoke("QueryIORMConfigOption", new object[] {
                    _this,
                    host});
        return ((StorageIORMConfigOption)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryIORMConfigOption(ManagedObjectReference _this, ManagedObjectReference host, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryIORMConfigOption", new object[] {
                    _this,
                    host}, callback, asyncState);
    }
    
    public StorageIORMConfigOption EndQueryIORMConfigOption(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((StorageIORMConfigOption)(results[0]));
    }
    
    public void QueryIORMConfigOptionAsync(ManagedObjectReference _this, ManagedObjectReference host) {
        this.QueryIORMConfigOptionAsync(_this, host, null);
    }
    
    public void QueryIORMConfigOptionAsync(ManagedObjectReference _this, ManagedObjectReference host, object userState) {
        if ((this.QueryIORMConfigOptionOperationCompleted == null)) {
            this.QueryIORMConfigOptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryIORMConfigOptionOperationCompleted);
        }
        this.InvokeAsync("QueryIORMConfigOption", new object[] {
                    _this,
                    host}, this.QueryIORMConfigOptionOperationCompleted, userState);
    }
    
    private void OnQueryIORMConfigOptionOperationCompleted(object arg) {
        if ((this.QueryIORMConfigOptionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryIORMConfigOptionCompleted(this, new QueryIORMConfigOptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public StoragePerformanceSummary[] QueryDatastorePerformanceSummary(ManagedObjectReference _this, ManagedObjectReference datastore) {
        object[] results = this.Invoke("QueryDatastorePerformanceSummary", new object[] {
                    _this,
                    datastore});
        return ((StoragePerformanceSummary[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryDatastorePerformanceSummary(ManagedObjectReference _this, ManagedObjectReference datastore, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryDatastorePerformanceSummary", new object[] {
                    _this,
                    datastore}, callback, asyncState);
    }
    
    public StoragePerformanceSummary[] EndQueryDatastorePerformanceSummary(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((StoragePerformanceSummary[])(results[0]));
    }
    
    public void QueryDatastorePerformanceSummaryAsync(ManagedObjectReference _this, ManagedObjectReference datastore) {
        this.QueryDatastorePerformanceSummaryAsync(_this, datastore, null);
    }
    
    public void QueryDatastorePerformanceSummaryAsync(ManagedObjectReference _this, ManagedObjectReference datastore, object userState) {
        if ((this.QueryDatastorePerformanceSummaryOperationCompleted == null)) {
            this.QueryDatastorePerformanceSummaryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDatastorePerformanceSummaryOperationCompleted);
        }
        this.InvokeAsync("QueryDatastorePerformanceSummary", new object[] {
                    _this,
                    datastore}, this.QueryDatastorePerformanceSummaryOperationCompleted, userState);
    }
    
    private void OnQueryDatastorePerformanceSummaryOperationCompleted(object arg) {
        if ((this.QueryDatastorePerformanceSummaryCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryDatastorePerformanceSummaryCompleted(this, new QueryDatastorePerformanceSummaryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ApplyStorageDrsRecommendationToPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, string key) {
        object[] results = this.Invoke("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                    _this,
                    pod,
                    key});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginApplyStorageDrsRecommendationToPod_Task(ManagedObjectReference _this, ManagedObjectReference pod, string key, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                    _this,
                    pod,
                    key}, callback, asyncState);
    }
    
    public ManagedObjectReference EndApplyStorageDrsRecommendationToPod_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ApplyStorageDrsRecommendationToPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, string key) {
        this.ApplyStorageDrsRecommendationToPod_TaskAsync(_this, pod, key, null);
    }
    
    public void ApplyStorageDrsRecommendationToPod_TaskAsync(ManagedObjectReference _this, ManagedObjectReference pod, string key, object userState) {
        if ((this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted == null)) {
            this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyStorageDrsRecommendationToPod_TaskOperationCompleted);
        }
        this.InvokeAsync("ApplyStorageDrsRecommendationToPod_Task", new object[] {
                    _this,
                    pod,
                    key}, this.ApplyStorageDrsRecommendationToPod_TaskOperationCompleted, userState);
    }
    
    private void OnApplyStorageDrsRecommendationToPod_TaskOperationCompleted(object arg) {
        if ((this.ApplyStorageDrsRecommendationToPod_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ApplyStorageDrsRecommendationToPod_TaskCompleted(this, new ApplyStorageDrsRecommendationToPod_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ApplyStorageDrsRecommendation_Task(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
        object[] results = this.Invoke("ApplyStorageDrsRecommendation_Task", new object[] {
                    _this,
                    key});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginApplyStorageDrsRecommendation_Task(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ApplyStorageDrsRecommendation_Task", new object[] {
                    _this,
                    key}, callback, asyncState);
    }
    
    public ManagedObjectReference EndApplyStorageDrsRecommendation_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ApplyStorageDrsRecommendation_TaskAsync(ManagedObjectReference _this, string[] key) {
        this.ApplyStorageDrsRecommendation_TaskAsync(_this, key, null);
    }
    
    public void ApplyStorageDrsRecommendation_TaskAsync(ManagedObjectReference _this, string[] key, object userState) {
        if ((this.ApplyStorageDrsRecommendation_TaskOperationCompleted == null)) {
            this.ApplyStorageDrsRecommendation_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyStorageDrsRecommendation_TaskOperationCompleted);
        }
        this.InvokeAsync("ApplyStorageDrsRecommendation_Task", new object[] {
                    _this,
                    key}, this.ApplyStorageDrsRecommendation_TaskOperationCompleted, userState);
    }
    
    private void OnApplyStorageDrsRecommendation_TaskOperationCompleted(object arg) {
        if ((this.ApplyStorageDrsRecommendation_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ApplyStorageDrsRecommendation_TaskCompleted(this, new ApplyStorageDrsRecommendation_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CancelStorageDrsRecommendation(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("key")] string[] key) {
        this.Invoke("CancelStorageDrsRecommendation", new object[] {
                    _this,
                    key});
    }
    
    public System.IAsyncResult BeginCancelStorageDrsRecommendation(ManagedObjectReference _this, string[] key, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CancelStorageDrsRecommendation", new object[] {
                    _this,
                    key}, callback, asyncState);
    }
    
    public void EndCancelStorageDrsRecommendation(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CancelStorageDrsRecommendationAsync(ManagedObjectReference _this, string[] key) {
        this.CancelStorageDrsRecommendationAsync(_this, key, null);
    }
}
