using System;

namespace CloudStorage2
{
	/// <summary>
	/// Runs OAuth authorization for an HTTP client. Settings are kept in authRequest and copied
	/// into the OAuth client on every AuthorizeRequest call.
	/// </summary>
	sealed class OAuthAuthenticator : OAuthClient
	{
		private HttpClientImpl httpClient;
		private AuthorizationRequest authRequest;
		private string authorization;
		private bool autoRefresh = true;
		private bool forceNewToken = false;
		private int certStoreType = 0;
		private byte[] certStore = CryptoBase.EmptyBytes;
		private string certStorePassword = "";
		private string certSubject = "";

		public OAuthAuthenticator(object owner, object handler, object parent) : base(owner, handler)
		{
			// The parent is kept only when it is an HttpClientImpl. Otherwise httpClient stays
			// null and the Fire* overrides drop their events.
			if (parent is HttpClientImpl)
			{
				httpClient = (HttpClientImpl)parent;
			}
			authorization = "";
			authRequest = new AuthorizationRequest(this); // Used to store changes in configurations made to the control.
			autoRefresh = true; // default to true.
		}

		public void ConfigureSettings(string resource, string code, string refreshToken)
		{
			ResetConnectionState();
			authRequest.SetResource(resource);
			authRequest.SetCode(code);
			authRequest.SetRefreshToken(refreshToken);
		}

		public bool GetCharsetName()
		{
			return !ByteArrayHelper.bo(authRequest.GetScope());
		}

		public bool IsMonoRuntime()
		{
			return autoRefresh;
		}

		public string IsAbsoluteTimeout()
		{
			return authorization;
		}

		public AuthorizationRequest IsMacOSX()
		{
			return authRequest;
		}

		public override void ResetConnectionState()
		{
			authRequest.Reset();
			autoRefresh = true;
			forceNewToken = false;
			authorization = "";
			// The base reset runs before the PKCE defaults are applied, so those defaults are not
			// overwritten by it.
			base.ResetConnectionState();
			SetCodeChallengeEnabled(true); // PKCE on by default.
			SetCodeChallengeMethod(2);
		}

		public void AuthorizeRequest(bool allowBrowser)
		{
			if (authRequest.GetPromptOnLogin())
			{
				// Mode 0 adds token_access_type=offline, mode 1 adds access_type=offline, and mode
				// 2 prepends offline_access to the stored value. Any other mode adds nothing.
				int offlineMode = authRequest.GetOfflineAccessMode();
				if (offlineMode == 0)
				{
					SetParameter("token_access_type", "offline");
				}
				else if (offlineMode == 1)
				{
					SetParameter("access_type", "offline");
				}
				else if (offlineMode == 2)
				{
					string current = authRequest.GetRefreshToken();
					if (!current.Contains("offline_access"))
					{
						// "files.read" becomes "offline_access files.read". The Contains check
						// keeps repeated calls from adding it twice.
						current = "offline_access " + current;
						authRequest.SetRefreshToken(current);
					}
				}
			}

			SetLaunchBrowserAllowed(allowBrowser);

			// Every setting is pushed again on each call, so changes made to authRequest since the
			// last call take effect.
			SetLabel(authRequest.GetClientId());
			Delete(authRequest.GetRefreshToken());
			this.SetDescription(authRequest.GetScope());
			this.SetThreadCulture(authRequest.GetRedirectUri());
			this.SetAuthMode(authRequest.GetClientProfile());
			this.SetGrantType(authRequest.GetTimeoutSeconds());
			this.SetLocalCertName(authRequest.GetAudience());
			SetRedirectUri(authRequest.GetRealm());
			this.ParseLong(authRequest.GetResource());
			this.SetServerTokenUrl(authRequest.GetCode());

			ParseInt(authRequest.GetClientSecret());			

			try
			{
				// forceNewToken is set to false by ResetConnectionState.
				authorization = GetOAuthToken(forceNewToken);
			}
			catch (CryptoException ex)
			{
				// If there's no access token at this point, the authorization step was not done.
				if (!allowBrowser && ex.v() == 816)
				{
					throw new CryptoException(701, "Access token is not set or expired."); // user must complete the OAuth process.
				}

				throw ex;
			}

			// Ensures exactly one "Bearer " prefix. For example, "abc" becomes "Bearer abc", and
			// "Bearer abc" is left as is.
			if (!authorization.StartsWith("Bearer ", System.StringComparison.Ordinal))
			{
				authorization = "Bearer " + authorization;
			}

			// Results are copied back into authRequest only after a token was obtained, because an
			// exception above skips these lines.
			authRequest.SetClientSecret(base.GetCharsetName());
			authRequest.SetClientId(this.GetAccessToken());
			authRequest.SetAudience(this.ThrowPendingErrors());
		}

