namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVMotionStunTimeInfo : VirtualMachineTargetInfo {
        
        private long migrationBWField;
        
        private long stunTimeField;
        
        /// <remarks/>
        public long migrationBW {
            get {
                return this.migrationBWField;
            }
            set {
                this.migrationBWField = value;
            }
        }
        
        /// <remarks/>
        public long stunTime {
            get {
                return this.stunTimeField;
            }
            set {
                this.stunTimeField = value;
            }
        }
    }
}
