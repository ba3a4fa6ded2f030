namespace CloudStorage2
{
	/// <summary>The certificate and session policy of a TLS connection, as its config settings set it.</summary>
	internal sealed class TlsPolicyConfig
	{
		/// <summary>SSLExcludedCACerts.</summary>
		public string ExcludedCaCerts = "";
		/// <summary>CheckCRL: 0 off, otherwise the CRL check mode.</summary>
		public int CheckCrl = 0;
		/// <summary>CheckOCSP: 0 off, otherwise the OCSP check mode.</summary>
		public int CheckOcsp = 0;
		/// <summary>SSLUseExtendedMasterSecret.</summary>
		public bool UseExtendedMasterSecret = false;
		/// <summary>SSLRequireReuseSSLSession.</summary>
		public bool RequireSessionReuse = false;

		/// <summary>The revocation checks asked for: 1 for CRL, 2 for OCSP, 0 for none.</summary>
		public int RevocationChecks()
		{
			return (CheckCrl != 0 ? 1 : 0) | (CheckOcsp != 0 ? 2 : 0);
		}
	}
}
