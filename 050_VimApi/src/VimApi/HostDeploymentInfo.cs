namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDeploymentInfo : DynamicData {
        
        private bool bootedFromStatelessCacheField;
        
        private bool bootedFromStatelessCacheFieldSpecified;
        
        /// <remarks/>
        public bool bootedFromStatelessCache {
            get {
                return this.bootedFromStatelessCacheField;
            }
            set {
                this.bootedFromStatelessCacheField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bootedFromStatelessCacheSpecified {
            get {
                return this.bootedFromStatelessCacheFieldSpecified;
            }
            set {
                this.bootedFromStatelessCacheFieldSpecified = value;
            }
        }
    }
}
