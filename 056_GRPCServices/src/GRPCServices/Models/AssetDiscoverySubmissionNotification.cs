/*
 * Carries the outcome of an asset discovery submission for one appliance: whether the job was
 * invalid, which assets to resend, and a connection error code.
 */
using GRPCServices.Common;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace GRPCServices.Models
{
    public class AssetDiscoverySubmissionNotification
    {
        [DataMember]
        public Int64 ApplianceId { get; set; }
        [DataMember]
        public bool InvalidJob { get; set; }
        [DataMember]
        public List<AssetResendList> AssetResendList { get; set; }
        [DataMember]
        public ConnectionErrorCodes ErrorCode { get; set; }

        /// <summary>
        /// Starts the resend list empty rather than null; the public setter can still replace it.
        /// </summary>
        public AssetDiscoverySubmissionNotification()
        {
            AssetResendList = new List<AssetResendList>();
        }
    }
}
