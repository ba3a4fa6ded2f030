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
    public class DistributedVirtualSwitchPortConnectee : DynamicData {
        
        private ManagedObjectReference connectedEntityField;
        
        private string nicKeyField;
        
        private string typeField;
        
        private string addressHintField;
        
        /// <remarks/>
        public ManagedObjectReference connectedEntity {
            get {
                return this.connectedEntityField;
            }
            set {
                this.connectedEntityField = value;
            }
        }
        
        /// <remarks/>
        public string nicKey {
            get {
                return this.nicKeyField;
            }
            set {
                this.nicKeyField = value;
            }
        }
        
        /// <remarks/>
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public string addressHint {
            get {
                return this.addressHintField;
            }
            set {
                this.addressHintField = value;
            }
        }
    }
}
