namespace VimApi
{
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostSpecGetUpdatedHostsRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public string startChangeID { get; set; }
        public string endChangeID { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeleteHostSpecificationRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeleteHostSubSpecificationRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
        public string subSpecName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RetrieveHostSpecificationRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
        public bool fromHost { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateHostSubSpecificationRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
        public HostSubSpecification hostSubSpec { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateHostSpecificationRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
        public HostSpecification hostSpec { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExecuteHostProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("deferredParam")]
        public ProfileDeferredPolicyOptionParameter[] deferredParam { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateHostProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public HostProfileConfigSpec config { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateReferenceHostRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference host { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HostProfileResetValidationStateRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateClusterProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ClusterProfileConfigSpec config { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FindAssociatedProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ManagedObjectReference entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryPolicyMetadataRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("policyName")]
        public string[] policyName { get; set; }

        public ManagedObjectReference profile { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CreateProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public ProfileCreateSpec createSpec { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ExportProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckProfileComplianceRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DissociateProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AssociateProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DestroyProfileRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RetrieveDescriptionRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryExpressionMetadataRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("expressionName")]
        public string[] expressionName { get; set; }

        public ManagedObjectReference profile { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ClearComplianceStatusRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public ManagedObjectReference[] profile { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryComplianceStatusRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public ManagedObjectReference[] profile { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CheckComplianceRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("profile")]
        public ManagedObjectReference[] profile { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("entity")]
        public ManagedObjectReference[] entity { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateOptionsRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("changedValue")]
        public OptionValue[] changedValue { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryOptionsRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public string name { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RecommissionVsanNodeRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EvacuateVsanNodeRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public HostMaintenanceSpec maintenanceSpec { get; set; }
        public int timeout { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryHostStatusRequestType
    {
        public ManagedObjectReference _this { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateVsanRequestType
    {
        public ManagedObjectReference _this { get; set; }
        public VsanHostConfigInfo config { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UnmountDiskMappingRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mapping")]
        public VsanHostDiskMapping[] mapping { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RemoveDiskMappingRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mapping")]
        public VsanHostDiskMapping[] mapping { get; set; }

        public HostMaintenanceSpec maintenanceSpec { get; set; }
        public int timeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RemoveDiskRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public HostScsiDisk[] disk { get; set; }

        public HostMaintenanceSpec maintenanceSpec { get; set; }
        public int timeout { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InitializeDisksRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("mapping")]
        public VsanHostDiskMapping[] mapping { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AddDisksRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public HostScsiDisk[] disk { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryDisksForVsanRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("canonicalName")]
        public string[] canonicalName { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1590.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:vim25")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class QueryVsanObjectUuidsByFilterRequestType
    {
        public ManagedObjectReference _this { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("uuids")]
        public string[] uuids { get; set; }

        public int limit { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limitSpecified { get; set; }

        public int version { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool versionSpecified { get; set; }
    }
}
