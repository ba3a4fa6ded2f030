using System;
using System.Web.Services;
using System.Diagnostics;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.ComponentModel;

[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class VStorageObjectCreateSnapshotRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string descriptionField;
    
    /// <remarks/>
    public ManagedObjectReference _this {
        get {
            return this._thisField;
        }
        set {
            this._thisField = value;
        }
    }
    
    /// <remarks/>
    public ID id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
    
    /// <remarks/>
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
    
    /// <remarks/>
    public string description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
}
