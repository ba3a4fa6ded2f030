/*
 * Holds the settings and working state of an OAuth client built on HttpSession: client
 * credentials, endpoints, tokens, headers, PKCE and JWT signing options. The constructor also
 * creates an embedded web server, a request queue and two JSON cursors. The constructor builds the
 * success and failure pages, then ResetState7 clears the per-session fields. Credentials and
 * endpoints come from the setters or from ServiceAccountJson, which imports a service-account
 * document. BuildJwtAssertion assembles a signed header.claims.signature token from the key,
 * issuer and audience fields, using the small JSON writer helpers and SignPayload.
 * GenerateCodeVerifier fills pkceVerifier and returns a matching challenge.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Web;

using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;

namespace CloudStorage2
{
	internal partial class AsyncOAuthClient : HttpSession
	{
		
		private string userName;
		
		private string password;
		
		private string scope;
		
		private string pendingCode;
		
		private string clientId;
		
		private string clientSecret;
		
		private string accessToken;
		
		private string refreshToken;
		
		private string authUri;
		
		private string tokenUri;
		/// <summary>
		/// jsonCursor serves ResolvePath lookups and responseCursor serves the Current*, NavigateTo
		/// and child accessors; both are created in the constructor.
		/// </summary>
		private JsonCursor jsonCursor;
		private JsonCursor responseCursor;
		private IFullEvents events = null;
		private bool redirectEnabled = true;
		private string customHeader = "";
		/// <summary>
		/// IsGrantPhaseMatch treats phases 0 and 3 as matching; the setter accepts any value.
		/// </summary>
		private int grantPhase = 0;
		/// <summary>
		/// Holds StringPair entries; SetHeader stores names in lower case, and lookups go through
		/// FindEntryIndex or FindHeader.
		/// </summary>
		private ObjectList2 headerEntries = new ObjectList2();
		private EmbeddedWebServer connection = null;
		private RequestQueue poller = null;
		private bool sslVerify = true;
		private bool autoRefresh = true;
		private string redirectHost = "localhost";
		/// <summary>
		/// 0 means Bearer and 1 means MAC, as mapped by SetTokenType and TokenTypeName.
		/// </summary>
		private int tokenTypeCode = 0;
		private string successPage = "";
		private string failurePage = "";
		private int retryCount = 5;
		private int pollIntervalMs = 1000;
		private int pendingStep = 0;
		private long startTicks = 0L;
		private bool isCancelled = false;
		/// <summary>
		/// Kept within 0 to 4 by the GrantType setter; ResetState7 returns it to 0.
		/// </summary>
		private int grantType = 0;
		private string oauthState = "";
		private string responseBody = "";
		private string idToken = "";
		private ObjectList2 scopeEntries = new ObjectList2();
		private ObjectList2 extraEntries = new ObjectList2();
		private string lastResponse = "";
		/// <summary>
		/// Passed with privateKeyPem, privateKeyPassword and keyUsage to the Certificate2
		/// constructor; ServiceAccountJson sets it to 7 when the document holds a private key.
		/// </summary>
		private int keyFormat = 0;
		private string privateKeyPem = "";
		private string privateKeyPassword = "";
		private string keyUsage = "*";
		private string state2 = "";
		private string clientEmail = "";
		private string tokenAudience = "";
		private string signingAlgorithm = "";
		/// <summary>
		/// Added to the issue time to give the JWT exp claim.
		/// </summary>
		private int tokenLifetimeSeconds = 3600;
		private string serviceAccountJson = "";
		/// <summary>
		/// When 1, BuildJwtAssertion falls back to clientId for issuer and subject and adds an x5t
		/// header taken from the key's certificate.
		/// </summary>
		private int signingMode = 0;
		/// <summary>
		/// paramNames and paramValues are parallel lists: the value for paramNames[i] sits at
		/// paramValues[i], which SetResource keeps aligned.
		/// </summary>
		private StringList paramNames = new StringList();
		private StringList paramValues = new StringList();
		private string lastError = "";
		private string redirectLocation = "";
		private string state = "";
		private string oauthCode = "";
		private string tokenSecret = "";
		private bool useTls = false;
		private string userCode = "";
		private string verificationUrl = "";
		private bool closeWindow = true;
		private bool isAuthorized = false;
		private bool hasScope = true;
		private int pendingRequests = 0;
		/// <summary>
		/// The UsePkce setter chooses only 0 or 2, while PkceMethod can store any value;
		/// GenerateCodeVerifier reads it to pick the challenge.
		/// </summary>
		private int pkceMethod = 0;
		private string pkceVerifier = "";
		private string tokenFile = "";
		private bool isComplete = false;
		private IList<string> allowedHosts = new List<string>();
		private IList<string> blockedHosts = new List<string>();
		private string deviceGrantType = "http://oauth.net/grant_type/device/1.0";
		private bool fetchUserInfo = true;
		private bool validateIdToken = true;
		private string successTitle = "";
		private string successBody = "";
		private string failureTitle = "";
		private string failureBody = "";
		private string userInfoPath = "";
		private string deviceVerifyUrl = "";
		private string revokeUrl = "";
		private string serviceUrl = "";
		private string redirectPath = "";
		private string loginHint = "";
		private bool isDisposed = false;
		
		/// <summary>
		/// Events are wired only when the owner implements IFullEvents, so events stays null
		/// otherwise. The result pages are built synchronously before ResetState7, which does not
		/// touch them, so they survive resets. clientId, clientSecret, authUri and tokenUri are not
		/// set here and stay null until assigned.
		/// </summary>
		public AsyncOAuthClient(object owner, object context) : base(owner, context)
		{
			if (owner is IFullEvents) {
				events = (IFullEvents)owner;
			}
			
			this.connection = new EmbeddedWebServer(this, context);
			poller = new RequestQueue(this, context);
			jsonCursor = new JsonCursor(this, context);
			responseCursor = new JsonCursor(this, context);
			
			SetFollowRedirects(1);
			
			
			this.successTitle = "Authorization Successful";
			this.successBody = "Access to your account was successfully authorized. You may now close this window.";
			failureTitle = "Authorization Failed";
			failureBody = "Access to your account could not be authorized. Please check your user and connection details and try again.";
			
			successPage = TaskHelper.AwaitResult<string>(GetResultPageAsync(this.successTitle, this.successBody));
			failurePage = TaskHelper.AwaitResult<string>(GetResultPageAsync(failureTitle, failureBody));
			
			ResetState7();
		}
		
		
		
		
		public string UserName()
		{
			return userName;
		}
		
		public void UserName(string value) {
			userName = value;
		}
		
		public int PollInterval() {
			return this.PollIntervalMs();
		}
		
		public string Password()
		{
			return password;
		}
		
		public void Password(string value) {
			password = value;
		}
		
		public string Scope()
		{
			return scope;
		}
		
		public void Scope(string value) {
			scope = value;
		}
		
		public string ClientId()
		{
			return clientId;
		}
		
		public void ClientId(string value) {
			clientId = value;
		}
		
		public int GrantPhase()
		{
			return grantPhase;
		}
		
		public void GrantPhase(int value) {
			grantPhase = value;
		}
		
		public string CodeVerifier()
		{
			return this.pkceVerifier;
		}
		
		public void CodeVerifier(string value) {
			this.pkceVerifier = value;
		}
		
		public string ClientSecret()
		{
			return clientSecret;
		}
		
		public void ClientSecret(string value) {
			clientSecret = value;
		}
		
		
		public virtual int GrantType()
		{
			return grantType;
		}
		
		/// <summary>
		/// Out-of-range input falls back to 0, so GrantType(7) or GrantType(-1) both leave
		/// grantType at 0.
		/// </summary>
		public virtual void GrantType(int value) {
			grantType = value;
			
			if (grantType < 0 || grantType > 4) grantType = 0;
		}
		
		
		public ObjectList2 HeaderEntries()
		{
			return headerEntries;
		}
		
		
		public string AccessToken()
		{
			return accessToken;
		}
		
		public void AccessToken(string value) {
			accessToken = value;
		}
		
		public string RefreshToken()
		{
			return refreshToken;
		}
		
		public void RefreshToken(string value) {
			refreshToken = value;
		}
		
		public string AuthUri()
		{
			return authUri;
		}
		
		public void AuthUri(string value) {
			authUri = value;
		}
		
		public string TokenUri()
		{
			return tokenUri;
		}
		
		public void TokenUri(string value) {
			tokenUri = value;
		}
		
		/// <summary>
		/// Matching ignores case, so "Bearer" and "BEARER" both give 0; any other name leaves
		/// tokenTypeCode unchanged.
		/// </summary>
		public void SetTokenType(string value) {
			value = value.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			
			if (value.Equals("bearer")) {
				tokenTypeCode = 0;
			} else if (value.Equals("mac")) {
				tokenTypeCode = 1;
			}
		}
		
		public string TokenTypeName()
		{
			switch (tokenTypeCode) {
				case 0: return "Bearer";
				case 1: return "MAC";
				default: return "Unknown";
			}
		}
		
		public int PollIntervalMs()
		{
			return pollIntervalMs;
		}
		
		/// <summary>
		/// A null or empty value leaves pollIntervalMs at its current value, which starts at 1000.
		/// </summary>
		private void SetPollInterval(string value) {
			if (!IsNullOrEmpty(value)) {
				pollIntervalMs = ParseInt(value);
			}
		}
		
		public string ServiceAccountJson()
		{
			return this.serviceAccountJson;
		}
		
		/// <summary>
		/// The value is kept as given, then read either as file contents or as JSON text, depending
		/// on parser.G(). Each key found with a non-empty value overwrites its field; keys that are
		/// missing or empty leave the current fields as they were. An exception during reading or
		/// parsing is caught and ends the import, so fields assigned before it keep their new
		/// values.
		/// </summary>
		public void ServiceAccountJson(string value) {
			this.serviceAccountJson = value;
			string json = value;
			FileChunkReader reader = null;
			try {
				LocalFileInfo parser = new LocalFileInfo(json);
				JsonCursor cursor;
				string keyValue, emailValue, idValue, tokenUriValue, authUriValue;
				if (parser.G()) {
					reader = new FileChunkReader(parser);
					byte[] data = new byte[reader.AvailableCount()];
					reader.ReadFully(data, 0, data.Length);
					json = StringUtil.Utf8Text(data);
				}
				// A separate cursor is used, so importing does not move jsonCursor or
				// responseCursor.
				cursor = new JsonCursor(null, new object());
				cursor.SetBuildDomOption(true);
				cursor.SetQuotedEscapesOption(true);
				cursor.FeedText(json);
				keyValue = ReadJsonString(cursor, "/json/private_key");
				if (keyValue.Length > 0) {
					privateKeyPem = keyValue;
					// A key found here also resets the password to empty and the usage to "*",
					// replacing any earlier key settings.
					keyFormat = 7;
					privateKeyPassword = "";
					keyUsage = "*";
				}
				emailValue = ReadJsonString(cursor, "/json/client_email");
				if (emailValue.Length > 0) {
					clientEmail = emailValue;
				}
				idValue = ReadJsonString(cursor, "/json/client_id");
				if (idValue.Length > 0) {
					clientId = idValue;
				}
				tokenUriValue = ReadJsonString(cursor, "/json/token_uri");
				if (tokenUriValue.Length > 0) {
					// The token endpoint doubles as the JWT aud claim that BuildJwtAssertion
					// writes.
					tokenUri = tokenUriValue;
					tokenAudience = tokenUriValue;
				}
				authUriValue = ReadJsonString(cursor, "/json/auth_uri");
				if (authUriValue.Length > 0) {
					authUri = authUriValue;
				}
			} catch (Exception) {
			} finally {
				// Closing is attempted whether or not parsing succeeded, and close errors are
				// caught so they cannot replace the outcome of the import.
				if (reader != null) {
					
					try {
						reader.CloseContent();
					} catch (Exception) {}
					reader = null;
				}
			}
		}
		
		public bool IsConnectionOpen()
		{
			return this.connection.IsSecurityModeSet();
		}
		
		public void SetPipelining(bool value) {
			this.connection.SetSecurityModeFlag(value);
		}
		
		public int ConnectionRetries()
		{
			return this.connection.GetLocalPort();
		}
		
		public void SetConnectionTimeout(int value) {
			this.connection.SetLocalPort(value);
		}
		
		public Certificate2 ConnectionKey()
		{
			return this.connection.GetSigningCertificate();
		}
		
		public void SetConnectionKey(Certificate2 value) {
			this.connection.SetSigningCertificate(value);
		}
		
		public void SetOauthState(string value) {
			oauthState = value;
		}
		
		public virtual string ResponseBody3()
		{
			return responseBody;
		}
		
		public virtual void ResponseBody2(string value) {
			responseBody = value;
		}
		
		public bool HasScope()
		{
			return hasScope;
		}
		
		public string SuccessPage()
		{
			return successPage;
		}
		
		public void SuccessPage(string value) {
			successPage = value;
		}
		
		public string FailurePage()
		{
			return failurePage;
		}
		
		public void FailurePage(string value) {
			failurePage = value;
		}
		
		
		/// <summary>
		/// True for any nonzero method, including 1, which only PkceMethod can set.
		/// </summary>
		public bool UsePkce()
		{
			return pkceMethod != 0;
		}
		
		public void UsePkce(bool value) {
			pkceMethod = (value ? 2 : 0);
		}
		
		protected internal int PendingStep()
		{
			return pendingStep;
		}
		
		protected internal void PendingStep(int value) {
			pendingStep = value;
		}
		
		protected internal bool CloseWindow()
		{
			return closeWindow;
		}
		
		protected internal void CloseWindow(bool value) {
			closeWindow = value;
		}
		
		protected internal string LastResponse()
		{
			return lastResponse;
		}
		
		/// <summary>
		/// These accessors read from responseCursor, so they reflect whichever node NavigateTo last
		/// selected there.
		/// </summary>
		protected internal string CurrentPath()
		{
			return responseCursor.SelectedNodeValue();
		}
		
		protected internal string CurrentKey()
		{
			return responseCursor.SelectedPath();
		}
		
		protected internal void NavigateTo(string path) {
			responseCursor.MoveToNode(path);
		}
		
		protected internal int ChildCount()
		{
			return responseCursor.SelectedCount();
		}
		
		protected internal string GetChildName(int index)
		{
			return ((JsonNode)responseCursor.SelectedNodeInfo()[index]).R();
		}
		
		protected internal string GetChildValue(int index)
		{
			return ((JsonNode)responseCursor.SelectedNodeInfo()[index]).Z();
		}
		
		protected internal string CurrentText()
		{
			return responseCursor.CapturedContainer();
		}
		
		protected internal string CurrentType()
		{
			return responseCursor.SelectedParentName();
		}
		
		protected internal string CurrentNamespace()
		{
			return responseCursor.SelectedText();
		}
		
		protected internal string CustomHeader()
		{
			return customHeader;
		}
		
		protected internal void CustomHeader(string value) {
			customHeader = value;
		}
		
		protected internal int PkceMethod()
		{
			return pkceMethod;
		}
		
		protected internal void PkceMethod(int value) {
			pkceMethod = value;
		}
		
		protected internal bool SslVerify()
		{
			return sslVerify;
		}
		
		protected internal void SslVerify(bool value) {
			sslVerify = value;
		}
		
		protected internal string RedirectHost()
		{
			return redirectHost;
		}
		
		protected internal void RedirectHost(string value) {
			redirectHost = value;
		}
		
		protected internal bool IsTransportReady()
		{
			return ((TcpServerBase)this.connection).GetWriteTimeout();
		}
		
		
		/// <summary>
		/// Compares names without regard to case and ignores each entry's enabled flag, returning
		/// the first match or an empty string.
		/// </summary>
		public string FindHeader(string name)
		{
			for (int i = 0; i < headerEntries.Count; i++) {
				StringPair entry = (StringPair)headerEntries[i];
				if (StringUtil.EqualsNoCase(entry.GetFirst(), name)) {
					return entry.GetSecond();
				}
			}
			return "";
		}
		
		/// <summary>
		/// Clears session state and restores defaults such as RS256, a 3600-second token lifetime
		/// and grant type 0. It leaves the client id, secret, endpoints, result pages, poll
		/// interval and token type untouched.
		/// </summary>
		private void ResetState7()
		{
			userName = "";
			password = "";
			scope = "";
			pendingCode = "";
			redirectEnabled = true;
			headerEntries.Clear();
			accessToken = "";
			refreshToken = "";
			
			
			isCancelled = false;
			pendingStep = 0;
			startTicks = 0L;
			
			scopeEntries.Clear();
			extraEntries.Clear();
			
			idToken = "https://www.googleapis.com/oauth2/v1/tokeninfo";
			deviceGrantType = "http://oauth.net/grant_type/device/1.0";
			validateIdToken = true;
			privateKeyPem = "";
			keyFormat = 0;
			privateKeyPassword = "";
			keyUsage = "*";
			this.state2 = "";
			clientEmail = "";
			tokenAudience = "";
			tokenLifetimeSeconds = 3600;
			signingAlgorithm = "RS256";
			lastResponse = "";
			lastError = "";
			signingMode = 0;
			paramNames.Reset();
			paramValues.Reset();
			this.redirectLocation = "";
			state = "";
			this.oauthCode = "";
			
			grantType = 0;
			oauthState = "";
			responseBody = "";
			isAuthorized = false;
			hasScope = true;
			fetchUserInfo = true;
			autoRefresh = true;
			
			
			
			pkceMethod = 0;
			this.pkceVerifier = "";
			this.tokenFile = "";
			allowedHosts.Clear();
			blockedHosts.Clear();
		}
		
		/// <summary>
		/// True only when value equals grantType and grantPhase is 0 or 3; with grantType 2 and
		/// phase 3, value 2 gives true and value 1 gives false.
		/// </summary>
		private bool IsGrantPhaseMatch(int value)
		{
			return value == grantType && (grantPhase == 0 || grantPhase == 3);
		}
		
		private static bool IsNullOrEmpty(string value)
		{
			return value == null || !(value.Length > 0);
		}
		
		/// <summary>
		/// Either argument null or empty gives false, so two empty strings do not count as equal.
		/// </summary>
		private static bool EqualsIgnoreCase(string first, string second)
		{
			if (IsNullOrEmpty(first) || IsNullOrEmpty(second)) {
				return false;
			}
			return first.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals(second.ToLower(System.Globalization.CultureInfo.InvariantCulture));
		}
		
		
		
		/// <summary>
		/// Looks only at entries whose enabled flag is false, unlike SetHeader and AddEntry, which
		/// look at enabled ones.
		/// </summary>
		private string GetHeaderValue(string name)
		{
			int index = FindEntryIndex(name, false);
			if (index < 0) return ""; else {
				StringPair entry = (StringPair)headerEntries[index];
				return entry.GetSecond();
			}
		}
		
		/// <summary>
		/// The name is lowered before comparing, but stored names are compared exactly, so a match
		/// depends on entries having been stored in lower case, as SetHeader does. Returns -1 when
		/// no entry has both the name and the requested enabled flag.
		/// </summary>
		private int FindEntryIndex(string name, bool enabled) {
			name = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			for (int i = 0; i < headerEntries.Count; i++) {
				StringPair entry = (StringPair)headerEntries[i];
				if (entry.GetEnabled() == enabled && entry.GetFirst().Equals(name)) {
					return i;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Adds a pair only when no enabled entry with that name exists and the value is non-empty;
		/// an existing entry is never overwritten here.
		/// </summary>
		private void AddEntry(string name, string value) {
			if (FindEntryIndex(name, true) < 0 && !IsNullOrEmpty(value)) {
				headerEntries.Add(new StringPair(name, value));
			}
		}
		
		/// <summary>
		/// Unix systems with both /Applications and /System directories count as macOS, other Unix
		/// systems as Linux, and everything else as Windows.
		/// </summary>
		private static string GetBrowserCommand()
		{
			string platform = "win";
			if (System.Environment.OSVersion.Platform == PlatformID.Unix) {
				if (Directory.Exists("/Applications") && Directory.Exists("/System")) platform = "mac"; else platform = "linux";
			}
			if (!(platform.IndexOf("win", StringComparison.Ordinal) < 0)) {
				return "cmd.exe /C start";
			} else if (!(platform.IndexOf("mac", StringComparison.Ordinal) < 0)) {
				return "open";
			} else {
				return "xdg-open";
			}
		}
		
		/// <summary>
		/// On Windows, cmd metacharacters in the URL are prefixed with a caret so cmd.exe passes
		/// them through to start. The combined text is then split at its first space into program
		/// and arguments: "cmd.exe /C start" plus a URL becomes program cmd.exe with arguments " /C
		/// start &lt;url&gt;", and "open" plus a URL becomes program open with " &lt;url&gt;".
		/// </summary>
		private static void OpenBrowser(string command, string url, bool waitForExit, bool hideWindow) {
			string platform = "win";
			if (System.Environment.OSVersion.Platform == PlatformID.Unix) {
				if (Directory.Exists("/Applications") && Directory.Exists("/System")) platform = "mac"; else platform = "linux";
			}
			
			try {
				if (!(platform.IndexOf("win", StringComparison.Ordinal) < 0)) {
					url = url.Replace("^", "^^").Replace("&", "^&").Replace("|", "^|").Replace("<", "^<").Replace(">", "^>");
				}
				
				command = command + " " + url;
				url = command.Substring(command.IndexOf(' '));
				command = command.Substring(0, command.IndexOf(' '));
				// When waiting, standard error is collected, and any non-empty output becomes an
				// exception after the process exits.
				if (waitForExit) {
					StringBuilder output = new System.Text.StringBuilder();
					Process process = new Process();
					process.StartInfo.WorkingDirectory = Environment.SystemDirectory;
					process.StartInfo.UseShellExecute = false;
					process.StartInfo.FileName = command;
					process.StartInfo.CreateNoWindow = hideWindow;
					process.StartInfo.RedirectStandardError = true;
					process.StartInfo.Arguments = url;
					process.ErrorDataReceived += (sender, e) => output.Append(e.Data);
					process.Start();
					process.BeginErrorReadLine();
					process.WaitForExit();
					process.Close();
					if (output.ToString() != "") {
						throw new Exception(output.ToString());
					}
				} else {
					Process.Start(command, url);
				}
			} catch (IOException ex) {
				throw new CodecException(ex);
			}
		}
		
		/// <summary>
		/// Appends every token to target without clearing it first, so repeated calls accumulate.
		/// </summary>
		private void ParseQuery(string text, string separator, StringList target)
		{
			QueryTokenizer tokenizer = new QueryTokenizer(text, separator, false);
			while (tokenizer.HasMore()) {
				target.Append(tokenizer.NextItem());
			}
		}
		
		
		/// <summary>
		/// After reading, the cursor moves to "..", the parent of the node read. A missing path
		/// gives an empty string and leaves the cursor where it was.
		/// </summary>
		private string ResolvePath(string path)
		{
			string result = "";
			if (jsonCursor.ContainsNode(path)) {
				jsonCursor.MoveToNode(path);
				result = jsonCursor.SelectedNodeValue();
				jsonCursor.MoveToNode("..");
			}
			return result;
		}
		
		
		/// <summary>
		/// Builds the header and claims as JSON and encodes each the same way. It joins them with a
		/// dot and appends an encoded RS256 signature of that joined text, giving
		/// header.claims.signature. Empty claims, such as an unset subject, are left out by
		/// WriteJsonField.
		/// </summary>
		private string BuildJwtAssertion()
		{
			string issuer = clientEmail;
			
			string subject = this.state2;
			
			if (signingMode == 1) {
				if (StringUtil.IsEmpty(issuer)) {
					issuer = clientId;
				}
				if (StringUtil.IsEmpty(subject)) {
					subject = clientId;
				}
			}
			
			string assertion = "";
			
			
			TextBuilder2 builder = new TextBuilder2();
			BeginJsonObject(builder);
			WriteJsonField("typ", "JWT", builder);
			WriteJsonField("alg", signingAlgorithm, builder);
			
			long issuedAt;
			if (signingMode == 1) {
				// The certificate is created here only to supply the x5t value; it uses the same
				// key fields that SignPayload uses.
				Certificate2 certificate = new Certificate2(keyFormat, privateKeyPem, privateKeyPassword, keyUsage);
				
				WriteJsonField("x5t", StringUtil.ToBase64Url(StringUtil.FromHex(certificate.GetIssuerDisplayName())), builder);
			}
			
			EndJsonObject(builder);
			
			assertion = StringUtil.EncodeInFormat(14, builder.AsString());
			
			
			// Whole seconds since the Unix epoch; with iat 1000 and the default lifetime 3600, exp
			// becomes 4600.
			issuedAt = FlexibleDateTime.Create().ToUnixMilliseconds() / 1000L;
			
			
			builder = new TextBuilder2();
			BeginJsonObject(builder);
			WriteJsonField("iss", issuer, builder);
			WriteJsonField("scope", scope, builder);
			WriteJsonField("aud", tokenAudience, builder);
			WriteJsonField("iat", issuedAt, builder);
			WriteJsonField("exp", issuedAt + tokenLifetimeSeconds, builder);
			WriteJsonField("sub", subject, builder);
			
			EndJsonObject(builder);
			
			assertion = assertion + "." + StringUtil.EncodeInFormat(14, builder.AsString());
			
			
			// Any algorithm other than RS256, compared without case, raises error 814 before a
			// signature is made.
			if (!IsNullOrEmpty(signingAlgorithm) && StringUtil.EqualsNoCase(signingAlgorithm, "RS256")) {
				assertion = assertion + "." + StringUtil.Utf8Text(StringUtil.EncodeAs(14, SignPayload(assertion, keyFormat, privateKeyPem, privateKeyPassword, keyUsage)));
			} else {
				throw new CodecException(814, "Invalid JWT signature algorithm.");
			}
			
			return assertion;
		}
		
		
		/// <summary>
		/// Checks paramNames by exact, case-sensitive comparison.
		/// </summary>
		private bool ContainsScope(string name) {
			for (int i = 0; i < paramNames.Size(); i++) {
				if (paramNames.ItemAt(i).Equals(name)) {
					return true;
				}
			}
			return false;
		}
		
		
		/// <summary>
		/// Signs the payload bytes with SHA-256 using the RSA key extracted from the certificate.
		/// Any failure, including a bad key or password, becomes CodecException 815 carrying the
		/// cause's message.
		/// </summary>
		private static byte[] SignPayload(string payload, int format, string key, string keyPassword, string usage) {
			
			byte[] signature = null;
			try {
				Certificate2 certificate = new Certificate2(format, key, keyPassword, usage);
				
				signature = CryptoHelpers.SignHashData(CertificateIssuer.ExtractRsaKey(certificate), StringUtil.BytesOf(payload), "sha256");
			} catch (Exception ex) {
				throw new CodecException(ex, 815, "The JWT signature operation failed: " + CodecException.FormatMessage(ex));
			}
			
			return signature;
		}
		
		/// <summary>
		/// Null values and empty strings are skipped entirely. Strings are quoted and other values
		/// are written as ToString() text, each followed by a comma: ("typ", "JWT") gives
		/// "typ":"JWT", and ("iat", 100L) gives "iat":100,.
		/// </summary>
		private static void WriteJsonField(string name, object value, TextBuilder2 builder) {
			if (value == null || value is string && "".Equals(value)) return;
			
			builder.Add("\"").Add(name).Add("\":");
			if (value is string) {
				builder.Add("\"");
			}
			builder.Add(EscapeJson(value == null ? "" : value.ToString()));
			if (value is string) {
				builder.Add("\"");
			}
			builder.Add(",");
		}
		
		private static void BeginJsonObject(TextBuilder2 builder) {
			builder.Add("{");
		}
		
		/// <summary>
		/// Drops one trailing comma left by WriteJsonField before closing, so {"a":"b", becomes
		/// {"a":"b"} and a bare { becomes {}.
		/// </summary>
		private static void EndJsonObject(TextBuilder2 builder) {
			if (builder.CharCount() > 0) {
				if (builder.CharAtIndex(builder.CharCount() - 1) == ',') {
					builder.SetLengthTo(builder.CharCount() - 1);
				}
			}
			builder.Add("}");
		}
		
		/// <summary>
		/// Escapes only quote, backslash, slash, newline, carriage return, tab, backspace and form
		/// feed; every other character is copied as is.
		/// </summary>
		private static string EscapeJson(string text) {
			string result = "";
			for (int i = 0; i < text.Length; i++) {
				char ch = text[i];
				if (ch == '\"') result += "\\\""; else if (ch == '\n') result += "\\n"; else if (ch == '\r') result += "\\r"; else if (ch == '\t') result += "\\t"; else if (ch == '\b') result += "\\b"; else if (ch == '\f') result += "\\f"; else if (ch == '/') result += "\\/"; else if (ch == '\\') result += "\\\\"; else result += ch;
			}
			return result;
		}
		
		/// <summary>
		/// A missing node or any exception yields an empty string; on success the cursor stays on
		/// the node it found.
		/// </summary>
		private static string ReadJsonString(JsonCursor cursor, string path) {
			try {
				if (cursor.ContainsNode(path)) {
					cursor.MoveToNode(path);
					return cursor.SelectedNodeValue();
				}
			} catch (Exception) {
			}
			return "";
		}
		
		/// <summary>
		/// Maps between the JWT name RS256 and the name RSA-SHA256 in both directions, with the
		/// setter below doing the reverse; other names pass through unchanged.
		/// </summary>
		private string SigningAlgorithmName()
		{
			if (EqualsIgnoreCase(signingAlgorithm, "RS256")) return "RSA-SHA256"; else return signingAlgorithm;
		}
		
		private void SetSigningAlgorithmName(string value) {
			if (EqualsIgnoreCase(value, "RSA-SHA256")) signingAlgorithm = "RS256"; else signingAlgorithm = value;
		}
		
		
		/// <summary>
		/// Updates the existing "resource" entry in place or appends a new name/value pair, keeping
		/// both lists the same length.
		/// </summary>
		private void SetResource(string value) {
			int index = paramNames.IndexOf("resource");
			if (index > -1) {
				paramValues.SetItem(index, value);
			} else {
				paramNames.Append("resource");
				paramValues.Append(value);
			}
		}
		
		private string GetResource()
		{
			int index = paramNames.IndexOf("resource");
			if (index > -1) {
				return paramValues.ItemAt(index);
			}
			return "";
		}
		
		/// <summary>
		/// Each call makes a new verifier and stores it in pkceVerifier, so the returned challenge
		/// matches only the latest verifier. With standard Base64 length, 32 random bytes give 44
		/// characters including one '=', which is removed to leave 43.
		/// </summary>
		private string GenerateCodeVerifier()
		{
			this.pkceVerifier = StringUtil.ToBase64Url(CryptoHelpers.GenerateRandomBytes(32));
			this.pkceVerifier = StringUtil.SplitText(this.pkceVerifier, "=")[0];
			this.pkceVerifier = this.pkceVerifier.Replace("+", "-");
			this.pkceVerifier = this.pkceVerifier.Replace("/", "_");
			
			// Method 1 sends the verifier itself as the challenge, and method 2 sends a SHA-256
			// hash of it, URL-safe like the verifier. Any other value yields an empty challenge.
			if (pkceMethod == 1) {
				return this.pkceVerifier;
			}
			if (pkceMethod == 2) {
				string challenge = "";
				try {
					byte[] hash = CryptoHelpers.ComputeHashOf("SHA256", StringUtil.EncodeUtf8(this.pkceVerifier));
					challenge = StringUtil.ToBase64Url(hash).TrimEnd('=').Replace("+", "-").Replace("/", "_");
				} catch (Exception) {
				}
				return challenge;
			} else {
				return "";
			}
		}
		
		
		/// <summary>
		/// The name is lowered, then an enabled entry with that name is updated in place; otherwise
		/// a new pair is appended. Setting "Accept" twice therefore leaves one entry named accept.
		/// </summary>
		public void SetHeader(string name, string value) {
			name = name.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			int index = FindEntryIndex(name, true);
			if (!(index < 0)) {
				((StringPair)headerEntries[index]).SetSecond(value);
			} else {
				headerEntries.Add(
					new StringPair(name.ToLower(System.Globalization.CultureInfo.InvariantCulture), value)
				);
			}
		}
		
		
		
		public bool IsComplete()
		{
			return isComplete;
		}
		
		public virtual bool AutoRefresh()
		{
			return autoRefresh;
		}
		
		public void AutoRefresh(bool value) {
			autoRefresh = value;
		}
		
		
		/// <summary>
		/// Reads through the public getters, so overrides of GrantType take part.
		/// </summary>
		private string BuildOauthConfig()
		{
			return FormatConfig(GrantType(), ClientId(), ClientSecret(), AuthUri(), TokenUri(), Scope());
		}
		
		/// <summary>
		/// Writes one Name=value line per setting, each ended with CRLF; a null value becomes empty
		/// text, so an unset client id gives the line OauthClientID=.
		/// </summary>
		private string FormatConfig(int grant, string id, string secret, string authUrl, string tokenUrl, string scopes) {
			return "OauthGrantType=" + grant + "\r\nOauthClientID=" + id + "\r\nOauthClientSecret=" + secret + "\r\nOauthServerAuthURL=" + authUrl + "\r\nOauthServerTokenURL=" + tokenUrl + "\r\nOauthAuthorizationScope=" + scopes + "\r\n";
		}
	}
}
