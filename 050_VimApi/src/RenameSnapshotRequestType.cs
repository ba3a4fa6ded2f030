[System.Serializable()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
public class RenameSnapshotRequestType {
    private ManagedObjectReference _thisField;
    
    private string nameField;
    
    private string descriptionField;

    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }

    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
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
}
