/*
 * Carries one drive's details to event handlers as read-only properties. Each value sits in an
 * internal field that only code in this assembly can fill before the event is raised, so handlers
 * cannot change it.
 */
using System;

namespace nsoftware.CloudStorage {
  public class OneDriveDriveListEventArgs : EventArgs {

    /// <summary>
    /// There is no public accessor, so handlers cannot read this value.
    /// </summary>
    internal string Charset = null;

    internal string _Id = null;
    public string Id {
      get { return _Id; }
    }

    internal string _Name = null;
    public string Name {
      get { return _Name; }
    }

    internal string _Description = null;
    public string Description {
      get { return _Description; }
    }

    internal int _DriveType = 0;
    public int DriveType {
      get { return _DriveType; }
    }

    internal string _OwnerId = null;
    public string OwnerId {
      get { return _OwnerId; }
    }

    internal string _OwnerName = null;
    public string OwnerName {
      get { return _OwnerName; }
    }

    public OneDriveDriveListEventArgs() { }
  }

}
