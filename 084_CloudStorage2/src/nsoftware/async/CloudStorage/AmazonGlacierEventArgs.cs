using System;
using System.IO;

namespace nsoftware.@async.CloudStorage {
	/// <summary>
	/// Provides data for the AmazonGlacierError event of the AmazonGlacier type.
	/// </summary>
	public class AmazonGlacierErrorEventArgs : EventArgs {
		internal string Charset = null;

		internal int _ErrorCode = 0;
		/// <summary>
		/// error code. 0 indicates the call completed successfully.
		/// </summary>
		public int ErrorCode { get { return _ErrorCode; } }

		internal string _Description = null;
		/// <summary>
		/// describes the error.
		/// </summary>
		public string Description { get { return _Description; } }

	}

	/// <summary>
	/// Provides data for the AmazonGlacierJobList event of the AmazonGlacier type.
	/// </summary>
	public class AmazonGlacierJobListEventArgs : EventArgs {
		internal string Charset = null;

		internal int _JobType = 0;
		/// <summary>
		/// Type of the job.
		/// </summary>
		public int JobType { get { return _JobType; } }

		internal string _ArchiveId = null;
		/// <summary>
		/// The ID of the archive.
		/// </summary>
		public string ArchiveId { get { return _ArchiveId; } }

		/// <summary>
		/// Stays 0 unless filled, so 0 cannot tell an empty archive from an unset size.
		/// </summary>
		internal long _ArchiveSize = 0L;
		/// <summary>
		/// The size of the archive.
		/// </summary>
		public long ArchiveSize { get { return _ArchiveSize; } }

		internal string _ArchiveSHA256TreeHash = null;
		/// <summary>
		/// The SHA256 tree hash of the archive.
		/// </summary>
		public string ArchiveSHA256TreeHash { get { return _ArchiveSHA256TreeHash; } }

		internal bool _Completed = false;
		/// <summary>
		/// Whether the job has been completed.
		/// </summary>
		public bool Completed { get { return _Completed; } }

		internal string _CompletionDate = null;
		/// <summary>
		/// The date/time the job was completed.
		/// </summary>
		public string CompletionDate { get { return _CompletionDate; } }

		internal string _CreationDate = null;
		/// <summary>
		/// The date/time the job was created.
		/// </summary>
		public string CreationDate { get { return _CreationDate; } }

		internal string _Description = null;
		/// <summary>
		/// The user provided value describing the job.
		/// </summary>
		public string Description { get { return _Description; } }

		internal string _JobId = null;
		/// <summary>
		/// The job ID.
		/// </summary>
		public string JobId { get { return _JobId; } }

		internal string _SNSTopic = null;
		/// <summary>
		/// The SNS Topic Arn.
		/// </summary>
		public string SNSTopic { get { return _SNSTopic; } }

		internal string _SHA256TreeHash = null;
		/// <summary>
		/// The SHA256 tree hash of the request.
		/// </summary>
		public string SHA256TreeHash { get { return _SHA256TreeHash; } }

		internal int _StatusCode = 0;
		/// <summary>
		/// The job's status.
		/// </summary>
		public int StatusCode { get { return _StatusCode; } }

		internal string _StatusMessage = null;
		/// <summary>
		/// Contains a message describing the status.
		/// </summary>
		public string StatusMessage { get { return _StatusMessage; } }

		internal string _VaultArn = null;
		/// <summary>
		/// The Arn of the vault.
		/// </summary>
		public string VaultArn { get { return _VaultArn; } }

		internal long _InventorySize = 0L;
		/// <summary>
		/// The size of the inventory file.
		/// </summary>
		public long InventorySize { get { return _InventorySize; } }

	}

	/// <summary>
	/// Provides data for the AmazonGlacierLog event of the AmazonGlacier type.
	/// </summary>
	public class AmazonGlacierLogEventArgs : EventArgs {
		internal string Charset = null;

		internal int _LogLevel = 0;
		/// <summary>
		/// The level of the log message.
		/// </summary>
		public int LogLevel { get { return _LogLevel; } }

		internal string _Message = null;
		/// <summary>
		/// The log.
		/// </summary>
		public string Message { get { return _Message; } }

		internal string _LogType = null;
		/// <summary>
		/// The type of log entry.
		/// </summary>
		public string LogType { get { return _LogType; } }

	}
}

namespace CloudStorage2 {
  /// <summary>
  /// Write-only file stream; every constructor chains into the four-argument one, which opens the
  /// file and sets UnderlyingStream.
  /// </summary>
  internal sealed class FileChunkWriter : ContentStream {
    /// <summary>
    /// Always opens in Create mode, so an existing file at the path from source.GetPath() is truncated.
    /// </summary>
    internal FileChunkWriter(LocalFileInfo source) : this(source.GetPath(), false) {}
    /// <summary>
    /// Defaults to truncating rather than appending.
    /// </summary>
    internal FileChunkWriter(string path) : this(path, false) {}
    /// <summary>
    /// With FileShare.None, no other handle can open the file while this stream holds it.
    /// </summary>
    internal FileChunkWriter(string path, bool append) : this(path, append, System.IO.FileShare.None) {}
    internal FileChunkWriter(string path, bool append, System.IO.FileShare share) {
      try {
        // Append moves to the end of an existing file or creates it if missing, while Create
        // truncates an existing file to zero length; FileMode.Append is only accepted together
        // with FileAccess.Write.
        this.UnderlyingStream = LocalFileInfo.OpenStream(path, append ? System.IO.FileMode.Append : System.IO.FileMode.Create, System.IO.FileAccess.Write, share);
      }
      catch (System.Exception ex) {
        // Any failure, including argument or access errors, is rethrown as an IOException so
        // callers catch one type; the original exception stays available as the inner exception.
        throw new System.IO.IOException(ex.Message, ex);
      }
    }
  }
}
