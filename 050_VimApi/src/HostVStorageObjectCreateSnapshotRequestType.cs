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
public class HostVStorageObjectCreateSnapshotRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string descriptionField;
    
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    
    public ID id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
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
