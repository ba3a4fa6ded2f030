using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.CodeDom.Compiler;

[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1586.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class VrpResourceAllocationInfo : ResourceAllocationInfo {
    
    private long reservationLimitField;
    
    private bool reservationLimitFieldSpecified;
    
    public long reservationLimit {
        get {
            return this.reservationLimitField;
        }
        set {
            this.reservationLimitField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool reservationLimitSpecified {
        get {
            return this.reservationLimitFieldSpecified;
        }
        set {
            this.reservationLimitFieldSpecified = value;
        }
    }
}
