/*
 * Carries an error code and description as read-only event data; only assembly code can fill them,
 * through the internal fields.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFileErrorEventArgs:EventArgs {

		public int ErrorCode { get { return _ErrorCode; } }

		public string Description { get { return _Description; } }

		internal string Charset = null;
		internal int	_ErrorCode = 0; 
		internal string	_Description = null; 

		public ShareFileErrorEventArgs() 
		{
		}

	}
}
