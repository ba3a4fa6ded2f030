namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    public class VmSelectionType : VCloudExtensibleType {
        
        private string vAppScopedVmIdField;
        
        private int vmNicIdField;
        
        private string ipTypeField;
        
        /// <remarks/>
        public string VAppScopedVmId {
            get {
                return this.vAppScopedVmIdField;
            }
            set {
                this.vAppScopedVmIdField = value;
            }
        }
        
        /// <remarks/>
        public int VmNicId {
            get {
                return this.vmNicIdField;
            }
            set {
                this.vmNicIdField = value;
            }
        }
        
        /// <remarks/>
        public string IpType {
            get {
                return this.ipTypeField;
            }
            set {
                this.ipTypeField = value;
            }
        }
    }
}
