/*
 * Stops a named IIS web site before a hotfix is applied and starts it again afterwards. When the
 * registry reports IIS major version 6 it uses the ADSI metabase; for later versions it uses the
 * Microsoft.Web.Administration API. The constructor finds the site by case-insensitive name, waits
 * for any transitional state to settle, records that state, and attaches stop and start handlers
 * to the operation events inherited from HotFixOperation. The backup handler stops the site if it
 * is running, and the commit, rollback and rollback-backup handlers start it only when the
 * recorded state was Started. If the version is below 6 or the site is not found, handlers that
 * only log are attached instead.
 */
using System;
using System.DirectoryServices;
using System.Threading;
using Microsoft.Web.Administration;
using Microsoft.Win32;

namespace HotFix
{
    internal class WebSiteOperation : HotFixOperation
    {
        /// <summary>
        /// Shared state vocabulary for both back ends. Unknown covers any native value with no
        /// mapping, and the raw metabase ServerState codes differ from these numbers, so
        /// GetSiteState(int) translates them.
        /// </summary>
        public enum SiteState
        {
            Unknown = -1,
            Starting = 0,
            Started = 1,
            Stopping = 2,
            Stopped = 3,
            Pausing = 4,
            Paused = 5,
            Continuing = 6
        }

        string m_strWebSiteName = string.Empty;
        /// <summary>
        /// Captured once in the constructor after the state settles, and read by the start handlers
        /// so that a site that was not running beforehand stays stopped. It stays Unknown when the
        /// operation is skipped.
        /// </summary>
        SiteState m_initialState = SiteState.Unknown;
        /// <summary>
        /// Maps the current metabase state to the stable state it is heading for: Starting or
        /// Continuing to Started, Stopping to Stopped, Pausing to Paused. It then polls every 500
        /// ms until that state arrives. A stable or unknown state returns at once.
        /// </summary>
        static void WaitForSiteStableStatus(DirectoryEntry site)
        {
            SiteState stableserverState = SiteState.Unknown;
            switch (GetSiteState(Convert.ToInt32(site.InvokeGet("ServerState"))))
            {
                case SiteState.Starting:
                case SiteState.Continuing:
                    stableserverState = SiteState.Started;
                    break;
                case SiteState.Stopping:
                    stableserverState = SiteState.Stopped;
                    break;
                case SiteState.Pausing:
                    stableserverState = SiteState.Paused;
                    break;
                default:
                    break;
            }

            if (SiteState.Unknown != stableserverState)
            {
                // The counter is checked after each sleep. Passes 1 to 120 count i down from 120
                // to 0, and pass 121 sees 0 and throws, roughly 60.5 seconds in.
                int i = 120;
                for (SiteState currentserverstate = GetSiteState(Convert.ToInt32(site.InvokeGet("ServerState")));
                    currentserverstate != stableserverState;
                    currentserverstate = GetSiteState(Convert.ToInt32(site.InvokeGet("ServerState"))))
                {
                    Thread.Sleep(500);
                    if (0 == i)
                    {
                        throw new TimeoutException(String.Format("Failed to get stable '{0}' site state.", site.Name));
                    }
                    i--;
                    // Reloads the entry's property cache so the next ServerState read in the loop
                    // condition reflects the server rather than values loaded earlier.
                    site.RefreshCache();
                }
            }
        }

        /// <summary>
        /// Same polling contract for a Microsoft.Web.Administration site, with the same 121-pass
        /// timeout. Only Starting and Stopping count as transitional here, and no cache refresh is
        /// made between reads of site.State.
        /// </summary>
        static void WaitForSiteStableStatus(Site site)
        {
            ObjectState stableserverState = ObjectState.Unknown;
            switch (site.State)
            {
                case ObjectState.Starting:
                    stableserverState = ObjectState.Started;
                    break;
                case ObjectState.Stopping:
                    stableserverState = ObjectState.Stopped;
                    break;
                default:
                    break;
            }
            if (ObjectState.Unknown != stableserverState)
            {
                int i = 120;
                while (site.State != stableserverState)
                {
                    Thread.Sleep(500);
                    if (0 == i)
                    {
                        throw new TimeoutException(String.Format("Failed to get stable '{0}' site state.", site.Name));
                    }
                    i--;
                }
            }
        }
        /// <summary>
        /// Any registry-reported major version of 6 or higher counts as installed. A failed read
        /// yields 0 and so counts as not installed.
        /// </summary>
        static bool IsIISInstalled()
        {
            return 6 <= GetIISVersion();
        }

