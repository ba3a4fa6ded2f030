/*
 * Sends JSON requests over HTTP to one base address and turns the replies into result entities.
 * Each call goes through CreateRequest, which builds the full URL with FormatUrl, adds the bearer
 * access token from LucidContext and shares one cookie container across requests. GetData and
 * GetResponse read the reply as text, throw a WebException when it holds the server's "Unexpected
 * exception" marker, and otherwise deserialize it. RefreshAccessToken posts the refresh token to
 * the token endpoint and replaces LucidContext.Tokens, so requests created after it carry the new
 * access token.
 */
namespace Daldevel.Hub.Interoperability.Api
{
    using System;
    using System.IO;
    using System.Net;
    using Daldevel.Hub.Interoperability.Common;
    using Daldevel.Hub.Interoperability.Entities.Authentication;
    using Daldevel.Hub.Interoperability.Exceptions;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;

    public partial class RestClient
    {
        private const string Accept = "Accept-application/json";

        private const string Authorization_Header = "Authorization";

        private const string Bearer_Prefix = "Bearer ";

        private const string ContentType = "text/json";

        private const string DeleteVerb = "DELETE";

        private const string GetVerb = "GET";

        private const string PostVerb = "POST";

        private const string PutVerb = "PUT";

        private const string TokenId_Header = "tokenId";

        public RestClient(string baseAddress, byte[] sessionKey, LucidContext lucidContext, AssetServerInformation serverInfo)
        {
            Cookie = new CookieContainer();
            // Built on the first SerializeObject call and then reused by every later one.
            JsonSerializerSettings = new Lazy<JsonSerializerSettings>(GetJsonSerializerSettings);

            // The trailing slash is trimmed here because FormatUrl always adds a leading slash to
            // relative paths.
            BaseAddress = baseAddress.TrimEnd('/');
            SessionKey = sessionKey;
            LucidContext = lucidContext;
            ServerInfo = serverInfo;
        }

        public RestClient(string baseAddress, LucidContext lucidContext, AssetServerInformation serverInfo)
        {
            // This overload leaves SessionKey null.
            Cookie = new CookieContainer();
            JsonSerializerSettings = new Lazy<JsonSerializerSettings>(GetJsonSerializerSettings);

            BaseAddress = baseAddress.TrimEnd('/');
            LucidContext = lucidContext;
            ServerInfo = serverInfo;
        }

        public AssetServerInformation ServerInfo { get; set; }

        public byte[] SessionKey { get; set; }

        public Guid TokenID { get; set; }

        public LucidContext LucidContext { get; set; }

        private string BaseAddress { get; set; }

        /// <summary>
        /// True only while RefreshAccessToken is making its single repeat attempt.
        /// </summary>
        private bool LucidTokenEndPointRetry { get; set; }

        private CookieContainer Cookie { get; set; }

        private Lazy<JsonSerializerSettings> JsonSerializerSettings { get; set; }

