/*
 * Delivers one folder and user permission entry to handlers of a permission-list event as
 * read-only properties. Every flag is a bool backed by an internal field that assembly code sets
 * before the event fires. A flag left unset reads as false, so it looks the same as a denied
 * permission.
 */
using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
public class ShareFilePermissionListEventArgs : EventArgs {

	//
	// FolderId
	public string FolderId {
	    get {
			return _FolderId;
	}
	}

	/// <summary>
	/// Both identifiers default to null when not filled in.
	/// </summary>
	internal string _FolderId = null;
	//
	// UserId
	public string UserId {
	    get {
			return _UserId;
	}
	}

	internal string _UserId = null;
	//
	// CanDelete
	public bool CanDelete {
	    get {
			return _CanDelete;
	}
	}

	/// <summary>
	/// Starts false, so handlers see no delete right unless the raiser sets it.
	/// </summary>
	internal bool _CanDelete = false;
	//
	// CanDownload
	public bool CanDownload {
	    get {
			return _CanDownload;
	}
	}

	internal bool _CanDownload = false;
	//
	// CanManagePermissions
	public bool CanManagePermissions {
	    get {
			return _CanManagePermissions;
	}
	}

	internal bool _CanManagePermissions = false;
	//
	// CanUpload
	public bool CanUpload {
	    get {
			return _CanUpload;
	}
	}

	internal bool _CanUpload = false;
	//
	// CanView
	public bool CanView {
	    get {
			return _CanView;
	}
	}

	internal bool _CanView = false;
	//
	// IsOwner
	public bool IsOwner {
	    get {
			return _IsOwner;
	}
	}

	internal bool _IsOwner = false;
	//
	// NotifyOnDownload
	public bool NotifyOnDownload {
	    get {
			return _NotifyOnDownload;
	}
	}

	internal bool _NotifyOnDownload = false;
	//
	// NotifyOnUpload
	public bool NotifyOnUpload {
	    get {
			return _NotifyOnUpload;
	}
	}

	internal bool _NotifyOnUpload = false;

internal string Charset = null;

}

}
