using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class HostRdmaDevice : DynamicData {
    
    private string keyField;
    
    private string deviceField;
    
    private string driverField;
    
    private string descriptionField;
    
    private HostRdmaDeviceBacking backingField;
    
    private HostRdmaDeviceConnectionInfo connectionInfoField;
    
    private HostRdmaDeviceCapability capabilityField;
    
    public string key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }
    
    public string device {
        get {
            return this.deviceField;
        }
        set {
            this.deviceField = value;
        }
    }
    
    public string driver {
        get {
            return this.driverField;
        }
        set {
            this.driverField = value;
        }
    }
    
    public string description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    public HostRdmaDeviceBacking backing {
        get {
            return this.backingField;
        }
        set {
            this.backingField = value;
        }
    }
    
    public HostRdmaDeviceConnectionInfo connectionInfo {
        get {
            return this.connectionInfoField;
        }
        set {
            this.connectionInfoField = value;
        }
    }
    
    public HostRdmaDeviceCapability capability {
        get {
            return this.capabilityField;
        }
        set {
            this.capabilityField = value;
        }
    }
}
