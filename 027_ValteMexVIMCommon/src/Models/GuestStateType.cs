/*
 * Two enums with explicit numeric values for guest run states and connection states; pinning the
 * values means reordering members does not change their integers.
 */
namespace ValteMex.VIM.Common.Models
{
    public enum GuestStateType
    {
        Unknown = 0,
        NotRunning = 1,
        Resetting = 2,
        Running = 3,
        ShuttingDown = 4,
        Standby = 5,
        VMToolsNotInstalled = 6,
        Disconnected = 7,
    }

    public enum ConnectionStateType
    {
        Unknown = 0,
        Connected = 1,
        Disconnected = 2,
        NotResponding = 3,
        PoweredOn = 4,
        PoweredOff = 5,
        Standby = 6,
    }
}
