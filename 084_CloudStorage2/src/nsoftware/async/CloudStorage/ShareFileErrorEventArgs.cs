using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
/// <summary>
/// Read-only event data; the public getters only expose internal fields, which are assigned from
/// inside the assembly before the event is raised.
/// </summary>
public class ShareFileErrorEventArgs : EventArgs {

	//
	// ErrorCode
	//Specifies the error code returned by the control.
	public int ErrorCode {
	    get {
			return _ErrorCode;
	}
	}

	/// <summary>
	/// Stays 0 unless set before the event is raised.
	/// </summary>
	internal int _ErrorCode = 0;
	//
	// Description
	//A description of the error. Please see ErrorCode for more information.
	public string Description {
	    get {
			return _Description;
	}
	}

	internal string _Description = null;

/// <summary>
/// Internal only; handlers never see this value.
/// </summary>
internal string Charset = null;

}

}
