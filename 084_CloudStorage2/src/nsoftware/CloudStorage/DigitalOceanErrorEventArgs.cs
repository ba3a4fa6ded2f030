using System;
using System.ComponentModel;

namespace nsoftware.CloudStorage {
	/// <summary>
///   The event arguments for the Error event.
/// </summary>
///<remarks>
///  Only defined errors are described here.  Possible status codes that can be returned by the CloudStorage component include:
///  <TABLE Border=1 CellPadding=4 CellSpacing=0 BorderColor=#000080>
///     <TR Align="Left" VAlign="Top" BGColor=#f8f8f8 >
///        <TD Width="10%">399</TD>
///        <TD>The API returned an HTTP error.  Check the Message property for details.</TD>
///     </TR>
///     <TR Align="Left" VAlign="Top" BGColor=#f8f8f8 >
///        <TD Width="10%">401</TD>
///        <TD>Authorization required.</TD>
///     </TR>
///     <TR Align="Left" VAlign="Top" BGColor=#f8f8f8 >
///        <TD Width="10%">423</TD>
///        <TD>Locked.  The file is locked as it is currently being modified by another user.</TD>
///     </TR>
///     <TR Align="Left" VAlign="Top" BGColor=#f8f8f8 >
///        <TD Width="10%">500</TD>
///        <TD>Unknown error.</TD>
///     </TR>
///  </TABLE>
///</remarks>
	public class DigitalOceanErrorEventArgs : System.EventArgs {

	/// <summary>
	///   Provides the error code for the last event.
	/// </summary>
	public int ErrorCode {
		get { return _ErrorCode; }
	}
	/// <summary>
	/// Read-only to callers; only code in this assembly sets it, so a handler sees the value the
	/// component assigned. Stays 0 if the component never assigns it.
	/// </summary>
	internal int _ErrorCode = 0;

	/// <summary>
	///   Provides a text description of the last event.
	/// </summary>
	public string Description {
		get { return _Description; }
	}
	/// <summary>
	/// Null until the component sets it, so handlers should check for null before using the
	/// description text.
	/// </summary>
	internal string _Description = null;

	/// <summary>
	/// Internal and never exposed as a property; callers cannot see or change it, and it stays null
	/// unless assembly code sets it.
	/// </summary>
	internal string Charset = null;

	/// <summary>
	/// Public no-argument constructor leaves every field at its default; the component fills the
	/// internal fields before raising the event.
	/// </summary>
	public DigitalOceanErrorEventArgs() { }


	}

}//end namespace
