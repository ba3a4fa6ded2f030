using System;
namespace nsoftware.CloudStorage {
	/// <summary>
	/// Lets a handler inspect the server certificate and decide whether the connection proceeds.
	/// </summary>
	public class SharePointSSLServerAuthenticationEventArgs : EventArgs {
		internal String Charset = null;
		internal byte[] _CertEncodedB = null;
		internal String _CertSubject = null;
		internal String _CertIssuer = null;
		/// <summary>
		/// An empty Status means no certificate errors were found.
		/// </summary>
		internal String _Status = null;
		/// <summary>
		/// This defaults to false, so the certificate is rejected unless a handler sets Accept to
		/// true.
		/// </summary>
		internal bool _Accept = false;
		/// <summary>
		/// The raw, DER encoded certificate.
		/// </summary>
		/// <remarks>
		/// The DER encoded bytes of the certificate as received by the control.
		/// </remarks>
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		/// Decodes the raw bytes with Charset on each access, so repeated calls decode again. If
		/// CertEncodedB is null, the result depends on the decoder.
		/// </summary>
		public String CertEncoded { get { return CloudStorage2.TextDecoder.y(CertEncodedB, Charset); } }
		/// <summary>
		/// The subject of the certificate.
		/// </summary>
		/// <remarks>
		/// This is the subject of the certificate as received by the control.
		/// </remarks>
		public String CertSubject { get { return _CertSubject; } }
		/// <summary>
		/// The issuer of the certificate.
		/// </summary>
		/// <remarks>
		/// This is the issuer's details from certificate received by the control.
		/// </remarks>
		public String CertIssuer { get { return _CertIssuer; } }
		/// <summary>
		/// Status of the certificate.
		/// </summary>
		/// <remarks>
		/// This parameter describes the status of the certificate received by the control. Status is a string containing a description of the errors encountered by the certificate.  It is empty if no errors were encountered.
		/// </remarks>
		public String Status { get { return _Status; } }
		/// <summary>
		/// Set this to true to accept the certificate, or false to reject the certificate (and therefore terminate the SSL session). 
		/// </summary>
		/// <remarks>
		/// The application sets Accept to True for the connection to proceed. If False, the connection is closed.
		/// </remarks>
		public bool Accept {
			get { return _Accept; }
			set { _Accept = value; }
		}
	}
}
