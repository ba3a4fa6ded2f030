namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("wsdl", "4.6.1590.0")]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace="urn:vim25")]
    public class HostProfileManagerConfigTaskList : DynamicData {
        private HostConfigSpec configSpecField;
        
        private LocalizableMessage[] taskDescriptionField;
        
        private string[] taskListRequirementField;
        
        public HostConfigSpec configSpec {
            get {
                return this.configSpecField;
            }
            set {
                this.configSpecField = value;
            }
        }
        
        [XmlElement("taskDescription")]
        public LocalizableMessage[] taskDescription {
            get {
                return this.taskDescriptionField;
            }
            set {
                this.taskDescriptionField = value;
            }
        }
        
        [XmlElement("taskListRequirement")]
        public string[] taskListRequirement {
            get {
                return this.taskListRequirementField;
            }
            set {
                this.taskListRequirementField = value;
            }
        }
    }
}
