using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The PartList event is fired for each line of the result of a multipart upload listing operation.
	/// </summary>
	/// <remarks>
	///   The PartList event is fired for each multipart upload part in the result of a multiplart upload parts listing operation.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierPartListEventArgs : EventArgs {

		///	 <summary>
		///	   The description of the part.
		///	 </summary>
		/// <remarks>
		///	   The description of the part.
		/// </remarks>
		public string ArchiveDescription { get { return _ArchiveDescription; } }

		///	 <summary>
		///	   Creation date of the part.
		///	 </summary>
		/// <remarks>
		///	   Creation date of the part.
		/// </remarks>
		public string CreationDate { get { return _CreationDate; } }

		///	 <summary>
		///	   The ID of the multipart upload.
		///	 </summary>
		/// <remarks>
		///	   The ID of the multipart upload.
		/// </remarks>
		public string UploadId { get { return _UploadId; } }

		///	 <summary>
		///	   The start position of the multipart upload part.
		///	 </summary>
		/// <remarks>
		///	   The start position of the multipart upload part.
		/// </remarks>
		public long StartPosition { get { return _StartPosition; } }

		///	 <summary>
		///	   The size in bytes of each part during multipart upload.
		///	 </summary>
		/// <remarks>
		///	   The size in bytes of each part during multipart upload.
		/// </remarks>
		public long Size { get { return _Size; } }

		///	 <summary>
		///	   The SHA256 tree hash of the part.
		///	 </summary>
		/// <remarks>
		///	   The SHA256 tree hash of the part.
		/// </remarks>
		public string SHA256TreeHash { get { return _SHA256TreeHash; } }

		///	 <summary>
		///	   The Vault Arn to which the multipart upload was initiated.
		///	 </summary>
		/// <remarks>
		///	   The Vault Arn to which the multipart upload was initiated.
		/// </remarks>
		public string VaultArn { get { return _VaultArn; } }

		/// <summary>
		/// All values are plain fields, so this charset has no effect on what this class returns.
		/// </summary>
		internal string Charset = null;
		internal string _ArchiveDescription = null;
		internal string _CreationDate = null;
		internal string _UploadId = null;
		/// <summary>
		/// StartPosition and Size are long so that offsets in archives over 2 GB fit, e.g. a part
		/// starting at 4294967296.
		/// </summary>
		internal long _StartPosition = 0;
		internal long _Size = 0;
		/// <summary>
		/// The tree hash is returned as the string it was given, with no format check.
		/// </summary>
		internal string _SHA256TreeHash = null;
		internal string _VaultArn = null;

		// Constructs a new AmazonGlacierPartListEventArgs.
		public AmazonGlacierPartListEventArgs() { }

	}
}
