using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

namespace EvteTo
{
    /// <summary>
    /// What a cached session is made from and found by: the server, the account, the web port and
    /// the CIM ports. CacheLifeTime (minutes) says when the session's inventory is rebuilt.
    /// </summary>
    public class EvteToSessionParams
    {
        public EvteToSessionParams(string name, int cacheLifeTime, string serverName, string userName, string password, int webPort, bool webPortSecure, IEnumerable<int> cimPorts, ILog logger)
        {
            Name = name;
            CacheLifeTime = cacheLifeTime;
            ServerName = serverName;
            UserName = userName;
            Password = password;
            WebPort = webPort;
            WebPortSecure = webPortSecure;
            CimPorts = cimPorts;
            Logger = logger;
        }

        public string Name { get; private set; }
        public int CacheLifeTime { get; set; }
        public string ServerName { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }
        public int WebPort { get; private set; }
        public bool WebPortSecure { get; private set; }
        public IEnumerable<int> CimPorts { get; private set; }
        public ILog Logger { get; private set; }

        /// <summary>
        /// The session's key: one session per server, account (password included), ports and caller name.
        /// </summary>
        public string GetKey()
        {
            return GetKeyForLogging() + "|" + Password;
        }

        /// <summary>
        /// The key without the password.
        /// </summary>
        public string GetKeyForLogging()
        {
            return String.Join("|", Name, ServerName, WebPort, WebPortSecure, UserName,
                CimPorts == null ? "" : String.Join(",", CimPorts.Select(p => p.ToString())));
        }
    }
}
