using System.Web.Services.Protocols;

namespace dradaria.agent.framework.amt
{
    /// <summary>
    /// SOAP client of a managed machine's storage administration service.
    /// </summary>
    public class StorageAdministrationService : SoapHttpClientProtocol
    {
    }
}
