using System;
using System.IO;
using System.Net;

namespace dradaria.agent.framework.rpc
{
    /// <summary>
    /// Downloads of installers and tools: from a full URL, or from a path on the central server
    /// (ServerConfig's protocol, address and port), through the configured proxy if any.
    /// </summary>
    public static class FileDownloader
    {
        public static void Download(string url, string localPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(localPath)));
            using (WebClient client = new WebClient())
            {
                ServerConfig config = ServerConfig.Instance;
                if (!string.IsNullOrEmpty(config.Proxy))
                {
                    WebProxy proxy = new WebProxy(config.Proxy.Contains("://") ? config.Proxy : "http://" + config.Proxy);
                    if (!string.IsNullOrEmpty(config.ProxyUserName))
                    {
                        proxy.Credentials = new NetworkCredential(config.ProxyUserName, config.ProxyPassword);
                    }
                    client.Proxy = proxy;
                }
                client.DownloadFile(url, localPath);
            }
        }

        public static void DownloadFromServer(string serverSubPath, string localPath)
        {
            ServerConfig config = ServerConfig.Instance;
            Download(config.Protocol + "://" + config.ServerIP + ":" + config.Port + "/" + serverSubPath.TrimStart('/'), localPath);
        }
    }
}
