/*
 * Wraps an OAuthClient so an HTTP client can get a bearer authorization value from settings held
 * in an AuthorizationRequest. ConfigureSettings resets state and stores resource, code and refresh
 * token. AuthorizeRequest then copies the stored settings into the base client, fetches a token,
 * prefixes "Bearer " and writes results back into the request. IsOAuthPropertyName decides whether
 * a named configuration entry belongs here, and GetOAuthProperty reads or writes it, passing other
 * names to the base class. Log, error and SSL status events go to the owning HttpClientImpl with
 * an "[OAuth]" prefix, or are dropped when there is none.
 */
using System;

namespace CloudStorage2
{
	sealed class OAuthAuthenticator : OAuthClient
	{
		/// <summary>
		/// Set only when the constructor's parent is an HttpClientImpl; it stays null otherwise,
		/// and then the Fire* overrides do nothing.
		/// </summary>
		private HttpClientImpl httpClient;
		private AuthorizationRequest authRequest;
		/// <summary>
		/// Result of the last AuthorizeRequest, starting with "Bearer " after a successful call;
		/// empty after construction or ResetConnectionState.
		/// </summary>
		private string authorization;
		private bool autoRefresh = true;
		/// <summary>
		/// Passed to GetOAuthToken in AuthorizeRequest and set back to false by
		/// ResetConnectionState.
		/// </summary>
		private bool forceNewToken = false;
		private int certStoreType = 0;
		/// <summary>
		/// Certificate settings for the local web server. They are combined into a Certificate4
		/// only when OAuthWebServerCertSubject is set, so type, store and password must be set
		/// before the subject to be used.
		/// </summary>
		private byte[] certStore = CryptoBase.EmptyBytes;
		private string certStorePassword = "";
		private string certSubject = "";

		/// <summary>
		/// Any parent that is not an HttpClientImpl is ignored, leaving httpClient null.
		/// </summary>
		public OAuthAuthenticator(object owner, object handler, object parent) : base(owner, handler)
		{
			if (parent is HttpClientImpl)
			{
				httpClient = (HttpClientImpl)parent;
			}
			authorization = "";
			authRequest = new AuthorizationRequest(this); // Used to store changes in configurations made to the control.
			autoRefresh = true; // default to true.
		}

		/// <summary>
		/// Calls ResetConnectionState first, so any settings made before this call are lost. It
		/// then stores three values in authRequest for AuthorizeRequest to read.
		/// </summary>
		public void ConfigureSettings(string resource, string code, string refreshToken)
		{
			ResetConnectionState();
			authRequest.SetResource(resource);
			authRequest.SetCode(code);
			authRequest.SetRefreshToken(refreshToken);
		}

		/// <summary>
		/// True when authRequest holds non-empty scope text.
		/// </summary>
		public bool GetCharsetName()
		{
			return !ByteArrayHelper.IsEmptyText(authRequest.GetScope());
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

		/// <summary>
		/// Restores defaults: it clears the request, turns auto refresh back on and clears the
		/// token. It then resets the base and turns PKCE on with challenge method 2, so the PKCE
		/// values are the last ones applied.
		/// </summary>
		public override void ResetConnectionState()
		{
			authRequest.Reset();
			autoRefresh = true;
			forceNewToken = false;
			authorization = "";
			base.ResetConnectionState();
			SetCodeChallengeEnabled(true); // PKCE on by default.
			SetCodeChallengeMethod(2);
		}

		public void AuthorizeRequest(bool allowBrowser)
		{
			// When prompt-on-login is set, the offline access mode decides how offline access is
			// requested. Mode 0 adds token_access_type=offline and mode 1 adds
			// access_type=offline. Mode 2 prepends "offline_access " to the stored refresh token
			// value unless it is already there, so "read" becomes "offline_access read". Any other
			// mode adds nothing.
			if (authRequest.GetPromptOnLogin())
			{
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
						current = "offline_access " + current;
						authRequest.SetRefreshToken(current);
					}
				}
			}

			SetLaunchBrowserAllowed(allowBrowser);

			// Each authRequest value is handed to a base setter before the token is fetched, so
			// GetOAuthToken works from the current request settings.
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

