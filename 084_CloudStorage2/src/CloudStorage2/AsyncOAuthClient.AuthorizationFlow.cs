/*
 * Runs the steps of an OAuth-style sign-in on shared client state. It can open a browser with an
 * authorization URL and optionally wait on a local listener until it stops accepting, is cancelled
 * or passes a deadline. It can query the Office 365 discovery endpoint for a service endpoint. It
 * can post a form and turn the JSON reply's top-level members into name/value pairs that set the
 * token fields. Most entry points return at once when userName is already set, and every request
 * parses its reply through jsonCursor.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal partial class AsyncOAuthClient : HttpSession {
    #region Internal Methods

    #region Web
    /// <summary>
    /// Returns when userName is set, and authorizes without a refresh when password is set;
    /// otherwise it ends by throwing 809.
    /// </summary>
    async internal Task AcquireAuthCodeAsync() {
      if (!IsNullOrEmpty(userName)) {
        return;
      }

      if (!IsNullOrEmpty(password)) {
        await SetAuthorizedAsync(false);
        return;
      }

      // The URL is rebuilt only if redirectEnabled was already true, and it is set to true just
      // after, so every later call rebuilds pendingCode.
      if (redirectEnabled) {
        pendingCode = await BuildAuthorizationUrlAsync();
      }

      redirectEnabled = true;

      throw new CodecException(809, "The AuthorizationCode property must be set before calling this method.");
    }

    async internal Task CheckTokenAsync() {
      if (!IsNullOrEmpty(userName)) {
        return;
      }

      // With no password, the non-interactive grant runs and throws 809 when no listener is
      // waiting.
      if (IsNullOrEmpty(password)) {
        await HandleDeviceGrantAsync(false, false);
      }

      await SetAuthorizedAsync(false);
    }

    async internal Task HandleDeviceGrantAsync(bool isInteractive, bool forceBrowser) {
      if (!AutoRefresh()) throw new CodecException(816, "AllowLaunchBrowser is false, launch browser failed.");

      if (IsNullOrEmpty(refreshToken) | forceBrowser) {
        if (!((TcpServerBase)connection).GetWriteTimeout()) {
          await ConnectAsync();
        }

        if (IsNullOrEmpty(refreshToken)) {
          refreshToken = string.Concat(IsConnectionOpen() ? "https" : "http", "://", redirectHost, ":", connection.GetLocalPort().ToString());
        }
      }

      if (redirectEnabled) {
        pendingCode = await BuildAuthorizationUrlAsync();
      }

      redirectEnabled = true;

      // The one-element arrays let NotifyLaunchBrowser replace both the browser command and the
      // URL, which are read back afterwards; grantPhase 3 clears the command unless the handler
      // sets one.
      var origins = new string[] { GetBrowserCommand() };
      if (grantPhase == 3) { origins[0] = ""; }
      var authorizationCode = new string[] { pendingCode };
      NotifyLaunchBrowser(authorizationCode, origins);
      pendingCode = authorizationCode[0];

      // The browser is opened only with a non-empty command; the URL is logged first.
      if (!IsNullOrEmpty(origins[0])) {
        LogInfo(string.Concat("Launching a browser with the authorization URL: ", pendingCode));
        OpenBrowser(origins[0], pendingCode, true, validateIdToken);
      }

      // Only with a listener does the call block; each pass runs CloseAsync2 and then waits once.
      if (((TcpServerBase)connection).GetWriteTimeout()) {
        connection.ChangeAccepting(true);

        if (pendingStep > 0) {
          // The deadline is now plus pendingStep units of millisPerTimeoutUnit. A pendingStep of zero or less means
          // waiting with no timeout.
          startTicks = Clock.MonotonicMilliseconds() + pendingStep * millisPerTimeoutUnit;
        }

        while (connection.IsAccepting() && !isCancelled) {
          await CloseAsync2();
          await connection.WaitForTimeoutAsync();

          // Cancellation stops accepting, so the loop ends without the timeout error.
          if (isCancelled) {
            connection.ChangeAccepting(false);
          }

          // The deadline is checked only between waits; for example, pendingStep 30 with
          // millisPerTimeoutUnit 1000 fails once 30000 ms have passed, after InitializeAsync.
          if (pendingStep > 0 && Clock.MonotonicMilliseconds() > startTicks) {
            connection.ChangeAccepting(false);
            await InitializeAsync();
            throw new CodecException(201, "Timeout.");
          }
        }

        // On a normal exit, InitializeAsync runs only when sslVerify is false.
        if (!sslVerify) {
          await InitializeAsync();
        }
      } else if (!isInteractive) {
        throw new CodecException(809, "The AuthorizationCode property must be set before calling this method.");
      }
    }

    #endregion

    /// <summary>
    /// Follows the grant flow above, but returns early when userName is set, rebuilds refreshToken
    /// only when it is empty, passes false to OpenBrowser and never throws when there is no
    /// listener.
    /// </summary>
    async internal Task LaunchBrowserAsync() {
      if (!IsNullOrEmpty(userName)) {
        return;
      }

      if (!AutoRefresh()) throw new CodecException(816, "AllowLaunchBrowser is false, launch browser failed.");

      if (IsNullOrEmpty(refreshToken)) {
        if (!((TcpServerBase)connection).GetWriteTimeout()) {
          await ConnectAsync();
        }

        refreshToken = string.Concat(IsConnectionOpen() ? "https" : "http", "://", redirectHost, ":", connection.GetLocalPort().ToString());
      }

      if (redirectEnabled) {
        pendingCode = await BuildAuthorizationUrlAsync();
      }

      redirectEnabled = true;

      var origins = new string[] { GetBrowserCommand() };
      if (grantPhase == 3) { origins[0] = ""; }
      var authorizationCode = new string[] { pendingCode };
      NotifyLaunchBrowser(authorizationCode, origins);
      pendingCode = authorizationCode[0];

      if (!IsNullOrEmpty(origins[0])) {
        LogInfo(string.Concat("Launching a browser with the authorization URL: ", pendingCode));
        OpenBrowser(origins[0], pendingCode, false, validateIdToken);
      }

      if (((TcpServerBase)connection).GetWriteTimeout()) {
        connection.ChangeAccepting(true);

        if (pendingStep > 0) {
          startTicks = Clock.MonotonicMilliseconds() + pendingStep * millisPerTimeoutUnit;
        }

        while (connection.IsAccepting() && !isCancelled) {
          await CloseAsync2();
          await connection.WaitForTimeoutAsync();

          if (isCancelled) {
            connection.ChangeAccepting(false);
          }

          if (pendingStep > 0 && Clock.MonotonicMilliseconds() > startTicks) {
            connection.ChangeAccepting(false);
            await InitializeAsync();
            throw new CodecException(201, "Timeout.");
          }
        }

        if (!sslVerify) {
          await InitializeAsync();
        }
      }
    }

    async internal Task PrepareSessionAsync() {
      if (!IsNullOrEmpty(userName)) {
        return;
      }
      // The JWT assertion result is kept in lastError before authorizing.
      lastError = BuildJwtAssertion();
      await SetAuthorizedAsync(false);
    }

    /// <summary>
    /// Request errors are held rather than thrown, so that a body returned with the error can still
    /// be parsed.
    /// </summary>
    async internal Task DiscoverServiceAsync() {
      CodecException error = null;
      string savedAuthorization = GetAuthorization();
      string serviceResourceId = null;

      try {
        try {
          await DisconnectAsync();

          // A temporary bearer header is built from userName; the finally block restores the saved
          // header even when the request fails.
          SetAuthorizationHeader("Bearer " + StringUtil.EncodeInFormat(3, userName));

          SetUrl2("https://api.office.com/discovery/v2.0/me/services");

          await DrainResponseAsync(1);
        } catch (CodecException ex) {
          error = ex;
        }
      } finally {
        SetAuthorizationHeader(savedAuthorization);
      }

      var p = headerCodec.C(GetOutputBytes());
      // An error is thrown at once only if the reply is empty.
      if (error != null && IsNullOrEmpty(p)) throw error;
      p = p.Trim();
      if (p.StartsWith("{", StringComparison.Ordinal)) {
        jsonCursor.ResetCursor();
        jsonCursor.SetBuildDomOption(true);
        jsonCursor.SetQuotedEscapesOption(true);
        await jsonCursor.FeedTextAsync(p);
      } else {
        throw new CodecException(811, "Unexpected response: " + p);
      }

      var group = "/json" + "/" + "value";
      if (jsonCursor.ContainsNode(group)) {
        jsonCursor.MoveToNode(group);
        int cnt = jsonCursor.SelectedCount();
        // Array paths are one-based, as in "/json/value/[1]"; the first entry whose capability and
        // serviceApiVersion match redirectLocation and state, ignoring case, wins.
        for (int i = 1; i <= cnt; i++) {
          var slot = group + "/" + "[" + i.ToString() + "]";
          jsonCursor.MoveToNode(slot);
          var capability = ResolvePath("capability");
          var apiVersion = ResolvePath("serviceApiVersion");

          if (StringUtil.EqualsNoCase(capability, redirectLocation) && StringUtil.EqualsNoCase(apiVersion, state)) {
            oauthCode = ResolvePath("serviceEndpointUri");
            serviceResourceId = ResolvePath("serviceResourceId");
            break;
          }
        }
      }

      // A held request error takes precedence over the not-found error.
      if (error != null) throw error;

      if (IsNullOrEmpty(serviceResourceId)) {
        throw new CodecException(812, "An Office 365 service matching the specified capability and API version could not be found.");
      }

      // The matched resource is set before authorizing with refresh.
      SetResource(serviceResourceId);
      await SetAuthorizedAsync(true);
    }

    /// <summary>
    /// Posts formBody as form-urlencoded, then rebuilds headerEntries from the JSON reply's
    /// top-level members.
    /// </summary>
    async internal Task NavigateAsync(string url, string formBody, bool throwOnError) {
      CodecException pendingError = null;

      try {
        SetBody(StringUtil.BytesOf(formBody));

        SetRequestContentType("application/x-www-form-urlencoded");

        SetUrl2(url);

        await DrainResponseAsync(2);
      } catch (CodecException ex) {
        pendingError = ex;
      }

      var p = headerCodec.C(GetOutputBytes());

      // The old entries are cleared only after the reply is known to be usable.
      if (pendingError != null && IsNullOrEmpty(p)) throw pendingError;
      headerEntries.Clear();

      p = p.Trim();
      if (p.StartsWith("{", StringComparison.Ordinal)) {
        jsonCursor.ResetCursor();
        jsonCursor.SetBuildDomOption(true);
        jsonCursor.SetQuotedEscapesOption(true);
        await jsonCursor.FeedTextAsync(p);
      } else {
        throw new CodecException(811, "Unexpected response: " + p);
      }

      jsonCursor.MoveToNode("/");

      JsonNode item = jsonCursor.Current.FirstChild();
      while (item != null) {
        // Each member becomes a pair with its enabled flag false.
        headerEntries.Add(new StringPair(item.R(), item.Z(), false));
        item = item.M();
      }

      for (var j = 0; j < headerEntries.Count; j++) {
        var element = (StringPair)headerEntries[j];

        // Entries marked enabled are not applied.
        if (element.GetEnabled()) {
          continue;
        }

        var nm = element.GetFirst().ToLower(CultureInfo.InvariantCulture);

        // The access_token value is stored through UserName; if it has three dot-separated parts,
        // the middle part is padded and decoded into responseCursor.
        if (nm.Equals("access_token")) {
          UserName(element.GetSecond());
          var parts = StringUtil.SplitText(userName, ".");

          if (parts.Length == 3 && StringUtil.IsBase64(StringUtil.Utf8Bytes(parts[1]))) {
            // Padding brings the length to a multiple of four; a length of 10 gets "==" to reach
            // 12, while a remainder of 1 gets none.
            if (parts[1].Length % 4 == 2) {
              parts[1] += "==";
            } else if (parts[1].Length % 4 == 3) {
              parts[1] += "=";
            }

            try {
              lastResponse = StringUtil.DecodeUtf8Bytes(StringUtil.FromBase64Text(parts[1]));
            } catch (System.Exception) {
              // A middle part that fails to decode skips the payload but keeps the stored token.
              continue;
            }

            responseCursor.ResetCursor();
            responseCursor.SetBuildDomOption(true);
            responseCursor.SetQuotedEscapesOption(true);

            await responseCursor.FeedTextAsync(lastResponse);
          }
        } else if (nm.Equals("refresh_token")) {
          AccessToken(element.GetSecond());
        } else if (nm.Equals("token_type")) {
          SetTokenType(element.GetSecond());
        } else if (nm.Equals("expires_in")) {
          SetPollInterval(element.GetSecond());
        }
      }

      // A held request error is thrown first, then any "error" value; only grantType 4 adds the
      // description.
      if (throwOnError) {
        if (pendingError != null) throw pendingError;

        var error = GetHeaderValue("error");
        if (!IsNullOrEmpty(error)) {
          if (grantType == 4) {
            var description = GetHeaderValue("error_description");
            throw new CodecException(811, "Error: " + error + (description.Length > 0 ? ", description: " + description : ""));
          } else {
            throw new CodecException(811, "Error: " + error);
          }
        }
      }
    }

    #endregion

  }
}
