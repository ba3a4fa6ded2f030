using System;

namespace nsoftware.async.CloudStorage {
    /// <summary>
    /// Event data for one vault in a vault listing. All properties are read-only to handlers.
    /// </summary>
    public class AmazonGlacierVaultListEventArgs : EventArgs {	
        internal string Charset = null;


        /// <summary>
        /// The UTC date when the vault was created.
        /// </summary>
        public string CreationDate {
            get { return _CreationDate; }
        }
        internal string _CreationDate = null;

        /// <summary>
        /// The UTC date when Amazon Glacier completed the last vault inventory.
        /// </summary>
        public string LastInventoryDate {
            get { return _LastInventoryDate; }
        }
        /// <summary>
        /// The dates are kept as the strings received and are not parsed, so handlers must convert
        /// them if they need date values.
        /// </summary>
        internal string _LastInventoryDate = null;

        /// <summary>
        /// The Amazon Resource Name (ARN) for the vault associated with the operation.
        /// </summary>
        public string VaultArn {
            get { return _VaultArn; }
        }
        internal string _VaultArn = null;

        /// <summary>
        /// The name of the vault.
        /// </summary>
        public string VaultName {
            get { return _VaultName; }
        }
        internal string _VaultName = null;

        /// <summary>
        /// The number of archives in the vault as of the last inventory date.
        /// </summary>
        public int ArchiveCount {
            get { return _ArchiveCount; }
        }
        /// <summary>
        /// ArchiveCount and Size reflect the last inventory date, not the current contents. Both
        /// are 0 if never set, which looks the same as an empty vault.
        /// </summary>
        internal int _ArchiveCount = 0;

        /// <summary>
        /// Total size, in bytes, of the vault as of the last inventory date.
        /// </summary>
        public long Size {
            get { return _Size; }
        }
        internal long _Size = 0;

        public AmazonGlacierVaultListEventArgs() : base() { 
        }
    }
}
