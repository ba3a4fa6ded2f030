using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;
using dradaria.agent.cfg;

namespace dradaria.agent.FentaTra
{
    /// <summary>
    /// The probes an agent may fetch update files from: the ProbeEndpoint elements of its
    /// ApplianceConfig.xml.
    /// </summary>
    public class ProbeEndpoints
    {
        public List<string> ProbeList = new List<string>();
    }

    public class ProbeEndpointReader : IProbeEndpointReader
    {
        private ILogger _logger;

        public ProbeEndpointReader(ILogger logger)
        {
            _logger = logger;
        }

        public ProbeEndpoints ProcessApplianceConfig(string applianceConfigPath)
        {
            ProbeEndpoints endpoints = new ProbeEndpoints();
            XmlNodeList nodes = new ConfigFile(applianceConfigPath).GetAll("ProbeEndpoint");
            if (nodes != null)
            {
                foreach (XmlNode node in nodes)
                {
                    endpoints.ProbeList.Add(node.InnerText.Trim());
                }
            }
            _logger.Log("ProbeEndpointReader: {0} probe endpoints", endpoints.ProbeList.Count);
            return endpoints;
        }
    }

    /// <summary>
    /// Fetches update files from a probe's cache of the asset image: endpoint/label/file.
    /// </summary>
    public class RemotingClient : IRemotingClient
    {
        private ILogger _logger;
        private string _assetImageLabel;
        private ProbeEndpoints _endpoints;
        private string _activeProbe;

        public RemotingClient(ILogger logger, string assetImageLabel, string frameworkPath, ProbeEndpoints endpoints)
        {
            _logger = logger;
            _assetImageLabel = assetImageLabel;
            _endpoints = endpoints;
        }

        public bool FindActiveProbe()
        {
            foreach (string probe in _endpoints.ProbeList)
            {
                try
                {
                    WebRequest request = WebRequest.Create(probe.TrimEnd('/') + "/" + _assetImageLabel + "/");
                    request.Timeout = 5000;
                    using (request.GetResponse())
                    {
                        _activeProbe = probe.TrimEnd('/');
                        _logger.Log("RemotingClient.FindActiveProbe: {0}", _activeProbe);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Log("RemotingClient.FindActiveProbe: {0}: {1}", probe, ex.Message);
                }
            }
            return false;
        }

        public bool DownloadFileUsingRemoting(string fileName, string localFilePath)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(localFilePath));
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(_activeProbe + "/" + _assetImageLabel + "/" + fileName.Replace('\\', '/'), localFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                _logger.Log("RemotingClient.DownloadFileUsingRemoting: {0}: {1}", fileName, ex.Message);
                return false;
            }
        }
    }
}