			// Error 816 with no browser allowed becomes error 701, which tells the caller the
			// interactive step has not been done. Other errors, and 816 when a browser was
			// allowed, are rethrown.
			try
			{
				authorization = GetOAuthToken(forceNewToken);
			}
			catch (CryptoException ex)
			{
				// If there's no access token at this point, the authorization step was not done.
				if (!allowBrowser && ex.Code() == 816)
				{
					throw new CryptoException(701, "Access token is not set or expired."); // user must complete the OAuth process.
				}

				throw ex;
			}

			// Adds the scheme only once: "abc" becomes "Bearer abc", and "Bearer abc" stays as it
			// is. The check is ordinal, so it is case-sensitive.
			if (!authorization.StartsWith("Bearer ", System.StringComparison.Ordinal))
			{
				authorization = "Bearer " + authorization;
			}

			// Stores values read back from the base client after the token call into three
			// authRequest fields.
			authRequest.SetClientSecret(base.GetCharsetName());
			authRequest.SetClientId(this.GetAccessToken());
			authRequest.SetAudience(this.ThrowPendingErrors());
		}

		/// <summary>
		/// A membership test only: it returns true for the same names that GetOAuthProperty
		/// branches on, and false for everything else.
		/// </summary>
		public bool IsOAuthPropertyName(ConfigEntry property)
		{
			// Routes the property to OAuth
			if ((property.HasName("OAuthAccessTokenExpiration")
				|| property.HasName("OAuthAuthorizationTokenType")
				|| property.HasName("OAuthAutomaticRefresh")
				|| property.HasName("OAuthBrowserResponseTimeout")
				|| property.HasName("OAuthIncludeEmptyRedirectURI")
				|| property.HasName("OAuthJWTPayload")
				|| property.HasName("OAuthJWTXPath")
				|| property.HasName("OAuthJWTXText")
				|| property.HasName("OAuthJWTXChildCount")
				|| property.HasName("OAuthJWTXChildName")
				|| property.HasName("OAuthJWTXChildXText")
				|| property.HasName("OAuthJWTXElement")
				|| property.HasName("OAuthJWTXParent")
				|| property.HasName("OAuthJWTXSubTree")
				|| property.HasName("OAuthParamCount")
				|| property.HasName("OAuthParamName")
				|| property.HasName("OAuthParamValue")
				|| property.HasName("OAuthPasswordGrantUsername")
				|| property.HasName("OAuthPKCEChallengeEncoding")
				|| property.HasName("OAuthReUseWebServer")
				|| property.HasName("OAuthUsePKCE")
				|| property.HasName("OAuthWebServerFailedResponse")
				|| property.HasName("OAuthWebServerHost")
				|| property.HasName("OAuthWebServerPort")
				|| property.HasName("OAuthWebServerResponse")
				|| property.HasName("OAuthWebServerCertStore")
				|| property.HasName("OAuthWebServerCertStorePassword")
				|| property.HasName("OAuthWebServerCertStoreType")
				|| property.HasName("OAuthWebServerCertSubject")
				|| property.HasName("OAuthWebServerSSLEnabled")
				|| property.HasName("OAuthWebServerActive")
				|| property.HasName("OAuthSSLProvider")
				) || property.HasName("OAuthTransferredRequest")) {
				return true;
			}
			else
			return false;
		}

