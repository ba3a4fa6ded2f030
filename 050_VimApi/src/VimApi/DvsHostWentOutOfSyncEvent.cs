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
    public class DvsHostWentOutOfSyncEvent : DvsEvent {
        
        private DvsOutOfSyncHostArgument hostOutOfSyncField;
        
        /// <remarks/>
        public DvsOutOfSyncHostArgument hostOutOfSync {
            get {
                return this.hostOutOfSyncField;
            }
            set {
                this.hostOutOfSyncField = value;
            }
        }
    }
}
