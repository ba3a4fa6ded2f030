/*
 * Holds a numeric status returned by a WMI storage method and turns it into readable text through
 * a switch over the known codes. The text is computed on every read of description, so it always
 * follows the current value of code.
 */
using System;
using System.Linq;

namespace ValviTia.WMIStorageApi.WMIStorageClasses
{
    /// <summary>
    /// Returns the result from WMI
    /// </summary>
    public class WMI_ReturnValue
    {
        /// <summary>
        /// The WMI function output.
        /// </summary>
        public uint code;

        /// <summary>
        /// Describes the WMI output
        /// </summary>
        public String description
        {
            // Only the codes listed below have their own text; any other uint, such as 8 or 41013,
            // falls through to the default message.
            get
            {
                // code is a uint, so every value from 0 upward
                // maps straight to a case label below.
                switch (code)
                {
                    // Codes 0 through 7 cover generic outcomes, and 0 is the only success value.
                    case 0: return "Success";
                    case 1: return "Not Supported";
                    case 2: return "Unspecified Error";
                    case 3: return "Timeout";
                    case 4: return "Failed";
                    case 5: return "Invalid Parameter";
                    case 6: return "Disk is in use";
                    case 7: return "This command is not supported on x86 running in x64 environment.";
                    // 0x1001 is 4097 in decimal; writing it in hex does not change which value
                    // matches.
                    case 0x1001: return "Size Not Supported";
                    // The 40000 codes hold general storage errors; case order has no effect on
                    // matching, so 40005 appearing before 40004 does not matter.
                    case 40000: return "Not enough free space";
                    case 40001: return "Access Denied";
                    case 40002: return "There are not enough resources to complete the operation.";
                    case 40003: return "Cache out of date";
                    case 40005: return "You must specify a size by using either the Size or the UseMaximumSize parameter.You can specify only one of these parameters at a time.";
                    case 40004: return "An unexpected I/O error has occured";
                    // 40018 and 41018 return identical text, as do 41012 and 41016, so the
                    // description alone cannot tell these codes apart.
                    case 40018: return "The specified object is managed by the Microsoft Failover Clustering component.The disk must be in cluster maintenance mode and the cluster resource status must be online to perform this operation.";
                    // Codes from 41000 to 41019 describe disk and partition conditions.
                    case 41000: return "The disk has not been initialized.";
                    case 41001: return "The disk has already been initialized.";
                    case 41002: return "The disk is read only.";
                    case 41003: return "The disk is offline.";
                    case 41004: return "The disk's partition limit has been reached.";
                    case 41005: return "The specified partition alignment is not valid.It must be a multiple of the disk's sector size.";
                    case 41006: return "A parameter is not valid for this type of partition.";
                    case 41007: return "Cannot clear with OEM partitions present. To clear OEM partitions, use the RemoveOEM flag.";
                    case 41008: return "Cannot clear with data partitions present.To clear data partitions, use the RemoveData flag.";
                    case 41009: return "Operation not supported on a critical disk.";
                    case 41010: return "The specified partition type is not valid.";
                    case 41011: return "Only the first 2 TB are usable on MBR disks.";
                    case 41012: return "The specified offset is not valid.";
                    case 41014: return "The disk is not large enough to support a GPT partition style.";
                    case 41015: return "There is no media in the device.";
                    case 41016: return "The specified offset is not valid.";
                    case 41017: return "The specified partition layout is invalid.";
                    case 41018: return "The specified object is managed by the Microsoft Failover Clustering component.The disk must be in cluster maintenance mode and the cluster resource status must be online to perform this operation.";
                    case 41019: return "The specified object is managed by the Microsoft Failover Clustering component.The disk must be removed from the cluster to perform this operation.";
                    // The 42000 codes concern access paths and system or critical partitions.
                    case 42002: return "The requested access path is already in use.";
                    case 42004: return "Cannot assign access paths to hidden partitions.";
                    case 42007: return "The access path is not valid.";
                    case 42010: return "The operation is not allowed on a system or critical partition.";
                    // The 43000 codes concern formatting: cluster sizes, file systems and
                    // read-only drives.
                    case 43000: return "The specified cluster size is invalid";
                    case 43001: return "The specified file system is not supported";
                    case 43002: return "The volume cannot be quick formatted";
                    case 43003: return "The number of clusters exceeds 32 bits";
                    case 43004: return "The specified UDF version is not supported";
                    case 43005: return "The cluster size must be a multiple of the disk's physical sector size";
                    case 43006: return "Cannot perform the requested operation when the drive is read only";
                    // Any code missing from the list, including the gap from 40006 to 40017, gets
                    // this fallback text instead of an exception.
                    default: return "Unknown Error - Not Recognized.";
                }
            }
        }
    }
}
