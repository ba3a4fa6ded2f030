/*
 * Exposes one status message as read-only event data, which only the assembly sets.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFileSSLStatusEventArgs:EventArgs {

		public string Message { get { return _Message; } }

		internal string Charset = null;
		internal string	_Message = null; 

		public ShareFileSSLStatusEventArgs() 
		{
		}

	}
}
