using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class AddInternetScsiSendTargetsRequestType {
    
    private ManagedObjectReference _thisField;
    
    private string iScsiHbaDeviceField;
    
    private HostInternetScsiHbaSendTarget[] targetsField;
    
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    
    public string iScsiHbaDevice {
        get {
            return this.iScsiHbaDeviceField;
        }
        set {
            this.iScsiHbaDeviceField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("targets")]
    public HostInternetScsiHbaSendTarget[] targets {
        get {
            return this.targetsField;
        }
        set {
            this.targetsField = value;
        }
    }
}
