namespace VimService
{
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    public class Event : DynamicData
    {

        private int keyField;

        private int chainIdField;

        private System.DateTime createdTimeField;

        private string userNameField;

        private DatacenterEventArgument datacenterField;

        private ComputeResourceEventArgument computeResourceField;

        private HostEventArgument hostField;

        private VmEventArgument vmField;

        private DatastoreEventArgument dsField;

        private NetworkEventArgument netField;

        private DvsEventArgument dvsField;

        private string fullFormattedMessageField;

        private string changeTagField;

        /// <remarks/>
        public int key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        /// <remarks/>
        public int chainId {
            get {
                return this.chainIdField;
            }
            set {
                this.chainIdField = value;
            }
        }

        /// <remarks/>
        public System.DateTime createdTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }

        /// <remarks/>
        public string userName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }

        /// <remarks/>
        public DatacenterEventArgument datacenter {
            get {
                return this.datacenterField;
            }
            set {
                this.datacenterField = value;
            }
        }

        /// <remarks/>
        public ComputeResourceEventArgument computeResource {
            get {
                return this.computeResourceField;
            }
            set {
                this.computeResourceField = value;
            }
        }

        /// <remarks/>
        public HostEventArgument host {
            get {
                return this.hostField;
            }
            set {
                this.hostField = value;
            }
        }

        /// <remarks/>
        public VmEventArgument vm {
            get {
                return this.vmField;
            }
            set {
                this.vmField = value;
            }
        }

        /// <remarks/>
        public DatastoreEventArgument ds {
            get {
                return this.dsField;
            }
            set {
                this.dsField = value;
            }
        }

        /// <remarks/>
        public NetworkEventArgument net {
            get {
                return this.netField;
            }
            set {
                this.netField = value;
            }
        }

        /// <remarks/>
        public DvsEventArgument dvs {
            get {
                return this.dvsField;
            }
            set {
                this.dvsField = value;
            }
        }

        /// <remarks/>
        public string fullFormattedMessage {
            get {
                return this.fullFormattedMessageField;
            }
            set {
                this.fullFormattedMessageField = value;
            }
        }

        /// <remarks/>
        public string changeTag {
            get {
                return this.changeTagField;
            }
            set {
                this.changeTagField = value;
            }
        }
    }
}
