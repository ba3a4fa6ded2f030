namespace VimApi
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel.Design;
    
    
    /// <remarks/>
    [GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    [XmlType(Namespace="urn:vim25")]
    [SerializableAttribute()]
    public partial class HostSharedGpuCapabilities: DynamicData {
        
        private string vgpuField;
        
        private bool diskSnapshotSupportedField;
        
        private bool memorySnapshotSupportedField;
        
        private bool suspendSupportedField;
        
        private bool migrateSupportedField;
        
        /// <remarks/>
        public string vgpu {
            get {
                return this.vgpuField;
            }
            set {
                this.vgpuField = value;
            }
        }
        
        /// <remarks/>
        public bool diskSnapshotSupported {
            get {
                return this.diskSnapshotSupportedField;
            }
            set {
                this.diskSnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool memorySnapshotSupported {
            get {
                return this.memorySnapshotSupportedField;
            }
            set {
                this.memorySnapshotSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool suspendSupported {
            get {
                return this.suspendSupportedField;
            }
            set {
                this.suspendSupportedField = value;
            }
        }
        
        /// <remarks/>
        public bool migrateSupported {
            get {
                return this.migrateSupportedField;
            }
            set {
                this.migrateSupportedField = value;
            }
        }
    }
}
