using System;
using System.Runtime.InteropServices;

namespace nsoftware.CloudStorage {

	/// <summary>
	///   The MultipartUploadList event is fired for each line of the result of a multipart upload listing operation.
	/// </summary>
	/// <remarks>
	///   The MultipartUploadList event is fired for each multipart upload in the result of a multiplart upload listing operation.
	/// </remarks>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[System.ComponentModel.Browsable(false)]
	[ComVisible(true)]
	public class AmazonGlacierMultipartUploadListEventArgs : EventArgs {

		///	 <summary>
		///	   The description of the Archive.
		///	 </summary>
		/// <remarks>
		///	   The description of the Archive.
		/// </remarks>
		public string ArchiveDescription { get { return _ArchiveDescription; } }

		///	 <summary>
		///	   Creation date of multipart upload.
		///	 </summary>
		/// <remarks>
		///	   Creation date of multipart upload.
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
		///	   The Vault Arn to which the multipart upload was initiated.
		///	 </summary>
		/// <remarks>
		///	   The Vault Arn to which the multipart upload was initiated.
		/// </remarks>
		public string VaultArn { get { return _VaultArn; } }

		///	 <summary>
		///	   The size in bytes of each part during multipart upload.
		///	 </summary>
		/// <remarks>
		///	   The size in bytes of each part during multipart upload.
		/// </remarks>
		public int PartSize { get { return _PartSize; } }

		/// <summary>
		/// The properties here are strings and an int, so no decoding goes through this charset.
		/// </summary>
		internal string Charset = null;

		/// <summary>
		/// String fields start as null and are returned as is, with no check for empty text.
		/// </summary>
		internal string _ArchiveDescription = null;
		internal string _CreationDate = null;
		internal string _UploadId = null;
		internal string _VaultArn = null;
		/// <summary>
		/// PartSize is an int, while the part list event uses long for sizes; values above int
		/// range cannot be held here.
		/// </summary>
		internal int _PartSize = 0;

		// Constructs a new AmazonGlacierMultipartUploadListEventArgs.
		public AmazonGlacierMultipartUploadListEventArgs() { }

	}
}
