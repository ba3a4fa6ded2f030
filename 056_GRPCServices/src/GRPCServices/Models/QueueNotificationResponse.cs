/*
 * Groups an appliance ID with two optional notification results, one for task submission and one
 * for asset discovery, behind plain get/set properties over private fields. Neither notification
 * is created here, so either property reads as null until a caller assigns it.
 */
using System;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class QueueNotificationResponse
    {
        /// <summary>
        /// Backing field for ApplianceId; none of the properties add checks or conversion.
        /// </summary>
        private Int64 applianceId;
        private TaskSubmitNotification taskSubmitNotification;
        private AssetDiscoverySubmissionNotification assetDiscoverySubmissionNotification;

        [DataMember]
        public Int64 ApplianceId
        {
            get
            {
                return applianceId;
            }

            set
            {
                applianceId = value;
            }
        }
        [DataMember]
        public TaskSubmitNotification TaskSubmitNotificationResponse
        {
            get
            {
                return taskSubmitNotification;
            }

            set
            {
                taskSubmitNotification = value;
            }
        }
        [DataMember]
        public AssetDiscoverySubmissionNotification AssetDiscoverySubmissionNotificationResponse
        {
            get
            {
                return assetDiscoverySubmissionNotification;
            }

            set
            {
                assetDiscoverySubmissionNotification = value;
            }
        }
    }
}
