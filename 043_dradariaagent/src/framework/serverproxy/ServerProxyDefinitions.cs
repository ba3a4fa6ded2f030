namespace dradaria.agent.framework.serverproxy
{
    using System;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskSubmitCompletedEventHandler(object sender, TaskSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskSubmitWithStateCompletedEventHandler(object sender, TaskSubmitWithStateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskAcknowledgeCompletedEventHandler(object sender, TaskAcknowledgeCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskCountCompletedEventHandler(object sender, TaskCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskListCompletedEventHandler(object sender, TaskListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TaskListWithThresholdCompletedEventHandler(object sender, TaskListWithThresholdCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void GetTaskStateStatusPriorityCompletedEventHandler(object sender, GetTaskStateStatusPriorityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ManagementTaskListCompletedEventHandler(object sender, ManagementTaskListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void RemoteExecutionTaskSubmitCompletedEventHandler(object sender, RemoteExecutionTaskSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void RemoteExecutionTaskListCompletedEventHandler(object sender, RemoteExecutionTaskListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void MaintActionGetCompletedEventHandler(object sender, MaintActionGetCompletedEventArgs e);

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mms2.nobj.example/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    public enum T_StatusEnum
    {

        FAILED,

        INPROGRESS,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mms2.nobj.example/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    public enum JobStatusEnum
    {

        OK,

        INVALID,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AppliancePingCompletedEventHandler(object sender, AppliancePingCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void SessionHelloCompletedEventHandler(object sender, SessionHelloCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void SessionQuitCompletedEventHandler(object sender, SessionQuitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void KeepAliveCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ComponentStatusUpdateCompletedEventHandler(object sender, ComponentStatusUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceLogSubmitCompletedEventHandler(object sender, ApplianceLogSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceRegistrationCompletedEventHandler(object sender, ApplianceRegistrationCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceRestartedCompletedEventHandler(object sender, ApplianceRestartedCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceActionUpdateCompletedEventHandler(object sender, ApplianceActionUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceGetConfigCompletedEventHandler(object sender, ApplianceGetConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceCheckConfigCompletedEventHandler(object sender, ApplianceCheckConfigCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ApplianceUpgradeStatusSendCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AgentInstallerCheckCompletedEventHandler(object sender, AgentInstallerCheckCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AgentInstallerCheckCustomerCompletedEventHandler(object sender, AgentInstallerCheckCustomerCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ModuleListAllCompletedEventHandler(object sender, ModuleListAllCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ActionModuleCountCompletedEventHandler(object sender, ActionModuleCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ActionModuleListCompletedEventHandler(object sender, ActionModuleListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ActionModuleUpdateCompletedEventHandler(object sender, ActionModuleUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void DiscoveryModuleCountCompletedEventHandler(object sender, DiscoveryModuleCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void DiscoveryModuleListCompletedEventHandler(object sender, DiscoveryModuleListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void DiscoveryModuleUpdateCompletedEventHandler(object sender, DiscoveryModuleUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void RemediationActionCountCompletedEventHandler(object sender, RemediationActionCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void RemediationActionListCompletedEventHandler(object sender, RemediationActionListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void RemediationActionReportCompletedEventHandler(object sender, RemediationActionReportCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void PatchSubmitTableDataCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ScanModuleCountCompletedEventHandler(object sender, ScanModuleCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ScanModuleListCompletedEventHandler(object sender, ScanModuleListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void ScanModuleUpdateCompletedEventHandler(object sender, ScanModuleUpdateCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void TopologyJobSubmitCompletedEventHandler(object sender, TopologyJobSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoJobCountCompletedEventHandler(object sender, AssetDiscoJobCountCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoJobListCompletedEventHandler(object sender, AssetDiscoJobListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoJobSubmitCompletedEventHandler(object sender, AssetDiscoJobSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoJobSubmitWithJobIDCompletedEventHandler(object sender, AssetDiscoJobSubmitWithJobIDCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoSimplifiedInfoSubmitCompletedEventHandler(object sender, AssetDiscoSimplifiedInfoSubmitCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void AssetDiscoveryDeletedJobListCompletedEventHandler(object sender, AssetDiscoveryDeletedJobListCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void CheckAssetJobOrTaskValidityCompletedEventHandler(object sender, CheckAssetJobOrTaskValidityCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void EventDataSubmitCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void MspaEventCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void uploadPublicKeyForJwtValidationCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.33440")]
    public delegate void QuarantinedItemsSubmitCompletedEventHandler(object sender, QuarantinedItemsSubmitCompletedEventArgs e);
}
