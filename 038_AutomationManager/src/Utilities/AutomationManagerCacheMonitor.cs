/*
 * Tracks which probe cache server the agent should download from, as a process-wide singleton.
 * FindNewCacheSource takes the probes from ApplianceConfig, sorts them by priority and picks the
 * fastest reachable probe in the best tier. The CacheSource getter and a five-minute timer both
 * recheck that the current source still answers and still has top priority, and search again when
 * it does not. Every read and change of the source and its appliance ID happens under one lock,
 * and CacheSourceChanged fires whenever a search changes the selected host. Start arms the timer
 * and Stop disarms it.
 */
using dradaria.agent.framework;
using log4net;
using log4net.Layout;
using System;
using System.Linq;
using System.Timers;
using System.Net;
using System.Text;
using NUSClientPublic;
using dradaria.agent.framework.Communication.APC;

namespace AutomationManager.Utilities
{
    public class AutomationManagerCacheMonitor : IDisposable
    {
        /// <summary>
        /// Receives the new host and its appliance ID, or null for both when no cache source is
        /// left.
        /// </summary>
        public delegate void CacheSourceChangedHandler(object sender, string cacheSource, string cacheSourceApplianceId);

        /// <summary>
        /// Built once when the type is first used; the private constructor prevents any other
        /// instance from being made.
        /// </summary>
        private static readonly AutomationManagerCacheMonitor Object = new AutomationManagerCacheMonitor();
        /// <summary>
        /// Raised from inside _lock, on whichever thread ran the search: the timer thread or a
        /// thread reading CacheSource.
        /// </summary>
        public event CacheSourceChangedHandler CacheSourceChanged;
        public static AutomationManagerCacheMonitor Instance { get { return Object; } }

        private readonly AgentLog _logger;
        private Timer _timer;

        /// <summary>
        /// The current host and its appliance ID. Both change only under _lock, and the ID is an
        /// empty string rather than null when there is no source or no matching endpoint.
        /// </summary>
        private string _source;
        private string _sourceApplianceId;
        private readonly object _lock;
        /// <summary>
        /// Volatile because Stop writes it from a caller's thread while OnTimer reads it on the
        /// timer thread to decide whether to re-arm.
        /// </summary>
        private volatile bool _running;

        public void Start()
        {
            _logger.Trace("Started AM cache monitoring");
            // Set before the timer is enabled, so a check that finishes right afterwards re-arms
            // the timer.
            _running = true;
            _timer.Enabled = true;
        }

        public void Stop()
        {
            // Cleared before the timer is disabled, so a check already running in OnTimer does not
            // turn the timer back on when it ends.
            _running = false;
            if (!_timer.Enabled)
            {
                return;
            }
            _logger.Trace("Stopped AM cache monitoring");
            _timer.Enabled = false;
        }

        /// <summary>
        /// After disposal _timer is null, so Start and Stop can no longer be called.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }

        /// <summary>
        /// Reading CacheSource may contact probes and run a full search first. The source must
        /// parse as an IP address; otherwise the error is logged and null is returned, just as when
        /// no source is available.
        /// </summary>
        public Tuple<string, string> GetCacheInfo() //(CacheSource, CacheSourceApplianceId)
        {
            string cacheSource = CacheSource;
            if (cacheSource == null)
                return null;
            try
            {
                var ipAddress = IPAddress.Parse(cacheSource);
                string cacheSourceApplianceId = GetProbeApplianceId(ipAddress.ToString());
                return Tuple.Create(cacheSource, cacheSourceApplianceId);
            }
            catch (Exception ex)
            {
                if (_logger.IsErrorEnabled) _logger.ErrorFormat("GetCacheInfo => Could not get proxy cache info. {0}", ex);
                return null;
            }
        }

        /// <summary>
        /// Useful only for its side effect: reading CacheSource verifies the current source or
        /// searches for a new one, and the outcome is only logged.
        /// </summary>
        public void AssignNewCacheSourceIfAvailable()
        {
            string cacheSource = CacheSource;
            if (cacheSource == null)
            {
                _logger.Info("Could not find any available cache source.");
                return;
            }
            _logger.InfoFormat("Found and assigned new cache source: {0}", cacheSource);
        }

