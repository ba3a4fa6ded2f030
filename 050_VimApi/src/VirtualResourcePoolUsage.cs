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
public class VirtualResourcePoolUsage : DynamicData {
    
    private string vrpIdField;
    
    private long cpuReservationMhzField;
    
    private long memReservationMBField;
    
    private long cpuReservationUsedMhzField;
    
    private long memReservationUsedMBField;
    
    public string vrpId {
        get {
            return this.vrpIdField;
        }
        set {
            this.vrpIdField = value;
        }
    }
    
    public long cpuReservationMhz {
        get {
            return this.cpuReservationMhzField;
        }
        set {
            this.cpuReservationMhzField = value;
        }
    }
    
    public long memReservationMB {
        get {
            return this.memReservationMBField;
        }
        set {
            this.memReservationMBField = value;
        }
    }
    
    public long cpuReservationUsedMhz {
        get {
            return this.cpuReservationUsedMhzField;
        }
        set {
            this.cpuReservationUsedMhzField = value;
        }
    }
    
    public long memReservationUsedMB {
        get {
            return this.memReservationUsedMBField;
        }
        set {
            this.memReservationUsedMBField = value;
        }
    }
}
