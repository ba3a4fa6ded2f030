using System;

namespace nsoftware.CloudStorage {
	/// <summary>
	/// Event data for server certificate checks; the handler sets Accept to decide whether the
	/// certificate is accepted.
	/// </summary>
	public class CloudFilesSSLServerAuthenticationEventArgs : EventArgs {
		#region Properties

		/// <summary>
		/// The server certificate in binary, DER-encoded, "*.cer" format.
		/// </summary>
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}
		/// <summary>
		/// The server certificate in binary, DER-encoded, "*.cer" format.
		/// </summary>
		public string CertEncoded {
			// Decoded on every read using Charset, so each access builds a new string from the
			// same bytes.
			get { return CloudStorage2.TextDecoder.DecodeText(CertEncodedB, Charset); }
		}

		/// <summary>
		/// The subject of the certificate.
		/// </summary>
		public string CertSubject {
			get {return _CertSubject;}

		}

		/// <summary>
		/// The issuer of the certificate.
		/// </summary>
		public string CertIssuer {
			get {return _CertIssuer;}

		}

		/// <summary>
		/// The status message of the certificate verification.
		/// </summary>
		public string Status {
			get {return _Status;}

		}

		/// <summary>
		/// Whether or not the component accepts the server certificate.
		/// </summary>
		/// <remarks>
		/// This parameter indicates whether or not the component should accept the server's SSL certificate. This parameter is initially set
		/// to false.
		/// </remarks>
		public bool Accept {
			get { return _Accept; }
			// The only writable member here; the component reads it back after the handler
			// returns.
			set { _Accept = value; }
		}

		#endregion
		#region Private Properties and Methods
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		/// <summary>
		/// Starts false, so a handler that does nothing leaves the certificate unaccepted.
		/// </summary>
		internal bool _Accept = false;

		#endregion
	}
}
