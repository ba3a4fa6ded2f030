[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class CustomizationPassword : DynamicData {
    
    private string valueField;
    
    private bool plainTextField;
    
    public string value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
    
    public bool plainText {
        get {
            return this.plainTextField;
        }
        set {
            this.plainTextField = value;
        }
    }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("wsdl", "4.8.4084.0")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class CustomizationSysprepText : CustomizationIdentitySettings {
    
    private string valueField;
    
    public string value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}
