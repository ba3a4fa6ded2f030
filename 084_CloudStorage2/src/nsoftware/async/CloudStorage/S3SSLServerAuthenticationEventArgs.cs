/*
 * Event data for checking a server certificate. It gives the encoded certificate bytes, subject,
 * issuer and status, and a handler can set Accept.
 */
using System;

namespace nsoftware.@async.CloudStorage {
	public class S3SSLServerAuthenticationEventArgs : EventArgs {

		public byte[] CertEncodedB { get { return _CertEncodedB; } }

		/// <summary>
		/// The text form is decoded again from CertEncodedB with Charset on every read, so a change
		/// to either field shows up on the next read.
		/// </summary>
		public string CertEncoded { get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); } }

		public string CertSubject { get { return _CertSubject; } }

		public string CertIssuer { get { return _CertIssuer; } }

		public string Status { get { return _Status; } }

		/// <summary>
		/// Accept starts false, and a handler's choice is kept in _Accept.
		/// </summary>
		public bool Accept { 
			get { return _Accept; }
			set { _Accept = value; }
		}

		internal string Charset = null;

		internal byte[] _CertEncodedB = null;

		internal string _CertSubject = null;

		internal string _CertIssuer = null;

		internal string _Status = null;

		internal bool _Accept = false;

}

	}
