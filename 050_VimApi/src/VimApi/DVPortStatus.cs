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
    public class DVPortStatus : DynamicData {
        
        private bool linkUpField;
        
        private bool blockedField;
        
        private NumericRange[] vlanIdsField;
        
        private bool trunkingModeField;
        
        private bool trunkingModeFieldSpecified;
        
        private int mtuField;
        
        private bool mtuFieldSpecified;
        
        private string linkPeerField;
        
        private string macAddressField;
        
        private string statusDetailField;
        
        private bool vmDirectPathGen2ActiveField;
        
        private bool vmDirectPathGen2ActiveFieldSpecified;
        
        private string[] vmDirectPathGen2InactiveReasonNetworkField;
        
        private string[] vmDirectPathGen2InactiveReasonOtherField;
        
        private string vmDirectPathGen2InactiveReasonExtendedField;
        
        /// <remarks/>
        public bool linkUp {
            get {
                return this.linkUpField;
            }
            set {
                this.linkUpField = value;
            }
        }
        
        /// <remarks/>
        public bool blocked {
            get {
                return this.blockedField;
            }
            set {
                this.blockedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vlanIds")]
        public NumericRange[] vlanIds {
            get {
                return this.vlanIdsField;
            }
            set {
                this.vlanIdsField = value;
            }
        }
        
        /// <remarks/>
        public bool trunkingMode {
            get {
                return this.trunkingModeField;
            }
            set {
                this.trunkingModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool trunkingModeSpecified {
            get {
                return this.trunkingModeFieldSpecified;
            }
            set {
                this.trunkingModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int mtu {
            get {
                return this.mtuField;
            }
            set {
                this.mtuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mtuSpecified {
            get {
                return this.mtuFieldSpecified;
            }
            set {
                this.mtuFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string linkPeer {
            get {
                return this.linkPeerField;
            }
            set {
                this.linkPeerField = value;
            }
        }
        
        /// <remarks/>
        public string macAddress {
            get {
                return this.macAddressField;
            }
            set {
                this.macAddressField = value;
            }
        }
        
        /// <remarks/>
        public string statusDetail {
            get {
                return this.statusDetailField;
            }
            set {
                this.statusDetailField = value;
            }
        }
        
        /// <remarks/>
        public bool vmDirectPathGen2Active {
            get {
                return this.vmDirectPathGen2ActiveField;
            }
            set {
                this.vmDirectPathGen2ActiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmDirectPathGen2ActiveSpecified {
            get {
                return this.vmDirectPathGen2ActiveFieldSpecified;
            }
            set {
                this.vmDirectPathGen2ActiveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmDirectPathGen2InactiveReasonNetwork")]
        public string[] vmDirectPathGen2InactiveReasonNetwork {
            get {
                return this.vmDirectPathGen2InactiveReasonNetworkField;
            }
            set {
                this.vmDirectPathGen2InactiveReasonNetworkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmDirectPathGen2InactiveReasonOther")]
        public string[] vmDirectPathGen2InactiveReasonOther {
            get {
                return this.vmDirectPathGen2InactiveReasonOtherField;
            }
            set {
                this.vmDirectPathGen2InactiveReasonOtherField = value;
            }
        }
        
        /// <remarks/>
        public string vmDirectPathGen2InactiveReasonExtended {
            get {
                return this.vmDirectPathGen2InactiveReasonExtendedField;
            }
            set {
                this.vmDirectPathGen2InactiveReasonExtendedField = value;
            }
        }
    }
}
