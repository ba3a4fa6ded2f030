using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    /// <summary>
    /// Description of <see cref="VolumeWmiStatusResult"/> class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "VolumeWmiStatusResult",  Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumeWmiStatusResult : VolumeStatusResultBase
    {
        /// <summary>
        /// Copies <see cref="BasicMemoryResult"/> to instance of <see cref="VolumeWmiStatusResult"/> class
        /// </summary>
        /// <param name="volumeDescriptor">The volume descriptor.</param>
        /// <param name="memResult">The memory result.</param>
        /// <returns></returns>
        public static VolumeWmiStatusResult CopyFromMemoryResult(string volumeDescriptor, BasicMemoryResult memResult)
        {
            // Only the outcome is copied from the memory result; the memory values themselves are
            // not carried over.
            var result = new VolumeWmiStatusResult()
                {
                    VolumeDescriptor = volumeDescriptor,
                    Outcome = memResult.Outcome
                };
            // Status stays at its default of false unless the outcome is Success.
            if (result.Outcome == ResultState.Success)
            {
                result.Status = true;
            }
            return result;
        }
    }
}
