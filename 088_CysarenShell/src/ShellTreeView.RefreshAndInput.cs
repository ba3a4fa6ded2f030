/*
 * Handles refresh and user input for the shell tree view: raising its events, refreshing nodes,
 * and mapping mouse buttons, keys and some window messages to shell commands, context menus and
 * history moves. Refresh requests go to FullRefresh, SmartRefresh or a check-state pass. Keyboard
 * and mouse handlers call the shared helpers ActivateSelected and InvokeCommandOnSelected. When a
 * ShellControlConnector is attached, it receives history moves and smart-refresh requests. The
 * appsMenuShownOnKeyDown flag links OnKeyDown and OnKeyUp so the Apps key opens one menu, not two.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Cysaren.Shell;

namespace Cysaren.Shell
{
    public partial class ShellTreeView : TreeView, IShellControl, IShellControlConnectorTarget, ISupportInitialize, ISupportInitializeNotification, IComparer, IShellCommandInvokable
    {
        /// <summary>
        /// Raises beforeInvokeCommandHandler with the same args object, so handlers can change it
        /// before the caller reads it back.
        /// </summary>
        internal void OnInvokeCommand(InvokeCommandEventArgs e)
        {
            if (beforeInvokeCommandHandler != null)
            {
                beforeInvokeCommandHandler(this, e);
            }
        }


        [Category("ShellBrowser")]
        [Description("This event is fired before a ShellTreeView executes a shell drop.")]
        public event EventHandler<BeforeShellDropEventArgs> BeforeShellDrop
        {
            // The accessors only change the private beforeShellDrop delegate, which
            // OnBeforeShellDrop invokes.
            add
            {
                beforeShellDrop += value;
            }
            remove
            {
                beforeShellDrop -= value;
            }
        }



        protected void OnBeforeShellDrop(BeforeShellDropEventArgs p_EventArgs)
        {
            if (beforeShellDrop != null)
            {
                beforeShellDrop(this, p_EventArgs);
            }
        }


        public virtual void Refresh(global::Cysaren.Shell.RefreshLevel pLevel)
        {
            Refresh(pLevel, null);
        }


        /// <summary>
        /// Only Full, Smart and Checkboxes are handled; any other level does nothing. pItemIdList
        /// is used only by the Checkboxes level.
        /// </summary>
        public void Refresh(global::Cysaren.Shell.RefreshLevel pLevel, ItemIdList pItemIdList)
        {
            switch (pLevel)
            {
                case global::Cysaren.Shell.RefreshLevel.Full:
                    FullRefresh();
                    break;
                case global::Cysaren.Shell.RefreshLevel.Smart:
                    SmartRefresh();
                    break;
                case global::Cysaren.Shell.RefreshLevel.Checkboxes:
                    // With a target id list, only that path is revisited with the Refresh action;
                    // without one, the check state of every node is recomputed.
                    if (pItemIdList != null)
                    {
                        GotoFolderIdList(pItemIdList, GotoFolderIdListAction.Refresh);
                    }
                    else
                    {
                        InvokeOnAllNodes(NodeCallbacks.Instance.RefreshChecks, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns quietly while initializing, when disabled, or before the window handle exists,
        /// so calls made during setup are dropped, not queued.
        /// </summary>
        public void FullRefresh()
        {
            if (IsInitializing)
            {
                return;
            }
            if (!base.Enabled)
            {
                return;
            }
            if (!base.IsHandleCreated)
            {
                return;
            }
            // Pending background work tagged with this control's InstanceHash is cancelled before
            // the nodes are rebuilt.
            WorkerThreadPool.Instance.TerminateWorkItemsForTag(InstanceHash);
            using (SetCursor setCursor = new SetCursor())
            {
                try
                {
                    base.BeginUpdate();

                    if (this.Nodes.Count == 0)
                    {
                        // We are not initialized yet. So let RootedAt do this for us!
                        this.RootedAt = this.RootedAt;
                    }
                    else
                    {
                        this.InvokeOnAllNodes(this.ExpandIfNeeded, null);
                    }
                }
                finally
                {
                    base.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Rebuilds the area around the selection and, when checkboxes matter, refreshes cut roots
        /// and ancestor check states, then restores the selected path.
        /// </summary>
        public void SmartRefresh()
        {
            base.BeginUpdate();

            // The path is saved before RefreshNode can replace nodes, so the selection can be
            // restored by path in the finally block even if a step throws.
            string oldSelectedPath = this.SelectedPath;
            try
            {
                ShellTreeNode selectedNode = this.SelectedNode;

                if (selectedNode != null)
                {
                    if (selectedNode.Parent != null)
                    {
                        // After this, selectedNode is the parent of the selection, or the
                        // selection itself when it is a root node.
                        selectedNode = selectedNode.Parent;
                    }
                    RefreshNode(selectedNode, true, false);
                }

                // This runs when automatic refresh is off, or whenever checkboxes are shown.
                if (!this.AutomaticRefresh || this.CheckBoxes)
                {
                    foreach (ShellTreeNode shellTreeNode in this.Nodes)
                    {
                        if (shellTreeNode.Cut)
                        {
                            RefreshNode(shellTreeNode, false, false);
                        }
                    }

                    if (selectedNode != null)
                    {
                        // selectedNode is already the parent here, so the node whose check state
                        // is refreshed upward is the selection's grandparent.
                        if (selectedNode.Parent != null)
                        {
                            selectedNode.Parent.RefreshCheckState(ShellTreeNode.RefreshDirection.ASCEND);
                        }
                    }
                }
            }
            finally
            {
                // An empty saved path means nothing was selected, so no selection is forced back.
                if (!string.IsNullOrEmpty(oldSelectedPath))
                {
                    this.SelectedPath = oldSelectedPath;
                }
                base.EndUpdate();
            }
        }

        public void OnFolderUpdated(UpdateFolderEventArgs p_UpdateFolderEventArgs)
        {
            if (folderUpdated != null)
            {
                folderUpdated(this, p_UpdateFolderEventArgs);
            }
        }



        internal void ScrollToLeft()
        {
            // WM_HSCROLL with SB_LEFT
            NativeMenuMethods.MenuApi.SendMessage(base.Handle, 276, (IntPtr)6, IntPtr.Zero);
        }

        private void OnOperationForPath(ShellOperation p_Operation, string p_Path, string p_Destination)
        {
            OnOperation(p_Operation, new PathCollection(p_Path), p_Destination);
        }


        private void OnOperationForPaths(ShellOperation p_Operation, StringCollection p_Paths, string p_Destination)
        {
            OnOperation(p_Operation, new PathCollection(p_Paths), p_Destination);
        }

        /// <summary>
        /// A null or empty path set returns before the event is raised, so handlers never see an
        /// empty operation.
        /// </summary>
        protected void OnOperation(ShellOperation p_Operation, PathCollection p_Paths, string p_Destination)
        {
            if (p_Paths == null)
            {
                return;
            }
            if (p_Paths.Count == 0)
            {
                return;
            }
            if (operationHandler != null)
            {
                operationHandler(this, new OperationEventArgs(this, p_Operation, p_Paths, p_Destination));
            }
            // Operations with bit 512 set in their value also report a path change for the
            // selected node and ask the connector to smart-refresh the other linked controls.
            if (((int)p_Operation & 512) > 0)
            {
                InformPathChanged(SelectedNode);
                if (ShellControlConnector != null)
                {
                    ShellControlConnector.SmartRefreshControls(this);
                }
            }
        }

        /// <summary>
        /// Only a selected node that cannot be enumerated is run with the Default command; for an
        /// enumerable node, nothing happens here.
        /// </summary>
        private void ActivateSelected()
        {
            if (SelectedNode == null)
            {
                return;
            }
            if (SelectedNode.IsEnumerable)
            {
                return;
            }
            InvokeCommandOnSelected(ShellCommand.Default);
        }


        #region Events

		protected override void OnDoubleClick(EventArgs e)
		{
			// The node under the cursor is read before the base handler runs. Activation then
			// happens only if that node is still the selected one after it.
			ShellTreeNode nodeAt = GetNodeAt(PointToClient(Control.MousePosition)) as ShellTreeNode;
			base.OnDoubleClick(e);
			if (nodeAt != null && nodeAt == SelectedNode)
			{
			    ActivateSelected();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			switch (e.Button)
			{
				case MouseButtons.Right:
					{
						if (!ShowContextMenu)
						{
							return;
						}
						ShellTreeNode nodeAt = GetNodeAt(e.X, e.Y) as ShellTreeNode;
						if (nodeAt != null)
						{
							// The shell menu takes priority. The ContextMenuStrip path selects the
							// clicked node first, so the menu acts on it.
							if (ShellContextMenu)
							{
							    ShowContextMenuForNode(nodeAt, e.Location);
							}
							else if (ContextMenuStrip != null)
							{
							    SelectedNode = nodeAt;
							    ContextMenuStrip.Show(PointToScreen(e.Location));
							}
						}
						break;
					}
				case MouseButtons.Left:
					{
						if (CheckBoxes)
						{
							ShellTreeNode node = (ShellTreeNode)GetNodeAt(e.X, e.Y);
							if (node == null)
							{
								return;
							}

							// Get the node's bounding rectangle.
							Rectangle nodeRect = node.Bounds;


							// Adjust the node bounds using the icon rectangle.
							nodeRect.X = nodeRect.X - systemImageList.ImageWidth - StateImageList.ImageSize.Width - 2;

							if (e.X >= nodeRect.X && e.X < nodeRect.X + StateImageList.ImageSize.Width)
							{
								node.InvertCheckState();
							}
						}
						break;
					}
				case MouseButtons.XButton1:
					{
						if (ShellControlConnector != null)
						{
						    ShellControlConnector.MoveInHistory(-1);
						}
						break;
					}
				case MouseButtons.XButton2:
					{
						if (ShellControlConnector != null)
						{
						    ShellControlConnector.MoveInHistory(1);
						}
						break;
					}
			}
			// ChangeInterval is reset to 0 after every mouse-up, whichever button was released.
			this.ChangeInterval = 0;
			base.OnMouseUp(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Apps:
					{
						// If OnKeyDown already showed a menu for this press, the flag is cleared
						// and no second menu is opened.
						if (appsMenuShownOnKeyDown)
						{
							appsMenuShownOnKeyDown = false;
							e.Handled = true;
							break;
						}
						if (SelectedNode != null)
						{
							if (ShowContextMenu)
							{
								Rectangle bounds = SelectedNode.Bounds;
								// When OnKeyDown showed nothing, the menu opens at the bottom-left
								// corner of the selected node's bounds.
								Point mLocation = new Point(bounds.X, bounds.Y);
								mLocation.Y += bounds.Height;
								DisplayContextMenu(mLocation);
								e.Handled = true;
							}
						}
						break;
					}
				case Keys.F2:
					{
						if (!LabelEdit)
						{
							break;
						}
						if (SelectedNode != null)
						{
							CysarenItemIdListCollection shellLists = new CysarenItemIdListCollection();
							shellLists.Add(SelectedNode.AbsoluteItemIdList);
							// Rename goes through the before-command event with the node's
							// absolute id list, and a handler can cancel it to block label
							// editing.
							BeforeShellCommandEventArgs eArgs = new BeforeShellCommandEventArgs(ShellCommand.Rename, shellLists);
							OnBeforeInvokeCommand(eArgs);
							if (!eArgs.Cancel)
							{
								this.SelectedNode.BeginEdit();
							}
						}
						break;
					}
			}
			base.OnKeyUp(e);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			// Message 20 is swallowed: Msg is set to 0 and the base handler never sees it.
			if (msg == 20)
			{
				m.Msg = 0;
				return;
			}
			switch (m.Msg)
			{
				case 2:
				case 11:
				{
					// contextMenuPending stays true only while the base handler processes messages
					// 2 and 11, and is cleared afterwards.
					this.contextMenuPending = true;
					base.WndProc(ref m);
					this.contextMenuPending = false;
					return;
				}
				default:
				{
					base.WndProc(ref m);
					break;
				}
			}
		}

		private bool appsMenuShownOnKeyDown;

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Keys start out as handled, and branches that ignore a key reset Handled. Delete, F5
			// and Enter therefore always count as handled, and Up and Down never do.
			e.Handled = true;
			switch (e.KeyCode)
			{
                default:
				{
					e.Handled = false;
					break;
				}
				case Keys.Space:
				{
					if (CheckBoxes)
					{
						// The space-bar toggle needs both checkboxes and an attached connector,
						// unlike the mouse toggle, which needs only checkboxes.
						if (this.ShellControlConnector != null)
						{
							ShellTreeNode selectedNode = SelectedNode;
							if (selectedNode != null)
							{
							    selectedNode.InvertCheckState();
							}
						}
					}
					break;
				}
				case Keys.Left:
				{
					if (e.Alt && this.ShellControlConnector != null)
					{
						this.ShellControlConnector.MoveInHistory(-1);
					}
					else
					{
						e.Handled = false;
					}
					break;
				}
				case Keys.Right:
				{
					if (e.Alt && this.ShellControlConnector != null)
					{
						this.ShellControlConnector.MoveInHistory(1);
					}
					else
					{
						e.Handled = false;
					}
					break;
				}
				case Keys.Delete:
				{
				    InvokeCommandOnSelected(ShellCommand.Delete);
					break;
				}
				case Keys.X:
				{
					if (e.Control)
					{
						InvokeCommandOnSelected(ShellCommand.Cut);
					}
					else
					{
						e.Handled = false;
					}
					break;
				}
				case Keys.C:
				{
					if (e.Control)
					{
						InvokeCommandOnSelected(ShellCommand.Copy);
					}
					else
					{
						e.Handled = false;
					}
					break;
				}
				case Keys.F5:
				{
				    FullRefresh();
					break;
				}
				case Keys.V:
				{
					if (e.Control)
					{
						InvokeCommandOnSelected(ShellCommand.Paste);
					}
					else
					{
						e.Handled = false;
					}
					break;
				}
				case Keys.Down:
				case Keys.Up:
				{
					e.Handled = false;
					break;
				}
				case Keys.Enter:
				{
				    ActivateSelected();
					break;
				}
				case Keys.Apps:
				{
					// Handled follows ShowContextMenu even when no menu ends up shown. The flag is
					// set only when a menu actually opened.
					e.Handled = ShowContextMenu;
					if (ShowContextMenu && SelectedNode != null)
					{
						if (ShellContextMenu)
						{
						    ShowContextMenuForNode(SelectedNode, new Point(SelectedNode.Bounds.X, SelectedNode.Bounds.Y));
						    appsMenuShownOnKeyDown = true;
						}
						else if (ContextMenuStrip != null)
						{
						    ContextMenuStrip.Show(PointToScreen(new Point(SelectedNode.Bounds.X, SelectedNode.Bounds.Y)));
						    appsMenuShownOnKeyDown = true;
						}
					}
					break;
				}
			}
			// Handled keys also set SuppressKeyPress, so they raise no KeyPress event.
			e.SuppressKeyPress = e.Handled;
			base.OnKeyDown(e);
		}

		#endregion Events

		


		public void FolderChanged(ItemIdList p_ItemIdList)
		{
			// The suppression check runs before the null check, so a null id list is silently
			// ignored while changes are suppressed.
			if (this.fileChangeSuppressed)
			{
				return;
			}
			if (p_ItemIdList == null)
			{
				throw new ArgumentNullException("p_ItemIdList");
			}
			if (SelectedNode != null)
			{
				// A change for the folder that is already selected is ignored; any other folder is
				// navigated to.
				if (p_ItemIdList.Equals(SelectedNode.AbsoluteItemIdList))
				{
					return;
				}
			}
			GotoFolderIdList(p_ItemIdList);
		}
    }
}
