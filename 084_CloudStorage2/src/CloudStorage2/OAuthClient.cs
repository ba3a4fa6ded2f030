/*
 * Implements an OAuth 2.0 client on top of HttpClientImpl. It builds authorization URLs, runs the
 * browser, device, password, client-credentials, JWT-assertion and admin-consent flows, posts
 * form-encoded token requests and reads the access token, refresh token and expiry from the JSON
 * replies. AuthorizeAndGetHeader is the entry point that picks a flow from authMode and grantType.
 * GetOAuthToken wraps it with an in-memory token cache backed by a file that is guarded by a lock
 * file. Browser flows start an embedded HttpServer whose redirects reach HandleRedirect; calls
 * from other threads are queued there and flushed in SleepFor on the owning thread. The shared
 * parameters list holds both the authorization URL's query parameters and the fields parsed from
 * the last reply, so each reply clears and refills it.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace CloudStorage2
{
  internal class OAuthClient : HttpClientImpl
  {
    private IHttpEvents listener = null;
    /// <summary>
    /// Current access token. The code, client-side, JWT, implicit and device flows return early
    /// while it is non-empty, so it must be emptied, for example by ResetFields, before those flows
    /// authorize again.
    /// </summary>
    private string accessToken;
    // getAccessToken
    private string authorizationCode;
    // get_code
    private string scope;
    // get_scope
    private string authorizationUrl;
    // get_authURL
    private bool regenerateAuthorizationUrl = true;
    /// <summary>
    /// Password-grant user name; when empty, PasswordFlow sends the client id as the username and
    /// leaves client_id out.
    /// </summary>
    private string username = "";
    // get_username
    private int authMode = 0;
    // get_authType
    private ObjectList parameters = new ObjectList();
    // get_authorization_parameters
    private string clientSecret;
    // get_clientSecret
    private HttpServer localServer = null;
    // get_EmbeddedLoopback
    private WriteQueue redirectQueue = null;
    /// <summary>
    /// Refresh token; while it is non-empty AuthorizeAndGetHeader skips every flow and only calls
    /// RequestToken(true).
    /// </summary>
    private string refreshToken;
    // get_refreshToken
    private bool reuseWebServer = true;
    // get_reUseOAuthWebServer
    private bool allowLaunchBrowser = true;
    /// <summary>
    /// Host name used in generated loopback redirect URIs and passed to the local server's Start2.
    /// </summary>
    private string webServerHost = "localhost";
    // get_webServerHost
    private string redirectUri;
    // get_redirectURI
    private int tokenType = 0;
    // get_tokenType
    private string successResponse = "";
    // get_webServerResponse
    private string failedResponse = "";
    // get_webServerFailedResponse
    private int pollingInterval = 5;
    // get_Device_pollingInterval
    private int browserResponseTimeout = 0;
    // get_BrowserResponseTimeout
    private JsonResponseReader responseJson;
    /// <summary>
    /// Absolute deadline in CurrentTimeMillis units, set when a browser wait starts with a positive
    /// browserResponseTimeout; zero means no deadline was set.
    /// </summary>
    private long browserDeadline = 0;
    // get BrowserResponseTimeout timing
    private int expiresIn = 1000;
    /// <summary>
    /// Parsed DOM of the JWT payload from the last access token that had three dot-separated parts;
    /// it backs the JWTX* config properties and the GetJwtX* accessors.
    /// </summary>
    private JsonResponseReader jwtPayloadJson;
    /// <summary>
    /// Cancellation flag set by InterruptSession and cleared at the start of AuthorizeAndGetHeader;
    /// WaitSeconds, the device polling loop and both browser wait loops check it.
    /// </summary>
    private bool canceled = false;
    // get_is_canceled
    private string jwtAssertion;
    /// <summary>
    /// Authorization endpoint; BuildAuthorizationUrl requires it except for admin consent, and in
    /// authMode 2 it receives the device-code request.
    /// </summary>
    private string serverAuthUrl;
    // get_authServerAuthURL
    private string clientId;
    // get_clientId
    private string state = "";
    /// <summary>
    /// Endpoint queried by ValidateToken; ResetFields restores its default.
    /// </summary>
    private string tokenInfoUrl = "";
    /// <summary>
    /// Parallel lists filled by ValidateToken: the lower-cased name at index i pairs with the value
    /// at index i.
    /// </summary>
    private ObjectList tokenInfoFieldNames = new ObjectList();
    private ObjectList tokenInfoFieldValues = new ObjectList();
    /// <summary>
    /// Decoded JSON text of the middle segment of a JWT-shaped access token, kept alongside its
    /// parsed form in jwtPayloadJson.
    /// </summary>
    private string jwtPayload = "";
    // get_jwt_payload
    private int jwtCertStoreType = 0;
    // get_jwt_certStoreType
    private string jwtCertStore = "";
    // get_jwt_certStore
    private string jwtCertStorePassword = "";
    // get_jwt_certStorePassword
    private string jwtCertSubject = "*";
    // get_jwt_certSubject
    private string jwtSubject = "";
    /// <summary>
    /// JWT iss claim; for jwtServiceProvider 1, CreateJwt uses the client id when this is empty.
    /// </summary>
    private string jwtIssuer = "";
    private string jwtAudience = "";
    // get_jwt_audience
    private string jwtSignatureAlgorithm = "";
    // jwt_signature_algorithm
    private int jwtValiditySeconds = 60 * 60;
    // jwt_validity_seconds
    private string serviceAccountKeyJson = "";
    // get_jwt_service_account_key_json
    private int jwtServiceProvider = 0;
    // get_jwtServiceProvider
    private int grantType = 0;
    /// <summary>
    /// Explicit response_type for the authorization URL; when empty, BuildAuthorizationUrl picks
    /// token or code from the grant type.
    /// </summary>
    private string responseType = "";
    /// <summary>
    /// Extra form fields appended to token request bodies. formVarNames and formVarValues are
    /// parallel lists that must stay the same length; the FormVarCount setter keeps them aligned by
    /// truncating both.
    /// </summary>
    private ValueList formVarNames = new ValueList();
    // form_var_names
    private ValueList formVarValues = new ValueList();
    // form_var_values
    private string serverTokenUrl;
    // get_authServerTokenURL
    private string office365Capability = "";
    // get_office365Capability
    private string office365ApiVersion = "";
    // get_office365ApiVersion
    private string office365ServiceEndpoint = "";
    // get_office365ServiceEndpoint
    private string adminConsentTenant = "";
    // get_tenant
    private bool adminConsentGranted = false;
    // get_isAdminConsent
    private string adminConsentError = "";
    // get_adminConsentError
    private string adminConsentErrorDescription = "";
    // get_adminConsentErrorDesc
    private bool includeEmptyRedirectUri = true;
    // get_includeEmptyRedirectURI
    private bool embeddedLoopbackEnabled = false;
    // get_embeddedLoopback_enabled
    private bool tokenRequired = true;
    // get_enabled_refreshToken
    private int authMethod = 0;
    // get_authenticationMethod
    private int codeChallengeMethod = 0;
    // get_pkceChallengeMethod
    private string codeVerifier = "";
    // get_pkceCodeVerifier
    private string tokenCachePath = "";
    // get_tokenPath
    private bool useDefaultServer = false;
    // is/from_tokenPath
    private System.Collections.Generic.IList<string> cacheAliases = new System.Collections.Generic.List<string>();
    // fields/fields_vals
    private System.Collections.Generic.IList<string> cacheValues = new System.Collections.Generic.List<string>();
    /// <summary>
    /// grant_type value sent while polling for a device token; it is appended to the body without
    /// URL encoding.
    /// </summary>
    private string deviceGrantType = "http://oauth.net/grant_type/device/1.0";

    /// <summary>
    /// When true, AuthorizeAndGetHeader passes the token through ByteArrayHelper.Encode mode 3
    /// before adding the Bearer prefix; when false the raw token is used.
    /// </summary>
    private bool encodeBearerToken = true;
    // get_encodeBearerToken
    private bool createNoWindow = true;
    /// <summary>
    /// The heading and message texts feed BuildResponsePage; changing them through
    /// ApplyConfigProperty empties the cached page, and HandleRedirect rebuilds it on the next
    /// redirect.
    /// </summary>
    private string successHeading = "";
    // get_web_server_response_success_head
    private string successMessage = "";
    // get_web_server_response_success
    private string failureHeading = "";
    // get_web_server_response_fail_fail
    private string failureMessage = "";
    // get_web_server_response_fail
    private string helpUrl = "";
    // get_web_server_response_helpLink
    private string licenseUrl = "";
    // get_web_server_response_licenseLink
    private string productUrl = "";
    // get_web_server_response_productUrl
    private string companyUrl = "";
    // get_web_server_response_companyUrl
    private string productImage = "";
    // get_web_server_response_productImage
    private string companyImage = "";
    // get_web_server_response_companyImage
    private bool includeClientCredsInBody = false;
    // get_include_credentials


    public OAuthClient(object aa, object ab)
      : base(aa, ab)
    {
      if (aa is IHttpEvents) {
        this.listener = (IHttpEvents)aa;
      }
      // Two separate JSON readers are kept so that parsing a token reply never moves the XPath
      // position of the JWT payload reader.
      localServer = new HttpServer(this, ab);
      redirectQueue = new WriteQueue(this, ab);
      responseJson = new JsonResponseReader(this, ab);
      jwtPayloadJson = new JsonResponseReader(this, ab);
      SetFollowRedirects(1);
      successHeading = "Authorization Successful";
      successMessage = "Access to your account was successfully authorized. You may now close this window.";
      this.failureHeading = "Authorization Failed";
      this.failureMessage = "Access to your account could not be authorized. Please check your user and connection details and try again.";
      // These pages are built before any help, license or image setting exists, so they carry no
      // links or images; later config changes empty them and HandleRedirect rebuilds them with the
      // current values.
      successResponse = BuildResponsePage(successHeading, successMessage);
      failedResponse = BuildResponsePage(this.failureHeading, this.failureMessage);
      // ResetFields also runs from ResetConnectionState, so the values it assigns are the state
      // that both a new and a reset client start from.
      this.ResetFields();
    }

    //Public fields code

    /* get_AccessToken */
    public string GetAccessToken()
    {
      return accessToken;
    }

    /* set_AccessToken */
    public void SetLabel(string aa)
    {
      // Stores the access token; PostRequest and HandleRedirect call this when a reply carries
      // access_token.
      accessToken = aa;
    }

    /* get_accessTokenExpiresIn */
    public int GetSyncRoot()
    {
      // Returns expiresIn by way of GetCodePage.
      return GetCodePage();
    }

    /* get_code */
    public string GetCharsetName() {
      return authorizationCode;
    }
  
    /* set_code */
    public void ParseInt(string aa) {
      // Stores the authorization or device code; a non-empty value lets the code flow skip the
      // browser step.
      authorizationCode = aa;
    }
  
    /* get_scope */
    public string IsWindowsPlatform() {
      return scope;
    }
  
    /* set_scope */
    public void Delete(string aa) {
      scope = aa;
    }
  
    /* get_clientId */
    public string GetClientId() {
      return clientId;
    }
  
    /* set_clientId */
    public void SetDescription(string aa) {
      clientId = aa;
    }
  
    /* get_authMode */
    public int HasStatus() {
      return authMode;
    }
  
    /* set_authMode */
    public void SetAuthMode(int aa) {
      authMode = aa;
    }
  
    /* get_code_verifier */
    public string GetTimeoutSeconds() {
      return codeVerifier;
    }
  
    /* set_code_verifier */
    public void SetThreadUICulture(string aa) {
      codeVerifier = aa;
    }
  
    /* get_clientSecret */
    public string GetLabel() {
      return clientSecret;
    }
  
    /* set_clientSecret */
    public void SetThreadCulture(string aa) {
      clientSecret = aa;
    }
  
    /* get_grantType */
    public virtual int IsAbsoluteTimeout() {
      return grantType;
    }

    /* set_grantType */
    public virtual void SetGrantType(int aa) {
      grantType = aa;
      // Values outside 0 to 4 fall back to 0, the authorization-code grant; for example 7 becomes
      // 0.
      if (grantType < 0 || grantType > 4) grantType = 0;
    }
  
    public ObjectList GetTls13KeyShareGroups() {
      // Returns the live parameters list rather than a copy, so a caller's changes affect the next
      // URL build.
      return parameters;
    }
  
    /* get_refreshToken */
    public string ThrowPendingErrors() {
      return refreshToken;
    }
  
    /* set_refreshToken */
    public void SetLocalCertName(string aa) {
      refreshToken = aa;
    }
  
    /* get_redirectURI */
    public string GetThreadCulture() {
      return redirectUri;
    }
  
    /* set_redirectURI */
    public void SetRedirectUri(string aa) {
      redirectUri = aa;
    }
  
    /* get_authURL */
    public string GetError() {
      return serverAuthUrl;
    }
  
    /* set_authURL */
    public void ParseLong(string aa) {
      serverAuthUrl = aa;
    }
  
    /* get_tokenURL */
    public string GetServerTokenUrl() {
      return serverTokenUrl;
    }
  
    /* set_tokenURL */
    public void SetServerTokenUrl(string aa) {
      serverTokenUrl = aa;
    }
  
    /* set_tokenType */
    public void SetSslServerCaCerts(string aa) {
      // The text is compared in lower case: bearer gives 0 and mac gives 1, and any other text
      // leaves the current type unchanged.
      aa = aa.ToLower(System.Globalization.CultureInfo.InvariantCulture);
      if (aa.Equals("bearer")) {
        tokenType = 0;
      } else if (aa.Equals("mac")) {
        tokenType = 1;
      }
    }
  
    /* get_tokenType */
    public string IsMacOSX() {
      // Maps the numeric type back to text; any value other than 0 or 1 reports Unknown.
      switch (tokenType) {
        case 0:
          return "Bearer";
        case 1:
          return "MAC";
      }
      return "Unknown";
    }
  
    /* get_accessTokenExpiresIn */
    public int GetCodePage() {
      return expiresIn;
    }
  
    /* set_accessTokenExpiresIn */
    private void SetExpiresIn(string aa) {
      // Null or empty input leaves expiresIn unchanged, so a reply without expires_in keeps the
      // earlier figure, which is 1000 on a new instance because ResetFields does not touch it.
      if (!IsEmpty(aa)) {
        expiresIn = base.ParseInt(aa);
      }
    }
  
    /* get_jwt_service_account_key_json */
    public string GetTls13SupportedGroupsList() {
      return this.serviceAccountKeyJson;
    }
  
    /* set_jwt_service_account_key_json */
    public void ConnectVia(string aa) {
      // The raw argument is stored first, so the getter returns it even when reading or parsing
      // below fails.
      this.serviceAccountKeyJson = aa;
  
      // The argument is read as a file path when such a file exists, and is otherwise parsed as
      // the JSON text itself.
      string temp = aa;
      FileEncryptor file = null;
      try {
        LocalFile ioFile = new LocalFile(temp);
        if (ioFile.Exists()) {
          file = new FileEncryptor(ioFile);
          byte[] bytes = new byte[file.Length()];
          file.ReadFully(bytes, 0, bytes.Length);
          temp = ByteArrayHelper.DecodeUtf8(bytes);
        }
  
        // A separate reader with no owner is used so the client's own responseJson keeps its
        // state.
        JsonResponseReader xmlDoc = new JsonResponseReader(null, new object());
        xmlDoc.SetJsonMode(true);
        xmlDoc.SetBuildDom(true);
        xmlDoc.Parse(temp);
        string tmp;
  
        tmp = GetJsonValue(xmlDoc, "/json/private_key");
        // A private key becomes the JWT signing store as the key text itself, with store type 7,
        // an empty password and the wildcard subject.
        if (tmp.Length > 0) {
          jwtCertStore = tmp;
          jwtCertStoreType = 7;
          jwtCertStorePassword = "";
          jwtCertSubject = "*";
        }
  
        tmp = GetJsonValue(xmlDoc, "/json/client_email");
        if (tmp.Length > 0) {
          jwtIssuer = tmp;
        }
  
        tmp = GetJsonValue(xmlDoc, "/json/client_id");
        if (tmp.Length > 0) {
          clientId = tmp;
        }
  
        // token_uri becomes both the token endpoint and the JWT aud claim.
        tmp = GetJsonValue(xmlDoc, "/json/token_uri");
        if (tmp.Length > 0) {
          serverTokenUrl = tmp;
          jwtAudience = tmp;
        }
  
        tmp = GetJsonValue(xmlDoc, "/json/auth_uri");
        if (tmp.Length > 0) {
          serverAuthUrl = tmp;
        }
      } catch (System.Exception) {
      } finally {
        // Read and parse failures are swallowed: fields set before the failure keep their new
        // values and the rest keep their old ones.
        if (file != null) {
          try {
            file.Close();
          } catch (System.Exception) {
          }
          file = null;
        }
      }
    }

    /* get_loopback_usessl */
    public bool IsLocalServerSecure()
    {
      // The loopback accessors below delegate straight to localServer, so their values live in the
      // server object and survive ResetFields.
      return localServer.GetConnectionModeFlag();
    }
  
    /* set_loopback_usessl */
    public void SetLocalServerEnabled(bool aa)
    {
      localServer.SetConnectionModeFlag(aa);
    }
  
    /* get_loopback_port */
    public int GetLocalServerPort()
    {
      return localServer.GetLocalPort();
    }
  
    /* set_loopback_port */
    public void SetLocalServerPort(int aa)
    {
      localServer.SetLocalPort(aa);
    }
  
    /* get_loopback_certstore */
    public Certificate4 GetResponseBytes()
    {
      return localServer.GetClientCertificate();
    }
  
    /* set_loopback_certstore */
    public void SetLocalServerState(Certificate4 aa)
    {
      localServer.SetClientCertificate(aa);
    }
  
    /* set_state */
    public void GetRequestBytes(string aa)
    {
      // Stores the state value that BuildAuthorizationUrl adds as the state query parameter when
      // it is non-empty.
      state = aa;
    }
  
    /* get_responseType */
    public virtual string GetResponseType()
    {
      return responseType;
    }
  
    /* set_responseType */
    public virtual void SetResponseType(string aa)
    {
      responseType = aa;
    }
  
    /* get_loopback_enabled */
    public bool IsTokenRequired()
    {
      // When this returns true, AuthorizeAndGetHeader throws 801 if no access token came back.
      return tokenRequired;
    }
  
    /* get_web_server_response_success */
    public string GetSuccessResponse()
    {
      return successResponse;
    }
  
    /* set_web_server_response_success */
    public void SetSuccessResponse(string aa)
    {
      successResponse = aa;
    }
  
    /* get_web_server_response_fail */
    public string GetFailedResponse()
    {
      return failedResponse;
    }
  
    /* set_web_server_response_fail */
    public void SetFailedResponse(string aa)
    {
      failedResponse = aa;
    }
  
    // Return the product icon img tag for the embedded HTML content.
    public string GetProductImageTag()
    {
      // Builds an img tag or inline content for the configured image through SetUrl.
      return SetUrl(productImage);
    }
  
    // Return the company logo img tag for the embedded HTML content.
    public string GetCompanyImageTag()
    {
      return SetUrl(companyImage);
    }
  
    /* get_codeChallengeEnabled */
    public bool IsCodeChallengeEnabled()
    {
      // Any non-zero method counts as enabled; the setter below only ever chooses 2 or 0.
      return codeChallengeMethod != 0;
    }
  
    /* set_codeChallengeEnabled */
    public void SetCodeChallengeEnabled(bool aa)
    {
      codeChallengeMethod = aa ? 2 : 0;
    }
  
    /* get_BrowserResponseTimeout */
    protected internal int GetBrowserResponseTimeout()
    {
      return browserResponseTimeout;
    }
  
    /* set_BrowserResponseTimeout */
    protected internal void SetBrowserResponseTimeout(int aa)
    {
      browserResponseTimeout = aa;
    }
  
    /* get_includeEmptyRedirectURI */
    protected internal bool GetIncludeEmptyRedirectUri()
    {
      return includeEmptyRedirectUri;
    }
  
    /* set_includeEmptyRedirectURI */
    protected internal void SetIncludeEmptyRedirectUri(bool aa)
    {
      includeEmptyRedirectUri = aa;
    }
  
    /* get_jwt_payload */
    protected internal string GetJwtPayload()
    {
      return jwtPayload;
    }
  
    /* get_jwt_xml_currentelem */
    protected internal string ClearResponseBuffer()
    {
      // These JWT accessors read jwtPayloadJson's current position, so their results depend on the
      // last XPath set through ParseStatusText or the JWTXPath config.
      return jwtPayloadJson.GetXText();
    }
  
    /* get_jwt_xml_path */
    protected internal string GetJwtXPath()
    {
      return jwtPayloadJson.GetXPath();
    }
  
    /* set_jwt_xml_path */
    protected internal void ParseStatusText(string aa)
    {
      jwtPayloadJson.SetXPath(aa);
    }
  
    /* get_jwt_xml_childcount */
    protected internal int GetJwtXChildCount()
    {
      return jwtPayloadJson.GetXChildCount();
    }
  
    /* get_jwt_xml_childname */
    protected internal string GetJwtXChildName(int aa)
    {
      return ((XmlNode)jwtPayloadJson.GetXChildren()[aa]).GetName();
    }
  
    /* get_jwt_xml_childxtext */
    protected internal string GetJwtXChildXText(int aa)
    {
      return ((XmlNode)jwtPayloadJson.GetXChildren()[aa]).GetText();
    }
  
    /* get_jwt_xml_element */
    protected internal string GetJwtXElement()
    {
      return jwtPayloadJson.GetXElement();
    }
  
    /* get_jwt_xml_parent */
    protected internal string GetJwtXParent()
    {
      return jwtPayloadJson.GetXParent();
    }
  
    /* get_jwt_xml_subtree */
    protected internal string GetJwtXSubTree()
    {
      return jwtPayloadJson.GetXSubTree();
    }
  
    /* get_username */
    protected internal string GetUsername()
    {
      return username;
    }
  
    /* set_username */
    protected internal void SetUsername(string aa)
    {
      username = aa;
    }
  
    /* get_codeChallengeMethod */
    protected internal int GetCodeChallengeMethod()
    {
      return codeChallengeMethod;
    }
  
    /* set_codeChallengeMethod */
    protected internal void SetCodeChallengeMethod(int aa)
    {
      codeChallengeMethod = aa;
    }
  
    /* get_reUseOAuthWebServer */
    protected internal bool GetReUseWebServer()
    {
      return reuseWebServer;
    }
  
    /* set_reUseOAuthWebServer */
    protected internal void SetReUseWebServer(bool aa)
    {
      reuseWebServer = aa;
    }
  
    /* get_webServerHost */
    protected internal string GetWebServerHost()
    {
      return webServerHost;
    }
  
    /* set_webServerHost */
    protected internal void SetWebServerHost(string aa)
    {
      webServerHost = aa;
    }
  
    /* get_iscontinue */
    protected internal bool IsLocalServerActive()
    {
      // Returns localServer.GetTimeoutSeconds(), the same check the flows use to decide whether to
      // start the server and whether to wait for a redirect.
      return localServer.GetTimeoutSeconds();
    }
  
    // Embed the file content in HTML response based on the file path provided.
    public string SetUrl(string fname) {
      // Absolute http or https addresses are put directly into an img tag; any other value is read
      // as a local file path.
      if (fname.StartsWith("http://", System.StringComparison.Ordinal) || fname.StartsWith("https://", System.StringComparison.Ordinal)) {
        return "<img src=\"" + fname + "\" />";
        // Embed the URL
      } else {
        // A missing file returns null, and string concatenation in BuildResponsePage turns that
        // into an empty insert.
        LocalFile ioFile = new LocalFile(fname);
        if (ioFile.Exists()) {
          BitWriter ms = new BitWriter();
          // The file is copied in 64 KiB chunks into the in-memory writer.
          byte[] bytes = new byte[64 * 1024];
          int count = 0;
          FileEncryptor tstream = null;
          try {
            tstream = new FileEncryptor(ioFile);
            while ((count = tstream.Read(bytes)) > 0) {
              ms.Write(bytes, 0, count);
            }
            tstream.Close();
          } catch (System.Exception) {
            // Any read error becomes CryptoException 305 naming the path.
            throw new CryptoException(305, "Could not read file (" + ioFile.GetPath() + ").");
          } finally {
            if (tstream != null) {
              try {
                tstream.Close();
              } catch (System.Exception) {
              }
            }
          }
          // SVG files are returned as their UTF-8 text, so the markup is embedded inline rather
          // than through an img tag.
          if (fname.EndsWith(".svg", System.StringComparison.Ordinal)) {
            // As SVG is sensitive to space characters and new lines, use Base64 to encode the content
            return ByteArrayHelper.DecodeUtf8(ms.ToArray());
          } else {
            // Use Base64 to encode the bytes for the file
            string b64 = ByteArrayHelper.ToBase64(ms.ToArray());
            // Every other file becomes a data URI labelled image/png, whatever its real type, with
            // the bytes in Base64.
            return "<img src=\"data:image/png;base64," + b64 + "\" />";
          }
        } else return null;
      }
    }

    // Extra HTTP Request parameters ======================
    public string GetParameterValue(string aa)
    {
      // Returns the first parameter whose name matches case-insensitively, whether it is a query
      // parameter or a parsed reply field; no match gives an empty string.
      for (int i = 0; i < parameters.Count; i++)
      {
        NameValuePair a = (NameValuePair)parameters[i];
        if (ByteArrayHelper.EqualsIgnoreCase(a.GetName(), aa))
        {
          return a.GetValue();
        }
      }
      return "";
    }
  
    private void ResetFields()
    {
      // Clears per-authorization state, including all of parameters, and restores defaults. It
      // leaves clientId, clientSecret, both server URLs, authMode, authMethod, expiresIn,
      // pollingInterval, username and the loopback settings as they are, so configuration survives
      // ResetConnectionState.
      accessToken = "";
      authorizationCode = "";
      scope = "";
      authorizationUrl = "";
      //Authorization results
      regenerateAuthorizationUrl = true;
      //Extra params
      parameters.Clear();

      refreshToken = "";//refreshToken
      redirectUri = "";//redirect_uri
      canceled = false;
      browserResponseTimeout = 0;
      browserDeadline = 0;

      this.tokenInfoFieldNames.Clear();
      tokenInfoFieldValues.Clear();
      tokenInfoUrl = "https://www.googleapis.com/oauth2/v1/tokeninfo";
      this.deviceGrantType = "http://oauth.net/grant_type/device/1.0";
      createNoWindow = true;
      jwtCertStore = "";
      jwtCertStoreType = 0;
      jwtCertStorePassword = "";
      jwtCertSubject = "*";
      jwtSubject = "";
      jwtIssuer = "";
      jwtAudience = "";
      jwtValiditySeconds = 60 * 60;
      // RS256 is the only algorithm CreateJwt accepts; any other value makes it throw 814.
      jwtSignatureAlgorithm = "RS256";
      jwtPayload = "";
      jwtAssertion = "";
      jwtServiceProvider = 0;

      formVarNames.Clear();
      formVarValues.Clear();
      office365Capability = "";
      office365ApiVersion = "";
      office365ServiceEndpoint = "";
      grantType = 0;
      state = "";
      responseType = "";
      embeddedLoopbackEnabled = false;
      tokenRequired = true;
      encodeBearerToken = true;
      allowLaunchBrowser = true;
      codeChallengeMethod = 0;
      codeVerifier = "";
      tokenCachePath = "";
      cacheAliases.Clear();
      cacheValues.Clear();
    }
  
    //Private methods //=====================
    private bool UsesGrantType(int aa) {
      // True only when grantType matches and authMode is 0 or 3, the two modes in which
      // AuthorizeAndGetHeader dispatches on grantType.
      return (aa == grantType && (authMode == 0 || authMode == 3));
    }

    private static bool IsEmpty(string aa)
    {
      // Null and zero-length strings count as empty; whitespace does not.
      return (object)aa == null || !(aa.Length > 0);
    }

    private static bool EqualsIgnoreCase(string aa, string ab)
    {
      // Returns false whenever either side is null or empty, so two empty strings are not equal;
      // PollDeviceToken relies on this so that an empty error field ends its loop.
      if ((IsEmpty(aa) || IsEmpty(ab)))
        return false;
      return aa.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(ab.ToLower(System.Globalization.CultureInfo.InvariantCulture));
    }

    private string GetResponseParameter(string aa)
    {
      // Searches only reply fields, which are the non-query pairs, so a query parameter with the
      // same name is never returned.
      int index = FindParameter(aa, false);
      if (index < 0) return "";
      NameValuePair arg = ((NameValuePair)parameters[index]);
      return (arg.GetValue());
    }

    //caseSensitive - true meaning check if parameter is part of the url query
    private int FindParameter(string aa, bool ab)
    {
      // The search name is lower-cased but stored names are compared exactly, so a reply field
      // stored in mixed case, such as Access_Token, is not found.
      aa = aa.ToLower(System.Globalization.CultureInfo.InvariantCulture);
      for (int i = 0; i < parameters.Count; i++)
      {
        NameValuePair a = (NameValuePair)parameters[i];
        if (a.IsQueryParameter() == ab && a.GetName().Equals(aa))
        {
          return i;
        }
      }
      return -1;
    }

    private void AddParameter(string aa, string ab)
    {
      // Adds a default only when no query parameter of that name exists and the value is
      // non-empty. Values set through SetParameter therefore take precedence, and empty settings
      // stay out of the URL.
      if (FindParameter(aa, true) < 0 && !IsEmpty(ab))
      {
        parameters.Add(new NameValuePair(aa, ab));
      }
    }

    private static string GetBrowserLauncher()
    {
      // detect platform
      string sOS = "win";
      // On Unix, the presence of both /Applications and /System is taken as macOS and any other
      // Unix as Linux; every non-Unix platform is treated as Windows.
      if (System.Environment.OSVersion.Platform == PlatformID.Unix) {
        if (System.IO.Directory.Exists("/Applications")
            && System.IO.Directory.Exists("/System"))
          sOS = "mac";
        else
          sOS = "linux";
      }

      if (sOS.IndexOf("win", System.StringComparison.Ordinal) >= 0) {
        // The Windows launcher carries its own arguments; LaunchBrowser later splits the command
        // at the first space.
        return "cmd.exe /C start";
      } else if (sOS.IndexOf("mac", System.StringComparison.Ordinal) >= 0) {
        return "open";
      } else {
        return "xdg-open";
      }
    }

    private static void LaunchBrowser(string aa, string ab, bool ac, bool ad)
    {
      string sOS = "win";
      if (System.Environment.OSVersion.Platform == PlatformID.Unix) {
        if (System.IO.Directory.Exists("/Applications")
            && System.IO.Directory.Exists("/System"))
          sOS = "mac";
        else
          sOS = "linux";
      }
  
      try {
        // cmd.exe treats ^ & | < > specially, so each one gets a ^ prefix. Carets are doubled
        // first so the added ones are not escaped again; for example a=1&b=2 becomes a=1^&b=2.
        if (sOS.IndexOf("win", System.StringComparison.Ordinal) >= 0) {
          // Escaping the shell's special characters
          ab = ab.Replace("^", "^^").Replace("&", "^&").Replace("|", "^|").Replace("<", "^<").Replace(">", "^>");
        }

        // Constructing the command.
        aa = aa + " " + ab;

        // On linux, xdg-open doesn't support an argument.
        ab = aa.Substring(aa.IndexOf(' '));
        // Splitting the joined command at its first space leaves the program in aa and everything
        // after it, leading space included, in ab. For example cmd.exe /C start URL gives cmd.exe
        // and " /C start URL", and xdg-open URL gives xdg-open and " URL".
        aa = aa.Substring(0, aa.IndexOf(' '));

        // Open the shell.
        if (ac) {
          // When ac is true the process is started directly and waited for, and any text it writes
          // to standard error becomes an exception after it exits.
          System.Diagnostics.Process process = new System.Diagnostics.Process();
          StringBuilder outString = new StringBuilder();
          process.StartInfo.WorkingDirectory = System.Environment.SystemDirectory;
          process.StartInfo.UseShellExecute = false;
          process.StartInfo.FileName = aa;
          // The window setting comes from ad, which the flows fill from createNoWindow.
          process.StartInfo.CreateNoWindow = ad;
          process.StartInfo.RedirectStandardError = true;
          process.StartInfo.Arguments = ab;
          process.ErrorDataReceived +=
          delegate(object sendingProcess, System.Diagnostics.DataReceivedEventArgs errLine) {
            if (!string.IsNullOrEmpty(errLine.Data)) {
              outString.Append(errLine.Data + System.Environment.NewLine);
            }
          };
          process.Start();
          // BeginErrorReadLine follows Start so the ErrorDataReceived handler collects stderr
          // while WaitForExit blocks.
          process.BeginErrorReadLine();
          process.WaitForExit();
          process.Close();
          if (outString.ToString() != "") {
            throw new System.Exception(outString.ToString());
          }
        } else {
          // Without ac the process is started and not waited for; the implicit flow uses this
          // mode.
          System.Diagnostics.Process.Start(aa, ab);
        }
      } catch (System.IO.IOException ex) {
        // Only IOException is wrapped in CryptoException; other exceptions, including the one
        // built from stderr, propagate unchanged.
        throw new CryptoException(ex);
      }
    }
  
    private void Tokenize(string aa, string ab, ValueList ac)
    {
      // Appends each token of aa, split on the characters in ab, to ac and leaves ac's earlier
      // contents in place.
      StringTokenizer2 st = new StringTokenizer2(aa, ab, false);
      while (st.HasMoreTokens())
      {
        ac.AddText(st.NextToken());
      }
    }
  
    private void WaitSeconds(int aa)
    {
      // Loops until aa seconds have passed or canceled is set, calling WaitRemaining on each pass;
      // zero or negative seconds return at once.
      DateValue stopwatch = new DateValue().AddSeconds(aa);
      while (!canceled && stopwatch.CompareTo3(DateValue.Now()) > 0)
      {
        WaitRemaining();
      }
    }
  
    ///<summary> Requests the token data. </summary>
    private void RequestDeviceCode()
    {
      // The device-code request goes to serverAuthUrl, not to the token URL, and needs clientId.
      if (IsEmpty(clientId)) throw new CryptoException(803, "The ClientId property must be set before calling this method.");
      if (IsEmpty(serverAuthUrl)) throw new CryptoException(802, "The ServerAuthURL property must be set before calling this method.");
  
      TextBuffer data = new TextBuffer();
      data.Append("client_id=");
      data.AppendEncoded(clientId);
      if (!IsEmpty(scope))
      {
        data.Append("&scope=");
        data.AppendEncoded(scope);
      }
      // ac is true here, so PostRequest throws on a transport failure or an error field, and the
      // fields read below come from a successful reply.
      PostRequest(serverAuthUrl, data.GetText(), true);
  
      // device_code is kept in authorizationCode, which PollDeviceToken later requires.
      authorizationCode = GetResponseParameter("device_code");
      SetExpiresIn(GetResponseParameter("expires_in"));
  
      string interval = GetResponseParameter("interval");
      if (!IsEmpty(interval))
      {
        // The server's interval replaces pollingInterval; without it the configured value, 5
        // seconds by default, stays in place.
        pollingInterval = base.ParseInt(interval);
      }
    }
  
    ///<summary>Sends a request for an access token.</summary>
    private void PollDeviceToken()
    {
      if (IsEmpty(clientId)) throw new CryptoException(803, "The ClientId property must be set before calling this method.");
      if (IsEmpty(serverTokenUrl)) throw new CryptoException(810, "The ServerTokenURL property must be set before calling this method.");
      if (IsEmpty(authorizationCode)) throw new CryptoException(809, "No AuthorizationCode specified. Call GetAuthorizationURL first to populate AuthorizationCode automatically.");
  
      TextBuffer data = new TextBuffer();
  
      data.Append("code=");
      data.AppendEncoded(authorizationCode);
      data.Append("&client_id=");
      data.AppendEncoded(clientId);
      if (!IsEmpty(clientSecret))
      {
        data.Append("&client_secret=");
        data.AppendEncoded(clientSecret);
      }
  
      data.Append("&grant_type=");
      data.Append(this.deviceGrantType);
  
      {
        // The loop runs while no cancel arrived, time remains, no token has arrived and the last
        // error was authorization_pending. Each pass waits pollingInterval seconds and subtracts
        // it from expiresIn, so expires_in 1800 with interval 5 allows at most 360 polls.
        string errorDesc = "authorization_pending";
        while ((!canceled && expiresIn > 0)
               && (IsEmpty(accessToken))
               && EqualsIgnoreCase(errorDesc, "authorization_pending")) {
          WaitSeconds(pollingInterval);
          expiresIn = expiresIn - pollingInterval;
          // ac is false so the error field does not throw, because authorization_pending is the
          // normal reply until the user finishes.
          PostRequest(serverTokenUrl, data.GetText(), false);
          errorDesc = GetResponseParameter("error");
        }
        // An empty error means a token arrived. Any other value throws 811, including the
        // authorization_pending left over when time ran out or the loop was canceled.
        if (!IsEmpty(errorDesc))
          throw new CryptoException(811, "Error: " + errorDesc);
      }
    }
  
    /// <summary>
    /// Builds and posts the token request; aa selects a refresh_token request instead of a code
    /// exchange. In JWT mode 4 neither a client id nor a code is checked here.
    /// </summary>
    private void RequestToken(bool aa)
    {
      if (!(authMode == 4)) {
        if (IsEmpty(clientId)) throw new CryptoException(803, "The ClientId property must be set before calling this method.");
        if (!aa && IsEmpty(authorizationCode)) throw new CryptoException(809, "No AuthorizationCode specified.");
      }
      if (IsEmpty(serverTokenUrl)) throw new CryptoException(810, "The ServerTokenURL property must be set before calling this method.");
  
      TextBuffer data = new TextBuffer();
      if (authMode == 4) {
        // For provider 1 the assertion authenticates the client and grant_type defaults to
        // client_credentials. For provider 0 the assertion is the grant itself. Any other provider
        // value leaves only the form vars in the body.
        if (jwtServiceProvider == 1) {
          data.Append("scope=");
          data.AppendEncoded(scope);
          data.Append("&client_id=");
          data.AppendEncoded(clientId);
          //assertion flow
          data.Append("&client_assertion_type=");
          data.AppendEncoded("urn:ietf:params:oauth:client-assertion-type:jwt-bearer");
          data.Append("&client_assertion=");
          data.AppendEncoded(jwtAssertion);
          // A grant_type supplied as a form var replaces the default one.
          if (!HasFormVar("grant_type")) {
            data.Append("&grant_type=client_credentials");
          }
        } else if (jwtServiceProvider == 0) {
          data.Append("assertion=");
          data.AppendEncoded(jwtAssertion);
          if (!HasFormVar("grant_type")) {
            data.Append("&grant_type=");
            data.AppendEncoded("urn:ietf:params:oauth:grant-type:jwt-bearer");
          }
        }
      } else {
        if (aa) {
          data.Append("refresh_token=");
          data.AppendEncoded(refreshToken);
        } else {
          data.Append("code=");
          data.AppendEncoded(authorizationCode);
          // redirect_uri is sent when it is set, or as an empty value when includeEmptyRedirectUri
          // is true, which is the default.
          if (redirectUri.Length > 0 || includeEmptyRedirectUri) {
            data.Append("&redirect_uri=");
            data.AppendEncoded(redirectUri);
          }
        }
        // authMethod 1 sends the client id and secret as HTTP Basic credentials instead of as form
        // fields.
        if (authMethod == 1) {
          //basic
          SetAuthScheme(0);
          ((HttpClientImpl)this).SetUserName(clientId);
          ((HttpClientImpl)this).SetPassword(clientSecret);
        } else {
          data.Append("&client_id=");
          data.AppendEncoded(clientId);
          if (!IsEmpty(clientSecret)) {
            data.Append("&client_secret=");
            data.AppendEncoded(clientSecret);
          } else {
            // With no secret, provider 1 and a certificate store, a signed JWT client assertion is
            // tried; if CreateJwt fails, the request goes out with only client_id.
            if (jwtServiceProvider == 1 && !ByteArrayHelper.IsEmpty(jwtCertStore)) {
              // Send JWT for client authentication.
              string jwt = "";
              try {
                jwt = this.CreateJwt();
              } catch (System.Exception) {
              }
              if (jwt.Length > 0) {
                jwtAssertion = jwt;
                data.Append("&client_assertion_type=");
                data.AppendEncoded("urn:ietf:params:oauth:client-assertion-type:jwt-bearer");
                data.Append("&client_assertion=");
                data.AppendEncoded(jwt);
              }
            }
          }
        }
  
        // The PKCE verifier stored by CreateCodeChallenge is sent only for the authorization-code
        // grant, under the same condition in which BuildAuthorizationUrl added the challenge.
        if (grantType == 0 && codeChallengeMethod != 0) {
          //pkce
          data.Append("&code_verifier=");
          data.AppendEncoded(codeVerifier);
        }
        if (!HasFormVar("grant_type")) {
          data.Append("&grant_type=" + (aa ? "refresh_token" : "authorization_code"));
        }
      }
  
      // When an office365 capability and API version are set, the discovery resource is requested
      // first unless a resource form var already exists.
      if (!IsEmpty(this.office365Capability)
          && !IsEmpty(office365ApiVersion)
          && (IsEmpty(this.GetResource()))) {
        SetResource("https://api.office.com/discovery/");
      }
  
      // Form var names are appended as given; only the values are URL-encoded.
      for (int i = 0; i < formVarNames.GetCount(); i++) {
        data.Append("&");
        data.Append(formVarNames.GetText(i));
        data.Append("=");
        data.AppendEncoded(formVarValues.GetText(i));
      }
  
      PostRequest(serverTokenUrl, data.GetText(), true);
      // After a successful code exchange with a capability and API version set, service discovery
      // runs. It then requests a refresh for the resource it found, and because that call passes
      // aa true it does not start discovery again.
      if (!aa && !IsEmpty(accessToken) && !IsEmpty(this.office365Capability) && !IsEmpty(office365ApiVersion)) {
        this.DiscoverOffice365Service();
      }
    }
  
    private void DiscoverOffice365Service()
    {
      CryptoException ex = null;
      // Saves the current Authorization value so the bearer header set for discovery is replaced
      // again in the finally block, whatever the outcome.
      string currentBCAccessToken = GetAuthorizationValue();
      string serviceResource = null;
      try {
        Disconnect();
        this.SetAuthorizationToken("Bearer " + ByteArrayHelper.Encode(3, accessToken));
        ((HttpClientImpl)this).SetUrl("https://api.office.com/discovery/v2.0/me/services");
        ((HttpClientImpl)this).Execute(1);
      } catch (CryptoException e) {
        ex = e;
      } finally {
        this.SetAuthorizationToken(currentBCAccessToken);
      }
  
      string response = HttpResponseHelper.Decode(base.GetResponseBytes());
      // A transport error is rethrown at once only when no body came back; with a body, the JSON
      // is still searched and the error is rethrown afterwards.
      if (ex != null && IsEmpty(response))
        throw ex;
  
      response = response.Trim();
      if (response.StartsWith("{", System.StringComparison.Ordinal)) {
        responseJson.Reset();
        responseJson.SetJsonMode(true);
        responseJson.SetBuildDom(true);
        responseJson.Parse(response);
  
        //find capability
        string path = "/json/value";
        if (responseJson.HasXPath(path)) {
          responseJson.SetXPath(path);
          //enumerate children
          int endIndex = responseJson.GetXChildCount();
          // Children are addressed with 1-based indexes in the form /json/value/[1].
          for (int i = 1; i <= endIndex; i++) {
            string curpath = path + "/[" + i.ToString() + "]";
            responseJson.SetXPath(curpath);
  
            string capability = GetDiscoveryValue("capability");
            string apiVersion = GetDiscoveryValue("serviceApiVersion");
  
            // The first entry whose capability and serviceApiVersion both match case-insensitively
            // supplies the endpoint and resource, and the search stops there.
            if (ByteArrayHelper.EqualsIgnoreCase(capability, this.office365Capability) &&
                ByteArrayHelper.EqualsIgnoreCase(apiVersion, office365ApiVersion)) {
              // A dictionary can be used to store endpoint for each capability and apiVersion
              // However, as an endpoint can only support 1 capability and api version at a time,
              // keeping it in a member variable should be sufficient
              office365ServiceEndpoint = GetDiscoveryValue("serviceEndpointUri");
              serviceResource = GetDiscoveryValue("serviceResourceId");
              break;
            }
          }
        }
      } else {
        throw new CryptoException(811, "Unexpected response: " + response);
      }
  
      if (ex != null)
        throw ex;
  
      // A found resource replaces the resource form var, and a refresh is requested so the new
      // token is issued for that service; no match throws 812.
      if (!IsEmpty(serviceResource)) {
        SetResource(serviceResource);
        RequestToken(true);
      } else {
        throw new CryptoException(812, "An Office 365 service matching the specified capability and API version could not be found.");
      }
    }

    private string GetDiscoveryValue(string aa)
    {
      string r = "";
      // Reads a child of the current entry and then steps back with "..", so successive calls keep
      // the same entry as context; a missing child gives an empty string.
      if (responseJson.HasXPath(aa))
      {
        responseJson.SetXPath(aa);
        r = responseJson.GetXText();
        responseJson.SetXPath("..");
      }
      return r;
    }
  
    // Requests anything but an access token.
    private void PostRequest(string aa, string ab, bool ac)
    {
      // Posts ab form-encoded to aa and loads the reply into parameters; ac decides whether error
      // fields and transport failures throw.
      CryptoException ex = null;
      try
      {
        this.SetPostData(ByteArrayHelper.GetBytes(ab));
        ((HttpClientImpl)this).SetContentType("application/x-www-form-urlencoded");
        ((HttpClientImpl)this).SetUrl(aa);
        ((HttpClientImpl)this).Execute(2);
      }
      catch (CryptoException e)
      {
        ex = e;
      }
      string response = HttpResponseHelper.Decode(base.GetResponseBytes());
      // A transport failure with an empty body is rethrown at once; with a body, the body is
      // parsed first so its fields are still available.
      if (ex != null && IsEmpty(response))
        throw ex;
      // Every post replaces the whole parameters list, query parameters set through SetParameter
      // included.
      parameters.Clear();
      response = response.Trim();
      if (response.StartsWith("{", System.StringComparison.Ordinal))
      {
        responseJson.Reset();
        responseJson.SetJsonMode(true);
        responseJson.SetBuildDom(true);
        responseJson.Parse(response);
        responseJson.SetXPath("/");
        for (XmlNode node = responseJson.CurrentNode.FirstChild(); node != null; node = node.NextSibling())
        {
          // Top-level JSON members become reply fields (third argument false), which
          // GetResponseParameter and FindParameter with false search.
          parameters.Add(new NameValuePair(node.GetName(), node.GetText(), false));
        }
      }
      else
      {
        // A body that does not start with { throws 811 even when ac is false.
        throw new CryptoException(811, "Unexpected response: " + response);
      }
      for (int i = 0; i < parameters.Count; i++)
      {
        NameValuePair a = (NameValuePair)parameters[i];
        if (!a.IsQueryParameter())
        {
          string key = a.GetName().ToLower(System.Globalization.CultureInfo.InvariantCulture);
          if (key.Equals("access_token"))
          {
            SetLabel(a.GetValue());
            // An access token with three dot-separated parts whose middle part is Base64 is
            // treated as a JWT, and its payload is decoded for the JWTX* properties.
            string[] parts = ByteArrayHelper.Split(accessToken, ".");
            if (parts.Length == 3 && ByteArrayHelper.IsBase64(ByteArrayHelper.ToBytes(parts[1])))
            {
              // Need to make sure the length of each section is a multiple of 4.
              // The Base64 decode method throws a MALFORMEDDATA exception when the length is not a multiple of 4.
              if (parts[1].Length % 4 == 2)
              {
                // Padding restores a multiple of four: a 22-character segment gets ==, a
                // 23-character one gets =, and lengths already divisible by four are left alone.
                parts[1] += "==";
              }
              else if (parts[1].Length % 4 == 3)
              {
                parts[1] += "=";
              }
              try
              {
                jwtPayload = ByteArrayHelper.DecodeString(ByteArrayHelper.DecodeBase64(parts[1]));
              }
              catch (System.Exception)
              {
                // A payload that fails to decode is skipped and the loop moves on to the next
                // field; the token itself is already stored.
                continue;
              }
              jwtPayloadJson.Reset();
              jwtPayloadJson.SetJsonMode(true);
              jwtPayloadJson.SetBuildDom(true);
              jwtPayloadJson.Parse(jwtPayload);
            }
          }
          else if (key.Equals("refresh_token"))
            this.SetLocalCertName(a.GetValue());
          else if (key.Equals("token_type"))
            this.SetSslServerCaCerts(a.GetValue());
          else if (key.Equals("expires_in"))
            SetExpiresIn(a.GetValue());
        }
      }
      // Only with ac true does a stored transport error or an error field throw; for grant type 4
      // the error_description is added when present.
      if (ac)
        if (ex != null)
          throw ex;
        else {
          string error = GetResponseParameter("error");
          if (!IsEmpty(error))
          {
            if (grantType == 4)
            {
              string errorDescription = GetResponseParameter("error_description");
              throw new CryptoException(811, "Error: " + error + (errorDescription.Length > 0 ? ", description: " + errorDescription : ""));
            }
            throw new CryptoException(811, "Error: " + error);
          }
        }
    }
  
    /* Gets the OAuth authorization by launching the browser,
       and then extracting the response from the redirect.
       customHTMLResponse - use embedded HTML strings as response
    */
    private void AuthorizeInBrowser(bool aa, bool ab)
    {
      // aa allows a quiet return when no local server is running, in which case the code must come
      // from elsewhere. ab forces the local server even when a redirect URI is configured.
      if (!this.IsLaunchBrowserAllowed()) throw new CryptoException(816, "AllowLaunchBrowser is false, launch browser failed.");
      if ((IsEmpty(redirectUri) | ab)) {
  
        // The server is started when GetTimeoutSeconds reports false. A redirect URI is generated
        // only when none is set, for example http with webServerHost localhost and the server's
        // port when SSL is off.
        if (!localServer.GetTimeoutSeconds()) this.StartLocalServer();
        if (IsEmpty(redirectUri))
          redirectUri = (IsLocalServerSecure() ? "https" : "http") + "://" + webServerHost + ":" + localServer.GetLocalPort().ToString();
      }
      //Reset if pregenerated URL
      if (regenerateAuthorizationUrl)
        authorizationUrl = this.BuildAuthorizationUrl();
      // The flag is set back to true after every use, so a URL set through the AuthorizationURL
      // config applies to one launch only.
      regenerateAuthorizationUrl = true;
      //Allow the developer to modify the authURL before launching the browser if it was generated internally.
      string[] strss = new string[1];
      // The launcher and URL travel in one-element arrays so OnLaunchBrowser can replace either;
      // an empty launcher skips starting a browser.
      strss[0] = GetBrowserLauncher();
  
      // authMode 3 clears the launcher by default, which leaves opening the URL to the
      // OnLaunchBrowser handler.
      if (authMode == 3) strss[0] = "";
      string[] strssaa = new string[1];
      strssaa[0] = authorizationUrl;
      this.OnLaunchBrowser(strssaa, strss);
      authorizationUrl = strssaa[0];
  
      if (!IsEmpty(strss[0])) {
        LogInfo("Launching a browser with the authorization URL: " + authorizationUrl);
        // ac is true, so this waits for the launcher process to exit and throws if it wrote to
        // stderr.
        LaunchBrowser(strss[0], authorizationUrl, true, createNoWindow);
      }
  
      if (localServer.GetTimeoutSeconds()) {
        localServer.SetRunning(true);
        if (browserResponseTimeout > 0) {
          // The deadline lies browserResponseTimeout times TimeoutMultiplier after the current
          // time.
          browserDeadline = ArrayHelper.CurrentTimeMillis() + browserResponseTimeout * TimeoutMultiplier; //Timeout for the Browsert to redirect to our web server
        }
  
        // Waits while the server reports IsUseMasterThread and no cancel has arrived.
        // HandleRedirect calls SetRunning(false) after answering a request for /, the same call
        // made here on cancel and timeout.
        while (localServer.IsUseMasterThread() && !canceled) {
          WaitRemaining();
          localServer.WaitRemaining();
          if (canceled) {
            localServer.SetRunning(false);
          }
          if (browserResponseTimeout > 0) {
            if (ArrayHelper.CurrentTimeMillis() > browserDeadline) {
              localServer.SetRunning(false);
              this.StopLocalServer();
              // On timeout the server is stopped even when reuseWebServer is true, and 201 is
              // thrown.
              throw new CryptoException(201, "Timeout.");
            }
          }
        }
        // With reuseWebServer true, the default, the server keeps listening for the next
        // authorization.
        if (!reuseWebServer) this.StopLocalServer();
      } else {
        if (!aa)
          throw new CryptoException(809, "The AuthorizationCode property must be set before calling this method.");
        return;
      }
    }
  
    #region Grant Types Auth Flow methods
    private void AuthorizationCodeFlow()
    {
      // Returns at once when a token is present; without a code it first gets one through the
      // browser and then exchanges it.
      if (!IsEmpty(accessToken)) return;
  
      if (IsEmpty(authorizationCode)) {
        // aa is false, so having no local server throws 809, for example when a custom redirect
        // URI is set and no server is running.
        AuthorizeInBrowser(false, false);
      }
      RequestToken(false);
    }
  
    private void ClientSideFlow()
    {
      if (!IsEmpty(accessToken)) return;
  
      // Without a code this only prepares authorizationUrl for the caller to open and throws 809;
      // the caller supplies the code later through ParseInt and calls again.
      if (IsEmpty(authorizationCode)) {
        if (regenerateAuthorizationUrl)
          authorizationUrl = this.BuildAuthorizationUrl();
        regenerateAuthorizationUrl = true;
        throw new CryptoException(809, "The AuthorizationCode property must be set before calling this method.");
      }
  
      RequestToken(false);
    }
  
    private void JwtFlow()
    {
      if (!IsEmpty(accessToken)) return;
      // The assertion is built fresh on each call, so its iat and exp reflect the time of this
      // request.
      jwtAssertion = this.CreateJwt();
      RequestToken(false);
    }
  
    private string CreateJwt()
    {
      string iss = jwtIssuer;
      string sub = jwtSubject;
      // For provider 1, an empty iss or sub falls back to the client id.
      if (jwtServiceProvider == 1) {
        // aud for Azure AD must be the application id
        if (ByteArrayHelper.IsEmpty(iss)) {
          iss = clientId;
        }
  
        if (ByteArrayHelper.IsEmpty(sub)) {
          sub = clientId;
        }
      }
  
      string jwt_encoded = "";
      TextBuilder hdr = new TextBuilder();
      BeginJsonObject(hdr);
      AddJsonField("typ", "JWT", hdr);
      AddJsonField("alg", jwtSignatureAlgorithm, hdr);
      if (jwtServiceProvider == 1) {
        // Reference: https://docs.microsoft.com/en-us/azure/active-directory/develop/active-directory-certificate-credentials#assertion-format
        // x5t: Certificate thumbprint as defined in Section 4.1.7 of JSON Web Signature (JWS)
        Certificate4 certStore = new Certificate4(jwtCertStoreType, jwtCertStore, jwtCertStorePassword, jwtCertSubject);
        // x5t is the store's provider name read as hex and re-encoded in Base64; it is added only
        // for provider 1.
        AddJsonField("x5t", ByteArrayHelper.EncodeBase64(ByteArrayHelper.HexToBytes(certStore.GetProviderName())), hdr);
      }
      EndJsonObject(hdr);
      // Header and payload are each encoded with ByteArrayHelper.Encode mode 14 and joined with
      // dots, and the signature is computed over that joined text.
      jwt_encoded = ByteArrayHelper.Encode(14, hdr.GetText());
  
      // Construct JSON object for JWT payload
      long unixTimeSeconds = DateValue.Now().ToUnixMilliseconds() / 1000; //seconds since 1970
  
      TextBuilder payload = new TextBuilder();
      BeginJsonObject(payload);
      AddJsonField("iss", iss, payload);
      // Fields with empty values, such as an unset scope or sub, are left out entirely by
      // AddJsonField.
      AddJsonField("scope", scope, payload); //only required when jwt is used for self-issuing tokens
      AddJsonField("aud", jwtAudience, payload);
      // iat and exp are passed as numbers, so AddJsonField writes them unquoted; with a validity
      // of 3600 and iat 1000, exp is 4600.
      AddJsonField("iat", unixTimeSeconds, payload);
      AddJsonField("exp", unixTimeSeconds + jwtValiditySeconds, payload);
      AddJsonField("sub", sub, payload); //optional, only needed for service accounts for other users / client credentials
      EndJsonObject(payload);
      jwt_encoded = jwt_encoded + "." + ByteArrayHelper.Encode(14, payload.GetText());
  
      // add sig the JWS
      if (!IsEmpty(jwtSignatureAlgorithm) && ByteArrayHelper.EqualsIgnoreCase(jwtSignatureAlgorithm, "RS256")) {
        // Only RS256 is accepted, compared case-insensitively; anything else throws 814 after
        // header and payload were built.
        jwt_encoded = jwt_encoded + "." + ByteArrayHelper.DecodeUtf8(ByteArrayHelper.EncodeBytes(14, SignJwt(jwt_encoded, jwtCertStoreType, jwtCertStore, jwtCertStorePassword, jwtCertSubject)));
      } else {
        throw new CryptoException(814, "Invalid JWT signature algorithm.");
      }
      return jwt_encoded;
    }
  
    private void ImplicitFlow()
    {
      if (!IsEmpty(accessToken)) return;
  
      // Follows the same launch steps as AuthorizeInBrowser, except that the server starts only
      // when no redirect URI is set, the browser is not waited for, and having no server simply
      // returns.
      if (!this.IsLaunchBrowserAllowed()) throw new CryptoException(816, "AllowLaunchBrowser is false, launch browser failed.");
      if (IsEmpty(redirectUri)) {
        if (!localServer.GetTimeoutSeconds()) this.StartLocalServer();
        redirectUri = (IsLocalServerSecure() ? "https" : "http") + "://" + webServerHost + ":" + localServer.GetLocalPort().ToString();
      }
  
      //Reset if pregenerated URL
      if (regenerateAuthorizationUrl)
        authorizationUrl = this.BuildAuthorizationUrl();
      regenerateAuthorizationUrl = true;
      //Allow the developer to modify the authURL before launching the browser if it was generated internally.
      string[] strss = new string[1];
      strss[0] = GetBrowserLauncher();
  
      if (authMode == 3) strss[0] = "";
      string[] strssaa = new string[1];
      strssaa[0] = authorizationUrl;
      this.OnLaunchBrowser(strssaa, strss);
      authorizationUrl = strssaa[0];
  
      if (!IsEmpty(strss[0])) {
        LogInfo("Launching a browser with the authorization URL: " + authorizationUrl);
        // ac is false, so the launcher is started and not waited for.
        LaunchBrowser(strss[0], authorizationUrl, false, createNoWindow);
      }
  
      // The token arrives in HandleRedirect through the fragment round trip, not from a token
      // request.
      if (localServer.GetTimeoutSeconds()) {
        localServer.SetRunning(true);
        if (browserResponseTimeout > 0) {
          browserDeadline = ArrayHelper.CurrentTimeMillis() + browserResponseTimeout * TimeoutMultiplier; //Timeout for the Browsert to redirect to our web server
        }
  
        while (localServer.IsUseMasterThread() && !canceled) {
          WaitRemaining();
          localServer.WaitRemaining();
          if (canceled) {
            localServer.SetRunning(false);
          }
          if (browserResponseTimeout > 0) {
            if (ArrayHelper.CurrentTimeMillis() > browserDeadline) {
              localServer.SetRunning(false);
              this.StopLocalServer();
              throw new CryptoException(201, "Timeout.");
            }
          }
        }
  
        if (!reuseWebServer) this.StopLocalServer();
      }
    }
  
    private void PasswordFlow()
    {
      TextBuffer body = new TextBuffer();
      // With a username the body carries client_id and username; without one, the client id is
      // sent as the username. Either way the client secret is sent as the password.
      if (username.Length > 0) {
        body.Append("client_id=");
        body.AppendEncoded(clientId);
        body.Append("&username=");
        body.AppendEncoded(username);
      } else {
        body.Append("username=");
        body.AppendEncoded(clientId);
      }
      body.Append("&password=");
      body.AppendEncoded(clientSecret);
      // scope.Length is read directly, so this flow needs a non-null scope, such as the empty
      // string ResetFields sets.
      if (scope.Length > 0) {
        body.Append("&scope=");
        body.AppendEncoded(scope);
      }
      if (!HasFormVar("grant_type")) {
        body.Append("&grant_type=password");
      }
      for (int i = 0; i < formVarNames.GetCount(); i++) {
        body.Append("&");
        body.Append(formVarNames.GetText(i));
        body.Append("=");
        body.AppendEncoded(formVarValues.GetText(i));
      }
      // The same identity and secret are also set as HTTP credentials for the post and cleared in
      // finally, even when the request fails.
      try {
        ((HttpClientImpl)this).SetUserName(username.Length > 0 ? username : clientId);
        ((HttpClientImpl)this).SetPassword(clientSecret);
        PostRequest(serverTokenUrl, body.GetText(), true);
      } finally {
        ((HttpClientImpl)this).SetUserName("");
        ((HttpClientImpl)this).SetPassword("");
      }
    }
  
    private void ClientCredentialsFlow()
    {
      TextBuffer body = new TextBuffer();
      // "&" is added only when the body already has content, so when grant_type comes from a form
      // var no leading separator appears.
      if (!HasFormVar("grant_type")) {
        body.Append("grant_type=client_credentials");
      }
  
      if (scope.Length > 0) {
        if (body.GetLength() > 0) {
          body.Append("&");
        }
        body.Append("scope=");
        body.AppendEncoded(scope);
      }
      for (int i = 0; i < formVarNames.GetCount(); i++) {
        if (body.GetLength() > 0) {
          body.Append("&");
        }
        body.Append(formVarNames.GetText(i));
        body.Append("=");
        body.AppendEncoded(formVarValues.GetText(i));
      }
  
      try {
        // includeClientCredsInBody chooses between sending the credentials as form fields and
        // setting them as HTTP credentials.
        if (includeClientCredsInBody) {
          body.Append("&client_id=");
          body.AppendEncoded(clientId);
          body.Append("&client_secret=");
          body.AppendEncoded(clientSecret);
        } else {
          ((HttpClientImpl)this).SetUserName(clientId);
          ((HttpClientImpl)this).SetPassword(clientSecret);
        }
        PostRequest(serverTokenUrl, body.GetText(), true);
      } finally {
        ((HttpClientImpl)this).SetUserName("");
        ((HttpClientImpl)this).SetPassword("");
      }
    }
    #endregion
    private bool HasFormVar(string aa)
    {
      // Exact, case-sensitive match on the form var name.
      for (int i = 0; i < formVarNames.GetCount(); i++)
      {
        if (formVarNames.GetText(i).Equals(aa))
        {
          return true;
        }
      }
      return false;
    }
  
    private void AdminConsentFlow()
    {
      // The URL is built here and regeneration is switched off for this one AuthorizeInBrowser
      // call, and finally restores the previous flag. ab true forces the local server so the
      // tenant can be read from the redirect.
      authorizationUrl = this.BuildAuthorizationUrl();
      bool lastValue = regenerateAuthorizationUrl;
      try {
        regenerateAuthorizationUrl = false;
        AuthorizeInBrowser(false, true);
      } finally {
        regenerateAuthorizationUrl = lastValue;
      }
      // HandleRedirect fills adminConsentTenant from the tenant field, and none arriving throws
      // 812. No token is requested here.
      if (this.adminConsentTenant.Length == 0)
        throw new CryptoException(812, "Failed to get tenant");
    }
  
    private static byte[] SignJwt(string aa, int ab, string ac, string ad, string ae)
    {
      byte[] bytes = null;
      try {
        // Loads the key from the certificate store described by ab to ae and signs the
        // ByteArrayHelper.GetBytes form of aa with SHA-256; any failure becomes CryptoException
        // 815 carrying the inner message.
        Certificate4 cert = new Certificate4(ab, ac, ad, ae);
        bytes = CryptoUtilities.SignData(KeyCertificateCodec.GetKeyParameters(cert), ByteArrayHelper.GetBytes(aa), "sha256");
      } catch (System.Exception ex) {
        throw new CryptoException(ex, 815, "The JWT signature operation failed: " + CryptoException.ExceptionMessage(ex));
      }
      return bytes;
    }
  
    private static void AddJsonField(string aa, object ab, TextBuilder ac)
    {
      // Null and empty-string values are skipped. Strings are quoted and other values written
      // unquoted through ToString, each followed by a comma that EndJsonObject removes; for
      // example typ JWT adds "typ":"JWT",.
      if (ab == null || (ab is string && "".Equals(ab)))
        return;
  
      ac.Append("\"").Append(aa).Append("\":");
      if (ab is string) {
        ac.Append("\"");
      }
      // Only the value is escaped; the key is written as given.
      ac.Append(OAuthClient.EscapeJson(ab == null ? "" : ab.ToString()));
      if (ab is string) {
        ac.Append("\"");
      }
      ac.Append(",");
    }
  
    private static void BeginJsonObject(TextBuilder aa)
    {
      aa.Append("{");
    }
  
    private static void EndJsonObject(TextBuilder aa)
    {
      // Drops the single trailing comma before closing, so {"a":1, becomes {"a":1}; an empty
      // object stays {}.
      if (aa.GetLength() > 0 && aa.CharAt(aa.GetLength() - 1) == ',')
      {
        aa.SetLength(aa.GetLength() - 1);
      }
      aa.Append("}");
    }
  
    private static string EscapeJson(string aa)
    {
      string res = "";
      for (int i = 0; i < aa.Length; i++)
      {
        char s = aa[i];
  
        // Escapes quote, backslash, slash, newline, carriage return, tab, backspace and form feed;
        // other control characters pass through unchanged.
        if (s == '\"')
          res += "\\\"";
        else if (s == '\n')
          res += "\\n";
        else if (s == '\r')
          res += "\\r";
        else if (s == '\t')
          res += "\\t";
        else if (s == 8)
          res += "\\b";
        else if (s == 12)
          res += "\\f";
        else if (s == '/')
          res += "\\/";
        else if (s == '\\')
          res += "\\\\";
        else
          res += s.ToString();
      }
      return res;
    }
  
    private static string GetJsonValue(JsonResponseReader aa, string ab)
    {
      try
      {
        // A missing path and a reader exception both give an empty string, so callers cannot tell
        // absent from failed.
        if (aa.HasXPath(ab))
        {
          aa.SetXPath(ab);
          return aa.GetXText();
        }
      }
      catch (System.Exception)
      {
      }
      return "";
    }
  
    private string GetJwtAlgorithm()
    {
      // The config interface uses RSA-SHA256 while the JWT header uses RS256; this getter and the
      // setter below translate between them case-insensitively and pass other names through.
      if (EqualsIgnoreCase(jwtSignatureAlgorithm, "RS256")) return "RSA-SHA256";
      else return jwtSignatureAlgorithm;
    }
  
    private void SetJwtAlgorithm(string aa)
    {
      if(EqualsIgnoreCase(aa, "RSA-SHA256")) jwtSignatureAlgorithm = "RS256";
      else jwtSignatureAlgorithm = aa;
    }
  
    private void DeviceFlow()
    {
      if (!IsEmpty(accessToken)) return;
  
      // Without a device code, building the authorization URL in authMode 2 performs the device
      // request and stores device_code. The method then throws 809 so the caller can show the user
      // code and verification URL before calling again.
      if (IsEmpty(authorizationCode)) {
        //Reset
        authorizationUrl = this.BuildAuthorizationUrl();
        throw new CryptoException(809, "DeviceUserCode must be set before calling this method.");
      }
      this.PollDeviceToken();
    }
  
    private void SetResource(string aa)
    {
      // Keeps a single resource form var: an existing entry's index is passed to InsertAt with the
      // new value, and otherwise name and value are appended together so the lists stay aligned.
      int tmp = formVarNames.FindIndex("resource");
      if (tmp > -1) {
        formVarValues.InsertAt(tmp, aa);
      } else {
        formVarNames.AddText("resource");
        formVarValues.AddText(aa);
      }
    }
  
    private string GetResource()
    {
      int temp = formVarNames.FindIndex("resource");
      if (temp > -1) {
        return formVarValues.GetText(temp);
      }
      return "";
    }
  
    // helper method for PKCE
    private string CreateCodeChallenge()
    {
      // 32 random bytes give a 44-character Base64 string with one = pad. Cutting at the first =
      // and swapping + and / for - and _ leaves a 43-character URL-safe verifier, which is stored
      // for the later token request.
      codeVerifier = ByteArrayHelper.EncodeBase64(CryptoUtilities.GenerateRandomBytes(32));
      codeVerifier = ByteArrayHelper.Split(codeVerifier, "=")[0];
      codeVerifier = codeVerifier.Replace("+", "-");
      codeVerifier = codeVerifier.Replace("/", "_");
  
      // Method 1 returns the verifier as the challenge, and method 2 returns the URL-safe Base64
      // of the SHA-256 of its ASCII bytes. Any other method, or a hashing failure, gives an empty
      // challenge, which AddParameter then leaves out.
      if (codeChallengeMethod == 1) {
        return codeVerifier;
      } else if (codeChallengeMethod == 2) {
        string codeChallenge = "";
        try {
          byte[] challenge = CryptoUtilities.ComputeHash2("SHA256", ByteArrayHelper.ToAsciiBytes(codeVerifier));
          codeChallenge = ByteArrayHelper.EncodeBase64(challenge).TrimEnd('=').Replace("+", "-").Replace("/", "_");
        } catch (System.Exception) {
        }
        return codeChallenge;
      }
      return "";
    }
    //OAuth Methods ======================
  
    public void SetParameter(string aa, string ab)
    {
      // Names are stored in lower case, so SetParameter("Scope", x) and the default scope refer to
      // the same query parameter; an existing entry is updated in place.
      aa = aa.ToLower(System.Globalization.CultureInfo.InvariantCulture);
      int index = FindParameter(aa, true);
      if (index >= 0)
      {
        //Update parameter
        ((NameValuePair)parameters[index]).SetValue(ab);
      }
      else
      {
        //Add parameter
        parameters.Add(new NameValuePair(aa.ToLower(System.Globalization.CultureInfo.InvariantCulture), ab));
      }
    }
  
    public string SetAccept(string aa)
    {
      // Same lookup as GetParameterValue.
      return GetParameterValue(aa);
    }
  
    // Get Authorization by invoking the browser and then returning the access token.
    public virtual string AuthorizeAndGetHeader()
    {
      // Clearing canceled first means an InterruptSession from an earlier call does not stop this
      // one.
      canceled = false;
  
      // A stored refresh token takes priority over every flow; otherwise authMode, and grantType
      // for modes 0 and 3, choose the flow.
      if (IsEmpty(refreshToken))
      {
        switch(authMode)
        {
          case 0:
          case 3:
            switch (grantType)
            {
              case 1:
                this.ImplicitFlow();
                break;
              case 2:
                this.PasswordFlow();
                break;
              case 3:
                this.ClientCredentialsFlow();
                break;
              case 4:
                this.AdminConsentFlow();
                // Admin consent yields no token, so it returns an empty header before the token
                // checks below.
                return "";
              default:
                this.AuthorizationCodeFlow();
                break;
            }
            break;
          case 1:
            this.ClientSideFlow(); // Client-Side Flow
            break;
          case 2:
            this.DeviceFlow();
            break;
          case 4:
            this.JwtFlow();
            break;
        }
      } else {
        RequestToken(true);
      }
  
      // The checks below apply to every path, including a refresh.
      if (this.IsTokenRequired() && IsEmpty(accessToken))
        throw new CryptoException(801, "The server did not return an access token.");
  
      if (tokenType != 0)
        throw new CryptoException(806, "Unsupported token type. Only the Bearer token type is allowed.");
  
      // For example, token abc with encodeBearerToken false gives "Bearer abc".
      return "Bearer " + (encodeBearerToken ? ByteArrayHelper.Encode(3, accessToken) : accessToken);
    }
  
    public string BuildAuthorizationUrl() {
      // clientId is required for every URL, including admin consent and device mode.
      if (IsEmpty(clientId)) throw new CryptoException(803, "The ClientId property must be set before calling this method.");
      TextBuffer qstr = new TextBuffer();
      if (grantType == 4) {
        // Admin consent uses a fixed endpoint carrying client_id, redirect_uri and state plus any
        // query parameters already set.
        qstr.SetText("https://login.microsoftonline.com/common/adminconsent?");
        AddParameter("client_id", clientId);
        AddParameter("redirect_uri", redirectUri);
        AddParameter("state", state);
  
        for (int i = 0; i < parameters.Count; i++) {
          NameValuePair prop = (NameValuePair)parameters[i];
          if (prop.IsQueryParameter()) {
            qstr.AppendEncoded(prop.GetName());
            qstr.AppendChar('=');
            qstr.AppendEncoded(prop.GetValue());
            qstr.AppendChar('&');
          }
        }
        // Removes the trailing & after the last pair; client_id is required, so at least one pair
        // is present.
        qstr.SetLength(qstr.GetLength() - 1);
        return qstr.GetText();
      } else {
        if (IsEmpty(serverAuthUrl)) throw new CryptoException(802, "The ServerAuthURL property must be set before calling this method.");
        // In device mode no URL is built: the device request runs and the server's verification
        // URL is returned, with verification_url preferred over verification_uri.
        if (authMode == 2) {
          // Request device code
          this.RequestDeviceCode();
          if (ByteArrayHelper.IsEmpty(GetResponseParameter("verification_url"))) {
            return GetResponseParameter("verification_uri");
          } else {
            return GetResponseParameter("verification_url");
          }
        }
        qstr.SetText(serverAuthUrl);
        // An auth URL that already contains ? gets & as the separator, and any other gets ?; for
        // example an endpoint ending in /auth?x=1 continues with &.
        qstr.AppendChar(serverAuthUrl.IndexOf("?", System.StringComparison.Ordinal) < 0 ? '?' : '&');
        AddParameter("client_id", clientId);
        string str;
        str = this.GetResponseType();
        if (ByteArrayHelper.IsEmpty(str)) {
          // response_type defaults to token for the implicit grant in modes 0 and 3, and to code
          // otherwise.
          AddParameter("response_type", ((UsesGrantType(1)) ? "token" : "code"));
        } else {
          AddParameter("response_type", str);
        }
        AddParameter("redirect_uri", redirectUri);
        AddParameter("scope", scope);
        AddParameter("state", state);
        // The PKCE challenge is added only for grant 0 with a non-zero method, and
        // code_challenge_method S256 only for method 2.
        if (grantType == 0 && codeChallengeMethod != 0) {
          // CreateCodeChallenge runs on every build and replaces codeVerifier each time.
          AddParameter("code_challenge", this.CreateCodeChallenge());
          // add method indicator
          if (codeChallengeMethod == 2)
            AddParameter("code_challenge_method", "S256");
        }
        // Only query parameters are written; reply fields from the last response share the list
        // but are skipped. Names and values are both URL-encoded.
        for (int i = 0; i < parameters.Count; i++) {
          NameValuePair prop = (NameValuePair)parameters[i];
          if (prop.IsQueryParameter()) {
            qstr.AppendEncoded(prop.GetName());
            qstr.AppendChar('=');
            qstr.AppendEncoded(prop.GetValue());
            qstr.AppendChar('&');
          }
        }
        qstr.SetLength(qstr.GetLength() - 1);
        return qstr.GetText();
      }
    }
  
    /* get_tokenPath */
    public bool IsUsingDefaultServer() {
      return useDefaultServer;
    }
  
    /* get_AllowLaunchBrowser */
    public virtual bool IsLaunchBrowserAllowed()
    {
      // The browser flows check this and throw 816 when it is false.
      return this.allowLaunchBrowser;
    }
  
    /* set_AllowLaunchBrowser */
    public void SetLaunchBrowserAllowed(bool aa)
    {
      this.allowLaunchBrowser = aa;
    }
  
    // Get the access token from the cache file
    public string GetOAuthToken(bool aa)
    {
      // aa permits starting the local server. The cache lookup, authorization and cache write all
      // run under lock on SyncRoot, so concurrent callers on one instance take turns.
      lock (SyncRoot)
      {
        //Load any cached values
        string[] token_out = new string[1] { "" };
        string[] refreshToken_out = new string[1] { "" };
        Int64[] accessTokenTimestamp_out = new Int64[1];
        Int64[] accessTokenExpiresIn_out = new Int64[1];
        // The one-element arrays are filled from the cache and then passed to OnTokenCached, which
        // can overwrite any of them before they are checked.
        this.ReadCacheEntry(token_out, refreshToken_out, accessTokenTimestamp_out, accessTokenExpiresIn_out);
        this.OnTokenCached(IsAbsoluteTimeout(), GetClientId(), GetLabel(), this.GetError(), GetServerTokenUrl(), this.IsWindowsPlatform(), token_out, refreshToken_out, accessTokenTimestamp_out, accessTokenExpiresIn_out);
  
        // A cached token is reused until 90 percent of its lifetime has passed: timestamp 0 with
        // expires in 3600 keeps it until 3,240,000 ms. It is returned without a Bearer prefix.
        if (token_out[0].Length > 0 && ArrayHelper.CurrentTimeMillis() < (accessTokenTimestamp_out[0] + accessTokenExpiresIn_out[0] * 1000 * 0.9))
          return token_out[0];
  
        // With the default server the redirect goes to a fixed external URI, and the local
        // server's address travels Base64-encoded in the state parameter.
        if (aa && this.IsUsingDefaultServer()) {
          this.SetRedirectUri("https://oauth.example/oauth");
  
          this.StartLocalServer();
  
          string rinternal = ByteArrayHelper.ToBase64(ByteArrayHelper.GetBytes("http://localhost:" + this.GetLocalServerPort().ToString()));
          GetRequestBytes(rinternal);
        } else {
          // With a custom redirect URI and aa true, the local server is also started and its
          // address sent as state.
          if (!this.GetThreadCulture().Equals("")) {
            if (aa) {
              this.StartLocalServer();
  
              string rinternal = ByteArrayHelper.ToBase64(ByteArrayHelper.GetBytes("http://localhost:" + this.GetLocalServerPort().ToString()));
              GetRequestBytes(rinternal);
            }
          }
        }
        //Return an existing access token if the refresh token is empty and the token hasn't expired yet
        if ((refreshToken_out)[0].Length > 0 && (token_out[0].Length == 0 || (ArrayHelper.CurrentTimeMillis() >= accessTokenTimestamp_out[0] + accessTokenExpiresIn_out[0] * 1000 * 0.9))) {
          // The cached refresh token is used when the cached token is missing or past its 90
          // percent mark; AuthorizeAndGetHeader then performs the refresh.
          LogInfo("Refreshing OAuth token.");
          this.SetLocalCertName(refreshToken_out[0]);
        } else {
          LogInfo("Getting OAuth token.");
        }
  
        // The Bearer prefix is stripped so the cache and events hold the token as
        // AuthorizeAndGetHeader encoded it.
        string token = this.AuthorizeAndGetHeader();
        if (token.StartsWith("Bearer ", System.StringComparison.Ordinal))
          token = ByteArrayHelper.Substring(token, "Bearer ".Length);
  
        // The timestamp is taken after the token arrives, in CurrentTimeMillis units, while
        // expiresIn stays in seconds, as the 90 percent check expects.
        accessTokenTimestamp_out[0] = ArrayHelper.CurrentTimeMillis();
        accessTokenExpiresIn_out[0] = this.GetCodePage();
        // Token values are masked in the log when GetMaskSensitiveData is true.
        string msg = TextBuilder3.FormatPrintf("OAuth token obtained. (token=%s, refresh_token=%s, timestamp=%lld, expire=%lld)",
                                 this.GetMaskSensitiveData() ? "******" : token,
                                 this.GetMaskSensitiveData() ? "******" : this.ThrowPendingErrors(),
                                 accessTokenTimestamp_out[0],
                                 accessTokenExpiresIn_out[0]);
        LogInfo(msg);
        // Stores the token under the alias of the current settings and writes the file when a
        // cache path is set.
        this.StoreCacheEntry(this.GetCacheAlias(), token, this.ThrowPendingErrors(), accessTokenTimestamp_out[0], accessTokenExpiresIn_out[0], true);
        this.OnTokenPersisted(IsAbsoluteTimeout(), GetClientId(), GetLabel(), this.GetError(), GetServerTokenUrl(), this.IsWindowsPlatform(), token, this.ThrowPendingErrors(), accessTokenTimestamp_out[0], accessTokenExpiresIn_out[0]);
  
        // The server is stopped only when this call was allowed to use it.
        if (aa && localServer.GetTimeoutSeconds()) {
          this.StopLocalServer();
        }
        return token;
      }
    }
  
    private void StoreCacheEntry(string aa, string ab, string ac, long ad, long ae, bool af)
    {
      // Each alias owns four consecutive slots in cacheValues: token, refresh token, timestamp and
      // expires in. An existing alias is removed with its slots, highest index first so lower
      // indexes stay valid, and then re-added at the end.
      int index = cacheAliases.IndexOf(aa);
      if (index >= 0) {
        cacheAliases.RemoveAt(index);
        cacheValues.RemoveAt(index * 4 + 3);
        cacheValues.RemoveAt(index * 4 + 2);
        cacheValues.RemoveAt(index * 4 + 1);
        cacheValues.RemoveAt(index * 4);
      }
      cacheAliases.Add(aa);
      cacheValues.Add(ab);
      cacheValues.Add(ac);
      cacheValues.Add(ad.ToString() + "");
      cacheValues.Add(ae.ToString() + "");
      // af is false when loading from the file, so what was just read is not written back.
      if (af)
        WriteCacheFile(aa);
    }
  
    private void WriteCacheFile(string aa)
    {
      // An empty path means the cache lives in memory only.
      if (tokenCachePath.Length == 0) return;
      bool acquired = false;
      LogInfo("Writing OAuth token information to file '" + tokenCachePath + "'.");
      try {
        int index = cacheAliases.IndexOf(aa);
        // The content is the six-line alias followed by four Key=value lines separated by CRLF,
        // with no trailing newline; only the entry for aa is written, and it replaces the whole
        // file.
        string fileContent =
            aa +
            "OauthToken=" + cacheValues[index * 4] + "\r\n" +
            "OauthRefreshToken=" + cacheValues[index * 4 + 1] + "\r\n" +
            "OauthTokenTimestamp=" + cacheValues[index * 4 + 2] + "\r\n" +
            "OauthTokenExpiresIn=" + cacheValues[index * 4 + 3];
        //It is a bit inefficient to re-encode the whole file every time,
        //but it's a safe solution since the file is small and we don't want to reserve precious space for every update,
        //in case the developer uses an embedded database that isn't very efficient at writing non-null varchars.
        LockFile(tokenCachePath);
        // acquired tracks the lock so finally releases it only when a failure came between locking
        // and unlocking.
        acquired = true;
  
        WriteFile(ByteArrayHelper.ToBytes(fileContent), tokenCachePath);
  
        UnlockFile(tokenCachePath);
        acquired = false;
      } catch (System.Exception ex) {
        // Any failure, including a lock timeout, becomes CryptoException 304.
        throw new CryptoException(304, "Failed to write OAuth token information to file '" + tokenCachePath + "'. " + CryptoException.ExceptionMessage(ex));
      } finally {
        if (acquired) UnlockFile(tokenCachePath);
      }
    }
    private static void WriteFile(byte[] aa, string ab)
    {
      FileWriter content = null;
      try {
        LocalFile ioFile = new LocalFile(ab);
        // An existing file is deleted before the new content is written.
        if (ioFile.Exists())
          ioFile.Delete();
        content = new FileWriter(ab, "w");
        content.Write(aa, 0, aa.Length);
      } catch (System.Exception ioex) {
        throw new CryptoException(ioex);
      } finally {
        if (content != null) {
          try {
            content.Close();
          } catch (System.IO.IOException) {
          }
        }
      }
    }
  
    private void LockFile(string aa)
    {
      // Locking works by creating the companion .lock file; it succeeds only when CreateNewFile
      // creates it.
      string lockFilePath = aa + ".lock"; //lockname
  
      // Keeps trying for up to 2000 ms. A lock file last modified more than 2000 ms ago is deleted
      // as stale, and a later pass tries to create it.
      long timeout = ArrayHelper.CurrentTimeMillis() + 2000;
      string lockex = null;
      //Wait up to 2 seconds to lock the file, timeout afterwards
      while (ArrayHelper.CurrentTimeMillis() < timeout) {
        LocalFile ioFile = new LocalFile(lockFilePath);
  
        if (!ioFile.Exists()) {
          try {
            if (ioFile.CreateNewFile()) {
              LogInfo("Locked file '" + aa + "' successfully.");
              return;
            } else {
              // Only the first failure message is kept for the timeout exception.
              if (lockex == null)
                lockex = "Lock file '" + aa + "' failed.";
            }
          } catch (System.IO.IOException ioex) {
            if (lockex == null)
              lockex = CryptoException.ExceptionMessage(ioex);
          }
        } else {
          if (ioFile.LastModified() < (ArrayHelper.CurrentTimeMillis() - 2000)) {
            // If the file was last modified more than two seconds ago,
            // the existing file should be considered stale.
            try {
              ioFile.Delete();
            } catch (System.Exception) {
            }
          }
        }
        WaitRemaining();
      }
      //Timeout
      if (lockex == null)
        lockex = "The file '" + aa + "' is already locked by another process.";
      // On timeout this throws code 0 with the first recorded failure, or with a message that
      // another process holds the lock.
      throw new CryptoException(0, lockex);
    }
  
    private void UnlockFile(string aa)
    {
      // Deletes the .lock file, retrying for up to 2000 ms; a missing lock file counts as already
      // unlocked.
      string lockFilePath = aa + ".lock"; //lockname
  
      string lockex = null;
      //Wait up to 2 seconds to unlock the file, timeout afterwards
      long timeout = (ArrayHelper.CurrentTimeMillis() + 2000);
      while (ArrayHelper.CurrentTimeMillis() < timeout) {
        LocalFile ioFile = new LocalFile(lockFilePath);
        if (ioFile.Exists()) {
          try {
            if (ioFile.Delete()) {
              LogInfo("Unlocked file '" + aa + "' successfully.");
              return;
            }
          } catch (System.Exception ex) {
            if (lockex == null)
              lockex = CryptoException.ExceptionMessage(ex);
          }
        } else {
          return;
        }
        WaitRemaining();
      }
      //Timeout
      if (lockex == null)
        lockex = "Unlocking file '" + aa + "' failed.";
      throw new CryptoException(0, lockex);
    }
  
    private string GetCacheAlias()
    {
      // The alias combines grant type, client id, client secret, auth URL, token URL and scope, so
      // changing any of them selects a different cache entry.
      return
          this.BuildCacheAlias(IsAbsoluteTimeout(), GetClientId(), GetLabel(), this.GetError(), GetServerTokenUrl(), this.IsWindowsPlatform());
    }
  
    private string BuildCacheAlias(int aa,
                       string ab,
                       string ac,
                       string ad,
                       string ae,
                       string af)
    {
      // Six Key=value lines, each ending in CRLF; for example grant type 0 begins with
      // OauthGrantType=0.
      return
          "OauthGrantType=" + aa + "\r\n" +
          "OauthClientID=" + ab + "\r\n" +
          "OauthClientSecret=" + ac + "\r\n" +
          "OauthServerAuthURL=" + ad + "\r\n" +
          "OauthServerTokenURL=" + ae + "\r\n" +
          "OauthAuthorizationScope=" + af + "\r\n";
    }
  
    //Attempt to retrieve the access token and refresh token from the cached file.
    private void ReadCacheEntry(string[] aa, string[] ab, long[] ac, long[] ad)
    {
      // The file is read only while the in-memory cache is empty; after that, memory is used.
      if (cacheAliases.Count == 0) this.LoadCacheFile();
      int index = cacheAliases.IndexOf(this.GetCacheAlias());
      // Without a matching alias the output arrays keep what the caller put in them.
      if (index < 0) return;
      aa[0] = cacheValues[index * 4];
      ab[0] = cacheValues[index * 4 + 1];
      ac[0] = long.Parse(cacheValues[index * 4 + 2]);
      ad[0] = long.Parse(cacheValues[index * 4 + 3]);
    }
  
    private void LoadCacheFile()
    {
      // Loading starts from an empty in-memory cache; without a path nothing is loaded.
      cacheAliases.Clear(); cacheValues.Clear();
      if (tokenCachePath.Length == 0) return;
      bool acquired = false;
      LogInfo("Reading OAuth token information from file '" + tokenCachePath + "'.");
      try {
        LocalFile ioFile = new LocalFile(tokenCachePath);
        // A missing path, or one that is not a file, is logged and treated as no cache.
        if (!ioFile.Exists() || !ioFile.IsFile()) {
          LogInfo("File '" + tokenCachePath + "' doesn't exist.");
          return;
        }
  
        LockFile(tokenCachePath);
        acquired = true;
        byte[] content = KeyCertificateCodec.ReadFileFully(tokenCachePath);
        // The lock is held only while the bytes are read; parsing happens afterwards.
        UnlockFile(tokenCachePath);
        acquired = false;
  
        string fileContent = ByteArrayHelper.DecodeString(content);
  
        string OauthGrantType = "";
        string OauthClientID = "";
        string OauthClientSecret = "";
        string OauthServerAuthURL = "";
        string OauthServerTokenURL = "";
        string OauthAuthorizationScope = "";
        string OauthToken = "";
        string OauthRefreshToken = "";
        string OauthTokenTimestamp = "";
        string OauthTokenExpiresIn = "";
  
        //Parse the file
        string[] allLines = ByteArrayHelper.SplitLines(fileContent, "\r\n", true);
        for (int i = 0; i < allLines.Length; i++) {
          string line = allLines[i];
  
          //Keep line endings by adding a space to the end.
          if (allLines[i].Length > 0 && line.EndsWith("=", System.StringComparison.Ordinal)) {
            // A line ending in = gets a space appended so SplitPair still yields a value, for
            // example OauthAuthorizationScope= when the scope is empty.
            allLines[i] = line + " ";
          }
  
          string[] keyValuePair = ByteArrayHelper.SplitPair(allLines[i], "=", true, true);
          // Lines that do not give exactly two parts are logged and skipped; a later line with the
          // same key overwrites an earlier one.
          if (keyValuePair.Length != 2) {
            LogInfo("Invalid OAuth cache file line '" + allLines[i] + "', ignoring it.");
            continue;
          }
          if (keyValuePair[0].Equals("OauthGrantType"))
            OauthGrantType = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthClientID"))
            OauthClientID = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthClientSecret"))
            OauthClientSecret = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthServerAuthURL"))
            OauthServerAuthURL = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthServerTokenURL"))
            OauthServerTokenURL = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthAuthorizationScope"))
            OauthAuthorizationScope = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthToken"))
            OauthToken = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthRefreshToken"))
            OauthRefreshToken = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthTokenTimestamp"))
            OauthTokenTimestamp = keyValuePair[1];
          if (keyValuePair[0].Equals("OauthTokenExpiresIn"))
            OauthTokenExpiresIn = keyValuePair[1];
        }
  
        // Every alias key except scope is required, along with timestamp, expiry and at least one
        // of token and refresh token.
        if (OauthGrantType.Length == 0)
          throw new System.Exception("'OauthGrantType' is missing.");
        if (OauthClientID.Length == 0)
          throw new System.Exception("'OauthClientID' is missing.");
        if (OauthClientSecret.Length == 0)
          throw new System.Exception("'OauthClientSecret' is missing.");
        if (OauthServerAuthURL.Length == 0)
          throw new System.Exception("'OauthServerAuthURL' is missing.");
        if (OauthServerTokenURL.Length == 0)
          throw new System.Exception("'OauthServerTokenURL' is missing.");
        if (OauthTokenTimestamp.Length == 0)
          throw new System.Exception("'OauthTokenTimestamp' is missing.");
        if (OauthTokenExpiresIn.Length == 0)
          throw new System.Exception("'OauthTokenExpiresIn' is missing.");
        if (OauthToken.Length == 0 && OauthRefreshToken.Length == 0)
          throw new System.Exception("'OauthToken' and'OauthRefreshToken' is missing.");
  
        //Add the cache entry to the list
  
        string alias = this.BuildCacheAlias(int.Parse(OauthGrantType),
                                  OauthClientID,
                                  OauthClientSecret,
                                  OauthServerAuthURL,
                                  OauthServerTokenURL,
                                  OauthAuthorizationScope);
  
        // The file holds one entry, which goes into memory with af false so nothing is rewritten.
        this.StoreCacheEntry(alias,
                     OauthToken,
                     OauthRefreshToken,
                     long.Parse(OauthTokenTimestamp),
                     long.Parse(OauthTokenExpiresIn),
                     false);
  
        LogInfo("Loaded OAuth cache file '" + tokenCachePath + "' successfully.");
      } catch (System.Exception ex) {
        // Read and parse failures raise error event 305 instead of throwing, and the in-memory
        // cache stays empty.
        FireError(305, "Failed to read OAuth token information from file '" + tokenCachePath + "'. " + CryptoException.ExceptionMessage(ex));
      } finally {
        if (acquired) UnlockFile(tokenCachePath);
      }
    }
  
    /* Event which is fired to allow for updating the current access token
       and/or refresh token via the developer's code or data source.
       grantType - The OAuth grant type.
       clientId - The OAuth client ID.
       clientSecret - The OAuth client secret.
       authorizationServer - The OAuth authorization server.
       tokenServer - The OAuth token server.
       authorizationScope - The OAuth authorization scope.
       token - The OAuth token.
       refreshToken - The OAuth refresh token.
       timestamp - The time the token was last updated.
       expiresIn - The number of seconds until token expires.
    */
    public virtual void OnTokenCached(
        int aa,
        string ab,
        string ac,
        string ad,
        string ae,
        string af,
        string[] ag,
        string[] ai,
        long[] aj,
        long[] ak
        ) { }
  
    /* Event which is fired when saving a cached access token and or refresh token via an external source.
       grantType - The OAuth grant type.
       clientId - The OAuth client ID.
       clientSecret - The OAuth client secret.
       authorizationServer - The OAuth authorization server.
       tokenServer - The OAuth token server.
       authorizationScope - The OAuth authorization scope.
       token - The OAuth token.
       refreshToken - The OAuth refresh token.
       timestamp - The time the token was last updated.
       expiresIn - The number of seconds until token expires.
    */
    public virtual void OnTokenPersisted(
        int aa,
        string ab,
        string ac,
        string ad,
        string ae,
        string af,
        string ag,
        string ai,
        long aj,
        long ak
        ) { }
  
    public void StartLocalServer()
    {
      // Starts the embedded server on webServerHost at the configured loopback port.
      localServer.Start2(webServerHost, this.GetLocalServerPort());
    }
  
    public void StopLocalServer()
    {
      // Calls localServer.IsSynchronizeEvents, the call every stop path in this class goes
      // through.
      localServer.IsSynchronizeEvents();
    }
  
    public override void ResetConnectionState()
    {
      // Resets authorization state, empties the post body, calls base.Execute(4) and restores a
      // 60-second timeout; settings that ResetFields leaves alone are kept.
      this.ResetFields();
  
      this.SetPostData(CryptoBase.EmptyBytes);
  
      base.Execute(4);
      base.SetTimeoutSeconds(60);
    }
  
    public override void InterruptSession()
    {
      // canceled is set before the base interrupt runs, so the wait loops see it on their next
      // check.
      canceled = true;
      base.InterruptSession();
    }
  
    /*	Following are methods defined for an embedded client	*/
  
    public void ValidateToken()
    {
      // The token-info lists are replaced on every call, so after a failure they hold only what
      // the new reply contained.
      tokenInfoFieldValues.Clear(); //clear the field data
      tokenInfoFieldNames.Clear(); //clear the field names
      CryptoException ex = null;
  
      string response;
      try {
        // The request uses Execute(1), as service discovery does, with an empty post body and the
        // access token added to the query.
        this.SetPostData(CryptoBase.EmptyBytes);
        ((HttpClientImpl)this).SetUrl(tokenInfoUrl + "?access_token=" + this.GetAccessToken());
        ((HttpClientImpl)this).Execute(1);
      } catch (CryptoException e) {
        ex = e;
      }
      response = HttpResponseHelper.Decode(base.GetResponseBytes());
      if (ex != null && IsEmpty(response)) throw ex;
      string errorDescription = "";
  
      response = response.Trim();
      if (response.StartsWith("{", System.StringComparison.Ordinal)) {
        responseJson.Reset();
        responseJson.SetJsonMode(true);
        responseJson.SetBuildDom(true);
        responseJson.Parse(response);
        responseJson.SetXPath("/");
        for (XmlNode node = responseJson.CurrentNode.FirstChild(); node != null; node = node.NextSibling())
        {
          string paramName = node.GetName().ToLower(System.Globalization.CultureInfo.InvariantCulture);
          string paramValue = node.GetText();
  
          // Field names are lower-cased before they are stored; an error field also becomes the
          // message if the request failed.
          if (paramName.Equals("error")) {
            errorDescription = paramValue;
          }
  
          tokenInfoFieldNames.Add(paramName);
          tokenInfoFieldValues.Add(paramValue);
        }
      } else {
        throw new CryptoException(811, "Unexpected response: " + response);
      }
  
      // A transport failure is rethrown with its code but with the JSON error text as message,
      // which may be empty.
      if (ex != null) throw new CryptoException(((CryptoException)ex).GetCode(), errorDescription);
    }
  
    protected internal override string ApplyConfigProperty(ConfigEntry aa)
    {
      // Dispatches named settings: reads return the value as text, writes store it and return an
      // empty string, and unknown names go to the base class.
      if (aa.NameIs("AuthorizationURL")) {
        if (aa.IsGet())
          return authorizationUrl;
        authorizationUrl = aa.GetValue();
        // A non-empty URL turns regeneration off so the next browser launch uses it; an empty one
        // turns generation back on.
        regenerateAuthorizationUrl = IsEmpty(authorizationUrl);
      } else if (aa.NameIs("WebServerHost")) {
        if (aa.IsGet())
          return webServerHost;
        webServerHost = aa.GetValue();
      } else if (aa.NameIs("ReUseWebServer")) {
        if (aa.IsGet()) return reuseWebServer.ToString() + "";
        reuseWebServer = aa.GetBool();
      } else if (aa.NameIs("AuthorizationTokenType")) {
        // Reading gives Bearer, MAC or Unknown; writing accepts bearer or mac in any case.
        if (aa.IsGet())
          return this.IsMacOSX();
        this.SetSslServerCaCerts(aa.GetValue());
      } else if (aa.NameIs("WebServerResponse")) {
        if (aa.IsGet())
          return this.GetSuccessResponse();
        SetSuccessResponse(aa.GetValue());
      } else if (aa.NameIs("WebServerFailedResponse")) {
        if (aa.IsGet())
          return this.GetFailedResponse();
        SetFailedResponse(aa.GetValue());
      } else if (aa.NameIs("PollingInterval")) {
        if (aa.IsGet())
          return pollingInterval.ToString() + "";
        // Seconds between device polls; an interval in the device reply overrides it.
        pollingInterval = aa.GetInt();
      } else if (aa.NameIs("BrowserResponseTimeout")) {
        if (aa.IsGet()) return browserResponseTimeout.ToString() + "";
        // Multiplied by TimeoutMultiplier in the browser waits; 0 waits without a limit.
        browserResponseTimeout = aa.GetInt();
      } else if (aa.NameIs("DeviceUserCode") && aa.IsGet()) {
        // This property retrieves the user code from the device authorization response.
        return GetResponseParameter("user_code");
      } else if (aa.NameIs("TokenInfoURL")) {
        if (aa.IsGet())
          return tokenInfoUrl + "";
        tokenInfoUrl = aa.GetText();
      } else if (aa.NameIs("ValidateToken")) {
        // Any access to ValidateToken, read or write, runs the validation and returns an empty
        // string.
        this.ValidateToken();
      } else if (aa.NameIs("TokenInfoFieldCount")) {
        if (aa.IsGet()) {
          return (tokenInfoFieldNames.Count).ToString() + "";
        }
      } else if (aa.NameIs("TokenInfoFieldName")) {
        if (aa.IsGet()) {
          return (tokenInfoFieldNames[aa.GetIndex()]) + "";
        }
      } else if (aa.NameIs("TokenInfoFieldValue")) {
        if (aa.IsGet()) {
          return (tokenInfoFieldValues[aa.GetIndex()]) + "";
        }
      } else if (aa.NameIs("JWTCertStoreType")) {
        if (aa.IsGet())
          return jwtCertStoreType.ToString() + "";
        jwtCertStoreType = aa.GetInt();
      } else if (aa.NameIs("JWTCertStore")) {
        if (aa.IsGet())
          return jwtCertStore;
        jwtCertStore = aa.GetValue();
      } else if (aa.NameIs("JWTCertStorePassword")) {
        if (aa.IsGet())
          return jwtCertStorePassword;
        jwtCertStorePassword = aa.GetValue();
      } else if (aa.NameIs("JWTCertSubject")) {
        if (aa.IsGet())
          return jwtCertSubject;
        jwtCertSubject = aa.GetValue();
      } else if (aa.NameIs("JWTIssuer")) {
        if (aa.IsGet())
          return jwtIssuer;
        jwtIssuer = aa.GetValue();
      } else if (aa.NameIs("JWTAudience")) {
        if (aa.IsGet())
          return jwtAudience;
        jwtAudience = aa.GetValue();
      } else if (aa.NameIs("JWTSubject")) {
        if (aa.IsGet())
          return jwtSubject;
        jwtSubject = aa.GetValue();
      } else if (aa.NameIs("JWTSignatureAlgorithm")) {
        if (aa.IsGet())
          return this.GetJwtAlgorithm();
        // Stored as RS256 when given RSA-SHA256, and as given otherwise.
        SetJwtAlgorithm(aa.GetValue());
      } else if (aa.NameIs("JWTValidityTime")) {
        if (aa.IsGet())
          return jwtValiditySeconds.ToString() + "";
        // Seconds added to iat to form the exp claim.
        jwtValiditySeconds = aa.GetInt();
      } else if (aa.NameIs("")) {
        if (aa.IsGet())
          return this.GetTls13SupportedGroupsList();
        ConnectVia(aa.GetValue());
      } else if (aa.NameIs("JWTServiceProvider")) {
        if (aa.IsGet()) return jwtServiceProvider.ToString() + "";
        jwtServiceProvider = aa.GetInt();
      } else if (aa.NameIs("JWTPayload")) {
        if (aa.IsGet()) {
          return jwtPayload;
        }
      } else if (aa.NameIs("JWTXPath")) {
        if (aa.IsGet())
          return jwtPayloadJson.GetXPath();
        jwtPayloadJson.SetXPath(aa.GetValue());
      } else if (aa.NameIs("JWTXText")) {
        if (aa.IsGet()) {
          return jwtPayloadJson.GetXText();
        }
      } else if (aa.NameIs("JWTXChildCount")) {
        if (aa.IsGet())
          return jwtPayloadJson.GetXChildCount().ToString() + "";
      } else if (aa.NameIs("JWTXChildName")) {
        if (aa.IsGet()) {
          int ci = aa.GetIndex();
          // Out-of-range indexes fall through and return an empty string.
          if (ci >= 0 && ci < jwtPayloadJson.GetXChildCount())
            return ((XmlNode)jwtPayloadJson.GetXChildren()[ci]).GetName();
        }
      } else if (aa.NameIs("JWTXChildXText")) {
        if (aa.IsGet()) {
          int ci = aa.GetIndex();
          if (ci >= 0 && ci < jwtPayloadJson.GetXChildCount())
            return ((XmlNode)jwtPayloadJson.GetXChildren()[ci]).GetText();
        }
      } else if (aa.NameIs("JWTXElement")) {
        if (aa.IsGet())
          return jwtPayloadJson.GetXElement();
      } else if (aa.NameIs("JWTXParent")) {
        if (aa.IsGet())
          return jwtPayloadJson.GetXParent();
      } else if (aa.NameIs("JWTXSubTree")) {
        if (aa.IsGet())
          return jwtPayloadJson.GetXSubTree();
      } else if (aa.NameIs("FormVarCount")) {
        if (aa.IsGet())
          return formVarNames.GetCount().ToString() + "";
        // Setting FormVarCount truncates both lists to the given count, which keeps names and
        // values aligned; 0 removes all form vars.
        int i = aa.GetInt();
        formVarNames.Truncate(i);
        formVarValues.Truncate(i);
      } else if (aa.NameIs("FormVarValue")) {
        int i = aa.GetIndex();
        // Indexes at or past the end return an empty string for reads and writes alike, so these
        // entries change existing form vars only.
        if (i >= formVarValues.GetCount())
          return "";
        if (aa.IsGet()) {
          return formVarValues.GetText(i);
        }
        formVarValues.InsertAt(i, aa.GetValue());
        return "";
      } else if (aa.NameIs("FormVarName")) {
        int i = aa.GetIndex();
        if (i >= formVarNames.GetCount())
          return "";
        if (aa.IsGet()) {
          return formVarNames.GetText(i);
        }
        formVarNames.InsertAt(i, aa.GetValue());
        return "";
      } else if (aa.NameIs("Office365Resource")) {
        if (aa.IsGet()) {
          return this.GetResource();
        }
        SetResource(aa.GetValue());
        return "";
      } else if (aa.NameIs("Office365ServiceCapability")) {
        if (aa.IsGet()) {
          return this.office365Capability;
        }
        this.office365Capability = aa.GetValue();
        return "";
      } else if (aa.NameIs("Office365ServiceAPIVersion")) {
        if (aa.IsGet()) {
          return office365ApiVersion;
        }
        office365ApiVersion = aa.GetValue();
        return "";
      } else if (aa.NameIs("Office365ServiceEndpoint")) {
        if (aa.IsGet()) {
          return office365ServiceEndpoint;
        }
        // Office365ServiceEndpoint can only be read; service discovery fills it.
        return "";
      } else if (aa.NameIs("IncludeEmptyRedirectURI")) {
        if (aa.IsGet())
          return includeEmptyRedirectUri ? "True" : "False";
        includeEmptyRedirectUri = aa.GetBool();
      } else if (aa.NameIs("AccessTokenExp") && aa.IsGet()) {
        return (this.GetCodePage()).ToString() + "";
      } else if (aa.NameIs("AuthMethod")) {
        if (aa.IsGet())
          return authMethod.ToString() + "";
        authMethod = aa.GetInt();
      } else if (aa.NameIs("CodeChallengeMethod") || aa.NameIs("PKCEChallengeEncoding")) {
        if (aa.IsGet())
          return codeChallengeMethod.ToString() + "";
        // Both names set codeChallengeMethod: 0 is off, 1 sends the verifier as the challenge, and
        // 2 sends its SHA-256 along with S256.
        codeChallengeMethod = aa.GetInt();
      } else if (aa.NameIs("DeviceGrantType")) {
        if (aa.IsGet())
          return deviceGrantType;
        deviceGrantType = aa.GetValue();
      } else if (aa.NameIs("CreateNoWindow")) {
        if (aa.IsGet())
          return createNoWindow.ToString() + "";
        createNoWindow = aa.GetBool();
      } else if (aa.NameIs("EncodeBearerToken")) {
        if (aa.IsGet())
          return encodeBearerToken ? "True" : "False";
        encodeBearerToken = aa.GetBool();
      } else if (aa.NameIs("ResponseSuccessHeading")) {
        if (aa.IsGet()) return successHeading;
        successHeading = aa.GetText();
        // Success texts discard only the cached success page, and failure texts only the failure
        // page.
        successResponse = "";
      } else if (aa.NameIs("ResponseSuccessMessage")) {
        if (aa.IsGet()) return successMessage;
        successMessage = aa.GetText();
        successResponse = "";
      } else if (aa.NameIs("ResponseFailureHeading")) {
        if (aa.IsGet()) return failureHeading;
        failureHeading = aa.GetText();
        failedResponse = "";
      } else if (aa.NameIs("ResponseFailureMessage")) {
        if (aa.IsGet()) return failureMessage;
        failureMessage = aa.GetText();
        failedResponse = "";
      } else if (aa.NameIs("ResponseHelpURL")) {
        if (aa.IsGet()) return helpUrl;
        helpUrl = aa.GetText();
        // Links and images appear on both pages, so both cached pages are discarded.
        ClearWebServerResponses();
      } else if (aa.NameIs("ResponseLicenseURL")) {
        if (aa.IsGet()) return licenseUrl;
        licenseUrl = aa.GetText();
        ClearWebServerResponses();
      } else if (aa.NameIs("ResponseCompanyURL")) {
        if (aa.IsGet()) return companyUrl;
        companyUrl = aa.GetText();
        ClearWebServerResponses();
      } else if (aa.NameIs("ResponseProductURL")) {
        if (aa.IsGet()) return productUrl;
        productUrl = aa.GetText();
        ClearWebServerResponses();
      } else if (aa.NameIs("ResponseProductImage")) {
        if (aa.IsGet()) return productImage;
        productImage = aa.GetText();
        ClearWebServerResponses();
      } else if (aa.NameIs("ResponseCompanyImage")) {
        if (aa.IsGet()) return companyImage;
        companyImage = aa.GetText();
        ClearWebServerResponses();
      } else if (aa.NameIs("Microsoft365AdminConsentTenant") && aa.IsGet()) {
        // The admin consent results can only be read; HandleRedirect fills them.
        return this.adminConsentTenant;
      } else if (aa.NameIs("Microsoft365AdminConsentError") && aa.IsGet()) {
        return adminConsentError;
      } else if (aa.NameIs("Microsoft365AdminConsentErrorDesc") && aa.IsGet()) {
        return adminConsentErrorDescription;
      } else if (aa.NameIs("Username") || aa.NameIs("PasswordGrantUsername")) {
        if (aa.IsGet()) return username;
        // Both names set the password-grant user name.
        username = aa.GetText();
      } else if (aa.NameIs("IncludeClientCredsInBody")) {
        if (aa.IsGet())
          return includeClientCredsInBody.ToString() + "";
        includeClientCredsInBody = aa.GetBool();
      } else if (aa.NameIs("PKCEVerifier")) {
        // PKCEVerifier reads and writes codeVerifier directly.
        if (aa.IsGet()) return this.GetTimeoutSeconds();
        SetThreadUICulture(aa.GetValue());
      } else {
        return base.ApplyConfigProperty(aa);
      }
      return "";
    }
    internal override void SleepFor(int aa)
    {
      try {
        // After each base sleep on CurrentThread, queued redirects from the server thread are
        // flushed; finally makes the flush run even when the sleep throws.
        base.SleepFor(aa);
      } finally {
        if ((object)ThreadWaiter.GetCurrentThread() == (object)CurrentThread && !redirectQueue.IsEmpty()) {
          redirectQueue.Flush();
        }
      }
    }
    public override void LogInfoCategory(string aa, string ab)
    {
      // Every info, detail and verbose message passes through RedactSensitiveData before it
      // reaches the base logger.
      aa = RedactSensitiveData(aa, ab);
      base.LogInfoCategory(aa, ab);
    }
    public override void LogDetail(string aa, string ab)
    {
      aa = RedactSensitiveData(aa, ab);
      base.LogDetail(aa, ab);
    }
  
    public override void LogVerbose(string aa, string ab)
    {
      aa = RedactSensitiveData(aa, ab);
      base.LogVerbose(aa, ab);
    }
    private string RedactSensitiveData(string aa, string ab)
    {
      // Active only when GetMaskSensitiveData is true. Request headers, request bodies and Info
      // messages are scanned as query strings and response bodies as JSON; other categories pass
      // through.
      if (GetMaskSensitiveData()) {
        if (ab.Equals("RequestHeaders") || ab.Equals("RequestBody") || ab.Equals("Info")) {
          aa = RedactQueryValue(aa, "client_secret");
          aa = RedactQueryValue(aa, "access_token");
          aa = RedactQueryValue(aa, "id_token");
          aa = RedactQueryValue(aa, "refresh_token");
          aa = RedactQueryValue(aa, "password");
        } else if (ab.Equals("ResponseBody")) {
          aa = RedactJsonValue(aa, "access_token");
          aa = RedactJsonValue(aa, "refresh_token");
          aa = RedactJsonValue(aa, "id_token");
        }
      }
      return aa;
    }
  
    /* Redact <parameter> data in the querystring. i.e. ...&access_token=<data>&... */
    private string RedactQueryValue(string aa, string ab)
    {
      string fp = ab + "=";
      // Handles only the first name= occurrence, and the value ends at &, comma, space, CR, LF or
      // tab. The value text is then replaced wherever it appears in the message, not only at that
      // spot.
      int start = aa.IndexOf(fp, System.StringComparison.Ordinal);
      if (start >= 0) {
        int temp = start + fp.Length;
        int end = temp;
        while (end < aa.Length) {
          char cCur = aa[end];
          if (cCur == '&' || cCur == ',' || cCur == ' ' || cCur == '\r' || cCur == '\n' || cCur == '\t')
            break;
  
          end++;
        }
  
        // if end-of-line reached then accept last character
        if (end == aa.Length - 1) {
          end = aa.Length;
        }
  
        if (end > temp) {
          aa = aa.Replace(ByteArrayHelper.Substring(aa, temp, end), "******");
        }
      }
      return aa;
    }
  
    /* Redact <parameter> data in json file i.e. "parameter":"<data>" */
    private string RedactJsonValue(string aa, string ab)
    {
      string fp = "\"" + ab + "\":";
      int start = aa.IndexOf(fp, System.StringComparison.Ordinal);
      if (start >= 0) {
        // Takes the first quote after "name": and the next quote after that, and replaces the
        // quoted value, quotes included, with "******"; only string values are matched this way.
        int tempStart = aa.IndexOf("\"", start + fp.Length, System.StringComparison.Ordinal);
        int tempEnd = aa.IndexOf("\"", tempStart + 1, System.StringComparison.Ordinal);
        if (tempEnd > 0 && tempEnd + 1 <= aa.Length) {
          aa = aa.Replace(ByteArrayHelper.Substring(aa, tempStart, tempEnd + 1), "\"******\"");
        }
      }
      return aa;
    }
  
    private void WaitForRedirectQueue()
    {
      lock (SyncRoot)
      {
        // Wakes waiters on SyncRoot, waits in steps of 20 until the owning thread has flushed the
        // queue, then wakes waiters again.
        ThreadWaiter.NotifyAll(SyncRoot);
        while (!redirectQueue.IsEmpty())
        {
          ThreadWaiter.Wait(SyncRoot, 20);
        }
        ThreadWaiter.NotifyAll(SyncRoot);
      }
    }
  
    /* Clear the web server response and force new response generation */
    private void ClearWebServerResponses()
    {
      successResponse = "";
      failedResponse = "";
    }
  
    // Generic function to construct the HTML content of the web server
    // Input:
    // title - Webpage title
    // msg - Message content
    // Return the HTML content
    private string BuildResponsePage(string aa, string ab)
    {
      string eleProductIcon = "";
      string eleCompanyLogo = "";
      // Help and license links, the product icon and the company logo are added only when their
      // settings are non-empty; the title aa and message ab are inserted without HTML escaping.
      string eleHelpLink =
          helpUrl.Length > 0 ? "            <a href=\"" + helpUrl + "\" target=\"_blank\">Help</a>\n" : "";
      string eleLicenseLink =
          licenseUrl.Length > 0 ? "            <a href=\"" + licenseUrl + "\" target=\"_blank\">License</a>\n" : "";
  
      if (productImage.Length > 0) {
        eleProductIcon = "            <div class=\"product-icon\">\n" +
          "              <a href=\"" + productUrl + "\">\n" +
          "                " + GetProductImageTag() + "\n" +
          "              </a>\n" +
          "            </div>\n";
      }
  
      if (companyImage.Length > 0) {
        eleCompanyLogo = "            <div class=\"logo\">\n" +
          "              <a href=\"" + companyUrl + "\">\n" +
          "                " + GetCompanyImageTag() + "\n" +
          "              </a>\n" +
          "            </div>\n";
      }
  
      return
          "<!DOCTYPE html>\n" +
          "<html xmlns=\"http://www.w3.org/1999/xhtml\">\n" +
          "<head>\n" +
          "  <title>" + aa + "</title>\n" +
          "  <style>\n" +
          "      body {\n" +
          "        font: 16px \"Segoe UI\", \"Helvetica Neue\", Tahoma, Arial, Verdana, sans-serif;\n" +
          "        color: #373f43;\n" +
          "        margin: 0;\n" +
          "        padding: 0;\n" +
          "        width: 100%;\n" +
          "        height: 100%;\n" +
          "      }\n" +
          "      img {\n" +
          "        width: 100%;\n" +
          "      }\n" +
          "      #header_container {\n" +
          "        height: 70px;\n" +
          "        position: fixed;\n" +
          "        top: 0;\n" +
          "        border-bottom: solid 1px gainsboro;\n" +
          "        background-color: #fff;\n" +
          "        z-index: 900;\n" +
          "      }\n" +
          "      #main .container {\n" +
          "        width: 100vw;\n" +
          "        height: 100vh;\n" +
          "        text-align: center;\n" +
          "      }\n" +
          "      .menu-row {\n" +
          "        display: flex;\n" +
          "        align-items: center;\n" +
          "        justify-content: space-between;\n" +
          "        flex-flow: wrap;\n" +
          "        min-height: 70px;\n" +
          "        padding: 0 15px;\n" +
          "        position: relative;\n" +
          "      }\n" +
          "      .row *,\n" +
          "      .row ::after,\n" +
          "      .row ::before {\n" +
          "        -webkit-box-sizing: border-box;\n" +
          "        -moz-box-sizing: border-box;\n" +
          "        box-sizing: border-box;\n" +
          "      }\n" +
          "      .section-menu {\n" +
          "        width: 100%;\n" +
          "      }\n" +
          "      .section-menu .row,\n" +
          "      #submenu_container .row {\n" +
          "        margin: 0;\n" +
          "      }\n" +
          "      .menu-logo-column {\n" +
          "        width: 20% \\9;\n" +
          "      }\n" +
          "      a {\n" +
          "        color: #177cb8;\n" +
          "        text-decoration: none;\n" +
          "      }\n" +
          "      #footer {\n" +
          "        position: absolute;\n" +
          "        bottom: 0;\n" +
          "        width: 100%;\n" +
          "        height: 2.5rem;\n" +
          "      }\n" +
          "      .fixed-footer {\n" +
          "        width: 100%;\n" +
          "        position: fixed;\n" +
          "        bottom: 0;\n" +
          "        border-top: solid 1px #f1f1f1;\n" +
          "        padding: 1em 0;\n" +
          "      }\n" +
          "      .result {\n" +
          "        width: calc(100% - 40px);\n" +
          "        max-width: 500px;\n" +
          "        left: 0;\n" +
          "        right: 0;\n" +
          "        margin-left: auto;\n" +
          "        margin-right: auto;\n" +
          "        position: absolute;\n" +
          "        top: calc(50% - 50px);\n" +
          "        -ms-transform: translateY(-50%);\n" +
          "        transform: translateY(-50%);\n" +
          "        padding: 20px;\n" +
          "      }\n" +
          "      @media screen and (max-width: 901px) {\n" +
          "        .result {\n" +
          "          top: 50%;\n" +
          "        }\n" +
          "      }\n" +
          "      .result-container {\n" +
          "        width: 100%;\n" +
          "        height: 100%;\n" +
          "        border-radius: 5px;\n" +
          "        border: 1px #cecece solid;\n" +
          "      }\n" +
          "      .result-header {\n" +
          "        padding: 15px 30px;\n" +
          "        border-bottom: 1px #cecece solid;\n" +
          "        text-align: center;\n" +
          "        font-weight: bolder;\n" +
          "      }\n" +
          "      .result-body {\n" +
          "        padding: 50px 30px 30px;\n" +
          "      }\n" +
          "      .product-icon {\n" +
          "        width: 150px;\n" +
          "        height: auto;\n" +
          "        margin: 30px auto 60px;\n" +
          "      }\n" +
          "      .result-body p {\n" +
          "        font-size: 15px;\n" +
          "        text-align: center;\n" +
          "        margin: 0 0 5px 0;\n" +
          "      }\n" +
          "      .result-legal {\n" +
          "        padding: 10px;\n" +
          "        font-size: 13px;\n" +
          "      }\n" +
          "      .result-legal .left {\n" +
          "        float: left;\n" +
          "      }\n" +
          "      .result-legal .left .logo {\n" +
          "        width: 120px;\n" +
          "        display: block;\n" +
          "      }\n" +
          "      .result-legal .left .logo > svg {\n" +
          "        width: 100%;\n" +
          "      }\n" +
          "      .result-legal .right {\n" +
          "        text-align: right;\n" +
          "      }\n" +
          "      .result-legal .right a {\n" +
          "        color: #aeaeae;\n" +
          "        margin: 0 5px;\n" +
          "      }\n" +
          "    </style>\n" +
          "</head>\n" +
          "<body>\n" +
          "  <div id=\"main\">\n" +
          "    <div class=\"container\">\n" +
          "      <div class=\"result\">\n" +
          "        <div class=\"result-container\">\n" +
          "          <div class=\"result-header\">" + aa + "</div>\n" +
          "          <div class=\"result-body\">\n" +
              eleProductIcon +
          "            <div class=\"result-text\">\n" +
          "              <p>" + ab + "</p>\n" +
          "            </div>\n" +
          "          </div>\n" +
          "        </div>\n" +
          "        <div class=\"result-legal\">\n" +
          "          <div class=\"left\">\n" +
              eleCompanyLogo +
          "          </div>\n" +
          "          <div class=\"right\">\n" +
              eleHelpLink +
              eleLicenseLink +
          "          </div>\n" +
          "        </div>\n" +
          "      </div>\n" +
          "    </div>\n" +
          "  </div>\n" +
          "</body>\n" +
          "</html>";
    }
  
    internal void HandleRedirect(string aa, string ab)
    {
      // aa identifies the server connection and ab is the request target. A call from any thread
      // other than CurrentThread is queued and blocks until the owning thread has flushed the
      // queue; otherwise the request is handled here.
      if (CurrentThread != null && !((object)ThreadWaiter.GetCurrentThread() == (object)CurrentThread)) {
        redirectQueue.Enqueue(aa, ab);
        this.WaitForRedirectQueue();
      } else {
        string path = ab;
        string query = "";
        int indexOfQ = ab.IndexOf("?", System.StringComparison.Ordinal);
        // A ? at index 0 does not split the target; without a ? the whole target is the path.
        if (indexOfQ > 0) {
          path = ByteArrayHelper.Substring(ab, 0, indexOfQ);
          query = ByteArrayHelper.Substring(ab, indexOfQ + 1);
        }
        bool tokenFlow = false;
        ValueList toks = new ValueList();
        // Each & piece is split on =, and pieces without exactly two parts, such as a bare flag or
        // a=b=c, are skipped. Only the value is URL-decoded, so code=ab%2Fc gives code ab/c.
        this.Tokenize(query, "&", toks);
        // parameters is replaced by the redirect's fields, stored as reply fields.
        parameters.Clear();
        ValueList prop = new ValueList();
        for (int i = 0; i < toks.GetCount(); i++) {
          prop.Clear();
          Tokenize(toks.GetText(i), "=", prop);
          if (!(prop.GetCount() == 2)) {
            continue;
          }
  
          prop.InsertAt(1, ByteArrayHelper.UrlDecode(prop.GetText(1)));
          parameters.Add(new NameValuePair(prop.GetText(0), prop.GetText(1), false));
        }
        // For admin consent the tenant, consent flag and error fields are copied out; success
        // means admin_consent equals true.
        if (grantType == 4) {
          // If using admin consent flow, parse the needed parameters
          for (int i = 0; i < parameters.Count; i++) {
            string currentKey = ((NameValuePair)parameters[i]).GetName().ToLower(System.Globalization.CultureInfo.InvariantCulture);
            string currentValue = ((NameValuePair)parameters[i]).GetValue();
            if (currentKey.Equals("tenant")) {
              this.adminConsentTenant = currentValue;
            } else if (currentKey.Equals("admin_consent")) {
              tokenFlow = ByteArrayHelper.EqualsIgnoreCase(currentValue, "true");
              adminConsentGranted = tokenFlow;
            } else if (currentKey.Equals("error")) {
              adminConsentError = currentValue;
            } else if (currentKey.Equals("error_description")) {
              adminConsentErrorDescription = currentValue;
            }
          }
        }
        else if(UsesGrantType(1)) {
          // The implicit grant returns the token in the URL fragment, which browsers do not send
          // to the server. The first request therefore gets a page whose script re-sends the
          // fragment as a query to the resolver path. That reply is sent without closing the
          // connection or stopping the server.
          if (!path.Equals("/nsoftwareURLFragmentResolver")) {
            // Load the URL, it should parse and redirect to "/nsoftwareURLFragmentResolver"
  
            string htmlStr =
                "<!DOCTYPE html>\n" +
                "<html lang=\"en\">\n" +
                "    <HEAD>\n" +
                "      <script>\n" +
                "          window.onload = function(e) {\n" +
                "              var url = window.location.href\n" +
                "              var pos = url.indexOf('#')\n" +
                "              var para = url.substring(pos + 1)\n" +
                "              var getUrl = '" + (localServer.GetConnectionModeFlag() ? "https://" : "http://") + localServer.GetLocalHostName() + ":" + localServer.GetLocalPort().ToString() + "/nsoftwareURLFragmentResolver?' + para\n" +
                "              var http = new(this.XMLHttpRequest || ActiveXObject)('MSXML2.XMLHTTP.3.0');\n" +
                "              http.open('GET', getUrl, true);\n" +
                "              http.send(null);\n" +
                "          }\n" +
                "      </script>\n" +
                "    </HEAD>\n" +
          "    <body><h3 style='color:green;margin:30px'>OAuth Get Authorization Successful!</h3></body>\n" +
          "</HTML>";
  
            string resp = "HTTP/1.1 200 OK\r\n" +
                              "Content-Length: " + htmlStr.Length.ToString() + "\r\n" +
                              "Content-Type: text/html\r\n";
  
            resp += "\r\n" + htmlStr;
  
            localServer.SendBytes(aa, ByteArrayHelper.ToBytes(resp));
            return;
          }
          // After the resolver request the path is treated as /, so the success page is sent and
          // the server stops.
          path = "/";
          for (int i = 0; i < parameters.Count; i++) {
            string key = ((NameValuePair)parameters[i]).GetName().ToLower(System.Globalization.CultureInfo.InvariantCulture);
            string val = ((NameValuePair)parameters[i]).GetValue();
  
            if (key.Equals("access_token")) {
              SetLabel(val);
              tokenFlow = true;
            } else if (key.Equals("refresh_token")) {
              this.SetLocalCertName(val);
            } else if (key.Equals("token_type")) {
              this.SetSslServerCaCerts(val);
            } else if (key.Equals("expires_in")) {
              SetExpiresIn(val);
            } else if (key.Equals("code")) {
              // If the code parameter is returned, continue to get access_token
              // This is only used for OpenID Connect implicit flow
              ParseInt(val);
            }
          }
        } else {
          // Other flows need only the code; the first field named code, in any case, supplies it.
          for (int i = 0; i < parameters.Count; i++) {
            if (EqualsIgnoreCase(((NameValuePair)parameters[i]).GetName(), "code")) {
              authorizationCode = ((NameValuePair)parameters[i]).GetValue();
              tokenFlow = true;
              break;
            }
          }
        }
  
        bool exit = false; // Used to indicate whether to shutdown the embedded web server
  
        if (path != null) { //Path may be null if no path was present in the URL.
          // Any path other than / gets a 404 and leaves the server running, so a stray request
          // such as /favicon.ico does not end the flow.
          if (!path.Equals("/")) {
            exit = true;
          }
        }
  
        // Pages emptied by configuration changes are rebuilt here with the current texts, links
        // and images.
        if (successResponse.Length == 0) successResponse = BuildResponsePage(successHeading, successMessage);
        if (failedResponse.Length == 0) failedResponse = BuildResponsePage(this.failureHeading, this.failureMessage);
  
        string[] customHeader = new string[1];
        string[] customBody = new string[1];
  
        // Seting reply header, if none exist set this
        customHeader[0] = "Content-Type: text/html\r\n";
        // The success page is used when a code or token arrived or admin consent was granted, and
        // the failure page otherwise.
        customBody[0] = tokenFlow ? successResponse : failedResponse;
  
        if (exit) {
          // Not found
          customHeader[0] = "HTTP/1.1 404 Not Found\r\nConnection: Close\r\n";
          customBody[0] = "Not Found";
        }
        LogInfo("Redirecting to the embedded web server with the QueryString: " + query);
        // OnReturnUrl may replace the header and body through the one-element arrays before the
        // response is assembled.
        this.OnReturnUrl(path, query, customHeader, customBody);
        string header = customHeader[0];
  
        // A header without a status line gets 200 OK in front. A missing final CRLF and a missing
        // Content-Length are added, the length being the body's character count.
        if (!header.StartsWith("HTTP/", System.StringComparison.Ordinal)) {
          header = "HTTP/1.1 200 OK\r\n" + header;
        }
  
        if (!header.EndsWith("\r\n", System.StringComparison.Ordinal)) {
          header = header + "\r\n";
        }
  
        if (header.IndexOf("Content-Length", System.StringComparison.Ordinal) < 0) {
          header = header + "Content-Length: " + customBody[0].Length.ToString() + "\r\n";
        }
  
        header = header + "\r\n" + customBody[0];
  
        // Send the response and close the connection
        localServer.SendBytes(aa, ByteArrayHelper.GetBytes(header));
        localServer.Disconnect(aa);
        // Shutdown the WebServer if needed
        if (!exit) {
          // SetRunning(false) is the same call the browser wait loops make on cancel and timeout.
          localServer.SetRunning(false);
          localServer.GetSyncRoot();
        }
      }
    }
  
    public virtual void OnReturnUrl(string lPath, string query, string[] customHeader, string[] customBody)
    {
      // Each event below forwards to listener when one is set and is dropped otherwise.
      if (this.listener != null) this.listener.FireReturnURL(lPath, query, customHeader, customBody);
    }
    
    public virtual void OnLaunchBrowser(string[] sURL, string[] sLauncher)
    {
      if (this.listener != null) this.listener.FireLaunchBrowser(sURL, sLauncher);
    }
    
    public override void FireConnectedEvent(int StatusCode, string Description)
    {
      if (this.listener != null) this.listener.FireConnected(StatusCode, Description);
    }
    
    public override void FireLogEvent(string ConnectionEvent, int StatusCode, string Description, string ConnectionID)
    {
      // ConnectionID is not passed on to the listener.
      if (this.listener != null) this.listener.FireConnectionStatus(ConnectionEvent, StatusCode, Description);
    }
    
    public override void FireRedirectDecision(string Location, bool[] Accept)
    {
      if (this.listener != null) this.listener.FireRedirect(Location, Accept);
    }
    
    public override void FireDisconnectEvent(int StatusCode, string Description)
    {
      // The base handler runs before the listener is notified.
      base.FireDisconnectEvent(StatusCode, Description);
      if (this.listener != null) {
        this.listener.FireDisconnected(StatusCode, Description);
      }
    }
    
    public override void FireHeader(string Field, string Value)
    {
      if (this.listener != null) this.listener.FireHeader(Field, Value);
    }
    
    public override void FireCookie(string Name, string Value, string Expires, string Domain, string Path, bool Secure)
    {
      if (this.listener != null) this.listener.FireSetCookie(Name, Value, Expires, Domain, Path, Secure);
    }
    
    public override void FireStartTransfer(int Direction)
    {
      // Transfer events reach the listener only for Direction 1.
      if (Direction == 1) if (this.listener != null) this.listener.FireStartTransfer(Direction);
    }
    
    public override void FireTransfer(int Direction, long BytesTransferred, int PercentDone, byte[] Text)
    {
      if (Direction == 1) if (this.listener != null) this.listener.FireTransfer(Direction, BytesTransferred, PercentDone, Text);
    }
    
    public override void FireEndTransfer(int Direction)
    {
      if (Direction == 1) if (this.listener != null) this.listener.FireEndTransfer(Direction);
    }
    
    public override void FireError(int ErrorCode, string Description)
    {
      if (this.listener != null) this.listener.FireError(ErrorCode, Description);
    }
    
    public override void FireStatusLine(string HttpVersion, int StatusCode, string Description)
    {
      if (this.listener != null) this.listener.FireStatus(HttpVersion, StatusCode, Description);
    }
    
    public override void FireLog(int LogLevel, string Message, string LogType)
    {
      if (this.listener != null) {
        this.listener.FireLog(LogLevel, Message, LogType);
      }
    }
  }
}
