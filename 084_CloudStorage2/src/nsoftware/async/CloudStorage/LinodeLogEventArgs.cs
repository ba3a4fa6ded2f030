namespace nsoftware.async.CloudStorage {
	using System;

	
	/// <summary>
	///The event is fired once for each log message.
	///</summary>
	public class LinodeLogEventArgs : EventArgs 
	{
		/// <summary>
		/// Never read inside this class; it stays null unless the component assigns it.
		/// </summary>
		internal string Charset = null;//reserved

		/// <summary>
		///The log level of the message.
		///</summary>
		///<remarks>
		///<para>This parameter indicates the verbosity level of the message. It can be one of the following values:
		///				<para>  </para><list type="table"><listheader><term>Value</term><description>Description</description></listheader><item><term>0 (none)</term><description>No logging is done.</description></item><item><term>1 (info - default)</term><description>Informational events are logged. This is the default value.</description></item><item><term>2 (verbose)</term><description>Detailed data is logged, e.g. HTTP headers and tag info.</description></item><item><term>3 (debug)</term><description>Debug data is logged. Use this level when debugging socket communications or troubleshooting internal errors.</description></item></list>
		///				<para>  </para>Each verbosity level includes the messages from the prior verbosity level. Verbosity 3 includes all of verbosity 1 and 2 (and 3).
		///				<para>  </para></para>
		///</remarks>
		public int LogLevel { get { return _LogLevel; } }
	
		/// <summary>
		/// Backing field for LogLevel. It defaults to 0, the level documented as no logging, so the
		/// component must set it before raising the event.
		/// </summary>
		internal int _LogLevel = 0;
	
		/// <summary>
		///The log message.
		///</summary>
		///<remarks>
		///<para>Informational messages will contain explanatory text. Verbose messages will typically contain more detail for these events and may occassionally contain the data traffic.  Debug messages will typically contain extensive information, and could sometimes contain duplicates of messages from lower log levels. Entries are added to the log in order of execution.</para>
		///</remarks>
		public string Message { get { return _Message; } }
	
		/// <summary>
		/// Backing field for Message. It stays null until assigned, so handlers that format the
		/// text should expect null when the component leaves it unset.
		/// </summary>
		internal string _Message = null;
	
		/// <summary>
		///The type of log message.
		///</summary>
		///<remarks>
		///<para>The explanation will be a text string indicating the basic functional group of the message, for example, "Info", "TCPClient", or "Firewall".</para>
		///</remarks>
		public string LogType { get { return _LogType; } }
	
		/// <summary>
		/// Backing field for LogType. It holds the functional group name, such as "Info", and stays
		/// null until assigned.
		/// </summary>
		internal string _LogType = null;
	
	
		/// <summary>
		/// Handlers get read-only properties; only code in the same assembly can fill the internal
		/// fields.
		/// </summary>
		public LinodeLogEventArgs() {}
	}
}