		/// <summary>
		/// This list must stay in step with the branches of GetOAuthProperty. A name missing here
		/// is never routed to it.
		/// </summary>
		public bool IsOAuthPropertyName(ConfigEntry property)
		{
			// Routes the property to OAuth
			if ((property.o("OAuthAccessTokenExpiration")
				|| property.o("OAuthAuthorizationTokenType")
				|| property.o("OAuthAutomaticRefresh")
				|| property.o("OAuthBrowserResponseTimeout")
				|| property.o("OAuthIncludeEmptyRedirectURI")
				|| property.o("OAuthJWTPayload")
				|| property.o("OAuthJWTXPath")
				|| property.o("OAuthJWTXText")
				|| property.o("OAuthJWTXChildCount")
				|| property.o("OAuthJWTXChildName")
				|| property.o("OAuthJWTXChildXText")
				|| property.o("OAuthJWTXElement")
				|| property.o("OAuthJWTXParent")
				|| property.o("OAuthJWTXSubTree")
				|| property.o("OAuthParamCount")
				|| property.o("OAuthParamName")
				|| property.o("OAuthParamValue")
				|| property.o("OAuthPasswordGrantUsername")
				|| property.o("OAuthPKCEChallengeEncoding")
				|| property.o("OAuthReUseWebServer")
				|| property.o("OAuthUsePKCE")
				|| property.o("OAuthWebServerFailedResponse")
				|| property.o("OAuthWebServerHost")
				|| property.o("OAuthWebServerPort")
				|| property.o("OAuthWebServerResponse")
				|| property.o("OAuthWebServerCertStore")
				|| property.o("OAuthWebServerCertStorePassword")
				|| property.o("OAuthWebServerCertStoreType")
				|| property.o("OAuthWebServerCertSubject")
				|| property.o("OAuthWebServerSSLEnabled")
				|| property.o("OAuthWebServerActive")
				|| property.o("OAuthSSLProvider")
				) || property.o("OAuthTransferredRequest")) {
				return true;
			}
			else
			return false;
		}

