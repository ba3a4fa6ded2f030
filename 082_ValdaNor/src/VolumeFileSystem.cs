using System.Runtime.CompilerServices;
using DiscUtils;

namespace ValdaNor
{
    /// <summary>
    /// The file system found on a volume ("NTFS", "FAT", "EXT", "XFS", "SWAP", "MRS", "UNK"), kept
    /// with the volume for the copy code; null until set.
    /// </summary>
    public static class VolumeFileSystem
    {
        private static readonly ConditionalWeakTable<VolumeInfo, string[]> names = new ConditionalWeakTable<VolumeInfo, string[]>();
        private static readonly ConditionalWeakTable<VolumeInfo, string[]>.CreateValueCallback empty = v => new string[1];

        extension(VolumeInfo volume)
        {
            public string FileSystem
            {
                get { return names.GetValue(volume, empty)[0]; }
                set { names.GetValue(volume, empty)[0] = value; }
            }
        }
    }
}
