/*
 * Wraps AsyncOAuthClient so that OAuth settings live in an AuthorizationRequest2 and are copied
 * into the base client only when ObtainTokenAsync2 fetches a token. After the fetch, three values
 * are copied back, so the request object stays current between calls. GetPropertyAsync maps named
 * OAuth* settings onto base-client members or onto local fields, and passes any other name to
 * base.SendRequestAsync. Reset and StartAsync restore the same defaults, and ConfigureCredentials
 * calls Reset, so any of the three wipes earlier token state. Log, error and SSL events go to the
 * HttpSession given at construction, each with an "[OAuth] " prefix.
 */
using System;
using System.Threading.Tasks;
using CloudStorage2;

namespace CloudStorage2 {
  internal sealed class OAuthSession : AsyncOAuthClient {
    public OAuthSession(object sender, object fw, object msgs)
        : base(sender, fw) {
      // The third argument is kept only when it is an HttpSession. Otherwise session stays null
      // and the three Fire* overrides drop every event.
      if (msgs is HttpSession) {
        session = ((HttpSession)msgs);
      }
      accessToken = "";
      request = new AuthorizationRequest2(this);
      autoRefresh = true;
    }

    public void ConfigureCredentials(string cId, string cs, string ru) {
      // Reset runs first, so configuring credentials also clears the cached token and all earlier
      // request values. The three arguments then land in tenant, realm and scope, in that order.
      Reset();
      request.SetTenant(cId);
      request.SetRealm(cs);
      request.SetScope(ru);
    }

    /// <summary>
    /// This is true when the request holds a client id, according to the StringUtil.IsEmpty test on it.
    /// </summary>
    public bool GetStatusKind() {
      return !StringUtil.IsEmpty(request.GetClientId());
    }

    public bool GetPostData() {
      return autoRefresh;
    }

    /// <summary>
    /// Returns the cached token. After a successful ObtainTokenAsync2 it carries the "Bearer "
    /// prefix; after Reset or StartAsync it is empty.
    /// </summary>
    public string GrantType() {
      return accessToken;
    }

    public AuthorizationRequest2 GrantPhase() {
      return request;
    }

    public override async Task StartAsync() {
      request.Reset();
      autoRefresh = true;
      forcePrompt = false;
      accessToken = "";
      // The PKCE calls come after the base call, so these values win over any the base start may
      // set. Reset keeps the same order.
      await base.StartAsync();
      this.UsePkce(true);

      this.PkceMethod(2);
    }

    public override void Reset() {
      request.Reset();
      autoRefresh = true;
      forcePrompt = false;
      accessToken = "";
      base.Reset();
      this.UsePkce(true);

      this.PkceMethod(2);
    }

    public async Task ObtainTokenAsync2(bool rT) {
      // Offline access is requested in one of three ways, chosen by access type. Type 0 adds a
      // token_access_type entry and type 1 adds an access_type entry. Type 2 edits the scope
      // instead, and any other type adds nothing.
      if (request.IsOfflineRequested()) {
        int accessType = request.GetAccessType();
        if (accessType == 0) {
          await SetEntryValueAsync("token_access_type", "offline");
        }
        else if (accessType == 1) {
          await SetEntryValueAsync("access_type", "offline");
        }
        else if (accessType == 2) {
          string includes = request.GetScope();
          // Contains is a substring test, so a scope already holding "offline_access" anywhere is
          // left alone. For example, "files.read" becomes "offline_access files.read".
          if (!includes.Contains("offline_access")) {
            includes = "offline_access " + includes;
            request.SetScope(includes);
          }
        }
      }

      // Each request value is pushed into a base setter before the token is fetched, paired
      // exactly as written. For example, the redirect URI goes to UserName and the nonce to
      // Password.
      AutoRefresh(rT);
      UserName(request.GetRedirectUri());
      Scope(request.GetScope());
      ClientId(request.GetClientId());
      ClientSecret(request.GetState());
      GrantPhase(request.GetProfile());
      GrantType(request.GetPrompt());
      AccessToken(request.GetLoginHint());
      RefreshToken(request.GetApiResource());
      AuthUri(request.GetTenant());
      TokenUri(request.GetRealm());
      Password(request.GetNonce());

      try {
        // If GetTokenAsync throws, the assignment never happens and accessToken keeps its previous
        // value.
        accessToken = await GetTokenAsync(forcePrompt);
      }
      catch (CodecException exception) {
        // Only when rT is false is error 816 replaced by a 701 "not set or expired" error. Every
        // other failure, and 816 with rT true, is rethrown as caught.
        if (!rT && exception.GetCode() == 816) {
          throw new CodecException(701, "Access token is not set or expired.");
        }
        else {
          throw exception;
        }
      }

      // The ordinal check stops the prefix from being doubled. "abc" becomes "Bearer abc", "Bearer
      // abc" is left as it is, and an empty token becomes "Bearer ".
      if (!accessToken.StartsWith("Bearer ", StringComparison.Ordinal)) {
        accessToken = "Bearer " + accessToken;
      }

      // These three copies reverse part of the mapping above. Values the base client holds after
      // the fetch are kept in the request for the next call.
      request.SetNonce(base.Password());
      request.SetRedirectUri(UserName());
      request.SetLoginHint(AccessToken());
    }

