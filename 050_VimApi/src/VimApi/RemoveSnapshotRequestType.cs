namespace VimApi {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RemoveSnapshotRequestType {
        
        private ManagedObjectReference _thisField;
        
        private bool removeChildrenField;
        
        private bool consolidateField;

        private bool consolidateFieldSpecified;
        
        /// <remarks/>
        public ManagedObjectReference _this {
            get {
                return this._thisField;
            }
            set {
                this._thisField = value;
            }
        }
        
        /// <remarks/>
        public bool removeChildren {
            get {
                return this.removeChildrenField;
            }
            set {
                this.removeChildrenField = value;
            }
        }
        
        /// <remarks/>
        public bool consolidate {
            get {
                return this.consolidateField;
            }
            set {
                this.consolidateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool consolidateSpecified {
            get {
                return this.consolidateFieldSpecified;
            }
            set {
                this.consolidateFieldSpecified = value;
            }
        }
    }
}
