/*
 * Represents one shell item as a WinForms tree node, identified by an absolute item ID list, with
 * its folder, enumerable, loaded, marked, cut and browser-created bits packed into one HeaderFlags
 * field. Icon and check-state updates may arrive from worker threads. SetIcon and
 * __SetCheckStateCrossThread re-post themselves to the UI thread with BeginInvoke and ignore
 * exceptions raised while the tree is being torn down. The check state is kept in StateImageIndex,
 * mirrored into the connector's selection list, and spread to ancestors and descendants through
 * RefreshCheckState. Overlay, cut and drop-highlight visuals are set by sending TreeView messages
 * directly to the native control.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Windows.Forms;
using Cysaren.Shell.IO;
using IDataObject = System.Runtime.InteropServices.ComTypes.IDataObject;

namespace Cysaren.Shell
{
	public partial class ShellTreeNode : TreeNode, IShellItem, ICysarenShellItemVisuals, ICysarenShellItemOperations
	{
		/// <summary>
		/// Written only through the AbsoluteItemIdList setter, which keeps lastPart in step with
		/// it.
		/// </summary>
		private ItemIdList absoluteItemIdList;
		private ItemIdList lastPart;
		private bool refreshPending;
		/// <summary>
		/// Bit set read and written through GetFlag and SetFlag; several boolean properties share
		/// it.
		/// </summary>
		private HeaderFlags flags;
		private ShellBrowser browser;
		private bool isEnabled = true;

		internal bool GetFlag(HeaderFlags flag)
		{
			// True when any bit of the mask is set, so with flags = Folder|Loaded, GetFlag(Loaded)
			// is true and GetFlag(Cut) is false.
			return ((int)this.flags & (int)flag) > 0;
		}

		internal void SetFlag(HeaderFlags flag, bool value)
		{
			// ORs the bits in or masks them out and leaves every other flag bit untouched.
			if (value) { this.flags |= flag; }
			else { this.flags &= ~flag; }
		}

		// ===========================================================================
		#region Event-Handlers

		private void __BeginInvoke__PerformSort()
		{
			// Runs on the UI thread after UpdatePath: collapsing and doing a recursive refresh
			// reload this node under its new ID list, and the parent re-sort then moves the node
			// into place under its new name.
			if (this.TreeView != null)
			{
				this.Collapse();
				this.Refresh(/* recursive */true);
			}
			if (this.Parent != null) { this.Parent.Sort(); }
		}

		#region Icon Handling

		/// <summary>
		/// Captures the SetIcon arguments so the call can be replayed on the UI thread; Apply calls
		/// SetIcon again, and there InvokeRequired is false.
		/// </summary>
		private sealed class IconUpdate
		{
			public ShellTreeNode node;
			public int iconIndex;
			public bool overlay;

			internal void Apply()
			{
				this.node.SetIcon(this.iconIndex, this.overlay);
			}
		}

		/// <summary>
		/// Assigns an icon to this TreeNode
		/// </summary>
		/// <param name="iconIndex">Icon list index</param>
		public void SetIcon(int iconIndex, bool overlay)
		{
			var ii = new IconUpdate();
			ii.node = this;
			ii.iconIndex = iconIndex;
			ii.overlay = overlay;

			try
			{
				// If the tree is missing, has no handle or is being disposed, the update is
				// dropped without notice.
				if (this.TreeView == null) { return; }
				if (!this.TreeView.IsHandleCreated) { return; }
				if (this.TreeView.Disposing) { return; }
				if (this.TreeView.IsDisposed) { return; }
				if (this.TreeView.InvokeRequired == true)
				{  // If called from a different thread, we must use the Invoke method to marshal the call to the proper thread.
					this.TreeView.BeginInvoke(new MethodInvoker(ii.Apply));
					return;
				}

				// For the primary icon, every negative index is folded to -1, so -5 becomes -1;
				// overlay indexes pass through unchanged.
				if(!ii.overlay)
				{
					if(ii.iconIndex <= -1) { ii.iconIndex = -1; }
				}

				// i.e. Set Overlay Icon
				if(ii.overlay)
				{
					// Skipping unchanged values avoids sending a native message for no effect.
					if (this.OverlayImage != ii.iconIndex)
					{
						this.OverlayImage = ii.iconIndex;
					}
				}
				// i.e Set the Default(primary) Icon
				else
				{
					if (this.ImageIndex != ii.iconIndex)
					{
						// The selected image is set as well, so the icon stays the same when the
						// node is selected.
						this.SelectedImageIndex = ii.iconIndex;
						this.ImageIndex = ii.iconIndex;
					}
				}
			}
			catch(System.ComponentModel.InvalidAsynchronousStateException)
			{
			}
			catch(InvalidOperationException)
			{
			}
			catch(NullReferenceException)
			{
			}
		}

		Int32 _overlayImage;
		public Int32 OverlayImage
		{ get { return _overlayImage; }
			// Stores the index, then sends a set-item message that changes only the overlay bits
			// of the item state.
			set
			{
				this._overlayImage = value;
				ShellMessageData tvi = new ShellMessageData();
				try
				{
					// If reading the handle throws NullReferenceException, the setter returns
					// without sending; the stored value is kept.
					tvi.hItem = this.Handle;
				}
				catch (System.NullReferenceException)
				{
					return;
				}
				tvi.mask = ItemMask.State;
				tvi.stateMask = ShellMessage.OverlayMask;
				// The index is shifted up by one before it is converted, so OverlayImage -1 gives
				// mask index 0 and OverlayImage 0 gives index 1.
				tvi.state = NativeMenuMethods.IndexToOverlayMask(this._overlayImage + 1);
				NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SetItem, (IntPtr)this.Index, ref tvi);
			}
		}

		/// <summary>
		/// Writes only the state bits selected by stateMask on the native item; the Cut property
		/// uses it.
		/// </summary>
		private void SetItemState(ShellMessage stateMask, int state)
		{
			ShellMessageData tvi = new ShellMessageData();
			tvi.hItem = this.Handle;
			tvi.mask = ItemMask.State;
			tvi.stateMask = stateMask;
			tvi.state = state;
			NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SetItem, (IntPtr)this.Index, ref tvi);
		}

		/// <summary>
		/// Called by RefreshCheckState for marked nodes and for nodes without a valid ID list.
		/// StateImageIndex -1 is the value that CheckState and RefreshCheckState treat as having no
		/// check state yet.
		/// </summary>
		internal void ResetVisualStyle()
		{
			if (OSVersion.IsVistaOrLater && Application.RenderWithVisualStyles)
			{
				ItemState2 tvi = new ItemState2();
				tvi.hItem = this.Handle;
				tvi.mask = ItemMask.StateEx;
				tvi.stateEx = 2;
				NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SetItem, (IntPtr)this.Index, ref tvi);
			}
			this.ImageIndex = -2;
			this.SelectedImageIndex = -2;
			this.StateImageIndex = -1;
		}

		#endregion

		#endregion

		// ===========================================================================


		#region Construction / Destruction

		/// <summary>Initializes a new instance of this class</summary>
		public ShellTreeNode(ItemIdList p_AbsoluteItemIdList, String p_Text, ShellTreeNode p_Parent, Boolean p_IsFolder, Boolean p_IsEnumerable)
			: base(p_Text)
		{
			// Set the type of this node
			this.AbsoluteItemIdList = p_AbsoluteItemIdList;
			// The flags are set through their properties before the node joins its parent. A null
			// parent leaves the node detached for the caller to add.
			this.IsFolder = p_IsFolder;

			// Set information about this Node
			this.IsEnumerable = p_IsEnumerable;

			// Set parent node
			if (p_Parent != null) { p_Parent.Nodes.Add(this); }

		}

		/// <summary>Initializes a new instance of this class</summary>
		public ShellTreeNode(ItemIdList p_AbsoluteItemIdList, String p_Text, ShellTreeNode p_Parent, Boolean p_IsFolder) : this(p_AbsoluteItemIdList, p_Text, p_Parent, p_IsFolder, /* Enumerable */ true) { }

		public void Refresh(Boolean p_Recursive) { this.TreeView.RefreshNode(this, p_Recursive); }

		/// <summary>
		/// Returns at once without an ID list. Otherwise a temporary browser cloned from the tree's
		/// worker browser is pointed at this node, details are completed synchronously, and the
		/// browser is then disposed.
		/// </summary>
		internal void LoadDetails()
		{
			if (this.AbsoluteItemIdList == null) { return; }

			using (ShellBrowser tmpPIDL = new ShellBrowser(this.TreeView.workerShellBrowser))
			{
				tmpPIDL.AbsoluteItemIdList = this.AbsoluteItemIdList;
				this.TreeView.CompleteDetails(this, /* backgroundProcess */ false, /* ShellCT */ tmpPIDL);
			}
		}

		internal void UpdatePath(ItemIdList p_AbsoluteItemIdList)
		{
			this.AbsoluteItemIdList = p_AbsoluteItemIdList;
			// The re-sort is queued instead of run inline, so it happens after the current handler
			// returns.
			this.TreeView.BeginInvoke(new MethodInvoker(__BeginInvoke__PerformSort));
		}

		protected internal Boolean Rename(String p_NewName, Boolean p_invokeLater)
		{
			// Returns false right away for an invalid ID list.
			if (this.AbsoluteItemIdList.IsInvalid == true) { return false; }

			using (ShellBrowser scTemp = new ShellBrowser(this.AbsoluteItemIdList))
			{
				bool rvSuccess;

				bool originalPerformOpenActionAfterNavigation = this.TreeView.PerformOpenActionAfterNavigation;
				// PerformOpenActionAfterNavigation is forced to true during the rename, and the
				// finally block restores the caller's value even if the rename throws.
				this.TreeView.PerformOpenActionAfterNavigation = true;

				try
				{
					scTemp.ShowErrorMessages = true;
					// Text takes whatever name RenameSelectedItem returns, whether or not the
					// rename succeeded.
					Text = scTemp.RenameSelectedItem(p_NewName, out rvSuccess);

					if (rvSuccess != false)
					{
						// On success the node adopts the browser's ID list and a re-sort is
						// queued.
						UpdatePath(scTemp.AbsoluteItemIdList);
					}

					return rvSuccess;
				}
				finally { this.TreeView.PerformOpenActionAfterNavigation = originalPerformOpenActionAfterNavigation; }
			}
		}

		/// <summary>
		/// Renames the node
		/// </summary>
		public Boolean Rename(String p_NewName) { return this.Rename(p_NewName, /* p_invokeLater */ false); }

		public Boolean CreateFolder(String p_FolderName)
		{
			// Only folders accept new subfolders; the folder path is the shell path of this node
			// joined with the given name.
			if (this.IsFolder == false) { return false; }
			if (ShellDragHelper.NativeDragDrop.ExecuteShellSafely(ShellPathHelper.Combine(this.FullPath, p_FolderName), this.TreeView.ShowErrorMessages) == false) { return false; }

			// A placeholder child makes an empty node show an expander; existing children are left
			// alone.
			if (this.Nodes.Count == 0) { this.Nodes.Add(new PlaceholderNode()); }
			return true;
		}

		#region Mark Node As Checked, OR NOT
		/// <summary>
		/// Checked becomes UnChecked, and UnChecked or Grayed becomes Checked; any other state is
		/// left as it is. Nothing happens without checkboxes or a shell control connector.
		/// </summary>
		public void InvertCheckState()
		{
			if (this.TreeView == null) { return; }

			CheckState PreviousState;

			if (this.TreeView.CheckBoxes == false) { return; }

			ShellControlConnector scc = this.TreeView.ShellControlConnector;
			if (scc == null) { return; }

			PreviousState = this.CheckState;
			if (PreviousState == CheckState.Checked) { this.CheckState = CheckState.UnChecked; }
			else if (PreviousState == CheckState.UnChecked || PreviousState == CheckState.Grayed)
			{
				// Set current state to Checked
				this.CheckState = CheckState.Checked;
			}
		}

		/// <summary>
		/// For an unmarked node with a valid ID list and an assigned icon (ImageIndex &gt; -1), a
		/// StateImageIndex of -1 is seeded to 0 and the real state is looked up on the tree's
		/// worker pool. Marked or invalid nodes are reset instead, and nodes without an icon are
		/// left alone.
		/// </summary>
		public void RefreshCheckState()
		{
			if (this.TreeView.CheckBoxes == false) { return; }
			ShellControlConnector scc = this.TreeView.ShellControlConnector; if (scc == null) { return; }

			if (this.IsMarked == false && this.AbsoluteItemIdList != null && this.AbsoluteItemIdList.IsInvalid == false)
			{
				if (this.ImageIndex > -1)
				{
					if (this.StateImageIndex == -1) { this.StateImageIndex = 0; }
					WorkerThreadPool.Instance.QueueUserWorkItem(new WaitCallback(this.QueryCheckState), null, this.TreeView.workerGroup);
				}
			}
			else { this.ResetVisualStyle(); }
		}

		/// <summary>
		/// Runs on a worker thread; it asks the selection list for this ID list's state and passes
		/// the answer to __SetCheckStateCrossThread, which moves the write onto the UI thread.
		/// </summary>
		private void QueryCheckState(Object state)
		{
			if(this.TreeView == null) { return; }

			if (this.TreeView.IsHandleCreated == false) { return; }
			if (this.TreeView.Disposing == true) { return; }
			if (this.TreeView.ShellControlConnector == null) { return; }
			if (this.TreeView.ShellControlConnector.SelectionList == null) { return; }

			CheckState FinalState = this.TreeView.ShellControlConnector.SelectionList.GetItemIdCheckState(this.AbsoluteItemIdList);

			this.__SetCheckStateCrossThread(FinalState);
		}

		private sealed class CheckStateUpdate
		{
			public ShellTreeNode node;
			public CheckState state;

			internal void Apply()
			{
				this.node.__SetCheckStateCrossThread(this.state);
			}
		}

		/// <summary>
		/// Stores the CheckState as its integer in StateImageIndex. Nodes whose ImageIndex is -1
		/// are skipped.
		/// </summary>
		private void __SetCheckStateCrossThread(CheckState state)
		{
			CheckStateUpdate update = new CheckStateUpdate();
			update.node = this;
			update.state = state;

			try
			{
				if (this.TreeView == null) { return; }
				if (this.TreeView.IsDisposed) { return; }
				if (this.TreeView.Disposing) { return; }

				if (this.TreeView.InvokeRequired)
				{
					this.TreeView.BeginInvoke(new MethodInvoker(update.Apply));
					return;
				}

				if (this.ImageIndex == -1) { return; }

				int previousState = this.StateImageIndex;
				this.StateImageIndex = (int)update.state;
				// The event fires only when the old index was a real state and differs: -1 to
				// Checked raises nothing, while Checked to UnChecked raises it with Checked as the
				// previous state.
				if (previousState >= 0 && previousState != (int)update.state)
				{
					this.TreeView.OnCheckStateChanged(this, (CheckState)previousState);
				}
			}
			catch (System.ComponentModel.InvalidAsynchronousStateException)
			{
			}
			catch (InvalidOperationException)
			{
			}
			catch (NullReferenceException)
			{
			}
		}

		public enum RefreshDirection : int { ASCEND = 0, DESCEND = 1, BOTH = 2 }

		/// <summary>
		/// This method is called to apply the recursive logic to get the Node State correct.
		/// </summary>
		public void RefreshCheckState(RefreshDirection refreshDirection)
		{
			if(this.TreeView == null) { return; }

			ShellControlConnector scc = this.TreeView.ShellControlConnector; if (scc == null) { return; }

			this.RefreshCheckState();
			switch (refreshDirection)
			{
				case RefreshDirection.ASCEND:
					if (this.Parent != null) { this.Parent.RefreshCheckState(RefreshDirection.ASCEND); }
					break;
				case RefreshDirection.DESCEND:
					foreach (TreeNode _tn in this.Nodes)
					{
						if (_tn is ShellTreeNode) { ((ShellTreeNode)_tn).RefreshCheckState(RefreshDirection.DESCEND); }
					}
					break;
				case RefreshDirection.BOTH:
					if (this.Parent != null) { this.Parent.RefreshCheckState(RefreshDirection.ASCEND); }
					foreach (TreeNode _tn in this.Nodes)
					{
						if (_tn is ShellTreeNode) { ((ShellTreeNode)_tn).RefreshCheckState(RefreshDirection.DESCEND); }
					}
					break;
			}
		}

		public new bool Checked
		{
			get { return this.CheckState == CheckState.Checked; }
			// Hides the base Checked; true maps to Checked and false to UnChecked, so Grayed reads
			// as false.
			set { this.CheckState = value ? CheckState.Checked : CheckState.UnChecked; }
		}

		public CheckState CheckState
		{
			get
			{
				// Off the UI thread the None write is only queued, so the cast below can still
				// give -1.
				if (this.StateImageIndex == -1) { this.__SetCheckStateCrossThread(CheckState.None); }
				return (CheckState)this.StateImageIndex;
			}
			set
			{
				// Equal values return early, which also stops the propagation below from running
				// again.
				if (this.StateImageIndex == (int)value) { return; }

				this.__SetCheckStateCrossThread(value);

				if (this.TreeView != null && this.TreeView.ShellControlConnector != null)
				{
					// Only Checked and UnChecked change the selection list; other states leave it
					// as it is.
					switch (value)
					{
						case CheckState.Checked:
							this.TreeView.ShellControlConnector.SelectionList.AddPathToSelection(this.FullPath);
							break;
						case CheckState.UnChecked:
							this.TreeView.ShellControlConnector.SelectionList.RemovePathFromSelection(this.FullPath);
							break;
					}
				}

				this.RefreshCheckState(RefreshDirection.BOTH);
			}
		}
		#endregion

		internal bool RefreshPending
		{
			get { return this.refreshPending; }
			set { this.refreshPending = value; }
		}

		internal bool IsLoaded
		{
			get { return this.GetFlag(HeaderFlags.Loaded); }
			set { this.SetFlag(HeaderFlags.Loaded, value); }
		}

		internal bool IsMarked
		{
			get { return this.GetFlag(HeaderFlags.Marked); }
			set { this.SetFlag(HeaderFlags.Marked, value); }
		}

		internal ShellBrowser Browser
		{
			get { return this.browser; }
			set { this.browser = value; }
		}

		/// <summary>
		/// Hides TreeNode.FullPath and returns the shell path of the ID list instead of the chain
		/// of labels.
		/// </summary>
		public new string FullPath
		{
			get { return this.AbsoluteItemIdList.Path; }
		}

		public new ShellTreeNode Parent
		{
			// A direct cast, so a parent that is not a ShellTreeNode throws InvalidCastException;
			// a root node gives null.
			get { return (ShellTreeNode)base.Parent; }
		}

		public bool IsFolder
		{
			get { return this.GetFlag(HeaderFlags.Folder); }
			internal set { this.SetFlag(HeaderFlags.Folder, value); }
		}

		public bool IsEnumerable
		{
			get { return this.GetFlag(HeaderFlags.Enumerable); }
			internal set { this.SetFlag(HeaderFlags.Enumerable, value); }
		}

		public bool HasChildren
		{
			get { return this.Nodes.Count > 0; }
			// True adds a placeholder only to an empty node and collapses it, so the next expand
			// reloads its children. False removes every child, real ones included.
			set
			{
				if (value)
				{
					if (this.Nodes.Count == 0)
					{
						this.Nodes.Add(new PlaceholderNode());
						if (this.IsExpanded) { this.Collapse(); }
					}
				}
				else { this.Nodes.Clear(); }
			}
		}

		public ItemIdList AbsoluteItemIdList
		{
			get { return this.absoluteItemIdList; }
			// A null value leaves the previously cached lastPart in place.
			private set
			{
				this.absoluteItemIdList = value;
				if (this.absoluteItemIdList != null) { this.lastPart = this.absoluteItemIdList.LastPart(); }
			}
		}

		internal ItemIdList LastPart
		{
			get { return this.lastPart; }
		}

		public ShellFolder SpecialFolder
		{
			get { return this.AbsoluteItemIdList.SpecialFolder; }
		}

		public new ShellTreeView TreeView
		{
			get { return (ShellTreeView)base.TreeView; }
		}

		public bool Cut
		{
			get { return this.GetFlag(HeaderFlags.Cut); }
			set
			{
				// Nothing changes when the value is the same or the node is not in a tree; in the
				// latter case the flag is not stored either.
				if (value == this.GetFlag(HeaderFlags.Cut)) { return; }
				if (this.TreeView == null) { return; }

				this.SetFlag(HeaderFlags.Cut, value);
				this.SetItemState(ShellMessage.Cut, value ? (int)ShellMessage.Cut : 0);
			}
		}

		internal bool DropHighlight
		{
			set
			{
				// The first highlight saves the current selection in the tree-wide
				// dropHighlightRestoreNode and clears any old drop highlight; later calls just
				// move the highlight to this node.
				if (value)
				{
					if (this.TreeView.dropHighlightRestoreNode == null)
					{
						this.TreeView.dropHighlightRestoreNode = this.TreeView.SelectedNode;
						NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SelectItem, ItemStateMask.DropHighlight, IntPtr.Zero);
					}
					NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SelectItem, ItemStateMask.DropHighlight, this.Handle);
				}
				else
				{
					// Clearing removes the highlight, reselects the saved node and forgets it,
					// ready for the next drag.
					NativeMenuMethods.MenuApi.SendMessage(this.TreeView.Handle, TreeViewMessage.SelectItem, ItemStateMask.DropHighlight, IntPtr.Zero);
					if (this.TreeView.dropHighlightRestoreNode != null)
					{
						this.TreeView.SelectedNode = this.TreeView.dropHighlightRestoreNode;
						this.TreeView.dropHighlightRestoreNode = null;
					}
				}
			}
		}

		internal bool IsEnabled
		{
			get { return this.isEnabled; }
			set { this.isEnabled = value; }
		}

		internal void ReleaseShellBrowser()
		{
			// Clears the flag and disposes and drops the node's own browser if it has one.
			this.SetFlag(HeaderFlags.BrowserCreated, false);
			if (this.browser != null)
			{
				this.browser.Dispose();
				this.browser = null;
			}
		}
		#endregion

		// ===========================================================================
		// ===========================================================================


		#region Data Transfer

		/// <summary>Returns this folder in an IDataObject object</summary>
		public IDataObject GetDataObject() 
		{
			 // The namespace root gives no data object.
			 if (this.AbsoluteItemIdList.IsRootOfNamespace == true) { return null; }

			 using (ShellBrowser scTemp = new ShellBrowser(this.AbsoluteItemIdList))
			 {
				// The browser is disposed after the call; a UI object that is not an IDataObject
				// comes back as null.
				return scTemp.GetUIObject(typeof(IDataObject)) as IDataObject;
			 }
		}

		public ShellTreeNode GetChildNode(String p_ChildNodeCaption)
		{
			System.Collections.IEnumerator IE = this.Nodes.GetEnumerator();
			// Children that are not a ShellTreeNode, such as a PlaceholderNode, are skipped. The
			// name match ignores case and uses the current culture.
			while (IE.MoveNext()) { ShellTreeNode cNode = IE.Current as ShellTreeNode; if (cNode != null && String.Equals(cNode.Text, p_ChildNodeCaption, StringComparison.CurrentCultureIgnoreCase)) { return cNode; } }

			return null;
		}

		internal IDropTarget GetSelectionData()
		{
			// Marked nodes and nodes without a valid ID list give null.
			if (this.IsMarked == true) { return null; }
			if (this.AbsoluteItemIdList == null || this.AbsoluteItemIdList.IsInvalid == true) { return null; }

			// Re-points the tree's shared worker browser at this node, which changes its ID list
			// for every other user of that browser.
			this.TreeView.workerShellBrowser.AbsoluteItemIdList = this.AbsoluteItemIdList;
			return this.TreeView.workerShellBrowser.GetDropTarget();
		}
		#endregion
	}
}
