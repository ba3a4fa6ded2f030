/*
 * Lets a handler inspect the server certificate during SSL server authentication and decide,
 * through Accept, whether to accept it.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveSSLServerAuthenticationEventArgs : EventArgs {
		public byte[] CertEncodedB {
			get {
				return _CertEncodedB;
			}
		}
		/// <summary>
		/// Decodes the raw certificate bytes to text with Charset on every read.
		/// </summary>
		public string CertEncoded {
			get {
				return CloudStorage2.TextDecoder.Decode(CertEncodedB, Charset);
			}
		}
		public string CertSubject {
			get {
				return _CertSubject;
			}
		}
		public string CertIssuer {
			get {
				return _CertIssuer;
			}
		}
		public string Status {
			get {
				return _Status;
			}
		}
		public bool Accept {
			get {
				return _Accept;
			}
			set {
				 _Accept = value;
			}
		}
		internal string Charset = null;
		internal byte[] _CertEncodedB = null;
		internal string _CertSubject = null;
		internal string _CertIssuer = null;
		internal string _Status = null;
		/// <summary>
		/// Accept starts false and stays false unless the raising code or a handler sets it.
		/// </summary>
		internal bool _Accept = false;
	}}
