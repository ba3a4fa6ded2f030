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
    public class DvsOutOfSyncHostArgument : DynamicData {
        
        private HostEventArgument outOfSyncHostField;
        
        private string[] configParamtersField;
        
        /// <remarks/>
        public HostEventArgument outOfSyncHost {
            get {
                return this.outOfSyncHostField;
            }
            set {
                this.outOfSyncHostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("configParamters")]
        public string[] configParamters {
            get {
                return this.configParamtersField;
            }
            set {
                this.configParamtersField = value;
            }
        }
    }
}
