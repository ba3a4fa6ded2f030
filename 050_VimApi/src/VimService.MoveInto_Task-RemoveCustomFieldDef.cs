using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;


[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[System.Xml.Serialization.XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback MoveInto_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback MoveHostInto_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback RefreshRecommendationOperationCompleted;
    
    private System.Threading.SendOrPostCallback EvcManagerOperationCompleted;
    
    private System.Threading.SendOrPostCallback RetrieveDasAdvancedRuntimeInfoOperationCompleted;
    
    private System.Threading.SendOrPostCallback ClusterEnterMaintenanceModeOperationCompleted;
    
    private System.Threading.SendOrPostCallback PlaceVmOperationCompleted;
    
    private System.Threading.SendOrPostCallback FindRulesForVmOperationCompleted;
    
    private System.Threading.SendOrPostCallback StampAllRulesWithUuid_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetResourceUsageOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetCryptoModeOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetSystemVMsRestrictedDatastoresOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReconfigureComputeResource_TaskOperationCompleted;
    
    private System.Threading.SendOrPostCallback AddCustomFieldDefOperationCompleted;
    
    public ManagedObjectReference EndMoveInto_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host) {
        this.MoveInto_TaskAsync(_this, host, null);
    }
    
    public void MoveInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference[] host, object userState) {
        if ((this.MoveInto_TaskOperationCompleted == null)) {
            this.MoveInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveInto_TaskOperationCompleted);
        }
        this.InvokeAsync("MoveInto_Task", new object[] {
                    _this,
                    host}, this.MoveInto_TaskOperationCompleted, userState);
    }
    
    private void OnMoveInto_TaskOperationCompleted(object arg) {
        if ((this.MoveInto_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MoveInto_TaskCompleted(this, new MoveInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference MoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
        object[] results = this.Invoke("MoveHostInto_Task", new object[] {
                    _this,
                    host,
                    resourcePool});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginMoveHostInto_Task(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("MoveHostInto_Task", new object[] {
                    _this,
                    host,
                    resourcePool}, callback, asyncState);
    }
    
    public ManagedObjectReference EndMoveHostInto_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool) {
        this.MoveHostInto_TaskAsync(_this, host, resourcePool, null);
    }
    
    public void MoveHostInto_TaskAsync(ManagedObjectReference _this, ManagedObjectReference host, ManagedObjectReference resourcePool, object userState) {
        if ((this.MoveHostInto_TaskOperationCompleted == null)) {
            this.MoveHostInto_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveHostInto_TaskOperationCompleted);
        }
        this.InvokeAsync("MoveHostInto_Task", new object[] {
                    _this,
                    host,
                    resourcePool}, this.MoveHostInto_TaskOperationCompleted, userState);
    }
    
    private void OnMoveHostInto_TaskOperationCompleted(object arg) {
        if ((this.MoveHostInto_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.MoveHostInto_TaskCompleted(this, new MoveHostInto_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RefreshRecommendation(ManagedObjectReference _this) {
        this.Invoke("RefreshRecommendation", new object[] {
                    _this});
    }
    
    public System.IAsyncResult BeginRefreshRecommendation(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RefreshRecommendation", new object[] {
                    _this}, callback, asyncState);
    }
    
    public void EndRefreshRecommendation(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RefreshRecommendationAsync(ManagedObjectReference _this) {
        this.RefreshRecommendationAsync(_this, null);
    }
    
    public void RefreshRecommendationAsync(ManagedObjectReference _this, object userState) {
        if ((this.RefreshRecommendationOperationCompleted == null)) {
            this.RefreshRecommendationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRefreshRecommendationOperationCompleted);
        }
        this.InvokeAsync("RefreshRecommendation", new object[] {
                    _this}, this.RefreshRecommendationOperationCompleted, userState);
    }
    
    private void OnRefreshRecommendationOperationCompleted(object arg) {
        if ((this.RefreshRecommendationCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RefreshRecommendationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference EvcManager(ManagedObjectReference _this) {
        object[] results = this.Invoke("EvcManager", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginEvcManager(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("EvcManager", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndEvcManager(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void EvcManagerAsync(ManagedObjectReference _this) {
        this.EvcManagerAsync(_this, null);
    }
    
    public void EvcManagerAsync(ManagedObjectReference _this, object userState) {
        if ((this.EvcManagerOperationCompleted == null)) {
            this.EvcManagerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEvcManagerOperationCompleted);
        }
        this.InvokeAsync("EvcManager", new object[] {
                    _this}, this.EvcManagerOperationCompleted, userState);
    }
    
    private void OnEvcManagerOperationCompleted(object arg) {
        if ((this.EvcManagerCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.EvcManagerCompleted(this, new EvcManagerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ClusterDasAdvancedRuntimeInfo RetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this) {
        object[] results = this.Invoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                    _this});
        return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveDasAdvancedRuntimeInfo(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveDasAdvancedRuntimeInfo", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ClusterDasAdvancedRuntimeInfo EndRetrieveDasAdvancedRuntimeInfo(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ClusterDasAdvancedRuntimeInfo)(results[0]));
    }
    
    public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this) {
        this.RetrieveDasAdvancedRuntimeInfoAsync(_this, null);
    }
    
    public void RetrieveDasAdvancedRuntimeInfoAsync(ManagedObjectReference _this, object userState) {
        if ((this.RetrieveDasAdvancedRuntimeInfoOperationCompleted == null)) {
            this.RetrieveDasAdvancedRuntimeInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveDasAdvancedRuntimeInfoOperationCompleted);
        }
        this.InvokeAsync("RetrieveDasAdvancedRuntimeInfo", new object[] {
                    _this}, this.RetrieveDasAdvancedRuntimeInfoOperationCompleted, userState);
    }
    
    private void OnRetrieveDasAdvancedRuntimeInfoOperationCompleted(object arg) {
        if ((this.RetrieveDasAdvancedRuntimeInfoCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveDasAdvancedRuntimeInfoCompleted(this, new RetrieveDasAdvancedRuntimeInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ClusterEnterMaintenanceResult ClusterEnterMaintenanceMode(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("host")] ManagedObjectReference[] host, [System.Xml.Serialization.XmlElementAttribute("option")] OptionValue[] option) {
        object[] results = this.Invoke("ClusterEnterMaintenanceMode", new object[] {
                    _this,
                    host,
                    option});
        return ((ClusterEnterMaintenanceResult)(results[0]));
    }
    
    public System.IAsyncResult BeginClusterEnterMaintenanceMode(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ClusterEnterMaintenanceMode", new object[] {
                    _this,
                    host,
                    option}, callback, asyncState);
    }
    
    public ClusterEnterMaintenanceResult EndClusterEnterMaintenanceMode(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ClusterEnterMaintenanceResult)(results[0]));
    }
    
    public void ClusterEnterMaintenanceModeAsync(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option) {
        this.ClusterEnterMaintenanceModeAsync(_this, host, option, null);
    }
    
    public void ClusterEnterMaintenanceModeAsync(ManagedObjectReference _this, ManagedObjectReference[] host, OptionValue[] option, object userState) {
        if ((this.ClusterEnterMaintenanceModeOperationCompleted == null)) {
            this.ClusterEnterMaintenanceModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClusterEnterMaintenanceModeOperationCompleted);
        }
        this.InvokeAsync("ClusterEnterMaintenanceMode", new object[] {
                    _this,
                    host,
                    option}, this.ClusterEnterMaintenanceModeOperationCompleted, userState);
    }
    
    private void OnClusterEnterMaintenanceModeOperationCompleted(object arg) {
        if ((this.ClusterEnterMaintenanceModeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ClusterEnterMaintenanceModeCompleted(this, new ClusterEnterMaintenanceModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public PlacementResult PlaceVm(ManagedObjectReference _this, PlacementSpec placementSpec) {
        object[] results = this.Invoke("PlaceVm", new object[] {
                    _this,
                    placementSpec});
        return ((PlacementResult)(results[0]));
    }
    
    public System.IAsyncResult BeginPlaceVm(ManagedObjectReference _this, PlacementSpec placementSpec, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("PlaceVm", new object[] {
                    _this,
                    placementSpec}, callback, asyncState);
    }
    
    public PlacementResult EndPlaceVm(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((PlacementResult)(results[0]));
    }
    
    public void PlaceVmAsync(ManagedObjectReference _this, PlacementSpec placementSpec) {
        this.PlaceVmAsync(_this, placementSpec, null);
    }
    
    public void PlaceVmAsync(ManagedObjectReference _this, PlacementSpec placementSpec, object userState) {
        if ((this.PlaceVmOperationCompleted == null)) {
            this.PlaceVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPlaceVmOperationCompleted);
        }
        this.InvokeAsync("PlaceVm", new object[] {
                    _this,
                    placementSpec}, this.PlaceVmOperationCompleted, userState);
    }
    
    private void OnPlaceVmOperationCompleted(object arg) {
        if ((this.PlaceVmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.PlaceVmCompleted(this, new PlaceVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ClusterRuleInfo[] FindRulesForVm(ManagedObjectReference _this, ManagedObjectReference vm) {
        object[] results = this.Invoke("FindRulesForVm", new object[] {
                    _this,
                    vm});
        return ((ClusterRuleInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginFindRulesForVm(ManagedObjectReference _this, ManagedObjectReference vm, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("FindRulesForVm", new object[] {
                    _this,
                    vm}, callback, asyncState);
    }
    
    public ClusterRuleInfo[] EndFindRulesForVm(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ClusterRuleInfo[])(results[0]));
    }
    
    public void FindRulesForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm) {
        this.FindRulesForVmAsync(_this, vm, null);
    }
    
    public void FindRulesForVmAsync(ManagedObjectReference _this, ManagedObjectReference vm, object userState) {
        if ((this.FindRulesForVmOperationCompleted == null)) {
            this.FindRulesForVmOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindRulesForVmOperationCompleted);
        }
        this.InvokeAsync("FindRulesForVm", new object[] {
                    _this,
                    vm}, this.FindRulesForVmOperationCompleted, userState);
    }
    
    private void OnFindRulesForVmOperationCompleted(object arg) {
        if ((this.FindRulesForVmCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.FindRulesForVmCompleted(this, new FindRulesForVmCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference StampAllRulesWithUuid_Task(ManagedObjectReference _this) {
        object[] results = this.Invoke("StampAllRulesWithUuid_Task", new object[] {
                    _this});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginStampAllRulesWithUuid_Task(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("StampAllRulesWithUuid_Task", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference EndStampAllRulesWithUuid_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void StampAllRulesWithUuid_TaskAsync(ManagedObjectReference _this) {
        this.StampAllRulesWithUuid_TaskAsync(_this, null);
    }
    
    public void StampAllRulesWithUuid_TaskAsync(ManagedObjectReference _this, object userState) {
        if ((this.StampAllRulesWithUuid_TaskOperationCompleted == null)) {
            this.StampAllRulesWithUuid_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStampAllRulesWithUuid_TaskOperationCompleted);
        }
        this.InvokeAsync("StampAllRulesWithUuid_Task", new object[] {
                    _this}, this.StampAllRulesWithUuid_TaskOperationCompleted, userState);
    }
    
    private void OnStampAllRulesWithUuid_TaskOperationCompleted(object arg) {
        if ((this.StampAllRulesWithUuid_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.StampAllRulesWithUuid_TaskCompleted(this, new StampAllRulesWithUuid_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ClusterResourceUsageSummary GetResourceUsage(ManagedObjectReference _this) {
        object[] results = this.Invoke("GetResourceUsage", new object[] {
                    _this});
        return ((ClusterResourceUsageSummary)(results[0]));
    }
    
    public System.IAsyncResult BeginGetResourceUsage(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetResourceUsage", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ClusterResourceUsageSummary EndGetResourceUsage(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ClusterResourceUsageSummary)(results[0]));
    }
    
    public void GetResourceUsageAsync(ManagedObjectReference _this) {
        this.GetResourceUsageAsync(_this, null);
    }
    
    public void GetResourceUsageAsync(ManagedObjectReference _this, object userState) {
        if ((this.GetResourceUsageOperationCompleted == null)) {
            this.GetResourceUsageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceUsageOperationCompleted);
        }
        this.InvokeAsync("GetResourceUsage", new object[] {
                    _this}, this.GetResourceUsageOperationCompleted, userState);
    }
    
    private void OnGetResourceUsageOperationCompleted(object arg) {
        if ((this.GetResourceUsageCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetResourceUsageCompleted(this, new GetResourceUsageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void SetCryptoMode(ManagedObjectReference _this, string cryptoMode) {
        this.Invoke("SetCryptoMode", new object[] {
                    _this,
                    cryptoMode});
    }
    
    public System.IAsyncResult BeginSetCryptoMode(ManagedObjectReference _this, string cryptoMode, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetCryptoMode", new object[] {
                    _this,
                    cryptoMode}, callback, asyncState);
    }
    
    public void EndSetCryptoMode(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetCryptoModeAsync(ManagedObjectReference _this, string cryptoMode) {
        this.SetCryptoModeAsync(_this, cryptoMode, null);
    }
    
    public void SetCryptoModeAsync(ManagedObjectReference _this, string cryptoMode, object userState) {
        if ((this.SetCryptoModeOperationCompleted == null)) {
            this.SetCryptoModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetCryptoModeOperationCompleted);
        }
        this.InvokeAsync("SetCryptoMode", new object[] {
                    _this,
                    cryptoMode}, this.SetCryptoModeOperationCompleted, userState);
    }
    
    private void OnSetCryptoModeOperationCompleted(object arg) {
        if ((this.SetCryptoModeCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetCryptoModeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference[] GetSystemVMsRestrictedDatastores(ManagedObjectReference _this) {
        object[] results = this.Invoke("GetSystemVMsRestrictedDatastores", new object[] {
                    _this});
        return ((ManagedObjectReference[])(results[0]));
    }
    
    public System.IAsyncResult BeginGetSystemVMsRestrictedDatastores(ManagedObjectReference _this, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetSystemVMsRestrictedDatastores", new object[] {
                    _this}, callback, asyncState);
    }
    
    public ManagedObjectReference[] EndGetSystemVMsRestrictedDatastores(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference[])(results[0]));
    }
    
    public void GetSystemVMsRestrictedDatastoresAsync(ManagedObjectReference _this) {
        this.GetSystemVMsRestrictedDatastoresAsync(_this, null);
    }
    
    public void GetSystemVMsRestrictedDatastoresAsync(ManagedObjectReference _this, object userState) {
        if ((this.GetSystemVMsRestrictedDatastoresOperationCompleted == null)) {
            this.GetSystemVMsRestrictedDatastoresOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSystemVMsRestrictedDatastoresOperationCompleted);
        }
        this.InvokeAsync("GetSystemVMsRestrictedDatastores", new object[] {
                    _this}, this.GetSystemVMsRestrictedDatastoresOperationCompleted, userState);
    }
    
    private void OnGetSystemVMsRestrictedDatastoresOperationCompleted(object arg) {
        if ((this.GetSystemVMsRestrictedDatastoresCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetSystemVMsRestrictedDatastoresCompleted(this, new GetSystemVMsRestrictedDatastoresCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference ReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
        object[] results = this.Invoke("ReconfigureComputeResource_Task", new object[] {
                    _this,
                    spec,
                    modify});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginReconfigureComputeResource_Task(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReconfigureComputeResource_Task", new object[] {
                    _this,
                    spec,
                    modify}, callback, asyncState);
    }
    
    public ManagedObjectReference EndReconfigureComputeResource_Task(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify) {
        this.ReconfigureComputeResource_TaskAsync(_this, spec, modify, null);
    }
    
    public void ReconfigureComputeResource_TaskAsync(ManagedObjectReference _this, ComputeResourceConfigSpec spec, bool modify, object userState) {
        if ((this.ReconfigureComputeResource_TaskOperationCompleted == null)) {
            this.ReconfigureComputeResource_TaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReconfigureComputeResource_TaskOperationCompleted);
        }
        this.InvokeAsync("ReconfigureComputeResource_Task", new object[] {
                    _this,
                    spec,
                    modify}, this.ReconfigureComputeResource_TaskOperationCompleted, userState);
    }
    
    private void OnReconfigureComputeResource_TaskOperationCompleted(object arg) {
        if ((this.ReconfigureComputeResource_TaskCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReconfigureComputeResource_TaskCompleted(this, new ReconfigureComputeResource_TaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public CustomFieldDef AddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
        object[] results = this.Invoke("AddCustomFieldDef", new object[] {
                    _this,
                    name,
                    moType,
                    fieldDefPolicy,
                    fieldPolicy});
        return ((CustomFieldDef)(results[0]));
    }
    
    public System.IAsyncResult BeginAddCustomFieldDef(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("AddCustomFieldDef", new object[] {
                    _this,
                    name,
                    moType,
                    fieldDefPolicy,
                    fieldPolicy}, callback, asyncState);
    }
    
    public CustomFieldDef EndAddCustomFieldDef(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CustomFieldDef)(results[0]));
    }
    
    public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy) {
        this.AddCustomFieldDefAsync(_this, name, moType, fieldDefPolicy, fieldPolicy, null);
    }
    
    public void AddCustomFieldDefAsync(ManagedObjectReference _this, string name, string moType, PrivilegePolicyDef fieldDefPolicy, PrivilegePolicyDef fieldPolicy, object userState) {
        if ((this.AddCustomFieldDefOperationCompleted == null)) {
            this.AddCustomFieldDefOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCustomFieldDefOperationCompleted);
        }
        this.InvokeAsync("AddCustomFieldDef", new object[] {
                    _this,
                    name,
                    moType,
                    fieldDefPolicy,
                    fieldPolicy}, this.AddCustomFieldDefOperationCompleted, userState);
    }
    
    private void OnAddCustomFieldDefOperationCompleted(object arg) {
        if ((this.AddCustomFieldDefCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.AddCustomFieldDefCompleted(this, new AddCustomFieldDefCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
    public void RemoveCustomFieldDef(ManagedObjectReference _this, int key) {
        this.Invoke("RemoveCustomFieldDef", new object[] {
                    _this,
                    key});
    }
}
