namespace VimApi {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    
    
    /// <remarks/>
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public event VStorageObjectDeleteSnapshotEx_TaskCompletedEventHandler VStorageObjectDeleteSnapshotEx_TaskCompleted;

        /// <remarks/>
        public event RevertVStorageObjectEx_TaskCompletedEventHandler RevertVStorageObjectEx_TaskCompleted;

        /// <remarks/>
        public event HostCreateDisk_TaskCompletedEventHandler HostCreateDisk_TaskCompleted;

        /// <remarks/>
        public event HostRegisterDiskCompletedEventHandler HostRegisterDiskCompleted;

        /// <remarks/>
        public event HostExtendDisk_TaskCompletedEventHandler HostExtendDisk_TaskCompleted;

        /// <remarks/>
        public event HostInflateDisk_TaskCompletedEventHandler HostInflateDisk_TaskCompleted;

        /// <remarks/>
        public event HostRenameVStorageObjectCompletedEventHandler HostRenameVStorageObjectCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageInfrastructureObjectPolicyCompletedEventHandler HostRetrieveVStorageInfrastructureObjectPolicyCompleted;

        /// <remarks/>
        public event HostDeleteVStorageObject_TaskCompletedEventHandler HostDeleteVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectCompletedEventHandler HostRetrieveVStorageObjectCompleted;

        /// <remarks/>
        public event HostRetrieveVStorageObjectStateCompletedEventHandler HostRetrieveVStorageObjectStateCompleted;

        /// <remarks/>
        public event HostListVStorageObjectCompletedEventHandler HostListVStorageObjectCompleted;

        /// <remarks/>
        public event HostCloneVStorageObject_TaskCompletedEventHandler HostCloneVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostRelocateVStorageObject_TaskCompletedEventHandler HostRelocateVStorageObject_TaskCompleted;

        /// <remarks/>
        public event HostSetVStorageObjectControlFlagsCompletedEventHandler HostSetVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event HostClearVStorageObjectControlFlagsCompletedEventHandler HostClearVStorageObjectControlFlagsCompleted;

        /// <remarks/>
        public event HostReconcileDatastoreInventory_TaskCompletedEventHandler HostReconcileDatastoreInventory_TaskCompleted;

        /// <remarks/>
        public event HostScheduleReconcileDatastoreInventoryCompletedEventHandler HostScheduleReconcileDatastoreInventoryCompleted;

        /// <remarks/>
        public event HostVStorageObjectCreateSnapshot_TaskCompletedEventHandler HostVStorageObjectCreateSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectDeleteSnapshot_TaskCompletedEventHandler HostVStorageObjectDeleteSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectRetrieveSnapshotInfoCompletedEventHandler HostVStorageObjectRetrieveSnapshotInfoCompleted;

        /// <remarks/>
        public event HostVStorageObjectCreateDiskFromSnapshot_TaskCompletedEventHandler HostVStorageObjectCreateDiskFromSnapshot_TaskCompleted;

        /// <remarks/>
        public event HostVStorageObjectRevert_TaskCompletedEventHandler HostVStorageObjectRevert_TaskCompleted;
    }
}
