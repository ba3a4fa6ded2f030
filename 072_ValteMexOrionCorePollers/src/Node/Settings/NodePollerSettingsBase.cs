/*
 * Settings base for node pollers that stores a collection period in minutes and exposes it as a
 * TimeSpan.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Settings
{
    [Serializable]
    [DataContract(Name = "NodePollerSettingsBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodePollerSettingsBase : PollerSettingsBase
    {
        public NodePollerSettingsBase()
		{

		}

        public NodePollerSettingsBase(int statCollection)
        {
            CollectionPeriod = statCollection;
        }

        [DataMember]
        public int CollectionPeriod { get; set; }

        /// <summary>
        /// Reads CollectionPeriod as minutes: 10 gives a 10-minute span, and the parameterless
        /// constructor's 0 gives TimeSpan.Zero.
        /// </summary>
        public TimeSpan CollectionPeriodSpan => TimeSpan.FromMinutes(CollectionPeriod);
    }
}
