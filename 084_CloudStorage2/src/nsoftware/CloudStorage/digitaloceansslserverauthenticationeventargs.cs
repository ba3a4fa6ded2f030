/*
 * Gives a handler the server certificate's raw bytes, subject, issuer and status. The handler can
 * set Accept, which starts false.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	public class DigitalOceanSSLServerAuthenticationEventArgs : EventArgs {
		internal string Charset = null;

		public byte[] CertEncodedB {
			get {return _CertEncodedB;}
		}
		internal byte[] _CertEncodedB = null;

		/// <summary>
		/// CertEncoded decodes CertEncodedB through TextDecoder with Charset on every read, so the
		/// text and the byte views always come from the same array.
		/// </summary>
		public string CertEncoded {
			get {return TextDecoder.DecodeText(CertEncodedB, Charset);}
		}

		public string CertSubject {
			get {return _CertSubject;}
		}
		internal string _CertSubject = null;

		public string CertIssuer {
			get {return _CertIssuer;}
		}
		internal string _CertIssuer = null;

		public string Status {
			get {return _Status;}
		}
		internal string _Status = null;

		public bool Accept {
			get {return _Accept;}
			set { _Accept = value;}
		}
		internal bool _Accept = false;


		public DigitalOceanSSLServerAuthenticationEventArgs() : base() { }
	}

}
