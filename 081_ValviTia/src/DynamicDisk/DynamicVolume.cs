/*
 * Builds a DynamicVolume from a parsed VBLK layout. It copies identity, size, partition type and
 * mount hint from the layout's volume record. It then picks a volume type from the component
 * count, the first component's partition count and that component's layout byte, logging each
 * stage through Utilities.log.
 */
using ValviTia.DynamicDisk.VBLKTYPES;
using System;
using System.Linq;

namespace ValviTia.DynamicDisk
{
    class DynamicVolume
    {
        internal Guid guid;
        internal String type;
        internal ulong volumeNumber;
        internal ulong size;
        internal int partitionType;
        internal string mountLetter;
        /// <summary>
        /// Set to SIMPLE, STRIPED, SPANNED, RAID5 or MIRRORED, or left null when a multi-partition
        /// component's layout byte is not 1, 2 or 3.
        /// </summary>
        internal string volumeType;

        internal static DynamicVolume ParseLayout(VblkLayout layout)
        {
            Utilities.log("Parsing dynamic volume...");
            // partitionType falls back to 999 when the record has no partition type bytes;
            // otherwise only the first byte is kept.
            DynamicVolume volume = new DynamicVolume()
            {
                guid = layout.Volume.guid,
                type = layout.Volume.type,
                volumeNumber = layout.Volume.volumeNumber,
                size = layout.Volume.size,
                partitionType = layout.Volume.partitionType == null ? 999 : layout.Volume.partitionType[0],
                mountLetter = layout.Volume.mountHint,
            };
            Utilities.log("Dynamic volume parsed successfully. Now checking number of components...");

            ulong numberOfComponents = layout.Volume.numberOfComponents;

            if (numberOfComponents == 1)
            {
                Utilities.log("One component found.");

                // Only the first component is examined; an empty list yields null here.
                ComponentVblk component = layout.ComponentList.FirstOrDefault();

                if (component == null)
                {
                    Utilities.log("Component is null. Volume will be handled as a Simple Volume.");
                    volume.volumeType = "SIMPLE";
                }
                else
                {
                    // Starts at 0 so that a missing layout array matches no switch case and leaves
                    // volumeType unset.
                    int componentLayout = 0;
                    if (component.layout != null)
                    {
                        Utilities.log("Component layout retrieved successfully.");
                        componentLayout = component.layout[0];
                    }

                    ulong numberOfPartition = component.numberOfPartitions;

                    // One partition means SIMPLE whatever the layout byte says.
                    if (numberOfPartition == 1)
                    {
                        volume.volumeType = "SIMPLE";
                    }

                    else
                    {
                        // For example, layout byte 2 with three partitions gives SPANNED.
                        switch (componentLayout)
                        {
                            case 1:
                                volume.volumeType = "STRIPED";
                                break;

                            case 2:
                                volume.volumeType = "SPANNED";
                                break;

                            case 3:
                                volume.volumeType = "RAID5";
                                break;
                        }
                    }
                }

            }
            else
            {
                // Any component count other than one, including zero, is classed as MIRRORED.
                volume.volumeType = "MIRRORED";
            }

            return volume;
        }
    }
}
