namespace VimApi {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event DetachTagFromVStorageObjectCompletedEventHandler DetachTagFromVStorageObjectCompleted;

        /// <remarks/>
        public event ListVStorageObjectsAttachedToTagCompletedEventHandler ListVStorageObjectsAttachedToTagCompleted;

        /// <remarks/>
        public event ListTagsAttachedToVStorageObjectCompletedEventHandler ListTagsAttachedToVStorageObjectCompleted;


        /// <remarks/>
        public event ReconcileDatastoreInventory_TaskCompletedEventHandler ReconcileDatastoreInventory_TaskCompleted;

        /// <remarks/>
        public event ScheduleReconcileDatastoreInventoryCompletedEventHandler ScheduleReconcileDatastoreInventoryCompleted;

        /// <remarks/>
        public event VStorageObjectCreateSnapshot_TaskCompletedEventHandler VStorageObjectCreateSnapshot_TaskCompleted;

        /// <remarks/>
        public event DeleteSnapshot_TaskCompletedEventHandler DeleteSnapshot_TaskCompleted;

        /// <remarks/>
        public event RetrieveSnapshotInfoCompletedEventHandler RetrieveSnapshotInfoCompleted;

        /// <remarks/>
        public event CreateDiskFromSnapshot_TaskCompletedEventHandler CreateDiskFromSnapshot_TaskCompleted;

        /// <remarks/>
        public event RevertVStorageObject_TaskCompletedEventHandler RevertVStorageObject_TaskCompleted;

        /// <remarks/>
        public event RetrieveSnapshotDetailsCompletedEventHandler RetrieveSnapshotDetailsCompleted;

        /// <remarks/>
        public event VstorageObjectVCenterQueryChangedDiskAreasCompletedEventHandler VstorageObjectVCenterQueryChangedDiskAreasCompleted;

        /// <remarks/>
        public event DeleteVStorageObjectEx_TaskCompletedEventHandler DeleteVStorageObjectEx_TaskCompleted;

        /// <remarks/>
        public event VCenterUpdateVStorageObjectMetadataEx_TaskCompletedEventHandler VCenterUpdateVStorageObjectMetadataEx_TaskCompleted;


        /// <remarks/>
        public event CreateFilterCompletedEventHandler CreateFilterCompleted;

        /// <remarks/>
        public event RetrievePropertiesCompletedEventHandler RetrievePropertiesCompleted;

        /// <remarks/>
        public event CheckForUpdatesCompletedEventHandler CheckForUpdatesCompleted;

        /// <remarks/>
        public event WaitForUpdatesCompletedEventHandler WaitForUpdatesCompleted;

        /// <remarks/>
        public event CancelWaitForUpdatesCompletedEventHandler CancelWaitForUpdatesCompleted;

        /// <remarks/>
        public event WaitForUpdatesExCompletedEventHandler WaitForUpdatesExCompleted;

        /// <remarks/>
        public event RetrievePropertiesExCompletedEventHandler RetrievePropertiesExCompleted;

        /// <remarks/>
        public event ContinueRetrievePropertiesExCompletedEventHandler ContinueRetrievePropertiesExCompleted;

        /// <remarks/>
        public event CancelRetrievePropertiesExCompletedEventHandler CancelRetrievePropertiesExCompleted;

        /// <remarks/>
        public event CreatePropertyCollectorCompletedEventHandler CreatePropertyCollectorCompleted;

        /// <remarks/>
        public event DestroyPropertyCollectorCompletedEventHandler DestroyPropertyCollectorCompleted;
    }
}
