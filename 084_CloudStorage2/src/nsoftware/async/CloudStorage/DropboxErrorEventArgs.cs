/*
 * Carries an error code and description to event handlers. Code in the same assembly fills the
 * internal fields, and subscribers only read them through the getters.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
namespace nsoftware.async.CloudStorage {
	public class DropboxErrorEventArgs : EventArgs {
		internal string Charset = null;

		internal int _ErrorCode = 0;
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

		internal string _Description = null;
		public string Description {
			get {
				return _Description;
			}
		}
	}
}
