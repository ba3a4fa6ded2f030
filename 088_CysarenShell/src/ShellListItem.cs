using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
	/// <summary>
	/// Represents an item in a <see cref="ShellListView"/>.
	/// </summary>
	public partial class ShellListItem : ShellListBaseItem, IShellItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ShellListItem"/> class with the specified data.
		/// </summary>
		/// <param name="p_ItemIdList">The <see cref="ItemIdList"/> name of the file or folder represented by the item.</param>
		/// <param name="p_Text">The text of the item.</param>
		/// <param name="p_IsFolder">true is the item is a folder.</param> 
		public ShellListItem(ItemIdList p_ItemIdList, string p_Text, bool p_IsFolder) :
			this(null, p_ItemIdList, p_Text, p_IsFolder)
		{
		}

		/// <summary>
		/// Gets the <see cref="T:Cysaren.Shell.ShellListView"/> that owns the item.
		/// </summary>
		/// <value>One of the <see cref="T:Cysaren.Shell.ShellListView"/> values.</value>
		public new ShellListView ListView
		{
			get
			{
				return (ShellListView) base.ListView;
			}
		}

		/// <summary>
		/// Creates a new folder on the target path.
		/// </summary>
		/// <param name="p_FolderName">The name of the new folder.</param>
		/// <returns>true if folder was successfully created, otherwise false.</returns>
		public bool CreateFolder(string p_FolderName)
		{
			// Only folders can hold a subfolder, so a file item refuses at once.
			if (!IsFolder)
				return false;

			ShellListView actListView = ListView;
			if (actListView == null)
				return false;

			// The new path is built under this item's own full path, not under the folder the view
			// shows.
			string newFolderPath = ShellPathHelper.Combine(FullPath, p_FolderName);
			return ShellDragHelper.NativeDragDrop.ExecuteShellSafely(newFolderPath, ListView.ShowErrorMessages);
		}

		/// <summary>
		/// Gets a <see cref="T:System.Windows.Forms.DataObject"/> for the current item object.
		/// </summary>
		/// <returns>The <see cref="T:System.Windows.Forms.DataObject"/>.</returns>
		public System.Windows.Forms.DataObject GetDataObject()
		{
			// The browser is disposed on leaving, so the returned data object must not depend on
			// it staying open.
			using (ShellBrowser browser = new ShellBrowser(this.AbsoluteItemIdList))
			{
				return browser.GetDataObject();
			}
		}

		internal void EnsureSubitemsFilled(bool p_IsExpanded)
		{
			// An expanded item drops its cached details first, so the fill below reloads them
			// instead of returning early.
			if (p_IsExpanded)
				this.ResetDetails();

			this.FillSubitems();
		}

		internal override void FillSubitems()
		{
			this.FillSubitems(-1);
		}

		internal void QueueDetailsWorkItem(bool p_Async)
		{
			// Details already loaded, or no folder to resolve against, means there is nothing to
			// queue.
			if (this.ColumnInfoAvailable)
				return;

			if (this.ShellListView == null)
				return;

			if (this.ShellListView.FolderIdList == null)
				return;

			if (!p_Async)
			{
				this.FillSubitems();
				return;
			}

			// At most one work item per list item is pending; the field is cleared again on
			// completion.
			if (this.ItemIdListWorkItem == null)
			{
				// Values are captured here on the calling thread, so the worker never reads the
				// view; the UI context is the one current when queuing.
				var asyncLoadingIdList = this.AbsoluteItemIdList;
				int workItemTag = this.ShellListView.WorkItemTag;
				SynchronizationContext uiContext = SynchronizationContext.Current;

				DetailsWorkItem workItemToAdd = new DetailsWorkItem(
					asyncLoadingIdList,
					workItemTag,
					uiContext,
					(object idList) =>
					{
						// Runs on a worker thread and only warms the name, size and free-space
						// values, so the later fill on the UI side finds them ready.
						ItemIdList idListTyped = idList as ItemIdList;
						if (ItemIdList.IsNullOrInvalid(idListTyped))
							return;

						idListTyped.PreloadColumnValue(SHCOLUMNID.ShellColumnName);
						idListTyped.PreloadColumnValue(SHCOLUMNID.ShellColumnSize);
						idListTyped.PreloadColumnValue(SHCOLUMNID.ShellColumnVolumeFreeSize);
					},
					this.OnItemIdListWorkItemCompleted);

				this.ItemIdListWorkItem = workItemToAdd;
				WorkerThreadPool.Instance.AddWorkItem(workItemToAdd);
			}
		}

		internal override void FillSubitems(int index)
		{
			// Guard order matters: it avoids building a browser for an item whose columns are
			// loaded or whose view has no folder.
			if (ColumnInfoAvailable)
				return;

			if (ShellListView == null)
				return;

			if (ShellListView.FolderIdList == null)
				return;

			using (ShellBrowser browser = new ShellBrowser(ShellListView.FolderIdList.Concat(RelativeItemIdList)))
			{
				// only the details and the tile view use the column data
				if (ShellListView.ViewState == ViewState.Details ||
					ShellListView.ViewState == ViewState.Tile)
				{
					this.PrepareSubitems(this.ShellListView);
					// Column 0 is the item text, so subitems start at 1. An index of -1 fills all
					// columns; any other index fills only that column.
					for (int subItemPosition = 1; subItemPosition < this.ShellListView.Columns.Count; subItemPosition++)
					{
						if (index >= 0 && subItemPosition != index)
						{
							continue;
						}

						// the position of the ListSubitem to get the text
						int subitemToBeFilled = subItemPosition;
						if (subitemToBeFilled <= 0)
						{
							continue;
						}

						// is the column a custom one, like "file date", "file subtype", "file size", etc.
						if (ShellListView.IsCustomColumn(subItemPosition))
						{
							continue;
						}

						// fill the field of the list view item
						int columnId = (int) ShellListView.Columns[subItemPosition].Tag;
						// On Vista or later the raw value is kept in the variant array at the same
						// position, which is what GetVariantValue reads back.
						if (ShellBrowserBase.IsVistaOrLater)
						{
							SHCOLUMNID shColumnIDToGetText = browser.GetShColumnIdFromColumnNumber(columnId);
							base.SubItems[subitemToBeFilled].Text = browser.GetColumnText(shColumnIDToGetText,
								false,
								out this.VariantColumnTexts[subitemToBeFilled]);
						}
						else
						{
							base.SubItems[subitemToBeFilled].Text = browser.GetColumnText(columnId, false);
						}
					}
				}
			}
			// Set even when the view state skips the loop, so other views will not try again until
			// details are reset.
			this.ColumnInfoAvailable = true;
		}

		/// <summary>
		/// Removes pSubItem from SubItems collection.
		/// </summary>
		/// <param name="pPosition">The position in the SubItems collection to be removed.</param>
		protected internal override void RemoveSubItem(int pPosition)
		{
			if (pPosition < 0)
				return;

			if (pPosition > base.SubItems.Count - 1)
				return;

			base.SubItems.RemoveAt(pPosition);

			object[] colTexts = this.VariantColumnTexts;
			// The variant array is shifted left to stay aligned with the subitem positions after
			// the removal, e.g. removing 2 of 5 moves 3 and 4 to 2 and 3 and shrinks to 4.
			for (int i = pPosition + 1; i < colTexts.Length; ++i)
			{
				colTexts[i - 1] = colTexts[i];
			}

			Array.Resize(ref colTexts, colTexts.Length - 1);
			this.VariantColumnTexts = colTexts;
		}

		/// <summary>
		/// Fills the missing details of the item after loading the item.
		/// </summary>
		/// <param name="listView">The view in which all items should be initially filled.</param>
		public override void CompleteDetails(CysarenBaseShellListView listView)
		{
			ApplyItemDetails(listView, this.AbsoluteItemIdList, false);
		}

		private void InvokeApplyItemDetails(CysarenBaseShellListView p_ListView, ItemIdList p_AsyncItemIdList)
		{
			// A view without a handle or being disposed cannot take an invoke, so the details are
			// dropped.
			if (p_ListView == null ||
				!p_ListView.IsHandleCreated ||
				p_ListView.Disposing)
			{
				return;
			}

			if (p_ListView.InvokeRequired)
			{
				// The call goes back through ApplyItemDetails with the UI flag set, so it cannot
				// bounce again.
				p_ListView.BeginInvoke(new ApplyItemDetailsHandler(ApplyItemDetails), p_ListView, p_AsyncItemIdList, true);
				return;
			}

			ApplyItemDetails(p_ListView, p_AsyncItemIdList, true);
		}

		internal void ApplyItemDetails(CysarenBaseShellListView p_ListView, ItemIdList p_AsyncItemIdList, bool p_OnUiThread)
		{
			if (p_ListView == null)
			{
				throw new ArgumentNullException("listView");
			}

			if (p_AsyncItemIdList != null)
			{
				if (p_AsyncItemIdList.IsInvalid)
				{
					return;
				}
			}

			// The lock and the DetailsCompleted flag make sure details are applied once, even if a
			// worker and the UI thread both get here.
			lock (this)
			{
				if (this.DetailsCompleted)
					return;

				// do not fill the details, if the source is not a ShellListView
				ShellListView listView = p_ListView as ShellListView;
				if (listView == null)
				{
					return;
				}

				ApplyStateArgs asyncResult = default(ApplyStateArgs);
				bool isParentItem = (this is ParentFolderItem);

				using (ShellBrowser shellBrowser = new ShellBrowser())
				{
					// With no async list the item is resolved relative to the view's current
					// folder; otherwise the absolute list from the worker is used.
					if (p_AsyncItemIdList == null)
					{
						shellBrowser.FolderIdList = listView.FolderIdList;
						shellBrowser.ItemIdList = this.m_RelativeItemIdList;
					}
					else
					{
						shellBrowser.AbsoluteItemIdList = p_AsyncItemIdList;
					}

					int iconNumber = shellBrowser.IconNumber;
					// An icon number of 0 off the UI thread is retried on the UI thread before
					// anything else is applied.
					if (iconNumber == 0)
					{
						if (!p_OnUiThread)
						{
							this.InvokeApplyItemDetails(p_ListView, p_AsyncItemIdList);
							return;
						}
					}

					ImageList imageList = listView.ThumbnailImageList;
					SystemImageListHelper imageListHelper;
					Bitmap image;
					int folderIconNumber;
					Bitmap folderIcon;

					imageListHelper = listView.m_LargeImages;
					if (listView.ViewState == ViewState.Thumbnails && !isParentItem)
					{
						using ((image = imageListHelper.GetIconAsBitmap(
							iconNumber,
							imageList.ImageSize,
							listView.ThumbnailBorderColor,
							(listView.ViewState == ViewState.ExtraLargeIcons))))
						{
							// In thumbnail view the image list slot holds the thumbnail, so -1
							// marks that no system icon number is applied.
							asyncResult.IconNumber = -1;
							InvokeSetThumbnailImage(imageList, image, shellBrowser);
						}
					}
					else if (!isParentItem)
					{
						asyncResult.IconNumber = iconNumber;
					}

					if (isParentItem)
					{
						// -1 means no icon; only a positive number from the branches below is
						// applied.
						folderIconNumber = -1;
						if (listView.ViewState == ViewState.Thumbnails)
						{
							using ((folderIcon = imageListHelper.GetIconAsBitmap(
								SystemImageList.GetFolderIconNumber(false, SystemImageListSize.Large),
								imageList.ImageSize,
								listView.ThumbnailBorderColor,
								(listView.ViewState == ViewState.ExtraLargeIcons))))
							{
								// When the parent can be selected, its thumbnail replaces the
								// plain folder bitmap; otherwise the bitmap is added to the list
								// directly.
								if (shellBrowser.SelectParent())
								{
									InvokeSetThumbnailImage(imageList, folderIcon, shellBrowser);
								}
								else
								{
									folderIconNumber = imageList.Images.Add(folderIcon, Color.Transparent);
								}
							}
						}
						else
						{
							folderIconNumber = SystemImageList.GetFolderIconNumber(false, SystemImageListSize.Small);
						}

						if (folderIconNumber > 0)
						{
							asyncResult.IconNumber = folderIconNumber;
						}
					}
					else
					{
						if (listView.CheckBoxes)
						{
							// Check state touches the control, so off the UI thread it is
							// marshalled with BeginInvoke.
							if (listView.InvokeRequired)
							{
								listView.BeginInvoke(new MethodInvoker(this.RefreshCheckStateCallback));
							}
							else
							{
								this.RefreshCheckState();
							}
						}

						if (shellBrowser.IsCompressed())
						{
							if (listView.ShowColorCompressed != Color.Empty)
								this.ForeColor = listView.ShowColorCompressed;
						}

						// Checked after compression, so an item that is both gets the encrypted
						// colour.
						if (shellBrowser.IsEncrypted())
						{
							if (listView.ShowColorEncrypted != Color.Empty)
								this.ForeColor = listView.ShowColorEncrypted;
						}

						if (shellBrowser.HasAttributes(
							SFGAOF.Hidden |
							SFGAOF.Ghosted))
						{
							asyncResult.IsGhosted = true;
						}

						asyncResult.OverlayIndex = -1;
						if (this.ShellListView.ShowOverlayIcons)
						{
							asyncResult.OverlayIndex = shellBrowser.GetOverlayIndex();
						}
					}
				}

				this.ApplyStateAsync(p_ListView, asyncResult);

				// Set last, so a return from any earlier branch leaves the item open to another
				// attempt.
				this.DetailsCompleted = true;
			}
		}

		internal override void GetItemPidls()
		{
			if (m_AbsoluteItemIdList == null &&
				this.ListView != null)
			{
				// Built lazily and only once the item belongs to a view that supplies the folder
				// list.
				this.m_AbsoluteItemIdList = this.ListView.FolderIdList.Concat(this.m_RelativeItemIdList);
			}
		}

		/// <summary>
		/// True if the item is the parent item ("..").
		/// </summary>
		public bool IsParentFolderItem
		{
			get
			{
				return (this is ParentFolderItem);
			}
		}

		public override object GetVariantValue(SHCOLUMNID pColumnId, bool pForceLoading)
		{
			if (!ShellBrowserBase.IsVistaOrLater)
				return null;

			// The name is served from the item text without touching the column cache.
			if (pColumnId == SHCOLUMNID.ShellColumnName)
				return base.Text;

			// determine the position of the column, if the ids are mapped
			int position = -1;
			ShellListView listView = this.ShellListView;

			if (listView == null)
				return base.GetVariantValue(pColumnId, pForceLoading);

			if (this.ShellListView.InternalColumns == null)
				return base.GetVariantValue(pColumnId, pForceLoading);

			if (ColumnInfoAvailable == false)
				return base.GetVariantValue(pColumnId, pForceLoading);

			if (m_VariantColumnTexts == null)
				return base.GetVariantValue(pColumnId, pForceLoading);

			{
				CysarenShellColumnHeader column = this.ShellListView.InternalColumns.GetColumnBySHColumnID(pColumnId);
				if (column != null)
				{
					position = column.Index;
				}
			}

			if (position >= 0)
			{
				// The column index can exceed the cached array after columns change, so it is
				// bounds checked before use.
				if (m_VariantColumnTexts.Length > position)
				{
					return this.m_VariantColumnTexts[position];
				}
			}

			return base.GetVariantValue(pColumnId, pForceLoading);
		}

		/// <summary>
		/// Provides access to the ListView that owns the Item.
		/// </summary>
		public ShellListView ShellListView
		{
			get 
			{
				/* A test with 'as' returns null when the owner is not a
				 * ShellListView. A normal conversion would throw an
				 * InvalidCastException.*/
				return base.ShellListView as ShellListView; 
			}
		}

		internal virtual bool StillExists
		{
			get
			{
				return m_StillExists;
			}

			set
			{
				m_StillExists = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this item is a folder.
		/// </summary>
		/// <value><b>true</b> if this instance is a folder; otherwise, <b>false</b>.</value>
		public bool IsFolder
		{
			get
			{
				return m_IsFolder;
			}
		}

		/// <summary>
		/// Clears the pending slot even when the item has left the view, so a later queue call can
		/// start again.
		/// </summary>
		private void OnItemIdListWorkItemCompleted(object Sender, GUIWorkItemCompletedEventArgs e)
		{
			var listView = this.ListView;

			if (listView != null)
			{
				this.FillSubitems();
			}

			this.ItemIdListWorkItem = null;
		}

		private void RefreshCheckStateCallback()
		{
			this.RefreshCheckState();
		}
	}
}
