/*
 * Offers shortcut properties for two services. Each read asks ServiceContainer to resolve the
 * interface again rather than caching an instance, so it returns whatever the container provides
 * at that moment.
 */
namespace Daldevel.RemoteDesktopManager.Services
{
    internal static class ServiceResolver
    {
        #region Properties

        public static ILucidService LucidService
        {
            get
            {
                return ServiceContainer.Resolve<ILucidService>();
            }
        }

        public static ITerminalScriptService TerminalScriptService
        {
            get
            {
                return ServiceContainer.Resolve<ITerminalScriptService>();
            }
        }

        #endregion
    }
}
