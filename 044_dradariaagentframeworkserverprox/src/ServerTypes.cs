using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace dradaria.agent.framework.serverproxy
{
    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Acknowledge
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ActionReport
    {
        /// <remarks/>
        public int ActionID { get; set; }
        /// <remarks/>
        public string ActionStatus { get; set; }
        /// <remarks/>
        [XmlElement("ResultsDetail")] public string[] ResultsDetail { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ApplianceAction
    {
        /// <remarks/>
        public string ActionType { get; set; }
        /// <remarks/>
        [XmlElement("ActionDetails")] public T_KeyValuePair[] ActionDetails { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ApplianceRegistration
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_AssetData
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_AssetResendList
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_CheckConfig
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Config
    {
        /// <remarks/>
        public string Itemtype { get; set; }
        /// <remarks/>
        public string Key1 { get; set; }
        /// <remarks/>
        public string Key2 { get; set; }
        /// <remarks/>
        [XmlElement("Values")] public string[] Values { get; set; }
        /// <remarks/>
        [XmlElement("ComplexValues")] public T_Config[] ComplexValues { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Cooked
    {
        /// <remarks/>
        public string ScanDetail { get; set; }
        /// <remarks/>
        public string CookedData { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Data
    {
        /// <remarks/>
        public int TaskID { get; set; }
        /// <remarks/>
        public string LocalScanTime { get; set; }
        /// <remarks/>
        [XmlElement("Cooked")] public T_Cooked[] Cooked { get; set; }
        /// <remarks/>
        public string StatusMessage { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_DataWithState
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_EventData
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_KeyValueArray
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_KeyValuePair
    {
        /// <remarks/>
        public string Key { get; set; }
        /// <remarks/>
        public string Value { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_MMS_Module
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_ManagementTask
    {
        /// <remarks/>
        public int TaskID { get; set; }
        /// <remarks/>
        public int ServiceID { get; set; }
        /// <remarks/>
        public string ImplementationClass { get; set; }
        /// <remarks/>
        public string ModuleFile { get; set; }
        /// <remarks/>
        [XmlElement("Parameters")] public T_KeyValuePair[] Parameters { get; set; }
        /// <remarks/>
        [XmlElement("Thresholds")] public ThresholdParams[] Thresholds { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Module
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_QuarantinedItem
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_RemoteExecutionTaskResult
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_TasksStateStatusPriority
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_Update
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class T_UpgradeStatusInfo
    {
        /// <remarks/>
        public T_StatusEnum Status { get; set; }
        /// <remarks/>
        public string Message { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperApplianceRegistration
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperDiscoTaskList
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperJobSubmit
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperModuleList
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperRemediationActionList
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperRemoteTaskList
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperTaskAcknowledge
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperTaskList
    {
        /// <remarks/>
        [XmlElement("Tasks")] public T_ManagementTask[] Tasks { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperTaskListWithThreshold
    {
    }

    /// <remarks/>
    [Serializable]
    [GeneratedCode("wsdl", "4.0.30319.33440")]
    [XmlType(Namespace = "http://mms2.nobj.branovik.com/")]
    public class WrapperTaskSubmit
    {
    }
}
