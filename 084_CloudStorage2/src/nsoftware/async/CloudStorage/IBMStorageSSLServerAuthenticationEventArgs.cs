/*
 * Presents a server certificate to a handler through its encoded bytes, subject, issuer and a
 * status string. Accept is the one writable property, and through it the handler's decision goes
 * back to the component.
 */
using System;


// *************************************************************
// **** NOTE: this file is auto-generated -- do not modify. ****
// *************************************************************

namespace nsoftware.@async.CloudStorage {
	public class IBMStorageSSLServerAuthenticationEventArgs : EventArgs {
		// fields
		internal string Charset = null;

		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		internal bool _Accept = false;

		// properties
		public byte[] CertEncodedB {
			get { return _CertEncodedB; }
		}

		/// <summary>
		/// The getter decodes CertEncodedB with TextEncoding.DecodeText and Charset on every read;
		/// it stores no string.
		/// </summary>
		public string CertEncoded {
			get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
		}

		public string CertSubject {
			get { return _CertSubject; }
		}

		public string CertIssuer {
			get { return _CertIssuer; }
		}

		public string Status {
			get { return _Status; }
		}

		/// <summary>
		/// Accept starts false, so unless a handler sets it, the component reads false.
		/// </summary>
		public bool Accept {
			get { return _Accept;  }
			set { _Accept = value; }
		}
	}
}