        /// <summary>
        /// Reads MajorVersion from the InetStp key only when ProductString is present; otherwise it
        /// returns 0.
        /// </summary>
        static int GetIISVersion()
        {
            int iISVersion = 0;
            RegistryKey regKey = null;

            // Any exception while opening or reading the key, such as a MajorVersion value that is
            // not a 32-bit integer, is logged and produces 0.
            try
            {
                regKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\InetStp");
                if (regKey.GetValue("ProductString") != null)
                {
                    iISVersion = (int)regKey.GetValue("MajorVersion");
                }
            }
            catch (Exception ex)
            {
                WriteLine("Exception occurred: " + ex.Message.ToString());
                iISVersion = 0;
            }
            finally
            {
                if (null != regKey)
                {
                    regKey.Close();
                }
            }

            return iISVersion;
        }

        /// <summary>
        /// Returns the first site whose name matches ignoring case, or null when none does. A new
        /// ServerManager is opened on every call.
        /// </summary>
        static Site GetSite7(String strWebSiteName)
        {
            Site result = null;
            foreach (Site curSite in GetLocalServerManager().Sites)
            {
                if (0 == String.Compare(curSite.Name, strWebSiteName, true))
                {
                    result = curSite;
                    break;
                }
            }
            return result;
        }

        static ServerManager GetLocalServerManager()
        {
            return ServerManager.OpenRemote(Environment.MachineName.ToLower());
        }

        DirectoryEntry GetW3SVC()
        {
            return new DirectoryEntry("IIS://localhost/W3SVC");
        }

