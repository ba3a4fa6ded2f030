using System;

namespace nsoftware.@async.CloudStorage {

	/// <summary>The base class that specifies the arguments passed to the OAuthStartTransfer event of the OAuth component.</summary>
	public class OAuthStartTransferEventArgs : EventArgs {
		
		/// <summary>
		/// Used only to decode the byte-array properties into strings; null leaves the choice to
		/// the decoder.
		/// </summary>
		internal string Charset = null;
		
		/// <summary>
		/// Indicates whether the file is being uploaded or downloaded.
		/// </summary>
		public int Direction {
			get { return _Direction; }
		}
		/// <summary>
		/// This is set internally before the event is raised; handlers can only read it.
		/// </summary>
		internal int _Direction = 0;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthTransfer event of the OAuth component.</summary>
	public class OAuthTransferEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// Indicates whether the file is being uploaded or downloaded.
		/// </summary>
		public int Direction {
			get { return _Direction; }
		}
		internal int _Direction = 0;
		
		/// <summary>
		/// The total number of bytes transferred thus far in the transfer.
		/// </summary>
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		/// <summary>
		/// This is a running total, so it only grows over the life of one transfer.
		/// </summary>
		internal long _BytesTransferred = 0;
		
		/// <summary>
		/// The percentage of the file that has been transferred. This is a convenience parameter that does not need to be calculated if you need to display this value.
		/// </summary>
		public int PercentDone {
			get { return _PercentDone; }
		}
		internal int _PercentDone = 0;
		
		/// <summary>
		/// This is the text that was sent/received at the time the event was fired (in bytes).
		/// </summary>
		public byte[] TextB {
			get { return _TextB; }
		}
		internal byte[] _TextB = null;
		/// <summary>
		/// This is the text that was sent/received at the time the event was fired.
		/// </summary>
		public string Text {
			// The bytes are decoded again on every read using Charset, so repeated reads allocate
			// new strings.
			get { return CloudStorage2.TextEncoding.DecodeText(TextB, Charset); }
		}
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthEndTransfer event of the OAuth component.</summary>
	public class OAuthEndTransferEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// Indicates whether the file is being uploaded or downloaded.
		/// </summary>
		public int Direction {
			get { return _Direction; }
		}
		internal int _Direction = 0;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthSSLServerAuthentication event of the OAuth component.</summary>
	public class OAuthSSLServerAuthenticationEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// The certificate for the authenticated SSL server.
		/// </summary>
		public byte[] CertEncodedB {
			// These are the raw encoded bytes; CertEncoded is the same data decoded with Charset.
			get { return _CertEncodedB; }
		}
		internal byte[] _CertEncodedB = null;
		/// <summary>
		/// The certificate for the authenticated SSL server.
		/// </summary>
		public string CertEncoded {
			// This decodes on every read, like OAuthTransferEventArgs.Text.
			get { return CloudStorage2.TextEncoding.DecodeText(CertEncodedB, Charset); }
		}
		
		/// <summary>
		/// The subject of the certificate for the authenticated SSL server.
		/// </summary>
		public string CertSubject {
			get { return _CertSubject; }
		}
		internal string _CertSubject = null;
		
		/// <summary>
		/// The issuer of the certificate for the authenticated SSL server.
		/// </summary>
		public string CertIssuer {
			get { return _CertIssuer; }
		}
		internal string _CertIssuer = null;
		
		/// <summary>
		/// The status of the certificate for the authenticated SSL server.
		/// </summary>
		public string Status {
			get { return _Status; }
		}
		internal string _Status = null;
		
		/// <summary>
		/// Set this to false to close the connection if this certificate cannot be authenticated.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			// This is writable so the handler's decision can be read back after the event returns.
			set { _Accept = value; }
		}
		/// <summary>
		/// This defaults to false, so the certificate is rejected unless a handler sets it or the
		/// raiser sets it first.
		/// </summary>
		internal bool _Accept = false;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthHeader event of the OAuth component.</summary>
	public class OAuthHeaderEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// Indicates the header field.
		/// </summary>
		public string Field {
			get { return _Field; }
		}
		internal string _Field = null;
		
		/// <summary>
		/// Indicates the header value.
		/// </summary>
		public string Value {
			get { return _Value; }
		}
		internal string _Value = null;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthRedirect event of the OAuth component.</summary>
	public class OAuthRedirectEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// The URL effective location after the redirect.
		/// </summary>
		public string Location {
			get { return _Location; }
		}
		internal string _Location = null;
		
		/// <summary>
		/// Set this to false to fail with an error when a redirect occurs unexpectedly.
		/// </summary>
		public bool Accept {
			get { return _Accept; }
			// This is writable so the handler's choice is read back by the raiser after the event.
			set { _Accept = value; }
		}
		/// <summary>
		/// This defaults to false, so a redirect is refused unless set to true.
		/// </summary>
		internal bool _Accept = false;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthReturnURL event of the OAuth component.</summary>
	public class OAuthReturnURLEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// The returned path.
		/// </summary>
		public string URLPath {
			get { return _URLPath; }
		}
		internal string _URLPath = null;
		
		/// <summary>
		/// The returned query string.
		/// </summary>
		public string QueryString {
			get { return _QueryString; }
		}
		internal string _QueryString = null;
		
		/// <summary>
		/// The returned headers.
		/// </summary>
		/// <remarks>
		/// A string of headers separated by either LF or CRLF.
		/// </remarks>
		public string ResponseHeaders {
			get { return _ResponseHeaders; }
			// This is writable so a handler can supply the headers to send back to the caller of
			// the return URL.
			set { _ResponseHeaders = value; }
		}
		internal string _ResponseHeaders = null;
		
		/// <summary>
		/// Returns the body of the return URL.
		/// </summary>
		public string ResponseBody {
			get { return _ResponseBody; }
			// This is writable so a handler can supply the body returned to the caller of the
			// return URL.
			set { _ResponseBody = value; }
		}
		internal string _ResponseBody = null;
		
	}
	/// <summary>The base class that specifies the arguments passed to the OAuthLaunchBrowser event of the OAuth component.</summary>
	public class OAuthLaunchBrowserEventArgs : EventArgs {
		
		internal string Charset = null;
		
		/// <summary>
		/// The URL that is to be launched.
		/// </summary>
		public string URL {
			get { return _URL; }
			// This is writable so a handler can change the address before it is launched.
			set { _URL = value; }
		}
		internal string _URL = null;
		
		/// <summary>
		/// The shell command that is to be executed.
		/// </summary>
		public string Command {
			get { return _Command; }
			// This is writable so a handler can replace the command; it is read after the event
			// returns.
			set { _Command = value; }
		}
		internal string _Command = null;
		
	}
	
	
}
