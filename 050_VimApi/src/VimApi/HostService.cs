namespace VimApi {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public class HostService : VimApi.DynamicData {
        
        private string keyField;
        
        private string labelField;
        
        private bool requiredField;
        
        private bool uninstallableField;
        
        private bool runningField;
        
        private string[] rulesetField;
        
        private string policyField;
        
        private HostServiceSourcePackage sourcePackageField;
        
        /// <remarks/>
        public string key {
            get { return this.keyField; }
            set { this.keyField = value; }
        }
        
        /// <remarks/>
        public string label {
            get { return this.labelField; }
            set { this.labelField = value; }
        }
        
        /// <remarks/>
        public bool @required {
            get { return this.requiredField; }
            set { this.requiredField = value; }
        }
        
        /// <remarks/>
        public bool uninstallable {
            get { return this.uninstallableField; }
            set { this.uninstallableField = value; }
        }
        
        /// <remarks/>
        public bool running {
            get { return this.runningField; }
            set { this.runningField = value; }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ruleset")]
        public string[] ruleset {
            get { return this.rulesetField; }
            set { this.rulesetField = value; }
        }
        
        /// <remarks/>
        public string policy {
            get { return this.policyField; }
            set { this.policyField = value; }
        }
        
        /// <remarks/>
        public HostServiceSourcePackage sourcePackage {
            get { return this.sourcePackageField; }
            set { this.sourcePackageField = value; }
        }
    }
}