		/// <summary>
		/// When the entry is a query, each branch returns the current value as text; otherwise it
		/// applies the entry's value. Setters and unmatched queries fall through and return an
		/// empty string. Booleans come back as "True" or "False". Names not listed go to
		/// base.ApplyConfigProperty.
		/// </summary>
		public string GetOAuthProperty(ConfigEntry property)
		{
			// Read-only: a non-query entry with this name matches no later branch and ends up in
			// base.ApplyConfigProperty.
			if (property.HasName("OAuthAccessTokenExpiration") && property.IsQuery())
			{
				return this.GetSyncRoot().ToString() ?? "";
			}
			else
			if (property.HasName("OAuthAuthorizationTokenType"))
			{
				if (property.IsQuery()) return base.IsMacOSX();
				this.SetSslServerCaCerts(property.Value());
			}
			else
			if (property.HasName("OAuthAutomaticRefresh"))
			{
				if (property.IsQuery()) return autoRefresh ? "True" : "False";
				autoRefresh = property.AsBool();
			}
			else
			if (property.HasName("OAuthBrowserResponseTimeout"))
			{
				if (property.IsQuery()) return this.GetBrowserResponseTimeout().ToString() ?? "";
				SetBrowserResponseTimeout(property.AsInt());
			}
			else
			if (property.HasName("OAuthIncludeEmptyRedirectURI"))
			{
				if (property.IsQuery()) return this.GetIncludeEmptyRedirectUri() ? "True" : "False";
				SetIncludeEmptyRedirectUri(property.AsBool());
			}
			else
			if (property.HasName("OAuthJWTPayload"))
			{
				if (property.IsQuery()) return this.GetJwtPayload();
				// not settable
			}
			else
			if (property.HasName("OAuthJWTXPath"))
			{
				if (property.IsQuery()) return this.GetJwtXPath();
				ParseStatusText(property.Value());
			}
			else
			if (property.HasName("OAuthJWTXText"))
			{
				if (property.IsQuery()) return this.ClearResponseBuffer();
				// not settable
			}
			else
			if (property.HasName("OAuthJWTXChildCount"))
			{
				if (property.IsQuery()) return this.GetJwtXChildCount().ToString() ?? "";
				// Not settable
			}
			else
			if (property.HasName("OAuthJWTXChildName"))
			{
				if (property.IsQuery())
				{
					// An out-of-range index returns an empty string, for example index 3 when
					// there are 3 children.
					int index = property.Index();
					if (index >= 0 && index < this.GetJwtXChildCount()) return GetJwtXChildName(index);
				}
				// Not settable
			}
			else
			if (property.HasName("OAuthJWTXChildXText"))
			{
				if (property.IsQuery())
				{
					int index = property.Index();
					if (index >= 0 && index < this.GetJwtXChildCount()) return GetJwtXChildXText(index);
				}
				// Not settable
			}
			else
			if (property.HasName("OAuthJWTXElement"))
			{
				if (property.IsQuery()) return this.GetJwtXElement();
				// not settable 
			}
			else
			if (property.HasName("OAuthJWTXParent"))
			{
				if (property.IsQuery()) return this.GetJwtXParent();
				// not settable
			}
			else
			if (property.HasName("OAuthJWTXSubTree"))
			{
				if (property.IsQuery()) return this.GetJwtXSubTree();
				// not settable
			}
			else
			if (property.HasName("OAuthParamCount"))
			{
				if (property.IsQuery()) return GetTls13KeyShareGroups().Count.ToString() ?? "";
				// Only grows the list: count 3 on a list of 1 appends two empty NameValuePair
				// entries. A smaller or non-positive count leaves the list unchanged.
				int count = property.AsInt();
				while (count > 0 && GetTls13KeyShareGroups().Count < count)
				{
					GetTls13KeyShareGroups().Add(new NameValuePair());
				}
			}
			else
			if (property.HasName("OAuthParamName"))
			{
				// The index is checked before the query test, so a bad index returns an empty
				// string for both reads and writes, and the write is skipped.
				int index = property.Index();
				if (index < 0 || !(index < GetTls13KeyShareGroups().Count)) return "";
				if (property.IsQuery()) return ((NameValuePair)GetTls13KeyShareGroups()[index]).o();
				((NameValuePair)GetTls13KeyShareGroups()[index]).SetName(property.Value());
			}
			else
			if (property.HasName("OAuthParamValue"))
			{
				int index = property.Index();
				if (index < 0 || !(index < GetTls13KeyShareGroups().Count)) return "";
				if (property.IsQuery()) return ((NameValuePair)GetTls13KeyShareGroups()[index]).D();
				((NameValuePair)GetTls13KeyShareGroups()[index]).S(property.Value());

			}
			else
			if (property.HasName("OAuthPasswordGrantUsername"))
			{
				if (property.IsQuery()) return this.GetUsername();
				SetUsername(property.Value());
			}
			else if (property.HasName("OAuthPKCEChallengeEncoding"))
			{
				if (property.IsQuery()) return this.GetCodeChallengeMethod().ToString() ?? "";
				SetCodeChallengeMethod(property.AsInt());
			}
			else if (property.HasName("OAuthReUseWebServer"))
			{
				if (property.IsQuery()) return this.GetReUseWebServer() ? "True" : "False";
				SetReUseWebServer(property.AsBool());
			}
			else
			if (property.HasName("OAuthUsePKCE"))
			{
				if (property.IsQuery()) return this.IsCodeChallengeEnabled() ? "True" : "False";
				SetCodeChallengeEnabled(property.AsBool());
			}
			else
			if (property.HasName("OAuthWebServerFailedResponse"))
			{
				if (property.IsQuery()) return this.GetFailedResponse();
				SetFailedResponse(property.Value());
			}
			else
			if (property.HasName("OAuthWebServerHost"))
			{
				if (property.IsQuery()) return this.GetWebServerHost();
				SetWebServerHost(property.Value());
			}
			else
			if (property.HasName("OAuthWebServerPort"))
			{
				if (property.IsQuery()) return this.GetLocalServerPort().ToString() ?? "";
				SetLocalServerPort(property.AsInt());
			}
			else
			if (property.HasName("OAuthWebServerResponse"))
			{
				if (property.IsQuery()) return this.GetSuccessResponse();
				SetSuccessResponse(property.Value());
			}
			else
			if (property.HasName("OAuthWebServerCertStore"))
			{
				if (property.IsQuery()) return ByteArrayHelper.Latin1Text(certStore);
				// The value is converted with Latin1Bytes and stored as bytes. Reads convert it back with
				// Latin1Text.
				certStore = ByteArrayHelper.Latin1Bytes(property.Value());
			}
			else
			if (property.HasName("OAuthWebServerCertStorePassword"))
			{
				if (property.IsQuery()) return certStorePassword;
				certStorePassword = property.Value();
			}
			else
			if (property.HasName("OAuthWebServerCertStoreType"))
			{
				if (property.IsQuery()) return this.certStoreType.ToString() ?? "";
				this.certStoreType = property.AsInt();
			}
			else
			if (property.HasName("OAuthWebServerCertSubject"))
			{
				// Setting the subject builds the certificate from the current type, store,
				// password and subject. Later changes to the first three have no effect until the
				// subject is set again.
				if (property.IsQuery()) return certSubject;
				certSubject = property.Value();
				SetLocalServerState(new Certificate4(this.certStoreType, certStore, certStorePassword, certSubject));
			}
			else
			if (property.HasName("OAuthWebServerSSLEnabled"))
			{
				if (property.IsQuery()) return IsLocalServerSecure() ? "True" : "False";
				SetLocalServerEnabled(property.AsBool());
			}
			else
			if (property.HasName("OAuthWebServerActive"))
			{
				if (property.IsQuery()) return this.IsLocalServerActive() ? "True" : "False";
				// The value takes effect at once: true starts the local server and false stops it,
				// and nothing is stored.
				if (property.AsBool())
				{
					this.StartLocalServer();
				}
				else
				{
					this.StopLocalServer();
				}
			}
			else
			if (property.HasName("OAuthSSLProvider"))
			{
				if (property.IsQuery()) return GetSslProviderKind().ToString() ?? "";
				this.SetSslProviderKind(property.AsInt());
			}
			else
			if (property.HasName("OAuthTransferredRequest"))
			{
				// Allows the application to transfer a request to the oauth browser response.
				if (property.IsQuery()) return GetTransferredRequest() ?? "";
				((HttpClientImpl)this).SetTransferredRequest(ByteArrayHelper.SameIgnoringCase(property.Value(), "On"));
			}
			else
			{
				return base.ApplyConfigProperty(property);
			}
			return "";
		}

		/// <summary>
		/// Each event is forwarded with an "[OAuth]" prefix; without an owning HttpClientImpl it is
		/// discarded.
		/// </summary>
		public override void FireLog(int level, string message, string logType) { if (httpClient != null) { httpClient.FireLog(level, "[OAuth] " + message, logType); } }
		public override void FireError(int code, string description) { if (httpClient != null) { httpClient.FireError(code, "[OAuth] " + description); } }
		public override void FireSSLStatus(string message) { if (httpClient != null) { httpClient.FireSSLStatus("[OAuth] " + message); } }
	}
}
