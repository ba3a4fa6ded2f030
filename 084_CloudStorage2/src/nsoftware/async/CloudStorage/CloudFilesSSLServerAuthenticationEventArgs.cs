using System;

namespace nsoftware.@async.CloudStorage {

	public class CloudFilesSSLServerAuthenticationEventArgs : EventArgs {

		/// <summary>
		/// Used by CertEncoded to turn CertEncodedB into text. While null, the decoding falls to
		/// whatever default TextEncoding.DecodeText applies.
		/// </summary>
		internal String Charset = null;

		/// <summary>
		/// Starts false, so the certificate is refused unless a handler sets Accept to true.
		/// </summary>
		internal bool _Accept = false;

		// *** Properties ***

		internal byte[] _CertEncodedB = null;
		///<summary>
		///    Byte array representation of CertEncoded.
		///</summary>
		///<remarks>
		///This property corresponds to CertEncoded and contains the same data in Byte array format.
		///</remarks>
		public byte[] CertEncodedB {  get { return _CertEncodedB; } }
		///<summary>
		///    The certificate being presented by the server.
		///</summary>
		///<remarks>
		///This parameter contains the certificate provided by the server, decoded as text from CertEncodedB.
		///</remarks>
		public String CertEncoded {  get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); } }
		/// <summary>
		/// Subject, Issuer and Status stay null until they are filled in before the event is
		/// raised.
		/// </summary>
		internal string _CertSubject = null;
		///<summary>
		///    The subject of the certificate presented by the server.
		///</summary>
		///<remarks>
		///This parameter contains the subject of the certificate presented by the server.
		///</remarks>
		public string CertSubject {  get { return _CertSubject; } }
		internal string _CertIssuer = null;
		///<summary>
		///    The issuer of the certificate being presented by the server.
		///</summary>
		///<remarks>
		///This parameter contains the issuer of the certificate presented by the server.
		///</remarks>
		public string CertIssuer {  get { return _CertIssuer; } }
		internal string _Status = null;
		///<summary>
		///    Specifies the validation status of the certificate.
		///</summary>
		///<remarks>
		///This parameter specifies the validation status of the certificate.
		///</remarks>
		public string Status {  get { return _Status; } }
		///<summary>
		///    Whether to accept the certificate being presented by the server or not.
		///</summary>
		///<remarks>
		///This parameter determines whether to accept the certificate presented by the server, and continue with the
		///connection, or not accept the certificate, and terminate the connection.
		///</remarks>
		public bool Accept {
			get { return _Accept; }
			// This is the only writable member. The raiser reads the handler's choice back from
			// this field after the event returns.
			set { _Accept = value; }
		}

	}
}
