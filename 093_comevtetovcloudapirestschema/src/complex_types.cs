namespace com.evteto.vcloud.api.rest.schema {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class VCloudExtensionType {

        private System.Xml.XmlElement[] anyField;

        private bool requiredField;

        private System.Xml.XmlAttribute[] anyAttrField;

        public VCloudExtensionType() {
            this.requiredField = true;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool required {
            get {
                return this.requiredField;
            }
            set {
                this.requiredField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.Xml.Serialization.XmlRootAttribute("Link", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class LinkType : ReferenceType {

        private string relField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rel {
            get {
                return this.relField;
            }
            set {
                this.relField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SmtpSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NotificationsSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GeneralSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RequestOperationParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgGuestPersonalizationSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiExtensibilityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SessionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SupportedOperatingSystemsInfoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductSectionListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmPendingQuestionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RasdItemsListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllocatedIpAddressesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AllocatedIpAddressType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataValueType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ContainerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryResultRecordsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(QueryListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROHostReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgFederationSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgOperationLimitsSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgPasswordPolicySettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgEmailSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgLdapSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVAppTemplateLeaseSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgLeaseSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgGeneralSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmCapabilitiesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OwnerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubAllocationsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppNetworkConfigurationType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RightRefsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataEntryType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetadataType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IdentifiableResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileDescriptorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminFileDescriptorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceLinkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StrandedItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatastoreType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourcePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AclRuleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassActionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskRequestBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VCloudType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TasksListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminOrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVdcNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceEntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATRONetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VxlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FencePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppTemplateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MediaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractVAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExtensionServicesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminCatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RightType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShieldManagerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskOperationListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcMergeParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrganizationResourcePoolSetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcResourcePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcResourcePoolSetType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimObjectRefListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROStorageProfilesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensingReportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourcePoolListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATRONetworkPoolReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROExternalNetworkReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROVimServerReferencesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicenseMetricsInfoType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EmailSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AmqpSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapGroupAttributesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskOperationParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskUpdateProgressParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AmqpSettingsTestType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LdapUserAttributesType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROExtensionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LookupServiceSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LookupServiceParamsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(KerberosSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SystemPasswordPolicySettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskSettingsType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BrandingSettingsType))]
    public class ResourceType : VCloudExtensibleType {
        
        private LinkType[] linkField;

        private string hrefField;

        private string typeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Link")]
        public LinkType[] Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
        public string href {
            get {
                return this.hrefField;
            }
            set {
                this.hrefField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassActionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminOrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVdcNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceEntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATRONetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VxlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FencePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppTemplateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MediaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractVAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminCatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RightType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShieldManagerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileDescriptorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminFileDescriptorType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceLinkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiFilterType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StrandedItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatastoreType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourcePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AclRuleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VCloudType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskRequestBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TasksListType))]
    public class IdentifiableResourceType : ResourceType {
        
        private string idField;

        private string operationKeyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string operationKey {
            get {
                return this.operationKeyField;
            }
            set {
                this.operationKeyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Entity", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgVdcNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceEntityType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATRONetworkPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VxlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FencePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VlanPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PortGroupPoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppTemplateType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MediaType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DiskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractVAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VAppType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminCatalogType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CatalogItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RightType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockingTaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShieldManagerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VCloudType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VimServerType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StrandedItemType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DatastoreType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HostType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourcePoolType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AclRuleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassActionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResourceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResourceClassType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ExternalNetworkType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TaskRequestBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RoleType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GroupType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GatewayType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VELLATROProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ApiDefinitionType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TasksListType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProviderVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminOrgType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VdcStorageProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AdminVdcStorageProfileType))]
    public class EntityType : IdentifiableResourceType {
        
        private string descriptionField;

        private TasksInProgressType tasksField;

        private string nameField;

        /// <remarks/>
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }

        /// <remarks/>
        public TasksInProgressType Tasks {
            get {
                return this.tasksField;
            }
            set {
                this.tasksField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class TasksInProgressType : VCloudExtensibleType {

        private TaskType[] taskField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Task")]
        public TaskType[] Task {
            get {
                return this.taskField;
            }
            set {
                this.taskField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.evteto.com/vcloud/v1.5")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Task", Namespace="http://www.evteto.com/vcloud/v1.5", IsNullable=false)]
    public class TaskType : EntityType {
        
        private ReferenceType ownerField;

        private ErrorType errorField;

        private ReferenceType userField;

        private ReferenceType organizationField;

        private int progressField;

        private bool progressFieldSpecified;

        private object paramsField;

        private string detailsField;

        private string statusField;

        private string operationField;

        private string operationNameField;

        private string serviceNamespaceField;

        private System.DateTime startTimeField;

        private bool startTimeFieldSpecified;

        private System.DateTime endTimeField;

        private bool endTimeFieldSpecified;

        private System.DateTime expiryTimeField;

        private bool expiryTimeFieldSpecified;

        private bool cancelRequestedField;

        private bool cancelRequestedFieldSpecified;

        /// <remarks/>
        public ReferenceType Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }

        /// <remarks/>
        public ErrorType Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }

        /// <remarks/>
        public ReferenceType User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }

        /// <remarks/>
        public ReferenceType Organization {
            get {
                return this.organizationField;
            }
            set {
                this.organizationField = value;
            }
        }

        /// <remarks/>
        public int Progress {
            get {
                return this.progressField;
            }
            set {
                this.progressField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProgressSpecified {
            get {
                return this.progressFieldSpecified;
            }
            set {
                this.progressFieldSpecified = value;
            }
        }

        /// <remarks/>
        public object Params {
            get {
                return this.paramsField;
            }
            set {
                this.paramsField = value;
            }
        }

        /// <remarks/>
        public string Details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string operation {
            get {
                return this.operationField;
            }
            set {
                this.operationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string operationName {
            get {
                return this.operationNameField;
            }
            set {
                this.operationNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string serviceNamespace {
            get {
                return this.serviceNamespaceField;
            }
            set {
                this.serviceNamespaceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime endTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime expiryTime {
            get {
                return this.expiryTimeField;
            }
            set {
                this.expiryTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiryTimeSpecified {
            get {
                return this.expiryTimeFieldSpecified;
            }
            set {
                this.expiryTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool cancelRequested {
            get {
                return this.cancelRequestedField;
            }
            set {
                this.cancelRequestedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cancelRequestedSpecified {
            get {
                return this.cancelRequestedFieldSpecified;
            }
            set {
                this.cancelRequestedFieldSpecified = value;
            }
        }
    }
}
