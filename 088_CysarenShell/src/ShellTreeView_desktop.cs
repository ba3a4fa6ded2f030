using System.Runtime.CompilerServices;

namespace Cysaren.Shell
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections.Generic;
	using System.Threading;

	public partial class ShellTreeView : TreeView, IShellControl, IShellControlConnectorTarget, ISupportInitialize, ISupportInitializeNotification, System.Collections.IComparer, IShellCommandInvokable
	{
		#region Private methods
		// Refreshes a node with its current shell data
		protected void RefreshNode(ShellTreeNode p_Node, bool p_Recursive, bool p_FullRefresh)
		{
			if (p_Node == null)
				throw new ArgumentNullException("p_Node");
			bool isChange = false;

			ShellBrowser browser = new ShellBrowser(this.browser);

			try
			{
				browser.AbsoluteItemIdList = p_Node.AbsoluteItemIdList;
				// The Desktop node is never checked for validity or removed. It goes straight to
				// the child comparison.
				if (!p_Node.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.Desktop))
				{
					if (!browser.CheckIfValid(false))
					{
						p_Node.Remove();
						return;
					}
					CompleteDetails(p_Node, p_FullRefresh, browser);
					// A collapsed node keeps no children. It is cleared, and HasChildren is set
					// again afterwards so the expand button stays and the children reload on the
					// next expand.
					if (!p_Node.IsExpanded)
					{
						if (p_Node.HasChildren)
						{
							p_Node.Nodes.Clear();
							p_Node.HasChildren = true;
						}
						return;
					}
					// Ordinary folders and folders with more than 500 children are reloaded whole
					// by FillFolder. Only special folders with up to 500 children are compared
					// item by item.
					if (p_Node.Nodes.Count > 500 || p_Node.SpecialFolder == ShellFolder.None)
					{
						FillFolder(p_Node);
						return;
					}

					browser.BrowseObject();
				}

				// For all currently known nodes, mark them as outdated
				foreach (TreeNode treeNode in p_Node.Nodes)
				{
					ShellTreeNode knownNode = treeNode as ShellTreeNode;
					if (knownNode != null)
						knownNode.IsEnabled = false;
				}

				// For all currently actual nodes, ...
				try
				{
					while (browser.Next())
					{
						if (!ShowOptionsShouldShow(browser))
							continue;

						// Check if it exists among the known nodes
						ShellTreeNode newNode = FindChildNode(p_Node, browser.AbsoluteItemIdList, browser);

						if (newNode != null)
						{
							// If it's a virtual folder, we might update the name, as it might have changed
							if (browser.FolderIdList.IsSpecialFolder(ShellFolder.MyComputer))
							{
								// If the name we figured out before and the name now is not equal
								string s = browser.GetShellObjectName();
								if (!s.Equals(newNode.Text, StringComparison.OrdinalIgnoreCase))
									// Update the name
									newNode.Text = s;
							}

							// Pass through the OnAdd-method so that the application can override anything important
							if (OnAddTreeNode(newNode))
							{
								// Notify that it still exists
								newNode.IsEnabled = true;
								newNode.IsLoaded = false;
								// Update whether it can be expanded
								newNode.HasChildren = ShowFiles && browser.IsFolder ? true : browser.HasSubFolders;
							}
						}
						else if (!IsEditing)
						{
							// If the item is NEW, we must add it to the tree
							AddShellItem(p_Node, browser);
							isChange = true;
						}
					}
				}
				catch (SystemException)
				{
				}

				// If this was the selected node, ensure that it still is after the refresh
				if (SelectedNode != null)
					if (!SelectedNode.IsEnabled)
						if (!SelectedNode.IsLoaded)
							if (SelectedNode.Parent != null)
							{
								// If the parent is still valid, set it is as the new selected node
								SelectedNode = SelectedNode.Parent;
								SelectedNode.Expand();
							}

				// For all nodes
				for (int i = 0; i < p_Node.Nodes.Count; i++)
				{
					// Skip placeholder nodes
					if (p_Node.Nodes[i] == null || p_Node.Nodes[i] is BasicTreeNode)
						continue;
					ShellTreeNode currentShellTreeNode = p_Node.Nodes[i] as ShellTreeNode;

					// If it has not been refreshed, it doesn't exist
					if (!currentShellTreeNode.IsEnabled && !currentShellTreeNode.IsLoaded)
					{
						// RemoveAt shifts the later nodes down, so the index is stepped back to
						// avoid skipping one.
						p_Node.Nodes.RemoveAt(i);
						i--;
						isChange = true;
					}
					else if (p_Recursive)
						// And recurse according to the settings
						RefreshNode(currentShellTreeNode, p_Recursive, p_FullRefresh);
				}

				// The nodes are only sorted again when nodes were added or removed. A rename alone
				// keeps the order.
				if (isChange)
				{
					// If changes has been made, resort the nodes
					p_Node.Sort();
				}
			}
			finally
			{
				if (browser != null)
					((IDisposable)browser).Dispose();
			}
		}

		private void InitializeRefreshTimer()
		{
		}

		// Timer to handle timed refreshing
		private void OnRefreshTimerTick2(object sender, EventArgs e)
		{
			// After the fourth tick, collapseTimer is stopped and the count starts again.
			pendingOperationCount++;
			if (pendingOperationCount > 3)
			{
				collapseTimer.Stop();
				pendingOperationCount = 0;
			}

			ShellTreeNode removedNode = null;
			// The search does not force expansion, so the timer never expands the Network node
			// itself.
			ShellTreeNode node = this.FindNode(new ItemIdList(ShellFolder.Network), false, ref removedNode);
			if (node == null)
				return;
			if (this.IsDisposed)
				return;
			if (this.Disposing)
				return;
			try
			{
				RefreshNode(node, false, false);
				if (SelectedNode != null)
					SelectedNode.EnsureVisible();
			}
			catch (ObjectDisposedException)
			{ }
		}

		/// <summary>
		/// Set the system styles to the treeview.
		/// It sets the style inside the control, without updating defined properties.
		/// </summary>
		public void EnableSystemStyles()
		{
			if (ShellBrowserBase.IsVistaOrLater)
			{
				// base.ShowLines is used because the overriding setter ignores the value while
				// system styles are active.
				base.ShowLines = false;
				NativeThemeMethods.SetWindowTheme(this.Handle, "explorer", null);
			}
		}
		#endregion

		#region Implemented properties
		/// <summary>
		/// Set the icon size. True for LargeIcons, false for SmallIcons.
		/// </summary>
		[Category("ShellBrowser"), Description("Set the icon size. True for LargeIcons, false for SmallIcons."), DefaultValue(false), Browsable(true)]
		public bool LargeIcons
		{
			set
			{
				this.BeginUpdate();

				if (!value)
				{
					this.systemImageList.Size = SystemImageListSize.SmallIcons;
					// The indent grows with the icon size.
					this.Indent = 19;
				}
				else
				{
					this.systemImageList.Size = SystemImageListSize.LargeIcons;
					this.Indent = 35;
				}
				// The system image list is only attached after initialization, and only when no
				// other ImageList is set.
				if (IsInitialized && this.ImageList == null)
					this.systemImageList.SetSystemImageList(this);

				this.EndUpdate();
			}
			get
			{
				return this.systemImageList.Size == SystemImageListSize.LargeIcons;
			}
		}
		[Browsable(false), DefaultValue(false)]
		public new bool ShowLines
		{
			get
			{
				return base.ShowLines;
			}
			set
			{
				// With system styles on Vista or later, the value is ignored. In the designer, a
				// warning is shown only when turning lines on.
				if (UseSystemStyles && ShellBrowserBase.IsVistaOrLater)
				{
					if (value && DesignMode && base.ShowLines != value)
						MessageBox.Show(Resources.TreeViewShowLinesWarning);
					return;
				}

				// Set the value, when system styles are disabled or it does not matter
				base.ShowLines = value;
			}
		}
		#endregion

		protected internal ShellTreeNode FindNode(ItemIdList pItemIdList, bool pForceExpand)
		{
			ShellTreeNode notNeeded = null;
			return FindNode(pItemIdList, pForceExpand, ref notNeeded);
		}
		protected internal ShellTreeNode FindNode(ItemIdList pItemIdList, bool pForceExpand, ref ShellTreeNode pNearestParent)
		{
			ShellTreeNode bestFit = null;
			ShellTreeNode nearest = null;
			ShellTreeNode temp;

			ShellTreeNode node = this.RootNode;

			// The selected node's parent is searched first, because the target is often close to
			// the selection.
			temp = SelectedNode != null ? SelectedNode.Parent : null;
			if (temp != null)
			{
				bestFit = FindNode(temp, pItemIdList, pForceExpand, ref nearest);
				if (bestFit != null)
					return bestFit;
				if (nearest != null)
					pNearestParent = nearest;
			}
			while (node != null)
			{
				if (node == temp)
				{
					node = (ShellTreeNode)node.NextNode;
					continue;
				}
				// Make a search in this node
				bestFit = FindNode(node, pItemIdList, pForceExpand, ref nearest);
				// When an item has been found, return it at once
				if (bestFit != null)
					return bestFit;
				if (nearest != null)
				{
					// Use the node with the longest itemidlist
					if ((pNearestParent == null) || (pNearestParent.AbsoluteItemIdList.Count < nearest.AbsoluteItemIdList.Count))
						pNearestParent = nearest;
				}
				node = (ShellTreeNode)node.NextNode;
			}

			return bestFit;
		}

		protected internal ShellTreeNode FindNode(ShellTreeNode pStartNode, ItemIdList pItemIdList, bool pForceExpand, ref ShellTreeNode pNearestParent)
		{
			if (pItemIdList == null)
				throw new ArgumentNullException("p_ItemIdList");

			if (pItemIdList.IsInvalid)
				return null;
			if (pStartNode == null || pStartNode.AbsoluteItemIdList == null || pStartNode.AbsoluteItemIdList.IsInvalid)
				return null;

			// The Desktop id also matches the DesktopDirectory node.
			if (pStartNode.AbsoluteItemIdList.Equals(pItemIdList) || ((pItemIdList.SpecialFolder == ShellFolder.Desktop) && (pStartNode.SpecialFolder == ShellFolder.DesktopDirectory)))
				return pStartNode;

			if (!pStartNode.AbsoluteItemIdList.IsParentOf(pItemIdList))
			{
				// A Desktop id is also searched below My Computer, although My Computer is not its
				// parent.
				if ((pItemIdList.SpecialFolder != ShellFolder.Desktop) || (pStartNode.SpecialFolder != ShellFolder.MyComputer))
					return null;
			}

			// Recorded as nearest parent before the expand check, so callers learn the deepest
			// matching ancestor even when the search stops here.
			pNearestParent = pStartNode;

			if (!(pForceExpand || pStartNode.IsExpanded || pStartNode.RefreshPending))
				return null;

			if (!pStartNode.IsExpanded || pStartNode.RefreshPending)
			{
				pStartNode.HasChildren = true;
				pStartNode.Expand();
			}

			// Make a search in each child node. First come, first serve
			foreach (System.Windows.Forms.TreeNode node in pStartNode.Nodes)
			{
				// A placeholder child means the children are not loaded, so the search ends
				// without a match.
				if (node is BasicTreeNode)
					return null;
				ShellTreeNode found = FindNode((ShellTreeNode)node, pItemIdList, pForceExpand, ref pNearestParent);
				if (found != null)
					return found;
			}
			// None of the child nodes match the itemidlist
			return null;
		}

		protected bool GotoFolderIdList(ItemIdList p_ItemIdList)
		{
			return GotoFolderIdList(p_ItemIdList, ShellTreeView.GotoFolderIdListAction.Select);
		}

		#region Helper methods
		/// <summary>
		/// Only top-level nodes are visited. The delegate is not called on child nodes.
		/// </summary>
		private void InvokeOnAllNodes(ShellTreeView.NodeAction p_Delegate, object p_Parameter)
		{
			// For all top-level nodes
			ShellTreeNode node = RootNode;
			while (node != null)
			{
				// Call the delegate for the node
				p_Delegate(node, p_Parameter);
				node = (ShellTreeNode)node.NextNode;
			}
		}
		#endregion

		#region Event handlers
		internal void OnRenameItemSelected(object sender, EventArgs e)
		{
			if (this.dropTargetNode != null)
			{
				this.dropTargetNode.BeginEdit();
				return;
			}
			if (SelectedNode != null)
				SelectedNode.BeginEdit();
		}
		#endregion

		public string DisplayContextMenu(Point p)
		{
			return ShowContextMenuForNode(SelectedNode, p);
		}

		public string ShowContextMenuForNode(ShellTreeNode p_ShellTreeNode, Point p)
		{
			string verb;
			if (p_ShellTreeNode == null)
				throw new ArgumentNullException("p_ShellTreeNode");
			// Marked nodes, a disabled menu and the Desktop node show nothing and return an empty
			// verb.
			if (p_ShellTreeNode.IsMarked)
				return string.Empty;
			if (!ShowContextMenu)
				return string.Empty;
			if (p_ShellTreeNode.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.Desktop))
				return string.Empty;

			// Show the context menu for this node
			ShellBrowser browser = new ShellBrowser(this.browser);
			try
			{
				// While the menu is open, a rename from the menu edits this node instead of the
				// selected one.
				this.dropTargetNode = p_ShellTreeNode;

				if (LabelEdit)
					browser.RenameItemSelected += new EventHandler(OnRenameItemSelected);
				browser.AbsoluteItemIdList = p_ShellTreeNode.AbsoluteItemIdList;
				// ContextMenuStrip takes precedence over ContextMenu.
				verb = this.ContextMenuStrip != null ? browser.ShowContextMenu(this.PointToScreen(p), this.ContextMenuStrip, this) : browser.ShowContextMenu(this.PointToScreen(p), this.ContextMenu, this);
				this.dropTargetNode = null;
				browser.RenameItemSelected -= new EventHandler(OnRenameItemSelected);
			}
			finally
			{
				if (browser != null)
					((IDisposable)browser).Dispose();
			}
			return verb;
		}
	}
}
