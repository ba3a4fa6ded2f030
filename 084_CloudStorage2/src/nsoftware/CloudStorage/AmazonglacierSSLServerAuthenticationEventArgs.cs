using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The SSLServerAuthentication event is fired when the server is trying to establish a secure connection.
	/// </summary>
	/// <remarks>
	///   <para>The SSLServerAuthentication event is fired when the server, such as a secure web server who's URL begins with "https", tries to establish a secure connection.</para>
	/// <para>The certificate passed in may be used to authenticate the server.</para>
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierSSLServerAuthenticationEventArgs : EventArgs {

		/// <summary>
		///   The server certificate to be authenticated (DER encoded).
		/// </summary>
		/// <remarks>
		///   <para>If no certificate was received, CertEncoded will be zero length.</para>
		/// </remarks>
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		/// <summary>
		///   The server certificate to be authenticated (DER encoded).
		/// </summary>
		/// <remarks>
		///   <para>If no certificate was received, CertEncoded will be zero length.</para>
		/// </remarks>
		public string CertEncoded { get { return CloudStorage2.TextDecoder.y(CertEncodedB, Charset); } }

		/// <summary>
		///   The subject of the certificate.
		/// </summary>
		/// <remarks>
		///   The subject of the current certificate, containing information about who owns this certificate.
		/// </remarks>
		public string CertSubject { get { return _CertSubject; } }

		/// <summary>
		///   The issuer of the certificate.
		/// </summary>
		/// <remarks>
		///   <para>The issuer of the certificate being passed in for authentication.</para>
		/// <para>This is the entity that verified the information and issued the certificate.</para>
		/// </remarks>
		public string CertIssuer { get { return _CertIssuer; } }

		/// <summary>
		///   Status of the current certificate in the certificate chain.
		/// </summary>
		/// <remarks>
		///   <para>This is the current status of the certificate being passed in for authentication.</para>
		/// </remarks>
		public string Status { get { return _Status; } }

		/// <summary>
		///  Whether or not to accept the server certificate.
		///  Set this to true to instruct your client to continue authentication after processing a certificate.
		/// </summary>
		/// <remarks>
		///   <para>This parameter indicates whether the certificate should be accepted.</para>
		/// <para>If the connection supplies additional certificates, the SSLServerAuthentication event will fire again with more certificate information.</para>
		/// </remarks>
		public bool Accept { get { return _Accept; } set { _Accept = value; } }

		/// <summary>
		/// Used by CertEncoded to turn the raw bytes into a string; it may be null.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Raw DER bytes; CertEncoded decodes these every time it is read, so a handler that needs
		/// the bytes should use CertEncodedB.
		/// </summary>
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		/// <summary>
		/// Starts as false, so the certificate is rejected unless a handler sets Accept to true.
		/// </summary>
		internal bool _Accept = false;

		// Constructs a new AmazonGlacierSSLServerAuthenticationEventArgs.
		public AmazonGlacierSSLServerAuthenticationEventArgs() { }

	}
}