    public bool ShouldForwardProperty(ApiRequest line) {
      // The names tested here are the ones GetPropertyAsync has its own branches for. Any other
      // name goes to the base client.
      if ((line.NameEquals("OAuthAccessTokenExpiration")) || (line.NameEquals("OAuthAuthorizationTokenType")) || (line.NameEquals("OAuthAutomaticRefresh")) || (line.NameEquals("OAuthBrowserResponseTimeout")) || (line.NameEquals("OAuthIncludeEmptyRedirectURI")) || (line.NameEquals("OAuthJWTPayload")) || (line.NameEquals("OAuthJWTXPath")) || (line.NameEquals("OAuthJWTXText")) || (line.NameEquals("OAuthJWTXChildCount")) || (line.NameEquals("OAuthJWTXChildName")) || (line.NameEquals("OAuthJWTXChildXText")) || (line.NameEquals("OAuthJWTXElement")) || (line.NameEquals("OAuthJWTXParent")) || (line.NameEquals("OAuthJWTXSubTree")) || (line.NameEquals("OAuthParamCount")) || (line.NameEquals("OAuthParamName")) || (line.NameEquals("OAuthParamValue")) || (line.NameEquals("OAuthPasswordGrantUsername")) || (line.NameEquals("OAuthPKCEChallengeEncoding")) || (line.NameEquals("OAuthReUseWebServer")) || (line.NameEquals("OAuthUsePKCE")) || (line.NameEquals("OAuthWebServerFailedResponse")) || (line.NameEquals("OAuthWebServerHost")) || (line.NameEquals("OAuthWebServerPort")) || (line.NameEquals("OAuthWebServerResponse")) || (line.NameEquals("OAuthWebServerCertStore")) || (line.NameEquals("OAuthWebServerCertStorePassword")) || (line.NameEquals("OAuthWebServerCertStoreType")) || (line.NameEquals("OAuthWebServerCertSubject")) || (line.NameEquals("OAuthWebServerSSLEnabled")) || (line.NameEquals("OAuthWebServerActive")) || (line.NameEquals("OAuthSSLProvider")) || (line.NameEquals("OAuthTransferredRequest"))) {
        return true;
      }

      return false;
    }

