namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("TasksList", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class TasksListType : EntityType {
        
        private TaskType[] taskField;

        [System.Xml.Serialization.XmlElementAttribute("Task")]
        public TaskType[] Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
    }
}
