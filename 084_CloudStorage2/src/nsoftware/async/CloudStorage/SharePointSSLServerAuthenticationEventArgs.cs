/*
 * Hands a server certificate's raw bytes, subject, issuer and status to a handler, which can set
 * Accept; Accept starts as false.
 */
using System;
using CloudStorage2;

namespace nsoftware.async.CloudStorage {
  public class SharePointSSLServerAuthenticationEventArgs : System.EventArgs{
    internal String Charset = null;
    internal Byte[] _CertEncodedB = null;
    internal String _CertSubject = null;
    internal String _CertIssuer = null;
    internal String _Status = null;
    internal Boolean _Accept = false;

		public Byte[] CertEncodedB {
			get {
        return this._CertEncodedB;
			}
		}
		/// <summary>
		/// Decodes CertEncodedB with the event's Charset on every read; nothing is cached, so each
		/// read reflects the current byte field.
		/// </summary>
		public String CertEncoded {
			get {
        return TextEncoding.DecodeText(this.CertEncodedB, this.Charset);
			}
		}

		public String CertSubject {
			get {
        return this._CertSubject;
			}
		}

		public String CertIssuer {
			get {
        return this._CertIssuer;
			}
		}

		public String Status {
			get {
        return this._Status;
			}
		}

		/// <summary>
		/// The only property a handler can write.
		/// </summary>
		public Boolean Accept {
			get {
        return this._Accept;
			}
			set {
        this._Accept = value;
			}
		}

  }
}
