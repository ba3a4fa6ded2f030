namespace HotFix
{
    /// <summary>
    /// Flags of MoveFileEx.
    /// </summary>
    enum MoveFileFlags : uint
    {
        MOVEFILE_REPLACE_EXISTING = 0x00000001,
        MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004
    }
}
