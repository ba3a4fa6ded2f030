/*
 * Carries the server certificate's encoded bytes, subject and issuer, plus a status string, to
 * handlers, and lets them set Accept.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>Information about the server's certificate and status.</summary>
	public class DropboxSSLServerAuthenticationEventArgs : EventArgs
	{
		public byte[] CertEncodedB
		{
			get { return _CertEncodedB; }
		}
		internal byte[] _CertEncodedB = null;

		public string CertEncoded
		{
			// CertEncodedB is decoded with Charset on each read rather than stored as a string.
			get { return TextDecoder.DecodeText(CertEncodedB, Charset); }
		}

		public string CertSubject
		{
			get { return _CertSubject; }
		}
		internal string _CertSubject = null;

		public string CertIssuer
		{
			get { return _CertIssuer; }
		}
		internal string _CertIssuer = null;

		public string Status
		{
			get { return _Status; }
		}
		internal string _Status = null;

		public bool Accept
		{
			get { return _Accept; }
			set { _Accept = value; }
		}
		/// <summary>
		/// Accept starts false and changes only when a handler sets it.
		/// </summary>
		internal bool _Accept = false;
		internal string Charset = null;

		public DropboxSSLServerAuthenticationEventArgs() {
		}
	}
	#pragma warning restore CS1591
}
