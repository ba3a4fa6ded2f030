namespace nsoftware.CloudStorage {
	using System;

	/// <summary>
	/// Read-only to handlers; only code in this assembly can set the code and description.
	/// </summary>
	public class S3ErrorEventArgs : EventArgs {

		/// <summary>
		/// Internal and never read by the shown members.
		/// </summary>
		internal string Charset = null;

		internal int _ErrorCode = 0;
		/// <summary>
		///    Error code.
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; }  }


		internal string _Description = null;
		/// <summary>
		///    The error description.
		/// </summary>
		public string Description { get { return _Description; }  }


		public S3ErrorEventArgs() { }

	}
} //end namespace
