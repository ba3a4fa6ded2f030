using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Description of <see cref="VolumeDetailsResultBase"/> class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VolumeDetailsResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumeDetailsResultBase : VolumeResultBase
    {
        /// <summary>
        /// Gets or sets the type of the volume.
        /// </summary>
        /// <value>
        /// The type of the volume.
        /// </value>
        [DataMember]
        public String VolumeType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether volume found.
        /// </summary>
        /// <value>
        ///   <c>true</c> if volume found; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool VolumeFound { get; set; }

        /// <summary>
        /// Gets or sets the new volume descriptor. This value is different from the one on the base
        /// only in case of volume discovery
        /// </summary>
        /// <value>
        /// The new volume descriptor.
        /// </value>
        [DataMember]
        public string NewVolumeDescriptor { get; set; }

        /// <summary>
        /// Returns a <strong>System.String</strong> that represents this instance.
        /// </summary>
        /// <returns>A <strong>System.String</strong> that represents this instance.</returns>
        public override string ToString()
        {
            // This class's fields come first, and the base descriptor and outcome text are
            // appended after them.
            var baseStr = base.ToString();
            return string.Format("VolumeType:{0},VolumeFound:{1},NewVolumeDescriptor:{2},{3}", VolumeType,VolumeFound,NewVolumeDescriptor, baseStr);
        }
    }
}
