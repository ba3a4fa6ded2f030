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
    public class DvsPortReconfiguredEvent : DvsEvent {
        
        private string[] portKeyField;
        
        private ChangesInfoEventArgument[] configChangesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portKey")]
        public string[] portKey {
            get {
                return this.portKeyField;
            }
            set {
                this.portKeyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("configChanges")]
        public ChangesInfoEventArgument[] configChanges {
            get {
                return this.configChangesField;
            }
            set {
                this.configChangesField = value;
            }
        }
    }
}
