using System;
using System.IO;
using dradaria.agent.framework;
using dradaria.agent.framework.util;

using System.Diagnostics;
using System.Security.Principal;
using System.Text;
using log4net;
using log4net.Config;

namespace dradaria.agent.module.upgrade
{
    public class FentaTraLauncher
    {
        private string _commandLineParameters = string.Empty;

        private static AgentLog logger = new AgentLog(LogManager.GetLogger(typeof(FentaTraLauncher)), null, null);

        public FentaTraLauncher()
        {

        }

        /// <summary>
        /// This method Constructs CommandLine Parameters required for starting FentaTra
        /// </summary>
        /// <param name="newAssetImageLabel"> Newly downloaded/latest asset_image_label_file string</param>
        /// <returns>boolean depending on whether command line parameter building was successful</returns>
        public bool BuildCommandLineParameters(string newAssetImageLabel)
        {
            bool success = false;
            try
            {
                // The following criteria determine what type of agent is installed: Probe or Agent
                bool isAgent = (ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.N_ABLE_AGENT) ? true : false;

                // Version (asset image label) is to be extracted from server
                // ie: dsa7.1.1.3031_Imaging2012_R2_x86_v1.10_f70c63786af452c70423fe16b9e936bf
                // DownloadPath includes the assetlabel
                string downloadPath = ServerConfig.Instance.Protocol + "://" + ServerConfig.Instance.ServerIP + ":" + ServerConfig.Instance.Port + "/download/" + newAssetImageLabel + "/winnt/N-central/Images/" + newAssetImageLabel;

                //Both file names must be consisant with Utility.readMetaDataFromLocalFile method and metaDataFileDictionary.
                string localImageMapFileName = isAgent ? "agentAssetImageMap.txt" : "probeAssetImageMap.txt";
                string ncentralBasePath = Utility.GetBinFolder();
                string ncentralAssetFileLocationPath = Path.Combine(ncentralBasePath);
                // Appending "..\" and normalising gives the parent of the bin folder as the
                // install base.
                string finalInstallLocation = Path.GetFullPath(Path.Combine(ncentralAssetFileLocationPath, @"..\"));
                //make sure the path does not end with \ it can cause problems with the quotes.
                finalInstallLocation = finalInstallLocation.EndsWith(@"\") ? finalInstallLocation.Substring(0, finalInstallLocation.Length - 1)  : finalInstallLocation;
                finalInstallLocation = @"""" + finalInstallLocation + @"""";

                string localAssetImageMapFile = Path.Combine(ncentralAssetFileLocationPath, localImageMapFileName);
                localAssetImageMapFile = @"""" + localAssetImageMapFile + @"""";
                string isProbe = isAgent ? "false" : "true";

                // Added to ensure parameters are not empty before making the _commandLineParameters string
                if (!string.IsNullOrEmpty(downloadPath) &&
                    !string.IsNullOrEmpty(finalInstallLocation) &&
                    !string.IsNullOrEmpty(localAssetImageMapFile) &&
                    !string.IsNullOrEmpty(isProbe)
                    )
                {
                    // If a proxy server is referenced it must be passed in
                    string proxyInfo = string.Empty;
                    // Proxy user name and password are only passed when a proxy is set; on their
                    // own they are ignored.
                    if (!string.IsNullOrEmpty(ServerConfig.Instance.Proxy))
                    {
                        // The raw Proxy config setting is passed as stored, typically in the format 'http://<host>:<port>'.
                        proxyInfo = " -proxy " + QuoteArgument(ServerConfig.Instance.Proxy);

                        if (!string.IsNullOrEmpty(ServerConfig.Instance.ProxyUserName))
                        {
                            proxyInfo = proxyInfo + " -proxyUserName " + QuoteArgument(ServerConfig.Instance.ProxyUserName);
                        }

                        if (!string.IsNullOrEmpty(ServerConfig.Instance.ProxyPassword))
                        {
                            proxyInfo = proxyInfo + " -proxyPassword " + QuoteArgument(ServerConfig.Instance.ProxyPassword);
                        }
                    }
                    // The download path, proxy values and label go through QuoteArgument, while
                    // the base path and map file are wrapped in plain quotes.
                    _commandLineParameters = " -downloadPath " + QuoteArgument(downloadPath) + proxyInfo +
                                                " -basePath " + finalInstallLocation +
                                                " -localImageMap " + localAssetImageMapFile +
                                                 " -newAssetImageLabel " + QuoteArgument(newAssetImageLabel ?? string.Empty) +
                                                " -isProbe " + isProbe;
                                                
                    // Only true when every part was built; any exception is logged and leaves it
                    // false.
                    success = true;
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("FentaTraLauncher.BuildCommandLineParameters: {0}", e.Message);
            }
            return success;
        }

        public bool StartNewUpdate(string updaterPath)
        {
            bool success = false;
            Stopwatch updaterStopwatch = new Stopwatch();
            updaterStopwatch.Start();
            // Default path to get Fentatra to copy into temp folder when updaterPath initially isn't set.
            string fentaTraAgentPath = Path.Combine(Utility.GetBinFolder(), "FentaTra.exe");
            string localUpdaterPath = Path.Combine(Utility.GetTempFolder(), "FentaTra.exe");
            
            try
            {
                // If an updater path was supplied and exists, use it instead
                // to get the location of FentaTra.exe
                if (!string.IsNullOrEmpty(updaterPath) && File.Exists(updaterPath))
                {
                    localUpdaterPath = updaterPath;
                    logger.Info("StartNewUpdate: using new updater");
                }
                else
                {
                    logger.Info("StartNewUpdate: using existing updater");
                    // The bundled updater is copied to the temp folder before launching,
                    // overwriting any earlier copy there.
                    File.Copy(fentaTraAgentPath, localUpdaterPath, true);
                }
                // Framework.dll provides logging for FentaTra.exe. It must be copied to the same location
                // as FentaTra.exe.
                string frameworkPath = Path.Combine(Utility.GetBinFolder(), "framework.dll");
                string tempFramework = Path.Combine(Path.GetDirectoryName(localUpdaterPath), "framework.dll");
                // framework.dll goes next to whichever updater is run, including one supplied by
                // the caller.
                File.Copy(frameworkPath, tempFramework, true);

                logger.InfoFormat("fentatra path: {0}",  localUpdaterPath);
                logger.InfoFormat("framework path: {0}",  tempFramework);
                // The parameters are logged through GetLoggableParameters so the proxy password
                // does not appear in the log.
                logger.InfoFormat("StartNewUpdate: LaunchProcess: {0} {1}", localUpdaterPath, GetLoggableParameters());

                ProcessLauncher pLaunch = new ProcessLauncher();
                // The -1 argument is passed as given; only an exit code of 0 counts as success,
                // and a null result is failure.
                ProcessLauncher.ProcessExecutionResult result = pLaunch.LaunchProcess(localUpdaterPath, _commandLineParameters, -1, logger);
                if (result != null)
                {
                    success = result.ExitCode == 0 ? (true) : (false);
                }

            }
            catch (Exception e)
            {
                logger.ErrorFormat("StartNewUpdate: exception caught:{0}", e.Message);
            }

            updaterStopwatch.Stop();

            logger.WarnFormat("StartNewUpdate: New Upgrade success - {0}, time - {1} seconds", success.ToString(), updaterStopwatch.Elapsed);

            return success;
        }

        private string GetLoggableParameters()
        {
            string password = ServerConfig.Instance.ProxyPassword;
            if (string.IsNullOrEmpty(password))
            {
                return _commandLineParameters;
            }
            // The text searched for must match exactly how BuildCommandLineParameters quoted the
            // password, or the password stays visible.
            return _commandLineParameters.Replace(" -proxyPassword " + QuoteArgument(password), " -proxyPassword ****");
        }

        /// <summary>
        /// Wraps a value in double quotes and escapes it so the Windows command-line parser gives
        /// back the original text. Backslashes are doubled only before a quote or the end; a\"b
        /// becomes "a\\\"b", and a trailing c:\ becomes "c:\\".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            sb.Append('\\', backslashes * 2);
            sb.Append('"');
            return sb.ToString();
        }

        /// <summary>
        /// Compare local asset image label with server asset image label using local assetimage label file and learned from server. 
        /// </summary>       
        public bool IsUpgradeRequired(string assetImageLabelServer)
        {
            string assetImageLabelLocal = ReadLocalAssetImageLabel(ApplianceConfig.Instance.DeployType == ApplianceConfig.AgentDeployType.N_ABLE_AGENT);
            // Any difference, including an empty local label when the map file has no label line,
            // counts as needing an upgrade.
            return (assetImageLabelServer == assetImageLabelLocal) ? false : true;
        }

        /// <summary>
        /// Read local asset image label file, return the for server type label
        /// </summary>
        /// <param name="isAgent"></param>
        public String ReadLocalAssetImageLabel(bool isAgent)
        {
            string localImageMapFileName = isAgent ? "agentAssetImageMap.txt" : "probeAssetImageMap.txt";
            string local_assetimage_map = string.Empty;
            string localAssetImageLabel = string.Empty;
            local_assetimage_map = Path.Combine(Utility.GetBinFolder(), localImageMapFileName);

            // The reader is opened outside the try, so a missing map file throws to the caller
            // instead of being logged.
            StreamReader sr = new StreamReader(local_assetimage_map);
            string line;
            string[] fields;

            try
            {
                while (!sr.EndOfStream)
                {
                    line = sr.ReadLine();
                    // Lines look like meta:assetimagelabel:value; a label holding ':' is cut at
                    // its first colon, and a meta line with fewer than three fields throws, is
                    // logged, and an empty label is returned.
                    fields = line.Split(':');
                    // Meta data line always starts with 'meta'. 
                    // Meta data always have three items into group the first is meta, seconds is the key, last is the value.
                    if (string.Compare("meta", fields[0], true) == 0)
                    {
                        switch (fields[1].ToLower())
                        {
                            case "assetimagelabel":
                                localAssetImageLabel = fields[2];
                                // The first matching line wins; the finally still closes the
                                // reader on this early return.
                                return localAssetImageLabel;
                        }                       
                    }
                }
            }
            catch (Exception e)
            {
                logger.ErrorFormat("FentaTraLauncher.ReadLocalAssetImageLabel: {0}", e.Message);
            }
            finally
            {
                sr.Close();
            }
            return localAssetImageLabel;
        }
    }
}
