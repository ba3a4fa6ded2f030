using System;
using System.Collections.Generic;
using System.Net;
using log4net;

namespace EvteTo
{
    /// <summary>
    /// Process-wide cache of host sessions keyed by EvteToSessionParams.GetKey(); every read and
    /// write of s_Sessions happens under a lock on the dictionary itself.
    /// </summary>
    public static class AdminProxy
    {
        private static Dictionary<string, EvteToSession> s_Sessions;


        static AdminProxy()
        {
            s_Sessions = new Dictionary<string, EvteToSession>();
            // Turned off for every HTTP connection in the process, so SOAP requests are sent
            // without first waiting for a 100-Continue reply from the host.
            System.Net.ServicePointManager.Expect100Continue = false;
        }

        /// <summary>
        /// Never throws: on any failure it logs the exception and each inner exception and returns
        /// null, so callers must be ready for a null instance.
        /// </summary>
        public static IServiceInstance GetServiceInstance(string serverName, string userName, string password, bool useSecureConnection, int portNumber, IEnumerable<int> cimPorts, ILog logger)
        {
            IServiceInstance serviceInstance = null;

            if (logger.IsDebugEnabled)
                logger.Debug("GetServiceInstance: in");
            try
            {
                if (logger.IsDebugEnabled)
                    logger.DebugFormat("Connecting to {0}", serverName);

                serviceInstance = new ServiceInstance(serverName, userName, password, useSecureConnection, portNumber, cimPorts, logger);
            }
            catch (Exception ex)
            {
                logger.ErrorFormat("GetServiceInstance: exception caught: {0}", ex.Message);
                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                {
                    logger.ErrorFormat("GetServiceInstance: inner exception: {0}", inner.Message);
                }
            }

            return serviceInstance;
        }

        /// <summary>
        /// Returns an instance of EvteToSession that's stored in the list of sessions establishes 
        ///   if one is not found.
        /// </summary>
        public static IVMwareSession GetEvteToSession(EvteToSessionParams sessionParams, ILog Logger)
        {
            // The lock covers expiry, lookup, creation and the lifetime update, so two callers
            // with the same key cannot both build a connection.
            lock (s_Sessions)
            {
                if (Logger != null && Logger.IsDebugEnabled)
                    Logger.Debug("GetEvteToSession: in lock");

                //Remove stale sessions before continuing.
                List<EvteToSession> sessions = new List<EvteToSession>(s_Sessions.Values);
                // Iterates a copy of the values because removing entries while enumerating the
                // dictionary itself would throw.
                foreach (EvteToSession s in sessions)
                {
                    TimeSpan span = DateTime.Now.Subtract(s.CreationTime);
                    // A session older than 25 minutes is dropped outright, whatever its
                    // CacheLifeTime, and rebuilt below if it is asked for again.
                    if (span.TotalMinutes > 25)
                    {
                        if (Logger != null && Logger.IsDebugEnabled)
                            Logger.DebugFormat("GetEvteToSession: removing stale session: {0}", s.SessionParams.GetKeyForLogging());
                        s_Sessions.Remove(s.SessionParams.GetKey());
                    }
                }


                string sKey = sessionParams.GetKey();
                if (!s_Sessions.ContainsKey(sKey))
                {
                    if (Logger != null && Logger.IsDebugEnabled)
                        Logger.DebugFormat("GetEvteToSession: session key not found. Creating new: key:{0}", sessionParams.GetKeyForLogging());
                    
                    // This cast succeeds even when the call returns null; a failed connection is
                    // returned as a session with no service instance but is not cached.
                    ServiceInstance si = (ServiceInstance)GetServiceInstance(
                                                sessionParams.ServerName,
                                                sessionParams.UserName,
                                                sessionParams.Password,
                                                sessionParams.WebPortSecure,
                                                sessionParams.WebPort,
                                                sessionParams.CimPorts,
                                                sessionParams.Logger);

                    if (si == null)
                        return new EvteToSession(sessionParams, si);

                    s_Sessions[sKey] = new EvteToSession(sessionParams, si);
                }


                // if requestor wants a faster refresh then adjust the session in the hash table.
                EvteToSession session = s_Sessions[sKey];
                // Only ever lowers the lifetime: a caller asking for 5 minutes on a session set to
                // 10 shortens it to 5, while a later request for 15 leaves it at 5.
                if (session.SessionParams.CacheLifeTime > sessionParams.CacheLifeTime)
                {
                    session.SessionParams.CacheLifeTime = sessionParams.CacheLifeTime; // reduce from X min to Y min
                }

                if (Logger != null && Logger.IsDebugEnabled)
                    Logger.DebugFormat("GetEvteToSession: out lock: found session: key:{0}", session.SessionParams.GetKeyForLogging());


                return session;
            }
        }
    }
}
