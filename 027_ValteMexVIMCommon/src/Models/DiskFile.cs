using System;
using System.Runtime.Serialization;
using ValteMex.Orion.Core.Common.Models;

namespace ValteMex.VIM.Common.Models
{
	[Serializable]
	[DataContract(Name = "DiskFile", Namespace = "http://schemas.valtemex.com/2008/Virtualization")]
	public class DiskFile : IGetIdentifier<int>
	{
		public const string TypeDiskFile = "VMDK";

		public const string TypeSnapshotFile = "VMSN";

		public const string TypeSwapFile = "VSWP";

		/// <summary>
		/// This is not a data member, so after deserialization it is rebuilt lazily from FileName.
		/// </summary>
		private string fileType;

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember]
		public int ID { get; set; }

		/// <summary>
		/// Gets or sets the virtual machine id.
		/// </summary>
		/// <value>The virtual machine id.</value>
		[DataMember]
		public int VirtualMachineId { get; set; }

		/// <summary>
		/// Gets or sets the data store id.
		/// </summary>
		/// <value>The data store id.</value>
		[DataMember]
		public int DataStoreId { get; set; }

		/// <summary>
		/// Gets or sets the data store managed id.
		/// </summary>
		/// <value>The data store managed id.</value>
		[DataMember]
		public string DataStoreManagedId { get; set; }

		/// <summary>
		/// Gets or sets the name of the file.
		/// </summary>
		/// <value>The name of the file.</value>
		[DataMember]
		public string FileName { get; set; }

		/// <summary>
		/// Gets or sets the store path.
		/// </summary>
		/// <value>The store path.</value>
		[DataMember]
		public string FolderPath { get; set; }

		/// <summary>
		/// Gets or sets the last modified time.
		/// </summary>
		/// <value>The last modified time.</value>
		[DataMember]
		public DateTime? LastModifiedTime { get; set; }

		/// <summary>
		/// Gets or sets the size of the file.
		/// </summary>
		/// <value>The size of the file.</value>
		[DataMember]
		public long? FileSize { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is snapshot.
		/// </summary>
		/// <value><c>true</c> if this instance is snapshot; otherwise, <c>false</c>.</value>
		[DataMember]
		public bool IsSnapshot { get; set; }

		/// <summary>
		/// Gets the type of the file.
		/// </summary>
		/// <value>The type of the file.</value>
		public string FileType
		{
			// The first read caches the upper-cased extension, for example "disk-flat.vmdk" gives
			// "VMDK". A name with no dot gives an empty string, and a null FileName throws.
			get
			{
				// The cache is never reset, so changing FileName after the first read leaves
				// FileType stale.
				if (this.fileType == null)
				{
					int extensionIndex = this.FileName.LastIndexOf('.');
					this.fileType = extensionIndex != -1 ? this.FileName.Substring(extensionIndex + 1).ToUpper() : string.Empty;
				}

				return fileType;
			}
		}

		/// <summary>
		/// Gets or sets the snapshot id.
		/// </summary>
		/// <value>The snapshot id.</value>
		[DataMember]
		public string SnapshotId { get; set; }

		/// <summary>
		/// Gets the store path.
		/// </summary>
		/// <value>The store path.</value>
		public string FullPath
		{
			// Folder and file are joined with a forward slash. For example "[ds1] vm1" and
			// "vm1.vmdk" give "[ds1] vm1/vm1.vmdk".
			get { return string.Format("{0}/{1}", FolderPath, FileName); }
		}
	}
}
