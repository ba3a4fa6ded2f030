using System;
using System.IO;
using System.Net;
using System.Xml;
using dradaria.agent.framework.util;

namespace dradaria.agent.framework.AssetDiscovery
{
    public class GenericFileInfo
    {
        /// <summary>The file's path under the software information service's URL.</summary>
        public string ResourcePath { get; set; }
    }

    /// <summary>A generic file that the software information service offers: where it is and its version.</summary>
    public class GenericFileComponent
    {
        public GenericFileInfo FileInfo { get; set; }
        public string GenericFileVersion { get; set; }
    }

    public interface IGenericFileContentHelper
    {
        GenericFileComponent GetGenericFileComponent(string name, string type, string platform, IAgentLog logger);
    }

    public interface IAbstractDownloader
    {
        bool UpdateCatalogGenericFilesNew(out bool taskExecuted);
    }

    /// <summary>
    /// Looks up generic files in the catalog that AbstractDownloader keeps in the cache folder
    /// (GenericFiles.xml: GenericFile elements with Name, Type, Platform, Version and ResourcePath).
    /// </summary>
    public class GenericFileContentHelper : IGenericFileContentHelper
    {
        private static readonly GenericFileContentHelper instance = new GenericFileContentHelper();

        public static GenericFileContentHelper Instance
        {
            get { return instance; }
        }

        /// <summary>The component of that name and type for the platform (or for ALL); null when the catalog has none.</summary>
        public GenericFileComponent GetGenericFileComponent(string name, string type, string platform, IAgentLog logger)
        {
            string catalog = AbstractDownloader.CatalogPath;
            if (!File.Exists(catalog))
            {
                logger.WarnFormat("GetGenericFileComponent: no catalog {0}", catalog);
                return null;
            }
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(catalog);
            foreach (XmlElement file in document.DocumentElement.SelectNodes("GenericFile"))
            {
                if (string.Equals(file.GetAttribute("Name"), name, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(file.GetAttribute("Type"), type, StringComparison.OrdinalIgnoreCase)
                    && (string.Equals(file.GetAttribute("Platform"), platform, StringComparison.OrdinalIgnoreCase) || file.GetAttribute("Platform") == "ALL"))
                {
                    return new GenericFileComponent { FileInfo = new GenericFileInfo { ResourcePath = file.GetAttribute("ResourcePath") }, GenericFileVersion = file.GetAttribute("Version") };
                }
            }
            logger.InfoFormat("GetGenericFileComponent: {0}/{1}/{2} not in the catalog", name, type, platform);
            return null;
        }
    }

    /// <summary>
    /// Downloads the generic files catalog (GenericFiles.xml) and the files it names from the software
    /// information service (ApplianceConfig.SISServerURL) into the cache folder.
    /// </summary>
    public class AbstractDownloader : IAbstractDownloader
    {
        public const string CATALOG_NAME = "GenericFiles.xml";

        private static readonly AbstractDownloader instance = new AbstractDownloader();
        private readonly AgentLog logger = new AgentLog(log4net.LogManager.GetLogger(typeof(AbstractDownloader)));

        public static AbstractDownloader Instance
        {
            get { return instance; }
        }

        public static string CatalogPath
        {
            get { return Path.Combine(Utility.GetCacheFolder(), CATALOG_NAME); }
        }

        /// <summary>
        /// Fetches the catalog; false (the cached one stays) when the service cannot be reached.
        /// taskExecuted tells whether a download was tried at all (not without a service URL).
        /// </summary>
        public bool UpdateCatalogGenericFilesNew(out bool taskExecuted)
        {
            taskExecuted = !string.IsNullOrEmpty(ApplianceConfig.Instance.SISServerURL);
            if (!taskExecuted)
            {
                return false;
            }
            try
            {
                Download(CATALOG_NAME, CatalogPath);
                return true;
            }
            catch (Exception e)
            {
                logger.Warn("UpdateCatalogGenericFilesNew: catalog download failed", e);
                return false;
            }
        }

        /// <summary>Downloads a file of the service (its path under the service's URL) to a local path.</summary>
        public static void Download(string resourcePath, string localPath)
        {
            string url = ApplianceConfig.Instance.SISServerURL.TrimEnd('/') + "/" + resourcePath.Replace('\\', '/').TrimStart('/');
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(url, localPath + ".part");
            }
            File.Delete(localPath);
            File.Move(localPath + ".part", localPath);
        }
    }
}
