namespace ValviTia.V2D
{
    /// <summary>
    /// Error codes of the virtual disk service that the disk calls of V2D.dll answer with.
    /// </summary>
    public enum VdsErrorCodes : long
    {
        VDS_S_SUCCESS = 0,
        VDS_E_DISK_NOT_ONLINE = 0x80042458,
        VDS_E_DISK_NOT_OFFLINE = 0x80042459,
        VDS_E_OBJECT_NOT_FOUND = 0x80042405,
        VDS_E_ACCESS_DENIED = 0x80070005,
    }
}