        public string CacheSource
        {
            get
            {
                // The getter makes network checks while holding the lock, so concurrent readers
                // and the timer wait for each other.
                lock (_lock)
                {
                    if (_source != null)
                    {
                        _logger.DebugFormat("Get CacheResource Call ------------------");
                        // A current source is kept only if it answers Hello and is still in the
                        // top priority tier. If either check fails, a full search replaces it,
                        // possibly with null.
                        if (VerifyExistingSource() && VerifyExistingSourcePriority())
                        {
                            _logger.DebugFormat("Get CacheResource Call END ------------------");
                            return _source;
                        }
                    }
                    FindNewCacheSource();
                    return _source;
                }
            }
            set
            {
                lock (_lock)
                {
                    // Empty input is stored as null so later checks only need a null test, and the
                    // appliance ID then becomes an empty string. Setting the source this way does
                    // not raise CacheSourceChanged.
                    _source = string.IsNullOrEmpty(value) ? null : value;
                    _sourceApplianceId = GetProbeApplianceId(_source);
                }
            }
        }

        private AutomationManagerCacheMonitor()
        {
            _logger = new AgentLog(LogManager.GetLogger(typeof(AutomationManagerCacheMonitor)));
            _logger.SetRegularLayout(new PatternLayout("[%thread] %d %-5p %m%n"));
            _logger.SetTraceLayout(new PatternLayout("[%thread] %d <<*>> %m%n"));
            _logger.Trace("<---------------------------- AM Cache Monitor Started ------------------------->");
            _lock = new object();
            // Five minute one-shot timer; OnTimer turns it back on at the end unless Stop was
            // called, so checks never overlap.
            _timer = new Timer(5 * 60 * 1000);
            _timer.Elapsed += OnTimer;
            _timer.AutoReset = false;
            _timer.Enabled = false;
        }

        private void OnTimer(object sender, ElapsedEventArgs e)
        {
            // Disabled at once so a slow check cannot overlap the next tick; it is re-enabled at
            // the end only while the monitor is running.
            _timer.Enabled = false;
            lock (_lock)
            {
                _logger.DebugFormat("OnTimer Cache check ------------------");
                _logger.TraceFormat("Verifying cache source. Existing cache source [{0}]", (_source ?? "Null"));
                if (string.IsNullOrEmpty(_source))
                {
                    FindNewCacheSource();
                }
                else
                {
                    // The reachability check below runs on whatever source the priority step left,
                    // so a second search can follow. When the first search found nothing, the null
                    // source fails that check and the search runs again.
                    if (!VerifyExistingSourcePriority())
                    {
                        _logger.TraceFormat("VerifyExistingSourcePriority returned [FALSE] Running FindNewCacheSource");
                        FindNewCacheSource();
                    }
                    if (!VerifyExistingSource())
                    {
                        FindNewCacheSource();
                    }
                }
                _logger.DebugFormat("OnTimer Cache Check END ------------------");
            }
            if (_running)
            {
                _timer.Enabled = true;
            }
        }

        /// <summary>
        /// Must be called with _lock held, as both callers do, because it reads and writes _source
        /// and _sourceApplianceId.
        /// </summary>
        private void FindNewCacheSource()
        {
            
            HostVersionPair<string, string, int>[] versionList = null;
            try
            {
                versionList = ApplianceConfig.Instance.ProbeVersions.ToArray();
            }
            catch (Exception ex)
            {
                if (_logger.IsErrorEnabled)  _logger.ErrorFormat("FindNewCacheSource => Couldn't get probe list from appliance config. {0}", ex);
            }

            // With no probes configured, an existing source is dropped and listeners are told. If
            // there was no source, nothing changes and no event fires.
            if (versionList == null || versionList.Length <= 0)
            {
                if (_logger.IsWarnEnabled) _logger.WarnFormat("There is no probe in appliance config");                
                if (_source != null)
                {
                    _logger.Trace("Cache [Null] selected as download source");
                    _source = null;
                    _sourceApplianceId = null;
                    var handler = CacheSourceChanged;
                    if (handler != null)
                    {
                        handler(this, null, null);
                    }
                }
                return;
            }

            if (_logger.IsDebugEnabled)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < versionList.Length; i++)
                {
                    sb.AppendFormat("[{0},{1},{2}] ", versionList[i].Host, versionList[i].Version, versionList[i].Priority);
                }
                _logger.TraceFormat("FindNewCacheSource => All probes in appliance config                           {0}", sb);
            }

            
            double? bestResponseTime = null;
            int? bestCacheServerIndex = null;
            int highestPriority = 0;            
            // Sorted ascending, so index 0 holds the smallest priority value, and the selection
            // below treats that value as the best tier.
            Array.Sort(versionList, (HostVersionPair<string, string, int> x, HostVersionPair<string, string, int> y) => x.Priority.CompareTo(y.Priority));

