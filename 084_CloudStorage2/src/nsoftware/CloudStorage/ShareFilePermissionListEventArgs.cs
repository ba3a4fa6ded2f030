/*
 * Exposes permission details for a folder and user as read-only event data. Each getter returns an
 * internal field, and only code in the same assembly can set those fields after the empty
 * constructor runs.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFilePermissionListEventArgs:EventArgs {

		public string FolderId { get { return _FolderId; } }

		public string UserId { get { return _UserId; } }

		public bool CanDelete { get { return _CanDelete; } }

		public bool CanDownload { get { return _CanDownload; } }

		public bool CanManagePermissions { get { return _CanManagePermissions; } }

		public bool CanUpload { get { return _CanUpload; } }

		public bool CanView { get { return _CanView; } }

		public bool IsOwner { get { return _IsOwner; } }

		public bool NotifyOnDownload { get { return _NotifyOnDownload; } }

		public bool NotifyOnUpload { get { return _NotifyOnUpload; } }

		/// <summary>
		/// Charset has no public getter and remains null unless assembly code sets it.
		/// </summary>
		internal string Charset = null;
		internal string	_FolderId = null; 
		internal string	_UserId = null; 
		/// <summary>
		/// Each flag defaults to false, so a flag that was never set reads the same as a denied
		/// permission or a disabled notification.
		/// </summary>
		internal bool	_CanDelete = false; 
		internal bool	_CanDownload = false; 
		internal bool	_CanManagePermissions = false; 
		internal bool	_CanUpload = false; 
		internal bool	_CanView = false; 
		internal bool	_IsOwner = false; 
		internal bool	_NotifyOnDownload = false; 
		internal bool	_NotifyOnUpload = false; 

		public ShareFilePermissionListEventArgs() 
		{
		}

	}
}
