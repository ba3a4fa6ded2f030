/*
 * Carries the Direction value of a Dropbox end-of-transfer event; the internal field is set within
 * the assembly, and handlers can only read it.
 */
using System;
using CloudStorage2;

namespace nsoftware.CloudStorage {
	#pragma warning disable CS1591
	/// <summary>Fired when the transfer of data ends.</summary>
	public class DropboxEndTransferEventArgs : EventArgs
	{
		public int Direction
		{
			get { return _Direction; }
		}
		internal int _Direction = 0;
		internal string Charset = null;

		public DropboxEndTransferEventArgs() {
		}
	}
	#pragma warning restore CS1591
}
