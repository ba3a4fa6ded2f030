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
    public class DvsHostBackInSyncEvent : DvsEvent {
        
        private HostEventArgument hostBackInSyncField;
        
        /// <remarks/>
        public HostEventArgument hostBackInSync {
            get {
                return this.hostBackInSyncField;
            }
            set {
                this.hostBackInSyncField = value;
            }
        }
    }
}
