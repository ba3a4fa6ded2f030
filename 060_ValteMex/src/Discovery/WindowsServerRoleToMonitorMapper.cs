/*
 * Declares an internal class with no fields or methods.
 */
namespace ValteMex.Discovery
{
    internal class WindowsServerRoleToMonitorMapper
    {
    }
}
