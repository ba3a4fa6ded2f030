namespace VimApi {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineMemoryReservationInfo : DynamicData {
        
        private long virtualMachineMinField;
        
        private long virtualMachineMaxField;
        
        private long virtualMachineReservedField;
        
        private string allocationPolicyField;
        
        /// <remarks/>
        public long virtualMachineMin {
            get {
                return this.virtualMachineMinField;
            }
            set {
                this.virtualMachineMinField = value;
            }
        }
        
        /// <remarks/>
        public long virtualMachineMax {
            get {
                return this.virtualMachineMaxField;
            }
            set {
                this.virtualMachineMaxField = value;
            }
        }
        
        /// <remarks/>
        public long virtualMachineReserved {
            get {
                return this.virtualMachineReservedField;
            }
            set {
                this.virtualMachineReservedField = value;
            }
        }
        
        /// <remarks/>
        public string allocationPolicy {
            get {
                return this.allocationPolicyField;
            }
            set {
                this.allocationPolicyField = value;
            }
        }
    }
}
