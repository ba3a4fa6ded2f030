/*
 * Comparison helpers that let a sort place ESX directory entries before file entries.
 */
using System;
using Cyleno.Backup.EsxManager;

namespace Cyleno.Backup.FileRestore
{
    public static class SSortHelper
    {
        public static bool IsDirectory(this ESXFileSystemInfo info)
        {
            return info.Type == FileSystemType.DirectoryType;
        }

        /// <summary>
        /// Decides only mixed pairs, returning true with -1 when info1 is the directory and 1 when
        /// info2 is. Two directories or two files return false and leave result untouched.
        /// </summary>
        public static bool TryCompare(ESXFileSystemInfo info1, ESXFileSystemInfo info2, ref int result)
        {
            if ( IsDirectory(info1) ^ IsDirectory(info2) )
            {
                result = IsDirectory(info1) ? -1 : 1;
                return true;
            }
            return false;
        }

        public static bool TryCompareWithName(ESXFileSystemInfo info1, ESXFileSystemInfo info2, ref int result)
        {
            // Two directories are ordered by name, ignoring case and culture, e.g. "Docs" against
            // "bin" gives a positive result. Mixed pairs fall through to directory-first ordering,
            // and two files still return false for the caller to decide.
            if ( IsDirectory(info1) && IsDirectory(info2) )
            {
                result = string.Compare(info1.Name, info2.Name, StringComparison.InvariantCultureIgnoreCase);
                return true;
            }
            return TryCompare(info1, info2, ref result);
        }
    }
}
