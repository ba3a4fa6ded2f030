namespace VimApi {
    using System.Xml.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidateHostProfileCompositionRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference sourceField;
        
        private ManagedObjectReference[] targetsField;
        
        private HostApplyProfile toBeMergedField;

        private HostApplyProfile toReplaceWithField;

        private HostApplyProfile toBeDeletedField;

        private HostApplyProfile enableStatusToBeCopiedField;

        private bool errorOnlyField;

        private bool errorOnlyFieldSpecified;
        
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
        public ManagedObjectReference source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("targets")]
        public ManagedObjectReference[] targets {
            get {
                return this.targetsField;
            }
            set {
                this.targetsField = value;
            }
        }
        
        /// <remarks/>
        public HostApplyProfile toBeMerged {
            get {
                return this.toBeMergedField;
            }
            set {
                this.toBeMergedField = value;
            }
        }
        
        /// <remarks/>
        public HostApplyProfile toReplaceWith {
            get {
                return this.toReplaceWithField;
            }
            set {
                this.toReplaceWithField = value;
            }
        }
        
        /// <remarks/>
        public HostApplyProfile toBeDeleted {
            get {
                return this.toBeDeletedField;
            }
            set {
                this.toBeDeletedField = value;
            }
        }
        
        /// <remarks/>
        public HostApplyProfile enableStatusToBeCopied {
            get {
                return this.enableStatusToBeCopiedField;
            }
            set {
                this.enableStatusToBeCopiedField = value;
            }
        }
        
        /// <remarks/>
        public bool errorOnly {
            get {
                return this.errorOnlyField;
            }
            set {
                this.errorOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool errorOnlySpecified {
            get {
                return this.errorOnlyFieldSpecified;
            }
            set {
                this.errorOnlyFieldSpecified = value;
            }
        }
    }
}
