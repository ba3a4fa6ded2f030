// Stand-in for the VMDK builder of DiscUtils (package DiscUtils.Vmdk, not served here): it takes the builder's
// settings, and Build refuses: no VMDK file is written here (choose VHDX or VHD).
using System;
using System.Collections.Generic;

namespace DiscUtils.Vmdk
{
    public enum DiskCreateType
    {
        None = 0,
        MonolithicSparse = 1,
        VmfsSparse = 2,
        MonolithicFlat = 3,
        Vmfs = 4,
        StreamOptimized = 5,
    }

    public sealed class DiskBuilder : DiskImageBuilder
    {
        public DiskCreateType DiskType { get; set; }

        public override IEnumerable<DiskImageFileSpecification> Build(string baseName)
        {
            throw new NotSupportedException("VMDK images (" + DiskType + ") are not written here; choose VHDX or VHD");
        }
    }
}
