namespace VimApi {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class VirtualMachineCreateChildSpec : DynamicData {
        
        private VirtualMachineRelocateSpec locationField;
        
        private bool persistentField;
        
        private OptionValue[] configParamsField;
        
        public VirtualMachineRelocateSpec location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        public bool persistent {
            get {
                return this.persistentField;
            }
            set {
                this.persistentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("configParams")]
        public OptionValue[] configParams {
            get {
                return this.configParamsField;
            }
            set {
                this.configParamsField = value;
            }
        }
    }
}
