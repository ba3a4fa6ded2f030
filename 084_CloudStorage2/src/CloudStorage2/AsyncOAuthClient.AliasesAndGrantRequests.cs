using System.IO;
using System.Threading.Tasks;

namespace CloudStorage2 {
	// The names under which the AsyncOAuthClient files call their own flows (profiles: 0 application,
	// 1 web, 2 device, 3 mobile, 4 JWT; grant types: 0 code, 1 implicit, 2 password, 3 client
	// credentials, 4 admin consent), the result pages and the events.
	internal partial class AsyncOAuthClient {
		internal Task<string> BuildAuthorizationUrlAsync() { return GetAuthorizationUrlAsync(); }
		private Task<string> BuildAuthorizationHeaderAsync() { return GetAuthorizationHeaderAsync(); }
		private Task RunAuthCodeFlowAsync() { return AcquireAuthCodeAsync(); }
		private Task RunDeviceAuthorizationAsync() { return RequestDeviceAuthorizationAsync(); }
		private Task RunPrepareSessionAsync() { return PrepareSessionAsync(); }
		private Task RunBrowserFlowAsync() { return LaunchBrowserAsync(); }
		private Task RunPasswordGrantAsync() { return RequestPasswordTokenAsync(); }
		private Task RunClientCredentialsGrantAsync() { return RequestClientCredentialsTokenAsync(); }
		private Task RunTenantLookupAsync() { return GetTenantAsync(); }
		private Task CheckTokenInfoAsync() { return ValidateTokenInfoAsync(); }
		protected internal Task SetEntryValueAsync(string name, string value) { return SetEntryAsync(name, value); }
		protected internal Task<string> GetTokenAsync(bool allowRefresh) { return ObtainTokenAsync(allowRefresh); }
		private Task<string> GetBaseSettingAsync(ApiRequest request) { return base.GetSettingAsync(request); }
		private Task<string> GetResultPageAsync(string title, string message) { return BuildResultPageAsync(title, message); }

		/// <summary>
		/// Asks the token endpoint for a token: with the stored refresh token (refresh), with the
		/// JWT assertion (JWT profile), or with the authorization code and its redirect URI.
		/// </summary>
		private async Task SetAuthorizedAsync(bool refresh) {
			TextBuilder3 body = new TextBuilder3();
			if (!this.ContainsScope("grant_type")) {
				if (refresh) body.Add("grant_type=refresh_token");
				else if (this.grantPhase == 4) body.Add("grant_type=urn:ietf:params:oauth:grant-type:jwt-bearer");
				else body.Add("grant_type=authorization_code");
			}
			if (refresh) {
				body.Add("&refresh_token=");
				body.AddUrlEncoded(this.accessToken);
			} else if (this.grantPhase == 4) {
				body.Add("&assertion=");
				body.AddUrlEncoded(this.lastError);
			} else {
				body.Add("&code=");
				body.AddUrlEncoded(this.password);
				body.Add("&redirect_uri=");
				body.AddUrlEncoded(this.refreshToken);
				if (this.grantType == 0 && this.pkceMethod != 0) {
					body.Add("&code_verifier=");
					body.AddUrlEncoded(this.CodeVerifier());
				}
			}
			if (!IsNullOrEmpty(this.GetResource())) {
				body.Add("&resource=");
				body.AddUrlEncoded(this.GetResource());
			}
			for (int index = 0; index < this.paramNames.Size(); ++index) {
				body.Add("&");
				body.Add(this.paramNames.ItemAt(index));
				body.Add("=");
				body.AddUrlEncoded(this.paramValues.ItemAt(index));
			}
			try {
				if (this.isDisposed) {
					body.Add("&client_id=");
					body.AddUrlEncoded(this.clientId);
					body.Add("&client_secret=");
					body.AddUrlEncoded(this.clientSecret);
				} else {
					this.SetDomain(this.clientId);
					this.SetPathAndQuery(this.clientSecret);
				}
				await this.NavigateAsync(this.tokenUri, body.AsString(), true);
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
			body.Add("client_id=");
			body.AddUrlEncoded(this.clientId);
			if (this.scope.Length > 0) {
				body.Add("&scope=");
				body.AddUrlEncoded(this.scope);
			}
			for (int index = 0; index < this.paramNames.Size(); ++index) {
				body.Add("&");
				body.Add(this.paramNames.ItemAt(index));
				body.Add("=");
				body.AddUrlEncoded(this.paramValues.ItemAt(index));
			}
			await this.NavigateAsync(this.authUri, body.AsString(), true);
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
		private Task<string> ProductImageTagAsync() { return Task.FromResult(ImageTag(redirectPath)); }

		/// <summary>The company logo of the result pages as an img element.</summary>
		private Task<string> CompanyLogoTagAsync() { return Task.FromResult(ImageTag(loginHint)); }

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
