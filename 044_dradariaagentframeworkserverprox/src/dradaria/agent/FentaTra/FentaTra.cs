/*
 * Updates the files of a local Agent or Probe installation to a newer asset image. Main parses the
 * arguments into the public fields, opens and trims the log under the base path, may look for an
 * active probe to fetch files through, builds the collaborators and passes them to Initialze. It
 * then installs a process-wide certificate callback, checks the server connection, stops the
 * services, runs Run's download, verify, backup, copy and housekeeping steps, and restarts the
 * main service in a finally block. Failures are reported back through NcentralAPI, and the exit
 * code is 0 on success or on a reported SSL failure, and 1 otherwise.
 */
using dradaria.agent.common;
using dradaria.agent.framework.logger;
using dradaria.agent.framework.serverproxy;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Threading;
using System.Xml;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// One instance holds both the parsed command line and the collaborators. ParseCommandLineArgs
    /// must fill the fields and Initialze must run before VerifySSLConnection, Run or the notify
    /// and cleanup helpers, because these use _logger and the other collaborators directly.
    /// </summary>
    public class FentaTra
    {
        /// <summary>
        /// Root of the installation. The log, Temp, bin and config paths are all built under it,
        /// and Main stops with exit code 1 when its log folder is missing.
        /// </summary>
        public string _basePath = String.Empty;
        /// <summary>
        /// Update label. It names the server folder in a repair download path, the asset image
        /// requested in Run and the version written to the installer entries.
        /// </summary>
        public string _assetImageLabel = String.Empty;
        /// <summary>
        /// Base URL for downloads and the source of the server URL built by
        /// GetServerUrlFromDownloadPath. With -repair, Main rebuilds it from _server and the label,
        /// replacing any -downloadPath value.
        /// </summary>
        public string _downloadPath = String.Empty;
        /// <summary>
        /// Path of the installed asset image map. Run compares the new map against it and then
        /// overwrites it, and ClearSessionID writes Startup.ini into its folder.
        /// </summary>
        public string _localImageMap = String.Empty;
        /// <summary>
        /// Chooses probe or agent: the map file name, the services stopped and restarted, the
        /// installer entries, and whether Main looks for a probe at all.
        /// </summary>
        public bool _isProbe;
        public string _proxy = String.Empty;
        public string _proxyUserName = String.Empty;
        public string _proxyPassword = String.Empty;
        public string _server = String.Empty;
        /// <summary>
        /// Set by -repair. It makes Main rebuild the download path and is passed on to the asset
        /// map comparison in Run.
        /// </summary>
        public bool _repair;
        /// <summary>
        /// Reset to false and read back by VerifySSLConnection. It is volatile, so a value written
        /// on another thread during that method's wait is seen.
        /// </summary>
        public volatile bool bSSLCheckResult;
        private ILogger _logger;
        private IUpdateFilesHandler _updateFilesHandler;
        private IAssetImageMapProcessor _assetImageMapProcessor;
        private IProcessController _processController;
        private IRegistryInstallerEntries _registryInstallerEntries;
        private ITamperProof _tamperProof;
        private NcentralAPI _ncentralAPI;

        /// <summary>
        /// Stores the collaborators and does nothing else. Main calls it once, after building them
        /// and before any method that uses them.
        /// </summary>
        public void Initialze(
            ILogger logger,
            IUpdateFilesHandler updateFilesHandler,
            IAssetImageMapProcessor assetImageMapProcessor,
            IProcessController processController,
            IRegistryInstallerEntries registryInstallerEntries,
            ITamperProof tamperProof,
            NcentralAPI ncentralAPI)
        {
            _logger = logger;
            _updateFilesHandler = updateFilesHandler;
            _assetImageMapProcessor = assetImageMapProcessor;
            _processController = processController;
            _registryInstallerEntries = registryInstallerEntries;
            _tamperProof = tamperProof;
            _ncentralAPI = ncentralAPI;
        }

        /// <summary>
        /// Writes the executable's file version to the console and to the log. If the file or its
        /// version can't be read, it writes "unknown" instead.
        /// </summary>
        private static void Banner(Logger logger)
        {
            string version = "unknown";
            try
            {
                string currentFileName = Process.GetCurrentProcess().MainModule.FileName;
                // MainModule.FileName is normally an absolute path, and Path.Combine then returns
                // it unchanged, ignoring the base directory.
                string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, currentFileName);
                if (File.Exists(fileName))
                {
                    FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
                    version = versionInfo.FileVersion;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("FentaTra: unable to get version: {0}", ex);
            }
            string message = string.Format("FentaTra version {0}", version);
            Console.WriteLine(message);
            logger.Log(message);
        }

        /// <summary>
        /// Returns 1 for bad arguments, a missing log folder, an exception or a failed Run. Returns
        /// 0 after a successful Run, and also after a failed SSL check that was reported to the
        /// server.
        /// </summary>
        static int Main(string[] args)
        {
            bool bResult = false;
            Logger logger = null;
            try
            {
                FentaTra admaster = new FentaTra();
                // Any Usage call during parsing makes this false. With no arguments, the echo
                // below is skipped because there is nothing to print.
                if (!admaster.ParseCommandLineArgs(args))
                {
                    if (args.Length > 0)
                    {
                        Console.WriteLine("\nCannot parse command line parameters:");
                        Console.WriteLine(string.Join(" ", args));
                    }
                    return 1;
                }
                // Checked before the logger exists, because the log file lives in this folder.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(admaster._basePath, "log")))
                {
                    Console.WriteLine("Invalid Agent/Probe installation path, missing log folder");
                    return 1;
                }

                logger = new Logger(Path.Combine(admaster._basePath, "log\\FentaTra.log"));
                // TrimFile runs after Banner, so its size test counts the new banner line. Logger
                // opens its path anew on each call, so later lines go to the trimmed file.
                Banner(logger);
                try
                {
                    string FentatraLogPath = Path.Combine(admaster._basePath, "log\\FentaTra.log");
                    TrimFile(FentatraLogPath, admaster._basePath, logger);
                }
                catch (Exception exp)
                {
                    logger.Log(string.Format("FentaTra.Run: TrimFile failed: exection caught: {0}", exp.Message));
                }
                IRemotingClient remotingClient = null;
                if (admaster._repair)
                {
                    if(string.IsNullOrEmpty(admaster._server))
                    {
                        admaster.Usage("-repair option needs -server");
                    }
                    if (string.IsNullOrEmpty(admaster._basePath))
                    {
                        admaster.Usage("-repair option needs -basePath");
                    }
                    if (string.IsNullOrEmpty(admaster._assetImageLabel))
                    {
                        admaster.Usage("-repair option needs -newAssetImageLabel");
                    }
                    // construct downloadpath from serve name, and asset image label
                    admaster._downloadPath = string.Format("https://{0}:443/download/{1}/winnt/N-central/Images/{2}", admaster._server, admaster._assetImageLabel, admaster._assetImageLabel);
                    logger.Log(string.Format("Fentatra repair option: -basepath:{0} -assetImageLabel:{1} -isProbe:{2} downloadPath{3}", admaster._basePath, admaster._assetImageLabel, admaster._isProbe, admaster._downloadPath));
                }
                // Only an agent looks for a probe to fetch through. Any exception here is logged,
                // and remotingClient stays null.
                if (!admaster._isProbe)
                {
                    try
                    {
                        ProbeEndpointReader probeEndpointReader = new ProbeEndpointReader(logger);

                        if (probeEndpointReader != null)
                        {
                            ProbeEndpoints probeEndpoints = probeEndpointReader.
                                ProcessApplianceConfig(Path.Combine(admaster._basePath, "config/ApplianceConfig.xml"));
                            // Needs at least one probe listed in ApplianceConfig.xml. The client
                            // gets the Temp copy of Framework.dll, not the one in bin, and is
                            // dropped again when FindActiveProbe reports no active probe.
                            if (probeEndpoints != null && probeEndpoints.ProbeList.Count > 0)
                            {
                                System.IO.File.Copy(
                                    Path.Combine(admaster._basePath, "bin/Framework.dll"),
                                    Path.Combine(admaster._basePath, "Temp", "Framework.dll"), true);
                                remotingClient = new RemotingClient(
                                    logger,
                                    admaster._assetImageLabel,
                                    Path.Combine(admaster._basePath, "Temp", "Framework.dll"),
                                    probeEndpoints);
                                if (!remotingClient.FindActiveProbe())
                                {
                                    remotingClient = null;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Log(string.Format("FentaTra.Main: {0}", ex.Message));
                    }
                }
                // remotingClient is null here when the install is a probe, when no endpoints are
                // listed, when the lookup threw or when no probe answered.
                UpdateFilesHandler updateFilesHandler = new UpdateFilesHandler(
                    logger, remotingClient,
                    admaster._downloadPath,
                    admaster._proxy,
                    admaster._proxyUserName,
                    admaster._proxyPassword,
                    admaster._basePath);
                AssetImageMapProcessor assetImageMapProcessor = new AssetImageMapProcessor(logger);
                ProcessController processController = new ProcessController(logger);
                RegistryInstallerEntries registryInstallerEntries = new RegistryInstallerEntries(logger, admaster._isProbe);
                TamperProof tamperProof = new TamperProof(logger);
                // proxy is null when no -proxy was given or its URL couldn't be parsed. The same
                // object is used by the notification API and by the SSL check.
                IWebProxy proxy = GetWebProxy(admaster._proxy, admaster._proxyUserName, admaster._proxyPassword, logger);
                // GetServerUrlFromDownloadPath reads _downloadPath, so this must come after the
                // repair rebuild above.
                NcentralAPI ncentralAPI = new NcentralAPI(logger, admaster._basePath, admaster.GetServerUrlFromDownloadPath(), admaster, proxy);
                admaster.Initialze(logger, updateFilesHandler, assetImageMapProcessor, processController, registryInstallerEntries, tamperProof, ncentralAPI);
                // ServicePointManager's callback is process-wide and applies to later HTTPS
                // connections made through it. It is set before VerifySSLConnection so the check
                // runs under this callback.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ncentralAPI.GlobalCertificateCallbackAction);
                // On a failed check, the failure is reported and Main exits with 0 before any
                // service is stopped.
                if (!admaster.VerifySSLConnection(proxy))
                {
                    admaster.NotifyNCentralOnFailedUpgrade("Update failed: Unable to validate SSL connection");
                    return 0;
                }
                try
                {
                    Console.WriteLine("Stopping services...");
                    // Services are stopped before Run replaces their files. The finally restarts
                    // only the main Agent or Probe service, and it does so even when StopServices
                    // or Run throws.
                    processController.StopServices(admaster._isProbe);
                    bResult = admaster.Run();
                    // The update counter in ApplianceConfig.xml is cleared only on success; on
                    // failure the server is told instead.
                    if (bResult)
                        admaster.ClearUpdateCounter();
                    else
                        admaster.NotifyNCentralOnFailedUpgrade("FentaTra: Update failed");
                }
                finally
                {
                    admaster.StartService();
                }
            }
            catch (Exception exp)
            {
                if (logger != null)
                {
                    logger.Log(string.Format("FentaTra.Main: {0}", exp.Message));
                }
                else
                {
                    Console.WriteLine(string.Format("FentaTra.Main: {0}", exp.Message));
                }
            }
            // bResult stays false on every exception path, so those runs end with 1.
            if (!bResult)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Once the log passes 5,000,000 bytes, keeps only the text from about the fourth-newest
        /// "FentaTra.Run: Start" onward. Any failure is logged and the log is left as is.
        /// </summary>
        private static void TrimFile(string FentatraLogPath, string basePath, Logger logger)
        {
            try
            {
                // nRestartFound counts markers from the end of the file. lFilePosition stays 0
                // when fewer than four markers are found, so the copy then starts near the
                // beginning.
                int nRestartFound = 0;
                long lFilePosition = 0;
                string FentatraLogPathTemp = Path.Combine(basePath, "log\\FentaTraTemp.log");

                using (FileStream fs = File.OpenRead(FentatraLogPath))
                {
                    // if file is smaller than 5M, don't trim it
                    if (fs.Length < 5000000)
                    {
                        return;
                    }
                    ReverseStreamReader reader = new ReverseStreamReader(fs);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // This check comes before the marker test, so the position is taken after
                        // reading one more line past the fourth match.
                        if (nRestartFound == 4)
                        {
                            lFilePosition = reader.BaseStream.Position;
                            break;
                        }
                        if (line.Contains("FentaTra.Run: Start"))
                        {
                            ++nRestartFound;
                        }
                    }
                    using (FileStream fsTemp = File.OpenWrite(FentatraLogPathTemp))
                    {
                        // The copy starts 3 bytes after the recorded position. When no fourth
                        // match was found, that is byte 3 of the file.
                        lFilePosition += 3;
                        fs.Seek(lFilePosition, SeekOrigin.Begin);
                        string value;
                        // ReadLine advances lFilePosition itself and returns null once it reaches
                        // the file length, which ends the copy. Each line is written back ending
                        // in a bare LF.
                        while ((value = ReadLine(fs, ref lFilePosition)) != null)
                        {
                            AddText(fsTemp, value + "\n");
                        }
                    }
                }
                // Both streams are closed by this point, so the original can be deleted and the
                // temp file renamed to take its place. Any exception before the Delete leaves the
                // original log untouched.
                File.Delete(FentatraLogPath);
                File.Move(FentatraLogPathTemp, FentatraLogPath);
            }
            catch (Exception exp)
            {
                logger.Log(string.Format("FentaTra.TrimFile: exection caught: {0}", exp.Message));
            }
        }
        /// <summary>
        /// Writes the string as UTF-8. GetBytes emits no byte order mark, even though the encoding
        /// was created with one enabled.
        /// </summary>
        private static void AddText(FileStream fs, string value)
        {
            byte[] info = new System.Text.UTF8Encoding(true).GetBytes(value);
            fs.Write(info, 0, info.Length);
        }
        /// <summary>
        /// Reads one line, byte by byte, from the stream's current position and appends each byte
        /// as a char, leaving out the LF. The ref position is kept in step with the bytes consumed,
        /// and it, not fs.Position, decides end of input.
        /// </summary>
        private static string ReadLine(FileStream fs, ref long position)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            if (position < fs.Length)
            {
                int nextByte;
                while ((nextByte = fs.ReadByte()) != -1)
                {
                    ++position;
                    // At end of line -1 position cursor since we read ever
                    if (nextByte == 10)
                    {
                        // After an LF, a following CR is consumed as part of the line break. Any
                        // other byte, or end of file, is given back by moving both position and
                        // the stream back one. For example, bytes 'a', LF, 'b' return "a" and
                        // leave the stream on 'b'.
                        nextByte = fs.ReadByte();
                        position++;
                        if (nextByte == 13)
                        {
                            break;
                        }
                        else
                        {
                            position--;
                            fs.Seek(-1, SeekOrigin.Current);
                            break;
                        }
                    }
                    stringBuilder.Append((char)nextByte);
                }
                // If the file ends without an LF, whatever was gathered is returned as the last
                // line.
                return stringBuilder.ToString();
            }
            return null;
        }

        /// <summary>
        /// StartService
        /// </summary>
        private void StartService()
        {
            // Restarts only the main service that matches _isProbe. The bool returned by
            // ProcessController.StartService is ignored.
            _processController.StartService(_isProbe ? Constants.WSP_SERVICENAME : Constants.AGENT_SERVICENAME);
        }

        /// <summary>
        /// Sets the CountNewUpdate element, found at any depth in ApplianceConfig.xml, to 0 and
        /// saves the file. Main calls it only after a successful Run.
        /// </summary>
        private void ClearUpdateCounter()
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the load from fetching external resources such as DTDs or
            // entities.
            doc.XmlResolver = null;
            string xmlSettingFile = Path.Combine(_basePath, @"Config\ApplianceConfig.xml");
            try
            {
                doc.Load(xmlSettingFile);
                XmlNode rootNode = doc.DocumentElement;
                // find CountNewUpdate's parent
                XmlNode node = rootNode.SelectSingleNode("descendant::CountNewUpdate");
                _logger.Log(String.Format("FentaTra.ClearUpdateCounter: set CountNewUpdate to 0"));
                // If CountNewUpdate is missing, node is null and this line throws. The catch logs
                // it and the file is not saved.
                node.InnerText = "0";
                // save the settings back
                doc.Save(xmlSettingFile);
            }
            catch (Exception ex)
            {
                _logger.Log(String.Format("FentaTra.SetCountNewUpdate: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Plain http URLs pass without any check. For https, a separate NcentralAPI session is
        /// opened and given this object. After a fixed 3-second wait, the result is whatever
        /// bSSLCheckResult holds. The flag is reset first, so a true left over from an earlier call
        /// doesn't count.
        /// </summary>
        public bool VerifySSLConnection(IWebProxy proxy)
        {
            _logger.Log("VerifySSLConnection:in");
            bool bResult = false;
            NcentralAPI na = null;
            try
            {
                // An unparsable download path gives an empty URL, and an empty URL takes the https
                // branch.
                string ServerUrl = GetServerUrlFromDownloadPath();

                // Trying to do regular http call
                if (ServerUrl.ToLower().StartsWith("http://"))
                {
                    _logger.Log("VerifySSLConnection: http used");
                    bResult = true;
                }
                else
                {
                    bSSLCheckResult = false;
                    na = new NcentralAPI(_logger, _basePath, ServerUrl, this, proxy);
                    na.SessionHello();
                    // wait until SessionHello is done
                    Thread.Sleep(3000);
                    _logger.Log("VerifySSLConnection: bSSLCheckResult:{0}", bSSLCheckResult);
                    bResult = bSSLCheckResult;
                }

            }
            catch (Exception ex)
            {
                // An exception leaves the result false.
                _logger.Log("VerifySSLConnection: unexpected exception caught:{0}", ex.Message);
            }
            finally
            {
                // Quits the check session whenever one was created. Errors from quitting are
                // ignored, so they can't change the result.
                if (na != null)
                    try
                    {
                        na.SessionQuit();
                    }
                    catch (Exception)
                    {
                    }
            }
            _logger.Log("VerifySSLConnection:out result:{0}", bResult);
            return bResult;
        }

        /// <summary>
        /// Replaces the whole of Startup.ini next to the local image map with three lines that set
        /// each session id to -1. Only the write is guarded; the path is built before the try.
        /// </summary>
        public void ClearSessionID()
        {
            string startupIniFile = Path.Combine(Path.GetDirectoryName(_localImageMap), "Startup.ini");
#pragma warning disable CA1416 // Validate platform compatibility
            try
            {
                File.WriteAllText(startupIniFile, "AgentSessionId=-1\r\nAssetDiscoSessionId=-1\r\nInterDiscoSessionId=-1\r\n");
                _logger.Log(String.Format("FentaTra.ClearSessionID: set AgentSessionId to -1"));
            }
            catch (Exception ex)
            {
                _logger.Log(String.Format("FentaTra.ClearSessionID: {0}", ex.Message));
            }
#pragma warning restore CA1416 // Validate platform compatibility
        }

        /// <summary>
        /// Sends a FAILED status carrying the message. If that send fails, a session is opened with
        /// SessionHello, the send is retried once and the session is quit. A retry that fails is
        /// not reported, and exceptions are logged rather than passed on.
        /// </summary>
        private void NotifyNCentralOnFailedUpgrade(string message)
        {
            try
            {
                if (_ncentralAPI == null)
                {
                    _logger.Log("NotifyNCentralOnFailedUpgrade: ncentralAPI null");
                    return;
                }
                string ServerUrl = GetServerUrlFromDownloadPath();
                T_UpgradeStatusInfo upgradeStatusInfo = new T_UpgradeStatusInfo
                {
                    Message = message,
                    Status = T_StatusEnum.FAILED
                };
                if (!_ncentralAPI.ApplianceUpgradeStatusSend(upgradeStatusInfo))
                {
                    if (_ncentralAPI.SessionHello())
                    {
                        _ncentralAPI.ApplianceUpgradeStatusSend(upgradeStatusInfo);
                        _ncentralAPI.SessionQuit();
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Log("NotifyNCentralOnFailedUpgrade: exception caught: {0}", ex.Message);
            }
        }

        // make server url from download url - do not add port 443 for the parsed url
        public string GetServerUrlFromDownloadPath()
        {
            try
            {
                // new Uri only validates the path. An invalid or empty path throws, and the method
                // then returns an empty string.
                Uri uri = new Uri(_downloadPath);
                int index = _downloadPath.IndexOf('/', _downloadPath.IndexOf("://", StringComparison.Ordinal) + 3);
                if (index < 0)
                    index = _downloadPath.Length;
                return _downloadPath.Substring(0, index) + "/dms2/services2/ServerMMS2";
            }
            catch (Exception ex)
            {
                _logger.Log(String.Format("FentaTra.GetServerUrlFromDownloadPath: {0}", ex.Message));
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns false at the first failed step or on any exception. It returns true once
        /// housekeeping has run; housekeeping results aren't checked, and failed registry lookups
        /// are only logged.
        /// </summary>
        public bool Run()
        {
            try
            {
                // TrimFile counts this exact text as its marker when deciding where to cut the
                // log, so changing it changes the trimming.
                _logger.Log("FentaTra.Run: Start");
                string AssetImageMapFileName = _isProbe ? "probeAssetImageMap.txt" : "agentAssetImageMap.txt";
                string AssetImageMapPath = Path.Combine(_basePath, "Temp", AssetImageMapFileName);
                Console.WriteLine("Getting new asset map: {0}", AssetImageMapFileName);

                // The catalog is fetched first, for example agentAssetImageMap.cat for
                // agentAssetImageMap.txt. The map is fetched next and used only after
                // VerifyImageMapFile accepts it against that catalog.
                if (!_updateFilesHandler.GetAssetImageFile(
                    Path.ChangeExtension(AssetImageMapFileName, ".cat"),
                    Path.ChangeExtension(AssetImageMapPath, ".cat"),
                    _assetImageLabel))
                {
                    _logger.Log("FentaTra.Run: Cannot get asset image file catalog form N-Central or from Probe cache.");
                    return false;
                }

                if (!_updateFilesHandler.GetAssetImageFile(AssetImageMapFileName, AssetImageMapPath, _assetImageLabel))
                {
                    _logger.Log("FentaTra.Run: Cannot get asset image file from N-Central or from Probe cache.");
                    return false;
                }

                if (!_tamperProof.VerifyImageMapFile(AssetImageMapPath, Path.ChangeExtension(AssetImageMapPath, ".cat")))
                {
                    _logger.Log("FentaTra.Run: Asset image file signature verification failed.");
                    return false;
                }


                // Holds the entries of the new map that need updating compared with the local map.
                // The repair flag is passed through to that comparison.
                System.Collections.Generic.Dictionary<string, AssetLine> assetMapNewVersionData =
                    _assetImageMapProcessor.GetUpdateFilesData(AssetImageMapPath, _localImageMap, _repair);

                // With nothing to update, the download, backup and copy steps are skipped, but
                // housekeeping still runs.
                if (assetMapNewVersionData.Count() > 0)
                {
                    Console.WriteLine("Downloading {0} files", assetMapNewVersionData.Count);

                    if (!_updateFilesHandler.DownloadUpdateFiles(assetMapNewVersionData, _assetImageLabel))
                    {
                        _logger.Log("FentaTra.Main.DownloadUpdateFiles: Failed.");
                        return false;
                    }

                    Console.WriteLine("Backing up files");
                    string backupFolderPath = Path.Combine(_basePath, "Temp\\UpgradeBackup");

                    // The backup is taken before any file is replaced. If a copy fails,
                    // RollbackFiles is called and the backup folder stays in place; it is deleted
                    // only after every copy succeeds.
                    if (!_updateFilesHandler.BackupFiles(
                        backupFolderPath,
                        assetMapNewVersionData))
                    {
                        _logger.Log("FentaTra.BackupFiles: Failed.");
                        return false;
                    }

                    Console.WriteLine("Copying updated files");
                    if (!_updateFilesHandler.CopyUpdateFiles(
                    assetMapNewVersionData))
                    {
                        Console.WriteLine("ERROR: rolling back files");
                        _updateFilesHandler.RollbackFiles(
                            assetMapNewVersionData);
                        _logger.Log("FentaTra.CopyUpdateFiles: Failed.");
                        return false;
                    }

                    Console.WriteLine("Deleting old files");
                    _updateFilesHandler.DeleteFolderAndFiles(backupFolderPath);
                }
                else
                {
                    _logger.Log("FentaTra.Main.DownloadUpdateFiles: no files to update");
                }

                Console.WriteLine("Finishing up housekeeping");
                //cleanup - new version

                ClearSessionID();

                // The results of these housekeeping calls are not checked, so they don't affect
                // Run's return value unless one of them throws.
                _updateFilesHandler.UpdateHistoryFile(_localImageMap);

                // this is for repair case, when local file won't match N-Central file. It will copy of system files tampered by Agent/Probe.
                _updateFilesHandler.CopyUpdatedImageMapFile(AssetImageMapPath, _localImageMap, overwrite: true);

                // Add/update InstallerEntries
                string UninstallRegDisplayVersion = _registryInstallerEntries.FindVersionAndDateInConrolPanel();
                // The Control Panel entry and the WMI Win32_Product entry are each updated to the
                // new label when found. A missing entry is only logged.
                if (!string.IsNullOrEmpty(UninstallRegDisplayVersion))
                {
                    _registryInstallerEntries.UpdateVersionAndDate(
                        UninstallRegDisplayVersion,
                        _assetImageLabel);
                }
                else
                {
                    _logger.Log("FentaTra.FindVersionAndDateInConrolPanel: Failed.");
                }
                UninstallRegDisplayVersion = _registryInstallerEntries.FindVersionAndDateIn_WMI_Win32_Product();
                if (!string.IsNullOrEmpty(UninstallRegDisplayVersion))
                {
                    _registryInstallerEntries.UpdateVersionAndDate(
                        UninstallRegDisplayVersion,
                        _assetImageLabel);
                }
                else
                {
                    _logger.Log("FentaTra.FindVersionAndDateIn_WMI_Win32_Product: Failed.");
                }

            }
            catch (Exception ex)
            {
                if (_logger != null)
                {
                    _logger.Log(String.Format("FentaTra.Run: {0}", ex.Message));
                }

                return false;
            }
            _logger.Log("FentaTra.Run: End");
            return true;
        }

        /// <summary>
        /// Starts true and is cleared by any Usage call. ParseCommandLineArgs returns it.
        /// </summary>
        bool commandLineParseResult = true;
        /// <summary>
        /// Prints the parameter list only on the first call, so several errors show one list
        /// followed by each error message.
        /// </summary>
        private void Usage(string message)
        {
            if (commandLineParseResult)
            {
                Console.WriteLine("Usage: FentaTra - required paremeters:");
                Console.WriteLine("-downloadPath [Path to N-Central server folder with update files]");
                Console.WriteLine("-basePath [Path to local Agent/Probe folder]");
                Console.WriteLine("-newAssetImageLabel [Unique update identifier and name of top folder with updates on N-Central servier]");
                Console.WriteLine("Optional parameters:");
                Console.WriteLine("-proxy [Proxy URL]");
                Console.WriteLine("-proxyUserName [Proxy user name]");
                Console.WriteLine("-proxyPassword [Proxy password]");
                Console.WriteLine("-isProbe [true | false] - flag to determined upgrade for Agent or Probe");
                Console.WriteLine("");
            }
            if (message != null && message.Length > 0)
            {
                Console.WriteLine("\nError: {0}", message);
            }
            commandLineParseResult = false;
        }

        /// <summary>
        /// Option names match case-insensitively. Each value option takes the next argument, and
        /// giving an option twice is an error. A missing value is an error only for -server,
        /// -newAssetImageLabel and -downloadPath. For the other options, a missing value simply
        /// ends the loop, so "-basePath" as the last argument leaves _basePath empty with no error.
        /// </summary>
        public bool ParseCommandLineArgs(string[] args)
        {
            // With no arguments, Usage runs, the loop doesn't execute, and the method returns
            // false.
            if (args.Length == 0)
            {
                Usage("No command line arguments.");
            }
            // Records whether -isProbe was given, which the bool field alone can't show.
            string castedIsProbe = null;
            for (int i = 0; i < args.Length; ++i)
            {
                switch (args[i].ToLower())
                {
                    case "-repair":
                        {
                            _repair = true;
                            break;
                        }
                    case "-server":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                Usage("Missing argument for -server");
                                break;
                            }
                            if (string.IsNullOrEmpty(_server))
                            {
                                _server = args[i];
                            }
                            else
                            {
                                Usage("-server already specified");
                            }
                            break;
                        }
                    case "-newassetimagelabel":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                Usage("Missing argument for -updateTag");
                                break;
                            }
                            if (string.IsNullOrEmpty(_assetImageLabel))
                            {
                                _assetImageLabel = args[i];
                            }
                            else
                            {
                                Usage("-newassetimagelabel already specified");
                            }
                            break;
                        }
                    case "-downloadpath":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                Usage("Missing argument for -downloadPath");
                                break;
                            }
                            if (string.IsNullOrEmpty(_downloadPath))
                            {
                                _downloadPath = args[i];
                            }
                            else
                            {
                                Usage("-downloadPath already specified");
                            }
                            break;
                        }
                    case "-proxy":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(_proxy))
                            {
                                _proxy = args[i];
                            }
                            else
                            {
                                Usage("-proxy already specified");
                            }
                            break;
                        }
                    case "-proxyusername":
                        {

                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(_proxyUserName))
                            {
                                _proxyUserName = args[i];
                            }
                            else
                            {
                                Usage("-proxyUserName already specified");
                            }
                            break;
                        }
                    case "-proxypassword":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(_proxyPassword))
                            {
                                _proxyPassword = args[i];
                            }
                            else
                            {
                                Usage("-proxyPassword already specified");
                            }
                            break;
                        }
                    case "-basepath":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(_basePath))
                            {
                                _basePath = args[i];
                            }
                            else
                            {
                                Usage("-basePath already specified");
                            }
                            break;
                        }
                    case "-localimagemap":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(_localImageMap))
                            {
                                _localImageMap = args[i];
                            }
                            else
                            {
                                Usage("-localimagemap already specified");
                            }
                            break;
                        }
                    case "-isprobe":
                        {
                            ++i;
                            if (i >= args.Length)
                            {
                                break;
                            }
                            if (string.IsNullOrEmpty(castedIsProbe))
                            {
                                castedIsProbe = args[i];
                                // bool.TryParse accepts only "true" or "false" in any letter case.
                                // Any other value, such as "yes", leaves _isProbe false.
                                bool.TryParse(args[i], out _isProbe);
                            }
                            else
                            {
                                Usage("-isProbe already specified");
                            }
                            break;
                        }
                    default:
                        {
                            Usage(String.Format("Unknow command line parameter:[{0}]", args[i]));
                            break;
                        }

                }
            }
            return commandLineParseResult;
        }

        private static IWebProxy GetWebProxy(string proxyAddress, string proxyUserName, String proxyPassword, Logger _logger)
        {
            _logger.Log("FentaTra.GetWebProxy - Start");
            IWebProxy proxy = null;
            if (!String.IsNullOrEmpty(proxyAddress))
            {
                proxyAddress = proxyAddress.Trim();
                if (proxyAddress.Length > 0)
                {
                    if (!proxyAddress.StartsWith(@"http://", true, null))
                        proxyAddress = @"http://" + proxyAddress;
                    try
                    {
                        Uri proxyUri = new Uri(proxyAddress);
                        // The false argument means local addresses are not sent around the proxy.
                        proxy = new WebProxy(proxyUri, false); //bypass = false

                        if (!String.IsNullOrEmpty(proxyUserName))
                        {
                            string[] parts = proxyUserName.Split('\\');
                            if (parts.Length > 0)
                            {
                                ICredentials proxyCredential = new NetworkCredential
                                    (parts.Length == 2 ? parts[1] : parts[0],
                                    proxyPassword,
                                    parts.Length == 2 ? parts[0] : "");
                                proxy.Credentials = proxyCredential;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Log(string.Format("FentaTra.GetWebProxy: Failed to set agent config web proxy server - {0}", ex.Message));
                    }
                }
            }
            _logger.Log("FentaTra.GetWebProxy - End");
            return proxy;
        }


    }
}
