/*
 * Adapts the server's license service to the collector interface, passing license text, host uid
 * lists and reset requests straight through. The only conversion is for enterprise server
 * registration, where the collector's server info is copied into the server's own info type.
 */
using Cyleno.Backup.Model;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.EnterpriseCollector.Common;

namespace Cyleno.Backup.EnterpriseCollector._6
{
    class CVbSrvLicenseService : IVbSrvLicenseService
    {
        ILicenseService _licService;

        void IVbSrvLicenseService.SetLicense(string serializedLicense)
        {
            _licService.SetLicense(serializedLicense);
        }

        void IVbSrvLicenseService.RevokeLicense(string[] licenseHostsUids)
        {
            _licService.RevokeLicense(licenseHostsUids);
        }

        string IVbSrvLicenseService.GetLicense()
        {
            return _licService.GetLicense();
        }

        void IVbSrvLicenseService.SetEnterpriseServer(CVbSrvEntServerInfo enterpriseServerInfo)
        {
            // Only the connection state, server name and URL are copied; a null
            // enterpriseServerInfo throws NullReferenceException here.
            _licService.SetEnterpriseServer(new CEnterpriseServerInfo(enterpriseServerInfo.IsConnected, 
                                                                                           enterpriseServerInfo.ServerName,
                                                                                           enterpriseServerInfo.Url));
        }

        void IVbSrvLicenseService.ResetEnterpriseServer()
        {
            _licService.ResetEnterpriseServer();
        }

        public CVbSrvLicenseService(ILicenseService licService)
        {
            _licService = licService;
        }
    }
}
