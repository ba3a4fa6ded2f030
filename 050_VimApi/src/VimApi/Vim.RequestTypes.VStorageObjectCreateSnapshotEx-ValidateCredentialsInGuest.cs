using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Web.Services.Discovery;
using System.Xml.Serialization;

namespace VimApi {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class VStorageObjectCreateSnapshotExRequestType {
        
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class RenameVStorageObjectExRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ID idField;
        
        private ManagedObjectReference datastoreField;
        
        private string nameField;
        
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
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class VStorageObjectExtendDiskExRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ID idField;
        
        private ManagedObjectReference datastoreField;
        
        private long newCapacityInMBField;
        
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
        
        public long newCapacityInMB {
            get {
                return this.newCapacityInMBField;
            }
            set {
                this.newCapacityInMBField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class DeleteRegistryValueInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegValueNameSpec valueNameField;
        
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
        
        public GuestRegValueNameSpec valueName {
            get {
                return this.valueNameField;
            }
            set {
                this.valueNameField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ListRegistryValuesInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegKeyNameSpec keyNameField;
        
        private bool expandStringsField;
        
        private string matchPatternField;
        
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
        
        public GuestRegKeyNameSpec keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public bool expandStrings {
            get {
                return this.expandStringsField;
            }
            set {
                this.expandStringsField = value;
            }
        }
        
        public string matchPattern {
            get {
                return this.matchPatternField;
            }
            set {
                this.matchPatternField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class SetRegistryValueInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegValueSpec valueField;
        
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
        
        public GuestRegValueSpec value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class DeleteRegistryKeyInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegKeyNameSpec keyNameField;
        
        private bool recursiveField;
        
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
        
        public GuestRegKeyNameSpec keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public bool recursive {
            get {
                return this.recursiveField;
            }
            set {
                this.recursiveField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ListRegistryKeysInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegKeyNameSpec keyNameField;
        
        private bool recursiveField;
        
        private string matchPatternField;
        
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
        
        public GuestRegKeyNameSpec keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public bool recursive {
            get {
                return this.recursiveField;
            }
            set {
                this.recursiveField = value;
            }
        }
        
        public string matchPattern {
            get {
                return this.matchPatternField;
            }
            set {
                this.matchPatternField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class CreateRegistryKeyInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestRegKeyNameSpec keyNameField;
        
        private bool isVolatileField;
        
        private string classTypeField;
        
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
        
        public GuestRegKeyNameSpec keyName {
            get {
                return this.keyNameField;
            }
            set {
                this.keyNameField = value;
            }
        }
        
        public bool isVolatile {
            get {
                return this.isVolatileField;
            }
            set {
                this.isVolatileField = value;
            }
        }
        
        public string classType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ReadEnvironmentVariableInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string[] namesField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("names")]
        public string[] names {
            get {
                return this.namesField;
            }
            set {
                this.namesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class TerminateProcessInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private long pidField;
        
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
        
        public long pid {
            get {
                return this.pidField;
            }
            set {
                this.pidField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ListProcessesInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private long[] pidsField;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("pids")]
        public long[] pids {
            get {
                return this.pidsField;
            }
            set {
                this.pidsField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class StartProgramInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private GuestProgramSpec specField;
        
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
        
        public GuestProgramSpec spec {
            get {
                return this.specField;
            }
            set {
                this.specField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class InitiateFileTransferToGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string guestFilePathField;
        
        private GuestFileAttributes fileAttributesField;
        
        private long fileSizeField;
        
        private bool overwriteField;
        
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
        
        public string guestFilePath {
            get {
                return this.guestFilePathField;
            }
            set {
                this.guestFilePathField = value;
            }
        }
        
        public GuestFileAttributes fileAttributes {
            get {
                return this.fileAttributesField;
            }
            set {
                this.fileAttributesField = value;
            }
        }
        
        public long fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        public bool overwrite {
            get {
                return this.overwriteField;
            }
            set {
                this.overwriteField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class InitiateFileTransferFromGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string guestFilePathField;
        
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
        
        public string guestFilePath {
            get {
                return this.guestFilePathField;
            }
            set {
                this.guestFilePathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ChangeFileAttributesInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string guestFilePathField;
        
        private GuestFileAttributes fileAttributesField;
        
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
        
        public string guestFilePath {
            get {
                return this.guestFilePathField;
            }
            set {
                this.guestFilePathField = value;
            }
        }
        
        public GuestFileAttributes fileAttributes {
            get {
                return this.fileAttributesField;
            }
            set {
                this.fileAttributesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ListFilesInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string filePathField;
        
        private int indexField;
        
        private bool indexFieldSpecified;
        
        private int maxResultsField;
        
        private bool maxResultsFieldSpecified;
        
        private string matchPatternField;
        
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
        
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
        
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexSpecified {
            get {
                return this.indexFieldSpecified;
            }
            set {
                this.indexFieldSpecified = value;
            }
        }
        
        public int maxResults {
            get {
                return this.maxResultsField;
            }
            set {
                this.maxResultsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxResultsSpecified {
            get {
                return this.maxResultsFieldSpecified;
            }
            set {
                this.maxResultsFieldSpecified = value;
            }
        }
        
        public string matchPattern {
            get {
                return this.matchPatternField;
            }
            set {
                this.matchPatternField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class CreateTemporaryDirectoryInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string prefixField;
        
        private string suffixField;
        
        private string directoryPathField;
        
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
        
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        public string directoryPath {
            get {
                return this.directoryPathField;
            }
            set {
                this.directoryPathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class CreateTemporaryFileInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string prefixField;
        
        private string suffixField;
        
        private string directoryPathField;
        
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
        
        public string prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        public string suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        public string directoryPath {
            get {
                return this.directoryPathField;
            }
            set {
                this.directoryPathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class MoveFileInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string srcFilePathField;
        
        private string dstFilePathField;
        
        private bool overwriteField;
        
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
        
        public string srcFilePath {
            get {
                return this.srcFilePathField;
            }
            set {
                this.srcFilePathField = value;
            }
        }
        
        public string dstFilePath {
            get {
                return this.dstFilePathField;
            }
            set {
                this.dstFilePathField = value;
            }
        }
        
        public bool overwrite {
            get {
                return this.overwriteField;
            }
            set {
                this.overwriteField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class MoveDirectoryInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string srcDirectoryPathField;
        
        private string dstDirectoryPathField;
        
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
        
        public string srcDirectoryPath {
            get {
                return this.srcDirectoryPathField;
            }
            set {
                this.srcDirectoryPathField = value;
            }
        }
        
        public string dstDirectoryPath {
            get {
                return this.dstDirectoryPathField;
            }
            set {
                this.dstDirectoryPathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class DeleteDirectoryInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string directoryPathField;
        
        private bool recursiveField;
        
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
        
        public string directoryPath {
            get {
                return this.directoryPathField;
            }
            set {
                this.directoryPathField = value;
            }
        }
        
        public bool recursive {
            get {
                return this.recursiveField;
            }
            set {
                this.recursiveField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class DeleteFileInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string filePathField;
        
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
        
        public string filePath {
            get {
                return this.filePathField;
            }
            set {
                this.filePathField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class MakeDirectoryInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication authField;
        
        private string directoryPathField;
        
        private bool createParentDirectoriesField;
        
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
        
        public string directoryPath {
            get {
                return this.directoryPathField;
            }
            set {
                this.directoryPathField = value;
            }
        }
        
        public bool createParentDirectories {
            get {
                return this.createParentDirectoriesField;
            }
            set {
                this.createParentDirectoriesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ReleaseCredentialsInGuestRequestType {
        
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class AcquireCredentialsInGuestRequestType {
        
        private ManagedObjectReference _thisField;
        
        private ManagedObjectReference vmField;
        
        private GuestAuthentication requestedAuthField;
        
        private long sessionIDField;
        
        private bool sessionIDFieldSpecified;
        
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
        
        public GuestAuthentication requestedAuth {
            get {
                return this.requestedAuthField;
            }
            set {
                this.requestedAuthField = value;
            }
        }
        
        public long sessionID {
            get {
                return this.sessionIDField;
            }
            set {
                this.sessionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sessionIDSpecified {
            get {
                return this.sessionIDFieldSpecified;
            }
            set {
                this.sessionIDFieldSpecified = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    [System.SerializableAttribute()]
    public partial class ValidateCredentialsInGuestRequestType {
        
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
}
