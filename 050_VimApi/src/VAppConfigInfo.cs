using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;


[GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace="urn:vim25")]
public class VAppConfigInfo : VmConfigInfo {
    
    private VAppEntityConfigInfo[] entityConfigField;
    
    private string annotationField;
    
    private string instanceUuidField;
    
    private ManagedByInfo managedByField;
    
    [XmlElementAttribute("entityConfig")]
    public VAppEntityConfigInfo[] entityConfig {
        get {
            return this.entityConfigField;
        }
        set {
            this.entityConfigField = value;
        }
    }
    
    public string annotation {
        get {
            return this.annotationField;
        }
        set {
            this.annotationField = value;
        }
    }
    
    public string instanceUuid {
        get {
            return this.instanceUuidField;
        }
        set {
            this.instanceUuidField = value;
        }
    }
    
    public ManagedByInfo managedBy {
        get {
            return this.managedByField;
        }
        set {
            this.managedByField = value;
        }
    }
}
