/*
 * Passes one header field name and its value to handlers as read-only strings, both null until set
 * internally.
 */
namespace nsoftware.async.CloudStorage {
  public class OneDriveHeaderEventArgs : System.EventArgs {
    public string Field {
      get { return _Field; }
    }

    public string Value {
      get { return _Value; }
    }

    internal string Charset = null;
    internal string _Field = null;
    internal string _Value = null;

    public OneDriveHeaderEventArgs() {
    }
  }
}