		public string GetOAuthProperty(ConfigEntry property)
		{
			// Read-only. A write to this name falls through and returns "".
			if (property.o("OAuthAccessTokenExpiration") && property.R())
			{
				return this.GetSyncRoot().ToString() ?? "";
			}
			else
			if (property.o("OAuthAuthorizationTokenType"))
			{
				if (property.R()) return base.IsMacOSX();
				this.SetSslServerCaCerts(property.W());
			}
			else
			if (property.o("OAuthAutomaticRefresh"))
			{
				if (property.R()) return autoRefresh ? "True" : "False";
				autoRefresh = property.y();
			}
			else
			if (property.o("OAuthBrowserResponseTimeout"))
			{
				if (property.R()) return this.GetBrowserResponseTimeout().ToString() ?? "";
				SetBrowserResponseTimeout(property.C());
			}
			else
			if (property.o("OAuthIncludeEmptyRedirectURI"))
			{
				if (property.R()) return this.GetIncludeEmptyRedirectUri() ? "True" : "False";
				SetIncludeEmptyRedirectUri(property.y());
			}
			else
			if (property.o("OAuthJWTPayload"))
			{
				if (property.R()) return this.GetJwtPayload();
				// not settable
			}
			else
			if (property.o("OAuthJWTXPath"))
			{
				if (property.R()) return this.GetJwtXPath();
				ParseStatusText(property.W());
			}
			else
			if (property.o("OAuthJWTXText"))
			{
				if (property.R()) return this.ClearResponseBuffer();
				// not settable
			}
			else
			if (property.o("OAuthJWTXChildCount"))
			{
				if (property.R()) return this.GetJwtXChildCount().ToString() ?? "";
				// Not settable
			}
			else
			if (property.o("OAuthJWTXChildName"))
			{
				if (property.R())
				{
					int index = property.o();
					if (index >= 0 && index < this.GetJwtXChildCount()) return GetJwtXChildName(index);
				}
				// Not settable
			}
			else
			if (property.o("OAuthJWTXChildXText"))
			{
				if (property.R())
				{
					int index = property.o();
					if (index >= 0 && index < this.GetJwtXChildCount()) return GetJwtXChildXText(index);
				}
				// Not settable
			}
			else
			if (property.o("OAuthJWTXElement"))
			{
				if (property.R()) return this.GetJwtXElement();
				// not settable 
			}
			else
			if (property.o("OAuthJWTXParent"))
			{
				if (property.R()) return this.GetJwtXParent();
				// not settable
			}
			else
			if (property.o("OAuthJWTXSubTree"))
			{
				if (property.R()) return this.GetJwtXSubTree();
				// not settable
			}
			else
			if (property.o("OAuthParamCount"))
			{
				if (property.R()) return GetTls13KeyShareGroups().Count.ToString() ?? "";
				int count = property.C();
				// The list only grows. A count that is smaller than the current size, or zero,
				// leaves it unchanged.
				while (count > 0 && GetTls13KeyShareGroups().Count < count)
				{
					GetTls13KeyShareGroups().Add(new NameValuePair());
				}
			}
			else
			if (property.o("OAuthParamName"))
			{
				int index = property.o();
				// An index at or past the end returns "" for both reads and writes, and nothing is
				// changed.
				if (index < 0 || !(index < GetTls13KeyShareGroups().Count)) return "";
				if (property.R()) return ((NameValuePair)GetTls13KeyShareGroups()[index]).o();
				((NameValuePair)GetTls13KeyShareGroups()[index]).E(property.W());
			}
			else
			if (property.o("OAuthParamValue"))
			{
				int index = property.o();
				if (index < 0 || !(index < GetTls13KeyShareGroups().Count)) return "";
				if (property.R()) return ((NameValuePair)GetTls13KeyShareGroups()[index]).D();
				((NameValuePair)GetTls13KeyShareGroups()[index]).S(property.W());

			}
			else
			if (property.o("OAuthPasswordGrantUsername"))
			{
				if (property.R()) return this.GetUsername();
				SetUsername(property.W());
			}
			else if (property.o("OAuthPKCEChallengeEncoding"))
			{
				if (property.R()) return this.GetCodeChallengeMethod().ToString() ?? "";
				SetCodeChallengeMethod(property.C());
			}
			else if (property.o("OAuthReUseWebServer"))
			{
				if (property.R()) return this.GetReUseWebServer() ? "True" : "False";
				SetReUseWebServer(property.y());
			}
			else
			if (property.o("OAuthUsePKCE"))
			{
				if (property.R()) return this.IsCodeChallengeEnabled() ? "True" : "False";
				SetCodeChallengeEnabled(property.y());
			}
			else
			if (property.o("OAuthWebServerFailedResponse"))
			{
				if (property.R()) return this.GetFailedResponse();
				SetFailedResponse(property.W());
			}
			else
			if (property.o("OAuthWebServerHost"))
			{
				if (property.R()) return this.GetWebServerHost();
				SetWebServerHost(property.W());
			}
			else
			if (property.o("OAuthWebServerPort"))
			{
				if (property.R()) return this.GetLocalServerPort().ToString() ?? "";
				SetLocalServerPort(property.C());
			}
			else
			if (property.o("OAuthWebServerResponse"))
			{
				if (property.R()) return this.GetSuccessResponse();
				SetSuccessResponse(property.W());
			}
			else
			if (property.o("OAuthWebServerCertStore"))
			{
				if (property.R()) return ByteArrayHelper.dC(certStore);
				// The value is converted with df and stored as bytes. Reads convert it back with
				// dC.
				certStore = ByteArrayHelper.df(property.W());
			}
			else
			if (property.o("OAuthWebServerCertStorePassword"))
			{
				if (property.R()) return certStorePassword;
				certStorePassword = property.W();
			}
			else
			if (property.o("OAuthWebServerCertStoreType"))
			{
				if (property.R()) return this.certStoreType.ToString() ?? "";
				this.certStoreType = property.C();
			}
			else
			if (property.o("OAuthWebServerCertSubject"))
			{
				if (property.R()) return certSubject;
				certSubject = property.W();
				// The certificate is built only when the subject is written, so type, store and
				// password must be set before the subject.
				SetLocalServerState(new Certificate4(this.certStoreType, certStore, certStorePassword, certSubject));
			}
			else
			if (property.o("OAuthWebServerSSLEnabled"))
			{
				if (property.R()) return IsLocalServerSecure() ? "True" : "False";
				SetLocalServerEnabled(property.y());
			}
			else
			if (property.o("OAuthWebServerActive"))
			{
				if (property.R()) return this.IsLocalServerActive() ? "True" : "False";
				// Writing true starts the local web server and writing false stops it.
				if (property.y())
				{
					this.StartLocalServer();
				}
				else
				{
					this.StopLocalServer();
				}
			}
			else
			if (property.o("OAuthSSLProvider"))
			{
				if (property.R()) return GetSslProviderKind().ToString() ?? "";
				this.SetSslProviderKind(property.C());
			}
			else
			if (property.o("OAuthTransferredRequest"))
			{
				// Allows the application to transfer a request to the oauth browser response.
				if (property.R()) return GetTransferredRequest() ?? "";
				((HttpClientImpl)this).SetTransferredRequest(ByteArrayHelper.dh(property.W(), "On"));
			}
			else
			{
				return base.ApplyConfigProperty(property);
			}
			return "";
		}

		/// <summary>
		/// All forwarded messages are prefixed with "[OAuth]" so they can be told apart in the
		/// parent's logs and errors.
		/// </summary>
		public override void FireLog(int level, string message, string logType) { if (httpClient != null) { httpClient.FireLog(level, "[OAuth] " + message, logType); } }
		public override void FireError(int code, string description) { if (httpClient != null) { httpClient.FireError(code, "[OAuth] " + description); } }
		public override void FireSSLStatus(string message) { if (httpClient != null) { httpClient.FireSSLStatus("[OAuth] " + message); } }
	}
}
