/*
 * Takes a snapshot of the server protocol, address, port and proxy settings from
 * ServerConfig.Instance at construction. Equals then compares two snapshots to detect a change in
 * connection settings.
 */
using dradaria.agent.framework;

namespace AutomationManagerCommonIntegration
{
    public class ConnectionData
    {
        private string proxyString     = string.Empty;
        private string proxyUser = string.Empty;
        private string proxyPwd = string.Empty;

        private string connectionString = string.Empty;
        AgentLog logger = null;

        public string ProxyString
        {
            get { return proxyString; }
        }

        public string ProxyUser
        {
            get { return proxyUser; }
        }

        public string ProxyPassword
        {
            get { return proxyPwd; }
        }

        public string ConnectionString
        {
            get { return connectionString;}
        }

        public ConnectionData(AgentLog logger)
        {
            this.logger = logger;

			connectionString = ServerConfig.Instance.Protocol + ":" + ServerConfig.Instance.ServerIP + ":" + ServerConfig.Instance.Port;
			proxyString = ServerConfig.Instance.Proxy;
			proxyUser = ServerConfig.Instance.ProxyUserName;
			proxyPwd = ServerConfig.Instance.ProxyPassword;
        }


        /// <summary>
        /// Overloads rather than overrides object.Equals. It compares the four values in order and
        /// returns false at the first difference, and in its log lines "New" is this instance and
        /// "Old" is the argument.
        /// </summary>
        public bool Equals(ConnectionData connectionDataIn)
        {
            if (ConnectionString != connectionDataIn.ConnectionString)
                return false;

            logger.Info("ConnectionString is same. Checking proxy.");
            if (ProxyString != connectionDataIn.ProxyString)
            {
                logger.InfoFormat("ProxyString changed: New:{0}, Old:{1}", ProxyString, connectionDataIn.ProxyString);
                return false;
            }

            if (ProxyUser != connectionDataIn.ProxyUser)
            {
                logger.InfoFormat("ProxyUser changed: New:{0}, Old:{1}", ProxyUser, connectionDataIn.ProxyUser);
                return false;
            }

            // A password difference returns false without the logging done for the proxy fields.
            if (ProxyPassword != connectionDataIn.ProxyPassword)
            {
                return false;
            }

            return true;
        }

    }
}