        /// <summary>
        /// Scans the W3SVC children and returns the first IIsWebServer entry whose ServerComment
        /// equals the requested name ignoring case, or null.
        /// </summary>
        DirectoryEntry GetSite6(String strWebSiteName)
        {
            DirectoryEntry result = null;

            DirectoryEntry webSite = GetW3SVC();

            foreach (DirectoryEntry entry in webSite.Children)
            {
                // The class check comes first, so && short-circuits before ServerComment is read
                // on children that are not web servers.
                if (0 == String.Compare(entry.SchemaClassName, "IIsWebServer", true) &&
                    0 == String.Compare(entry.Properties["ServerComment"].Value.ToString(), strWebSiteName, true))
                {
                    result = entry;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Raw codes run one higher than the enum values: code 2 gives Started (1) and code 4 gives
        /// Stopped (3). Anything outside 1 to 7 gives Unknown.
        /// </summary>
        static SiteState GetSiteState(int state)
        {
            SiteState result = SiteState.Unknown;

            switch (state)
            {
                case 1:
                    result = SiteState.Starting;
                    break;
                case 2:
                    result = SiteState.Started;
                    break;
                case 3:
                    result = SiteState.Stopping;
                    break;
                case 4:
                    result = SiteState.Stopped;
                    break;
                case 5:
                    result = SiteState.Pausing;
                    break;
                case 6:
                    result = SiteState.Paused;
                    break;
                case 7:
                    result = SiteState.Continuing;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only the four start and stop states are mapped, so any other ObjectState becomes
        /// Unknown.
        /// </summary>
        static SiteState GetSiteState(ObjectState state)
        {
            SiteState result = SiteState.Unknown;
            switch (state)
            {
                case ObjectState.Starting:
                    result = SiteState.Starting;
                    break;
                case ObjectState.Started:
                    result = SiteState.Started;
                    break;
                case ObjectState.Stopped:
                    result = SiteState.Stopped;
                    break;
                case ObjectState.Stopping:
                    result = SiteState.Stopping;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Which back end is used, and whether real handlers or skip handlers are attached, is
        /// decided here once from the IIS state at construction time.
        /// </summary>
        public WebSiteOperation(LoggerFunc logFunc, ProgressEventFunc progEventFunc, string strWebSiteName)
        {
            WriteLine = logFunc;
            status = progEventFunc;

            m_strWebSiteName = strWebSiteName;

            bool isWebSiteOperationSkip = true;

            // NOP is attached to InstallOperation on every path; the skip path adds its logging
            // handler after it.
            InstallOperation += new OperatonFunction(NOP);
            if (IsIISInstalled())
            {
                // Exactly version 6 goes through the metabase; every higher version goes through
                // Microsoft.Web.Administration.
                if (6 == GetIISVersion())
                {
                    DirectoryEntry site6Obj = GetSite6(m_strWebSiteName);
                    if (null != site6Obj)
                    {
                        // Settling first keeps a transitional value such as Stopping out of
                        // m_initialState, which the start handlers compare only against Started.
                        WaitForSiteStableStatus(site6Obj);
                        m_initialState = GetSiteState(Convert.ToInt32(site6Obj.InvokeGet("ServerState")));
                        // Backup stops the site, and the three later phases all use the same start
                        // handler, which starts the site only when m_initialState is Started.
                        BackupOperation += new OperatonFunction(StopWebSite6);
                        CommitOperation += new OperatonFunction(StartWebSite6);
                        RollbackOperation += new OperatonFunction(StartWebSite6);
                        RollbackBackupOperation += new OperatonFunction(StartWebSite6);
                        isWebSiteOperationSkip = false;
                    }
                }
                else
                {
                    Site site7Obj = GetSite7(m_strWebSiteName);
                    if (null != site7Obj)
                    {
                        WaitForSiteStableStatus(site7Obj);
                        m_initialState = GetSiteState(site7Obj.State);
                        BackupOperation += new OperatonFunction(StopWebSiteIIS7);
                        CommitOperation += new OperatonFunction(StartWebSiteIIS7);
                        RollbackOperation += new OperatonFunction(StartWebSiteIIS7);
                        RollbackBackupOperation += new OperatonFunction(StartWebSiteIIS7);
                        isWebSiteOperationSkip = false;
                    }
                }
            }
            // Reached when the version is below 6 or the named site does not exist. On this path
            // nothing is attached to BackupOperation or RollbackBackupOperation.
            if (isWebSiteOperationSkip)
            {
                InstallOperation += new OperatonFunction(SkipWebSiteOperation);
                CommitOperation += new OperatonFunction(SkipWebSiteOperation);
                RollbackOperation += new OperatonFunction(SkipWebSiteOperation);
            }
            else
            {
                // The version is read from the registry again for this message.
                WriteLine(String.Format("Creating IIS{1} web site {0} operation...", m_strWebSiteName, GetIISVersion().ToString()));
                WriteLine(String.Format("Current site state: '{0}'.", m_initialState.ToString()));
            }
        }
        /// <summary>
        /// Starts the site only if it was Started when the operation was created. A site that has
        /// since disappeared is logged and left alone.
        /// </summary>
        void StartWebSiteIIS7()
        {
            WriteLine("Starting '" + m_strWebSiteName + "' web site on IIS7...");
            if (null != status)
            {
                status(new ProgressEvent(String.Format(global::WebSiteOperation.Properties.Resource.IDS_FMT_WEB_SITE_START, m_strWebSiteName).ToString()));
            }

            if (SiteState.Started == m_initialState)
            {
                // The do/while(false) gives a single pass whose break skips the start when the
                // lookup fails.
                do
                {
                    Site curSite = GetSite7(m_strWebSiteName);
                    if (null == curSite)
                    {
                        WriteLine(string.Format("There is no {0} site on IIS.", m_strWebSiteName));
                        break;
                    }

                    if (SiteState.Started != GetSiteState(curSite.State))
                    {
                        // Waiting before Start lets a pending Stopping finish, and waiting after
                        // lets Starting reach Started before success is logged.
                        WaitForSiteStableStatus(curSite);
                        curSite.Start();
                        WaitForSiteStableStatus(curSite);
                        WriteLine(string.Format("{0} site has been started.", m_strWebSiteName));
                    }
                } while (false);
            }
        }

        void StartWebSite6()
        {
            WriteLine("Starting '" + m_strWebSiteName + "' web site on IIS6...");
            if (null != status)
            {
                status(new ProgressEvent(String.Format(global::WebSiteOperation.Properties.Resource.IDS_FMT_WEB_SITE_START, m_strWebSiteName).ToString()));
            }

            if (SiteState.Started == m_initialState)
            {
                do
                {
                    DirectoryEntry curSite = GetSite6(m_strWebSiteName);
                    if (null == curSite)
                    {
                        WriteLine(string.Format("There is no {0} site on IIS.", m_strWebSiteName));
                        break;
                    }
                    // Here the wait comes before the state check, so a site caught mid-Starting is
                    // read as Started and is not started again.
                    WaitForSiteStableStatus(curSite);

                    if (SiteState.Started != GetSiteState(Convert.ToInt32(curSite.InvokeGet("ServerState"))))
                    {
                        curSite.Invoke("Start", null);
                        // Refreshing the cache lets the following wait see the state change caused
                        // by Start.
                        curSite.RefreshCache();
                        WaitForSiteStableStatus(curSite);
                        WriteLine(string.Format("{0} site has been started.", m_strWebSiteName));
                    }
                } while (false);
            }
        }

        /// <summary>
        /// After settling, stops the site only when it is Started. A Stopped, Paused or unmapped
        /// site is left untouched, and m_initialState still governs the later start.
        /// </summary>
        void StopWebSiteIIS7()
        {
            WriteLine("Stopping '" + m_strWebSiteName + "' web site on IIS7...");
            if (null != status)
            {
                status(new ProgressEvent(String.Format(global::WebSiteOperation.Properties.Resource.IDS_FMT_WEB_SITE_STOP, m_strWebSiteName).ToString()));
            }

            do
            {
                Site curSite = GetSite7(m_strWebSiteName);
                if (null == curSite)
                {
                    WriteLine(string.Format("There is no {0} site on IIS.", m_strWebSiteName));
                    break;
                }
                WaitForSiteStableStatus(curSite);

                if (SiteState.Started == GetSiteState(curSite.State))
                {
                    curSite.Stop();
                    WaitForSiteStableStatus(curSite);
                    WriteLine(string.Format("{0} site has been stopped.", m_strWebSiteName));
                }
            } while (false);
        }

        void StopWebSite6()
        {
            WriteLine("Stopping '" + m_strWebSiteName + "' web site on IIS6...");
            if (null != status)
            {
                status(new ProgressEvent(String.Format(global::WebSiteOperation.Properties.Resource.IDS_FMT_WEB_SITE_STOP, m_strWebSiteName).ToString()));
            }

            do
            {
                DirectoryEntry curSite = GetSite6(m_strWebSiteName);
                if (null == curSite)
                {
                    WriteLine(string.Format("There is no {0} site on IIS.", m_strWebSiteName));
                    break;
                }
                WaitForSiteStableStatus(curSite);

                if (SiteState.Started == GetSiteState(Convert.ToInt32(curSite.InvokeGet("ServerState"))))
                {
                    curSite.Invoke("Stop", null);
                    // Refreshing the cache lets the following wait see the state change caused by
                    // Stop.
                    curSite.RefreshCache();
                    WaitForSiteStableStatus(curSite);
                    WriteLine(string.Format("{0} site has been stopped.", m_strWebSiteName));
                }
            } while (false);
        }

        void SkipWebSiteOperation()
        {
            WriteLine("Skipping web site operation");
        }

        /// <summary>
        /// Appends a fixed suffix, so a site named Shop yields "Shop Web Site".
        /// </summary>
        public override string GetObjectName()
        {
            return m_strWebSiteName + " Web Site";
        }
    }
}
