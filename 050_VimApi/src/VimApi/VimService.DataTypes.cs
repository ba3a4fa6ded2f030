namespace VimApi {

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ID : DynamicData {
        public string id;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestAuthentication : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KeyProviderId : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizedMethodFault : DynamicData {
        public MethodFault fault;

        public string localizedMessage;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostApplyProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KeyValue : DynamicData {
        public string key;

        public string value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OptionValue : DynamicData {
        public string key;

        public object value;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoKeyId : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineProfileSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestRegKeyNameSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LocalizableMessage : DynamicData {
        public string key;

        [System.Xml.Serialization.XmlElementAttribute("arg")]
        public KeyAnyValue[] arg;

        public string message;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPatchManagerPatchManagerOperationSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostConnectSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsEvent : Event {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostScsiDiskPartition : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserSession : DynamicData {
        public string key;

        public string userName;

        public string fullName;

        public System.DateTime loginTime;

        public System.DateTime lastActiveTime;

        public string locale;

        public string messageLocale;

        public bool extensionSession;

        public string ipAddress;

        public string userAgent;

        public long callCount;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Permission : DynamicData {
        public ManagedObjectReference entity;

        public string principal;

        public bool group;

        public int roleId;

        public bool propagate;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpRouteConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoKeyPlain : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ScheduledTaskSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationSpecItem : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ApplyProfile : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortgroupConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ComputeResourceConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileDeferredPolicyOptionParameter : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDevice : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EntityBackupConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TaskInfo : DynamicData {
        public string key;

        public ManagedObjectReference task;

        public LocalizableMessage description;

        public string name;

        public string descriptionId;

        public ManagedObjectReference entity;

        public string entityName;

        [System.Xml.Serialization.XmlElementAttribute("locked")]
        public ManagedObjectReference[] locked;

        public TaskInfoState state;

        public bool cancelled;

        public bool cancelable;

        public LocalizedMethodFault error;

        public object result;

        public int progress;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool progressSpecified;

        public System.DateTime queueTime;

        public System.DateTime startTime;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified;

        public System.DateTime completeTime;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool completeTimeSpecified;

        public int eventChainId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VslmCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SourceNodeSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaTargetSet : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestFileAttributes : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSNetworkResourcePoolConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoKeyResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterRuleInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VslmRelocateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VslmCloneSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineInstantCloneSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineCloneSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KmipClusterInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostTargetTransport : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaStaticTarget : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaSendTarget : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiskPartitionInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestRegValueSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageDrsConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfQuerySpec : DynamicData {
        public ManagedObjectReference entity;

        public System.DateTime startTime;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startTimeSpecified;

        public System.DateTime endTime;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endTimeSpecified;

        public int maxSample;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSampleSpecified;

        [System.Xml.Serialization.XmlElementAttribute("metricId")]
        public PerfMetricId[] metricId;

        public int intervalId;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intervalIdSpecified;

        public string format;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfInterval : DynamicData {
        public int key;

        public int samplingPeriod;

        public string name;

        public int length;

        public int level;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified;

        public bool enabled;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ManagedByInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseSource : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HttpNfcLeaseSourceFile : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSpecification : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostPatchManagerLocator : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpRouteTableConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostGraphicsConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostAssignableHardwareConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FolderNewHostSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchPortCriteria : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class Description : DynamicData {
        public string label;

        public string summary;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSHealthCheckConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterComputeResourceHCIConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterAction : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineConnection : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HealthUpdateInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HealthUpdate : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class vslmInfrastructureObjectPolicy : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanPolicySatisfiability : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterNetworkSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterDeploymentSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VchaClusterConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppProductInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StoragePlacementResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerfCounterInfo : DynamicData {
        public int key;

        public ElementDescription nameInfo;

        public ElementDescription groupInfo;

        public ElementDescription unitInfo;

        public PerfSummaryType rollupType;

        public PerfStatsType statsType;

        public int level;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PassiveNodeDeploymentSpec : NodeDeploymentSpec {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateImportSpecParams : OvfManagerCommonParams {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateDescriptorParams : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NodeDeploymentSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KmipServerInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IscsiStatus : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IscsiPortInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostUnresolvedVmfsVolume : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpmiInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFlagInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestRegValueNameSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestProgramSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FaultToleranceConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EvteToVspanPort : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EnvironmentBrowserConfigOptionQuerySpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsVmVnicResourcePoolConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchKeyedOpaqueBlob : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiskChangeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSContactInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortSetting : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterRecommendation : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDrsFaults : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AnswerFileCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskVFlashCacheConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDeviceConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectContent : DynamicData {
        public ManagedObjectReference obj;

        [System.Xml.Serialization.XmlElementAttribute("propSet")]
        public DynamicProperty[] propSet;

        [System.Xml.Serialization.XmlElementAttribute("missingSet")]
        public MissingProperty[] missingSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseFeatureInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVmfsVolume : HostFileSystemVolume {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVffsVolume : HostFileSystemVolume {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSubSpecification : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostProfileConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHostBusAdapter : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSFeatureCapability : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterProfileConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanPolicyChangeBatch : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanNewPolicyBatch : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsUnmapBandwidthSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreExtendSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreExpandSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsDatastoreCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVirtualPMem : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVirtualDeviceSwap : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVirtualDeviceGroups : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineSgxInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineGuestQuiesceSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineGuestMonitoringModeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineDisplayTopology : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineBootOptions : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineBaseIndependentFilterSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualAppLinkInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppEntityConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppCloneSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UsbScanCodeSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum TaskInfoState {
        queued,
        running,
        success,
        error
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TaskFilterSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StoragePlacementSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageIORMConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SessionManagerServiceRequestSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SelectionSet : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ScheduledHardwareUpgradeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SDDCBase : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RetrieveVStorageObjSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ResourcePoolRuntimeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ReplicationConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfilePropertyPath : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PlacementSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerformanceManagerCounterLevelMapping : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NvdimmPMemNamespaceCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NvdimmNamespaceDeleteSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IpRouteProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IpAddressProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVsanInternalSystemCmmdsQuery : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVmfsSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVffsSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVFlashManagerVFlashResourceConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVFlashManagerVFlashCacheConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostSnmpConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostProfileManagerHostToConfigSpecMap : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNvmeDiscoverSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaParamValue : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaIPProperties : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaDiscoveryProperties : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostInternetScsiHbaAuthenticationProperties : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHbaCreateSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFirewallRulesetRulesetSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostAccountSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FcoeConfigFcoeSpecification : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FaultToleranceConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EvteToDvsLacpGroupSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchPortConnection : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchManagerHostDvsFilterSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchManagerHostContainer : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchManagerDvsProductSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatacenterConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSPolicy : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterVmReadiness : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDrsVmConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDrsConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasVmConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterConfigSpecEx : ComputeResourceConfigSpec {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ChangesInfoEventArgument : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmFilterSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VslmTagEntry : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanUpgradeSystemUpgradeStatus : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanUpgradeSystemPreflightCheckResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VsanHostDiskResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmfsConfigOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineMksTicket : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskId : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VStorageObjectAssociations : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserSearchResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class UserPrivilegeResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StoragePerformanceSummary : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ServiceManagerServiceInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ResourceConfigOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfilePolicyMetadata : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileMetadata : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileExpressionMetadata : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProfileDescription : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ProductComponentInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfParseDescriptorResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateImportSpecResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfCreateDescriptorResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseAvailabilityInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LicenseAssignmentManagerLicenseAssignment : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class KernelModuleInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IscsiMigrationDependency : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class IpPoolManagerIpAllocation : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HttpNfcLeaseProbeResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HttpNfcLeaseManifestEntry : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVsanInternalSystemVsanPhysicalDiskDiagnosticsResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVsanInternalSystemVsanObjectOperationResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVsanInternalSystemDeleteVsanObjectsResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostVMotionCompatibility : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostTpmAttestationReport : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNetworkConfigResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostNasVolumeUserInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostImageProfileSummary : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDiagnosticPartitionCreateOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostCertificateManagerCertificateInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostAccessControlEntry : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestRegValueDataSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestListFileInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FileTransferInformation : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionManagerIpAllocationUsage : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EventArgDesc : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchNetworkOffloadSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchManagerCompatibilityResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualPort : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiagnosticManagerLogHeader : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DiagnosticManagerAuditRecordResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatastoreNamespaceManagerDirectoryInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSManagerPhysicalNicsList : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoManagerKmipCryptoKeyStatus : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CryptoManagerHostKeyStatus : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ComplianceResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterHostRecommendation : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class AlarmState : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class WitnessNodeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VmConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineVirtualNuma : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineRelocateSpecDiskLocatorBackingSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineMessage : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineLegacyNetworkSwitchInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineDvxClassInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualHardwareOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskRuleSpec : ClusterRuleInfo {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualDiskAntiAffinityRuleSpec : VirtualDiskRuleSpec {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VimVasaProviderInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppPropertyInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppOvfSectionInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VAppIPAssignmentInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class TypeDescription : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class StorageIOAllocationInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum SharesLevel {
        low,
        normal,
        high,
        custom
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class PerformanceStatisticsDescription : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfManagerCommonParams : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OvfConsumerOstNode : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OpaqueSwitchProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OpaqueNetworkTargetInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class OpaqueNetworkCapability : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectUpdate : DynamicData {
        public ObjectUpdateKind kind;

        public ManagedObjectReference obj;

        [System.Xml.Serialization.XmlElementAttribute("changeSet")]
        public PropertyChange[] changeSet;

        [System.Xml.Serialization.XmlElementAttribute("missingSet")]
        public MissingProperty[] missingSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ObjectSpec : DynamicData {
        public ManagedObjectReference obj;

        public bool skip;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool skipSpecified;

        [System.Xml.Serialization.XmlElementAttribute("selectSet")]
        public SelectionSpec[] selectSet;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NumericRange : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NsxHostVNicProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetworkProfileDnsConfigProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetworkEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetStackInstanceProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class LinkDiscoveryProtocolConfig : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ImportOperationBulkFaultFaultOnImport : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostTpmDigestInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostTpmBootSecurityOptionEventDetails : HostTpmEventDetails {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostScsiTopology : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostMemberHealthCheckResult : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostListSummary : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostLicenseSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostLicenseConnectInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIpRouteTableInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostIoFilterInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHyperThreadScheduleInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHardwareStatusInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostHardwareElementInfo : DynamicData {
        public string name;

        public ElementDescription status;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostGraphicsInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostFileSystemVolume : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestStackInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestScreenInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestNicInfo : DynamicData {
        public string network;

        [System.Xml.Serialization.XmlElementAttribute("ipAddress")]
        public string[] ipAddress;

        public string macAddress;

        public bool connected;

        public int deviceConfigId;

        public NetIpConfigInfo ipConfig;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestInfoNamespaceGenerationInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestInfoCustomizationInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestDiskInfo : DynamicData {
        public string diskPath;

        public long capacity;

        public long freeSpace;

        public string filesystemType;

        [System.Xml.Serialization.XmlElementAttribute("mappings")]
        public GuestInfoVirtualDiskMapping[] mappings;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionTaskTypeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionServerInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionResourceInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionPrivilegeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionOvfConsumerInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionHealthInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionFaultTypeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionEventTypeInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtensionClientInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtSolutionManagerInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtManagedEntityInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ExtExtendedProductInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsHostVNicProfile : DvsVNicProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsHostInfrastructureTrafficResourceAllocation : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum DpmBehavior {
        manual,
        automated
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberConfigSpec : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DistributedVirtualSwitchHostMemberBacking : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatastoreOption : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatastoreEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DatacenterEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVSVmVnicNetworkResourcePool : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DVPortgroupPolicy : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public enum CustomizationNetBIOSMode {
        enableNetBIOSViaDhcp,
        enableNetBIOS,
        disableNetBIOS
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ComputeResourceEventArgument : EntityEventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterGroupInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDpmHostConfigInfo : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasVmSettings : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ClusterDasAdmissionControlPolicy : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualController : VirtualDevice {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostTpmEventDetails : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DvsVNicProfile : ApplyProfile {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class DisabledMethodRequest : DynamicData {
        public string method;

        public string reasonId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class CustomizationIdentitySettings : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class MethodFault : DynamicData {
        public LocalizedMethodFault faultCause;

        [System.Xml.Serialization.XmlElementAttribute("faultMessage")]
        public LocalizableMessage[] faultMessage;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VimFault : MethodFault {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class RuntimeFault : MethodFault {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class SecurityError : RuntimeFault {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NoPermission : SecurityError {
        public ManagedObjectReference @object;

        public string privilegeId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NotAuthenticated : NoPermission {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class InvalidLogin : VimFault {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class InvalidArgument : RuntimeFault {
        public string invalidProperty;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class ManagedObjectNotFound : RuntimeFault {
        public ManagedObjectReference obj;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostDatastoreBrowserSearchResults : DynamicData {
        public ManagedObjectReference datastore;

        public string folderPath;

        [System.Xml.Serialization.XmlElementAttribute("file")]
        public FileInfo[] file;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class FileInfo : DynamicData {
        public string path;

        public string friendlyName;

        public long fileSize;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileSizeSpecified;

        public System.DateTime modification;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modificationSpecified;

        public string owner;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class HostCpuPackage : DynamicData {
        public short index;

        public string vendor;

        public long hz;

        public long busHz;

        public string description;

        [System.Xml.Serialization.XmlElementAttribute("threadId")]
        public short[] threadId;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EventArgument : DynamicData {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class EntityEventArgument : EventArgument {}

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetIpConfigInfo : DynamicData {
        [System.Xml.Serialization.XmlElementAttribute("ipAddress")]
        public NetIpConfigInfoIpAddress[] ipAddress;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class NetIpConfigInfoIpAddress : DynamicData {
        public string ipAddress;

        public int prefixLength;

        public string origin;

        public string state;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class GuestInfoVirtualDiskMapping : DynamicData {
        public int key;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineSnapshotInfo : DynamicData {
        public ManagedObjectReference currentSnapshot;

        [System.Xml.Serialization.XmlElementAttribute("rootSnapshotList")]
        public VirtualMachineSnapshotTree[] rootSnapshotList;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:vim25")]
    public partial class VirtualMachineSnapshotTree : DynamicData {
        public ManagedObjectReference snapshot;

        public ManagedObjectReference vm;

        public string name;

        public string description;
    }
}
