using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    public class DistributedVirtualSwitchProductSpec : DynamicData {
        
        private string nameField;
        
        private string vendorField;
        
        private string versionField;
        
        private string buildField;
        
        private string forwardingClassField;
        
        private string bundleIdField;
        
        private string bundleUrlField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string vendor {
            get {
                return this.vendorField;
            }
            set {
                this.vendorField = value;
            }
        }
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        public string build {
            get {
                return this.buildField;
            }
            set {
                this.buildField = value;
            }
        }
        
        /// <remarks/>
        public string forwardingClass {
            get {
                return this.forwardingClassField;
            }
            set {
                this.forwardingClassField = value;
            }
        }
        
        /// <remarks/>
        public string bundleId {
            get {
                return this.bundleIdField;
            }
            set {
                this.bundleIdField = value;
            }
        }
        
        /// <remarks/>
        public string bundleUrl {
            get {
                return this.bundleUrlField;
            }
            set {
                this.bundleUrlField = value;
            }
        }
    }
}
