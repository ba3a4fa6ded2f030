/*
 * Passes one header field and its value to handlers. Both stay null until the internal fields are
 * set.
 */
using System;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
namespace nsoftware.CloudStorage{
	public class GoogleDriveHeaderEventArgs : EventArgs {
		public string Field {
			get {
				return _Field;
			}
		}
		public string Value {
			get {
				return _Value;
			}
		}
		internal string Charset = null;
		internal string _Field = null;
		internal string _Value = null;
	}}
