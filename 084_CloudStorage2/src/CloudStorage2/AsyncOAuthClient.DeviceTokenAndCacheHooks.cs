using System.Threading.Tasks;

namespace CloudStorage2 {
	// Members the AsyncOAuthClient files call and no file held; each follows its counterpart in the
	// older generation's OAuthClient (PollDeviceToken, OnTokenCached, OnTokenPersisted).
	internal partial class AsyncOAuthClient {
		/// <summary>
		/// Device profile: polls the token endpoint with the device code (password) every
		/// PollingInterval seconds until a token arrives, the code expires (expires_in of the
		/// device-code reply, 1000 s when absent), the call is interrupted, or the server answers
		/// with anything other than authorization_pending.
		/// </summary>
		private async Task WaitForRedirectAsync() {
			if (IsNullOrEmpty(this.clientId)) throw new CodecException(803, "The ClientId property must be set before calling this method.");
			if (IsNullOrEmpty(this.tokenUri)) throw new CodecException(810, "The ServerTokenURL property must be set before calling this method.");
			if (IsNullOrEmpty(this.password)) throw new CodecException(809, "No AuthorizationCode specified. Call GetAuthorizationURL first to populate AuthorizationCode automatically.");
			TextBuilder3 body = new TextBuilder3();
			body.Add("code=");
			body.AddUrlEncoded(this.password);
			body.Add("&client_id=");
			body.AddUrlEncoded(this.clientId);
			if (!IsNullOrEmpty(this.clientSecret)) {
				body.Add("&client_secret=");
				body.AddUrlEncoded(this.clientSecret);
			}
			body.Add("&grant_type=");
			body.Add(this.deviceGrantType);
			string expires = this.GetHeaderValue("expires_in");
			int remaining = IsNullOrEmpty(expires) ? 1000 : ParseInt(expires);
			string error = "authorization_pending";
			while (!this.isCancelled && remaining > 0 && IsNullOrEmpty(this.userName) && StringUtil.EqualsIgnoreCase(error, "authorization_pending")) {
				await DelayAsync(this.retryCount * 1000);
				remaining -= this.retryCount;
				await this.NavigateAsync(this.tokenUri, body.AsString(), false);
				error = this.GetHeaderValue("error");
			}
			if (!IsNullOrEmpty(error)) throw new CodecException(811, "Error: " + error);
		}

		/// <summary>Hook before a cached token is used: the cache slots may be filled or changed here.</summary>
		public virtual void NotifyFileList(int grantType, string clientId, string clientSecret, string authUri, string tokenUri, string scope, string[] accessToken, string[] refreshToken, long[] timestamp, long[] expiresIn) { }

		/// <summary>Hook after a new token was stored in the cache.</summary>
		public virtual void NotifyFileTransfer(int grantType, string clientId, string clientSecret, string authUri, string tokenUri, string scope, string accessToken, string refreshToken, long timestamp, long expiresIn) { }
	}
}