    public async Task<string> GetPropertyAsync(ApiRequest line) {
      // Each branch either reads, when the line asks for a value, and returns it as text, or
      // writes and returns "".
      string retVal;
      // This name is read-only here. A write falls through to the final else and goes to
      // base.SendRequestAsync.
      if (line.NameEquals("OAuthAccessTokenExpiration") && line.AsksForValue()) {
        retVal = PollIntervalMs().ToString();
      }
      else if (line.NameEquals("OAuthAuthorizationTokenType")) {
        if (line.AsksForValue()) {
          retVal = TokenTypeName();
        }
        else {
          SetTokenType(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthAutomaticRefresh")) {
        if (line.AsksForValue()) {
          // Bools are rendered as "True" or "False", the same way in every branch.
          retVal = autoRefresh ? "True" : "False";
        }
        else {
          autoRefresh = line.ValueAsBool();
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthBrowserResponseTimeout")) {
        if (line.AsksForValue()) {
          retVal = PendingStep().ToString();
        }
        else {
          PendingStep(line.ValueAsInt());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthIncludeEmptyRedirectURI")) {
        if (line.AsksForValue()) {
          retVal = CloseWindow() ? "True" : "False";
        }
        else {
          CloseWindow(line.ValueAsBool());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTPayload")) {
        if (line.AsksForValue()) {
          retVal = LastResponse();
        }
        else {
          // For the JWT names other than JWTXPath, a write is ignored and returns "".
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXPath")) {
        if (line.AsksForValue()) {
          retVal = CurrentKey();
        }
        else {
          // Writing the path moves the current position that the other JWTX reads report from.
          NavigateTo(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXText")) {
        if (line.AsksForValue()) {
          retVal = CurrentPath();
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXChildCount")) {
        if (line.AsksForValue()) {
          retVal = ChildCount().ToString();
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXChildName")) {
        if (line.AsksForValue()) {
          int i;
          i = line.TargetIndex();
          // An index outside 0..ChildCount-1 returns "" instead of failing. With 3 children, index
          // 3 gives "".
          if ((i >= 0 && i < ChildCount())) {
            retVal = GetChildName(i);
          }
          else {
            retVal = "";
          }
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXChildXText")) {
        if (line.AsksForValue()) {
          int i;
          i = line.TargetIndex();
          if ((i >= 0 && i < ChildCount())) {
            retVal = GetChildValue(i);
          }
          else {
            retVal = "";
          }
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXElement")) {
        if (line.AsksForValue()) {
          retVal = CurrentText();
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXParent")) {
        if (line.AsksForValue()) {
          retVal = CurrentType();
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthJWTXSubTree")) {
        if (line.AsksForValue()) {
          retVal = CurrentNamespace();
        }
        else {
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthParamCount")) {
        if (line.AsksForValue()) {
          retVal = HeaderEntries().Count.ToString();
        }
        else {
          int newCount;
          newCount = line.ValueAsInt();
          // The list only ever grows. If the count is 2 and newCount is 5, three empty pairs are
          // added. A newCount of 1, 0 or a negative value leaves the list unchanged.
          while (newCount > 0 && HeaderEntries().Count < newCount) {
            HeaderEntries().Add(new StringPair());
          }

          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthParamName")) {
        int i;
        i = line.TargetIndex();
        // The bounds check covers both reading and writing, so a write to an out-of-range index is
        // dropped and returns "".
        if (i < 0 || i >= HeaderEntries().Count) {
          retVal = "";
        }
        else if (line.AsksForValue()) {
          retVal = ((StringPair)HeaderEntries()[i]).GetFirst();
        }
        else {
          ((StringPair)HeaderEntries()[i]).SetFirst(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthParamValue")) {
        int i;
        i = line.TargetIndex();
        if (i < 0 || i >= HeaderEntries().Count) {
          retVal = "";
        }
        else if (line.AsksForValue()) {
          retVal = ((StringPair)HeaderEntries()[i]).GetSecond();
        }
        else {
          ((StringPair)HeaderEntries()[i]).SetSecond(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthPasswordGrantUsername")) {
        if (line.AsksForValue()) {
          retVal = CustomHeader();
        }
        else {
          CustomHeader(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthPKCEChallengeEncoding")) {
        if (line.AsksForValue()) {
          retVal = PkceMethod().ToString();
        }
        else {
          PkceMethod(line.ValueAsInt());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthReUseWebServer")) {
        if (line.AsksForValue()) {
          retVal = SslVerify() ? "True" : "False";
        }
        else {
          SslVerify(line.ValueAsBool());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthUsePKCE")) {
        if (line.AsksForValue()) {
          retVal = UsePkce() ? "True" : "False";
        }
        else {
          UsePkce(line.ValueAsBool());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerFailedResponse")) {
        if (line.AsksForValue()) {
          retVal = FailurePage();
        }
        else {
          FailurePage(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerHost")) {
        if (line.AsksForValue()) {
          retVal = RedirectHost();
        }
        else {
          RedirectHost(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerPort")) {
        if (line.AsksForValue()) {
          retVal = ConnectionRetries().ToString();
        }
        else {
          SetConnectionTimeout(line.ValueAsInt());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerResponse")) {
        if (line.AsksForValue()) {
          retVal = SuccessPage();
        }
        else {
          SuccessPage(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerCertStore")) {
        if (line.AsksForValue()) {
          // The cert store is held as UTF-8 bytes and is decoded back to text when read.
          retVal = StringUtil.DecodeUtf8Bytes(certStore);
        }
        else {
          certStore = StringUtil.Utf8Bytes(line.ValueText());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerCertStorePassword")) {
        if (line.AsksForValue()) {
          retVal = certStorePassword;
        }
        else {
          certStorePassword = line.ValueText();
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerCertStoreType")) {
        if (line.AsksForValue()) {
          retVal = certStoreType.ToString();
        }
        else {
          certStoreType = line.ValueAsInt();
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerCertSubject")) {
        if (line.AsksForValue()) {
          retVal = certSubject;
        }
        else {
          certSubject = line.ValueText();
          // The certificate is built only when the subject is set, from the store type, store and
          // password held at that moment. Those three must be set before the subject, and changing
          // them later does not rebuild it.
          SetConnectionKey(new Certificate2(certStoreType, certStore, certStorePassword, certSubject));
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerSSLEnabled")) {
        if (line.AsksForValue()) {
          retVal = IsConnectionOpen() ? "True" : "False";
        }
        else {
          SetPipelining(line.ValueAsBool());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthWebServerActive")) {
        if (line.AsksForValue()) {
          retVal = IsTransportReady() ? "True" : "False";
        }
        else {
          // True awaits ConnectAsync and false awaits InitializeAsync. Either way the branch
          // returns "".
          if (line.ValueAsBool()) {
            await ConnectAsync();
          }
          else {
            await InitializeAsync();
          }

          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthSSLProvider")) {
        if (line.AsksForValue()) {
          retVal = CurrentSslProvider().ToString();
        }
        else {
          UseSslProvider(line.ValueAsInt());
          retVal = "";
        }
      }
      else if (line.NameEquals("OAuthTransferredRequest")) {
        if (line.AsksForValue()) {
          // A null transferred request is reported as "".
          retVal = GetTransferredRequest() ?? "";
        }
        else {
          // Cookies are enabled only for the value "On" in any letter case. Any other text
          // disables them.
          EnableCookies(StringUtil.EqualsNoCase(line.ValueText(), "On"));
          retVal = "";
        }
      }
      else {
        // Names without a branch here, and writes to OAuthAccessTokenExpiration, are handled by
        // the base client.
        retVal = await base.SendRequestAsync(line);
      }

      return retVal;
    }

    public override void FireLog(int id, string message, string producer) {
      // Events are relayed only when the constructor received an HttpSession.
      if (session != null) {
        session.FireLog(id, "[OAuth] " + message, producer);
      }
    }

    public override void FireError(int id, string message) {
      if (session != null) {
        session.FireError(id, "[OAuth] " + message);
      }
    }

    public override void FireSSLStatus(string message) {
      if (session != null) {
        session.FireSSLStatus("[OAuth] " + message);
      }
    }

    /// <summary>
    /// Stays null unless the constructor was given an HttpSession.
    /// </summary>
    private HttpSession session;
    private AuthorizationRequest2 request;
    /// <summary>
    /// Holds the last token from ObtainTokenAsync2, or "" after Reset, StartAsync or construction.
    /// </summary>
    private string accessToken;
    private bool autoRefresh = true;
    /// <summary>
    /// Passed to GetTokenAsync. Within this class it is only ever set to false.
    /// </summary>
    private bool forcePrompt = false;
    /// <summary>
    /// This field and the three below are used only to build the certificate when
    /// OAuthWebServerCertSubject is written.
    /// </summary>
    private int certStoreType = 0;
    private byte[] certStore = CryptoProviderBase.emptyBytes;
    private string certStorePassword = "";
    private string certSubject = "";
  }
}
