/*
 * Declares a menu item contract with a readable and writable name.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
    public interface IManagedMenuItem
    {
        string Name { get; set; }
    }
}
