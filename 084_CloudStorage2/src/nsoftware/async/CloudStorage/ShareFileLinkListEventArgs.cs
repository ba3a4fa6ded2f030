using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
/// <summary>
/// One share link per event call; every value is read-only to handlers.
/// </summary>
public class ShareFileLinkListEventArgs : EventArgs {

	//
	// Id
	public string Id {
	    get {
			return _Id;
	}
	}

	internal string _Id = null;
	//
	// Title
	public string Title {
	    get {
			return _Title;
	}
	}

	internal string _Title = null;
	//
	// URL
	public string URL {
	    get {
			return _URL;
	}
	}

	internal string _URL = null;
	//
	// LinkType
	//Returns Cifs, File, FileOrFolder, Secure, or WorkFlow.
	public int LinkType {
	    get {
			return _LinkType;
	}
	}

	internal int _LinkType = 0;
	//
	// AccessLevel
	//Returns AdvanceUpload, Download, ReadOnly, TransferFile, or Upload.
	public int AccessLevel {
	    get {
			return _AccessLevel;
	}
	}

	internal int _AccessLevel = 0;
	//
	// ExpirationDate
	//An ISO 8601 string.
	public string ExpirationDate {
	    get {
			return _ExpirationDate;
	}
	}

	internal string _ExpirationDate = null;
	//
	// CreationDate
	//An ISO 8601 string.
	public string CreationDate {
	    get {
			return _CreationDate;
	}
	}

	internal string _CreationDate = null;
	//
	// IsViewOnly
	public bool IsViewOnly {
	    get {
			return _IsViewOnly;
	}
	}

	internal bool _IsViewOnly = false;
	//
	// MaxDownloads
	public int MaxDownloads {
	    get {
			return _MaxDownloads;
	}
	}

	internal int _MaxDownloads = 0;
	//
	// TotalDownloads
	public int TotalDownloads {
	    get {
			return _TotalDownloads;
	}
	}

	internal int _TotalDownloads = 0;
	//
	// NotifyOnAccess
	public bool NotifyOnAccess {
	    get {
			return _NotifyOnAccess;
	}
	}

	internal bool _NotifyOnAccess = false;

internal string Charset = null;

}

}
