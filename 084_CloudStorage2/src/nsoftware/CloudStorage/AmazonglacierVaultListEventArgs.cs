using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The VaultList event is fired for each line of the result of a vault listing operation.
	/// </summary>
	/// <remarks>
	///   The VaultList event is fired for each vault in the result of a vault listing operation.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierVaultListEventArgs : EventArgs {

		/// <summary>
		///   The creation date of the vault.
		/// </summary>
		public string CreationDate { get { return _CreationDate; } }

		/// <summary>
		///   The last inventory date of the vault.
		/// </summary>
		public string LastInventoryDate { get { return _LastInventoryDate; } }

		/// <summary>
		///   The resource Arn of the vault.
		/// </summary>
		public string VaultArn { get { return _VaultArn; } }

		/// <summary>
		///   The name of the vault.
		/// </summary>
		public string VaultName { get { return _VaultName; } }

		///	 <summary>
		///	   The number of archives in the vault.
		///	 </summary>
		/// <remarks>
		///	   The number of archives in the vault.
		/// </remarks>
		public int ArchiveCount { get { return _ArchiveCount; } }

		/// <summary>
		///   The total size, in bytes, of all archives in the vault.
		/// </summary>
		public long Size { get { return _Size; } }

		/// <summary>
		/// Every value here is a string, int or long, so the charset is not used.
		/// </summary>
		internal string Charset = null;

		internal string _CreationDate = null;
		internal string _LastInventoryDate = null;
		internal string _VaultArn = null;
		internal string _VaultName = null;
		/// <summary>
		/// ArchiveCount is an int but Size is a long, because a vault's total size can pass 2 GB
		/// while the count stays small.
		/// </summary>
		internal int _ArchiveCount = 0;
		internal long _Size = 0;

		// Constructs a new AmazonGlacierVaultListEventArgs.
		public AmazonGlacierVaultListEventArgs() { }

	}
}
