using System.Xml.Serialization;

namespace VimApi {
    using System.Diagnostics;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostUnresolvedVmfsResolutionResult : DynamicData {
        
        private HostUnresolvedVmfsResolutionSpec specField;
        
        private HostVmfsVolume vmfsField;
        
        private LocalizedMethodFault faultField;
        
        /// <remarks/>
        public HostUnresolvedVmfsResolutionSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
        
        /// <remarks/>
        public HostVmfsVolume vmfs {
            get {
                return this.vmfsField;
            }
            set {
                this.vmfsField = value;
            }
        }
        
        /// <remarks/>
        public LocalizedMethodFault fault {
            get {
                return this.faultField;
            }
            set {
                this.faultField = value;
            }
        }
    }
}
