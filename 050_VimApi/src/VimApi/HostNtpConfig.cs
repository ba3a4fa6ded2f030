namespace VimApi {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNtpConfig : DynamicData {
        
        private string[] serverField;
        
        private string[] configFileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("server")]
        public string[] server {
            get {
                return this.serverField;
            }
            set {
                this.serverField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("configFile")]
        public string[] configFile {
            get {
                return this.configFileField;
            }
            set {
                this.configFileField = value;
            }
        }
    }
}
