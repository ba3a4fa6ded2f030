using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Cysaren.Shell.Controls;
using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
	/// <summary>
	/// Provides a base class for all items that can be used with the <see cref="ShellListView"/> or <see cref="SimpleShellListView"/> class.
	/// </summary>
	[Serializable()]
	public abstract partial class ShellListBaseItem : ListViewItem, IDropTargetItem, IShellItem, ICysarenShellItemVisuals, ICysarenShellItemOperations
	{
		#region Construction and Initialization

		/// <summary>
		/// Maintains a new instance of the ShellListViewItem class with the specified text.
		/// </summary>
		protected ShellListBaseItem(string p_Text)
			: base(p_Text)
		{}


		/// <summary>
		/// Temporarily used to store the queued work item that shall complete the details.
		/// </summary>
		/// <remarks>
		/// Storing this value is important because it might be needed to cancel the operation.
		/// For instance when the list view is updated.
		/// </remarks>
		protected IWorkItem ItemIdListWorkItem { get; set; }


		/// <summary>
		/// Gets the <see cref="CysarenBaseShellListView"/> that displays this ShellListBaseItem.
		/// </summary>
		public CysarenBaseShellListView ShellListView
		{
			get
			{
				// The cast result is cached on first use; it stays the same even if the item is
				// later moved to another list view.
				return m_ShellListView ?? (m_ShellListView = ListView as CysarenBaseShellListView);
			}
		}
		#endregion


		#region Special stuff for derived classes

		/// <summary>
		/// Gets or sets if the details are completed. "Completed" means, that all follow-up actions are done. 
		/// Example: there are still cache entries, which cannot be found in the cache file, yet.
		/// </summary>
		public bool DetailsCompleted
		{
			get { return (m_ItemState & ItemState.DetailsCompleted) == ItemState.DetailsCompleted; }
			protected set
			{
				if (value == true)
				{
					m_ItemState = m_ItemState | ItemState.DetailsCompleted;
				}
				else
				{
					m_ItemState = m_ItemState & (~ItemState.DetailsCompleted);
				}
			}
		}


		/// <summary>
		/// Gets or sets the work item used to complete the details of the item
		/// (queued to <see cref="WorkerThreadPool.Instance"/>).
		/// </summary>
		protected internal WaitCallback QueuedCompleteDetailsWorkItem{get; set;}


		/// <summary>
		/// Gets or sets the work item that completes the tooltip of the item (queued to <see cref="WorkerThreadPool.Instance"/>).
		/// </summary>
		protected internal IWorkItem TooltipWorkItem{get; set;}

		#endregion


		#region Item Properties

		#region FullPath

		/// <summary>
		/// Gets the full path for this item, where the path is the regular file system path 
		/// (regardless of whether it is a file or folder).
		/// </summary>
		public string FullPath
		{
			get 
			{
				// The item ID lists are created lazily; FullPath therefore relies on GetItemPidls
				// always setting m_AbsoluteItemIdList.
				if (m_AbsoluteItemIdList == null)
				{
					GetItemPidls();
				}

				return m_AbsoluteItemIdList.Path; 
			}
		}
		#endregion

		#region AbsoluteItemIdList


		/// <summary>
		/// Gets the absolute <see cref="ItemIdList"/> of this item. 
		/// </summary>
		public ItemIdList AbsoluteItemIdList
		{
			get
			{
				if (m_AbsoluteItemIdList == null)
				{
					GetItemPidls();
				}
				return m_AbsoluteItemIdList;
			}
			internal set
			{
				m_AbsoluteItemIdList = value;
				// The relative list is derived only from a valid absolute list; otherwise the old
				// relative value stays and is recomputed lazily by RelativeItemIdList.
				if ((m_AbsoluteItemIdList != null) && (!m_AbsoluteItemIdList.IsInvalid))
				{
					m_RelativeItemIdList = m_AbsoluteItemIdList.LastPart();
				}
			}
		}
		#endregion

		#region CheckState

		/// <summary>
		/// Gets or sets whether the item is checked.
		/// </summary>
		/// <value>
		/// <c>true</c> indicates that the item is checked; otherwise, <c>false</c>.
		/// </value>
		public bool Checked
		{
			get
			{
				return (CheckState == CheckState.Checked);
			}
			set
			{
				CheckState = value ? CheckState.Checked : CheckState.UnChecked;
			}
		}



		/// <summary>
		/// Gets or sets the check state of the item.
		/// </summary>
		public CheckState CheckState
		{
			get { return (CheckState)StateImageIndex; }
			set
			{ 
				if (StateImageIndex == (int)value)
					return;

				// The state image index is the only storage for the check state, so the getter
				// simply casts it back; the early return above keeps an unchanged value from
				// touching the selection list.
				StateImageIndex = (int)value;
				m_CheckStateLookup++;
				CysarenBaseShellListView shellListView = ListView as CysarenBaseShellListView;
				if (shellListView == null)
					return;
				shellListView.ShowCheckState(this);

				if (shellListView.ShellControlConnector == null)
					return;

				switch (value)
				{
					case CheckState.Checked:
						// IgnoreChanges is raised around the selection update so the change event
						// from the shared selection list is not applied back to this item while it
						// is already changing. It is not reset in a finally block, so an exception
						// from the selection list leaves it set.
						shellListView.IgnoreChanges = true;
						shellListView.ShellControlConnector.SelectionList.AddPathToSelection(FullPath);
						shellListView.IgnoreChanges = false;
						break;


					case CheckState.UnChecked:
						shellListView.IgnoreChanges = true;
						shellListView.ShellControlConnector.SelectionList.RemovePathFromSelection(FullPath);
						shellListView.IgnoreChanges = false;
						break;
				}
			}
		}
		#endregion

		#region ColumnInfoAvailable


		/// <summary>
		/// Gets or sets if the item has got column info.
		/// </summary>
		public virtual bool ColumnInfoAvailable
		{
			get { return (m_ItemState & ItemState.ColumnInfoAvailable) == ItemState.ColumnInfoAvailable; }
			internal set
			{
				if (value == true)
				{
					m_ItemState = m_ItemState | ItemState.ColumnInfoAvailable;
				}
				else
				{
					m_ItemState = m_ItemState & (~ItemState.ColumnInfoAvailable);
				}
			}
		}
		#endregion

		#region VariantColumnTexts

		/// <summary>
		/// Gets or sets the text in each VARIANT column (these are temporarily stored).
		/// </summary>
		protected internal object[] VariantColumnTexts
		{
			get{ return m_VariantColumnTexts ?? (m_VariantColumnTexts = new object[0]); }
			protected set{m_VariantColumnTexts = value;}
		}
		#endregion

		#region Cut

		/// <summary>
		/// Gets or sets whether the item is marked as Cut Item. This value is only used internally.
		/// </summary>
		public bool Cut
		{
			get { return (m_ItemState & ItemState.Cut) == ItemState.Cut; }
			set
			{
				if (Cut == value) return;
				if (value == true)
				{
					m_ItemState = m_ItemState | ItemState.Cut;
				}
				else
				{
					m_ItemState = m_ItemState & (~ItemState.Cut);
				}
				RefreshGhostedState();
			}
		}
		#endregion

		#region IsDropTarget


		/// <summary>
		/// Internal property to indicate, that this item is a drop target and therefore shall be highlighted.
		/// </summary>
		bool IDropTargetItem.IsDropTarget
		{
			set
			{
				if ((ListView != null) && (ListView.IsHandleCreated))
				{
					ListViewHelper.SetColumnItem(ListView.Handle, Index, ListViewItemStateFlags.DropHighlighted, (value ? ListViewItemStateFlags.DropHighlighted : ListViewItemStateFlags.None));
				}
			}
		}
		#endregion

		#region OverlayImage


		/// <summary>
		/// Gets or sets the index of the icon overlay image.
		/// </summary>
		public int OverlayImage
		{
			get { return m_OverlayImage; }
			set
			{
				m_OverlayImage = value;
				RefreshOverlayImageIndex();
			}
		}
		#endregion

		#region PIDLs

		#region RelativeItemIdList



		/// <summary>
		/// Gets the relative <see cref="ItemIdList"/> of this item. 
		/// </summary>
		public ItemIdList RelativeItemIdList
		{
			get
			{
				if ((m_RelativeItemIdList == null) || m_RelativeItemIdList.IsInvalid)
				{
					GetItemPidls();
				}
				return m_RelativeItemIdList;
			}
		}
		#endregion
		#endregion
		#endregion


		#region Operations

		#region Reload

		/// <summary>
		/// Internal method to reload this item from another <see cref="ItemIdList"/>.
		/// </summary>
		public virtual void Reload(ItemIdList pItemIdList)
		{
			if (pItemIdList != null)
			{
				// An ID list that cannot be reloaded, or turns out invalid, is ignored, but the
				// cached details are still reset and completed for the current list.
				if (pItemIdList.Reload() && !pItemIdList.IsInvalid)
				{
					AbsoluteItemIdList = pItemIdList;
				}
			}

			ResetDetails();
			
			CompleteDetails();
		}


		/// <summary>
		/// Called by <see cref="Reload"/>, this method clears all values that have been buffered.
		/// </summary>
		/// <remarks>
		/// Be sure, that this method is not only called in the thread, that this ShellListBaseItem is bound to:
		/// Even more important is the fact, that the thread of the <see cref="WorkerThreadPool.Instance"/> might
		/// have buffered values as well.
		/// </remarks>
		internal void ResetDetails()
		{
			// All three cached values are reset together so CompleteDetails rebuilds the column
			// texts from scratch.
			ColumnInfoAvailable = false;
			m_VariantColumnTexts = null;
			DetailsCompleted = false;
		}
		#endregion

		#region PrepareSubitems

		/// <summary>
		/// Prepares the subitems for the columns that shall be displayed. This internal method setups all columns.
		/// </summary>
		internal virtual void PrepareSubitems(CysarenBaseShellListView shellListView)
		{
			if (shellListView == null)
			{
				shellListView = ListView as CysarenBaseShellListView;
				if (shellListView == null) return;
			}

			// NumShellColumns of zero means there are no shell columns to prepare.
			if (shellListView.NumShellColumns == 0)
				return;

			int colSize = shellListView.NumShellColumns;
			// Subitems are only padded up to the column count, never trimmed, but the variant
			// array is recreated, and so cleared, whenever its length differs.
			while (SubItems.Count < colSize)
			{
				SubItems.Add(string.Empty);
			}
			if (VariantColumnTexts.Length != colSize)
			{
				m_VariantColumnTexts = new object[colSize];
			}
		}
		#endregion

		#region InsertSubItemValue

		/// <summary>
		/// Inserts a subitem with the specified text and display value at the specified position.
		/// </summary>
		internal void InsertSubItemValue(int pPosition, string pValue, object pNumValue)
		{
			if (pPosition < 0) return;

			object[] pValues = VariantColumnTexts;
			// The variant array grows by one in step with SubItems; for example, inserting at 1
			// into [a,b,c] moves b and c up to give [a,new,b,c].
			Array.Resize(ref pValues, pValues.Length + 1);

			// A position at or beyond the subitem count appends the value to the end instead of
			// inserting it.
			if (pPosition >= SubItems.Count)
			{
				SubItems.Add(pValue);
				pValues[pValues.Length - 1] = pNumValue;
			}
			else
			{
				SubItems.Insert(pPosition, new ListViewSubItem(this, pValue));

				int i;
				for (i = pValues.Length - 2; i >= pPosition; i--)
				{
					pValues[i + 1] = pValues[i];
				}
				pValues[pPosition] = pNumValue;
			}
			VariantColumnTexts = pValues;
		}
		#endregion

		#region InsertSubItemText

		/// <summary>
		/// Inserts a subitem with the specified text at the specified position.
		/// </summary>
		internal void InsertSubItemText(int pPosition, string pValue)
		{
			if (pPosition < 0) return;

			if (pPosition >= SubItems.Count)
			{
				SubItems.Add(pValue);
			}
			else
			{
				SubItems.Insert(pPosition, new ListViewSubItem(this, pValue));
			}
		}
		#endregion

		#region GetVariantValue

		/// <summary>
		/// Gets the value of the subitem in the specified column.
		/// </summary>
		/// <param name="pColumnId">The column, for which the value shall be returned.</param>
		/// <param name="pForceLoading">If <c>true</c>, the value is loaded; if <c>false</c>,
		/// <c>null</c> is returned for all columns but the name column.</param>
		public virtual object GetVariantValue(SHCOLUMNID pColumnId, bool pForceLoading)
		{
			// Variant values are available only on Vista or later; on earlier systems even the
			// name column returns null.
			if (!ShellBrowserBase.IsVistaOrLater) return null;

			if (pColumnId == SHCOLUMNID.ShellColumnName)
			{
				return Text;
			}
			if (pForceLoading && (AbsoluteItemIdList != null) && !AbsoluteItemIdList.IsInvalid)
			{
				return AbsoluteItemIdList.GetPropertyVariantValue(pColumnId);
			}
			return null;
		}
		#endregion

		#region RemoveSubItem
		/// <summary>
		/// Removes the subitem in the specified column.
		/// </summary>
		protected internal virtual void RemoveSubItem(int pPosition)
		{
			if ((pPosition < 0) || (pPosition > (SubItems.Count - 1))) return;

			SubItems.RemoveAt(pPosition);
		}
		#endregion

		#region Rename

		/// <summary>
		/// Renames the item to the new name.
		/// </summary>
		/// <param name="p_NewName">The new name to give the item.</param>
		/// <returns>Returns true if the renaming operation succeed.</returns>
		public virtual bool Rename(string p_NewName)
		{
			string name;

			if (AbsoluteItemIdList.IsInvalid)
			{
				return false;
			}

			string oldPath = AbsoluteItemIdList.Path;

			// Returning true here means an event handler dealt with the rename, so the shell
			// rename is skipped.
			if (((CysarenBaseShellListView)ListView).RaiseBeforeInvokeCommand(new InvokeCommandEventArgs(ShellCommand.Rename)))
				return true;

			using (ShellBrowser shellBrowser = new ShellBrowser(AbsoluteItemIdList))
			{
				bool rename = false;

				shellBrowser.ShowErrorMessages = true;
				name = shellBrowser.RenameSelectedFile(p_NewName, out rename);
				if (rename)
				{
					AfterRename(shellBrowser, name, oldPath);
				}

				return rename;
			}
		}


		/// <summary>
		/// Called (internally) after a renaming operation has succeeded.
		/// </summary>
		/// <param name="sb">The <see cref="ShellBrowser"/> that was used in the process.</param>
		/// <param name="newName">The new name, the item has.</param>
		/// <param name="oldPath">The old path of the item: This value might be String.Empty,
		/// when the item was renamed in a browser that does not provide a shell list view!</param>
		protected void AfterRename(ShellBrowser sb, string newName, string oldPath)
		{
			Text = newName;
			// The fields are set directly, bypassing the AbsoluteItemIdList setter, because the
			// browser supplies both the absolute and the relative list.
			m_AbsoluteItemIdList = sb.AbsoluteItemIdList;
			m_RelativeItemIdList = sb.ItemIdList;
			
			// The cached column values still describe the old name, so they are cleared and
			// completed again.
			ResetDetails();
			CompleteDetails();

			// check if ShellItem exists (may not be the fact when renaming a file on the Desktop)
			if (string.IsNullOrEmpty(oldPath))
				return;

			// check if shellView exists (may not be the fact when renaming a file on the Desktop directly)
			CysarenBaseShellListView shellView = ListView as CysarenBaseShellListView;
			if (shellView == null)
				return;

			if (shellView.IsHandleCreated)
			{
				// Add, SelectedFiles.Change here to avoid collisions with the FileSystemWatcher: 
				// Since the FileSystemWatcher uses the Shell API to fetch the new PIDL, it gets a 
				// Path that still contains the old name. So, when PathRenamed is called, the renamed item can not be found.
				shellView.SelectedFiles.Change -= shellView.SelectedFilesChanged;
				try
				{
					// SelectedFiles compares normalized paths, while the connector's selection
					// list is given the raw paths.
					shellView.SelectedFiles.PathWasRenamed(ShellPathHelper.NormalizePath(oldPath), ShellPathHelper.NormalizePath(FullPath));
					if (shellView.ShellControlConnector != null)
					{
						shellView.ShellControlConnector.SelectionList.PathWasRenamed(oldPath, FullPath);
						shellView.ItemSelectionChange(this, null);
					}
				}
				finally
				{
					// The handler is re-attached in finally so that a failing rename update cannot
					// leave the list view cut off from selection changes.
					shellView.SelectedFiles.Change += shellView.SelectedFilesChanged;
				}
			}
		}
		#endregion

		#region RefreshGhostedState
		/// <summary>
		/// Refreshes the ghosted state of the item by updating the cut state of the list view item.
		/// </summary>
		protected internal void RefreshGhostedState()
		{
			// Without a created handle the native state cannot be set; the Cut flag itself is
			// still kept in m_ItemState.
			if ((ListView == null) || (!ListView.IsHandleCreated))
				return;

			ListViewHelper.SetColumnItem(ListView.Handle, Index, ListViewItemStateFlags.Cut, Cut ? ListViewItemStateFlags.Cut : ListViewItemStateFlags.None);
		}
		#endregion

		#region RefreshOverlayImageIndex

		/// <summary>
		/// Refreshes the index of the overlay image.
		/// </summary>
		protected internal void RefreshOverlayImageIndex()
		{
			if (!(this.ListView is ShellListView)) return;
			if (!this.ListView.IsHandleCreated) return;
			if (!((ShellListView)this.ListView).ShowOverlayIcons) return;

			// Overlay images are 0-based here but the overlay mask is 1-based; for example
			// OverlayImage 0 becomes mask index 1. A value of -1 becomes index 0, which clears the
			// overlay.
			ListViewHelper.SetColumnItem(ListView.Handle, Index, ListViewItemStateFlags.OverlayMask, (ListViewItemStateFlags)NativeMenuMethods.IndexToOverlayMask(m_OverlayImage + 1));
		}
		#endregion

		#region InvertCheckState


		/// <summary>
		/// Invertes the check state.
		/// </summary>
		public void InvertCheckState()
		{
			CysarenBaseShellListView shellListView;

			shellListView = ListView as CysarenBaseShellListView;
			if (shellListView == null) return;

			if (!shellListView.IsHandleCreated) return;

			if (!shellListView.CheckBoxes ||
				(shellListView.ShellControlConnector == null))
			{
				return;
			}

			CheckState oldState = CheckState;
			// IsRefreshing suppresses the list view's own handling while CheckState is set;
			// OnCheckStateChanged is raised once afterwards, and only if the state really changed.
			shellListView.IsRefreshing = true;
			try
			{
				switch (CheckState)
				{
					case CheckState.Checked:
						CheckState = CheckState.UnChecked;
						break;
					// A Grayed (partially selected) item becomes Checked, the same as an unchecked
					// one.
					case CheckState.Grayed:
					case CheckState.UnChecked:
						CheckState = CheckState.Checked;
						break;
				}
			}
			finally
			{
				shellListView.IsRefreshing = false;
			}
			if (oldState != CheckState)
			{
				shellListView.OnCheckStateChanged(this, oldState);
			}
		}
		#endregion

		#region RefreshCheckState



		/// <summary>
		/// Refreshes thee checkstate of the item in dependance of it's parent folder.
		/// </summary>
		public void RefreshCheckState()
		{
			CysarenBaseShellListView shellListView;
			
			shellListView = ListView as CysarenBaseShellListView;
			if (shellListView == null) return;

			if (!shellListView.IsHandleCreated) return;

			if (!shellListView.CheckBoxes)
			{
				return;
			}
			if (shellListView.ShellControlConnector == null)
			{
				return;
			}
			// Paths shorter than three characters get no check box state at all.
			if (FullPath.Length < 3)
			{
				CheckState = CheckState.None;
				return;
			}
			// Grayed is shown straight away as a placeholder until the worker thread has looked
			// the path up in the selection list.
			CheckState = CheckState.Grayed;
			WaitCallback waitCallback = new WaitCallback(RefreshCheckStateCallback);
			WorkerThreadPool.Instance.QueueUserWorkItem(waitCallback, ++m_CheckStateLookup, shellListView.WorkItemTag);
			
		}

		/// <summary>
		/// Refreshes the checkstate (called in a worker thread).
		/// </summary>
		/// <param name="state"></param>
		private void RefreshCheckStateCallback(object state)
		{
			CysarenBaseShellListView shellListView = ListView as CysarenBaseShellListView;
			if ((shellListView == null) || (!shellListView.IsHandleCreated) || (shellListView.Disposing) ||
				(shellListView.ShellControlConnector == null) || (shellListView.ShellControlConnector.SelectionList == null))
				return;

			// This runs on a worker thread; the result is marshalled back to the UI thread by
			// SetCheckStateCallback.
			CheckState newState = shellListView.ShellControlConnector.SelectionList.GetItemIdCheckState(AbsoluteItemIdList);

			SetCheckStateCallback(newState, (int)state);
		}

		private void SetCheckStateCallback(CheckState newState, int lookup)
		{
			try
			{
				if (ListView == null) return;
				if (ListView.IsDisposed) return;
				if (ListView.Disposing) return;

				if (ListView.InvokeRequired)
				{
					// This re-enters the same method on the UI thread, where InvokeRequired is
					// false and the else branch applies the state.
					ListView.BeginInvoke(new MethodInvoker(delegate
					{
						SetCheckStateCallback(newState, lookup);
					}));
				}
				else
				{
					// This writes StateImageIndex directly instead of going through CheckState, so
					// the shared selection list, which supplied this value, is not written back
					// to.
					if (StateImageIndex == (int)newState || lookup != m_CheckStateLookup) return;
					CheckState oldState = (CheckState)StateImageIndex;
					StateImageIndex = (int)newState;
					((CysarenBaseShellListView)ListView).ShowCheckState(this);
					// Leaving the Disabled state raises no check-state-changed event.
					if (oldState != CheckState.Disabled)
					{
						((CysarenBaseShellListView)ListView).OnCheckStateChanged(this, oldState);
					}
				}
			}
			catch (InvalidAsynchronousStateException)
			{
			}
			catch (InvalidOperationException)
			{
				// might be thrown when the form is no longer opened.
			}
		}

		#endregion

		#endregion


		#region Icons

		/// <summary>
		/// Sets the thumbnail bitmap for this item in the specified system imagelist.
		/// </summary>
		protected void InvokeSetThumbnailImage(ImageList imageList, Bitmap bitmap, ShellBrowser shellBrowser)
		{
			if (ListView == null) return;
			if (!ListView.IsHandleCreated) return;
			if (ListView.Disposing) return;
			if (ListView.InvokeRequired)
			{
				try
				{
					ListView.Invoke(new SetThumbnailBitmapHandler(SetThumbnailBitmap),
						new object[] { imageList, bitmap, shellBrowser });
				}
				catch (NullReferenceException)
				{
					// might be thrown, when the form has been created, but it has not been made visible - 
					// we simply return spuriously:
					if (bitmap != null) bitmap.Dispose();
				}
				catch (InvalidOperationException)
				{
					// Might be thrown when the form is no longer opened:
					if ((ListView == null) || ListView.Disposing || (!ListView.IsHandleCreated))
					{
						if (bitmap != null) bitmap.Dispose();
					}
				}
			}
			else
			{
				SetThumbnailBitmap(imageList, bitmap, shellBrowser);
			}
		}
		#endregion

		#region SetThumbnailBitmap
		/// <summary>
		/// Internal method called by <see cref="InvokeSetThumbnailImage"/> to set the thumbnail bitmap
		/// for this item in the specified system imagelist.
		/// </summary>
		protected void SetThumbnailBitmap(ImageList imageList, Bitmap bitmap, ShellBrowser shellBrowser)
		{
			if (imageList == null)
				return;

			if (imageList.Images == null)
				return;

			bool fcancel = false;
			// Remove LargeImageList (since its removal will cause it to be recreated from the Imagelist located at the
			// control. See Bug# 1 Tracker ID: 1755678
			if ((ShellListView != null) && (ShellListView.LargeImageList == imageList))
			{
				ShellListView.LargeImageList = null;
				fcancel = true;
			}

			{
				int x;
				try
				{
					x = imageList.Images.Add(bitmap, Color.Transparent);

					SetImageIndex(x);
				}
				finally
				{
					// Reassign LargeImageList, when necessary:
					if (fcancel)
					{
						ShellListView.LargeImageList = imageList;
					}
				}
			}

			if ((shellBrowser == null) || (!(ListView is CysarenBaseShellListView)))
				return;

			// WorkItemTag is passed along with the work so that queued items belonging to this
			// list view can be identified.
			int workWaitTimeout = ((CysarenBaseShellListView)ListView).WorkItemTag;
			shellBrowser.GetThumbnailBitmap(imageList.ImageSize,
				new GetThumbnailCallback(GetThumbnailCallback), imageList, workWaitTimeout);
		}
		#endregion

		#region GetThumbnailCallback
		/// <summary>
		/// Called when the thumbnail bitmap has been extracted from the <see cref="ItemIdList"/> of this item.
		/// </summary>
		protected void GetThumbnailCallback(Image pThumbnail, Bitmap pBitmapSource, object pState)
		{
			if (pThumbnail == null) return;
			if (ListView == null) return;
			if (!ListView.IsHandleCreated) return;
			if ((ListView.Disposing) || (ListView.IsDisposed)) return;

			ImageList imageList = pState as ImageList;


			MethodInvoker methodInvoker = delegate
			{
				SystemImageListHelper.ReplaceIconByThumbnail(imageList, ImageIndex, pThumbnail, pBitmapSource);
				ReapplyImageIndex();
			};

			// Failed means the list view could not run the delegate, so this method still owns
			// both bitmaps and disposes them. NotRequired means the caller is already on the UI
			// thread and runs the delegate inline.
			ItemState2 invokeResult = ControlInvoker.ControlInvokeRequired(ListView, methodInvoker, new object[0]);

			if (invokeResult == ItemState2.Failed)
			{
				if (pThumbnail != null)
					pThumbnail.Dispose();

				if (pBitmapSource != null)
					pBitmapSource.Dispose();
				return;
			}

			if (invokeResult == ItemState2.NotRequired)
			{
				methodInvoker();
			}
		}
		#endregion

		#region ReapplyImageIndex


		/// <summary>
		/// Refreshes the index of the image list (really sets the ImageIndex property of the item to its actual value).
		/// </summary>
		internal void ReapplyImageIndex()
		{
			int index = ImageIndex;

			// Setting -1 first forces a real change; assigning the same index again might not
			// redraw the replaced thumbnail.
			SetImageIndex(-1);
			SetImageIndex(index);
		}
		#endregion


		#region Internal Helper Stuff

		#region SetImageIndex

		/// <summary>
		/// Sets the image index of the item to the specified value.
		/// </summary>
		protected void SetImageIndex(int imageIndex)
		{
			ImageIndex = imageIndex;
		}

		/// <summary>
		/// Server side code for <see cref="InvokeSetOverlayIndex"/>
		/// </summary>
		/// <param name="p">The index of the overlay icon.</param>
		private void DeferredSetOverlayIndex(int p)
		{
			if (p < 0)
			{
				OverlayImage = -1;
				return;
			}
			OverlayImage = p;
		}


		/// <summary>
		/// Server side code for <see cref="InvokeSetCut"/>
		/// </summary>
		/// <param name="p">True when the item shall be marked as a cut item.</param>
		private void DeferredSetCut(bool p)
		{
			Cut = p;
		}
		#endregion


		#region InvokeSetImageIndex

		/// <summary>
		/// Sets the image index of the item to the specified value asynchronously (client side code).
		/// </summary>
		protected void InvokeSetImageIndex(int imageIndex)
		{
			if (ListView == null)
				return;

			if ((!ListView.IsHandleCreated) || ListView.Disposing) return;

			if (ListView.InvokeRequired)
			{
				ListView.BeginInvoke(new IntSetter(SetImageIndex), new object[] { imageIndex });
			}
			else
			{
				SetImageIndex(imageIndex);
			}
		}
		#endregion

		#region InvokeSetOverlayIndex

		/// <summary>
		/// Shortcut method to set the overlay index for this item asynchronously.
		/// </summary>
		/// <param name="imageIndex"></param>
		protected void InvokeSetOverlayIndex(int imageIndex)
		{
			if (ControlInvoker.ControlInvokeMethod(ListView, new IntSetter(DeferredSetOverlayIndex), new object[] { imageIndex } ) == ItemState2.NotRequired)
			{
				DeferredSetOverlayIndex(imageIndex);
			}
		}
		#endregion

		#region InvokeSetCut

		/// <summary>
		/// Shortcut method to set Cut Item State for this item asynchronously.
		/// </summary>
		/// <param name="cut"></param>
		protected void InvokeSetCut(bool cut)
		{
			// When no marshalling is needed, ControlInvokeMethod has not run the delegate, so it
			// is called directly here.
			if (ControlInvoker.ControlInvokeMethod(ListView, new BoolSetter(DeferredSetCut), new object[] { cut})  == ItemState2.NotRequired)
			{
				DeferredSetCut(cut);
			}
		}

		#endregion
		#endregion

		#region CompleteDetails

		/// <summary>
		/// Completes the details of this ShellListBaseItem (if the item has not been insert into the ListView yet, an exception is thrown).
		/// </summary>
		public void CompleteDetails()
		{
			CysarenBaseShellListView shellListView = ListView as CysarenBaseShellListView;
			if (shellListView != null)
			{
				CompleteDetails(shellListView);
			}
			else
			{
				// An item not yet in a list view has no CysarenBaseShellListView to complete against,
				// so this overload throws instead of doing nothing.
				throw new InvalidOperationException("Cannot complete the details for a ListViewItem that has not been added to the ListView yet. Consider using the method CompleteDetails(ListView) instead.");
			}
		}
		#endregion


		internal void ApplyStateAsync(ListView pListView, ApplyStateArgs pItemState)
		{
			if (pListView == null) 
				throw new ArgumentNullException("listView");

			if (pListView.Disposing) return;
			if (pListView.IsDisposed) return;
			if (pListView.InvokeRequired)
			{
				// The handle is checked only on the marshalled path: BeginInvoke needs a created
				// handle, while a direct call on the owning thread does not.
				if ((!pListView.IsHandleCreated) || pListView.Disposing
					|| pListView.IsDisposed)
				{
					return;
				}
				pListView.BeginInvoke(new ApplyStateHandler(DoSetItemState), new object[] { pListView, pItemState });
			}
			else
			{
				DoSetItemState(pListView, pItemState);
			}
		}
		/// <summary>
		/// Called by <see cref="ApplyStateAsync"/>, this method makes sure it is called on the correct thread.
		/// </summary>
		private void DoSetItemState(ListView pListView, ApplyStateArgs pItemState)
		{
			bool cut = pItemState.Cut;
			Cut = cut;
			if (pItemState.ImageIndex >= 0)
			{
				SetImageIndex(pItemState.ImageIndex);
			}
			if (pItemState.OverlayIndex >= 0)
			{
				DeferredSetOverlayIndex(pItemState.OverlayIndex);
			}
		}
	}
}
