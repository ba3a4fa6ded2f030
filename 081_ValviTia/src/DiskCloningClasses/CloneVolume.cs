using System;
using System.Collections.Generic;
using ValviTia.CBT;

namespace DiskCloningClasses
{
    /// <summary>
    /// A source volume of a backup or clone: where it lies on its disk, its shadow copy, and its
    /// change-tracking handle and bitmap files.
    /// </summary>
    public class CloneVolume
    {
        public string Path;
        public int VolumeIndex;
        public NativeMethods.DiskExtent SourceExtent;
        public List<NativeMethods.DiskExtent> Extents;
        public Guid SnapshotId;
        public VssSnapshotProperties SnapshotProperties;
        public IntPtr cbtVolHandle;
        public CBT_STATUS cbtStatus;
        public string bitmapPathPrefix;
        public string bitmapPath;
        public string logmapPath;
        public string previousBitmapPath;
        public string previousLogmapPath;
    }
}
