/*
 * Maps a GPT partition type GUID to a readable label. The switch compares the GUID's lowercase
 * string form against the constant strings below, so any GUID not listed gets the unknown label.
 */
using System;

namespace ValviTia.Utility
{
    public class GptPartitionType
    {
        #region GPT Partition IDs
        public const string PARTITION_BASIC_DATA_GUID = "ebd0a0a2-b9e5-4433-87c0-68b6b72699c7";
        public const string PARTITION_ENTRY_UNUSED_GUID = "00000000-0000-0000-0000-000000000000";
        public const string PARTITION_SYSTEM_GUID = "c12a7328-f81f-11d2-ba4b-00a0c93ec93b";
        public const string PARTITION_MSFT_RESERVED_GUID = "e3c9e316-0b5c-4db8-817d-f92df00215ae";
        public const string PARTITION_LDM_METADATA_GUID = "5808c8aa-7e8f-42e0-85d2-e1e90434cfb3";
        public const string PARTITION_LDM_DATA_GUID = "af9b60a0-1431-4f62-bc68-3311714a69ad";
        public const string PARTITION_MSFT_RECOVERY_GUID = "de94bba4-06d1-4d40-a16a-bfd50179d6ac";
        #endregion

        public static string GetGptPartitionStyle(Guid PartitionStyleGuid)
        {
            // Guid.ToString() gives the hyphenated 36-character form, and ToLower makes it match
            // the lowercase constants, so every constant must keep that exact format or its case
            // can never be hit.
            switch (PartitionStyleGuid.ToString().ToLower())
            {
                case PARTITION_BASIC_DATA_GUID: return "BASIC DATA PARTITION";
                case PARTITION_ENTRY_UNUSED_GUID: return "NO PARTITION";
                case PARTITION_SYSTEM_GUID: return "EFI PARTITION";
                case PARTITION_MSFT_RESERVED_GUID: return "MICROSOFT RESERVED PARTITION";
                case PARTITION_LDM_METADATA_GUID: return "LDM METADATA PARTITION";
                case PARTITION_LDM_DATA_GUID: return "LDM DATA PARTITION";
                case PARTITION_MSFT_RECOVERY_GUID: return "MICROSOFT RECOVERY PARTITION";

                // Any GUID outside the listed constants lands here rather than throwing.
                default: return "UNKWOWN PARTITION";
            }
        }
    }
}
