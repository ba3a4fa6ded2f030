/*
 * Builds and sends OAuth token requests, assembles authorization URLs, and returns a bearer value,
 * caching tokens between calls. The password and client-credentials methods build a URL-encoded
 * form body, put credentials into the session through SetDomain and SetPathAndQuery, post the body
 * to tokenUri with NavigateAsync, and clear both values in a finally block.
 * GetAuthorizationHeaderAsync picks a flow from grantPhase, then from grantType. ObtainTokenAsync
 * reads stored tokens and reuses one until 90% of its lifetime has passed. Otherwise it gets a new
 * value through BuildAuthorizationHeaderAsync and stores it with PostRequestAsync.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CloudStorage2
{
   internal partial class AsyncOAuthClient : HttpSession
   {
      /// <summary>
      /// Posts a password-grant form in which clientId and clientSecret act as username and
      /// password. For example, with customHeader empty and clientId "bob", the body starts
      /// "username=bob&amp;password=". With customHeader set, clientId becomes client_id and
      /// customHeader becomes the username.
      /// </summary>
      private async Task RequestPasswordTokenAsync()
      {
         TextBuilder3 body = new TextBuilder3();
         if (this.customHeader.Length > 0)
         {
            body.Add("client_id=");
            body.AddUrlEncoded(this.clientId);
            body.Add("&username=");
            body.AddUrlEncoded(this.customHeader);
         }
         else
         {
            body.Add("username=");
            body.AddUrlEncoded(this.clientId);
         }

         body.Add("&password=");
         body.AddUrlEncoded(this.clientSecret);
         if (this.scope.Length > 0)
         {
            body.Add("&scope=");
            body.AddUrlEncoded(this.scope);
         }

         // grant_type is added only when ContainsScope does not already report one, so it is not
         // sent twice.
         if (!this.ContainsScope("grant_type"))
         {
            body.Add("&grant_type=password");
         }

         // Each extra parameter starts with '&', which is correct here because the body always
         // holds at least the password field.
         for (int index = 0; index < this.paramNames.Size(); ++index)
         {
            body.Add("&");
            body.Add(this.paramNames.ItemAt(index));
            body.Add("=");
            body.AddUrlEncoded(this.paramValues.ItemAt(index));
         }

         try
         {
            // The value used as the username and the secret are also set on the session for the
            // request, then reset to empty in the finally block even if NavigateAsync throws.
            this.SetDomain(this.customHeader.Length > 0 ? this.customHeader : this.clientId);
            this.SetPathAndQuery(this.clientSecret);
            await this.NavigateAsync(this.tokenUri, body.AsString(), true);
         }
         finally
         {
            this.SetDomain("");
            this.SetPathAndQuery("");
         }

      }

      /// <summary>
      /// Posts a client-credentials form; no field is fixed first, so '&amp;' is added before a
      /// field only when the body is already non-empty.
      /// </summary>
      private async Task RequestClientCredentialsTokenAsync()
      {
         TextBuilder3 body = new TextBuilder3();
         if (!this.ContainsScope("grant_type"))
         {
            body.Add("grant_type=client_credentials");
         }

         if (this.scope.Length > 0)
         {
            if (body.CharCount() > 0)
            {
               body.Add("&");
            }

            body.Add("scope=");
            body.AddUrlEncoded(this.scope);
         }

         for (int index = 0; index < this.paramNames.Size(); ++index)
         {
            if (body.CharCount() > 0)
            {
               body.Add("&");
            }

            body.Add(this.paramNames.ItemAt(index));
            body.Add("=");
            body.AddUrlEncoded(this.paramValues.ItemAt(index));
         }

         try
         {
            // When isDisposed is set, the id and secret go into the form body; otherwise they are
            // set on the session through SetDomain and SetPathAndQuery.
            if (this.isDisposed)
            {
               body.Add("&client_id=");
               body.AddUrlEncoded(this.clientId);
               body.Add("&client_secret=");
               body.AddUrlEncoded(this.clientSecret);
            }
            else
            {
               this.SetDomain(this.clientId);
               this.SetPathAndQuery(this.clientSecret);
            }

            await this.NavigateAsync(this.tokenUri, body.AsString(), true);
         }
         finally
         {
            this.SetDomain("");
            this.SetPathAndQuery("");
         }
      }

      /// <summary>
      /// Stores the authorization URL in pendingCode and runs HandleDeviceGrantAsync with redirects
      /// turned off. It then fails with code 812 if no tokenSecret was produced.
      /// </summary>
      private async Task GetTenantAsync()
      {
         this.pendingCode = await this.BuildAuthorizationUrlAsync();
         bool savedFlag = this.redirectEnabled;

         try
         {
            this.redirectEnabled = false;
            await this.HandleDeviceGrantAsync(false, true);
         }
         finally
         {
            // Restores the caller's redirect setting even when the grant call throws.
            this.redirectEnabled = savedFlag;
         }

         if (this.tokenSecret.Length == 0)
         {
            throw new CodecException(812, "Failed to get tenant");
         }
      }

      /// <summary>
      /// Does nothing when userName is already set. With neither userName nor password, it still
      /// stores the authorization URL in pendingCode before throwing 809. With only a password, it
      /// waits for the redirect.
      /// </summary>
      private async Task RequestDeviceAuthorizationAsync()
      {
         if (IsNullOrEmpty(this.userName))
         {
            if (IsNullOrEmpty(this.password))
            {
               this.pendingCode = await this.BuildAuthorizationUrlAsync();
               throw new CodecException(809, "DeviceUserCode must be set before calling this method.");
            }
            else
            {
               await this.WaitForRedirectAsync();
            }
         }
      }

      /// <summary>
      /// Clears isCancelled, then either marks the session authorized when an access token already
      /// exists or runs one flow. grantPhase 1, 2 and 4 pick a flow directly; 0 and 3 defer to
      /// grantType; any other phase runs nothing before the checks below.
      /// </summary>
      private async Task<string> GetAuthorizationHeaderAsync()
      {
         this.isCancelled = false;
         if (!IsNullOrEmpty(this.accessToken))
         {
            await this.SetAuthorizedAsync(true);
         }
         else
         {
            switch(this.grantPhase)
            {
            case 1:
               await this.RunAuthCodeFlowAsync();
               break;
            case 2:
               await this.RunDeviceAuthorizationAsync();
               break;
            case 4:
               await this.RunPrepareSessionAsync();
               break;
            case 0:
            case 3:
               switch(this.grantType)
               {
               case 1:
                  await this.RunBrowserFlowAsync();
                  break;
               case 2:
                  await this.RunPasswordGrantAsync();
                  break;
               case 3:
                  await this.RunClientCredentialsGrantAsync();
                  break;
               case 4:
                  // The tenant lookup returns an empty string at once and skips the token checks
                  // below.
                  await this.RunTenantLookupAsync();
                  return "";
               default:
                  await this.CheckTokenAsync();
                  break;
               }
               break;
            }
         }

         // A non-zero tokenTypeCode is rejected, so only code 0 yields a value.
         if (this.HasScope() && IsNullOrEmpty(this.userName))
         {
            throw new CodecException(801, "The server did not return an access token.");
         }
         else if (this.tokenTypeCode != 0)
         {
            throw new CodecException(806, "Unsupported token type. Only the Bearer token type is allowed.");
         }
         else
         {
            // The value is prefixed with "Bearer ", after running it through StringUtil.EncodeInFormat when
            // fetchUserInfo is set.
            return "Bearer " + (this.fetchUserInfo ? StringUtil.EncodeInFormat(3, this.userName) : this.userName);
         }
      }

      /// <summary>
      /// Names are stored in lower case, so keys differing only in case share one entry; an
      /// existing entry keeps its position and only its value changes.
      /// </summary>
      internal async Task SetEntryAsync(string name, string value)
      {
         name = name.ToLower(CultureInfo.InvariantCulture);
         int index = this.FindEntryIndex(name, true);
         if (index >= 0)
         {
            ((StringPair)this.headerEntries[index]).SetSecond(value);
         }
         else
         {
            this.headerEntries.Add(new StringPair(name.ToLower(CultureInfo.InvariantCulture), value));
         }
      }

      /// <summary>
      /// Runs the synchronous FindHeader lookup and returns its result as a task.
      /// </summary>
      private async Task<string> FindHeaderAsync(string key)
      {
         return this.FindHeader(key);
      }

      /// <summary>
      /// clientId is required first. grantType 4 uses a fixed admin-consent URL and never needs
      /// authUri; any other type requires authUri.
      /// </summary>
      private async Task<string> GetAuthorizationUrlAsync()
      {
         if (IsNullOrEmpty(this.clientId))
         {
            throw new CodecException(803, "The ClientId property must be set before calling this method.");
         }
         else
         {
            TextBuilder3 urlBuilder = new TextBuilder3();
            if (this.grantType == 4)
            {
               urlBuilder.SetTo("https://login.microsoftonline.com/common/adminconsent?");
               this.AddEntry("client_id", this.clientId);
               this.AddEntry("redirect_uri", this.refreshToken);
               this.AddEntry("state", this.oauthState);

               // Every enabled entry is appended as "name=value&", and the trailing '&' is removed
               // afterwards. If no entry is enabled, the truncation removes the '?' of the base
               // URL instead.
               for (int index = 0; index < this.headerEntries.Count; ++index)
               {
                  StringPair entry = (StringPair)this.headerEntries[index];
                  if (entry.GetEnabled())
                  {
                     urlBuilder.AddUrlEncoded(entry.GetFirst());
                     urlBuilder.AppendCharacter('=');
                     urlBuilder.AddUrlEncoded(entry.GetSecond());
                     urlBuilder.AppendCharacter('&');
                  }
               }

               urlBuilder.Truncate(urlBuilder.CharCount() - 1);
               return urlBuilder.AsString();
            }
            else if (IsNullOrEmpty(this.authUri))
            {
               throw new CodecException(802, "The ServerAuthURL property must be set before calling this method.");
            }
            else
            {
               string url;
               // In grant phase 2 the URL comes from the polled response, and verification_url is
               // preferred over verification_uri whenever it is non-empty.
               if (this.grantPhase == 2)
               {
                  await this.PollTokenAsync();
                  if (StringUtil.IsEmpty(this.GetHeaderValue("verification_url")))
                  {
                     url = this.GetHeaderValue("verification_uri");
                  }
                  else
                  {
                     url = this.GetHeaderValue("verification_url");
                  }
               }
               else
               {
                  urlBuilder.SetTo(this.authUri);
                  // Uses '&' when authUri already carries a query, so the extra parameters extend
                  // it rather than start a second query.
                  urlBuilder.AppendCharacter(this.authUri.IndexOf("?", StringComparison.Ordinal) < 0 ? '?' : '&');
                  this.AddEntry("client_id", this.clientId);
                  string responseType = this.ResponseBody3();
                  // Without an explicit response type, grant phase 1 asks for "token" and all
                  // other phases ask for "code".
                  if (StringUtil.IsEmpty(responseType))
                  {
                     this.AddEntry("response_type", this.IsGrantPhaseMatch(1) ? "token" : "code");
                  }
                  else
                  {
                     this.AddEntry("response_type", responseType);
                  }

                  this.AddEntry("redirect_uri", this.refreshToken);
                  this.AddEntry("scope", this.scope);
                  this.AddEntry("state", this.oauthState);
                  // A code challenge is added only for grantType 0 with pkceMethod set; the S256
                  // method name is added only when pkceMethod is 2.
                  if (this.grantType == 0 && this.pkceMethod != 0)
                  {
                     this.AddEntry("code_challenge", this.GenerateCodeVerifier());
                     if (this.pkceMethod == 2)
                     {
                        this.AddEntry("code_challenge_method", "S256");
                     }
                  }

                  for (int paramIndex = 0; paramIndex < this.headerEntries.Count; ++paramIndex)
                  {
                     StringPair customParam = (StringPair)this.headerEntries[paramIndex];
                     if (customParam.GetEnabled())
                     {
                        urlBuilder.AddUrlEncoded(customParam.GetFirst());
                        urlBuilder.AppendCharacter('=');
                        urlBuilder.AddUrlEncoded(customParam.GetSecond());
                        urlBuilder.AppendCharacter('&');
                     }
                  }

                  urlBuilder.Truncate(urlBuilder.CharCount() - 1);
                  url = urlBuilder.AsString();
               }

               return url;
            }
         }
      }

      /// <summary>
      /// The one-element arrays act as output slots that UploadFilesAsync fills with the stored
      /// access token, refresh token, timestamp and expiry.
      /// </summary>
      private async Task<string> ObtainTokenAsync(bool allowRefresh)
      {
         string[] accessTokens = new string[]{""};
         string[] refreshTokens = new string[]{""};
         long[] timestamps = new long[1];
         long[] expirations = new long[1];
         await this.UploadFilesAsync(accessTokens, refreshTokens, timestamps, expirations);
         this.NotifyFileList(this.GrantType(), this.ClientId(), this.ClientSecret(), this.AuthUri(), this.TokenUri(), this.Scope(), accessTokens, refreshTokens, timestamps, expirations);
         // The expiry is in seconds and the timestamp in milliseconds. For example, with timestamp
         // 1,000,000 and expiry 3600, the cached token is returned while the clock reads below
         // 1,000,000 + 3,240,000 = 4,240,000.
         if (accessTokens[0].Length > 0 && Clock.MonotonicMilliseconds() < timestamps[0] + expirations[0] * 1000L * 0.9)
         {
            return accessTokens[0];
         }
         else
         {
            // Only when refresh is allowed is the connection set up again before a new token is
            // requested, with the OAuth state set to a Base64 local address built from
            // ConnectionRetries.
            if (allowRefresh)
            {
               if (this.IsComplete())
               {
                  this.RefreshToken("https://oauth.vendor.example/oauth");
                  await this.ConnectAsync();
                  string localUrl = StringUtil.ToBase64(StringUtil.BytesOf("http://localhost:" + this.ConnectionRetries().ToString()));
                  this.SetOauthState(localUrl);
               }
               else if (!this.RefreshToken().Equals(""))
               {
                  await this.ConnectAsync();
                  string redirectUrl = StringUtil.ToBase64(StringUtil.BytesOf("http://localhost:" + this.ConnectionRetries().ToString()));
                  this.SetOauthState(redirectUrl);
               }
            }

            // Stored refresh tokens are used only when the access token is missing or past the 90%
            // mark; the refresh token is handed to AccessToken before the request.
            if (refreshTokens[0].Length > 0 && (accessTokens[0].Length == 0 || Clock.MonotonicMilliseconds() >= timestamps[0] + expirations[0] * 1000L * 0.9))
            {
               this.LogInfo("Refreshing OAuth token.");
               this.AccessToken(refreshTokens[0]);
            }
            else
            {
               this.LogInfo("Getting OAuth token.");
            }

            string tokenValue = await this.BuildAuthorizationHeaderAsync();
            // The stored and returned value has no "Bearer " prefix.
            if (tokenValue.StartsWith("Bearer ", StringComparison.Ordinal))
            {
               tokenValue = StringUtil.TextFrom(tokenValue, "Bearer ".Length);
            }

            // The new token's time is taken after the request finishes, and its lifetime is taken
            // from PollIntervalMs.
            timestamps[0] = Clock.MonotonicMilliseconds();
            expirations[0] = this.PollIntervalMs();
            // The token values are logged as asterisks, so only the timing values appear in the
            // log.
            string logMessage = TextBuilder3.FormatPrintf("OAuth token obtained. (token=%s, refresh_token=%s, timestamp=%lld, expire=%lld)", new object[] {"******", "******", timestamps[0], expirations[0]});
            this.LogInfo(logMessage);
            await this.PostRequestAsync(this.BuildOauthConfig(), tokenValue, this.AccessToken(), timestamps[0], expirations[0], true);
            this.NotifyFileTransfer(this.GrantType(), this.ClientId(), this.ClientSecret(), this.AuthUri(), this.TokenUri(), this.Scope(), tokenValue, this.AccessToken(), timestamps[0], expirations[0]);
            // Reinitializes only when refresh is allowed and the connection's write timeout flag
            // is set.
            if (allowRefresh && ((TcpServerBase)this.connection).GetWriteTimeout())
            {
               await this.InitializeAsync();
            }

            return tokenValue;
         }
      }
   }
}