            if (_logger.IsDebugEnabled)
            {

                var sb = new StringBuilder();
                for (var i = 0; i < versionList.Length; i++)
                {
                    sb.AppendFormat("[{0},{1},{2}] ", versionList[i].Host, versionList[i].Version, versionList[i].Priority);
                }
                _logger.TraceFormat("FindNewCacheSource => All probes in appliance config After sorting by priority {0}", sb);
            }

            if (versionList != null && versionList.Length >= 1)
            {
                _logger.TraceFormat("Highest priority is on probe [{0}] with priority [{1}]", versionList[0].Host, versionList[0].Priority);
                highestPriority = versionList[0].Priority;
            }
 
            // Tries each host in order and times its Hello. Once a reachable probe is known, the
            // first probe with a larger priority value than index 0 ends the loop, so within the
            // top tier the fastest probe wins. With priorities 1,1,2,2: if A answers in 0.3 s and
            // B in 0.1 s, B is chosen and the loop stops at C. If A and B both fail, C is chosen
            // and D is skipped, because a probe is already found.
            for (var i = 0; i < versionList.Length; i++)
            {
                try
                {
                    if (bestCacheServerIndex != null && versionList[i].Priority > highestPriority) 
                    {
                        _logger.TraceFormat("A probe with a higher priority has been found with Skipping probe [{0}] with priority [{1}] and the reset of probes", versionList[i].Host, versionList[i].Priority);
                        break;
                    }

                    // A host that is not an IP address, or a probe that fails Hello, only logs a
                    // warning, and the next host is tried.
                    var ipAddress = IPAddress.Parse(versionList[i].Host);
                    string bestCacheServerApplianceId = GetProbeApplianceId(ipAddress.ToString());

                    // Response time is the wall-clock span around Hello, measured in seconds.
                    var before = DateTime.Now;
                    _logger.TraceFormat("Connecting to {0}", ipAddress);
                    var updateService = new UpdateService(ipAddress, 15000, bestCacheServerApplianceId);
                    updateService.Hello();
                    var after = DateTime.Now;
                    var responseTime = (after - before).TotalSeconds;
                    _logger.TraceFormat("Cache [{0}] with priority [{1}] took [{2}] seconds", versionList[i].Host, versionList[i].Priority, responseTime);
                    if (bestResponseTime != null)
                    {
                        // Only a strictly faster probe replaces the best one, so on equal times
                        // the earlier probe in sorted order is kept.
                        if (responseTime < bestResponseTime && bestResponseTime != null)
                        {
                            bestResponseTime = responseTime;                            
                            bestCacheServerIndex = i;                           
                        }
                    }
                    else
                    {
                        bestResponseTime = responseTime;                        
                        bestCacheServerIndex = i;                        
                    }
                }
                catch (Exception ex)
                {
                    if (_logger.IsWarnEnabled) _logger.WarnFormat("Could not connect to cache [{0}] priority [{1}]. {2}", versionList[i].Host, versionList[i].Priority, ex.Message);
                }
            }

            string existingSource = _source;

            // When no probe was reachable the source becomes null, and this is reported below as a
            // change if a source existed before.
            _source = (bestCacheServerIndex != null) ? versionList[bestCacheServerIndex.Value].Host : null;
            _sourceApplianceId = GetProbeApplianceId(_source);

            // Listeners hear only about real changes: null to a host, a host to null, or one host
            // to a different one by ordinal comparison. Reselecting the same host raises nothing.
            if (existingSource == null)
            {
                if (_source != null)
                {                    
                    _logger.TraceFormat("Cache [{0}] selected as download source", _source);
                    var handler = CacheSourceChanged;
                    if (handler != null)
                    {
                        handler(this, _source, _sourceApplianceId);
                    }                   
                }
            }
            else if (_source == null)
            {
                _logger.Trace("Cache [Null] selected as download source");
                var handler = CacheSourceChanged;
                if (handler != null)
                {
                    handler(this, null, null);
                }
            }
            else if (String.CompareOrdinal(existingSource, _source) != 0)
            {
                _logger.TraceFormat("Cache [{0}] selected as download source", _source);
                var handler = CacheSourceChanged;
                if (handler != null)
                {
                    handler(this, _source, _sourceApplianceId);
                }                
            }
            
