using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using dradaria.agent.cfg;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// The updater's own session with the central server: hello, upgrade status, quit. Its
    /// certificate callback records for FentaTra whether the server's SSL certificate was valid.
    /// </summary>
    public class NcentralAPI
    {
        private ILogger _logger;
        private string _basePath;
        private FentaTra _fentaTra;
        private ServerMMS2 _server;
        private int _sessionID = -1;

        public NcentralAPI(ILogger logger, string basePath, string serverUrl, FentaTra fentaTra, IWebProxy proxy)
        {
            _logger = logger;
            _basePath = basePath;
            _fentaTra = fentaTra;
            _server = new ServerMMS2();
            _server.Url = serverUrl;
            if (proxy != null)
            {
                _server.Proxy = proxy;
            }
        }

        public bool SessionHello()
        {
            try
            {
                ConfigFile config = new ConfigFile(Path.Combine(_basePath, "Config", "ApplianceConfig.xml"));
                _sessionID = _server.SessionHello("1.0", config.Get("ApplianceVersion"), Environment.OSVersion.Platform.ToString(),
                    Environment.OSVersion.VersionString, Int32.Parse(config.Get("ApplianceID") ?? "-1"), TimeZoneInfo.Local.Id);
                _logger.Log("NcentralAPI.SessionHello: session {0}", _sessionID);
                return _sessionID >= 0;
            }
            catch (Exception ex)
            {
                _logger.Log("NcentralAPI.SessionHello: {0}", ex.Message);
                return false;
            }
        }

        public bool ApplianceUpgradeStatusSend(T_UpgradeStatusInfo info)
        {
            if (_sessionID < 0)
            {
                return false;
            }
            try
            {
                _server.ApplianceUpgradeStatusSend(_sessionID, info);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("NcentralAPI.ApplianceUpgradeStatusSend: {0}", ex.Message);
                return false;
            }
        }

        public void SessionQuit()
        {
            if (_sessionID >= 0)
            {
                _server.SessionQuit(_sessionID, false);
                _sessionID = -1;
            }
        }

        public bool GlobalCertificateCallbackAction(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            bool valid = sslPolicyErrors == SslPolicyErrors.None;
            _fentaTra.bSSLCheckResult = valid;
            if (!valid)
            {
                _logger.Log("NcentralAPI.GlobalCertificateCallbackAction: {0}", sslPolicyErrors);
            }
            return valid;
        }
    }
}
