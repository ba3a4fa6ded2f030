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
    public class DvsHostStatusUpdated : DvsEvent {
        
        private HostEventArgument hostMemberField;
        
        private string oldStatusField;
        
        private string newStatusField;
        
        private string oldStatusDetailField;
        
        private string newStatusDetailField;
        
        /// <remarks/>
        public HostEventArgument hostMember {
            get {
                return this.hostMemberField;
            }
            set {
                this.hostMemberField = value;
            }
        }
        
        /// <remarks/>
        public string oldStatus {
            get {
                return this.oldStatusField;
            }
            set {
                this.oldStatusField = value;
            }
        }
        
        /// <remarks/>
        public string newStatus {
            get {
                return this.newStatusField;
            }
            set {
                this.newStatusField = value;
            }
        }
        
        /// <remarks/>
        public string oldStatusDetail {
            get {
                return this.oldStatusDetailField;
            }
            set {
                this.oldStatusDetailField = value;
            }
        }
        
        /// <remarks/>
        public string newStatusDetail {
            get {
                return this.newStatusDetailField;
            }
            set {
                this.newStatusDetailField = value;
            }
        }
    }
}
