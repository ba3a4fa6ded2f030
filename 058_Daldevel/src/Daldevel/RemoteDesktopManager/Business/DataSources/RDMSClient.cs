/*
 * Fetches server information over an HTTP GET to the fixed path api/rdm/serverInfo, sending the
 * current process's default credentials. GetServerInfo builds the request through CreateRequest,
 * reads the whole body as text with EnrollData, and deserializes it into WebServerInfo only when
 * the text is XML. Null comes back for a missing stream, a non-OK status or a non-XML body.
 */
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Utils;
using System;
using System.IO;
using System.Net;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    public class RDMSClient
    {
        private readonly string _host;

        public RDMSClient(string baseAddress)
        {
            baseAddress = baseAddress.TrimEnd('/');
            _host = baseAddress;
        }

        private const string TEXT_XML = "text/xml";

        public WebServerInfo GetServerInfo()
        {
            HttpWebRequest webRequest = CreateRequest(
                string.Format("{0}/{1}", _host, @"api/rdm/serverInfo"),
                "GET"
            );

            try
            {
                using (HttpWebResponse resp = (HttpWebResponse)webRequest.GetResponse())
                using (Stream respStream = resp.GetResponseStream())
                {
                    if (respStream == null || resp.StatusCode != HttpStatusCode.OK) return null;

                    string responseString = EnrollData(respStream);

                    if (SerializationUtils.IsXml(responseString))
                    {
                        return SerializationUtils.LoadObjectFromString<WebServerInfo>(responseString, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // GetResponse throws WebException for most error statuses, so those failures
                // arrive here rather than at the status check.
                return new WebServerInfo { Failed = true, Exception = ex };
            }

            return null;
        }

        private static string EnrollData(Stream responseStream)
        {
            if (responseStream == null) return null;
            using (StreamReader r = new StreamReader(responseStream))
            {
                return r.ReadToEnd();
            }
        }

        private HttpWebRequest CreateRequest(string uri, string method)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.ContentType = TEXT_XML;
            request.Method = method;
            request.Credentials = CredentialCache.DefaultCredentials;

            return request;
        }
    }
}
