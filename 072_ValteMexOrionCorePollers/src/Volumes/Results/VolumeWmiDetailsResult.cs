using System;
using System.Runtime.Serialization;
using ValteMex.Logging;
using ValteMex.Orion.Core.Pollers.Memory;
using ValteMex.Orion.Pollers.Framework;

namespace ValteMex.Orion.Core.Pollers.Volumes.Results
{
    [Serializable]

    [DataContract(Name = "VolumeWmiDetailsResult", Namespace = "http://schemas.valtemex.com/2008/Orion")]
    public class VolumeWmiDetailsResult:VolumeDetailsResultBase
    {

        protected static readonly Log log = new Log();

        /// <summary>
        /// Change in Volume detected if new and old VolumeDescriptor is not same
        /// WMI will update the VolumeDescriptor if the volume is not found
        /// </summary>

        public bool HasVolumeChanged()
        {
            log.DebugFormat("Wmi HasVolumeChanged OldDescriptor:{0},NewVolumeDescriptor:{1}", VolumeDescriptor,
                            NewVolumeDescriptor);
            // Ordinal string comparison first; two nulls count as equal, so no change is reported.
            var result = (!String.Equals(VolumeDescriptor, NewVolumeDescriptor));
            if (result) //if the descriptors don't match any more
            {
                try
                {
                    //the VolDesc match only if the caption and the volume name match (and device instance id if present)
                    if (!String.IsNullOrEmpty(VolumeDescriptor) && !String.IsNullOrEmpty(NewVolumeDescriptor))
                    {
                        var wmiVolumeIdentifier = WmiVolumeIdentifier.From(VolumeDescriptor);
                        var newWmiVolumeIdentifier = WmiVolumeIdentifier.From(NewVolumeDescriptor);

                        // Descriptors that differ as text may still name the same volume when
                        // their parsed identifiers are equal.
                        result = !wmiVolumeIdentifier.Equals(newWmiVolumeIdentifier);
                    }
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error Decoding Volume Descriptors OldDescriptor:{0},NewVolumeDescriptor:{1} exception:{2}", VolumeDescriptor,
                                NewVolumeDescriptor, ex.ToString());
                }
            }
            return result;
        }
        
        /// <summary>
        /// Old and new descriptors are set to the same value, so HasVolumeChanged returns false on
        /// a fresh copy.
        /// </summary>
        public static VolumeWmiDetailsResult CopyFromMemoryResult(string volumeDescriptor, string volumeType, BasicMemoryResult memResult)
        {
            var result = new VolumeWmiDetailsResult
                             {
                                 NewVolumeDescriptor = volumeDescriptor,
                                 VolumeDescriptor = volumeDescriptor,
                                 VolumeType = volumeType,
                                 Outcome = memResult.Outcome,
                                 Error = memResult.Error
                             };
            // VolumeFound is only set for a successful memory result; otherwise it keeps its
            // default.
            if (result.Outcome == ResultState.Success)
            {
                result.VolumeFound = true;
            }


            return result;
        }
    }
}
