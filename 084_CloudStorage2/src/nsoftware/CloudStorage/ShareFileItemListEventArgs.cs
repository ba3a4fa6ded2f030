/*
 * Exposes an item's details as read-only event data. Each public getter returns its matching
 * internal underscore field. The empty constructor leaves every field at its default, so code in
 * the same assembly must set the fields before the object reaches a handler.
 */
using System;

namespace nsoftware.CloudStorage {
	public class ShareFileItemListEventArgs:EventArgs {

		public string Id { get { return _Id; } }

		public string Name { get { return _Name; } }

		public string Path { get { return _Path; } }

		public string CreatorFirstName { get { return _CreatorFirstName; } }

		public string CreatorLastName { get { return _CreatorLastName; } }

		public int ItemType { get { return _ItemType; } }

		public string ParentId { get { return _ParentId; } }

		public string Description { get { return _Description; } }

		public string ExpirationDate { get { return _ExpirationDate; } }

		public string CreationDate { get { return _CreationDate; } }

		public long Size { get { return _Size; } }

		/// <summary>
		/// Charset has no public getter and stays null unless assembly code sets it.
		/// </summary>
		internal string Charset = null;
		internal string	_Id = null; 
		internal string	_Name = null; 
		internal string	_Path = null; 
		internal string	_CreatorFirstName = null; 
		internal string	_CreatorLastName = null; 
		/// <summary>
		/// Unset numeric fields read as zero and unset strings as null, so a handler cannot tell an
		/// unset value from a real zero.
		/// </summary>
		internal int	_ItemType = 0; 
		internal string	_ParentId = null; 
		internal string	_Description = null; 
		/// <summary>
		/// Both dates are kept as raw strings, and no parsing or validation happens here.
		/// </summary>
		internal string	_ExpirationDate = null; 
		internal string	_CreationDate = null; 
		internal long	_Size = 0; 

		public ShareFileItemListEventArgs() 
		{
		}

	}
}
