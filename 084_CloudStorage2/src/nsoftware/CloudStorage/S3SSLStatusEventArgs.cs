namespace nsoftware.CloudStorage {
	using System;

	public class S3SSLStatusEventArgs : EventArgs {

		/// <summary>
		/// Internal and never read by the shown members.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// Informational only; null until the component fills it during the handshake.
		/// </summary>
		internal string _Message = null;
		/// <summary>
		/// Status message.
		/// </summary>
		/// <remarks>
		/// 	This event is fired with a message for informational purposes
		/// 	as the SSL handshake progresses.
		/// </remarks>
		public string Message { get { return _Message; }  }


		public S3SSLStatusEventArgs() { }

	}
} //end namespace
