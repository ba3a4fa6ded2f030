using System;

namespace nsoftware.@async.CloudStorage {
	/// <summary>The event data for the Header event.</summary>
  public class DigitalOceanHeaderEventArgs : System.EventArgs {
    internal string Charset = null;

    /// <summary>
    /// One event carries a single header; a response with several headers needs several events.
    /// </summary>
    internal string _Field = null;
    internal string _Value = null;

    // - **Header** -
    //The fields will be populated with headers sent in a server response.
    public string Field {
      get{ return _Field; }
    }

    //The field's value.
    public string Value {
      get{ return _Value; }
    }
    //The event data constructor.
    public DigitalOceanHeaderEventArgs() { }
  }
}
