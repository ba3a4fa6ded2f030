/*
 * Carries one listed item's details to handlers of an item-list event as read-only properties.
 * Each getter only returns an internal field that code in the same assembly fills before raising
 * the event, with no validation or conversion.
 */
using System;
using nsoftware.async.CloudStorage;

namespace nsoftware.async.CloudStorage {
public class ShareFileItemListEventArgs : EventArgs {

	//
	// Id
	public string Id {
	    get {
			return _Id;
	}
	}

	/// <summary>
	/// Stays null unless assigned, so handlers should allow for null in any string property the
	/// raiser left unset.
	/// </summary>
	internal string _Id = null;
	//
	// Name
	public string Name {
	    get {
			return _Name;
	}
	}

	internal string _Name = null;
	//
	// Path
	public string Path {
	    get {
			return _Path;
	}
	}

	internal string _Path = null;
	//
	// CreatorFirstName
	public string CreatorFirstName {
	    get {
			return _CreatorFirstName;
	}
	}

	internal string _CreatorFirstName = null;
	//
	// CreatorLastName
	public string CreatorLastName {
	    get {
			return _CreatorLastName;
	}
	}

	internal string _CreatorLastName = null;
	//
	// ItemType
	//If Object Type is Item, returns Folder or File.
	public int ItemType {
	    get {
			return _ItemType;
	}
	}

	internal int _ItemType = 0;
	//
	// ParentId
	public string ParentId {
	    get {
			return _ParentId;
	}
	}

	internal string _ParentId = null;
	//
	// Description
	public string Description {
	    get {
			return _Description;
	}
	}

	internal string _Description = null;
	//
	// ExpirationDate
	public string ExpirationDate {
	    get {
			return _ExpirationDate;
	}
	}

	/// <summary>
	/// Dates are kept as plain strings and never parsed here; their format is whatever the raiser
	/// stored.
	/// </summary>
	internal string _ExpirationDate = null;
	//
	// CreationDate
	public string CreationDate {
	    get {
			return _CreationDate;
	}
	}

	internal string _CreationDate = null;
	//
	// Size
	public long Size {
	    get {
			return _Size;
	}
	}

	/// <summary>
	/// Reads 0 when never assigned, which a handler cannot tell apart from a real zero size.
	/// </summary>
	internal long _Size = 0;

internal string Charset = null;

}

}