        public T DeserializeObject<T>(string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        /// <summary>
        /// Delegates to the two-type-parameter overload, with SaveInfoEntity as the result type.
        /// </summary>
        public SaveInfoEntity PostRequest<T>(string apiUrl, T postObject) where T : class
        {
            return this.PostRequest<T, SaveInfoEntity>(apiUrl, postObject);
        }

        public SaveInfoEntity PutRequest<T>(string apiUrl, T putObject) where T : class
        {
            return this.PutRequest<T, SaveInfoEntity>(apiUrl, putObject);
        }

        public string SerializeObject(object value)
        {
            // Uses the camel-case settings; DeserializeObject does not pass them, so reading uses
            // Json.NET defaults.
            return JsonConvert.SerializeObject(value, JsonSerializerSettings.Value);
        }

        internal InfoDataEntity<T> GetData<T>(string apiUrl)
        {
            var request = this.CreateRequest(apiUrl, GetVerb);

            using (var httpWebResponse = (HttpWebResponse)request.GetResponse())
            {
                var receivedDataJson = ReadResponse(httpWebResponse.GetResponseStream());

                // The marker is matched as raw text before any parsing, so a well-formed error
                // reply never reaches the typed deserialization below.
                if (receivedDataJson != null && receivedDataJson.Contains("\"errorMessage\":\"Unexpected exception."))
                {
                    var errorMessage = "Unexpected exception";

                    // Parse failures are swallowed so that the WebException below is thrown either
                    // way, with the detail when present or the generic text otherwise.
                    try
                    {
                        var baseResultEntity = this.DeserializeObject<BaseResultEntity>(receivedDataJson);

                        if (baseResultEntity != null && !string.IsNullOrEmpty(baseResultEntity.DetailedErrorMessage))
                        {
                            errorMessage = "\r\n" + baseResultEntity.DetailedErrorMessage;
                        }
                    }
                    catch
                    {
                        // ignored
                    }

                    throw new WebException(errorMessage);
                }

                try
                {
                    var data = this.DeserializeObject<T>(receivedDataJson);

                    return new InfoDataEntity<T> { Result = SaveResult.OK, Data = data };
                }
                catch (JsonReaderException)
                {
                    // Malformed JSON is reported through the result code with no Data, instead of
                    // as an exception.
                    return new InfoDataEntity<T> { Result = SaveResult.DataBadFormat };
                }
            }
        }

        private static JsonSerializerSettings GetJsonSerializerSettings()
        {
            // Nulls and default values such as 0 or false are left out of outgoing JSON, and
            // property names are camel-cased.
            return new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                DefaultValueHandling = DefaultValueHandling.Ignore,
                NullValueHandling = NullValueHandling.Ignore,
            };
        }

