using System;
using System.Runtime.Serialization;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Description of <see cref="VolumeStatusResultBase"/> class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VolumeStatusResultBase", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumeStatusResultBase : VolumeResultBase
    {
        /// <summary>
        /// Gets or sets the volume status.
        /// </summary>
        /// <value>
        /// The volume status.
        /// </value>
        [DataMember]
        public bool Status { get; set; }

        /// <summary>
        /// Returns a <strong>System.String</strong> that represents this instance.
        /// </summary>
        /// <returns>A <strong>System.String</strong> that represents this instance.</returns>
        public override string ToString()
        {
            // The status is shown first, followed by the descriptor and base text.
            var baseStr = base.ToString();
            return string.Format("VolumeStatus:{0},{1}", Status,  baseStr);
        }
    }
}
