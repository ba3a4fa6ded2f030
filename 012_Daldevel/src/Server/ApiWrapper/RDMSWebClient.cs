using System.Net;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.ApiWrapper.Models;
using Newtonsoft.Json;

namespace Daldevel.Server.ApiWrapper
{
    /// <summary>
    /// JSON client of the server's web API; baseUrl ends with "api/". HTTP errors are thrown as
    /// WebException.
    /// </summary>
    public class RDMSWebClient
    {
        private readonly string baseUrl;

        public RDMSWebClient(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public SaveInfoEntity SaveRecording(SaveRecordingModel model)
        {
            return Post<SaveInfoEntity>("recording/save", model);
        }

        private T Post<T>(string route, object body)
        {
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                var response = client.UploadString(baseUrl + route, JsonConvert.SerializeObject(body));
                return JsonConvert.DeserializeObject<T>(response);
            }
        }
    }
}
