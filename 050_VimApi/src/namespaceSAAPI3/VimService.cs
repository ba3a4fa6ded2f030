using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace namespaceSAAPI3 {
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
            
            private System.Threading.SendOrPostCallback QueryAvailableTimeZonesOperationCompleted;
            
            private System.Threading.SendOrPostCallback QueryDateTimeOperationCompleted;
            
            private System.Threading.SendOrPostCallback UpdateDateTimeOperationCompleted;
            
            private System.Threading.SendOrPostCallback RefreshDateTimeSystemOperationCompleted;
            
            private System.Threading.SendOrPostCallback TestTimeServiceOperationCompleted;

            private System.Threading.SendOrPostCallback QueryAvailablePartitionOperationCompleted;
            
            private System.Threading.SendOrPostCallback SelectActivePartitionOperationCompleted;
            
            private System.Threading.SendOrPostCallback QueryPartitionCreateOptionsOperationCompleted;
            
            private System.Threading.SendOrPostCallback QueryPartitionCreateDescOperationCompleted;
            
            private System.Threading.SendOrPostCallback CreateDiagnosticPartitionOperationCompleted;

            private System.Threading.SendOrPostCallback EsxAgentHostManagerUpdateConfigOperationCompleted;

            private System.Threading.SendOrPostCallback UpdateDefaultPolicyOperationCompleted;
            
            private System.Threading.SendOrPostCallback EnableRulesetOperationCompleted;
            
            private System.Threading.SendOrPostCallback DisableRulesetOperationCompleted;
            
            private System.Threading.SendOrPostCallback UpdateRulesetOperationCompleted;
            

    public void QueryAvailableTimeZonesAsync(ManagedObjectReference _this) {
        this.QueryAvailableTimeZonesAsync(_this, null);
    }
    
    public void QueryAvailableTimeZonesAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryAvailableTimeZonesOperationCompleted == null)) {
            this.QueryAvailableTimeZonesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailableTimeZonesOperationCompleted);
        }
        this.InvokeAsync("QueryAvailableTimeZones", new object[] {_this}, this.QueryAvailableTimeZonesOperationCompleted, userState);
    }
    
    private void OnQueryAvailableTimeZonesOperationCompleted(object arg) {
        if ((this.QueryAvailableTimeZonesCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryAvailableTimeZonesCompleted(this, new QueryAvailableTimeZonesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public System.DateTime QueryDateTime(ManagedObjectReference _this) {
        object[] results = this.Invoke("QueryDateTime", new object[] {
                    _this});
        return ((System.DateTime)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryDateTime(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryDateTime", new object[] {
                    _this}, callback, asyncState);
    }

    public System.DateTime EndQueryDateTime(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((System.DateTime)(results[0]));
    }
    
    public void QueryDateTimeAsync(ManagedObjectReference _this) {
        this.QueryDateTimeAsync(_this, null);
    }
    
    public void QueryDateTimeAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryDateTimeOperationCompleted == null)) {
            this.QueryDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryDateTimeOperationCompleted);
        }
        this.InvokeAsync("QueryDateTime", new object[] {
                    _this}, this.QueryDateTimeOperationCompleted, userState);
    }
    
    private void OnQueryDateTimeOperationCompleted(object arg) {
        if ((this.QueryDateTimeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryDateTimeCompleted(this, new QueryDateTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateDateTime(ManagedObjectReference _this, System.DateTime dateTime) {
        this.Invoke("UpdateDateTime", new object[] {
                    _this,
                    dateTime});
    }
    
    public System.IAsyncResult BeginUpdateDateTime(ManagedObjectReference _this, System.DateTime dateTime, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateDateTime", new object[] {
                    _this,
                    dateTime}, callback, asyncState);
    }
    
    public void EndUpdateDateTime(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdateDateTimeAsync(ManagedObjectReference _this, System.DateTime dateTime) {
        this.UpdateDateTimeAsync(_this, dateTime, null);
    }
    
    public void UpdateDateTimeAsync(ManagedObjectReference _this, System.DateTime dateTime, object userState) {
        if ((this.UpdateDateTimeOperationCompleted == null)) {
            this.UpdateDateTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDateTimeOperationCompleted);
        }
        this.InvokeAsync("UpdateDateTime", new object[] {
                    _this,
                    dateTime}, this.UpdateDateTimeOperationCompleted, userState);
    }
    
    private void OnUpdateDateTimeOperationCompleted(object arg) {
        if ((this.UpdateDateTimeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateDateTimeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RefreshDateTimeSystem(ManagedObjectReference _this) {
        this.Invoke("RefreshDateTimeSystem", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginRefreshDateTimeSystem(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RefreshDateTimeSystem", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndRefreshDateTimeSystem(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RefreshDateTimeSystemAsync(ManagedObjectReference _this) {
        this.RefreshDateTimeSystemAsync(_this, null);
    }
    
    public void RefreshDateTimeSystemAsync(ManagedObjectReference _this, object userState) {
        if ((this.RefreshDateTimeSystemOperationCompleted == null)) {
            this.RefreshDateTimeSystemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshDateTimeSystemOperationCompleted);
        }
        this.InvokeAsync("RefreshDateTimeSystem", new object[] {
                    _this}, this.RefreshDateTimeSystemOperationCompleted, userState);
    }
    
    private void OnRefreshDateTimeSystemOperationCompleted(object arg) {
        if ((this.RefreshDateTimeSystemCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RefreshDateTimeSystemCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDateTimeSystemServiceTestResult TestTimeService(ManagedObjectReference _this) {
        object[] results = this.Invoke("TestTimeService", new object[] {
                    _this});
        return ((HostDateTimeSystemServiceTestResult)(results[0]));
    }
    
    public System.IAsyncResult BeginTestTimeService(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("TestTimeService", new object[] {
                    _this}, callback, asyncState);
    }
    
    public HostDateTimeSystemServiceTestResult EndTestTimeService(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostDateTimeSystemServiceTestResult)(results[0]));
    }
    
    public void TestTimeServiceAsync(ManagedObjectReference _this) {
        this.TestTimeServiceAsync(_this, null);
    }
    
    public void TestTimeServiceAsync(ManagedObjectReference _this, object userState) {
        if ((this.TestTimeServiceOperationCompleted == null)) {
            this.TestTimeServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestTimeServiceOperationCompleted);
        }
        this.InvokeAsync("TestTimeService", new object[] {
                    _this}, this.TestTimeServiceOperationCompleted, userState);
    }
    
    private void OnTestTimeServiceOperationCompleted(object arg) {
        if ((this.TestTimeServiceCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.TestTimeServiceCompleted(this, new TestTimeServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDiagnosticPartition[] QueryAvailablePartition(ManagedObjectReference _this) {
        object[] results = this.Invoke("QueryAvailablePartition", new object[] {
                    _this});
        return ((HostDiagnosticPartition[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryAvailablePartition(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryAvailablePartition", new object[] {
                    _this}, callback, asyncState);
    }
    
    public HostDiagnosticPartition[] EndQueryAvailablePartition(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostDiagnosticPartition[])(results[0]));
    }
    
    public void QueryAvailablePartitionAsync(ManagedObjectReference _this) {
        this.QueryAvailablePartitionAsync(_this, null);
    }
    
    public void QueryAvailablePartitionAsync(ManagedObjectReference _this, object userState) {
        if ((this.QueryAvailablePartitionOperationCompleted == null)) {
            this.QueryAvailablePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryAvailablePartitionOperationCompleted);
        }
        this.InvokeAsync("QueryAvailablePartition", new object[] {
                    _this}, this.QueryAvailablePartitionOperationCompleted, userState);
    }
    
    private void OnQueryAvailablePartitionOperationCompleted(object arg) {
        if ((this.QueryAvailablePartitionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryAvailablePartitionCompleted(this, new QueryAvailablePartitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SelectActivePartition(ManagedObjectReference _this, HostScsiDiskPartition partition) {
        this.Invoke("SelectActivePartition", new object[] {
                    _this,
                    partition});
    }
    
    public System.IAsyncResult BeginSelectActivePartition(ManagedObjectReference _this, HostScsiDiskPartition partition, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SelectActivePartition", new object[] {
                    _this,
                    partition}, callback, asyncState);
    }
    
    public void EndSelectActivePartition(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SelectActivePartitionAsync(ManagedObjectReference _this, HostScsiDiskPartition partition) {
        this.SelectActivePartitionAsync(_this, partition, null);
    }
    
    public void SelectActivePartitionAsync(ManagedObjectReference _this, HostScsiDiskPartition partition, object userState) {
        if ((this.SelectActivePartitionOperationCompleted == null)) {
            this.SelectActivePartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSelectActivePartitionOperationCompleted);
        }
        this.InvokeAsync("SelectActivePartition", new object[] {
                    _this,
                    partition}, this.SelectActivePartitionOperationCompleted, userState);
    }
    
    private void OnSelectActivePartitionOperationCompleted(object arg) {
        if ((this.SelectActivePartitionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SelectActivePartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDiagnosticPartitionCreateOption[] QueryPartitionCreateOptions(ManagedObjectReference _this, string storageType, string diagnosticType) {
        object[] results = this.Invoke("QueryPartitionCreateOptions", new object[] {
                    _this,
                    storageType,
                    diagnosticType});
        return ((HostDiagnosticPartitionCreateOption[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryPartitionCreateOptions(ManagedObjectReference _this, string storageType, string diagnosticType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryPartitionCreateOptions", new object[] {
                    _this,
                    storageType,
                    diagnosticType}, callback, asyncState);
    }
    
    public HostDiagnosticPartitionCreateOption[] EndQueryPartitionCreateOptions(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostDiagnosticPartitionCreateOption[])(results[0]));
    }
    
    public void QueryPartitionCreateOptionsAsync(ManagedObjectReference _this, string storageType, string diagnosticType) {
        this.QueryPartitionCreateOptionsAsync(_this, storageType, diagnosticType, null);
    }
    
    public void QueryPartitionCreateOptionsAsync(ManagedObjectReference _this, string storageType, string diagnosticType, object userState) {
        if ((this.QueryPartitionCreateOptionsOperationCompleted == null)) {
            this.QueryPartitionCreateOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPartitionCreateOptionsOperationCompleted);
        }
        this.InvokeAsync("QueryPartitionCreateOptions", new object[] {
                    _this,
                    storageType,
                    diagnosticType}, this.QueryPartitionCreateOptionsOperationCompleted, userState);
    }
    
    private void OnQueryPartitionCreateOptionsOperationCompleted(object arg) {
        if ((this.QueryPartitionCreateOptionsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryPartitionCreateOptionsCompleted(this, new QueryPartitionCreateOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public HostDiagnosticPartitionCreateDescription QueryPartitionCreateDesc(ManagedObjectReference _this, string diskUuid, string diagnosticType) {
        object[] results = this.Invoke("QueryPartitionCreateDesc", new object[] {
                    _this,
                    diskUuid,
                    diagnosticType});
        return ((HostDiagnosticPartitionCreateDescription)(results[0]));
    }
    
    public System.IAsyncResult BeginQueryPartitionCreateDesc(ManagedObjectReference _this, string diskUuid, string diagnosticType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryPartitionCreateDesc", new object[] {
                    _this,
                    diskUuid,
                    diagnosticType}, callback, asyncState);
    }
    
    public HostDiagnosticPartitionCreateDescription EndQueryPartitionCreateDesc(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((HostDiagnosticPartitionCreateDescription)(results[0]));
    }
    
    public void QueryPartitionCreateDescAsync(ManagedObjectReference _this, string diskUuid, string diagnosticType) {
        this.QueryPartitionCreateDescAsync(_this, diskUuid, diagnosticType, null);
    }
    
    public void QueryPartitionCreateDescAsync(ManagedObjectReference _this, string diskUuid, string diagnosticType, object userState) {
        if ((this.QueryPartitionCreateDescOperationCompleted == null)) {
            this.QueryPartitionCreateDescOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryPartitionCreateDescOperationCompleted);
        }
        this.InvokeAsync("QueryPartitionCreateDesc", new object[] {
                    _this,
                    diskUuid,
                    diagnosticType}, this.QueryPartitionCreateDescOperationCompleted, userState);
    }
    
    private void OnQueryPartitionCreateDescOperationCompleted(object arg) {
        if ((this.QueryPartitionCreateDescCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryPartitionCreateDescCompleted(this, new QueryPartitionCreateDescCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void CreateDiagnosticPartition(ManagedObjectReference _this, HostDiagnosticPartitionCreateSpec spec) {
        this.Invoke("CreateDiagnosticPartition", new object[] {
                    _this,
                    spec});
    }
    
    public System.IAsyncResult BeginCreateDiagnosticPartition(ManagedObjectReference _this, HostDiagnosticPartitionCreateSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateDiagnosticPartition", new object[] {
                    _this,
                    spec}, callback, asyncState);
    }
    
    public void EndCreateDiagnosticPartition(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void CreateDiagnosticPartitionAsync(ManagedObjectReference _this, HostDiagnosticPartitionCreateSpec spec) {
        this.CreateDiagnosticPartitionAsync(_this, spec, null);
    }
    
    public void CreateDiagnosticPartitionAsync(ManagedObjectReference _this, HostDiagnosticPartitionCreateSpec spec, object userState) {
        if ((this.CreateDiagnosticPartitionOperationCompleted == null)) {
            this.CreateDiagnosticPartitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateDiagnosticPartitionOperationCompleted);
        }
        this.InvokeAsync("CreateDiagnosticPartition", new object[] {
                    _this,
                    spec}, this.CreateDiagnosticPartitionOperationCompleted, userState);
    }
    
    private void OnCreateDiagnosticPartitionOperationCompleted(object arg) {
        if ((this.CreateDiagnosticPartitionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateDiagnosticPartitionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EsxAgentHostManagerUpdateConfig(ManagedObjectReference _this, HostEsxAgentHostManagerConfigInfo configInfo) {
        this.Invoke("EsxAgentHostManagerUpdateConfig", new object[] {
                    _this,
                    configInfo});
    }
    
    public System.IAsyncResult BeginEsxAgentHostManagerUpdateConfig(ManagedObjectReference _this, HostEsxAgentHostManagerConfigInfo configInfo, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EsxAgentHostManagerUpdateConfig", new object[] {
                    _this,
                    configInfo}, callback, asyncState);
    }
    
    public void EndEsxAgentHostManagerUpdateConfig(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void EsxAgentHostManagerUpdateConfigAsync(ManagedObjectReference _this, HostEsxAgentHostManagerConfigInfo configInfo) {
        this.EsxAgentHostManagerUpdateConfigAsync(_this, configInfo, null);
    }
    
    public void EsxAgentHostManagerUpdateConfigAsync(ManagedObjectReference _this, HostEsxAgentHostManagerConfigInfo configInfo, object userState) {
        if ((this.EsxAgentHostManagerUpdateConfigOperationCompleted == null)) {
            this.EsxAgentHostManagerUpdateConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEsxAgentHostManagerUpdateConfigOperationCompleted);
        }
        this.InvokeAsync("EsxAgentHostManagerUpdateConfig", new object[] {
                    _this,
                    configInfo}, this.EsxAgentHostManagerUpdateConfigOperationCompleted, userState);
    }
    
    private void OnEsxAgentHostManagerUpdateConfigOperationCompleted(object arg) {
        if ((this.EsxAgentHostManagerUpdateConfigCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EsxAgentHostManagerUpdateConfigCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateDefaultPolicy(ManagedObjectReference _this, HostFirewallDefaultPolicy defaultPolicy) {
        this.Invoke("UpdateDefaultPolicy", new object[] {
                    _this,
                    defaultPolicy});
    }
    
    public System.IAsyncResult BeginUpdateDefaultPolicy(ManagedObjectReference _this, HostFirewallDefaultPolicy defaultPolicy, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateDefaultPolicy", new object[] {
                    _this,
                    defaultPolicy}, callback, asyncState);
    }
    
    public void EndUpdateDefaultPolicy(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdateDefaultPolicyAsync(ManagedObjectReference _this, HostFirewallDefaultPolicy defaultPolicy) {
        this.UpdateDefaultPolicyAsync(_this, defaultPolicy, null);
    }
    
    public void UpdateDefaultPolicyAsync(ManagedObjectReference _this, HostFirewallDefaultPolicy defaultPolicy, object userState) {
        if ((this.UpdateDefaultPolicyOperationCompleted == null)) {
            this.UpdateDefaultPolicyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDefaultPolicyOperationCompleted);
        }
        this.InvokeAsync("UpdateDefaultPolicy", new object[] {
                    _this,
                    defaultPolicy}, this.UpdateDefaultPolicyOperationCompleted, userState);
    }
    
    private void OnUpdateDefaultPolicyOperationCompleted(object arg) {
        if ((this.UpdateDefaultPolicyCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateDefaultPolicyCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void EnableRuleset(ManagedObjectReference _this, string id) {
        this.Invoke("EnableRuleset", new object[] {
                    _this,
                    id});
    }
    
    public System.IAsyncResult BeginEnableRuleset(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EnableRuleset", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    public void EndEnableRuleset(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void EnableRulesetAsync(ManagedObjectReference _this, string id) {
        this.EnableRulesetAsync(_this, id, null);
    }
    
    public void EnableRulesetAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.EnableRulesetOperationCompleted == null)) {
            this.EnableRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEnableRulesetOperationCompleted);
        }
        this.InvokeAsync("EnableRuleset", new object[] {
                    _this,
                    id}, this.EnableRulesetOperationCompleted, userState);
    }
    
    private void OnEnableRulesetOperationCompleted(object arg) {
        if ((this.EnableRulesetCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EnableRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void DisableRuleset(ManagedObjectReference _this, string id) {
        this.Invoke("DisableRuleset", new object[] {
                    _this,
                    id});
    }
    
    public System.IAsyncResult BeginDisableRuleset(ManagedObjectReference _this, string id, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("DisableRuleset", new object[] {
                    _this,
                    id}, callback, asyncState);
    }
    
    public void EndDisableRuleset(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void DisableRulesetAsync(ManagedObjectReference _this, string id) {
        this.DisableRulesetAsync(_this, id, null);
    }
    
    public void DisableRulesetAsync(ManagedObjectReference _this, string id, object userState) {
        if ((this.DisableRulesetOperationCompleted == null)) {
            this.DisableRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisableRulesetOperationCompleted);
        }
        this.InvokeAsync("DisableRuleset", new object[] {
                    _this,
                    id}, this.DisableRulesetOperationCompleted, userState);
    }
    
    private void OnDisableRulesetOperationCompleted(object arg) {
        if ((this.DisableRulesetCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.DisableRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void UpdateRuleset(ManagedObjectReference _this, string id, HostFirewallRulesetRulesetSpec spec) {
        this.Invoke("UpdateRuleset", new object[] {
                    _this,
                    id,
                    spec});
    }
    
    public System.IAsyncResult BeginUpdateRuleset(ManagedObjectReference _this, string id, HostFirewallRulesetRulesetSpec spec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UpdateRuleset", new object[] {
                    _this,
                    id,
                    spec}, callback, asyncState);
    }
    
    public void EndUpdateRuleset(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UpdateRulesetAsync(ManagedObjectReference _this, string id, HostFirewallRulesetRulesetSpec spec) {
        this.UpdateRulesetAsync(_this, id, spec, null);
    }
    
    public void UpdateRulesetAsync(ManagedObjectReference _this, string id, HostFirewallRulesetRulesetSpec spec, object userState) {
        if ((this.UpdateRulesetOperationCompleted == null)) {
            this.UpdateRulesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateRulesetOperationCompleted);
        }
        this.InvokeAsync("UpdateRuleset", new object[] {
                    _this,
                    id,
                    spec}, this.UpdateRulesetOperationCompleted, userState);
    }
    
    private void OnUpdateRulesetOperationCompleted(object arg) {
        if ((this.UpdateRulesetCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateRulesetCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RefreshFirewall(ManagedObjectReference _this) {
        this.Invoke("RefreshFirewall", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginRefreshFirewall(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RefreshFirewall", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndRefreshFirewall(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
}
}
