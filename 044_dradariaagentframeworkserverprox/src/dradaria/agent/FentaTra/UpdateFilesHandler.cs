using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// Downloads the update files (from an active probe when one was found, else from the
    /// server's download path) to Temp\download_label, backs up the installed files, copies the
    /// new ones over them and rolls back from the backup.
    /// </summary>
    public class UpdateFilesHandler : IUpdateFilesHandler
    {
        private ILogger _logger;
        private IRemotingClient _remotingClient;
        private string _downloadPath;
        private IWebProxy _proxy;
        private string _basePath;
        private string _downloadFolder;
        private string _backupFolder;

        public UpdateFilesHandler(ILogger logger, IRemotingClient remotingClient, string downloadPath, string proxy, string proxyUserName, string proxyPassword, string basePath)
        {
            _logger = logger;
            _remotingClient = remotingClient;
            _downloadPath = downloadPath.TrimEnd('/');
            _basePath = basePath;
            if (!string.IsNullOrEmpty(proxy))
            {
                _proxy = new WebProxy(proxy.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? proxy : "http://" + proxy);
                if (!string.IsNullOrEmpty(proxyUserName))
                {
                    _proxy.Credentials = new NetworkCredential(proxyUserName, proxyPassword);
                }
            }
        }

        private string Local(string root, string fileName)
        {
            return Path.Combine(root, fileName.Replace('\\', Path.DirectorySeparatorChar));
        }

        public bool DownloadUpdateFiles(Dictionary<string, AssetLine> filesToUpdate, string assetImageLabel)
        {
            _downloadFolder = Path.Combine(_basePath, "Temp", "download_" + assetImageLabel);
            foreach (AssetLine line in filesToUpdate.Values)
            {
                string localFile = Local(_downloadFolder, line.FileName);
                bool got = _remotingClient != null && _remotingClient.DownloadFileUsingRemoting(line.FileName, localFile);
                if (!got && !DownloadFile(_downloadPath + "/" + line.FileName.Replace('\\', '/'), localFile))
                {
                    return false;
                }
                if (!VerifyOneUpdateFileChecksum(localFile, line.Checksum))
                {
                    return false;
                }
            }
            return true;
        }

        public bool GetAssetImageFile(string assetImageMapFileName, string localFilePath, string assetImageLabel)
        {
            if (_remotingClient != null && _remotingClient.DownloadFileUsingRemoting(assetImageMapFileName, localFilePath))
            {
                return true;
            }
            return DownloadFile(_downloadPath + "/" + assetImageMapFileName, localFilePath);
        }

        public bool DownloadFile(string url, string localFileName)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localFileName));
                using (WebClient client = new WebClient())
                {
                    client.Proxy = _proxy;
                    client.DownloadFile(url, localFileName);
                }
                _logger.Log("UpdateFilesHandler.DownloadFile: {0}", url);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.DownloadFile: {0} failed: {1}", url, ex.Message);
                return false;
            }
        }

        public bool VerifyOneUpdateFileChecksum(string fileName, string checksum)
        {
            using (FileStream fs = File.OpenRead(fileName))
            using (SHA1 sha1 = SHA1.Create())
            {
                string hash = BitConverter.ToString(sha1.ComputeHash(fs)).Replace("-", "");
                if (string.Compare(hash, checksum, true) != 0)
                {
                    _logger.Log("UpdateFilesHandler.VerifyOneUpdateFileChecksum: {0} has {1}, expected {2}", fileName, hash, checksum);
                    return false;
                }
            }
            return true;
        }

        public bool CopyUpdateFiles(Dictionary<string, AssetLine> filesToUpdate)
        {
            try
            {
                foreach (AssetLine line in filesToUpdate.Values)
                {
                    string target = Local(_basePath, line.FileName);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(Local(_downloadFolder, line.FileName), target, true);
                    _logger.Log("UpdateFilesHandler.CopyUpdateFiles: {0}", target);
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.CopyUpdateFiles: {0}", ex.Message);
                return false;
            }
        }

        public bool BackupFiles(string backupPath, Dictionary<string, AssetLine> filesToUpdate)
        {
            try
            {
                _backupFolder = backupPath;
                foreach (AssetLine line in filesToUpdate.Values)
                {
                    string installed = Local(_basePath, line.FileName);
                    if (File.Exists(installed))
                    {
                        string backup = Local(backupPath, line.FileName);
                        Directory.CreateDirectory(Path.GetDirectoryName(backup));
                        File.Copy(installed, backup, true);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.BackupFiles: {0}", ex.Message);
                return false;
            }
        }

        public void RollbackFiles(Dictionary<string, AssetLine> filesToUpdate)
        {
            foreach (AssetLine line in filesToUpdate.Values)
            {
                try
                {
                    string installed = Local(_basePath, line.FileName);
                    string backup = Local(_backupFolder, line.FileName);
                    if (File.Exists(backup))
                    {
                        File.Copy(backup, installed, true);
                    }
                    else if (File.Exists(installed))
                    {
                        File.Delete(installed);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log("UpdateFilesHandler.RollbackFiles: {0}", ex.Message);
                }
            }
        }

        public bool DeleteFolderAndFiles(string path)
        {
            try
            {
                if (Directory.Exists(path))
                {
                    Directory.Delete(path, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.DeleteFolderAndFiles: {0}", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Appends the replaced map's label line to UpdateHistory.txt beside the map.
        /// </summary>
        public bool UpdateHistoryFile(string imageMap)
        {
            try
            {
                string label = "";
                if (File.Exists(imageMap))
                {
                    foreach (string line in File.ReadAllLines(imageMap))
                    {
                        if (line.StartsWith("meta:assetimagelabel:", StringComparison.OrdinalIgnoreCase))
                        {
                            label = line.Substring("meta:assetimagelabel:".Length);
                            break;
                        }
                    }
                }
                File.AppendAllText(Path.Combine(GetParent(imageMap), "UpdateHistory.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + label + Environment.NewLine);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.UpdateHistoryFile: {0}", ex.Message);
                return false;
            }
        }

        public void CopyUpdatedImageMapFile(string newImageMap, string localImageMap, bool overwrite)
        {
            try
            {
                File.Copy(newImageMap, localImageMap, overwrite);
            }
            catch (Exception ex)
            {
                _logger.Log("UpdateFilesHandler.CopyUpdatedImageMapFile: {0}", ex.Message);
            }
        }

        public string GetParent(string path)
        {
            return Directory.GetParent(path).FullName;
        }
    }
}
