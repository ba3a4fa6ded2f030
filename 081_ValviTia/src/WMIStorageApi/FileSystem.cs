/*
 * Maps a file system name to itself when it exactly matches one of five known names (ExFAT, FAT,
 * FAT32, NTFS or ReFS), and to a fixed fallback string otherwise.
 */
using System;
using System.Management;
using System.Xml.Serialization;



namespace ValviTia.WMIStorageApi
{
    public class FileSystem
    {
        public const String ExFAT = "ExFAT";
        public const String FAT = "FAT";
        public const String FAT32 = "FAT32";
        public const String NTFS = "NTFS";
        public const String ReFS = "ReFS";

        public static string GetValue(string filesystem)
        {
            switch (filesystem)
            {
                case ExFAT:
                    return ExFAT;
                case FAT:
                    return FAT;
                case FAT32:
                    return FAT32;
                case NTFS:
                    return NTFS;
                case ReFS:
                    return ReFS;
                default:
                    // Matching is exact and case-sensitive, so "ntfs", an empty string or null all
                    // land here.
                    return "UNK";
            }
        }

    }

}
