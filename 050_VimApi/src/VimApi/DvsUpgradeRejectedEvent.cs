using System;

namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    public class DvsUpgradeRejectedEvent : DvsEvent {
        
        private DistributedVirtualSwitchProductSpec productInfoField;
        
        /// <remarks/>
        public DistributedVirtualSwitchProductSpec productInfo {
            get {
                return this.productInfoField;
            }
            set {
                this.productInfoField = value;
            }
        }
    }
}
