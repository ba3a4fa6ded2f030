/*
 * Talks to a password-manager web service over HTTP with JSON bodies. Each public operation
 * creates a PassManWebClient, attaches the instance's shared header collection and puts a token
 * from GetAccessToken into the Authorization header. It then calls a path under the service
 * endpoint and deserializes the reply with Json.NET. GetAccessToken posts a password grant to the
 * token endpoint and caches the token in static fields. All instances in the process therefore
 * share one cached token, reused while it is unexpired and belongs to the same endpoint and user.
 * Failed logins surface as PassManAuthException or PassManTwoFactorException, and connection
 * failures as UnableToConnectException from PassManWebClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Web;
using Newtonsoft.Json;
using PassMan.Client.ServiceModels;

namespace PassMan.Client {
    public class PassManClient : IDisposable {

        /// <summary>
        /// These header names serve two purposes: sending a one-time code with the token request,
        /// and reading the server's two-factor demand from a failed response.
        /// </summary>
        private static readonly string TwoFactorHeader = "X-Pleasant-OTP";
        private static readonly string TwoFactorProviderHeader = "X-Pleasant-OTP-Provider";

        private readonly string _serviceEndpoint;
        private readonly string _tokenEndpoint;
        private readonly string _username;
        private readonly SecureString _password;
        /// <summary>
        /// Set to JSON content and accept types in the constructor and assigned to every request
        /// client. The Authorization value each call writes into it therefore stays in this
        /// collection until the next call overwrites it.
        /// </summary>
        private WebHeaderCollection _headers = new WebHeaderCollection();

        /// <summary>
        /// Static, so the cached token, its owner and its expiry are shared by every PassManClient
        /// in the process rather than held per instance.
        /// </summary>
        private static DateTimeOffset _tokenExpiry;
        private static string _token;
        private static string _tokenOwner;
        /// <summary>
        /// Both must be non-blank for GetAccessToken to send the two-factor headers; CheckTwoFactor
        /// fills TwoFactorProvider from the server's preferred provider.
        /// </summary>
        public string TwoFactorProvider { get; set; }
        public string TwoFactorToken { get; set; }

        /// <summary>
        /// Returns null once the expiry time has passed and clears the cached value at the same
        /// moment, so callers never receive an expired token. The clock is read on each access.
        /// </summary>
        private static string Token {
            get {
                if (DateTimeOffset.Now >= _tokenExpiry) {
                    ClearToken();
                    return null;
                }
                return _token;
            }
            set { _token = value; }
        }
        /// <summary>
        /// Forgets the cached token for all instances by nulling it and moving the expiry to now,
        /// so the next request fetches a new one.
        /// </summary>
        public static void ClearToken() {
            Token = null;
            _tokenExpiry = DateTimeOffset.Now;
        }

        /// <summary>
        /// Holds the certificate-query delegate in a static field, so the most recently constructed
        /// PassManClient's validator replaces any earlier one for the whole process.
        /// </summary>
        public class PassManClientTransportCertificateValidator {
            private static UntrustedCertificateQuery _validator;

            public static void EnableValidator(UntrustedCertificateQuery validator) {
                _validator = validator;
            }

            /// <summary>
            /// Joins the names of the set flags with commas. For example, chain errors plus a name
            /// mismatch give "remote certificate chain errors, remote certificate name mismatch",
            /// and no flags give an empty string.
            /// </summary>
            private static string SslPolicyErrorString(System.Net.Security.SslPolicyErrors errors) {
                List<string> errorStrs = new List<string>();
                if (errors.HasFlag(System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)) {
                    errorStrs.Add("remote certificate chain errors");
                }
                if (errors.HasFlag(System.Net.Security.SslPolicyErrors.RemoteCertificateNameMismatch)) {
                    errorStrs.Add("remote certificate name mismatch");
                }
                if (errors.HasFlag(System.Net.Security.SslPolicyErrors.RemoteCertificateNotAvailable)) {
                    errorStrs.Add("remote certificate not available");
                }

                return string.Join(", ", errorStrs);
            }

            /// <summary>
            /// True only for Windows NT version 5.1.
            /// </summary>
            private static bool IsWinXp() {
                var version = System.Environment.OSVersion;
                return version.Platform == PlatformID.Win32NT && version.Version.Major == 5 && version.Version.Minor == 1;
            }
        }

        private static bool NullSslValidator(
            object sender, X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors
        ) {
            return true;
        }

        /// <summary>
        /// serviceEndpoint and password must be non-null, since the constructor trims the first and
        /// copies the second.
        /// </summary>
        public PassManClient(string tokenEndpoint, string serviceEndpoint, string username, SecureString password, UntrustedCertificateQuery validator) {
            PassManClientTransportCertificateValidator.EnableValidator(validator);

            this._serviceEndpoint = serviceEndpoint.TrimEnd('/');
            this._tokenEndpoint = tokenEndpoint;
            this._headers[HttpRequestHeader.ContentType] = "application/json; charset=utf-8";
            this._headers[HttpRequestHeader.Accept] = "application/json; charset=utf-8";
            this._username = username;
            // The client keeps its own copy, so later changes to or disposal of the caller's
            // SecureString do not affect token requests.
            this._password = password.Copy();

            // Enable TLS 1.0, 1.1 and 1.2 where the runtime supports them
            try {
                // ServicePointManager settings are process-wide, so this changes the protocols for
                // every connection the process opens, not just this client's.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            } catch (NotSupportedException) {
                // not supported by this runtime, keep the defaults
            }
        }

        /// <summary>
        /// Null input throws ArgumentNullException. The plain text passes through an unmanaged
        /// BSTR, which the finally block zeroes and frees even if reading it fails; the returned
        /// managed string lives in ordinary memory.
        /// </summary>
        public static string DecodeSecureString(SecureString s) {
            if (s == null) {
                throw new ArgumentNullException("s");
            }
            IntPtr s2 = IntPtr.Zero;
            try {
                s2 = Marshal.SecureStringToBSTR(s);
                return Marshal.PtrToStringBSTR(s2);
            } finally {
                Marshal.ZeroFreeBSTR(s2);
            }
        }

        private string GetAccessToken() {
            // The cache key joins endpoint and username with a newline. A cached token is reused
            // only by a client with the same token endpoint and username; any other combination
            // triggers a new token request.
            string owner = _tokenEndpoint + "\n" + _username;
            if (Token != null && _tokenOwner == owner) {
                return Token;
            }


            // Uses a fresh client rather than _headers because the token request is form-encoded,
            // not JSON.
            using (var client = new PassManWebClient()) {
                client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                if (!string.IsNullOrWhiteSpace(this.TwoFactorToken) && !string.IsNullOrWhiteSpace(this.TwoFactorProvider)) {
                    client.Headers[TwoFactorHeader] = this.TwoFactorToken;
                    client.Headers[TwoFactorProviderHeader] = this.TwoFactorProvider;
                }

                // Both values are URL-encoded so that characters such as '&' or '=' in the
                // username or password cannot break the form fields.
                string postData = string.Format(
                    "grant_type=password&username={0}&password={1}",
                    HttpUtility.UrlEncode(_username),
                    HttpUtility.UrlEncode(DecodeSecureString(_password))
                    );

                string tokenResponse;
                try {
                    tokenResponse = client.UploadString(_tokenEndpoint, WebRequestMethods.Http.Post, postData);
                } catch (WebException ex) {
                    // PassManWebClient rethrows failures as a new WebException wrapping the
                    // original, so the HTTP response carrying the two-factor headers sits on the
                    // inner exception. If two-factor is not demanded, the failure becomes
                    // PassManAuthException. Connection failures arrive as
                    // UnableToConnectException, which this catch does not handle.
                    this.CheckTwoFactor(ex.InnerException);
                    throw new PassManAuthException(ex.Message, ex);
                }
                // The reply must be a flat JSON object; a missing or empty access_token throws
                // PassManAuthException.
                var dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(tokenResponse);
                if (!dictionary.ContainsKey("access_token") || string.IsNullOrEmpty(dictionary["access_token"])) {
                    throw new PassManAuthException(
                        "Failed to receive access token from authorization server.");
                }
                Token = dictionary["access_token"];
                _tokenOwner = owner;
                // expires_in is read as seconds, so a value of 3600 received at 10:00 sets the
                // expiry to 11:00. The key must be present and numeric, or the lookup or parse
                // throws.
                _tokenExpiry = DateTimeOffset.Now.AddSeconds(double.Parse(dictionary["expires_in"]));

                return dictionary["access_token"];
            }
        }

        /// <summary>
        /// Throws PassManTwoFactorException only when the response header equals "required"
        /// exactly, compared case-sensitively. Otherwise it returns silently and leaves the caller
        /// to raise its own error. An absent provider header sets TwoFactorProvider to an empty
        /// string.
        /// </summary>
        private void CheckTwoFactor(Exception ex) {
            var wex = ex as WebException;
            if (wex == null || wex.Response == null || wex.Response.Headers == null) {
                return;
            }
            var providerIsRequiredHeader = wex.Response.Headers.Get(TwoFactorHeader);
            var preferredProvider = wex.Response.Headers.Get(TwoFactorProviderHeader);

            if (!string.IsNullOrEmpty(providerIsRequiredHeader) && providerIsRequiredHeader.Equals("required")) {
                this.TwoFactorProvider = preferredProvider ?? "";
                throw new PassManTwoFactorException(string.Format("Two-Factor Authentication is required by this user."));
            }
        }

        /// <summary>
        /// POSTs the usage comment to credential/sync and returns the server's map from credential
        /// id to string value.
        /// </summary>
        public Dictionary<Guid, string> OfflineSync(string usageComment = null) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                // GetAccessToken runs before any request is sent, so a failed login throws here
                // without contacting the service endpoint.
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string commentJson = JsonConvert.SerializeObject(new SUsageComment() { Comment = usageComment });
                return JsonConvert
                    .DeserializeObject<Dictionary<Guid, string>>(
                        client.UploadString(this._serviceEndpoint + "/credential/sync", WebRequestMethods.Http.Post, commentJson));
            }
        }

        /// <summary>
        /// The reply body is a JSON string literal, so deserializing to string removes the quotes
        /// and escapes.
        /// </summary>
        public string GetCredentialPassword(Guid id, string usageComment = null) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string commentJson = JsonConvert.SerializeObject(new SUsageComment() { Comment = usageComment });
                return JsonConvert.DeserializeObject<string>(
                   client.UploadString(this._serviceEndpoint + "/credential/" + id + "/password", WebRequestMethods.Http.Post, commentJson));
            }
        }

        public SCredential GetCredential(Guid id) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SCredential>(
                    client.DownloadString(this._serviceEndpoint + "/credential/" + id));
            }
        }

        /// <summary>
        /// Produces the same JSON that AddCredential and UpdateCredential send, so the result can
        /// be passed to AddSerializedCredential or UpdateSerializedCredential.
        /// </summary>
        public string SerializeCredential(SCredential credential) {
            return JsonConvert.SerializeObject(credential);
        }

        /// <summary>
        /// Returns the id the server sends back, parsed as a JSON Guid.
        /// </summary>
        public Guid AddSerializedCredential(string serializedCredential) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<Guid>(
                    client.UploadString(this._serviceEndpoint + "/credential/",
                    WebRequestMethods.Http.Post, serializedCredential));
            }
        }

        public void UpdateSerializedCredential(Guid id, string serializedCredential) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                // Sends a PUT and ignores the response body.
                client.UploadString(this._serviceEndpoint + "/credential/" + id,
                    WebRequestMethods.Http.Put, serializedCredential);
            }
        }

        public Guid AddCredential(SCredential credential) {
            return AddSerializedCredential(JsonConvert.SerializeObject(credential));
        }

        /// <summary>
        /// The target URL comes from credential.Id, so the id inside the object chooses which entry
        /// is replaced.
        /// </summary>
        public void UpdateCredential(SCredential credential) {
            UpdateSerializedCredential(credential.Id, JsonConvert.SerializeObject(credential));
        }

        public void DeleteCredential(Guid id, string comment = null) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string commentJson = JsonConvert.SerializeObject(new SUsageComment() { Comment = comment });
                // Sends DELETE with a JSON body carrying the comment; a null comment is still
                // serialized into the body.
                client.UploadString(this._serviceEndpoint + "/credential/" + id,
                    "DELETE", commentJson);
            }
        }

        public SCredentialGroup GetDatabaseHierarchy() {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SCredentialGroup>(
                    client.DownloadString(this._serviceEndpoint + "/credentialgroup"));
            }
        }

        /// <summary>
        /// Returns the same shape as GetDatabaseHierarchy but reads from the credentialgroupoffline
        /// path.
        /// </summary>
        public SCredentialGroup GetDatabaseHierarchyOffline() {
            using (PassManWebClient client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SCredentialGroup>(
                    client.DownloadString(this._serviceEndpoint + "/credentialgroupoffline"));
            }
        }

        public Guid GetRootCredentialGroupId() {
            using (PassManWebClient client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<Guid>(
                    client.DownloadString(this._serviceEndpoint + "/credentialgroup/root"));
            }
        }

        public SCredentialGroup GetCredentialGroup(Guid id) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SCredentialGroup>(
                    client.DownloadString(this._serviceEndpoint + "/credentialgroup/" + id));
            }
        }

        /// <summary>
        /// Mirrors AddCredential: it POSTs the serialized group and returns the Guid the server
        /// sends back.
        /// </summary>
        public Guid AddCredentialGroup(SCredentialGroup credentialGroup) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string serialized = JsonConvert.SerializeObject(credentialGroup);
                return JsonConvert.DeserializeObject<Guid>(
                    client.UploadString(this._serviceEndpoint + "/credentialgroup/", "POST", serialized));
            }
        }

        public void UpdateCredentialGroup(SCredentialGroup credentialGroup) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string serialized = JsonConvert.SerializeObject(credentialGroup);
                // The URL uses credentialGroup.Id, so the object's own id selects the group to
                // overwrite.
                client.UploadString(this._serviceEndpoint + "/credentialgroup/" + credentialGroup.Id,
                    "PUT", serialized);
            }
        }

        public void DeleteCredentialGroup(Guid id, string comment = null) {
            using (var client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string commentJson = JsonConvert.SerializeObject(new SUsageComment() { Comment = comment });
                client.UploadString(this._serviceEndpoint + "/credentialgroup/" + id,
                    "DELETE", commentJson);
            }
        }

        public void ChangeUserPassword(ChangePasswordArguments args) {
            using (PassManWebClient client = new PassManWebClient()) {
                client.Headers = this._headers;
                client.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                string argsJson = JsonConvert.SerializeObject(args);
                try {
                    client.UploadString(this._serviceEndpoint + "/currentuser/password",
                        "PUT", argsJson);
                } catch (WebException ex) {
                    // PermissionsOrData errors come back as 401 auth errors (no way to access this except the raw HTTP response)
                    WebException inner = ex.InnerException as WebException;
                    // Any HTTP response on the inner exception, whatever its status, is reported
                    // as PassManAuthException. Failures without a response are rethrown unchanged.
                    // Connection failures escape as UnableToConnectException because that type is
                    // not a WebException.
                    if (inner != null && inner.Response != null) {
                        throw new PassManAuthException(ex.Message, ex);
                    }

                    // if no HTTP response or perms error, rethrow
                    throw;
                }
            }
        }

        /// <summary>
        /// The client name is appended as a path segment under configuration/.
        /// </summary>
        public SClientConfig GetClientConfiguration(string client) {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SClientConfig>(
                   wc.DownloadString(this._serviceEndpoint + "/configuration/" + client));
            }
        }

        /// <summary>
        /// Returns the JSON boolean the server gives for the canuseraddentry check on this id.
        /// </summary>
        public bool GetCanUserAddEntry(Guid id) {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<bool>(
                   wc.DownloadString(this._serviceEndpoint + "/canuseraddentry/" + id));
            }
        }

        public bool GetCanUserAddGroup(Guid id) {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<bool>(
                     wc.DownloadString(this._serviceEndpoint + "/canuseraddgroup/" + id));
            }
        }

        public SAboutServer GetServerInfo() {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<SAboutServer>(
                    wc.DownloadString(this._serviceEndpoint + "/about"));
            }
        }

        public SSearchResults Search(SearchArguments args) {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                var data = JsonConvert.SerializeObject(args);
                return JsonConvert.DeserializeObject<SSearchResults>(
                    wc.UploadString(this._serviceEndpoint + "/search", "POST", data));
            }
        }

        /// <summary>
        /// POSTs the action name wrapped in SCommentAction and returns the server's boolean answer
        /// for this id.
        /// </summary>
        public bool IsCommentRequired(Guid id, string actionName) {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                var data = JsonConvert.SerializeObject(new SCommentAction() { ActionName = actionName });
                return JsonConvert.DeserializeObject<bool>(
                    wc.UploadString(this._serviceEndpoint + "/iscommentrequired/" + id, "POST", data));
            }
        }

        public bool IsOfflineAvailable() {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<bool>(
                    wc.DownloadString(this._serviceEndpoint + "/isofflineavailable"));
            }
        }

        /// <summary>
        /// The reply must be a JSON integer, or deserialization throws.
        /// </summary>
        public int GetDaysTillOfflineExpiry() {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<int>(
                    wc.DownloadString(this._serviceEndpoint + "/GetDaysTillOfflineExpiry"));
            }
        }

        /// <summary>
        /// Json.NET fills the IList&lt;SCredential&gt; with a List&lt;SCredential&gt;.
        /// </summary>
        public IList<SCredential> GetUserFavourites() {
            using (PassManWebClient wc = new PassManWebClient()) {
                wc.Headers = this._headers;
                wc.Headers[HttpRequestHeader.Authorization] = GetAccessToken();
                return JsonConvert.DeserializeObject<IList<SCredential>>(
                    wc.DownloadString(this._serviceEndpoint + "/UserFavourites"));
            }
        }

        /// <summary>
        /// Only drops the header collection; the copied SecureString and the static token cache are
        /// left as they are.
        /// </summary>
        public void Dispose() {
            _headers = null;
        }

        /// <summary>
        /// SslPolicyErrorsQuery has the same parameters as a certificate validation callback;
        /// UntrustedCertificateQuery is the parameterless form the constructor accepts.
        /// </summary>
        public delegate bool SslPolicyErrorsQuery(object sender, X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors);
        public delegate bool UntrustedCertificateQuery();
    }
}
