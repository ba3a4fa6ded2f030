namespace CloudStorage2
{
	/// <summary>
	/// The NTLM/Negotiate authenticator of ConnectionHandler: the names that class uses, over the
	/// NtlmAuthenticator2 that does the work (as SecureSocketClient uses it).
	/// </summary>
	internal sealed class NtlmAuthenticator
	{
		private NtlmAuthenticator2 inner;

		public NtlmAuthenticator(bool serverSide, bool systemSspi, bool extendedProtection)
		{
			inner = new NtlmAuthenticator2(serverSide, systemSspi, extendedProtection);
		}

		public void SetSessionKeyRequested(bool value) { inner.SetNtlmV2Enabled(value); }

		public void SetUseNtlmResponse(bool value) { inner.SetSendNtlmResponse(value); }

		/// <summary>The remote certificate for tls-server-end-point channel binding.</summary>
		public void SetChannelBindings(Certificate2 certificate)
		{
			if (certificate == null)
			{
				inner.SetChannelBindings(null);
				return;
			}
			ProviderSettings settings = new ProviderSettings();
			settings.K(certificate.GetRawData());
			inner.SetChannelBindings(new Certificate4(settings));
		}

		public byte[] GetAuthenticationToken(string protocol, string user, string domain, string password, string remoteHost, byte[] token, object context)
		{
			return inner.GenerateAuthToken(protocol, user, domain, password, remoteHost, token, context);
		}

		public string GetDiagnosticLog() { return inner.GetTraceText(); }

		/// <summary>The log of the last authentication (KerberosLog, NegotiateLog).</summary>
		public string n() { return inner.GetTraceText(); }

		/// <summary>The user the system security API authenticates as (CurrentNTLMUser).</summary>
		public string i() { return inner.GetSystemUserName(); }
	}
}
