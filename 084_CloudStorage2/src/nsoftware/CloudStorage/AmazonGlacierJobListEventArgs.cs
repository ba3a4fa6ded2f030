namespace nsoftware.CloudStorage {
  using System;

  /// <summary>
  /// One instance describes one listed job; any field not set for that job keeps its default of
  /// null, 0 or false.
  /// </summary>
  public class AmazonGlacierJobListEventArgs : EventArgs {
    internal string Charset = null;

    /// <summary>
/// The type of job.
/// </summary>
public int JobType { 
				get {
			return _JobType; 
				}
							}
/// <summary>
/// Numeric code with no mapping shown here; defaults to 0 when not set.
/// </summary>
internal int _JobType = 0;

    /// <summary>
/// The Archive Id of the job (if applicable).
/// </summary>
/// <remarks>
/// If the job has completed Archive Id (if applicable) will be set to archive information.
/// </remarks>
public string ArchiveId { 
				get {
			return _ArchiveId; 
				}
							}
/// <summary>
/// Stays null for jobs that have no archive, such as inventory retrieval.
/// </summary>
internal string _ArchiveId = null;

    /// <summary>
/// The size in bytes of the archive.
/// </summary>
public long ArchiveSize { 
				get {
			return _ArchiveSize; 
				}
							}
/// <summary>
/// Reads 0 both when no archive applies and when the archive is empty.
/// </summary>
internal long _ArchiveSize = 0;

    /// <summary>
/// The SHA-256 hash of the archive.
/// </summary>
public string ArchiveSHA256TreeHash { 
				get {
			return _ArchiveSHA256TreeHash; 
				}
							}
internal string _ArchiveSHA256TreeHash = null;

    /// <summary>
/// Indicates the job has completed.
/// </summary>
/// <remarks>
/// The property indicates the state of the job.
/// </remarks>
public bool Completed { 
				get {
			return _Completed; 
				}
							}
/// <summary>
/// Defaults to false, so a false value alone does not show the job was reported as incomplete.
/// </summary>
internal bool _Completed = false;

    /// <summary>
/// The date when the job was completed/failed.
/// </summary>
public string CompletionDate { 
				get {
			return _CompletionDate; 
				}
							}
/// <summary>
/// Kept as the raw text received, not parsed into a date, and null until the job finishes.
/// </summary>
internal string _CompletionDate = null;

    /// <summary>
/// The date when the job was created.
/// </summary>
public string CreationDate { 
				get {
			return _CreationDate; 
				}
							}
internal string _CreationDate = null;

    /// <summary>
/// The job description.
/// </summary>
public string Description { 
				get {
			return _Description; 
				}
							}
internal string _Description = null;

    /// <summary>
/// The job Id.
/// </summary>
public string JobId { 
				get {
			return _JobId; 
				}
							}
internal string _JobId = null;

    /// <summary>
/// The Amazon SNS topic to be notified when the job is completed.
/// </summary>
public string SNSTopic { 
				get {
			return _SNSTopic; 
				}
							}
internal string _SNSTopic = null;

    /// <summary>
/// Hash containing the root hash of the inventory.
/// </summary>
public string SHA256TreeHash { 
				get {
			return _SHA256TreeHash; 
				}
							}
internal string _SHA256TreeHash = null;

    /// <summary>
/// The status code associated with the inventory, if job type is inventory retrieval.
/// </summary>
public int StatusCode { 
				get {
			return _StatusCode; 
				}
							}
/// <summary>
/// Meaningful only for inventory retrieval jobs; 0 otherwise.
/// </summary>
internal int _StatusCode = 0;

    /// <summary>
/// The status message associated with the inventory, if job type is inventory retrieval.
/// </summary>
public string StatusMessage { 
				get {
			return _StatusMessage; 
				}
							}
internal string _StatusMessage = null;

    /// <summary>
/// The vault ARN for the job.
/// </summary>
public string VaultArn { 
				get {
			return _VaultArn; 
				}
							}
internal string _VaultArn = null;

    /// <summary>
/// The total size of the inventory in bytes.
/// </summary>
public long InventorySize { 
				get {
			return _InventorySize; 
				}
							}
/// <summary>
/// Reads 0 when no inventory size was supplied.
/// </summary>
internal long _InventorySize = 0;
  
    /// <summary>Initializes a new instance of the class.</summary>
    public AmazonGlacierJobListEventArgs() {
    }
    
  }
}
