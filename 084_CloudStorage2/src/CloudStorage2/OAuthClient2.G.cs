using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {
	// The names under which the OAuthClient2 files call their own flows (profiles: 0 application,
	// 1 web, 2 device, 3 mobile, 4 JWT; grant types: 0 code, 1 implicit, 2 password, 3 client
	// credentials, 4 admin consent), the result pages and the events.
	internal partial class OAuthClient2 {
		internal Task<string> GetDeviceCodeAsync() { return GetAuthorizationUrlAsync(); }
		private Task<string> BuildAuthUrlAsync() { return GetAuthorizationHeaderAsync(); }
		private Task FetchUserInfoAsync() { return AcquireAuthCodeAsync(); }
		private Task FetchTokenAsync() { return RequestDeviceAuthorizationAsync(); }
		private Task ValidateIdTokenAsync() { return PrepareSessionAsync(); }
		private Task SendTokenRequestAsync() { return LaunchBrowserAsync(); }
		private Task ParseTokenResponseAsync() { return RequestPasswordTokenAsync(); }
		private Task PollDeviceAuthAsync() { return RequestClientCredentialsTokenAsync(); }
		private Task PollAsync2() { return GetTenantAsync(); }
		private Task RefreshAsync() { return ValidateTokenInfoAsync(); }
		protected internal Task RequestDeviceCodeAsync(string name, string value) { return SetEntryAsync(name, value); }
		protected internal Task<string> GetUserCodeAsync(bool allowRefresh) { return ObtainTokenAsync(allowRefresh); }
		private Task<string> ResolveForwardAsync(ApiRequest request) { return base.GetSettingAsync(request); }
		private Task<string> GetImageTagAsync(string title, string message) { return BuildResultPageAsync(title, message); }

		/// <summary>
		/// Asks the token endpoint for a token: with the stored refresh token (refresh), with the
		/// JWT assertion (JWT profile), or with the authorization code and its redirect URI.
		/// </summary>
		private async Task SetAuthorizedAsync(bool refresh) {
			TextBuilder3 body = new TextBuilder3();
			if (!this.ContainsScope("grant_type")) {
				if (refresh) body.W("grant_type=refresh_token");
				else if (this.grantPhase == 4) body.W("grant_type=urn:ietf:params:oauth:grant-type:jwt-bearer");
				else body.W("grant_type=authorization_code");
			}
			if (refresh) {
				body.W("&refresh_token=");
				body.Vc(this.accessToken);
			} else if (this.grantPhase == 4) {
				body.W("&assertion=");
				body.Vc(this.lastError);
			} else {
				body.W("&code=");
				body.Vc(this.password);
				body.W("&redirect_uri=");
				body.Vc(this.refreshToken);
				if (this.grantType == 0 && this.pkceMethod != 0) {
					body.W("&code_verifier=");
					body.Vc(this.CodeVerifier());
				}
			}
			if (!IsNullOrEmpty(this.GetResource())) {
				body.W("&resource=");
				body.Vc(this.GetResource());
			}
			for (int index = 0; index < this.paramNames.o(); ++index) {
				body.W("&");
				body.W(this.paramNames.o(index));
				body.W("=");
				body.Vc(this.paramValues.o(index));
			}
			try {
				if (this.isDisposed) {
					body.W("&client_id=");
					body.Vc(this.clientId);
					body.W("&client_secret=");
					body.Vc(this.clientSecret);
				} else {
					this.SetDomain(this.clientId);
					this.SetPathAndQuery(this.clientSecret);
				}
				await this.NavigateAsync(this.tokenUri, body.t(), true);
			} finally {
				this.SetDomain("");
				this.SetPathAndQuery("");
			}
		}

		/// <summary>
		/// Device profile: asks the authorization server (authUri) for a device code; the response
		/// fields (device_code, user_code, verification_uri, interval) land in the header entries.
		/// </summary>
		private async Task PollTokenAsync() {
			TextBuilder3 body = new TextBuilder3();
			body.W("client_id=");
			body.Vc(this.clientId);
			if (this.scope.Length > 0) {
				body.W("&scope=");
				body.Vc(this.scope);
			}
			for (int index = 0; index < this.paramNames.o(); ++index) {
				body.W("&");
				body.W(this.paramNames.o(index));
				body.W("=");
				body.Vc(this.paramValues.o(index));
			}
			await this.NavigateAsync(this.authUri, body.t(), true);
		}

		private System.Threading.Thread ownerThread = null;

		/// <summary>Waits until the owner thread has replayed the queued redirect requests.</summary>
		private void DrainUntilReady() {
			while (!poller.IsIdle()) System.Threading.Thread.Sleep(10);
		}

		/// <summary>The result pages are built again, with the changed links and images, on the next request.</summary>
		private void ResetTokens() {
			successPage = "";
			failurePage = "";
		}

		/// <summary>The product image of the result pages as an img element.</summary>
		private Task<string> RequestTokenAsync() { return Task.FromResult(ImageTag(redirectPath)); }

		/// <summary>The company logo of the result pages as an img element.</summary>
		private Task<string> RefreshTokenAsync() { return Task.FromResult(ImageTag(loginHint)); }

		/// <summary>A local image file is embedded as a data URI; anything else is used as the address.</summary>
		private static string ImageTag(string source) {
			string address = source;
			if (File.Exists(source)) address = "data:image;base64," + System.Convert.ToBase64String(File.ReadAllBytes(source));
			return "<img src=\"" + address + "\" />";
		}

		private void NotifyLaunchBrowser(string[] url, string[] command) {
			if (events != null) events.FireLaunchBrowser(url, command);
		}

		private void RaiseReturnUrl(string url, string query, string[] headers, string[] body) {
			if (events != null) events.FireReturnURL(url, query, headers, body);
		}
	}
}
