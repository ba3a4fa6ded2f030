using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Cpu.Settings
{
    /// <summary>
    /// Definition of CPU poller settings.
    /// </summary>
	[DataContract(Name = "CpuPollerSettings", Namespace = "http://schemas.valtemex.com/2008/Orion")]
	[Serializable]
    public class CpuPollerSetting : PollerSettingsBase
    {
        /// <summary>
        /// Definition of default CPU statistic period in minutes.
        /// </summary>
        public const int DefaultStatCollection = 10;

        /// <summary>
        /// Initializes CpuPollerSetting object.
        /// </summary>
        public CpuPollerSetting() : this(DefaultStatCollection)
        {
        }

        /// <summary>
        /// Initializes CpuPollerSetting object.
        /// </summary>
        /// <param name="statCollection">statCollection</param>
        public CpuPollerSetting(int statCollection)
        {
            // No range check is made; zero or a negative value passes through and yields a zero or
            // negative span.
            StatCollection = statCollection;
        }

        /// <summary>
        /// Gets or sets CPU statistic period in minutes.
        /// </summary>
        /// <value>The statistic collection.</value>
        [DataMember]
        public int StatCollection { get; set; }

        /// <summary>
        /// Gets the CPU statistic period as a time span.
        /// </summary>
        /// <value>The statistic collection span.</value>
        public TimeSpan StatCollectionSpan { get { return TimeSpan.FromMinutes(StatCollection); } }
        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The span formats as a TimeSpan, so the default of 10 minutes prints as 00:10:00.
            return $"StatCollectionSpan:{StatCollectionSpan}";
        }
    }
}
