[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class AbortCustomizationRequestType {
    private ManagedObjectReference _thisField;
    
    private ManagedObjectReference vmField;
    
    private GuestAuthentication authField;

    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }

    public ManagedObjectReference vm {
        get {
            return this.vmField;
        }
        set {
            this.vmField = value;
        }
    }

    public GuestAuthentication auth {
        get {
            return this.authField;
        }
        set {
            this.authField = value;
        }
    }
}
