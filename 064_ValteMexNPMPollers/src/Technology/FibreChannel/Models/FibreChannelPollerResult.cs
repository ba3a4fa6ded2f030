/*
 * Carries one Fibre Channel poll's output: the finish time plus keyed dictionaries of units,
 * ports, sensors, revisions and VSANs, all marked as data members for serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ValteMex.NPM.Common.Models;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.NPM.Pollers.Technology.FibreChannel.Models
{
    [Serializable]
    [DataContract(Name = "FibreChannelPollerResult", Namespace = "http://schemas.valtemex.com/2008/NPM")]
    public class FibreChannelPollerResult : PollerResultBase
    {
        /// <summary>
        /// Creates every dictionary up front, so pollers can call Add directly; a poller that does
        /// not read a table leaves its dictionary empty rather than null.
        /// </summary>
        public FibreChannelPollerResult()
        {
            Units = new Dictionary<string, FCUnit>();
            Ports = new Dictionary<string, FCPort>();
            Sensors = new Dictionary<string, FCSensor>();
            Revisions = new Dictionary<string, FCRevision>();
            VSANs = new Dictionary<string, VSAN>();
        }

        #region ISerializable

        /// <summary>
        /// Set by pollers only when all reads succeed; otherwise it keeps the default DateTime.
        /// </summary>
        [DataMember]
        public DateTime PollingFinished { get; set; }
        [DataMember]
        public Dictionary<string, FCUnit> Units { get; set; }
        [DataMember]
        public Dictionary<string, FCPort> Ports { get; set; }
        [DataMember]
        public Dictionary<string, FCSensor> Sensors { get; set; }
        [DataMember]
        public Dictionary<string, FCRevision> Revisions { get; set; }
        [DataMember]
        public Dictionary<string, VSAN> VSANs { get; set; }

        #endregion
    }
}
