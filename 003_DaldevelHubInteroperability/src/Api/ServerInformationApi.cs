/*
 * Fetches the server information from a fixed route under a caller-given base address, without the
 * bearer or cookie setup that RestClient uses. A request is created with a 5-second timeout, and
 * its reply is read as text and deserialized into InfoDataEntity<AssetServerInformation> using
 * this class's own settings. Any reply containing "Unexpected exception" becomes a WebException,
 * and malformed JSON becomes a DataBadFormat result.
 */
namespace Daldevel.Hub.Interoperability.Api
{
    using System.IO;
    using System.Net;
    using Daldevel.Hub.Interoperability.Common;
    using Newtonsoft.Json;

    internal class ServerInformationApi
    {
        /// <summary>
        /// Uses the default contract resolver rather than camel case, so property names are matched
        /// as Json.NET does by default.
        /// </summary>
        private static readonly JsonSerializerSettings serializerSettings = new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver(),
            DefaultValueHandling = DefaultValueHandling.Ignore,
            Formatting = Formatting.Indented,
        };

        private const string RoutePrefix = "/api/hub/v1/server-information";

        public static InfoDataEntity<AssetServerInformation> GetServerInformation(string baseAddress)
        {
            // The route starts with a slash and is appended as it is, so the base address should
            // have no trailing slash.
            return GetInfoDataRequest<AssetServerInformation>(baseAddress + RoutePrefix);
        }

        private static InfoDataEntity<T> GetInfoDataRequest<T>(string apiUrl)
        {
            var request = CreateRequest(apiUrl, "GET");

            return GetResponse<InfoDataEntity<T>>(request);
        }

        private static HttpWebRequest CreateRequest(string apiUrl, string verb)
        {
            var request = (HttpWebRequest)WebRequest.Create(apiUrl);
            request.ContentType = "text/json";
            request.Accept = "Accept-application/json";
            request.Method = verb;
            // The 5000 ms limit makes an unreachable server fail with a timeout instead of waiting
            // for the framework default.
            request.Timeout = 5000;

            // declare compression
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.Credentials = CredentialCache.DefaultCredentials;

            return request;
        }

        private static T GetResponse<T>(HttpWebRequest request)
            where T : BaseResultEntity, new()
        {
            // The response is disposed when the block ends, including when the WebException below
            // is thrown.
            using (var httpWebResponse = (HttpWebResponse)request.GetResponse())
            {
                var responseStream = httpWebResponse.GetResponseStream();

                if (responseStream == null)
                {
                    T errorEntity = new T();

                    errorEntity.Result = SaveResult.Error;
                    errorEntity.ErrorMessage = httpWebResponse.StatusDescription;

                    return errorEntity;
                }

                var receivedDataJson = ReadResponse(responseStream);

                // This matches the plain phrase anywhere in the body, which is broader than
                // RestClient's check for the errorMessage field.
                if (receivedDataJson != null && receivedDataJson.Contains("Unexpected exception"))
                {
                    throw new WebException("Unexpected exception");
                }

                try
                {
                    return JsonConvert.DeserializeObject<T>(receivedDataJson, serializerSettings);
                }
                catch (JsonReaderException)
                {
                    T errorEntity = new T();
                    errorEntity.Result = SaveResult.DataBadFormat;
                    return errorEntity;
                }
            }
        }

        private static string ReadResponse(Stream stream)
        {
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
