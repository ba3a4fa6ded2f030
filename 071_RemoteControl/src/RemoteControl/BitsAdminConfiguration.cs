/*
 * Keeps the BITS proxy setting for the local system account in step with the agent's proxy from
 * ServerConfig, by running bitsadmin.exe from the application folder. ConfigureProxy is the public
 * entry point. Under proxyLock it applies a time window and records the time and proxy through
 * Save. SetProxy then resets BITS to NO_PROXY unless a query reports it already, tests the
 * configured proxy against the repository URL and applies it. Failing that, it tries the system
 * default proxy, then checks a direct connection, and last sets AUTODETECT. A watcher on
 * ServerConfig.xml reruns ConfigureProxy with a 15-minute window, while the parameterless overload
 * uses 275 minutes.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net;
using dradaria.agent.framework.util;
using dradaria.agent.framework;

namespace RemoteControl
{
    public class BitsAdminConfiguration
    {
        /// <summary>
        /// Single shared instance. The constructor is private, so creating this instance also
        /// starts the ServerConfig.xml watcher.
        /// </summary>
        public static readonly BitsAdminConfiguration Instance = new BitsAdminConfiguration();
        
        AgentLog logger;
        /// <summary>
        /// Held in a field so the watcher stays referenced, and keeps raising events, for the life
        /// of the instance.
        /// </summary>
        FileSystemWatcher watcher;

        /// <summary>
        /// Replaced in the constructor by the full path under the application base folder.
        /// ConfigureProxy does nothing more when that file does not exist.
        /// </summary>
        private string bitadminpath = "bitsadmin.exe";
        /// <summary>
        /// Serializes ConfigureProxy runs. The watcher's Changed event arrives on a thread pool
        /// thread while other callers may call ConfigureProxy directly, and both paths share
        /// lastUpdateTime, lastAgentProxyString and isSetNOPROXY.
        /// </summary>
        private object proxyLock = new object();
        /// <summary>
        /// Cleared at the start of each ConfigureProxy run and set by
        /// command_ProxyDetectDataReceived when the bitsadmin query output contains NO_PROXY.
        /// SetProxy reads it to decide whether to reset BITS to NO_PROXY.
        /// </summary>
        bool isSetNOPROXY = false;

        /// <summary>
        /// Every connectivity test targets this URI. SIS_HOST holds its host so TryDefaultProxy can
        /// tell when the default proxy returns the destination itself, meaning no proxy is used.
        /// </summary>
        private string SIS_URI = "http://repository.provider.example/Repository.xml";
        private string SIS_HOST = "repository.provider.example";
        private string userAgent = "Mozilla/5.0 (Windows NT 5.1; rv:9.0.1) Gecko/20100101 Firefox/9.0.1";

        /// <summary>
        /// Starts one day back, so the first ConfigureProxy call is not throttled for any window
        /// under 1440 minutes. Example: with 275, diff is about 1440 minutes, which is not less
        /// than 275, so the run goes ahead.
        /// </summary>
        DateTime lastUpdateTime = DateTime.Now.AddDays(-1);
        /// <summary>
        /// The proxy string recorded at the last Save. It is compared, ignoring case, with the
        /// current ServerConfig proxy, so a changed proxy can bypass the time window.
        /// </summary>
        string lastAgentProxyString = string.Empty;


        /// <summary>
        /// The logger is created before the watcher because AddServerConfigWatcher reports its own
        /// failure through it.
        /// </summary>
        private BitsAdminConfiguration()
        {
            bitadminpath = AppDomain.CurrentDomain.BaseDirectory + "bitsadmin.exe";
            logger = new AgentLog(log4net.LogManager.GetLogger("BitsAdminConfiguration"), null, null);
            AddServerConfigWatcher();
        }

        /// <summary>
        /// Add a watcher for the serverconfig.xml
        /// </summary>
        private void AddServerConfigWatcher()
        {
            // A failure here, for example a config folder that does not exist, is only logged. The
            // instance stays usable, but config edits then no longer trigger reconfiguration.
            try
            {
                watcher = new FileSystemWatcher();

                watcher.Path = Utility.GetConfigFolder();
                watcher.NotifyFilter = NotifyFilters.LastWrite;
                watcher.Filter = "ServerConfig.xml";
                // Each last-write change raises OnChanged, which reruns ConfigureProxy. Repeated
                // events inside the 15-minute window return early unless the proxy string changed.
                watcher.Changed += new FileSystemEventHandler(OnChanged);
                watcher.EnableRaisingEvents = true;
            }
            catch (Exception ee)
            {
                logger.InfoFormat("AddServerConfigWatcher failed:{0}", ee.Message);
            }
        }

        /// <summary>
        /// Configure proxy again when ServerConfig.xml changes.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void OnChanged(object source, FileSystemEventArgs e)
        {
            logger.InfoFormat("File:{0} changed:{1}", e.FullPath, e.ChangeType);
            // This 15-minute window is shorter than the 275 minutes of the public overload, so
            // config edits take effect sooner. A changed non-null proxy string applies at once
            // under either window.
            this.ConfigureProxy(15);
        }

        /// <summary>
        /// Configures the BITS proxy to use the same proxy as the Agent
        /// </summary>
        public void ConfigureProxy()
        {
            ConfigureProxy(275);
        }

        /// <summary>
        /// Inside timeElapsedMinutes since the last run, work continues only when ServerConfig has
        /// a non-null proxy that differs, ignoring case, from lastAgentProxyString. Example: the
        /// last run was 10 minutes ago, the window is 15, and the proxy went from "a:80" to "b:80",
        /// so it reconfigures. The same proxy, or a null one, returns early.
        /// </summary>
        public void ConfigureProxy(int timeElapsedMinutes)
        {
            bool lockTaken = false;
            try
            {
                // Enter with lockTaken lets the finally block release only a lock that was
                // actually taken. Concurrent callers wait here rather than skip.
                Monitor.Enter(proxyLock, ref lockTaken);  
                try
                {
                    isSetNOPROXY = false;
                    if (!File.Exists(bitadminpath))      // No bitsadmin.exe then skip proxying
                    {
                        if (logger != null)
                        {
                            logger.InfoFormat("BitsAdminConfiguration:No bitsadmin found at:{0}", bitadminpath);
                        }
                        return;
                    }

                    TimeSpan diff = DateTime.Now.Subtract(lastUpdateTime);
                    if (diff.TotalMinutes < timeElapsedMinutes)
                    {
                        if (logger != null)
                        {
                            logger.InfoFormat("BitsAdminConfiguration:Update({0}) sooner than {1} minutes", diff.TotalMinutes, timeElapsedMinutes);
                        }
                        if (ServerConfig.Instance.Proxy == null)
                        {
                            return;
                        }
                        if (lastAgentProxyString.Equals(ServerConfig.Instance.Proxy, StringComparison.OrdinalIgnoreCase))
                        {
                            return;
                        }
                        if (logger != null)
                        {
                            logger.InfoFormat("BitsAdminConfiguration:Agent proxy info changed Old:{0},New:{1}", lastAgentProxyString, ServerConfig.Instance.Proxy);
                        }
                    }
                    // Save runs before any bitsadmin call. The time and proxy are therefore
                    // recorded even when a later step throws, and the next run inside the window
                    // returns early for the same proxy.
                    Save();
                    SetProxy();
                    // GetProxy queries the setting once more so the final BITS proxy state shows
                    // in the log.
                    GetProxy();
                }
                catch (Exception ee)
                {
                    if (logger != null)
                    {
                        logger.InfoFormat("BitsAdminConfiguration:Failed when setting proxy:{0}", ee.Message);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(proxyLock);
            }
        }

        /// <summary>
        /// Update state of this.
        /// </summary>
        private void Save()
        {
            lastUpdateTime = DateTime.Now;
            lastAgentProxyString = ServerConfig.Instance.Proxy ?? string.Empty;
        }

        /// <summary>
        /// Goes thru the list of proxy settings available and sets the proxy if any.
        /// </summary>
        private void SetProxy()
        {
            // Queries the current setting. Its output handler sets isSetNOPROXY when the reported
            // setting contains NO_PROXY.
            IsNoProxyDetect(logger);
            if (isSetNOPROXY == true)
            {
                logger.InfoFormat("Already set to NO_PROXY.");
            }
            else
            {
                // BITS is reset to NO_PROXY before any proxy is tried. It stays on direct access
                // unless a later step applies MANUAL_PROXY or AUTODETECT.
                SetNoProxyOrAutoDetect(logger, "NO_PROXY");
            }

            string proxyString = ServerConfig.Instance.Proxy;
            string proxyUserName = ServerConfig.Instance.ProxyUserName;
            string proxyPassword = ServerConfig.Instance.ProxyPassword;
            System.Net.ICredentials creds = null;
            if (!string.IsNullOrEmpty(proxyUserName))
            {
                string[] splitString = proxyUserName.Split('\\');
                if (splitString.Length > 0)
                {
                    creds = new NetworkCredential((splitString.Length == 2) ? splitString[1] : splitString[0], proxyPassword,
                        (splitString.Length == 2) ? splitString[0] : "");
                }
            }

            // The configured proxy is expected as host:port. It is trimmed and tested with the
            // credentials. If the test fails it is not applied, and the system default proxy is
            // tried instead.
            if (!string.IsNullOrEmpty(proxyString))
            {
                proxyString = proxyString.Trim();
                logger.InfoFormat("Manual Proxy available");
                logger.InfoFormat("ProxyString(Agent):{0}", proxyString);
                if (TestProxy(proxyString, creds))
                {
                    SetManualProxy(proxyString, logger);
                }
                else
                {
                    TryDefaultProxy();
                }
                return;
            }
            TryDefaultProxy();
        }

        /// <summary>
        /// If no manual proxy found in server config, then try to
        /// set default proxy otherwise set no proxy
        /// </summary>
        private void TryDefaultProxy()
        {
            // Asks the system default proxy which proxy it would use for the repository URI. An
            // empty host, or the repository host itself, means no proxy applies, and only the
            // direct-connection check follows.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(SIS_URI);
            webRequest.UserAgent = userAgent;
            bool isResolved = false;
            if (proxy != null)
            {
                Uri uri = proxy.GetProxy(webRequest.RequestUri);
                if (string.IsNullOrEmpty(uri.Host) || uri.Host.Equals(SIS_HOST, StringComparison.InvariantCultureIgnoreCase))
                {
                    isResolved = true;
                }
                else
                {
                    // Example: a default proxy at host h on port 8080 yields "h:8080", the same
                    // host:port form that TestProxy splits on the colon.
                    string proxyString = uri.Host + ":" + uri.Port;
                    logger.InfoFormat("ProxyString(Default): {0}", proxyString);
                    if (proxyString.Length > 1)
                    {
                        // The default proxy is tested without credentials. If that test fails, the
                        // case is treated as no proxy.
                        if (TestProxy(proxyString, null))
                        {
                            SetManualProxy(proxyString, logger);
                        }
                        else
                        {
                            isResolved = true;
                        }
                    }
                }
            }
            else
            {
                isResolved = true;
            }

            // When no proxy was applied, BITS stays at NO_PROXY if the repository answers
            // directly. Otherwise it is switched to AUTODETECT.
            if (isResolved)
            {
                logger.InfoFormat("No proxy available - verify direct connection");
                if (!VerifyDirectConnect())
                {
                    logger.InfoFormat("Direct connection also failed - setting to AUTODETECT");
                    SetNoProxyOrAutoDetect(logger, "AUTODETECT");
                }
            }
        }

        /// <summary>
        /// Makes a call to the repository url to verify if there is a direct connection
        /// </summary>
        /// <returns>status</returns>
        private bool VerifyDirectConnect()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(SIS_URI);
                webRequest.UserAgent = userAgent;
                // Any response counts as reachable. GetResponse throws WebException for error
                // statuses and network failures, and the catch turns that into false.
                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                HttpStatusCode reason = webResponse.StatusCode;
                webResponse.Close();
                logger.InfoFormat("VerifyDirectConnect {0} HttpCode:{1}", SIS_URI, reason);
            }
            catch (Exception ee)
            {
                logger.InfoFormat("VerifyDirectConnect failed:{0}", ee.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// make a call to the repository url to test the proxy
        /// </summary>
        /// <param name="proxyString">proxy string</param>
        /// <param name="creds">NetworkCredential</param>
        /// <returns>status</returns>
        private bool TestProxy(string proxyString, ICredentials creds)
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(SIS_URI);
                webRequest.UserAgent = userAgent;
                // Expects exactly host:port. A missing port throws IndexOutOfRangeException and a
                // non-numeric port throws FormatException. Both are caught and reported as a
                // failed test.
                string[] parts = proxyString.Split(':');
                WebProxy proxy = new WebProxy(parts[0], Convert.ToInt32(parts[1]));
                if (creds != null)
                {
                    proxy.Credentials = creds;
                }

                webRequest.Proxy = proxy;

                HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
                HttpStatusCode reason = webResponse.StatusCode;
                webResponse.Close();
                logger.InfoFormat("Proxy Call test HttpCode:{0}", reason);
            }
            catch (Exception ee)
            {
                logger.InfoFormat("Proxy Call test failed:{0}", ee.Message);
                // A 407 or authentication-required message means the proxy was reached and only
                // refused the credentials. The proxy still counts as working and gets applied.
                if (ee.Message.Contains("407") || ee.Message.Contains("Authentication Required"))
                {
                    // Proxy connection ok, need to supply appropriate creds
                    return true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// gets proxy 
        /// </summary>
        /// <returns>status</returns>
        private bool GetProxy()
        {
            //bitsadmin.exe /util /getieproxy localsystem
            logger.InfoFormat("GetProxy called");
            try
            {
                // Runs bitsadmin with no window and redirected output. Each output line arrives
                // asynchronously at command_GetProxyReceived and is logged.
                Process process = new Process();
                ProcessStartInfo command = new ProcessStartInfo();

                command.Arguments = "/util /getieproxy localsystem ";

                command.CreateNoWindow = true;
                command.ErrorDialog = false;
                command.FileName = bitadminpath;
                command.RedirectStandardError = true;
                command.RedirectStandardOutput = true;
                command.UseShellExecute = false;

                process.StartInfo = command;
                process.EnableRaisingEvents = true;

                process.OutputDataReceived += new DataReceivedEventHandler(command_GetProxyReceived);

                bool isStarted = process.Start();
                logger.InfoFormat("GetProxy:isStarted {0}", isStarted);
                if (isStarted == false)
                {
                    return false;
                }
                // BeginOutputReadLine must come after Start. The short sleep and WaitForExit keep
                // the method from returning before the tool has finished.
                process.BeginOutputReadLine();
                Thread.Sleep(200);
                process.WaitForExit();
            }
            catch (Exception ee)
            {
                logger.InfoFormat("Exception occurred in GetProxy(): {0}", ee.Message);
                return false;
            }
            logger.InfoFormat("GetProxy:Returning success");
            return true;
        }

        /// <summary>
        /// Handles output from the spawned process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void command_GetProxyReceived(object sender, DataReceivedEventArgs e)
        {
            // A null Data marks the end of the output stream and carries no line to log.
            if (e.Data == null)
            {
                return;
            }
            try
            {
                logger.InfoFormat("command_GetProxyReceived Data: {0}", e.Data);
            }
            catch (Exception ee)
            {
                logger.InfoFormat("command_GetProxyReceived:Exception: {0}", ee.Message);
            }

        }

        /// <summary>
        /// sets manual proxy
        /// </summary>
        /// <param name="proxystring">proxystring</param>
        /// <returns>status</returns>
        private bool SetManualProxy(string proxystring, AgentLog logger)
        {
            //bitsadmin.exe /util /setieproxy localsystem MANUAL_PROXY "proxy.example:8080" ""
            logger.InfoFormat("SetManualProxy called");
            try
            {
                Process process = new Process();
                ProcessStartInfo command = new ProcessStartInfo();

                // Makes the value one quoted argument. Embedded quotes are removed, and trailing
                // backslashes are trimmed because they would escape the closing quote. Null
                // becomes an empty quoted string. Example: a:80\ becomes "a:80".
                string quotedProxy = "\"" + (proxystring ?? string.Empty).Replace("\"", string.Empty).TrimEnd('\\') + "\"";
                // An empty quoted argument follows the proxy, so the command always receives both
                // values after MANUAL_PROXY.
                command.Arguments = "/util /setieproxy localsystem MANUAL_PROXY " + quotedProxy + " \"\"";

                command.CreateNoWindow = true;
                command.ErrorDialog = false;
                command.FileName = bitadminpath;
                command.RedirectStandardError = true;
                command.RedirectStandardOutput = true;
                command.UseShellExecute = false;

                process.StartInfo = command;

                process.EnableRaisingEvents = true;

                process.OutputDataReceived += new DataReceivedEventHandler(command_SetManualProxyReceived);

                bool isStarted = process.Start();
                logger.InfoFormat("SetManualProxy:isStarted {0}", isStarted);
                if (isStarted == false)
                {
                    return false;
                }
                process.BeginOutputReadLine();
                Thread.Sleep(200);
                process.WaitForExit();
            }
            catch (Exception ee)
            {
                logger.InfoFormat("Exception occurred in SetManualProxy(): {0}", ee.Message);
                return false;
            }
            logger.InfoFormat("SetManualProxy:Returning success");
            return true;
        }

        /// <summary>
        /// Handles output from the spawned process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void command_SetManualProxyReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            try
            {
                logger.InfoFormat("command_SetManualProxyReceived Data: {0}", e.Data);
            }
            catch (Exception ee)
            {
                logger.InfoFormat("command_SetManualProxyReceived:Exception: {0}", ee.Message);
            }
        }

        /// <summary>
        /// sets no proxy or autodetect
        /// </summary>
        /// <param name="logger">logger</param>
        /// <param name="proxyTypeString">proxy type</param>
        /// <returns>status</returns>
        private bool SetNoProxyOrAutoDetect(AgentLog logger, string proxyTypeString)
        {
            //bitsadmin.exe /util /setieproxy localsystem NO_PROXY
            logger.InfoFormat("SetNoProxy called");
            try
            {
                Process process = new Process();
                ProcessStartInfo command = new ProcessStartInfo();

                // proxyTypeString is appended unquoted. The callers shown pass only NO_PROXY or
                // AUTODETECT.
                command.Arguments = "/util /setieproxy localsystem " + proxyTypeString;

                command.CreateNoWindow = true;
                command.ErrorDialog = false;
                command.FileName = bitadminpath;
                command.RedirectStandardError = true;
                command.RedirectStandardOutput = true;
                command.UseShellExecute = false;

                process.EnableRaisingEvents = true;
                process.StartInfo = command;
                process.OutputDataReceived += new DataReceivedEventHandler(command_NoProxyOrAutoDetectDataReceived);
                bool isStarted = process.Start();
                logger.InfoFormat("SetNoProxyOrAutoDetect:isStarted {0}", isStarted);
                if (isStarted == false)
                {
                    return false;
                }
                process.BeginOutputReadLine();
                process.WaitForExit();
                logger.InfoFormat("SetNoProxyOrAutoDetect:Returning success");
                // Reports true once the process has exited, whatever its exit code.
                return true;
            }
            catch (Exception ee)
            {
                logger.InfoFormat("Exception occured while executing SetNoProxyOrAutoDetect command. Message:{0}", ee.Message);
            }
            return false;
        }

        private void command_NoProxyOrAutoDetectDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            try
            {
                logger.InfoFormat("command_NoProxyOrAutoDetectDataReceived:Data: {0}", e.Data);
            }
            catch (Exception ee)
            {
                logger.InfoFormat("command_NoProxyOrAutoDetectDataReceived:Exception: {0}", ee.Message);
            }
        }

        /// <summary>
        /// gets proxy 
        /// </summary>
        /// <returns>status</returns>
        private bool IsNoProxyDetect(AgentLog logger)
        {
            //bitsadmin.exe /util /getieproxy localsystem
            logger.InfoFormat("IsNoProxyDetect called");
            try
            {
                Process process = new Process();
                ProcessStartInfo command = new ProcessStartInfo();

                // This is the same query GetProxy runs, but the output goes to
                // command_ProxyDetectDataReceived, which can set isSetNOPROXY. The return value
                // only says whether the process ran.
                command.Arguments = "/util /getieproxy localsystem";

                command.CreateNoWindow = true;
                command.ErrorDialog = false;
                command.FileName = bitadminpath;
                command.RedirectStandardError = true;
                command.RedirectStandardOutput = true;
                command.UseShellExecute = false;

                process.EnableRaisingEvents = true;
                process.StartInfo = command;
                process.OutputDataReceived += new DataReceivedEventHandler(command_ProxyDetectDataReceived);

                bool isStarted = process.Start();
                logger.InfoFormat("IsNoProxyDetect:isStarted {0}", isStarted);
                if (isStarted == false)
                {
                    return false;
                }
                process.BeginOutputReadLine();
                Thread.Sleep(200);
                process.WaitForExit();
            }
            catch (Exception ee)
            {
                logger.InfoFormat("Exception occurred in IsNoProxyDetect(): {0}", ee.Message);
                return false;
            }
            logger.InfoFormat("IsNoProxyDetect:Returning success");
            return true;
        }
        /// <summary>
        /// Handles output from the spawned process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void command_ProxyDetectDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }
            try
            {
                logger.InfoFormat("command_ProxyDetectDataReceived:Data: {0}", e.Data);
                // Any output line containing NO_PROXY sets the flag. Nothing here clears it, so
                // only the reset at the start of ConfigureProxy returns it to false.
                if (e.Data.Contains("NO_PROXY"))
                {
                    isSetNOPROXY = true;
                    logger.InfoFormat("isSetNOPROXY:{0}", isSetNOPROXY);
                }
            }
            catch (Exception ee)
            {
                logger.InfoFormat("command_ProxyDetectDataReceived:Exception: {0}", ee.Message);
            }
        }
    }
}
