/*
 * Node statistics settings that only fix the default collection period.
 */
using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Node.Settings
{
    [Serializable]
    [DataContract(Name = "NodeStatisticsPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class NodeStatisticsPollerSettings : NodePollerSettingsBase
    {
        /// <summary>
        /// Passed to the base as CollectionPeriod, so a new instance has a 10-minute
        /// CollectionPeriodSpan.
        /// </summary>
        public const int DefaultStatCollection = 10;

        public NodeStatisticsPollerSettings() : base(DefaultStatCollection)
		{

		}
    }
}
