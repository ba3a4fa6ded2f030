/*
 * Declares public completion events on the SOAP client class VimService for datastore, VMFS
 * volume, date-time and disk partition operations. Each event has its own delegate type named
 * after its operation, so a caller subscribes to one operation's completion without receiving the
 * others. No handler is attached by default: each field-like event stays null until one is added
 * with +=.
 */
namespace VimApi {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public event QueryVmfsDatastoreExtendOptionsCompletedEventHandler QueryVmfsDatastoreExtendOptionsCompleted;

        public event QueryVmfsDatastoreExpandOptionsCompletedEventHandler QueryVmfsDatastoreExpandOptionsCompleted;

        public event ExtendVmfsDatastoreCompletedEventHandler ExtendVmfsDatastoreCompleted;

        public event EnableClusteredVmdkSupportCompletedEventHandler EnableClusteredVmdkSupportCompleted;

        public event DisableClusteredVmdkSupportCompletedEventHandler DisableClusteredVmdkSupportCompleted;

        public event ExpandVmfsDatastoreCompletedEventHandler ExpandVmfsDatastoreCompleted;

        /// <summary>
        /// Datastore creation has a separate event per datastore kind (NAS, local, VVol), each with
        /// its own delegate type.
        /// </summary>
        public event CreateNasDatastoreCompletedEventHandler CreateNasDatastoreCompleted;

        public event CreateLocalDatastoreCompletedEventHandler CreateLocalDatastoreCompleted;

        public event CreateVvolDatastoreCompletedEventHandler CreateVvolDatastoreCompleted;

        public event RemoveDatastoreCompletedEventHandler RemoveDatastoreCompleted;

        public event SetMaxQueueDepthCompletedEventHandler SetMaxQueueDepthCompleted;

        public event QueryMaxQueueDepthCompletedEventHandler QueryMaxQueueDepthCompleted;

        /// <summary>
        /// The _Task suffix belongs to the operation name and appears in both the event and its
        /// delegate type.
        /// </summary>
        public event RemoveDatastoreEx_TaskCompletedEventHandler RemoveDatastoreEx_TaskCompleted;

        public event ConfigureDatastorePrincipalCompletedEventHandler ConfigureDatastorePrincipalCompleted;

        public event QueryUnresolvedVmfsVolumesCompletedEventHandler QueryUnresolvedVmfsVolumesCompleted;

        public event ResignatureUnresolvedVmfsVolume_TaskCompletedEventHandler ResignatureUnresolvedVmfsVolume_TaskCompleted;

        /// <summary>
        /// The date-time events cover configuration, time zone listing, reading and setting the
        /// time, refresh and a time service test.
        /// </summary>
        public event UpdateDateTimeConfigCompletedEventHandler UpdateDateTimeConfigCompleted;

        public event QueryAvailableTimeZonesCompletedEventHandler QueryAvailableTimeZonesCompleted;

        public event QueryDateTimeCompletedEventHandler QueryDateTimeCompleted;

        public event UpdateDateTimeCompletedEventHandler UpdateDateTimeCompleted;

        public event RefreshDateTimeSystemCompletedEventHandler RefreshDateTimeSystemCompleted;

        public event TestTimeServiceCompletedEventHandler TestTimeServiceCompleted;

        /// <summary>
        /// The partition events, from here to the end of the class, follow the same per-operation
        /// delegate pattern.
        /// </summary>
        public event QueryAvailablePartitionCompletedEventHandler QueryAvailablePartitionCompleted;

        public event SelectActivePartitionCompletedEventHandler SelectActivePartitionCompleted;

        public event QueryPartitionCreateOptionsCompletedEventHandler QueryPartitionCreateOptionsCompleted;
    }
}
