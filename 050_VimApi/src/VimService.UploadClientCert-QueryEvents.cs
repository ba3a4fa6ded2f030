using System.Diagnostics;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;

[GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[DebuggerStepThroughAttribute]
[DesignerCategoryAttribute("code")]
[WebServiceBindingAttribute(Name="VimBinding", Namespace="urn:vim25")]
[XmlSerializerAssemblyAttribute(AssemblyName="VimService.XmlSerializers")]
public partial class VimService : SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback UploadClientCertOperationCompleted;
    
    private System.Threading.SendOrPostCallback IsKmsClusterActiveOperationCompleted;
    
    private System.Threading.SendOrPostCallback SetDefaultKmsClusterOperationCompleted;
    
    private System.Threading.SendOrPostCallback GetDefaultKmsClusterOperationCompleted;
    
    private System.Threading.SendOrPostCallback QueryCryptoKeyStatusOperationCompleted;
    
    private System.Threading.SendOrPostCallback RegisterKmsClusterOperationCompleted;
    
    private System.Threading.SendOrPostCallback UnregisterKmsClusterOperationCompleted;
    
    private System.Threading.SendOrPostCallback ListKmsClustersOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadNextEventsOperationCompleted;
    
    private System.Threading.SendOrPostCallback ReadPreviousEventsOperationCompleted;
    
    private System.Threading.SendOrPostCallback RetrieveArgumentDescriptionOperationCompleted;
    
    private System.Threading.SendOrPostCallback CreateCollectorForEventsOperationCompleted;
    
    private System.Threading.SendOrPostCallback LogUserEventOperationCompleted;

    private void OnUpdateKmsSignedCsrClientCertOperationCompleted(object arg) {
        if ((this.UpdateKmsSignedCsrClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UpdateKmsSignedCsrClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void UploadClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey) {
        this.Invoke("UploadClientCert", new object[] {
                    _this,
                    cluster,
                    certificate,
                    privateKey});
    }
    
    public System.IAsyncResult BeginUploadClientCert(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UploadClientCert", new object[] {
                    _this,
                    cluster,
                    certificate,
                    privateKey}, callback, asyncState);
    }
    
    public void EndUploadClientCert(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UploadClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey) {
        this.UploadClientCertAsync(_this, cluster, certificate, privateKey, null);
    }
    
    public void UploadClientCertAsync(ManagedObjectReference _this, KeyProviderId cluster, string certificate, string privateKey, object userState) {
        if ((this.UploadClientCertOperationCompleted == null)) {
            this.UploadClientCertOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadClientCertOperationCompleted);
        }
        this.InvokeAsync("UploadClientCert", new object[] {
                    _this,
                    cluster,
                    certificate,
                    privateKey}, this.UploadClientCertOperationCompleted, userState);
    }
    
    private void OnUploadClientCertOperationCompleted(object arg) {
        if ((this.UploadClientCertCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UploadClientCertCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public bool IsKmsClusterActive(ManagedObjectReference _this, KeyProviderId cluster) {
        object[] results = this.Invoke("IsKmsClusterActive", new object[] {
                    _this,
                    cluster});
        return ((bool)(results[0]));
    }
    
    public System.IAsyncResult BeginIsKmsClusterActive(ManagedObjectReference _this, KeyProviderId cluster, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("IsKmsClusterActive", new object[] {
                    _this,
                    cluster}, callback, asyncState);
    }
    
    public bool EndIsKmsClusterActive(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((bool)(results[0]));
    }
    
    public void IsKmsClusterActiveAsync(ManagedObjectReference _this, KeyProviderId cluster) {
        this.IsKmsClusterActiveAsync(_this, cluster, null);
    }
    
    public void IsKmsClusterActiveAsync(ManagedObjectReference _this, KeyProviderId cluster, object userState) {
        if ((this.IsKmsClusterActiveOperationCompleted == null)) {
            this.IsKmsClusterActiveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsKmsClusterActiveOperationCompleted);
        }
        this.InvokeAsync("IsKmsClusterActive", new object[] {
                    _this,
                    cluster}, this.IsKmsClusterActiveOperationCompleted, userState);
    }
    
    private void OnIsKmsClusterActiveOperationCompleted(object arg) {
        if ((this.IsKmsClusterActiveCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.IsKmsClusterActiveCompleted(this, new IsKmsClusterActiveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void SetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId) {
        this.Invoke("SetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    clusterId});
    }
    
    public System.IAsyncResult BeginSetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("SetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    clusterId}, callback, asyncState);
    }
    
    public void EndSetDefaultKmsCluster(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void SetDefaultKmsClusterAsync(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId) {
        this.SetDefaultKmsClusterAsync(_this, entity, clusterId, null);
    }
    
    public void SetDefaultKmsClusterAsync(ManagedObjectReference _this, ManagedObjectReference entity, KeyProviderId clusterId, object userState) {
        if ((this.SetDefaultKmsClusterOperationCompleted == null)) {
            this.SetDefaultKmsClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDefaultKmsClusterOperationCompleted);
        }
        this.InvokeAsync("SetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    clusterId}, this.SetDefaultKmsClusterOperationCompleted, userState);
    }
    
    private void OnSetDefaultKmsClusterOperationCompleted(object arg) {
        if ((this.SetDefaultKmsClusterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.SetDefaultKmsClusterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public KeyProviderId GetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, bool defaultsToParent, [System.Xml.Serialization.XmlIgnoreAttribute()] bool defaultsToParentSpecified) {
        object[] results = this.Invoke("GetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    defaultsToParent,
                    defaultsToParentSpecified});
        return ((KeyProviderId)(results[0]));
    }
    
    public System.IAsyncResult BeginGetDefaultKmsCluster(ManagedObjectReference _this, ManagedObjectReference entity, bool defaultsToParent, bool defaultsToParentSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("GetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    defaultsToParent,
                    defaultsToParentSpecified}, callback, asyncState);
    }
    
    public KeyProviderId EndGetDefaultKmsCluster(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((KeyProviderId)(results[0]));
    }
    
    public void GetDefaultKmsClusterAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool defaultsToParent, bool defaultsToParentSpecified) {
        this.GetDefaultKmsClusterAsync(_this, entity, defaultsToParent, defaultsToParentSpecified, null);
    }
    
    public void GetDefaultKmsClusterAsync(ManagedObjectReference _this, ManagedObjectReference entity, bool defaultsToParent, bool defaultsToParentSpecified, object userState) {
        if ((this.GetDefaultKmsClusterOperationCompleted == null)) {
            this.GetDefaultKmsClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDefaultKmsClusterOperationCompleted);
        }
        this.InvokeAsync("GetDefaultKmsCluster", new object[] {
                    _this,
                    entity,
                    defaultsToParent,
                    defaultsToParentSpecified}, this.GetDefaultKmsClusterOperationCompleted, userState);
    }
    
    private void OnGetDefaultKmsClusterOperationCompleted(object arg) {
        if ((this.GetDefaultKmsClusterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.GetDefaultKmsClusterCompleted(this, new GetDefaultKmsClusterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public CryptoManagerKmipCryptoKeyStatus[] QueryCryptoKeyStatus(ManagedObjectReference _this, [System.Xml.Serialization.XmlElementAttribute("keyIds")] CryptoKeyId[] keyIds, int checkKeyBitMap) {
        object[] results = this.Invoke("QueryCryptoKeyStatus", new object[] {
                    _this,
                    keyIds,
                    checkKeyBitMap});
        return ((CryptoManagerKmipCryptoKeyStatus[])(results[0]));
    }
    
    public System.IAsyncResult BeginQueryCryptoKeyStatus(ManagedObjectReference _this, CryptoKeyId[] keyIds, int checkKeyBitMap, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("QueryCryptoKeyStatus", new object[] {
                    _this,
                    keyIds,
                    checkKeyBitMap}, callback, asyncState);
    }
    
    public CryptoManagerKmipCryptoKeyStatus[] EndQueryCryptoKeyStatus(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((CryptoManagerKmipCryptoKeyStatus[])(results[0]));
    }
    
    public void QueryCryptoKeyStatusAsync(ManagedObjectReference _this, CryptoKeyId[] keyIds, int checkKeyBitMap) {
        this.QueryCryptoKeyStatusAsync(_this, keyIds, checkKeyBitMap, null);
    }
    
    public void QueryCryptoKeyStatusAsync(ManagedObjectReference _this, CryptoKeyId[] keyIds, int checkKeyBitMap, object userState) {
        if ((this.QueryCryptoKeyStatusOperationCompleted == null)) {
            this.QueryCryptoKeyStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryCryptoKeyStatusOperationCompleted);
        }
        this.InvokeAsync("QueryCryptoKeyStatus", new object[] {
                    _this,
                    keyIds,
                    checkKeyBitMap}, this.QueryCryptoKeyStatusOperationCompleted, userState);
    }
    
    private void OnQueryCryptoKeyStatusOperationCompleted(object arg) {
        if ((this.QueryCryptoKeyStatusCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.QueryCryptoKeyStatusCompleted(this, new QueryCryptoKeyStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void RegisterKmsCluster(ManagedObjectReference _this, KeyProviderId clusterId, string managementType) {
        this.Invoke("RegisterKmsCluster", new object[] {
                    _this,
                    clusterId,
                    managementType});
    }
    
    public System.IAsyncResult BeginRegisterKmsCluster(ManagedObjectReference _this, KeyProviderId clusterId, string managementType, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RegisterKmsCluster", new object[] {
                    _this,
                    clusterId,
                    managementType}, callback, asyncState);
    }
    
    public void EndRegisterKmsCluster(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void RegisterKmsClusterAsync(ManagedObjectReference _this, KeyProviderId clusterId, string managementType) {
        this.RegisterKmsClusterAsync(_this, clusterId, managementType, null);
    }
    
    public void RegisterKmsClusterAsync(ManagedObjectReference _this, KeyProviderId clusterId, string managementType, object userState) {
        if ((this.RegisterKmsClusterOperationCompleted == null)) {
            this.RegisterKmsClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterKmsClusterOperationCompleted);
        }
        this.InvokeAsync("RegisterKmsCluster", new object[] {
                    _this,
                    clusterId,
                    managementType}, this.RegisterKmsClusterOperationCompleted, userState);
    }
    
    private void OnRegisterKmsClusterOperationCompleted(object arg) {
        if ((this.RegisterKmsClusterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RegisterKmsClusterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void UnregisterKmsCluster(ManagedObjectReference _this, KeyProviderId clusterId) {
        this.Invoke("UnregisterKmsCluster", new object[] {
                    _this,
                    clusterId});
    }
    
    public System.IAsyncResult BeginUnregisterKmsCluster(ManagedObjectReference _this, KeyProviderId clusterId, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("UnregisterKmsCluster", new object[] {
                    _this,
                    clusterId}, callback, asyncState);
    }
    
    public void EndUnregisterKmsCluster(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void UnregisterKmsClusterAsync(ManagedObjectReference _this, KeyProviderId clusterId) {
        this.UnregisterKmsClusterAsync(_this, clusterId, null);
    }
    
    public void UnregisterKmsClusterAsync(ManagedObjectReference _this, KeyProviderId clusterId, object userState) {
        if ((this.UnregisterKmsClusterOperationCompleted == null)) {
            this.UnregisterKmsClusterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterKmsClusterOperationCompleted);
        }
        this.InvokeAsync("UnregisterKmsCluster", new object[] {
                    _this,
                    clusterId}, this.UnregisterKmsClusterOperationCompleted, userState);
    }
    
    private void OnUnregisterKmsClusterOperationCompleted(object arg) {
        if ((this.UnregisterKmsClusterCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.UnregisterKmsClusterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public KmipClusterInfo[] ListKmsClusters(ManagedObjectReference _this, bool includeKmsServers, [System.Xml.Serialization.XmlIgnoreAttribute()] bool includeKmsServersSpecified, int managementTypeFilter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool managementTypeFilterSpecified, int statusFilter, [System.Xml.Serialization.XmlIgnoreAttribute()] bool statusFilterSpecified) {
        object[] results = this.Invoke("ListKmsClusters", new object[] {
                    _this,
                    includeKmsServers,
                    includeKmsServersSpecified,
                    managementTypeFilter,
                    managementTypeFilterSpecified,
                    statusFilter,
                    statusFilterSpecified});
        return ((KmipClusterInfo[])(results[0]));
    }
    
    public System.IAsyncResult BeginListKmsClusters(ManagedObjectReference _this, bool includeKmsServers, bool includeKmsServersSpecified, int managementTypeFilter, bool managementTypeFilterSpecified, int statusFilter, bool statusFilterSpecified, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ListKmsClusters", new object[] {
                    _this,
                    includeKmsServers,
                    includeKmsServersSpecified,
                    managementTypeFilter,
                    managementTypeFilterSpecified,
                    statusFilter,
                    statusFilterSpecified}, callback, asyncState);
    }
    
    public KmipClusterInfo[] EndListKmsClusters(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((KmipClusterInfo[])(results[0]));
    }
    
    public void ListKmsClustersAsync(ManagedObjectReference _this, bool includeKmsServers, bool includeKmsServersSpecified, int managementTypeFilter, bool managementTypeFilterSpecified, int statusFilter, bool statusFilterSpecified) {
        this.ListKmsClustersAsync(_this, includeKmsServers, includeKmsServersSpecified, managementTypeFilter, managementTypeFilterSpecified, statusFilter, statusFilterSpecified, null);
    }
    
    public void ListKmsClustersAsync(ManagedObjectReference _this, bool includeKmsServers, bool includeKmsServersSpecified, int managementTypeFilter, bool managementTypeFilterSpecified, int statusFilter, bool statusFilterSpecified, object userState) {
        if ((this.ListKmsClustersOperationCompleted == null)) {
            this.ListKmsClustersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListKmsClustersOperationCompleted);
        }
        this.InvokeAsync("ListKmsClusters", new object[] {
                    _this,
                    includeKmsServers,
                    includeKmsServersSpecified,
                    managementTypeFilter,
                    managementTypeFilterSpecified,
                    statusFilter,
                    statusFilterSpecified}, this.ListKmsClustersOperationCompleted, userState);
    }
    
    private void OnListKmsClustersOperationCompleted(object arg) {
        if ((this.ListKmsClustersCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ListKmsClustersCompleted(this, new ListKmsClustersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Event[] ReadNextEvents(ManagedObjectReference _this, int maxCount) {
        object[] results = this.Invoke("ReadNextEvents", new object[] {
                    _this,
                    maxCount});
        return ((Event[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadNextEvents(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadNextEvents", new object[] {
                    _this,
                    maxCount}, callback, asyncState);
    }
    
    public Event[] EndReadNextEvents(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((Event[])(results[0]));
    }
    
    public void ReadNextEventsAsync(ManagedObjectReference _this, int maxCount) {
        this.ReadNextEventsAsync(_this, maxCount, null);
    }
    
    public void ReadNextEventsAsync(ManagedObjectReference _this, int maxCount, object userState) {
        if ((this.ReadNextEventsOperationCompleted == null)) {
            this.ReadNextEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadNextEventsOperationCompleted);
        }
        this.InvokeAsync("ReadNextEvents", new object[] {
                    _this,
                    maxCount}, this.ReadNextEventsOperationCompleted, userState);
    }
    
    private void OnReadNextEventsOperationCompleted(object arg) {
        if ((this.ReadNextEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadNextEventsCompleted(this, new ReadNextEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Event[] ReadPreviousEvents(ManagedObjectReference _this, int maxCount) {
        object[] results = this.Invoke("ReadPreviousEvents", new object[] {
                    _this,
                    maxCount});
        return ((Event[])(results[0]));
    }
    
    public System.IAsyncResult BeginReadPreviousEvents(ManagedObjectReference _this, int maxCount, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("ReadPreviousEvents", new object[] {
                    _this,
                    maxCount}, callback, asyncState);
    }
    
    public Event[] EndReadPreviousEvents(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((Event[])(results[0]));
    }
    
    public void ReadPreviousEventsAsync(ManagedObjectReference _this, int maxCount) {
        this.ReadPreviousEventsAsync(_this, maxCount, null);
    }
    
    public void ReadPreviousEventsAsync(ManagedObjectReference _this, int maxCount, object userState) {
        if ((this.ReadPreviousEventsOperationCompleted == null)) {
            this.ReadPreviousEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReadPreviousEventsOperationCompleted);
        }
        this.InvokeAsync("ReadPreviousEvents", new object[] {
                    _this,
                    maxCount}, this.ReadPreviousEventsOperationCompleted, userState);
    }
    
    private void OnReadPreviousEventsOperationCompleted(object arg) {
        if ((this.ReadPreviousEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.ReadPreviousEventsCompleted(this, new ReadPreviousEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public EventArgDesc[] RetrieveArgumentDescription(ManagedObjectReference _this, string eventTypeId) {
        object[] results = this.Invoke("RetrieveArgumentDescription", new object[] {
                    _this,
                    eventTypeId});
        return ((EventArgDesc[])(results[0]));
    }
    
    public System.IAsyncResult BeginRetrieveArgumentDescription(ManagedObjectReference _this, string eventTypeId, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("RetrieveArgumentDescription", new object[] {
                    _this,
                    eventTypeId}, callback, asyncState);
    }
    
    public EventArgDesc[] EndRetrieveArgumentDescription(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((EventArgDesc[])(results[0]));
    }
    
    public void RetrieveArgumentDescriptionAsync(ManagedObjectReference _this, string eventTypeId) {
        this.RetrieveArgumentDescriptionAsync(_this, eventTypeId, null);
    }
    
    public void RetrieveArgumentDescriptionAsync(ManagedObjectReference _this, string eventTypeId, object userState) {
        if ((this.RetrieveArgumentDescriptionOperationCompleted == null)) {
            this.RetrieveArgumentDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRetrieveArgumentDescriptionOperationCompleted);
        }
        this.InvokeAsync("RetrieveArgumentDescription", new object[] {
                    _this,
                    eventTypeId}, this.RetrieveArgumentDescriptionOperationCompleted, userState);
    }
    
    private void OnRetrieveArgumentDescriptionOperationCompleted(object arg) {
        if ((this.RetrieveArgumentDescriptionCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.RetrieveArgumentDescriptionCompleted(this, new RetrieveArgumentDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public ManagedObjectReference CreateCollectorForEvents(ManagedObjectReference _this, EventFilterSpec filter) {
        object[] results = this.Invoke("CreateCollectorForEvents", new object[] {
                    _this,
                    filter});
        return ((ManagedObjectReference)(results[0]));
    }
    
    public System.IAsyncResult BeginCreateCollectorForEvents(ManagedObjectReference _this, EventFilterSpec filter, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("CreateCollectorForEvents", new object[] {
                    _this,
                    filter}, callback, asyncState);
    }
    
    public ManagedObjectReference EndCreateCollectorForEvents(System.IAsyncResult asyncResult) {
        object[] results = this.EndInvoke(asyncResult);
        return ((ManagedObjectReference)(results[0]));
    }
    
    public void CreateCollectorForEventsAsync(ManagedObjectReference _this, EventFilterSpec filter) {
        this.CreateCollectorForEventsAsync(_this, filter, null);
    }
    
    public void CreateCollectorForEventsAsync(ManagedObjectReference _this, EventFilterSpec filter, object userState) {
        if ((this.CreateCollectorForEventsOperationCompleted == null)) {
            this.CreateCollectorForEventsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateCollectorForEventsOperationCompleted);
        }
        this.InvokeAsync("CreateCollectorForEvents", new object[] {
                    _this,
                    filter}, this.CreateCollectorForEventsOperationCompleted, userState);
    }
    
    private void OnCreateCollectorForEventsOperationCompleted(object arg) {
        if ((this.CreateCollectorForEventsCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.CreateCollectorForEventsCompleted(this, new CreateCollectorForEventsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    public void LogUserEvent(ManagedObjectReference _this, ManagedObjectReference entity, string msg) {
        this.Invoke("LogUserEvent", new object[] {
                    _this,
                    entity,
                    msg});
    }
    
    public System.IAsyncResult BeginLogUserEvent(ManagedObjectReference _this, ManagedObjectReference entity, string msg, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("LogUserEvent", new object[] {
                    _this,
                    entity,
                    msg}, callback, asyncState);
    }
    
    public void EndLogUserEvent(System.IAsyncResult asyncResult) {
        this.EndInvoke(asyncResult);
    }
    
    public void LogUserEventAsync(ManagedObjectReference _this, ManagedObjectReference entity, string msg) {
        this.LogUserEventAsync(_this, entity, msg, null);
    }
    
    public void LogUserEventAsync(ManagedObjectReference _this, ManagedObjectReference entity, string msg, object userState) {
        if ((this.LogUserEventOperationCompleted == null)) {
            this.LogUserEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogUserEventOperationCompleted);
        }
        this.InvokeAsync("LogUserEvent", new object[] {
                    _this,
                    entity,
                    msg}, this.LogUserEventOperationCompleted, userState);
    }
    
    private void OnLogUserEventOperationCompleted(object arg) {
        if ((this.LogUserEventCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.LogUserEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }

    [SoapDocumentMethodAttribute("urn:vim25/8.0.0.1", RequestNamespace="urn:vim25", ResponseNamespace="urn:vim25", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
    [return: System.Xml.Serialization.XmlElementAttribute("returnval")]
    public Event[] QueryEvents(ManagedObjectReference _this, EventFilterSpec filter) {
        object[] results = this.Invoke("QueryEvents", new object[] {
                    _this,
                    filter});
        return ((Event[])(results[0]));
    }

}
