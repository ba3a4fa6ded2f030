/*
 * Declares service contracts for obtaining an authentication browser window and an embedded
 * terminal opened for a connection, plus a service-started callback.
 */
using System.Security;

namespace Daldevel.RemoteDesktopManager.Services
{
    public interface ILucidService : IService
    {
        Daldevel.IdentityModel.IDaldevelAuthenticationBrowser GetLucidAuthenticationWindow();
    }

    public interface ITerminalScriptService : IService
    {
        Protocols.IDaldevelTerminal GetOpenedEmbeddedTerminal(Business.Connection connection);
    }

    public delegate void ServiceStartedHandler(ServiceStartedArgs args);
}
