using System;

namespace nsoftware.async.CloudStorage {
	using CloudStorage2;

	/// <summary>
	///   The argument passed to the AzureBlob.OnSSLServerAuthentication event.
	/// </summary>
	public class AzureBlobSSLServerAuthenticationEventArgs : System.EventArgs {

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnSSLServerAuthentication" />  event, this is the encoded certificate supplied by the server. 
		///</summary>
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		/// These are the raw certificate bytes. CertEncoded decodes them on each read.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		/// <summary>
		/// This decodes with Charset every time it is read, so repeated reads repeat the
		/// conversion.
		/// </summary>
		public string CertEncoded { get { return TextEncoding.DecodeText(CertEncodedB, Charset); } }

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnSSLServerAuthentication" />  event, this is the subject of the certificate.
		///</summary>
		public string CertSubject { get { return _CertSubject; } }
		/// <summary>
		/// The subject is read-only to handlers.
		/// </summary>
		internal string _CertSubject = null;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnSSLServerAuthentication" />  event, this is the issuer of the certificate.
		///</summary>
		public string CertIssuer { get { return _CertIssuer; } }
		/// <summary>
		/// The issuer is read-only to handlers.
		/// </summary>
		internal string _CertIssuer = null;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnSSLServerAuthentication" />  event, indicates the result of the certificate validation. 
		///</summary>
		public string Status { get { return _Status; } }
		/// <summary>
		/// This is the validation result as text. Handlers decide Accept from it.
		/// </summary>
		internal string _Status = null;

		/// <summary>
		///   As an argument to the  <see cref="AzureBlob.OnSSLServerAuthentication" />  event, this indicates whether the certificate is accepted.
		///</summary>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
		/// <summary>
		/// This defaults to false. A handler must set it to true to accept the certificate.
		/// </summary>
		internal bool _Accept = false;

		/// <summary>
		/// Charset decodes CertEncodedB. Null means the default encoding.
		/// </summary>
		internal string Charset = null;
		public AzureBlobSSLServerAuthenticationEventArgs() {; }
	}
}
