/*
 * Passes one read-only message to SSL status handlers; it is null unless assembly code sets it.
 */
using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
public class ShareFileSSLStatusEventArgs : EventArgs {

	//
	// Message
	public string Message {
	    get {
			return _Message;
	}
	}

	internal string _Message = null;

internal string Charset = null;

}

}
