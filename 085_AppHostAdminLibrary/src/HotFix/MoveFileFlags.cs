namespace HotFix
{
    /// <summary>
    /// Flags of MoveFileEx.
    /// </summary>
    enum MoveFileFlags : uint
    {
        MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004
    }
}
