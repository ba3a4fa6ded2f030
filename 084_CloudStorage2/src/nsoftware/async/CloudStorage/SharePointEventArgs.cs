/*
 * Two read-only event payloads: one carries a listed library's id, name, description and owner,
 * the other an error code with its text, all filled in only from inside this assembly.
 */
using nsoftware.async.CloudStorage;
using System;

namespace nsoftware.async.CloudStorage {
  public class SharePointDocumentLibraryListEventArgs : EventArgs {

    #region Properties

    public String Id {
      get { return _Id; }
    }

    public String Name {
      get { return _Name; }
    }

    public String Description {
      get { return _Description; }
    }

    public String OwnerId {
      get { return _OwnerId; }
    }

    public String OwnerName {
      get { return _OwnerName; }
    }

    internal String Charset = null;
    /// <summary>
    /// Internal, so only code in this assembly can assign these; subscribers read them through the
    /// getters above.
    /// </summary>
    internal String _Id;
    internal String _Name;
    internal String _Description;
    internal String _OwnerId;
    internal String _OwnerName;

    #endregion
  }

  public class SharePointErrorEventArgs : EventArgs {

    #region Properties

    public int ErrorCode {
      get { return _ErrorCode; }
    }

    public String Description {
      get { return _Description; }
    }

    internal String Charset = null;
    /// <summary>
    /// Left unassigned, ErrorCode reads as 0.
    /// </summary>
    internal int _ErrorCode;
    internal String _Description;

    #endregion
  }

}
