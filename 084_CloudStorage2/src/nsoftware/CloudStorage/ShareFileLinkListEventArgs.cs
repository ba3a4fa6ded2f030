/*
 * Exposes a link's details as read-only event data. Each getter simply returns an internal field,
 * and only code in the same assembly can write those fields. A new instance holds defaults until
 * that code sets the fields.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFileLinkListEventArgs:EventArgs {

		public string Id { get { return _Id; } }

		public string Title { get { return _Title; } }

		public string URL { get { return _URL; } }

		public int LinkType { get { return _LinkType; } }

		public int AccessLevel { get { return _AccessLevel; } }

		public string ExpirationDate { get { return _ExpirationDate; } }

		public string CreationDate { get { return _CreationDate; } }

		public bool IsViewOnly { get { return _IsViewOnly; } }

		public int MaxDownloads { get { return _MaxDownloads; } }

		public int TotalDownloads { get { return _TotalDownloads; } }

		public bool NotifyOnAccess { get { return _NotifyOnAccess; } }

		/// <summary>
		/// Charset has no public getter and stays null unless assembly code assigns it.
		/// </summary>
		internal string Charset = null;
		internal string	_Id = null; 
		internal string	_Title = null; 
		internal string	_URL = null; 
		internal int	_LinkType = 0; 
		internal int	_AccessLevel = 0; 
		/// <summary>
		/// Dates stay unparsed strings, so their format is whatever the setter supplies.
		/// </summary>
		internal string	_ExpirationDate = null; 
		internal string	_CreationDate = null; 
		/// <summary>
		/// Unset flags read as false and unset counts as zero, the same values a real reply could
		/// carry.
		/// </summary>
		internal bool	_IsViewOnly = false; 
		internal int	_MaxDownloads = 0; 
		internal int	_TotalDownloads = 0; 
		internal bool	_NotifyOnAccess = false; 

		public ShareFileLinkListEventArgs() 
		{
		}

	}
}
