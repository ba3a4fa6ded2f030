using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Description of <see cref="VolumeResultBase"/> class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VolumeResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumeResultBase : PollerResultBase
    {
        /// <summary>
        /// Gets or sets the volume descriptor.
        /// </summary>
        /// <value>
        /// The volume descriptor.
        /// </value>
        [DataMember]
        public string VolumeDescriptor { get; set; }

        /// <summary>
        /// Returns a <strong>System.String</strong> that represents this instance.
        /// </summary>
        /// <returns>A <strong>System.String</strong> that represents this instance.</returns>
        public override string ToString()
        {
            // The base text comes last, after this class's fields.
            var baseStr = base.ToString();
            return string.Format("VolumeIdentifier:{0},{1}", this.VolumeDescriptor, baseStr);
        }
    }
}