            _logger.TraceFormat("");
        }

        /// <summary>
        /// Needs _source to be set. A null or non-IP source makes Parse throw, and that is reported
        /// as false just like a failed Hello.
        /// </summary>
        private bool VerifyExistingSource()
        {
            _logger.DebugFormat("VerifyExistingSource => Calling Cache Hello on {0}", _source);
            try
            {
                var ipAddress = IPAddress.Parse(_source);
                string applianceId = GetProbeApplianceId(ipAddress.ToString());
                var updateService = new UpdateService(ipAddress, 15000, applianceId);
                updateService.Hello();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True only when the current source appears in the probe list with the smallest priority
        /// value. Hosts are compared after trimming and the comparison is case-sensitive. An empty
        /// list, a missing host or any exception gives false, which makes callers search again.
        /// </summary>
        private bool VerifyExistingSourcePriority()
        {
            try 
            { 
            HostVersionPair<string, string, int>[] versionList = null;
            int highestPriority = 0;
            try
            {
                versionList = ApplianceConfig.Instance.ProbeVersions.ToArray();                
            }
            catch (Exception ex)
            {
                if (_logger.IsErrorEnabled) _logger.ErrorFormat("VerifyExistingSourcePriority => Couldn't get probe list from appliance config. {0}", ex);
            }
            if (versionList == null || versionList.Length <= 0)
            {
                if (_logger.IsWarnEnabled)
                    _logger.WarnFormat("There is no probe in appliance config");               
                return false;
            }

            if (_logger.IsDebugEnabled)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < versionList.Length; i++)
                {
                    sb.AppendFormat("[{0},{1},{2}] ", versionList[i].Host, versionList[i].Version, versionList[i].Priority);
                }
                _logger.DebugFormat("VerifyExistingSourcePriority => All probes in appliance config                           {0}", sb);
            }

            Array.Sort(versionList, (HostVersionPair<string, string, int> x, HostVersionPair<string, string, int> y) => x.Priority.CompareTo(y.Priority));

            if (_logger.IsDebugEnabled)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < versionList.Length; i++)
                {
                    sb.AppendFormat("[{0},{1},{2}] ", versionList[i].Host, versionList[i].Version, versionList[i].Priority);
                }
                _logger.DebugFormat("VerifyExistingSourcePriority => All probes in appliance config After sorting by priority {0}", sb);
            }

            // The smallest priority value is the highest priority.
            highestPriority = versionList[0].Priority;
            var foundInVersionList = false;
            for (var j = 0; j < versionList.Length; j++)
            {
                if (string.Equals(versionList[j].Host.Trim(), _source.Trim()))
                {
                    foundInVersionList = true;
                    // For example, with priorities 1 and 2 configured, a current source at
                    // priority 2 returns false even if it answers, so the next search moves back
                    // to a priority-1 probe when one is reachable.
                    if (versionList[j].Priority == highestPriority)
                    {
                        _logger.DebugFormat("Current probe priority is [{0}] , highest priority in probe list is [{1}] ", versionList[j].Priority, highestPriority);
                        return true;
                    }
                    _logger.TraceFormat("Current probe priority is [{0}] , highest priority in probe list is [{1}] ", versionList[j].Priority, highestPriority);
                    return false;
                }
            }

            if (!foundInVersionList)
            {
                _logger.TraceFormat("Couldn't find current probe [{0}] in the probe list", _source);
                return false;
            } 
            }
            catch (Exception e)
            {
                _logger.TraceFormat("Error During Execution of VerifyExistingSourcePriority {0}", e);
                return false;
            }
            _logger.DebugFormat("probe list isn't empty and probe was found in the probe list and priority matches the probe list, Skipping probe re-prioritization");
            return true;
        }

        /// <summary>
        /// Looks up the ProbeRepositoryEndpoint whose host matches exactly and returns its
        /// AuthenticationKey. Null or empty input, a missing endpoint list or no match all give an
        /// empty string.
        /// </summary>
        private string GetProbeApplianceId(string probeHost)
        {
            if (string.IsNullOrEmpty(probeHost))
                return string.Empty;

            _logger.DebugFormat("GetProbeApplianceId => Getting probe ApplianceId for probe {0}...", probeHost);
            if (ApplianceConfig.Instance.ProbeRepositoryEndpoints == null)
            {
                _logger.Warn("GetProbeApplianceId => There is no ProbeRepositoryEndpoint in ApplianceConfig!");
                return string.Empty;
            }
            ProbeRepositoryEndpoint probeRepositoryEndpoint = ApplianceConfig.Instance.ProbeRepositoryEndpoints.FirstOrDefault(p => p.Host == probeHost);
            if (probeRepositoryEndpoint == null)
            {
                _logger.WarnFormat("GetProbeApplianceId => Cannot find ProbeRepositoryEndpoint for probe {0} in ApplianceConfig!", probeHost);
                return string.Empty;
            }
            _logger.DebugFormat("GetProbeApplianceId => ApplianceId for probe {0} was found", probeHost);
            return probeRepositoryEndpoint.AuthenticationKey;
        }

    }
}
