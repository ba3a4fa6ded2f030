namespace VimPbmApi {
    using VimSpsApi;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmServiceInstanceContent : DynamicData {
        public ManagedObjectReference profileManager;

        public ManagedObjectReference complianceManager;

        public ManagedObjectReference placementSolver;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfileId : DynamicData {
        public string uniqueId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfileResourceType : DynamicData {
        public string resourceType;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfileType : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmServerObjectRef : DynamicData {
        public string objectType;

        public string key;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmPlacementHub : DynamicData {
        public string hubType;

        public string hubId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityPropertyInstance : DynamicData {
        public string id;

        public object value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityConstraintInstance : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("propertyInstance")]
        public PbmCapabilityPropertyInstance[] propertyInstance;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityInstance : DynamicData {
        public string id;

        [System.Xml.Serialization.XmlElementAttribute("constraint")]
        public PbmCapabilityConstraintInstance[] constraint;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilitySubProfile : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("capability")]
        public PbmCapabilityInstance[] capability;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityProfileCreateSpec : DynamicData {
        public string name;

        public string description;

        public string category;

        public PbmProfileResourceType resourceType;

        [System.Xml.Serialization.XmlElementAttribute("subProfiles")]
        public PbmCapabilitySubProfile[] subProfiles;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityProfileUpdateSpec : DynamicData {
        public string name;

        public string description;

        [System.Xml.Serialization.XmlElementAttribute("subProfiles")]
        public PbmCapabilitySubProfile[] subProfiles;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfile : DynamicData {
        public PbmProfileId profileId;

        public string name;

        public string description;

        public string profileCategory;

        [System.Xml.Serialization.XmlElementAttribute("subProfiles")]
        public PbmCapabilitySubProfile[] subProfiles;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfileOperationOutcome : DynamicData {
        public PbmProfileId profileId;

        public LocalizedMethodFault fault;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityPropertyMetadata : DynamicData {
        public string id;

        public string type;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityMetadata : DynamicData {
        public string id;

        [System.Xml.Serialization.XmlElementAttribute("propertyMetadata")]
        public PbmCapabilityPropertyMetadata[] propertyMetadata;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityMetadataPerCategory : DynamicData {
        public string subCategory;

        [System.Xml.Serialization.XmlElementAttribute("capabilityMetadata")]
        public PbmCapabilityMetadata[] capabilityMetadata;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityVendorNamespaceInfo : DynamicData {
        public string vendorUuid;

        public string vendorName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilityVendorResourceTypeInfo : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("vendorNamespaceInfo")]
        public PbmCapabilityVendorNamespaceInfo[] vendorNamespaceInfo;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCapabilitySchema : DynamicData {
        public string vendorUuid;

        public string lineOfService;

        [System.Xml.Serialization.XmlElementAttribute("capabilityMetadataPerCategory")]
        public PbmCapabilityMetadataPerCategory[] capabilityMetadataPerCategory;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCompliancePolicyStatus : DynamicData {
        public PbmCapabilityInstance expectedValue;

        public PbmCapabilityInstance currentValue;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmComplianceResult : DynamicData {
        public PbmServerObjectRef entity;

        public PbmProfileId profile;

        public string complianceStatus;

        public bool mismatch;

        [System.Xml.Serialization.XmlElementAttribute("violatedPolicies")]
        public PbmCompliancePolicyStatus[] violatedPolicies;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmRollupComplianceResult : DynamicData {
        public PbmServerObjectRef entity;

        public string overallComplianceStatus;

        [System.Xml.Serialization.XmlElementAttribute("result")]
        public PbmComplianceResult[] result;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmPlacementCompatibilityResult : DynamicData {
        public PbmPlacementHub hub;

        [System.Xml.Serialization.XmlElementAttribute("error")]
        public LocalizedMethodFault[] error;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryProfileResult : DynamicData {
        public PbmServerObjectRef @object;

        [System.Xml.Serialization.XmlElementAttribute("profileId")]
        public PbmProfileId[] profileId;

        public LocalizedMethodFault fault;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmProfileChangeAssociationOp : DynamicData {
        public PbmServerObjectRef entity;

        [System.Xml.Serialization.XmlElementAttribute("profileId")]
        public PbmProfileId[] profileId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmDefaultProfileInfo : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("datastores")]
        public PbmPlacementHub[] datastores;

        public PbmProfile defaultProfile;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmDatastoreSpaceStatistics : DynamicData {
        public string profileId;

        public long physicalTotalInMB;

        public long physicalFreeInMB;

        public long physicalUsedInMB;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmAssignDefaultRequirementProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCheckCompatibilityRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCheckCompatibilityWithSpecRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCheckComplianceRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCheckRollupComplianceRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmCreateRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmDeleteRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchCapabilityMetadataRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchCapabilitySchemaRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchComplianceResultRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchResourceTypeRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchRollupComplianceResultRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFetchVendorInfoRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmFindApplicableDefaultProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryAssociatedEntityRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryAssociatedProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryAssociatedProfilesRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryDefaultRequirementProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryDefaultRequirementProfilesRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryMatchingHubRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryMatchingHubWithSpecRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQueryProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmQuerySpaceStatsForStorageContainerRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmReconfigureVmAssociationsRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmResetDefaultRequirementProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmResetVSanDefaultProfileRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmRetrieveContentRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmRetrieveServiceContentRequestType {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pbm")]
    public partial class PbmUpdateRequestType {}

    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pbm", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pbm")]
    public partial class vcSessionCookie : System.Web.Services.Protocols.SoapHeader {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }
}
