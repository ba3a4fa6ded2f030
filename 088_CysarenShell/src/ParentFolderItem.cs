using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
	/// <summary>
	/// Represents the parent item.
	/// </summary>
	internal class ParentFolderItem : ShellListItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ParentFolderItem"/> class.
		/// </summary>
		public ParentFolderItem() : 
			base(
				ItemIdList.EmptyIdList, // the relative id
				Resources.ParentFolder, // the display name
				true // its a folder
			)
		{
		}

		/// <summary>
		/// Gets a value indicating that the column info is available. Always <b>true</b>.
		/// </summary>
		public override bool ColumnInfoAvailable
		{
			// Always true, so the subitem fill and the details queue return early for this entry.
			get
			{
				return true;
			}
		}

		internal override bool StillExists
		{
			get
			{
				// always exists, because its the link to the parent item.
				return true;
			}
		}

		/// <summary>
		/// The parent entry has no column values, so every column reads as null, including the
		/// name.
		/// </summary>
		public override object GetVariantValue(SHCOLUMNID pColumnId, bool pForceLoading)
		{
			// no column info.
			return null;
		}
	}
}
