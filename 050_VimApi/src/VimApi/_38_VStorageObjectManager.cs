using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;
using System.Web.Services;

namespace VimApi {
/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class CreateDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private VslmCreateSpec specField;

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
    public VslmCreateSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class ExtendDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private long newCapacityInMBField;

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
    public long newCapacityInMB {
        get {
            return this.newCapacityInMBField;
        }
        set {
            this.newCapacityInMBField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostClearVStorageObjectControlFlagsRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string[] controlFlagsField;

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
    [System.Xml.Serialization.XmlElementAttribute("controlFlags")]
    public string[] controlFlags {
        get {
            return this.controlFlagsField;
        }
        set {
            this.controlFlagsField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostCloneVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private VslmCloneSpec specField;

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
    public VslmCloneSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostCreateDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private VslmCreateSpec specField;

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
    public VslmCreateSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostDeleteVStorageObjectExRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;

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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostDeleteVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;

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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostExtendDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private long newCapacityInMBField;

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
    public long newCapacityInMB {
        get {
            return this.newCapacityInMBField;
        }
        set {
            this.newCapacityInMBField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostInflateDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;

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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostListVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ManagedObjectReference datastoreField;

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
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostReconcileDatastoreInventoryRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ManagedObjectReference datastoreField;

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
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRegisterDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private string pathField;
    
    private string nameField;
    
    private bool modifyControlFlagsField;
    
    private bool modifyControlFlagsFieldSpecified;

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
    public string path {
        get {
            return this.pathField;
        }
        set {
            this.pathField = value;
        }
    }

    /// <remarks/>
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    /// <remarks/>
    public bool modifyControlFlags {
        get {
            return this.modifyControlFlagsField;
        }
        set {
            this.modifyControlFlagsField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool modifyControlFlagsSpecified {
        get {
            return this.modifyControlFlagsFieldSpecified;
        }
        set {
            this.modifyControlFlagsFieldSpecified = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class RegisterDiskRequestType {
    
    private ManagedObjectReference _thisField;
    
    private string pathField;
    
    private string nameField;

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
    public string path {
        get {
            return this.pathField;
        }
        set {
            this.pathField = value;
        }
    }

    /// <remarks/>
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRenameVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string nameField;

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
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRetrieveVStorageInfrastructureObjectPolicyRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ManagedObjectReference datastoreField;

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
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRelocateVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private VslmRelocateSpec specField;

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
    public VslmRelocateSpec spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class RevertVStorageObjectExRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRetrieveVStorageObjectRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string[] diskInfoFlagsField;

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
    [System.Xml.Serialization.XmlElementAttribute("diskInfoFlags")]
    public string[] diskInfoFlags {
        get {
            return this.diskInfoFlagsField;
        }
        set {
            this.diskInfoFlagsField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRetrieveVStorageObjectStateRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;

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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostScheduleReconcileDatastoreInventoryRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ManagedObjectReference datastoreField;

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
    public ManagedObjectReference datastore {
        get {
            return this.datastoreField;
        }
        set {
            this.datastoreField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostSetVStorageObjectControlFlagsRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private string[] controlFlagsField;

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
    [System.Xml.Serialization.XmlElementAttribute("controlFlags")]
    public string[] controlFlags {
        get {
            return this.controlFlagsField;
        }
        set {
            this.controlFlagsField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostVStorageObjectCreateDiskFromSnapshotRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;
    
    private string nameField;
    
    private VirtualMachineProfileSpec[] profileField;
    
    private CryptoSpec cryptoField;
    
    private string pathField;
    
    private string provisioningTypeField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }

    /// <remarks/>
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("profile")]
    public VirtualMachineProfileSpec[] profile {
        get {
            return this.profileField;
        }
        set {
            this.profileField = value;
        }
    }

    /// <remarks/>
    public CryptoSpec crypto {
        get {
            return this.cryptoField;
        }
        set {
            this.cryptoField = value;
        }
    }

    /// <remarks/>
    public string path {
        get {
            return this.pathField;
        }
        set {
            this.pathField = value;
        }
    }

    /// <remarks/>
    public string provisioningType {
        get {
            return this.provisioningTypeField;
        }
        set {
            this.provisioningTypeField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostVStorageObjectCreateSnapshotRequestType {
    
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

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostVStorageObjectDeleteSnapshotRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostVStorageObjectRevertRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostVStorageObjectRetrieveSnapshotInfoRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;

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
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class VStorageObjectDeleteSnapshotExRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostUpdateVStorageObjectMetadataExRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private KeyValue[] metadataField;
    
    private string[] deleteKeysField;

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
    [System.Xml.Serialization.XmlElementAttribute("metadata")]
    public KeyValue[] metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deleteKeys")]
    public string[] deleteKeys {
        get {
            return this.deleteKeysField;
        }
        set {
            this.deleteKeysField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostUpdateVStorageObjectMetadataRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private KeyValue[] metadataField;
    
    private string[] deleteKeysField;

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
    [System.Xml.Serialization.XmlElementAttribute("metadata")]
    public KeyValue[] metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("deleteKeys")]
    public string[] deleteKeys {
        get {
            return this.deleteKeysField;
        }
        set {
            this.deleteKeysField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRetrieveVStorageObjectMetadataRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;
    
    private string prefixField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }

    /// <remarks/>
    public string prefix {
        get {
            return this.prefixField;
        }
        set {
            this.prefixField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlType(Namespace="urn:vim25")]
public class HostRetrieveVStorageObjectMetadataValueRequestType {
    
    private ManagedObjectReference _thisField;
    
    private ID idField;
    
    private ManagedObjectReference datastoreField;
    
    private ID snapshotIdField;
    
    private string keyField;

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
    public ID snapshotId {
        get {
            return this.snapshotIdField;
        }
        set {
            this.snapshotIdField = value;
        }
    }

    /// <remarks/>
    public string key {
        get {
            return this.keyField;
        }
        set {
            this.keyField = value;
        }
    }
}

}