        private static byte[] ReadCompleteStream(Stream input)
        {
            // A null stream gives null, while an empty stream gives an empty array.
            if (input == null) return null;

            var buffer = new byte[16 * 1024];

            using (var ms = new MemoryStream())
            {
                int read;

                // Copies in 16 KB chunks until Read returns 0 at the end of the stream.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        private static string ReadResponse(Stream stream)
        {
            // Disposing the reader also closes the response stream.
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private HttpWebRequest CreateRequest(string apiUrl, string verb)
        {
            apiUrl = this.FormatUrl(apiUrl);

            var request = (HttpWebRequest)WebRequest.Create(apiUrl);

            request.ContentType = ContentType;
            request.Accept = Accept;
            request.Method = verb;
            // The token is read at the moment each request is built, so a refresh takes effect for
            // the next request.
            request.Headers.Add(Authorization_Header, Bearer_Prefix + this.LucidContext.Tokens.AccessToken);

            // Only servers with a major version below 2 also get the tokenId header.
            if (this.ServerInfo.GetMajorServerVersion() < 2)
            {
                request.Headers.Add(TokenId_Header, this.TokenID.ToString());
            }

            // declare compression
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.CookieContainer = Cookie;
            request.Credentials = CredentialCache.DefaultCredentials;

            return request;
        }

        /// <summary>
        /// Example: with BaseAddress "root", the url "items/" is trimmed to "items", prefixed to
        /// "/items" and returned as "root/items". A null or empty url gives the base address alone.
        /// </summary>
        private string FormatUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return this.BaseAddress;
            }

            url = url.TrimEnd('/');

            // The length check is needed because a url made only of slashes is empty after
            // trimming.
            if (url.Length > 0 && url[0] != '/')
            {
                url = "/" + url;
            }

            return this.BaseAddress + url;
        }

        private T GetResponse<T>(HttpWebRequest request)
                     where T : BaseResultEntity, new()
        {
            var httpWebResponse = (HttpWebResponse)request.GetResponse();

            var responseStream = httpWebResponse.GetResponseStream();

            if (responseStream == null)
            {
                // A missing body is reported with the HTTP status description as the error
                // message.
                return new T { Result = SaveResult.Error, ErrorMessage = httpWebResponse.StatusDescription };
            }

            var receivedDataJson = ReadResponse(responseStream);

            // Same marker handling as GetData, but the result type must itself be a
            // BaseResultEntity, so a bad format is reported on the entity itself.
            if (receivedDataJson != null && receivedDataJson.Contains("\"errorMessage\":\"Unexpected exception."))
            {
                string errorMessage = "Unexpected exception";

                try
                {
                    var baseResultEntity = this.DeserializeObject<BaseResultEntity>(receivedDataJson);

                    if (baseResultEntity != null && !string.IsNullOrEmpty(baseResultEntity.DetailedErrorMessage))
                    {
                        errorMessage = "\r\n" + baseResultEntity.DetailedErrorMessage;
                    }
                }
                catch
                {
                    // ignored
                }

                throw new WebException(errorMessage);
            }

            try
            {
                return this.DeserializeObject<T>(receivedDataJson);
            }
            catch (JsonReaderException)
            {
                return new T { Result = SaveResult.DataBadFormat };
            }
        }

        public bool RefreshAccessToken()
        {
            // With no token endpoint configured, it returns false and sends no request.
            if (string.IsNullOrEmpty(LucidContext.LucidTokenEndPoint))
            {
                return false;
            }

            // The form body is grant_type=refresh_token&client_id=…&refresh_token=…, and a null
            // client id or refresh token is sent as an empty value.
            var message = "grant_type=" + Uri.EscapeDataString("refresh_token");
            message += "&client_id=" + Uri.EscapeDataString(this.LucidContext.ClientID ?? string.Empty);
            message += "&refresh_token=" + Uri.EscapeDataString(this.LucidContext.Tokens.RefreshToken ?? string.Empty);

            // ASCII is enough because EscapeDataString output holds only ASCII characters.
            var postBytes = System.Text.Encoding.ASCII.GetBytes(message);

            var request = (HttpWebRequest)WebRequest.Create(this.LucidContext.LucidTokenEndPoint);

            request.Method = PostVerb;
            request.ContentType = "application/x-www-form-urlencoded";

            request.ContentLength = postBytes.Length;

            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(postBytes, 0, postBytes.Length);
            }

            var httpWebResponse = (HttpWebResponse)request.GetResponse();

            if (httpWebResponse.StatusCode != HttpStatusCode.OK)
            {
                if (this.LucidTokenEndPointRetry)
                {
                    throw new LucidTokensIsInvalidHubException("Invalid lucid tokens");
                }
                else
                {
                    // Calls again once with the retry flag set and returns that result; a second
                    // non-OK reply throws.
                    this.LucidTokenEndPointRetry = true;
                    try
                    {
                        return this.RefreshAccessToken();
                    }
                    finally
                    {
                        this.LucidTokenEndPointRetry = false;
                    }
                }
            }

            // Clearing the flag on an OK reply means a later refresh starts with its own single
            // retry.
            this.LucidTokenEndPointRetry = false;

            var receivedDataJson = ReadResponse(httpWebResponse.GetResponseStream());

            // Returns false, and keeps the old tokens, when the body is missing or is not valid
            // JSON.
            if (receivedDataJson == null)
            {
                return false;
            }

            AuthenticationLucidData authenticationLucidData;
            try
            {
                authenticationLucidData = this.DeserializeObject<AuthenticationLucidData>(receivedDataJson);
            }
            catch (JsonReaderException)
            {
                return false;
            }

            // A new LucidTokens object replaces the old one, so both the access token and the
            // refresh token come from this reply.
            var lucidTokens = new LucidTokens() { AccessToken = authenticationLucidData.AccessToken, RefreshToken = authenticationLucidData.RefreshToken };
            this.LucidContext.Tokens = lucidTokens;

            return true;
        }

        private void PrepareBodyObject<T>(T bodyObject, StreamWriter streamWriter)
                    where T : class
        {
            // A null body writes nothing and leaves the writer open.
            if (bodyObject == null)
            {
                return;
            }

            var bodyObjectJson = this.SerializeObject(bodyObject);

            streamWriter.Write(bodyObjectJson);
            streamWriter.Flush();
            // Closing the writer also closes the request stream under it, so nothing more can be
            // written to this request.
            streamWriter.Close();
        }
    }

}
