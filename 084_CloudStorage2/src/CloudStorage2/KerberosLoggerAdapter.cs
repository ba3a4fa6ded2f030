/*
 * Relays Kerberos log and direction messages to an HttpClientImpl, adding a "[Kerberos]" prefix
 * and "Kerberos" as the source. After DetachLogger clears the client, both overrides drop messages
 * without error.
 */
namespace CloudStorage2 {
	/// <summary>
	/// Forwards Kerberos log messages to the HTTP client's log.
	/// </summary>
	internal sealed class KerberosLoggerAdapter : HostInfo {
		private HttpClientImpl httpClient = null;
		public KerberosLoggerAdapter(object parent, object state, HttpClientImpl client)
			: base(parent, state) {
			httpClient = client;
		}
		/// <summary>
		/// The source argument is ignored, and the level is passed on unchanged.
		/// </summary>
		public override void WriteLog(int level, string message, string source) {
			if (httpClient != null) {
				httpClient.LogAt(level, "[Kerberos] " + message, "Kerberos");
			}
		}
		public override void WriteDirectionLog(int direction, string description) {
			if (httpClient != null) {
				httpClient.LogAt(3, "[Kerberos] Direction: " + direction.ToString() + ", Description: " + description, "Kerberos");
			}
		}
		public void DetachLogger() {
			httpClient = null;
		}
	}
}
