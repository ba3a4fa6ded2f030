using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Web.Services;
using System;

[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    private System.Threading.SendOrPostCallback ChangeAccessModeOperationCompleted;
    
    private System.Threading.SendOrPostCallback QuerySystemUsersOperationCompleted;
    
    private System.Threading.SendOrPostCallback UpdateSystemUsersOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryLockdownExceptionsOperationCompleted;
    
    private System.Threading.SendOrPostCallback UpdateLockdownExceptionsOperationCompleted;
    
    private System.Threading.SendOrPostCallback ChangeLockdownModeOperationCompleted;
    
    private System.Threading.SendOrPostCallback HostImageConfigGetAcceptanceOperationCompleted;
    
    private System.Threading.SendOrPostCallback HostImageConfigGetProfileOperationCompleted;
    
    private System.Threading.SendOrPostCallback UpdateHostImageAcceptanceLevelOperationCompleted;
    
    private System.Threading.SendOrPostCallback fetchSoftwarePackagesOperationCompleted;
    
    private System.Threading.SendOrPostCallback installDateOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryVnicStatusOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryPnicStatusOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryBoundVnicsOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryCandidateNicsOperationCompleted;

	
	public void EndChangeAccessMode(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	public void ChangeAccessModeAsync(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode) {
		this.ChangeAccessModeAsync(_this, principal, isGroup, accessMode, null);
	}
	
	public void ChangeAccessModeAsync(ManagedObjectReference _this, string principal, bool isGroup, HostAccessMode accessMode, object userState) {
		if ((this.ChangeAccessModeOperationCompleted == null)) {
			this.ChangeAccessModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeAccessModeOperationCompleted);
		}
		this.InvokeAsync("ChangeAccessMode", new object[] {
                    _this,
                    principal,
                    isGroup,
                    accessMode}, this.ChangeAccessModeOperationCompleted, userState);
	}
	
	private void OnChangeAccessModeOperationCompleted(object arg) {
		if ((this.ChangeAccessModeCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.ChangeAccessModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public string[] QuerySystemUsers(ManagedObjectReference _this) {
		object[] results = this.Invoke("QuerySystemUsers", new object[] {
                    _this});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginQuerySystemUsers(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QuerySystemUsers", new object[] {
                    _this}, callback, asyncState);
	}
	
	public string[] EndQuerySystemUsers(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	public void QuerySystemUsersAsync(ManagedObjectReference _this) {
		this.QuerySystemUsersAsync(_this, null);
	}
	
	public void QuerySystemUsersAsync(ManagedObjectReference _this, object userState) {
		if ((this.QuerySystemUsersOperationCompleted == null)) {
			this.QuerySystemUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuerySystemUsersOperationCompleted);
		}
		this.InvokeAsync("QuerySystemUsers", new object[] {
                    _this}, this.QuerySystemUsersOperationCompleted, userState);
	}
	
	private void OnQuerySystemUsersOperationCompleted(object arg) {
		if ((this.QuerySystemUsersCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QuerySystemUsersCompleted(this, new QuerySystemUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public void UpdateSystemUsers(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("users")] string[] users) {
		this.Invoke("UpdateSystemUsers", new object[] {
                    _this,
                    users});
	}
	
	public System.IAsyncResult BeginUpdateSystemUsers(ManagedObjectReference _this, string[] users, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("UpdateSystemUsers", new object[] {
                    _this,
                    users}, callback, asyncState);
	}
	
	public void EndUpdateSystemUsers(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	public void UpdateSystemUsersAsync(ManagedObjectReference _this, string[] users) {
		this.UpdateSystemUsersAsync(_this, users, null);
	}
	
	public void UpdateSystemUsersAsync(ManagedObjectReference _this, string[] users, object userState) {
		if ((this.UpdateSystemUsersOperationCompleted == null)) {
			this.UpdateSystemUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSystemUsersOperationCompleted);
		}
		this.InvokeAsync("UpdateSystemUsers", new object[] {
                    _this,
                    users}, this.UpdateSystemUsersOperationCompleted, userState);
	}
	
	private void OnUpdateSystemUsersOperationCompleted(object arg) {
		if ((this.UpdateSystemUsersCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.UpdateSystemUsersCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public string[] QueryLockdownExceptions(ManagedObjectReference _this) {
		object[] results = this.Invoke("QueryLockdownExceptions", new object[] {
                    _this});
		return ((string[])(results[0]));
	}
	
	public System.IAsyncResult BeginQueryLockdownExceptions(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QueryLockdownExceptions", new object[] {
                    _this}, callback, asyncState);
	}
	
	public string[] EndQueryLockdownExceptions(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string[])(results[0]));
	}
	
	public void QueryLockdownExceptionsAsync(ManagedObjectReference _this) {
		this.QueryLockdownExceptionsAsync(_this, null);
	}
	
	public void QueryLockdownExceptionsAsync(ManagedObjectReference _this, object userState) {
		if ((this.QueryLockdownExceptionsOperationCompleted == null)) {
			this.QueryLockdownExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryLockdownExceptionsOperationCompleted);
		}
		this.InvokeAsync("QueryLockdownExceptions", new object[] {
                    _this}, this.QueryLockdownExceptionsOperationCompleted, userState);
	}
	
	private void OnQueryLockdownExceptionsOperationCompleted(object arg) {
		if ((this.QueryLockdownExceptionsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QueryLockdownExceptionsCompleted(this, new QueryLockdownExceptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public void UpdateLockdownExceptions(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("users")] string[] users) {
		this.Invoke("UpdateLockdownExceptions", new object[] {
                    _this,
                    users});
	}
	
	public System.IAsyncResult BeginUpdateLockdownExceptions(ManagedObjectReference _this, string[] users, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("UpdateLockdownExceptions", new object[] {
                    _this,
                    users}, callback, asyncState);
	}
	
	public void EndUpdateLockdownExceptions(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	public void UpdateLockdownExceptionsAsync(ManagedObjectReference _this, string[] users) {
		this.UpdateLockdownExceptionsAsync(_this, users, null);
	}
	
	public void UpdateLockdownExceptionsAsync(ManagedObjectReference _this, string[] users, object userState) {
		if ((this.UpdateLockdownExceptionsOperationCompleted == null)) {
			this.UpdateLockdownExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLockdownExceptionsOperationCompleted);
		}
		this.InvokeAsync("UpdateLockdownExceptions", new object[] {
                    _this,
                    users}, this.UpdateLockdownExceptionsOperationCompleted, userState);
	}
	
	private void OnUpdateLockdownExceptionsOperationCompleted(object arg) {
		if ((this.UpdateLockdownExceptionsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.UpdateLockdownExceptionsCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public void ChangeLockdownMode(ManagedObjectReference _this, HostLockdownMode mode) {
		this.Invoke("ChangeLockdownMode", new object[] {
                    _this,
                    mode});
	}
	
	public System.IAsyncResult BeginChangeLockdownMode(ManagedObjectReference _this, HostLockdownMode mode, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("ChangeLockdownMode", new object[] {
                    _this,
                    mode}, callback, asyncState);
	}
	
	public void EndChangeLockdownMode(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	public void ChangeLockdownModeAsync(ManagedObjectReference _this, HostLockdownMode mode) {
		this.ChangeLockdownModeAsync(_this, mode, null);
	}
	
	public void ChangeLockdownModeAsync(ManagedObjectReference _this, HostLockdownMode mode, object userState) {
		if ((this.ChangeLockdownModeOperationCompleted == null)) {
			this.ChangeLockdownModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangeLockdownModeOperationCompleted);
		}
		this.InvokeAsync("ChangeLockdownMode", new object[] {
                    _this,
                    mode}, this.ChangeLockdownModeOperationCompleted, userState);
	}
	
	private void OnChangeLockdownModeOperationCompleted(object arg) {
		if ((this.ChangeLockdownModeCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.ChangeLockdownModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public string HostImageConfigGetAcceptance(ManagedObjectReference _this) {
		object[] results = this.Invoke("HostImageConfigGetAcceptance", new object[] {
                    _this});
		return ((string)(results[0]));
	}
	
	public System.IAsyncResult BeginHostImageConfigGetAcceptance(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("HostImageConfigGetAcceptance", new object[] {
                    _this}, callback, asyncState);
	}
	
	public string EndHostImageConfigGetAcceptance(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((string)(results[0]));
	}
	
	public void HostImageConfigGetAcceptanceAsync(ManagedObjectReference _this) {
		this.HostImageConfigGetAcceptanceAsync(_this, null);
	}

	public void HostImageConfigGetAcceptanceAsync(ManagedObjectReference _this, object userState) {
		if ((this.HostImageConfigGetAcceptanceOperationCompleted == null)) {
			this.HostImageConfigGetAcceptanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostImageConfigGetAcceptanceOperationCompleted);
		}
		this.InvokeAsync("HostImageConfigGetAcceptance", new object[] {
                    _this}, this.HostImageConfigGetAcceptanceOperationCompleted, userState);
	}
	
	private void OnHostImageConfigGetAcceptanceOperationCompleted(object arg) {
		if ((this.HostImageConfigGetAcceptanceCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.HostImageConfigGetAcceptanceCompleted(this, new HostImageConfigGetAcceptanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public HostImageProfileSummary HostImageConfigGetProfile(ManagedObjectReference _this) {
		object[] results = this.Invoke("HostImageConfigGetProfile", new object[] {
                    _this});
		return ((HostImageProfileSummary)(results[0]));
	}
	
	public System.IAsyncResult BeginHostImageConfigGetProfile(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("HostImageConfigGetProfile", new object[] {
                    _this}, callback, asyncState);
	}
	
	public HostImageProfileSummary EndHostImageConfigGetProfile(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((HostImageProfileSummary)(results[0]));
	}
	
	public void HostImageConfigGetProfileAsync(ManagedObjectReference _this) {
		this.HostImageConfigGetProfileAsync(_this, null);
	}
	
	public void HostImageConfigGetProfileAsync(ManagedObjectReference _this, object userState) {
		if ((this.HostImageConfigGetProfileOperationCompleted == null)) {
			this.HostImageConfigGetProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHostImageConfigGetProfileOperationCompleted);
		}
		this.InvokeAsync("HostImageConfigGetProfile", new object[] {
                    _this}, this.HostImageConfigGetProfileOperationCompleted, userState);
	}
	
	private void OnHostImageConfigGetProfileOperationCompleted(object arg) {
		if ((this.HostImageConfigGetProfileCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.HostImageConfigGetProfileCompleted(this, new HostImageConfigGetProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public void UpdateHostImageAcceptanceLevel(ManagedObjectReference _this, string newAcceptanceLevel) {
		this.Invoke("UpdateHostImageAcceptanceLevel", new object[] {
                    _this,
                    newAcceptanceLevel});
	}
	
	public System.IAsyncResult BeginUpdateHostImageAcceptanceLevel(ManagedObjectReference _this, string newAcceptanceLevel, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("UpdateHostImageAcceptanceLevel", new object[] {
                    _this,
                    newAcceptanceLevel}, callback, asyncState);
	}
	
	public void EndUpdateHostImageAcceptanceLevel(System.IAsyncResult asyncResult) {
		this.EndInvoke(asyncResult);
	}
	
	public void UpdateHostImageAcceptanceLevelAsync(ManagedObjectReference _this, string newAcceptanceLevel) {
		this.UpdateHostImageAcceptanceLevelAsync(_this, newAcceptanceLevel, null);
	}
	
	public void UpdateHostImageAcceptanceLevelAsync(ManagedObjectReference _this, string newAcceptanceLevel, object userState) {
		if ((this.UpdateHostImageAcceptanceLevelOperationCompleted == null)) {
			this.UpdateHostImageAcceptanceLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateHostImageAcceptanceLevelOperationCompleted);
		}
		this.InvokeAsync("UpdateHostImageAcceptanceLevel", new object[] {
                    _this,
                    newAcceptanceLevel}, this.UpdateHostImageAcceptanceLevelOperationCompleted, userState);
	}
	
	private void OnUpdateHostImageAcceptanceLevelOperationCompleted(object arg) {
		if ((this.UpdateHostImageAcceptanceLevelCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.UpdateHostImageAcceptanceLevelCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public SoftwarePackage[] fetchSoftwarePackages(ManagedObjectReference _this) {
		object[] results = this.Invoke("fetchSoftwarePackages", new object[] {
                    _this});
		return ((SoftwarePackage[])(results[0]));
	}
	
	public System.IAsyncResult BeginfetchSoftwarePackages(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("fetchSoftwarePackages", new object[] {
                    _this}, callback, asyncState);
	}
	
	public SoftwarePackage[] EndfetchSoftwarePackages(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((SoftwarePackage[])(results[0]));
	}
	
	public void fetchSoftwarePackagesAsync(ManagedObjectReference _this) {
		this.fetchSoftwarePackagesAsync(_this, null);
	}
	
	public void fetchSoftwarePackagesAsync(ManagedObjectReference _this, object userState) {
		if ((this.fetchSoftwarePackagesOperationCompleted == null)) {
			this.fetchSoftwarePackagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnfetchSoftwarePackagesOperationCompleted);
		}
		this.InvokeAsync("fetchSoftwarePackages", new object[] {
                    _this}, this.fetchSoftwarePackagesOperationCompleted, userState);
	}
	
	private void OnfetchSoftwarePackagesOperationCompleted(object arg) {
		if ((this.fetchSoftwarePackagesCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.fetchSoftwarePackagesCompleted(this, new fetchSoftwarePackagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public System.DateTime installDate(ManagedObjectReference _this) {
		object[] results = this.Invoke("installDate", new object[] {
                    _this});
		return ((System.DateTime)(results[0]));
	}
	
	public System.IAsyncResult BegininstallDate(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("installDate", new object[] {
                    _this}, callback, asyncState);
	}
	
	public System.DateTime EndinstallDate(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((System.DateTime)(results[0]));
	}
	
	public void installDateAsync(ManagedObjectReference _this) {
		this.installDateAsync(_this, null);
	}
	
	public void installDateAsync(ManagedObjectReference _this, object userState) {
		if ((this.installDateOperationCompleted == null)) {
			this.installDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OninstallDateOperationCompleted);
		}
		this.InvokeAsync("installDate", new object[] {
                    _this}, this.installDateOperationCompleted, userState);
	}
	
	private void OninstallDateOperationCompleted(object arg) {
		if ((this.installDateCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.installDateCompleted(this, new installDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public IscsiStatus QueryVnicStatus(ManagedObjectReference _this, string vnicDevice) {
		object[] results = this.Invoke("QueryVnicStatus", new object[] {
                    _this,
                    vnicDevice});
		return ((IscsiStatus)(results[0]));
	}
	
	public System.IAsyncResult BeginQueryVnicStatus(ManagedObjectReference _this, string vnicDevice, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QueryVnicStatus", new object[] {
                    _this,
                    vnicDevice}, callback, asyncState);
	}
	
	public IscsiStatus EndQueryVnicStatus(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((IscsiStatus)(results[0]));
	}
	
	public void QueryVnicStatusAsync(ManagedObjectReference _this, string vnicDevice) {
		this.QueryVnicStatusAsync(_this, vnicDevice, null);
	}
	
	public void QueryVnicStatusAsync(ManagedObjectReference _this, string vnicDevice, object userState) {
		if ((this.QueryVnicStatusOperationCompleted == null)) {
			this.QueryVnicStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryVnicStatusOperationCompleted);
		}
		this.InvokeAsync("QueryVnicStatus", new object[] {
                    _this,
                    vnicDevice}, this.QueryVnicStatusOperationCompleted, userState);
	}
	
	private void OnQueryVnicStatusOperationCompleted(object arg) {
		if ((this.QueryVnicStatusCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QueryVnicStatusCompleted(this, new QueryVnicStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public IscsiStatus QueryPnicStatus(ManagedObjectReference _this, string pnicDevice) {
		object[] results = this.Invoke("QueryPnicStatus", new object[] {
                    _this,
                    pnicDevice});
		return ((IscsiStatus)(results[0]));
	}
	
	public System.IAsyncResult BeginQueryPnicStatus(ManagedObjectReference _this, string pnicDevice, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QueryPnicStatus", new object[] {
                    _this,
                    pnicDevice}, callback, asyncState);
	}
	
	public IscsiStatus EndQueryPnicStatus(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((IscsiStatus)(results[0]));
	}
	
	public void QueryPnicStatusAsync(ManagedObjectReference _this, string pnicDevice) {
		this.QueryPnicStatusAsync(_this, pnicDevice, null);
	}
	
	public void QueryPnicStatusAsync(ManagedObjectReference _this, string pnicDevice, object userState) {
		if ((this.QueryPnicStatusOperationCompleted == null)) {
			this.QueryPnicStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPnicStatusOperationCompleted);
		}
		this.InvokeAsync("QueryPnicStatus", new object[] {
                    _this,
                    pnicDevice}, this.QueryPnicStatusOperationCompleted, userState);
	}
	
	private void OnQueryPnicStatusOperationCompleted(object arg) {
		if ((this.QueryPnicStatusCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QueryPnicStatusCompleted(this, new QueryPnicStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public IscsiPortInfo[] QueryBoundVnics(ManagedObjectReference _this, string iScsiHbaName) {
		object[] results = this.Invoke("QueryBoundVnics", new object[] {
                    _this,
                    iScsiHbaName});
		return ((IscsiPortInfo[])(results[0]));
	}
	
	public System.IAsyncResult BeginQueryBoundVnics(ManagedObjectReference _this, string iScsiHbaName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QueryBoundVnics", new object[] {
                    _this,
                    iScsiHbaName}, callback, asyncState);
	}
	
	public IscsiPortInfo[] EndQueryBoundVnics(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((IscsiPortInfo[])(results[0]));
	}
	
	public void QueryBoundVnicsAsync(ManagedObjectReference _this, string iScsiHbaName) {
		this.QueryBoundVnicsAsync(_this, iScsiHbaName, null);
	}
	
	public void QueryBoundVnicsAsync(ManagedObjectReference _this, string iScsiHbaName, object userState) {
		if ((this.QueryBoundVnicsOperationCompleted == null)) {
			this.QueryBoundVnicsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryBoundVnicsOperationCompleted);
		}
		this.InvokeAsync("QueryBoundVnics", new object[] {
                    _this,
                    iScsiHbaName}, this.QueryBoundVnicsOperationCompleted, userState);
	}
	
	private void OnQueryBoundVnicsOperationCompleted(object arg) {
		if ((this.QueryBoundVnicsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QueryBoundVnicsCompleted(this, new QueryBoundVnicsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	[return: System.Xml.Serialization.XmlElementAttribute("returnval")]
	public IscsiPortInfo[] QueryCandidateNics(ManagedObjectReference _this, string iScsiHbaName) {
        object[] results = this.Invoke("QueryCandidateNics", new object[] {
                    _this,
                    iScsiHbaName});
		return ((IscsiPortInfo[])(results[0]));
	}
	
	public System.IAsyncResult BeginQueryCandidateNics(ManagedObjectReference _this, string iScsiHbaName, System.AsyncCallback callback, object asyncState) {
		return this.BeginInvoke("QueryCandidateNics", new object[] {
                    _this,
                    iScsiHbaName}, callback, asyncState);
	}
	
	public IscsiPortInfo[] EndQueryCandidateNics(System.IAsyncResult asyncResult) {
		object[] results = this.EndInvoke(asyncResult);
		return ((IscsiPortInfo[])(results[0]));
	}
	
	public void QueryCandidateNicsAsync(ManagedObjectReference _this, string iScsiHbaName) {
		this.QueryCandidateNicsAsync(_this, iScsiHbaName, null);
	}
	
	public void QueryCandidateNicsAsync(ManagedObjectReference _this, string iScsiHbaName, object userState) {
		if ((this.QueryCandidateNicsOperationCompleted == null)) {
			this.QueryCandidateNicsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCandidateNicsOperationCompleted);
		}
		this.InvokeAsync("QueryCandidateNics", new object[] {
                    _this,
                    iScsiHbaName}, this.QueryCandidateNicsOperationCompleted, userState);
	}
	
	private void OnQueryCandidateNicsOperationCompleted(object arg) {
		if ((this.QueryCandidateNicsCompleted != null)) {
			System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
			this.QueryCandidateNicsCompleted(this, new QueryCandidateNicsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
		}
	}
	
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
	public void BindVnic(ManagedObjectReference _this, string iScsiHbaName, string vnicDevice) {
		this.Invoke("BindVnic", new object[] {
                    _this,
                    iScsiHbaName,
                    vnicDevice});
	}
}
