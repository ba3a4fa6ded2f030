using System;

namespace ValteMex.VIM.Common
{
    //
    // This enum is used for type conversions during identifier constructions and decomposition
    // NOTE: DO NOT alter the order here! Doing so will break existing identifiers
    //
    public enum VimEntityType
    {
        VCenter = 0,
        DataCenter,
        Cluster,
        ResourcePool,
        Host,
        VirtualMachine,
        DataStore,
        DiskFile
    }
    public enum VimManagedStatus
    {
        Unknown,
        Up,
        Down,
        Warning,
        Critical = 14,
        Undefined = 17,
        NotLicensed = 28

    }

    [Flags]
    public enum VimManagedStatusFlagged
    {
        Unknown = 0x1,
        Up = 0x2,
        Down = 0x4,
        Warning = 0x8,
        Critical = 0x10,
        Undefined = 0x20,
        NotLicensed = 0x40
    }

    public enum VirtualizationPlatform
    {
        Unknown = 0,
        Evteto,
        HyperV,
    }
}
