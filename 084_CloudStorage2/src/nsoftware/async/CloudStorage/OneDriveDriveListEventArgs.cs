/*
 * Carries one drive's details to an event handler. Each public property only returns an internal
 * field, so code inside the assembly fills the fields and handlers can only read them. Any field
 * left unset stays null.
 */
using System;
using nsoftware.async;
namespace nsoftware.@async.CloudStorage {
public class OneDriveDriveListEventArgs : System.EventArgs {
  internal string Charset = null;

  /* Id */
  internal string _Id = null;

  public string Id {
    get {
      return _Id;
    }
  }

  /* Name */
  internal string _Name = null;

  public string Name {
    get {
      return _Name;
    }
  }

  /* Description */
  internal string _Description = null;

  public string Description {
    get {
      return _Description;
    }
  }

  /* DriveType */
  internal int _DriveType = 0;

  /// <summary>
  /// DriveType is a plain int, not an enum, and reads 0 until assembly code sets it.
  /// </summary>
  public int DriveType {
    get {
      return _DriveType;
    }
  }

  /* OwnerId */
  internal string _OwnerId = null;

  public string OwnerId {
    get {
      return _OwnerId;
    }
  }

  /* OwnerName */
  internal string _OwnerName = null;

  public string OwnerName {
    get {
      return _OwnerName;
    }
  }

}
}
