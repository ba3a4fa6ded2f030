namespace dradaria.agent.framework.serverproxy {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServerMMS2SoapBinding", Namespace="http://mms2.nobj.branovik.com/")]
    public class ServerMMS2 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback TaskListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoveryDeletedJobListOperationCompleted;
        
        private System.Threading.SendOrPostCallback EventDataSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceActionUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoJobCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckAssetJobOrTaskValidityOperationCompleted;
        
        private System.Threading.SendOrPostCallback ManagementTaskListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceLogSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceUpgradeStatusSendOperationCompleted;
        
        private System.Threading.SendOrPostCallback TopologyJobSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceRestartedOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemediationActionListOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskListWithThresholdOperationCompleted;
        
        private System.Threading.SendOrPostCallback DiscoveryModuleCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback MspaEventOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanModuleCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoJobSubmitWithJobIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ComponentStatusUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback KeepAliveOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoteExecutionTaskListOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanModuleListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoJobListOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemediationActionCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemediationActionReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback MaintActionGetOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskAcknowledgeOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceGetConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback TaskSubmitWithStateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoSimplifiedInfoSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceCheckConfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback AssetDiscoJobSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTaskStateStatusPriorityOperationCompleted;
        
        private System.Threading.SendOrPostCallback ScanModuleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplianceRegistrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AgentInstallerCheckCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionModuleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AgentInstallerCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback DiscoveryModuleListOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionHelloOperationCompleted;
        
        private System.Threading.SendOrPostCallback AppliancePingOperationCompleted;
        
        private System.Threading.SendOrPostCallback DiscoveryModuleUpdateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoteExecutionTaskSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback uploadPublicKeyForJwtValidationOperationCompleted;
        
        private System.Threading.SendOrPostCallback PatchSubmitTableDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModuleListAllOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionModuleCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback SessionQuitOperationCompleted;
        
        private System.Threading.SendOrPostCallback QuarantinedItemsSubmitOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActionModuleListOperationCompleted;

        public ServerMMS2() {
            this.SoapVersion = SoapProtocolVersion.Soap12;
            this.Url = "http://n-central/dms2/services2/ServerMMS2";
        }
        
        public event TaskListCompletedEventHandler TaskListCompleted;
        
        public event AssetDiscoveryDeletedJobListCompletedEventHandler AssetDiscoveryDeletedJobListCompleted;
        
        public event EventDataSubmitCompletedEventHandler EventDataSubmitCompleted;
        
        public event ApplianceActionUpdateCompletedEventHandler ApplianceActionUpdateCompleted;
        
        public event AssetDiscoJobCountCompletedEventHandler AssetDiscoJobCountCompleted;
        
        public event CheckAssetJobOrTaskValidityCompletedEventHandler CheckAssetJobOrTaskValidityCompleted;
        
        public event ManagementTaskListCompletedEventHandler ManagementTaskListCompleted;
        
        public event ApplianceLogSubmitCompletedEventHandler ApplianceLogSubmitCompleted;
        
        public event ApplianceUpgradeStatusSendCompletedEventHandler ApplianceUpgradeStatusSendCompleted;
        
        public event TopologyJobSubmitCompletedEventHandler TopologyJobSubmitCompleted;
        
        public event ApplianceRestartedCompletedEventHandler ApplianceRestartedCompleted;
        
        public event RemediationActionListCompletedEventHandler RemediationActionListCompleted;
        
        public event TaskListWithThresholdCompletedEventHandler TaskListWithThresholdCompleted;
        
        public event DiscoveryModuleCountCompletedEventHandler DiscoveryModuleCountCompleted;
        
        public event MspaEventCompletedEventHandler MspaEventCompleted;
        
        public event ScanModuleCountCompletedEventHandler ScanModuleCountCompleted;
        
        public event AssetDiscoJobSubmitWithJobIDCompletedEventHandler AssetDiscoJobSubmitWithJobIDCompleted;
        
        public event TaskSubmitCompletedEventHandler TaskSubmitCompleted;
        
        public event ComponentStatusUpdateCompletedEventHandler ComponentStatusUpdateCompleted;
        
        public event KeepAliveCompletedEventHandler KeepAliveCompleted;
        
        public event RemoteExecutionTaskListCompletedEventHandler RemoteExecutionTaskListCompleted;
        
        public event ScanModuleListCompletedEventHandler ScanModuleListCompleted;
        
        public event AssetDiscoJobListCompletedEventHandler AssetDiscoJobListCompleted;
        
        public event RemediationActionCountCompletedEventHandler RemediationActionCountCompleted;
        
        public event RemediationActionReportCompletedEventHandler RemediationActionReportCompleted;
        
        public event TaskCountCompletedEventHandler TaskCountCompleted;
        
        public event MaintActionGetCompletedEventHandler MaintActionGetCompleted;
        
        public event TaskAcknowledgeCompletedEventHandler TaskAcknowledgeCompleted;
        
        public event ApplianceGetConfigCompletedEventHandler ApplianceGetConfigCompleted;
        
        public event TaskSubmitWithStateCompletedEventHandler TaskSubmitWithStateCompleted;
        
        public event AssetDiscoSimplifiedInfoSubmitCompletedEventHandler AssetDiscoSimplifiedInfoSubmitCompleted;
        
        public event ApplianceCheckConfigCompletedEventHandler ApplianceCheckConfigCompleted;
        
        public event AssetDiscoJobSubmitCompletedEventHandler AssetDiscoJobSubmitCompleted;
        
        public event GetTaskStateStatusPriorityCompletedEventHandler GetTaskStateStatusPriorityCompleted;
        
        public event ScanModuleUpdateCompletedEventHandler ScanModuleUpdateCompleted;
        
        public event ApplianceRegistrationCompletedEventHandler ApplianceRegistrationCompleted;
        
        public event AgentInstallerCheckCustomerCompletedEventHandler AgentInstallerCheckCustomerCompleted;
        
        public event ActionModuleUpdateCompletedEventHandler ActionModuleUpdateCompleted;
        
        public event AgentInstallerCheckCompletedEventHandler AgentInstallerCheckCompleted;
        
        public event DiscoveryModuleListCompletedEventHandler DiscoveryModuleListCompleted;
        
        public event SessionHelloCompletedEventHandler SessionHelloCompleted;
        
        public event AppliancePingCompletedEventHandler AppliancePingCompleted;
        
        public event DiscoveryModuleUpdateCompletedEventHandler DiscoveryModuleUpdateCompleted;
        
        public event RemoteExecutionTaskSubmitCompletedEventHandler RemoteExecutionTaskSubmitCompleted;
        
        public event uploadPublicKeyForJwtValidationCompletedEventHandler uploadPublicKeyForJwtValidationCompleted;
        
        public event PatchSubmitTableDataCompletedEventHandler PatchSubmitTableDataCompleted;
        
        public event ModuleListAllCompletedEventHandler ModuleListAllCompleted;
        
        public event ActionModuleCountCompletedEventHandler ActionModuleCountCompleted;
        
        public event SessionQuitCompletedEventHandler SessionQuitCompleted;
        
        public event QuarantinedItemsSubmitCompletedEventHandler QuarantinedItemsSubmitCompleted;
        
        public event ActionModuleListCompletedEventHandler ActionModuleListCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskList TaskList(int sessionID, int offset, int limit, bool changedOnly) {
            object[] results = this.Invoke("TaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly});
            return ((WrapperTaskList)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskList(int sessionID, int offset, int limit, bool changedOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly}, callback, asyncState);
        }
        
        public WrapperTaskList EndTaskList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskList)(results[0]));
        }
        
        public void TaskListAsync(int sessionID, int offset, int limit, bool changedOnly) {
            this.TaskListAsync(sessionID, offset, limit, changedOnly, null);
        }
        
        public void TaskListAsync(int sessionID, int offset, int limit, bool changedOnly, object userState) {
            if ((this.TaskListOperationCompleted == null)) {
                this.TaskListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskListOperationCompleted);
            }
            this.InvokeAsync("TaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly}, this.TaskListOperationCompleted, userState);
        }
        
        private void OnTaskListOperationCompleted(object arg) {
            if ((this.TaskListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskListCompleted(this, new TaskListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int[] AssetDiscoveryDeletedJobList(int sessionId, int applianceId) {
            object[] results = this.Invoke("AssetDiscoveryDeletedJobList", new object[] {
                        sessionId,
                        applianceId});
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoveryDeletedJobList(int sessionId, int applianceId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoveryDeletedJobList", new object[] {
                        sessionId,
                        applianceId}, callback, asyncState);
        }
        
        public int[] EndAssetDiscoveryDeletedJobList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void AssetDiscoveryDeletedJobListAsync(int sessionId, int applianceId) {
            this.AssetDiscoveryDeletedJobListAsync(sessionId, applianceId, null);
        }
        
        public void AssetDiscoveryDeletedJobListAsync(int sessionId, int applianceId, object userState) {
            if ((this.AssetDiscoveryDeletedJobListOperationCompleted == null)) {
                this.AssetDiscoveryDeletedJobListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoveryDeletedJobListOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoveryDeletedJobList", new object[] {
                        sessionId,
                        applianceId}, this.AssetDiscoveryDeletedJobListOperationCompleted, userState);
        }
        
        private void OnAssetDiscoveryDeletedJobListOperationCompleted(object arg) {
            if ((this.AssetDiscoveryDeletedJobListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoveryDeletedJobListCompleted(this, new AssetDiscoveryDeletedJobListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void EventDataSubmit(int sessionID, [System.Xml.Serialization.XmlElementAttribute("dataArray")] T_EventData[] dataArray) {
            this.Invoke("EventDataSubmit", new object[] {
                        sessionID,
                        dataArray});
        }
        
        public System.IAsyncResult BeginEventDataSubmit(int sessionID, T_EventData[] dataArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EventDataSubmit", new object[] {
                        sessionID,
                        dataArray}, callback, asyncState);
        }
        
        public void EndEventDataSubmit(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void EventDataSubmitAsync(int sessionID, T_EventData[] dataArray) {
            this.EventDataSubmitAsync(sessionID, dataArray, null);
        }
        
        public void EventDataSubmitAsync(int sessionID, T_EventData[] dataArray, object userState) {
            if ((this.EventDataSubmitOperationCompleted == null)) {
                this.EventDataSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEventDataSubmitOperationCompleted);
            }
            this.InvokeAsync("EventDataSubmit", new object[] {
                        sessionID,
                        dataArray}, this.EventDataSubmitOperationCompleted, userState);
        }
        
        private void OnEventDataSubmitOperationCompleted(object arg) {
            if ((this.EventDataSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EventDataSubmitCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] ApplianceActionUpdate(int sessionID, int applianceID, [System.Xml.Serialization.XmlElementAttribute("actionDetail")] T_ApplianceAction[] actionDetail) {
            object[] results = this.Invoke("ApplianceActionUpdate", new object[] {
                        sessionID,
                        applianceID,
                        actionDetail});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceActionUpdate(int sessionID, int applianceID, T_ApplianceAction[] actionDetail, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceActionUpdate", new object[] {
                        sessionID,
                        applianceID,
                        actionDetail}, callback, asyncState);
        }
        
        public string[] EndApplianceActionUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void ApplianceActionUpdateAsync(int sessionID, int applianceID, T_ApplianceAction[] actionDetail) {
            this.ApplianceActionUpdateAsync(sessionID, applianceID, actionDetail, null);
        }
        
        public void ApplianceActionUpdateAsync(int sessionID, int applianceID, T_ApplianceAction[] actionDetail, object userState) {
            if ((this.ApplianceActionUpdateOperationCompleted == null)) {
                this.ApplianceActionUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceActionUpdateOperationCompleted);
            }
            this.InvokeAsync("ApplianceActionUpdate", new object[] {
                        sessionID,
                        applianceID,
                        actionDetail}, this.ApplianceActionUpdateOperationCompleted, userState);
        }
        
        private void OnApplianceActionUpdateOperationCompleted(object arg) {
            if ((this.ApplianceActionUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceActionUpdateCompleted(this, new ApplianceActionUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int AssetDiscoJobCount(int sessionID, int applianceID, bool changedOnly) {
            object[] results = this.Invoke("AssetDiscoJobCount", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoJobCount(int sessionID, int applianceID, bool changedOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoJobCount", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly}, callback, asyncState);
        }
        
        public int EndAssetDiscoJobCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AssetDiscoJobCountAsync(int sessionID, int applianceID, bool changedOnly) {
            this.AssetDiscoJobCountAsync(sessionID, applianceID, changedOnly, null);
        }
        
        public void AssetDiscoJobCountAsync(int sessionID, int applianceID, bool changedOnly, object userState) {
            if ((this.AssetDiscoJobCountOperationCompleted == null)) {
                this.AssetDiscoJobCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoJobCountOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoJobCount", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly}, this.AssetDiscoJobCountOperationCompleted, userState);
        }
        
        private void OnAssetDiscoJobCountOperationCompleted(object arg) {
            if ((this.AssetDiscoJobCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoJobCountCompleted(this, new AssetDiscoJobCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool CheckAssetJobOrTaskValidity(int sessionID, int applianceID, int uniqueID, string type) {
            object[] results = this.Invoke("CheckAssetJobOrTaskValidity", new object[] {
                        sessionID,
                        applianceID,
                        uniqueID,
                        type});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginCheckAssetJobOrTaskValidity(int sessionID, int applianceID, int uniqueID, string type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckAssetJobOrTaskValidity", new object[] {
                        sessionID,
                        applianceID,
                        uniqueID,
                        type}, callback, asyncState);
        }
        
        public bool EndCheckAssetJobOrTaskValidity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void CheckAssetJobOrTaskValidityAsync(int sessionID, int applianceID, int uniqueID, string type) {
            this.CheckAssetJobOrTaskValidityAsync(sessionID, applianceID, uniqueID, type, null);
        }
        
        public void CheckAssetJobOrTaskValidityAsync(int sessionID, int applianceID, int uniqueID, string type, object userState) {
            if ((this.CheckAssetJobOrTaskValidityOperationCompleted == null)) {
                this.CheckAssetJobOrTaskValidityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckAssetJobOrTaskValidityOperationCompleted);
            }
            this.InvokeAsync("CheckAssetJobOrTaskValidity", new object[] {
                        sessionID,
                        applianceID,
                        uniqueID,
                        type}, this.CheckAssetJobOrTaskValidityOperationCompleted, userState);
        }
        
        private void OnCheckAssetJobOrTaskValidityOperationCompleted(object arg) {
            if ((this.CheckAssetJobOrTaskValidityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckAssetJobOrTaskValidityCompleted(this, new CheckAssetJobOrTaskValidityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_ManagementTask[] ManagementTaskList(int sessionID, bool isStartUp) {
            object[] results = this.Invoke("ManagementTaskList", new object[] {
                        sessionID,
                        isStartUp});
            return ((T_ManagementTask[])(results[0]));
        }
        
        public System.IAsyncResult BeginManagementTaskList(int sessionID, bool isStartUp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ManagementTaskList", new object[] {
                        sessionID,
                        isStartUp}, callback, asyncState);
        }
        
        public T_ManagementTask[] EndManagementTaskList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_ManagementTask[])(results[0]));
        }
        
        public void ManagementTaskListAsync(int sessionID, bool isStartUp) {
            this.ManagementTaskListAsync(sessionID, isStartUp, null);
        }
        
        public void ManagementTaskListAsync(int sessionID, bool isStartUp, object userState) {
            if ((this.ManagementTaskListOperationCompleted == null)) {
                this.ManagementTaskListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnManagementTaskListOperationCompleted);
            }
            this.InvokeAsync("ManagementTaskList", new object[] {
                        sessionID,
                        isStartUp}, this.ManagementTaskListOperationCompleted, userState);
        }
        
        private void OnManagementTaskListOperationCompleted(object arg) {
            if ((this.ManagementTaskListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ManagementTaskListCompleted(this, new ManagementTaskListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ApplianceLogSubmit(int sessionID, string logType, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] contents) {
            object[] results = this.Invoke("ApplianceLogSubmit", new object[] {
                        sessionID,
                        logType,
                        contents});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceLogSubmit(int sessionID, string logType, byte[] contents, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceLogSubmit", new object[] {
                        sessionID,
                        logType,
                        contents}, callback, asyncState);
        }
        
        public string EndApplianceLogSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ApplianceLogSubmitAsync(int sessionID, string logType, byte[] contents) {
            this.ApplianceLogSubmitAsync(sessionID, logType, contents, null);
        }
        
        public void ApplianceLogSubmitAsync(int sessionID, string logType, byte[] contents, object userState) {
            if ((this.ApplianceLogSubmitOperationCompleted == null)) {
                this.ApplianceLogSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceLogSubmitOperationCompleted);
            }
            this.InvokeAsync("ApplianceLogSubmit", new object[] {
                        sessionID,
                        logType,
                        contents}, this.ApplianceLogSubmitOperationCompleted, userState);
        }
        
        private void OnApplianceLogSubmitOperationCompleted(object arg) {
            if ((this.ApplianceLogSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceLogSubmitCompleted(this, new ApplianceLogSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplianceUpgradeStatusSend(int sessionID, T_UpgradeStatusInfo info) {
            this.Invoke("ApplianceUpgradeStatusSend", new object[] {
                        sessionID,
                        info});
        }
        
        public System.IAsyncResult BeginApplianceUpgradeStatusSend(int sessionID, T_UpgradeStatusInfo info, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceUpgradeStatusSend", new object[] {
                        sessionID,
                        info}, callback, asyncState);
        }
        
        public void EndApplianceUpgradeStatusSend(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void ApplianceUpgradeStatusSendAsync(int sessionID, T_UpgradeStatusInfo info) {
            this.ApplianceUpgradeStatusSendAsync(sessionID, info, null);
        }
        
        public void ApplianceUpgradeStatusSendAsync(int sessionID, T_UpgradeStatusInfo info, object userState) {
            if ((this.ApplianceUpgradeStatusSendOperationCompleted == null)) {
                this.ApplianceUpgradeStatusSendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceUpgradeStatusSendOperationCompleted);
            }
            this.InvokeAsync("ApplianceUpgradeStatusSend", new object[] {
                        sessionID,
                        info}, this.ApplianceUpgradeStatusSendOperationCompleted, userState);
        }
        
        private void OnApplianceUpgradeStatusSendOperationCompleted(object arg) {
            if ((this.ApplianceUpgradeStatusSendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceUpgradeStatusSendCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TopologyJobSubmit(int sessionId, int jobId, string result, out JobStatusEnum @return, [System.Xml.Serialization.XmlIgnoreAttribute()] out bool returnSpecified) {
            object[] results = this.Invoke("TopologyJobSubmit", new object[] {
                        sessionId,
                        jobId,
                        result});
            @return = ((JobStatusEnum)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        public System.IAsyncResult BeginTopologyJobSubmit(int sessionId, int jobId, string result, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TopologyJobSubmit", new object[] {
                        sessionId,
                        jobId,
                        result}, callback, asyncState);
        }
        
        public void EndTopologyJobSubmit(System.IAsyncResult asyncResult, out JobStatusEnum @return, out bool returnSpecified) {
            object[] results = this.EndInvoke(asyncResult);
            @return = ((JobStatusEnum)(results[0]));
            returnSpecified = ((bool)(results[1]));
        }
        
        public void TopologyJobSubmitAsync(int sessionId, int jobId, string result) {
            this.TopologyJobSubmitAsync(sessionId, jobId, result, null);
        }
        
        public void TopologyJobSubmitAsync(int sessionId, int jobId, string result, object userState) {
            if ((this.TopologyJobSubmitOperationCompleted == null)) {
                this.TopologyJobSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTopologyJobSubmitOperationCompleted);
            }
            this.InvokeAsync("TopologyJobSubmit", new object[] {
                        sessionId,
                        jobId,
                        result}, this.TopologyJobSubmitOperationCompleted, userState);
        }
        
        private void OnTopologyJobSubmitOperationCompleted(object arg) {
            if ((this.TopologyJobSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TopologyJobSubmitCompleted(this, new TopologyJobSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ApplianceRestarted(int sessionID, int applianceID) {
            object[] results = this.Invoke("ApplianceRestarted", new object[] {
                        sessionID,
                        applianceID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceRestarted(int sessionID, int applianceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceRestarted", new object[] {
                        sessionID,
                        applianceID}, callback, asyncState);
        }
        
        public string EndApplianceRestarted(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ApplianceRestartedAsync(int sessionID, int applianceID) {
            this.ApplianceRestartedAsync(sessionID, applianceID, null);
        }
        
        public void ApplianceRestartedAsync(int sessionID, int applianceID, object userState) {
            if ((this.ApplianceRestartedOperationCompleted == null)) {
                this.ApplianceRestartedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceRestartedOperationCompleted);
            }
            this.InvokeAsync("ApplianceRestarted", new object[] {
                        sessionID,
                        applianceID}, this.ApplianceRestartedOperationCompleted, userState);
        }
        
        private void OnApplianceRestartedOperationCompleted(object arg) {
            if ((this.ApplianceRestartedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceRestartedCompleted(this, new ApplianceRestartedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperRemediationActionList RemediationActionList(int sessionID, int limit) {
            object[] results = this.Invoke("RemediationActionList", new object[] {
                        sessionID,
                        limit});
            return ((WrapperRemediationActionList)(results[0]));
        }
        
        public System.IAsyncResult BeginRemediationActionList(int sessionID, int limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemediationActionList", new object[] {
                        sessionID,
                        limit}, callback, asyncState);
        }
        
        public WrapperRemediationActionList EndRemediationActionList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperRemediationActionList)(results[0]));
        }
        
        public void RemediationActionListAsync(int sessionID, int limit) {
            this.RemediationActionListAsync(sessionID, limit, null);
        }
        
        public void RemediationActionListAsync(int sessionID, int limit, object userState) {
            if ((this.RemediationActionListOperationCompleted == null)) {
                this.RemediationActionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemediationActionListOperationCompleted);
            }
            this.InvokeAsync("RemediationActionList", new object[] {
                        sessionID,
                        limit}, this.RemediationActionListOperationCompleted, userState);
        }
        
        private void OnRemediationActionListOperationCompleted(object arg) {
            if ((this.RemediationActionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemediationActionListCompleted(this, new RemediationActionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskListWithThreshold TaskListWithThreshold(int sessionID, int offset, int limit, bool changedOnly) {
            object[] results = this.Invoke("TaskListWithThreshold", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly});
            return ((WrapperTaskListWithThreshold)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskListWithThreshold(int sessionID, int offset, int limit, bool changedOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskListWithThreshold", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly}, callback, asyncState);
        }
        
        public WrapperTaskListWithThreshold EndTaskListWithThreshold(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskListWithThreshold)(results[0]));
        }
        
        public void TaskListWithThresholdAsync(int sessionID, int offset, int limit, bool changedOnly) {
            this.TaskListWithThresholdAsync(sessionID, offset, limit, changedOnly, null);
        }
        
        public void TaskListWithThresholdAsync(int sessionID, int offset, int limit, bool changedOnly, object userState) {
            if ((this.TaskListWithThresholdOperationCompleted == null)) {
                this.TaskListWithThresholdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskListWithThresholdOperationCompleted);
            }
            this.InvokeAsync("TaskListWithThreshold", new object[] {
                        sessionID,
                        offset,
                        limit,
                        changedOnly}, this.TaskListWithThresholdOperationCompleted, userState);
        }
        
        private void OnTaskListWithThresholdOperationCompleted(object arg) {
            if ((this.TaskListWithThresholdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskListWithThresholdCompleted(this, new TaskListWithThresholdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int DiscoveryModuleCount(int sessionID) {
            object[] results = this.Invoke("DiscoveryModuleCount", new object[] {
                        sessionID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginDiscoveryModuleCount(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DiscoveryModuleCount", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public int EndDiscoveryModuleCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void DiscoveryModuleCountAsync(int sessionID) {
            this.DiscoveryModuleCountAsync(sessionID, null);
        }
        
        public void DiscoveryModuleCountAsync(int sessionID, object userState) {
            if ((this.DiscoveryModuleCountOperationCompleted == null)) {
                this.DiscoveryModuleCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoveryModuleCountOperationCompleted);
            }
            this.InvokeAsync("DiscoveryModuleCount", new object[] {
                        sessionID}, this.DiscoveryModuleCountOperationCompleted, userState);
        }
        
        private void OnDiscoveryModuleCountOperationCompleted(object arg) {
            if ((this.DiscoveryModuleCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DiscoveryModuleCountCompleted(this, new DiscoveryModuleCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void MspaEvent(int sessionID, int applianceID, int Event) {
            this.Invoke("MspaEvent", new object[] {
                        sessionID,
                        applianceID,
                        Event});
        }
        
        public System.IAsyncResult BeginMspaEvent(int sessionID, int applianceID, int Event, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MspaEvent", new object[] {
                        sessionID,
                        applianceID,
                        Event}, callback, asyncState);
        }
        
        public void EndMspaEvent(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void MspaEventAsync(int sessionID, int applianceID, int Event) {
            this.MspaEventAsync(sessionID, applianceID, Event, null);
        }
        
        public void MspaEventAsync(int sessionID, int applianceID, int Event, object userState) {
            if ((this.MspaEventOperationCompleted == null)) {
                this.MspaEventOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMspaEventOperationCompleted);
            }
            this.InvokeAsync("MspaEvent", new object[] {
                        sessionID,
                        applianceID,
                        Event}, this.MspaEventOperationCompleted, userState);
        }
        
        private void OnMspaEventOperationCompleted(object arg) {
            if ((this.MspaEventCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MspaEventCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int ScanModuleCount(int sessionID) {
            object[] results = this.Invoke("ScanModuleCount", new object[] {
                        sessionID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginScanModuleCount(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScanModuleCount", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public int EndScanModuleCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ScanModuleCountAsync(int sessionID) {
            this.ScanModuleCountAsync(sessionID, null);
        }
        
        public void ScanModuleCountAsync(int sessionID, object userState) {
            if ((this.ScanModuleCountOperationCompleted == null)) {
                this.ScanModuleCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanModuleCountOperationCompleted);
            }
            this.InvokeAsync("ScanModuleCount", new object[] {
                        sessionID}, this.ScanModuleCountOperationCompleted, userState);
        }
        
        private void OnScanModuleCountOperationCompleted(object arg) {
            if ((this.ScanModuleCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanModuleCountCompleted(this, new ScanModuleCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperJobSubmit AssetDiscoJobSubmitWithJobID(int sessionID, int jobID, bool jobComplete, string errorMessage, [System.Xml.Serialization.XmlElementAttribute("assetData")] T_AssetData[] assetData) {
            object[] results = this.Invoke("AssetDiscoJobSubmitWithJobID", new object[] {
                        sessionID,
                        jobID,
                        jobComplete,
                        errorMessage,
                        assetData});
            return ((WrapperJobSubmit)(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoJobSubmitWithJobID(int sessionID, int jobID, bool jobComplete, string errorMessage, T_AssetData[] assetData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoJobSubmitWithJobID", new object[] {
                        sessionID,
                        jobID,
                        jobComplete,
                        errorMessage,
                        assetData}, callback, asyncState);
        }
        
        public WrapperJobSubmit EndAssetDiscoJobSubmitWithJobID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperJobSubmit)(results[0]));
        }
        
        public void AssetDiscoJobSubmitWithJobIDAsync(int sessionID, int jobID, bool jobComplete, string errorMessage, T_AssetData[] assetData) {
            this.AssetDiscoJobSubmitWithJobIDAsync(sessionID, jobID, jobComplete, errorMessage, assetData, null);
        }
        
        public void AssetDiscoJobSubmitWithJobIDAsync(int sessionID, int jobID, bool jobComplete, string errorMessage, T_AssetData[] assetData, object userState) {
            if ((this.AssetDiscoJobSubmitWithJobIDOperationCompleted == null)) {
                this.AssetDiscoJobSubmitWithJobIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoJobSubmitWithJobIDOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoJobSubmitWithJobID", new object[] {
                        sessionID,
                        jobID,
                        jobComplete,
                        errorMessage,
                        assetData}, this.AssetDiscoJobSubmitWithJobIDOperationCompleted, userState);
        }
        
        private void OnAssetDiscoJobSubmitWithJobIDOperationCompleted(object arg) {
            if ((this.AssetDiscoJobSubmitWithJobIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoJobSubmitWithJobIDCompleted(this, new AssetDiscoJobSubmitWithJobIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskSubmit TaskSubmit(int sessionID, [System.Xml.Serialization.XmlElementAttribute("dataArray")] T_Data[] dataArray) {
            object[] results = this.Invoke("TaskSubmit", new object[] {
                        sessionID,
                        dataArray});
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskSubmit(int sessionID, T_Data[] dataArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskSubmit", new object[] {
                        sessionID,
                        dataArray}, callback, asyncState);
        }
        
        public WrapperTaskSubmit EndTaskSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public void TaskSubmitAsync(int sessionID, T_Data[] dataArray) {
            this.TaskSubmitAsync(sessionID, dataArray, null);
        }
        
        public void TaskSubmitAsync(int sessionID, T_Data[] dataArray, object userState) {
            if ((this.TaskSubmitOperationCompleted == null)) {
                this.TaskSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskSubmitOperationCompleted);
            }
            this.InvokeAsync("TaskSubmit", new object[] {
                        sessionID,
                        dataArray}, this.TaskSubmitOperationCompleted, userState);
        }
        
        private void OnTaskSubmitOperationCompleted(object arg) {
            if ((this.TaskSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskSubmitCompleted(this, new TaskSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ComponentStatusUpdate(int sessionID, int applianceID, [System.Xml.Serialization.XmlElementAttribute("configUpdate")] T_Config[] configUpdate) {
            object[] results = this.Invoke("ComponentStatusUpdate", new object[] {
                        sessionID,
                        applianceID,
                        configUpdate});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginComponentStatusUpdate(int sessionID, int applianceID, T_Config[] configUpdate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ComponentStatusUpdate", new object[] {
                        sessionID,
                        applianceID,
                        configUpdate}, callback, asyncState);
        }
        
        public string EndComponentStatusUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void ComponentStatusUpdateAsync(int sessionID, int applianceID, T_Config[] configUpdate) {
            this.ComponentStatusUpdateAsync(sessionID, applianceID, configUpdate, null);
        }
        
        public void ComponentStatusUpdateAsync(int sessionID, int applianceID, T_Config[] configUpdate, object userState) {
            if ((this.ComponentStatusUpdateOperationCompleted == null)) {
                this.ComponentStatusUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnComponentStatusUpdateOperationCompleted);
            }
            this.InvokeAsync("ComponentStatusUpdate", new object[] {
                        sessionID,
                        applianceID,
                        configUpdate}, this.ComponentStatusUpdateOperationCompleted, userState);
        }
        
        private void OnComponentStatusUpdateOperationCompleted(object arg) {
            if ((this.ComponentStatusUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ComponentStatusUpdateCompleted(this, new ComponentStatusUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void KeepAlive(int sessionID, [System.Xml.Serialization.XmlElementAttribute("details")] T_KeyValuePair[] details) {
            this.Invoke("KeepAlive", new object[] {
                        sessionID,
                        details});
        }
        
        public System.IAsyncResult BeginKeepAlive(int sessionID, T_KeyValuePair[] details, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("KeepAlive", new object[] {
                        sessionID,
                        details}, callback, asyncState);
        }
        
        public void EndKeepAlive(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void KeepAliveAsync(int sessionID, T_KeyValuePair[] details) {
            this.KeepAliveAsync(sessionID, details, null);
        }
        
        public void KeepAliveAsync(int sessionID, T_KeyValuePair[] details, object userState) {
            if ((this.KeepAliveOperationCompleted == null)) {
                this.KeepAliveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnKeepAliveOperationCompleted);
            }
            this.InvokeAsync("KeepAlive", new object[] {
                        sessionID,
                        details}, this.KeepAliveOperationCompleted, userState);
        }
        
        private void OnKeepAliveOperationCompleted(object arg) {
            if ((this.KeepAliveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.KeepAliveCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperRemoteTaskList RemoteExecutionTaskList(int sessionID, int offset, int limit, bool isStartUp) {
            object[] results = this.Invoke("RemoteExecutionTaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        isStartUp});
            return ((WrapperRemoteTaskList)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoteExecutionTaskList(int sessionID, int offset, int limit, bool isStartUp, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoteExecutionTaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        isStartUp}, callback, asyncState);
        }
        
        public WrapperRemoteTaskList EndRemoteExecutionTaskList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperRemoteTaskList)(results[0]));
        }
        
        public void RemoteExecutionTaskListAsync(int sessionID, int offset, int limit, bool isStartUp) {
            this.RemoteExecutionTaskListAsync(sessionID, offset, limit, isStartUp, null);
        }
        
        public void RemoteExecutionTaskListAsync(int sessionID, int offset, int limit, bool isStartUp, object userState) {
            if ((this.RemoteExecutionTaskListOperationCompleted == null)) {
                this.RemoteExecutionTaskListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoteExecutionTaskListOperationCompleted);
            }
            this.InvokeAsync("RemoteExecutionTaskList", new object[] {
                        sessionID,
                        offset,
                        limit,
                        isStartUp}, this.RemoteExecutionTaskListOperationCompleted, userState);
        }
        
        private void OnRemoteExecutionTaskListOperationCompleted(object arg) {
            if ((this.RemoteExecutionTaskListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoteExecutionTaskListCompleted(this, new RemoteExecutionTaskListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Module[] ScanModuleList(int sessionID, int offset, int limit) {
            object[] results = this.Invoke("ScanModuleList", new object[] {
                        sessionID,
                        offset,
                        limit});
            return ((T_Module[])(results[0]));
        }
        
        public System.IAsyncResult BeginScanModuleList(int sessionID, int offset, int limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScanModuleList", new object[] {
                        sessionID,
                        offset,
                        limit}, callback, asyncState);
        }
        
        public T_Module[] EndScanModuleList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Module[])(results[0]));
        }
        
        public void ScanModuleListAsync(int sessionID, int offset, int limit) {
            this.ScanModuleListAsync(sessionID, offset, limit, null);
        }
        
        public void ScanModuleListAsync(int sessionID, int offset, int limit, object userState) {
            if ((this.ScanModuleListOperationCompleted == null)) {
                this.ScanModuleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanModuleListOperationCompleted);
            }
            this.InvokeAsync("ScanModuleList", new object[] {
                        sessionID,
                        offset,
                        limit}, this.ScanModuleListOperationCompleted, userState);
        }
        
        private void OnScanModuleListOperationCompleted(object arg) {
            if ((this.ScanModuleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanModuleListCompleted(this, new ScanModuleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperDiscoTaskList AssetDiscoJobList(int sessionID, int applianceID, bool changedOnly, int offset, int limit) {
            object[] results = this.Invoke("AssetDiscoJobList", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly,
                        offset,
                        limit});
            return ((WrapperDiscoTaskList)(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoJobList(int sessionID, int applianceID, bool changedOnly, int offset, int limit, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoJobList", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly,
                        offset,
                        limit}, callback, asyncState);
        }
        
        public WrapperDiscoTaskList EndAssetDiscoJobList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperDiscoTaskList)(results[0]));
        }
        
        public void AssetDiscoJobListAsync(int sessionID, int applianceID, bool changedOnly, int offset, int limit) {
            this.AssetDiscoJobListAsync(sessionID, applianceID, changedOnly, offset, limit, null);
        }
        
        public void AssetDiscoJobListAsync(int sessionID, int applianceID, bool changedOnly, int offset, int limit, object userState) {
            if ((this.AssetDiscoJobListOperationCompleted == null)) {
                this.AssetDiscoJobListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoJobListOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoJobList", new object[] {
                        sessionID,
                        applianceID,
                        changedOnly,
                        offset,
                        limit}, this.AssetDiscoJobListOperationCompleted, userState);
        }
        
        private void OnAssetDiscoJobListOperationCompleted(object arg) {
            if ((this.AssetDiscoJobListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoJobListCompleted(this, new AssetDiscoJobListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int RemediationActionCount(int sessionID) {
            object[] results = this.Invoke("RemediationActionCount", new object[] {
                        sessionID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginRemediationActionCount(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemediationActionCount", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public int EndRemediationActionCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void RemediationActionCountAsync(int sessionID) {
            this.RemediationActionCountAsync(sessionID, null);
        }
        
        public void RemediationActionCountAsync(int sessionID, object userState) {
            if ((this.RemediationActionCountOperationCompleted == null)) {
                this.RemediationActionCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemediationActionCountOperationCompleted);
            }
            this.InvokeAsync("RemediationActionCount", new object[] {
                        sessionID}, this.RemediationActionCountOperationCompleted, userState);
        }
        
        private void OnRemediationActionCountOperationCompleted(object arg) {
            if ((this.RemediationActionCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemediationActionCountCompleted(this, new RemediationActionCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string RemediationActionReport(int sessionID, [System.Xml.Serialization.XmlElementAttribute("job")] T_ActionReport[] job) {
            object[] results = this.Invoke("RemediationActionReport", new object[] {
                        sessionID,
                        job});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginRemediationActionReport(int sessionID, T_ActionReport[] job, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemediationActionReport", new object[] {
                        sessionID,
                        job}, callback, asyncState);
        }
        
        public string EndRemediationActionReport(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void RemediationActionReportAsync(int sessionID, T_ActionReport[] job) {
            this.RemediationActionReportAsync(sessionID, job, null);
        }
        
        public void RemediationActionReportAsync(int sessionID, T_ActionReport[] job, object userState) {
            if ((this.RemediationActionReportOperationCompleted == null)) {
                this.RemediationActionReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemediationActionReportOperationCompleted);
            }
            this.InvokeAsync("RemediationActionReport", new object[] {
                        sessionID,
                        job}, this.RemediationActionReportOperationCompleted, userState);
        }
        
        private void OnRemediationActionReportOperationCompleted(object arg) {
            if ((this.RemediationActionReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemediationActionReportCompleted(this, new RemediationActionReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int TaskCount(int sessionID, bool arg1) {
            object[] results = this.Invoke("TaskCount", new object[] {
                        sessionID,
                        arg1});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskCount(int sessionID, bool arg1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskCount", new object[] {
                        sessionID,
                        arg1}, callback, asyncState);
        }
        
        public int EndTaskCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void TaskCountAsync(int sessionID, bool arg1) {
            this.TaskCountAsync(sessionID, arg1, null);
        }
        
        public void TaskCountAsync(int sessionID, bool arg1, object userState) {
            if ((this.TaskCountOperationCompleted == null)) {
                this.TaskCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskCountOperationCompleted);
            }
            this.InvokeAsync("TaskCount", new object[] {
                        sessionID,
                        arg1}, this.TaskCountOperationCompleted, userState);
        }
        
        private void OnTaskCountOperationCompleted(object arg) {
            if ((this.TaskCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskCountCompleted(this, new TaskCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string[] MaintActionGet(int sessionID, int applianceID) {
            object[] results = this.Invoke("MaintActionGet", new object[] {
                        sessionID,
                        applianceID});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginMaintActionGet(int sessionID, int applianceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MaintActionGet", new object[] {
                        sessionID,
                        applianceID}, callback, asyncState);
        }
        
        public string[] EndMaintActionGet(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void MaintActionGetAsync(int sessionID, int applianceID) {
            this.MaintActionGetAsync(sessionID, applianceID, null);
        }
        
        public void MaintActionGetAsync(int sessionID, int applianceID, object userState) {
            if ((this.MaintActionGetOperationCompleted == null)) {
                this.MaintActionGetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMaintActionGetOperationCompleted);
            }
            this.InvokeAsync("MaintActionGet", new object[] {
                        sessionID,
                        applianceID}, this.MaintActionGetOperationCompleted, userState);
        }
        
        private void OnMaintActionGetOperationCompleted(object arg) {
            if ((this.MaintActionGetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MaintActionGetCompleted(this, new MaintActionGetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskAcknowledge TaskAcknowledge(int sessionID, [System.Xml.Serialization.XmlElementAttribute("acknowledge")] T_Acknowledge[] acknowledge) {
            object[] results = this.Invoke("TaskAcknowledge", new object[] {
                        sessionID,
                        acknowledge});
            return ((WrapperTaskAcknowledge)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskAcknowledge(int sessionID, T_Acknowledge[] acknowledge, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskAcknowledge", new object[] {
                        sessionID,
                        acknowledge}, callback, asyncState);
        }
        
        public WrapperTaskAcknowledge EndTaskAcknowledge(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskAcknowledge)(results[0]));
        }
        
        public void TaskAcknowledgeAsync(int sessionID, T_Acknowledge[] acknowledge) {
            this.TaskAcknowledgeAsync(sessionID, acknowledge, null);
        }
        
        public void TaskAcknowledgeAsync(int sessionID, T_Acknowledge[] acknowledge, object userState) {
            if ((this.TaskAcknowledgeOperationCompleted == null)) {
                this.TaskAcknowledgeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskAcknowledgeOperationCompleted);
            }
            this.InvokeAsync("TaskAcknowledge", new object[] {
                        sessionID,
                        acknowledge}, this.TaskAcknowledgeOperationCompleted, userState);
        }
        
        private void OnTaskAcknowledgeOperationCompleted(object arg) {
            if ((this.TaskAcknowledgeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskAcknowledgeCompleted(this, new TaskAcknowledgeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Config[] ApplianceGetConfig(int sessionID, [System.Xml.Serialization.XmlElementAttribute("configTypes")] string[] configTypes, [System.Xml.Serialization.XmlElementAttribute("inputParameters")] T_Config[] inputParameters) {
            object[] results = this.Invoke("ApplianceGetConfig", new object[] {
                        sessionID,
                        configTypes,
                        inputParameters});
            return ((T_Config[])(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceGetConfig(int sessionID, string[] configTypes, T_Config[] inputParameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceGetConfig", new object[] {
                        sessionID,
                        configTypes,
                        inputParameters}, callback, asyncState);
        }
        
        public T_Config[] EndApplianceGetConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Config[])(results[0]));
        }
        
        public void ApplianceGetConfigAsync(int sessionID, string[] configTypes, T_Config[] inputParameters) {
            this.ApplianceGetConfigAsync(sessionID, configTypes, inputParameters, null);
        }
        
        public void ApplianceGetConfigAsync(int sessionID, string[] configTypes, T_Config[] inputParameters, object userState) {
            if ((this.ApplianceGetConfigOperationCompleted == null)) {
                this.ApplianceGetConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceGetConfigOperationCompleted);
            }
            this.InvokeAsync("ApplianceGetConfig", new object[] {
                        sessionID,
                        configTypes,
                        inputParameters}, this.ApplianceGetConfigOperationCompleted, userState);
        }
        
        private void OnApplianceGetConfigOperationCompleted(object arg) {
            if ((this.ApplianceGetConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceGetConfigCompleted(this, new ApplianceGetConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskSubmit TaskSubmitWithState(int sessionID, [System.Xml.Serialization.XmlElementAttribute("dataArray")] T_DataWithState[] dataArray) {
            object[] results = this.Invoke("TaskSubmitWithState", new object[] {
                        sessionID,
                        dataArray});
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public System.IAsyncResult BeginTaskSubmitWithState(int sessionID, T_DataWithState[] dataArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TaskSubmitWithState", new object[] {
                        sessionID,
                        dataArray}, callback, asyncState);
        }
        
        public WrapperTaskSubmit EndTaskSubmitWithState(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public void TaskSubmitWithStateAsync(int sessionID, T_DataWithState[] dataArray) {
            this.TaskSubmitWithStateAsync(sessionID, dataArray, null);
        }
        
        public void TaskSubmitWithStateAsync(int sessionID, T_DataWithState[] dataArray, object userState) {
            if ((this.TaskSubmitWithStateOperationCompleted == null)) {
                this.TaskSubmitWithStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTaskSubmitWithStateOperationCompleted);
            }
            this.InvokeAsync("TaskSubmitWithState", new object[] {
                        sessionID,
                        dataArray}, this.TaskSubmitWithStateOperationCompleted, userState);
        }
        
        private void OnTaskSubmitWithStateOperationCompleted(object arg) {
            if ((this.TaskSubmitWithStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TaskSubmitWithStateCompleted(this, new TaskSubmitWithStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool AssetDiscoSimplifiedInfoSubmit(int sessionID, int applianceID, int jobID, T_AssetData asset) {
            object[] results = this.Invoke("AssetDiscoSimplifiedInfoSubmit", new object[] {
                        sessionID,
                        applianceID,
                        jobID,
                        asset});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoSimplifiedInfoSubmit(int sessionID, int applianceID, int jobID, T_AssetData asset, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoSimplifiedInfoSubmit", new object[] {
                        sessionID,
                        applianceID,
                        jobID,
                        asset}, callback, asyncState);
        }
        
        public bool EndAssetDiscoSimplifiedInfoSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void AssetDiscoSimplifiedInfoSubmitAsync(int sessionID, int applianceID, int jobID, T_AssetData asset) {
            this.AssetDiscoSimplifiedInfoSubmitAsync(sessionID, applianceID, jobID, asset, null);
        }
        
        public void AssetDiscoSimplifiedInfoSubmitAsync(int sessionID, int applianceID, int jobID, T_AssetData asset, object userState) {
            if ((this.AssetDiscoSimplifiedInfoSubmitOperationCompleted == null)) {
                this.AssetDiscoSimplifiedInfoSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoSimplifiedInfoSubmitOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoSimplifiedInfoSubmit", new object[] {
                        sessionID,
                        applianceID,
                        jobID,
                        asset}, this.AssetDiscoSimplifiedInfoSubmitOperationCompleted, userState);
        }
        
        private void OnAssetDiscoSimplifiedInfoSubmitOperationCompleted(object arg) {
            if ((this.AssetDiscoSimplifiedInfoSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoSimplifiedInfoSubmitCompleted(this, new AssetDiscoSimplifiedInfoSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_CheckConfig[] ApplianceCheckConfig(int sessionID) {
            object[] results = this.Invoke("ApplianceCheckConfig", new object[] {
                        sessionID});
            return ((T_CheckConfig[])(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceCheckConfig(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceCheckConfig", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public T_CheckConfig[] EndApplianceCheckConfig(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_CheckConfig[])(results[0]));
        }
        
        public void ApplianceCheckConfigAsync(int sessionID) {
            this.ApplianceCheckConfigAsync(sessionID, null);
        }
        
        public void ApplianceCheckConfigAsync(int sessionID, object userState) {
            if ((this.ApplianceCheckConfigOperationCompleted == null)) {
                this.ApplianceCheckConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceCheckConfigOperationCompleted);
            }
            this.InvokeAsync("ApplianceCheckConfig", new object[] {
                        sessionID}, this.ApplianceCheckConfigOperationCompleted, userState);
        }
        
        private void OnApplianceCheckConfigOperationCompleted(object arg) {
            if ((this.ApplianceCheckConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceCheckConfigCompleted(this, new ApplianceCheckConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_AssetResendList[] AssetDiscoJobSubmit(int sessionID, string errorMessage, [System.Xml.Serialization.XmlElementAttribute("assetData")] T_AssetData[] assetData) {
            object[] results = this.Invoke("AssetDiscoJobSubmit", new object[] {
                        sessionID,
                        errorMessage,
                        assetData});
            return ((T_AssetResendList[])(results[0]));
        }
        
        public System.IAsyncResult BeginAssetDiscoJobSubmit(int sessionID, string errorMessage, T_AssetData[] assetData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AssetDiscoJobSubmit", new object[] {
                        sessionID,
                        errorMessage,
                        assetData}, callback, asyncState);
        }
        
        public T_AssetResendList[] EndAssetDiscoJobSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_AssetResendList[])(results[0]));
        }
        
        public void AssetDiscoJobSubmitAsync(int sessionID, string errorMessage, T_AssetData[] assetData) {
            this.AssetDiscoJobSubmitAsync(sessionID, errorMessage, assetData, null);
        }
        
        public void AssetDiscoJobSubmitAsync(int sessionID, string errorMessage, T_AssetData[] assetData, object userState) {
            if ((this.AssetDiscoJobSubmitOperationCompleted == null)) {
                this.AssetDiscoJobSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssetDiscoJobSubmitOperationCompleted);
            }
            this.InvokeAsync("AssetDiscoJobSubmit", new object[] {
                        sessionID,
                        errorMessage,
                        assetData}, this.AssetDiscoJobSubmitOperationCompleted, userState);
        }
        
        private void OnAssetDiscoJobSubmitOperationCompleted(object arg) {
            if ((this.AssetDiscoJobSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssetDiscoJobSubmitCompleted(this, new AssetDiscoJobSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_TasksStateStatusPriority[] GetTaskStateStatusPriority(int sessionID) {
            object[] results = this.Invoke("GetTaskStateStatusPriority", new object[] {
                        sessionID});
            return ((T_TasksStateStatusPriority[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetTaskStateStatusPriority(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTaskStateStatusPriority", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public T_TasksStateStatusPriority[] EndGetTaskStateStatusPriority(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_TasksStateStatusPriority[])(results[0]));
        }
        
        public void GetTaskStateStatusPriorityAsync(int sessionID) {
            this.GetTaskStateStatusPriorityAsync(sessionID, null);
        }
        
        public void GetTaskStateStatusPriorityAsync(int sessionID, object userState) {
            if ((this.GetTaskStateStatusPriorityOperationCompleted == null)) {
                this.GetTaskStateStatusPriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTaskStateStatusPriorityOperationCompleted);
            }
            this.InvokeAsync("GetTaskStateStatusPriority", new object[] {
                        sessionID}, this.GetTaskStateStatusPriorityOperationCompleted, userState);
        }
        
        private void OnGetTaskStateStatusPriorityOperationCompleted(object arg) {
            if ((this.GetTaskStateStatusPriorityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTaskStateStatusPriorityCompleted(this, new GetTaskStateStatusPriorityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Update ScanModuleUpdate(int sessionID, int moduleID, string version) {
            object[] results = this.Invoke("ScanModuleUpdate", new object[] {
                        sessionID,
                        moduleID,
                        version});
            return ((T_Update)(results[0]));
        }
        
        public System.IAsyncResult BeginScanModuleUpdate(int sessionID, int moduleID, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ScanModuleUpdate", new object[] {
                        sessionID,
                        moduleID,
                        version}, callback, asyncState);
        }
        
        public T_Update EndScanModuleUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Update)(results[0]));
        }
        
        public void ScanModuleUpdateAsync(int sessionID, int moduleID, string version) {
            this.ScanModuleUpdateAsync(sessionID, moduleID, version, null);
        }
        
        public void ScanModuleUpdateAsync(int sessionID, int moduleID, string version, object userState) {
            if ((this.ScanModuleUpdateOperationCompleted == null)) {
                this.ScanModuleUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnScanModuleUpdateOperationCompleted);
            }
            this.InvokeAsync("ScanModuleUpdate", new object[] {
                        sessionID,
                        moduleID,
                        version}, this.ScanModuleUpdateOperationCompleted, userState);
        }
        
        private void OnScanModuleUpdateOperationCompleted(object arg) {
            if ((this.ScanModuleUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ScanModuleUpdateCompleted(this, new ScanModuleUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperApplianceRegistration ApplianceRegistration([System.Xml.Serialization.XmlElementAttribute("applianceRegistration")] T_ApplianceRegistration applianceRegistration1, string timeZone) {
            object[] results = this.Invoke("ApplianceRegistration", new object[] {
                        applianceRegistration1,
                        timeZone});
            return ((WrapperApplianceRegistration)(results[0]));
        }
        
        public System.IAsyncResult BeginApplianceRegistration(T_ApplianceRegistration applianceRegistration1, string timeZone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplianceRegistration", new object[] {
                        applianceRegistration1,
                        timeZone}, callback, asyncState);
        }
        
        public WrapperApplianceRegistration EndApplianceRegistration(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperApplianceRegistration)(results[0]));
        }
        
        public void ApplianceRegistrationAsync(T_ApplianceRegistration applianceRegistration1, string timeZone) {
            this.ApplianceRegistrationAsync(applianceRegistration1, timeZone, null);
        }
        
        public void ApplianceRegistrationAsync(T_ApplianceRegistration applianceRegistration1, string timeZone, object userState) {
            if ((this.ApplianceRegistrationOperationCompleted == null)) {
                this.ApplianceRegistrationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplianceRegistrationOperationCompleted);
            }
            this.InvokeAsync("ApplianceRegistration", new object[] {
                        applianceRegistration1,
                        timeZone}, this.ApplianceRegistrationOperationCompleted, userState);
        }
        
        private void OnApplianceRegistrationOperationCompleted(object arg) {
            if ((this.ApplianceRegistrationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplianceRegistrationCompleted(this, new ApplianceRegistrationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int AgentInstallerCheckCustomer(int customerID, string customerName) {
            object[] results = this.Invoke("AgentInstallerCheckCustomer", new object[] {
                        customerID,
                        customerName});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAgentInstallerCheckCustomer(int customerID, string customerName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AgentInstallerCheckCustomer", new object[] {
                        customerID,
                        customerName}, callback, asyncState);
        }
        
        public int EndAgentInstallerCheckCustomer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AgentInstallerCheckCustomerAsync(int customerID, string customerName) {
            this.AgentInstallerCheckCustomerAsync(customerID, customerName, null);
        }
        
        public void AgentInstallerCheckCustomerAsync(int customerID, string customerName, object userState) {
            if ((this.AgentInstallerCheckCustomerOperationCompleted == null)) {
                this.AgentInstallerCheckCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAgentInstallerCheckCustomerOperationCompleted);
            }
            this.InvokeAsync("AgentInstallerCheckCustomer", new object[] {
                        customerID,
                        customerName}, this.AgentInstallerCheckCustomerOperationCompleted, userState);
        }
        
        private void OnAgentInstallerCheckCustomerOperationCompleted(object arg) {
            if ((this.AgentInstallerCheckCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AgentInstallerCheckCustomerCompleted(this, new AgentInstallerCheckCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Update ActionModuleUpdate(int sessionID, string actionType) {
            object[] results = this.Invoke("ActionModuleUpdate", new object[] {
                        sessionID,
                        actionType});
            return ((T_Update)(results[0]));
        }
        
        public System.IAsyncResult BeginActionModuleUpdate(int sessionID, string actionType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionModuleUpdate", new object[] {
                        sessionID,
                        actionType}, callback, asyncState);
        }
        
        public T_Update EndActionModuleUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Update)(results[0]));
        }
        
        public void ActionModuleUpdateAsync(int sessionID, string actionType) {
            this.ActionModuleUpdateAsync(sessionID, actionType, null);
        }
        
        public void ActionModuleUpdateAsync(int sessionID, string actionType, object userState) {
            if ((this.ActionModuleUpdateOperationCompleted == null)) {
                this.ActionModuleUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionModuleUpdateOperationCompleted);
            }
            this.InvokeAsync("ActionModuleUpdate", new object[] {
                        sessionID,
                        actionType}, this.ActionModuleUpdateOperationCompleted, userState);
        }
        
        private void OnActionModuleUpdateOperationCompleted(object arg) {
            if ((this.ActionModuleUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionModuleUpdateCompleted(this, new ActionModuleUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int AgentInstallerCheck(string PType, string PValue) {
            object[] results = this.Invoke("AgentInstallerCheck", new object[] {
                        PType,
                        PValue});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAgentInstallerCheck(string PType, string PValue, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AgentInstallerCheck", new object[] {
                        PType,
                        PValue}, callback, asyncState);
        }
        
        public int EndAgentInstallerCheck(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AgentInstallerCheckAsync(string PType, string PValue) {
            this.AgentInstallerCheckAsync(PType, PValue, null);
        }
        
        public void AgentInstallerCheckAsync(string PType, string PValue, object userState) {
            if ((this.AgentInstallerCheckOperationCompleted == null)) {
                this.AgentInstallerCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAgentInstallerCheckOperationCompleted);
            }
            this.InvokeAsync("AgentInstallerCheck", new object[] {
                        PType,
                        PValue}, this.AgentInstallerCheckOperationCompleted, userState);
        }
        
        private void OnAgentInstallerCheckOperationCompleted(object arg) {
            if ((this.AgentInstallerCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AgentInstallerCheckCompleted(this, new AgentInstallerCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Module[] DiscoveryModuleList(int sessionID) {
            object[] results = this.Invoke("DiscoveryModuleList", new object[] {
                        sessionID});
            return ((T_Module[])(results[0]));
        }
        
        public System.IAsyncResult BeginDiscoveryModuleList(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DiscoveryModuleList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public T_Module[] EndDiscoveryModuleList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Module[])(results[0]));
        }
        
        public void DiscoveryModuleListAsync(int sessionID) {
            this.DiscoveryModuleListAsync(sessionID, null);
        }
        
        public void DiscoveryModuleListAsync(int sessionID, object userState) {
            if ((this.DiscoveryModuleListOperationCompleted == null)) {
                this.DiscoveryModuleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoveryModuleListOperationCompleted);
            }
            this.InvokeAsync("DiscoveryModuleList", new object[] {
                        sessionID}, this.DiscoveryModuleListOperationCompleted, userState);
        }
        
        private void OnDiscoveryModuleListOperationCompleted(object arg) {
            if ((this.DiscoveryModuleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DiscoveryModuleListCompleted(this, new DiscoveryModuleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int SessionHello(string version, string applianceVersion, string agent_OSID, string agent_OS, int applianceID, string timeZoneID) {
            object[] results = this.Invoke("SessionHello", new object[] {
                        version,
                        applianceVersion,
                        agent_OSID,
                        agent_OS,
                        applianceID,
                        timeZoneID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSessionHello(string version, string applianceVersion, string agent_OSID, string agent_OS, int applianceID, string timeZoneID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionHello", new object[] {
                        version,
                        applianceVersion,
                        agent_OSID,
                        agent_OS,
                        applianceID,
                        timeZoneID}, callback, asyncState);
        }
        
        public int EndSessionHello(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SessionHelloAsync(string version, string applianceVersion, string agent_OSID, string agent_OS, int applianceID, string timeZoneID) {
            this.SessionHelloAsync(version, applianceVersion, agent_OSID, agent_OS, applianceID, timeZoneID, null);
        }
        
        public void SessionHelloAsync(string version, string applianceVersion, string agent_OSID, string agent_OS, int applianceID, string timeZoneID, object userState) {
            if ((this.SessionHelloOperationCompleted == null)) {
                this.SessionHelloOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionHelloOperationCompleted);
            }
            this.InvokeAsync("SessionHello", new object[] {
                        version,
                        applianceVersion,
                        agent_OSID,
                        agent_OS,
                        applianceID,
                        timeZoneID}, this.SessionHelloOperationCompleted, userState);
        }
        
        private void OnSessionHelloOperationCompleted(object arg) {
            if ((this.SessionHelloCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SessionHelloCompleted(this, new SessionHelloCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string AppliancePing(int applianceID) {
            object[] results = this.Invoke("AppliancePing", new object[] {
                        applianceID});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginAppliancePing(int applianceID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AppliancePing", new object[] {
                        applianceID}, callback, asyncState);
        }
        
        public string EndAppliancePing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void AppliancePingAsync(int applianceID) {
            this.AppliancePingAsync(applianceID, null);
        }
        
        public void AppliancePingAsync(int applianceID, object userState) {
            if ((this.AppliancePingOperationCompleted == null)) {
                this.AppliancePingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAppliancePingOperationCompleted);
            }
            this.InvokeAsync("AppliancePing", new object[] {
                        applianceID}, this.AppliancePingOperationCompleted, userState);
        }
        
        private void OnAppliancePingOperationCompleted(object arg) {
            if ((this.AppliancePingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AppliancePingCompleted(this, new AppliancePingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_Update DiscoveryModuleUpdate(int sessionID, int discoveryModuleID) {
            object[] results = this.Invoke("DiscoveryModuleUpdate", new object[] {
                        sessionID,
                        discoveryModuleID});
            return ((T_Update)(results[0]));
        }
        
        public System.IAsyncResult BeginDiscoveryModuleUpdate(int sessionID, int discoveryModuleID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DiscoveryModuleUpdate", new object[] {
                        sessionID,
                        discoveryModuleID}, callback, asyncState);
        }
        
        public T_Update EndDiscoveryModuleUpdate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_Update)(results[0]));
        }
        
        public void DiscoveryModuleUpdateAsync(int sessionID, int discoveryModuleID) {
            this.DiscoveryModuleUpdateAsync(sessionID, discoveryModuleID, null);
        }
        
        public void DiscoveryModuleUpdateAsync(int sessionID, int discoveryModuleID, object userState) {
            if ((this.DiscoveryModuleUpdateOperationCompleted == null)) {
                this.DiscoveryModuleUpdateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDiscoveryModuleUpdateOperationCompleted);
            }
            this.InvokeAsync("DiscoveryModuleUpdate", new object[] {
                        sessionID,
                        discoveryModuleID}, this.DiscoveryModuleUpdateOperationCompleted, userState);
        }
        
        private void OnDiscoveryModuleUpdateOperationCompleted(object arg) {
            if ((this.DiscoveryModuleUpdateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DiscoveryModuleUpdateCompleted(this, new DiscoveryModuleUpdateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperTaskSubmit RemoteExecutionTaskSubmit(int sessionID, [System.Xml.Serialization.XmlElementAttribute("remoteExecutiontaskResults")] T_RemoteExecutionTaskResult[] remoteExecutiontaskResults) {
            object[] results = this.Invoke("RemoteExecutionTaskSubmit", new object[] {
                        sessionID,
                        remoteExecutiontaskResults});
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoteExecutionTaskSubmit(int sessionID, T_RemoteExecutionTaskResult[] remoteExecutiontaskResults, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoteExecutionTaskSubmit", new object[] {
                        sessionID,
                        remoteExecutiontaskResults}, callback, asyncState);
        }
        
        public WrapperTaskSubmit EndRemoteExecutionTaskSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperTaskSubmit)(results[0]));
        }
        
        public void RemoteExecutionTaskSubmitAsync(int sessionID, T_RemoteExecutionTaskResult[] remoteExecutiontaskResults) {
            this.RemoteExecutionTaskSubmitAsync(sessionID, remoteExecutiontaskResults, null);
        }
        
        public void RemoteExecutionTaskSubmitAsync(int sessionID, T_RemoteExecutionTaskResult[] remoteExecutiontaskResults, object userState) {
            if ((this.RemoteExecutionTaskSubmitOperationCompleted == null)) {
                this.RemoteExecutionTaskSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoteExecutionTaskSubmitOperationCompleted);
            }
            this.InvokeAsync("RemoteExecutionTaskSubmit", new object[] {
                        sessionID,
                        remoteExecutiontaskResults}, this.RemoteExecutionTaskSubmitOperationCompleted, userState);
        }
        
        private void OnRemoteExecutionTaskSubmitOperationCompleted(object arg) {
            if ((this.RemoteExecutionTaskSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoteExecutionTaskSubmitCompleted(this, new RemoteExecutionTaskSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void uploadPublicKeyForJwtValidation(int sessionId, string publicKey) {
            this.Invoke("uploadPublicKeyForJwtValidation", new object[] {
                        sessionId,
                        publicKey});
        }
        
        public System.IAsyncResult BeginuploadPublicKeyForJwtValidation(int sessionId, string publicKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("uploadPublicKeyForJwtValidation", new object[] {
                        sessionId,
                        publicKey}, callback, asyncState);
        }
        
        public void EnduploadPublicKeyForJwtValidation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void uploadPublicKeyForJwtValidationAsync(int sessionId, string publicKey) {
            this.uploadPublicKeyForJwtValidationAsync(sessionId, publicKey, null);
        }
        
        public void uploadPublicKeyForJwtValidationAsync(int sessionId, string publicKey, object userState) {
            if ((this.uploadPublicKeyForJwtValidationOperationCompleted == null)) {
                this.uploadPublicKeyForJwtValidationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadPublicKeyForJwtValidationOperationCompleted);
            }
            this.InvokeAsync("uploadPublicKeyForJwtValidation", new object[] {
                        sessionId,
                        publicKey}, this.uploadPublicKeyForJwtValidationOperationCompleted, userState);
        }
        
        private void OnuploadPublicKeyForJwtValidationOperationCompleted(object arg) {
            if ((this.uploadPublicKeyForJwtValidationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadPublicKeyForJwtValidationCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PatchSubmitTableData(int sessionID, string tableName, [System.Xml.Serialization.XmlElementAttribute("tableData")] T_KeyValueArray[] tableData) {
            this.Invoke("PatchSubmitTableData", new object[] {
                        sessionID,
                        tableName,
                        tableData});
        }
        
        public System.IAsyncResult BeginPatchSubmitTableData(int sessionID, string tableName, T_KeyValueArray[] tableData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PatchSubmitTableData", new object[] {
                        sessionID,
                        tableName,
                        tableData}, callback, asyncState);
        }
        
        public void EndPatchSubmitTableData(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void PatchSubmitTableDataAsync(int sessionID, string tableName, T_KeyValueArray[] tableData) {
            this.PatchSubmitTableDataAsync(sessionID, tableName, tableData, null);
        }
        
        public void PatchSubmitTableDataAsync(int sessionID, string tableName, T_KeyValueArray[] tableData, object userState) {
            if ((this.PatchSubmitTableDataOperationCompleted == null)) {
                this.PatchSubmitTableDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPatchSubmitTableDataOperationCompleted);
            }
            this.InvokeAsync("PatchSubmitTableData", new object[] {
                        sessionID,
                        tableName,
                        tableData}, this.PatchSubmitTableDataOperationCompleted, userState);
        }
        
        private void OnPatchSubmitTableDataOperationCompleted(object arg) {
            if ((this.PatchSubmitTableDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PatchSubmitTableDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public T_MMS_Module[] ModuleListAll(int sessionID) {
            object[] results = this.Invoke("ModuleListAll", new object[] {
                        sessionID});
            return ((T_MMS_Module[])(results[0]));
        }
        
        public System.IAsyncResult BeginModuleListAll(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModuleListAll", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public T_MMS_Module[] EndModuleListAll(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((T_MMS_Module[])(results[0]));
        }
        
        public void ModuleListAllAsync(int sessionID) {
            this.ModuleListAllAsync(sessionID, null);
        }
        
        public void ModuleListAllAsync(int sessionID, object userState) {
            if ((this.ModuleListAllOperationCompleted == null)) {
                this.ModuleListAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModuleListAllOperationCompleted);
            }
            this.InvokeAsync("ModuleListAll", new object[] {
                        sessionID}, this.ModuleListAllOperationCompleted, userState);
        }
        
        private void OnModuleListAllOperationCompleted(object arg) {
            if ((this.ModuleListAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModuleListAllCompleted(this, new ModuleListAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public int ActionModuleCount(int sessionID) {
            object[] results = this.Invoke("ActionModuleCount", new object[] {
                        sessionID});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginActionModuleCount(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionModuleCount", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public int EndActionModuleCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ActionModuleCountAsync(int sessionID) {
            this.ActionModuleCountAsync(sessionID, null);
        }
        
        public void ActionModuleCountAsync(int sessionID, object userState) {
            if ((this.ActionModuleCountOperationCompleted == null)) {
                this.ActionModuleCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionModuleCountOperationCompleted);
            }
            this.InvokeAsync("ActionModuleCount", new object[] {
                        sessionID}, this.ActionModuleCountOperationCompleted, userState);
        }
        
        private void OnActionModuleCountOperationCompleted(object arg) {
            if ((this.ActionModuleCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionModuleCountCompleted(this, new ActionModuleCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string SessionQuit(int sessionID, bool shutdown) {
            object[] results = this.Invoke("SessionQuit", new object[] {
                        sessionID,
                        shutdown});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginSessionQuit(int sessionID, bool shutdown, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SessionQuit", new object[] {
                        sessionID,
                        shutdown}, callback, asyncState);
        }
        
        public string EndSessionQuit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void SessionQuitAsync(int sessionID, bool shutdown) {
            this.SessionQuitAsync(sessionID, shutdown, null);
        }
        
        public void SessionQuitAsync(int sessionID, bool shutdown, object userState) {
            if ((this.SessionQuitOperationCompleted == null)) {
                this.SessionQuitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSessionQuitOperationCompleted);
            }
            this.InvokeAsync("SessionQuit", new object[] {
                        sessionID,
                        shutdown}, this.SessionQuitOperationCompleted, userState);
        }
        
        private void OnSessionQuitOperationCompleted(object arg) {
            if ((this.SessionQuitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SessionQuitCompleted(this, new SessionQuitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string QuarantinedItemsSubmit(int sessionID, int applianceID, [System.Xml.Serialization.XmlElementAttribute("quarantinedItems")] T_QuarantinedItem[] quarantinedItems) {
            object[] results = this.Invoke("QuarantinedItemsSubmit", new object[] {
                        sessionID,
                        applianceID,
                        quarantinedItems});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginQuarantinedItemsSubmit(int sessionID, int applianceID, T_QuarantinedItem[] quarantinedItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QuarantinedItemsSubmit", new object[] {
                        sessionID,
                        applianceID,
                        quarantinedItems}, callback, asyncState);
        }
        
        public string EndQuarantinedItemsSubmit(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void QuarantinedItemsSubmitAsync(int sessionID, int applianceID, T_QuarantinedItem[] quarantinedItems) {
            this.QuarantinedItemsSubmitAsync(sessionID, applianceID, quarantinedItems, null);
        }
        
        public void QuarantinedItemsSubmitAsync(int sessionID, int applianceID, T_QuarantinedItem[] quarantinedItems, object userState) {
            if ((this.QuarantinedItemsSubmitOperationCompleted == null)) {
                this.QuarantinedItemsSubmitOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuarantinedItemsSubmitOperationCompleted);
            }
            this.InvokeAsync("QuarantinedItemsSubmit", new object[] {
                        sessionID,
                        applianceID,
                        quarantinedItems}, this.QuarantinedItemsSubmitOperationCompleted, userState);
        }
        
        private void OnQuarantinedItemsSubmitOperationCompleted(object arg) {
            if ((this.QuarantinedItemsSubmitCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QuarantinedItemsSubmitCompleted(this, new QuarantinedItemsSubmitCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://mms2.nobj.branovik.com/", ResponseNamespace="http://mms2.nobj.branovik.com/" +
            "", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public WrapperModuleList ActionModuleList(int sessionID) {
            object[] results = this.Invoke("ActionModuleList", new object[] {
                        sessionID});
            return ((WrapperModuleList)(results[0]));
        }
        
        public System.IAsyncResult BeginActionModuleList(int sessionID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActionModuleList", new object[] {
                        sessionID}, callback, asyncState);
        }
        
        public WrapperModuleList EndActionModuleList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((WrapperModuleList)(results[0]));
        }
        
        public void ActionModuleListAsync(int sessionID) {
            this.ActionModuleListAsync(sessionID, null);
        }
        
        public void ActionModuleListAsync(int sessionID, object userState) {
            if ((this.ActionModuleListOperationCompleted == null)) {
                this.ActionModuleListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionModuleListOperationCompleted);
            }
            this.InvokeAsync("ActionModuleList", new object[] {
                        sessionID}, this.ActionModuleListOperationCompleted, userState);
        }
        
        private void OnActionModuleListOperationCompleted(object arg) {
            if ((this.ActionModuleListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionModuleListCompleted(this, new ActionModuleListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
