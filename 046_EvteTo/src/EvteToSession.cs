/*
 * Holds one cached connection to a host together with the time it was made, and rebuilds that
 * connection once it ages past its configured lifetime. Lookups by asset type first call
 * RefreshCache and then dispatch to the current ServiceInstance, both under the same lock object.
 * Because C# locks are re-entrant, the nested lock in RefreshCache does not block. Resetting the
 * creation time on refresh also delays eviction by AdminProxy, which drops sessions older than 25
 * minutes.
 */
using System;
using log4net;
using System.Timers;

namespace EvteTo
{
    internal class EvteToSession : IVMwareSession
    {
        private EvteToSessionParams _params;
        private ServiceInstance _ServiceInstance;
        private DateTime _CreationTime;
        private object _lockObject = new object();

        internal EvteToSession(EvteToSessionParams sessionParams, ServiceInstance si)
        {
            _params = sessionParams;
            _ServiceInstance = si;
            _CreationTime = DateTime.Now;
        }

        public EvteToSessionParams SessionParams { get { return _params; } }
        /// <summary>
        /// Returns whichever instance is current; after a refresh, references obtained earlier
        /// still point to the replaced instance.
        /// </summary>
        public IServiceInstance GetServiceInstance() { return _ServiceInstance; }
        public void SetLogger(ILog logger) { _ServiceInstance.SetLogger(logger); }
        internal DateTime CreationTime { get { return _CreationTime; } }

        public void RefreshCache(bool bForce)
        {
            lock (_lockObject)
            {
                DateTime now = DateTime.Now;
                TimeSpan span = now.Subtract(_CreationTime);

                // Refreshes when forced, when the session is within one minute of its cache
                // lifetime, or when it is past 25 minutes; with a lifetime of 10, a refresh starts
                // at 9 minutes.
                if (bForce || span.TotalMinutes >= (_params.CacheLifeTime - 1) || span.TotalMinutes > 25)
                {

                    _ServiceInstance.Log("Info", String.Format("RefreshCache: refreshing: bForce:{0} && (span.TotalMinutes>0.5):{1}  span.TotalMinutes:{2} >= (_params.CacheLifeTime - 1):{3}:{4} (span.TotalMinutes:{5} > 25):{6}",
                        bForce, //0
                        span.TotalMinutes > .5, //1
                        span.TotalMinutes, //2
                        _params.CacheLifeTime - 1, //3
                        span.TotalMinutes >= (_params.CacheLifeTime - 1), //4
                        span.TotalMinutes, //5
                        span.TotalMinutes > 25 //6
                        ));
                    
                    // don't bother recreating the cache if the user is requesting a refresh AND the cache has been recently refreshed.
                    if (bForce && span.TotalMinutes <= 0.5)
                    {
                        _ServiceInstance.Log("Debug", "Refresh Cache too soon");
                        return;
                    }

                    // recreate cache; a failed connection keeps the old instance, so the next
                    // call tries again
                    ServiceInstance si = (ServiceInstance)AdminProxy.GetServiceInstance(
                            _params.ServerName, _params.UserName, _params.Password,
                            _params.WebPortSecure, _params.WebPort, _params.CimPorts, _params.Logger);
                    if (si == null)
                        return;

                    // Only a successful reconnect replaces the instance and restarts the age count
                    // used both here and by AdminProxy.
                    _ServiceInstance = si;
                    _CreationTime = DateTime.Now;

                    _ServiceInstance.Log("Debug", "RefreshCache: done " + DateTime.Now.ToString());
                }
            }
        }

        /// <summary>
        /// Unknown asset types fall through the switch and return null; the ServiceInstance type
        /// returns the connection object itself rather than an asset.
        /// </summary>
        public object GetObjectByID(EvteToAssetType assetType, string Uuid)
        {
            lock (_lockObject)
            {
                RefreshCache(false);
                switch (assetType)
                {
                    case EvteToAssetType.Fan:
                        return _ServiceInstance.GetFan(Uuid);
                    case EvteToAssetType.PowerSupply:
                        return _ServiceInstance.GetPowerSupply(Uuid);
                    case EvteToAssetType.RaidController:
                        return _ServiceInstance.GetRaidController(Uuid);
                    case EvteToAssetType.Host:
                        return _ServiceInstance.GetHost(Uuid);
                    case EvteToAssetType.Guest:
                        return _ServiceInstance.GetVirtualMachine(Uuid);
                    case EvteToAssetType.Datastore:
                        return _ServiceInstance.GetDataStore(Uuid);
                    case EvteToAssetType.DiskDrive:
                        return _ServiceInstance.GetDiskDrive(Uuid);
                    case EvteToAssetType.LogicalDrive:
                        return _ServiceInstance.GetLogicalDrive(Uuid);
                    case EvteToAssetType.ServiceInstance:
                        return _ServiceInstance;
                }
            }

            return null;
        }
    }
}
