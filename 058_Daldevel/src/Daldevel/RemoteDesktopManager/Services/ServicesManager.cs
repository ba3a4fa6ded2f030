/*
 * Exposes the terminal script service, resolved from ServiceContainer on every access.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
    internal static class ServicesManager
    {
        public static ITerminalScriptService TerminalScriptService => ServiceContainer.Resolve<ITerminalScriptService>();
    }
}
