/*
 * Handles shell verb invocation and drag-and-drop for the tree view. OnBeforeInvokeCommand and
 * OnAfterInvokeCommand run around each verb. The before step may redirect a pin and captures
 * clipboard files for paste. The after step reports operations to the handler and updates node
 * state. Selection changes flow from OnAfterSelect into InformPathChanged, which forwards the
 * folder or file to the connected control connector. As drag source OnItemDrag starts the drag,
 * while OnDragEnter and OnDragOver act as drop target; they share comDataObject, anchorNode,
 * currentDragNode, dropHandler and comDropTarget across calls.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Collections;
using Cysaren.Shell.Com;
using ComTypes=System.Runtime.InteropServices.ComTypes;

namespace Cysaren.Shell
{
	public partial class ShellTreeView : TreeView,
		IShellControl,
		IShellControlConnectorTarget,
		ISupportInitialize,
		ISupportInitializeNotification,
		IComparer,
		IShellCommandInvokable
	{

		#region IShellCommandInvokable

		/// <summary>
		/// Called before invoking a verb on one of my ShellCommandInvokables.
		/// </summary>
		/// <param name="e">Verb and list of paths upon which the verb is being executed.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnBeforeInvokeCommand( BeforeShellCommandEventArgs e )
		{
			// When the pin verb targets Quick Access itself while another folder is selected, the
			// selected node's item is pinned instead and the original invocation is cancelled.
			if( ShellCommand.IsPinToHome(e.Verb) )
			{
				if( e.Items[0].SpecialFolder == ShellFolder.QuickAccess )
				{
					if( null != SelectedNode && !SelectedNode.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.QuickAccess) )
					{
						using( ShellBrowser _ShellBrowser = new ShellBrowser() )
						{
							_ShellBrowser.AbsoluteItemIdList = SelectedNode.AbsoluteItemIdList;

							_ShellBrowser.InvokeCommandOnSelected( ShellCommand.PinToHome );
						}

						//do not invoke the other command!
						e.Cancel = true;
					}
				}
			}

			if (
				( null != operationHandler )
				&& (e.Verb == ShellCommand.Paste)
				)
			{
				// The clipboard file list is captured before the paste runs, so
				// OnAfterInvokeCommand can report these paths; it is filled only when an operation
				// handler exists, the same condition checked there.
				pasteFiles = new PathCollection();
				pasteFiles.Add(System.Windows.Forms.Clipboard.GetFileDropList());
			}			

			// Subscribers see the arguments after the pin check, so e.Cancel may already be true.
			if( null != beforeShellCommandHandler )
			{
				beforeShellCommandHandler( this, e );
			}
		}

		/// <summary>
		/// Called after invoking a verb on one of my ShellCommandInvokables.
		/// </summary>
		/// <param name="e">Verb and list of paths upon which the verb was executed.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void OnAfterInvokeCommand( ShellCommandEventArgs e )
		{
			// The state object carries this control and the arguments so copy reporting can run
			// later through BeginInvoke.
			AfterCommandState _State = new AfterCommandState();
			_State.Owner = this;
			_State.Args = e;

			if( null != operationHandler )
			{
				if( ShellCommand.IsDelete(e.Verb) )
				{
					// A delete reports both the Delete and Remove flags for every path, with no
					// target.
					OnOperation(ShellOperation.Delete | ShellOperation.Remove, e.Paths, null);
				}
				else if( ShellCommand.IsPaste(e.Verb) )
				{
					// A paste reports the files captured before the verb, with the first path of
					// the arguments as the target.
					OnOperation(ShellOperation.Add | ShellOperation.Paste, pasteFiles, e.Paths[0]);
				}
				else if( ShellCommand.IsCut(e.Verb) )
				{
					OnOperationForPath( ShellOperation.Cut, e.Paths[0], null );
				}
				else if (ShellCommand.IsCopy(e.Verb))
				{
					// Copy reporting is posted to the message loop instead of running inline.
					BeginInvoke(new MethodInvoker(_State.Execute));
				}
			}

			// Node updates: undelete refreshes the whole tree, a paste refreshes only the selected
			// folder, and a cut moves the cut mark.
			if( ShellCommand.IsUndelete(e.Verb) )
			{
				FullRefresh();
			}
			else if( ShellCommand.IsPaste(e.Verb) && SelectedNode.IsFolder )
			{
				SelectedNode.Refresh(false);
			}
			else if( ShellCommand.IsCut(e.Verb) )
			{
				// Only one node carries the cut mark at a time, so the previous one is cleared
				// before the selected node is marked.
				if (cutNode != null)
					cutNode.Cut = false;

				cutNode = SelectedNode;
				SelectedNode.Cut = true;
			}
		}

		/// <summary>
		/// Called for verb invocations on me.
		/// </summary>
		/// <param name="pCommand">Command verb to execute.</param>
		/// <returns>true if verb is executed, false otherwise.</returns>
		public bool InvokeCommandOnSelected( ShellCommand pCommand )
		{
			if( pCommand == null )
			{
				throw new ArgumentNullException("command");
			}

			ShellTreeNode _Node = SelectedNode;

			if( null == _Node )
			{
				return false;
			}

			// Subscribers get the first chance at the verb; setting InvocationProcessed skips the
			// shell invocation and reports success.
			InvokeCommandEventArgs _InvokeCommandArgs = new InvokeCommandEventArgs(pCommand);

			OnInvokeCommand( _InvokeCommandArgs );

			if( _InvokeCommandArgs.InvocationProcessed )
			{
				return true;
			}

			// The verb runs through a ShellBrowser copied from the control's browser and pointed
			// at the selected node's item.
			using( ShellBrowser _ShellBrowser = new ShellBrowser( browser ) )
			{
				_ShellBrowser.AbsoluteItemIdList = SelectedNode.AbsoluteItemIdList;

				bool _Return = _ShellBrowser.InvokeCommandOnSelected( pCommand, this );

				// For rename, label editing starts on the node after the verb, whatever its
				// result.
				if( ShellCommand.IsRename(pCommand) )
				{
					SelectedNode.BeginEdit();
				}

				return _Return;
			}
		}

		#endregion

		#region private ShellNotify-Methods
		/// <summary>
		/// Searches only the direct children of owner, comparing id lists for equality, and returns
		/// null when none matches.
		/// </summary>
		private ShellTreeNode FindChildNode(ShellTreeNode owner, ItemIdList idlItem, ShellBrowser isfCurrent)
		{
			//if no browser is given, use the control's one
			if ( null == isfCurrent )
			{
				isfCurrent = browser;
			}

			//iterate childs
			foreach( TreeNode node in owner.Nodes )
			{
				ShellTreeNode childNode = node as ShellTreeNode;

				if (null != childNode && null != childNode.AbsoluteItemIdList)
				{
					if (childNode.AbsoluteItemIdList.Equals(idlItem))
					{
						return childNode;
					}
				}
			}

			return null;
		}
		#endregion

		#region protected shellnotify methods
		/// <summary>
		/// Internaly passes the selected item to the ShellControlConnector
		/// </summary>
		protected void InformPathChanged(ShellTreeNode p_NewNode)
		{
			if( null == controlConnector )
			{
				return;
			}

			if( null == p_NewNode )
			{
				return;
			}


			// The parent-folder item is shown for any non-root node, and this is set even before
			// initialization completes.
			controlConnector.ShowParentfolderItem = p_NewNode.Level > 0;

			if( !IsInitialized )
			{
				return;
			}

			// With an interval above 1, forwarding is left to changeTimer instead of happening
			// here.
			if( changeTimer.Interval > 1 )
			{
				changeTimer.Start();
				return;
			}

			try
			{
				// Enumerable folders go straight to the connector; other items first have
				// shortcuts resolved to their targets.
				if( p_NewNode.IsFolder && p_NewNode.IsEnumerable )
				{
					controlConnector.PathChanged( this, p_NewNode.AbsoluteItemIdList );
					return;
				}

				ItemIdList _AbsoluteItemIdList = p_NewNode.AbsoluteItemIdList;

				if( _AbsoluteItemIdList.HasAttributes(SFGAOF.Link) )
				{
					_AbsoluteItemIdList = p_NewNode.AbsoluteItemIdList.LinkTarget;
				}

				// For a non-folder, the connector first gets the parent folder and then the file
				// to select; a shortcut to a file yields the target's parent, then the target.
				if( _AbsoluteItemIdList.IsFolder )
				{
					controlConnector.PathChanged( this, _AbsoluteItemIdList );
				}
				else
				{
					controlConnector.PathChanged( this, _AbsoluteItemIdList.Parent );
					controlConnector.SelectedFileChanged( this, _AbsoluteItemIdList );
				}
			}
			finally
			{
				// ChangeInterval is reset to ChangeDelay after every immediate forward, including
				// the early return above.
				ChangeInterval = ChangeDelay;
			}

		}
		#endregion

		#region overriden methods
		/// <summary>
		/// Overriden to inform a connected ShellControlConnector of the node selected;
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			ShellTreeNode _Node = e.Node as ShellTreeNode;

			if(_Node != null)
			{
				// When expanding to the current folder is enabled, selecting a child of Quick
				// Access, user files or libraries jumps to the real folder in the tree.
				if( ShellControlHelper.ShellExpandToCurrentFolder() && null != _Node.Parent ) 
				{            
					if( _Node.Parent.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.QuickAccess, ShellFolder.UsersFiles, ShellFolder.UserLibraries) )
					{
						var absoluteItemIdList = _Node.AbsoluteItemIdList.LinkTarget;

						// On Windows 10 or later, a two-item id list inside Quick Access is parsed
						// again from its display path.
						if (ShellBrowserBase.IsWindows10OrLater && absoluteItemIdList.Count == 2)
						{
							if (absoluteItemIdList.IsInSpecialFolder(ShellFolder.QuickAccess))
								absoluteItemIdList = ItemIdList.Parse(absoluteItemIdList.DisplayPath);
						}

						// If the jump succeeds, the method returns without calling
						// InformPathChanged or base.OnAfterSelect for this node.
						if( absoluteItemIdList != null && !absoluteItemIdList.IsInvalid && absoluteItemIdList != _Node.AbsoluteItemIdList && absoluteItemIdList.IsFolder && GotoFolderIdList(absoluteItemIdList, GotoFolderIdListAction.Select) ) 
						{ 
							return;
						}
					}
				}

				InformPathChanged( _Node );

				// For a valid root node, the control's browser moves to that item and the selected
				// image is refreshed from the system image list.
				if( e.Node.Parent == null && _Node.AbsoluteItemIdList != null && !_Node.AbsoluteItemIdList.IsInvalid )
				{ 
					browser.AbsoluteItemIdList = _Node.AbsoluteItemIdList;

					e.Node.SelectedImageIndex = SystemImageList.GetIndexFromItemIdList(_Node.AbsoluteItemIdList, true);
				}
			}
			
			base.OnAfterSelect (e);
		}

		private void ShowError(string text)
		{
			ShowErrorMessage(text, null);
		}

		private void ShowErrorMessage(string text, Exception ex)
		{
			if (ShowErrorMessages)
			{
				// The message box title is the first open form's text, or empty when no form is
				// open.
				var title = Application.OpenForms.Count > 0 ? Application.OpenForms[0].Text : string.Empty;

				if(ex is null)
					MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				else
					MessageBox.Show(text + "\r\n" + ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

			}
		}
		#endregion

		#region Implementation of IDropTarget & IDropSource
		/// <summary>
		/// Overide of the OnItemDrag method to support IDataObject Dragging
		/// </summary>
		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			if (AllowDrag == false)
				return;

			if (DesignMode)
				return;

			base.OnItemDrag(e);

			if(!ShellDragDrop)
			{
				return;
			}

			// The dragged node is remembered so OnDragOver refuses drops onto itself; the cast
			// expects every item to be a ShellTreeNode.
			anchorNode = (ShellTreeNode)e.Item;
			comDataObject = anchorNode.GetDataObject();
			if (comDataObject == null)
				return;	//no data no drag - just like windows does

			ShellControlHelper.CreateDragHelper(comDataObject);

			DragDropEffects effects;

			// The allowed effects come from a ShellBrowser pointed at the dragged item.
			using (ShellBrowser dragBrowser = new ShellBrowser(browser))
			{
				dragBrowser.AbsoluteItemIdList = anchorNode.AbsoluteItemIdList;
				effects = dragBrowser.GetDragEffects();
			}

			DragDropEffects _Effect;

			// Vista or later uses the native DoDragDrop with the window handle; earlier systems
			// use the WinForms call, and both yield the final effect.
			if (ShellBrowserBase.IsVistaOrLater)
			{
				ShellDragHelper.NativeDragDrop.DoDragDrop(Handle, comDataObject, null, (int)effects, out int _NativeEffect);
				_Effect = (DragDropEffects)_NativeEffect;
			}
			else
			{
				_Effect = DoDragDrop(comDataObject, effects);
			}

			// The source's parent is refreshed after the drop, since a move may have removed the
			// item.
			if (anchorNode != null && anchorNode.Parent != null)
			{
				anchorNode.Parent.Refresh(false);
			}

			System.Windows.Forms.Application.DoEvents();

			// The effect maps to operation flags: Copy plus Move gives Drag, Copy, Move and
			// Remove.
			if (_Effect != System.Windows.Forms.DragDropEffects.None)
			{

				var _Operation=ShellOperation.Drag;


				if ((_Effect & System.Windows.Forms.DragDropEffects.Copy) != 0)
				{
					_Operation |= ShellOperation.Copy;
				}


				if (((_Effect & System.Windows.Forms.DragDropEffects.Move) != 0))
				{
					_Operation |= ShellOperation.Move | ShellOperation.Remove;
				}

				// Wrapping the COM data object in a WinForms DataObject yields the dragged file
				// paths.
				var _DataObject = new DataObject(comDataObject);

				OnOperationForPaths( _Operation, _DataObject.GetFileDropList(), null );
			}
		}

		/// <summary>
		/// Overide of the OnDragEnter method to support DragDrop
		/// </summary>
		protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
		{
			if (DesignMode)
			{
				return;
			}

			if (!ShellDragDrop)
			{
				//we don't want layout stuff
				base.OnDragEnter(drgevent);
				return;
			}

			// The effect starts as None, and the data object is kept for OnDragOver.
			drgevent.Effect = DragDropEffects.None;

			comDataObject = drgevent.Data as ComTypes.IDataObject;

			// The drag image helper is created once from its CLSID and reused for later drag
			// events.
			if (comDropTarget == null)
			{
				object _Instance = Activator.CreateInstance(Type.GetTypeFromCLSID(NativeMenuMethods.DragDropHelperClsid, true));

				if (_Instance != null)
				{
					comDropTarget = _Instance as IDropTargetHelper;
				}
			}

			Point _PointerPositionScreen = new Point(drgevent.X, drgevent.Y);

			if (comDropTarget != null)
			{
				try
				{
					// On a failed HRESULT or an ArgumentException the helper is dropped, so
					// OnDragOver skips it until the next DragEnter creates it again.
					if (NativeMenuMethods.Failed(comDropTarget.DragEnter(Handle, comDataObject, ref _PointerPositionScreen, drgevent.AllowedEffect)))
					{
						comDropTarget = null;
					}
				}
				catch (ArgumentException)
				{
					comDropTarget = null;
				}
			}

			base.OnDragEnter(drgevent);
		}

		/// <summary>
		/// Overide of the OnDragOver method to explorer style DragDrop
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			DragDropEffects _DropEffect = default(DragDropEffects);

			if (DesignMode)
			{
				return;
			}

			if (!ShellDragDrop)
			{
				//no layout stuff
				base.OnDragOver(drgevent);
				return;
			}

			// Client coordinates are used for the hit test, while screen coordinates go to the COM
			// calls.
			Point _PointerPositionClient = PointToClient(new Point(drgevent.X, drgevent.Y));

			drgevent.Effect = DragDropEffects.None;

			try
			{
				var _DropTarget = (ShellTreeNode)GetNodeAt(_PointerPositionClient);

				dragKeyState = drgevent.KeyState;
				_DropEffect = drgevent.AllowedEffect;

				// CopyMode narrows the allowed effects unless it is All; allowed Copy and Move
				// with CopyMode Copy leaves Copy.
				if (CopyMode != DragDropEffects.All)
				{
					_DropEffect &= CopyMode; //value overrides
				}

				// When the hovered node changes, the old node is unhighlighted and its handler
				// gets DragLeave before a handler is sought for the new node.
				if (_DropTarget != currentDragNode)
				{
					if (currentDragNode != null)
					{
						currentDragNode.DropHighlight = false;
					}

					if (dropHandler != null)
					{
						dropHandler.DragLeave();
						dropHandler = null;
					}

					dropHandler = null;
					currentDragNode = _DropTarget;

					// Hovering over no node or the dragged node itself returns early, leaving
					// drgevent.Effect at None.
					if (currentDragNode != null && currentDragNode != anchorNode)
					{
						// If the node gives no handler or its DragEnter fails, the drop is refused
						// and the node is cleared as drop target.
						dropHandler = currentDragNode.GetSelectionData();

						//turn off drop and exit
						if (dropHandler == null || !NativeMenuMethods.Succeeded(dropHandler.DragEnter(comDataObject, drgevent.KeyState, new ScreenPoint(drgevent.X, drgevent.Y), ref _DropEffect)))
						{
							_DropEffect = DragDropEffects.None;
							dropHandler = null;

							if (currentDragNode != null)
							{
								var _TestDragDrop = currentDragNode as IDropTargetItem;

								if (_TestDragDrop != null)
								{
									_TestDragDrop.IsDropTarget = false;
								}
							}

							return;
						}
						else
						{
							// The tick count when hovering began is recorded for auto-expand.
							currentDragNode.DropHighlight = true;
							dragStartY = Environment.TickCount;
						}
					}
					else
					{
						dropHandler = null;
						_DropEffect = DragDropEffects.None;
						return;
					}
				}

				if (AutoScrollDelay > 0)
				{
					ShellDragHelper.AutoScrollAtEdge(this, _PointerPositionClient, AutoScrollDelay);
				}

				if (AutoExpandDelay > 0)
				{
					// A hovered node expands after AutoExpandDelay ms: with a delay of 1000
					// entered at tick 5000, it expands once TickCount passes 6000.
					if (Environment.TickCount > dragStartY + AutoExpandDelay)
					{
						if (currentDragNode != null)
						{
							currentDragNode.Expand();
						}
					}
				}

				if (dropHandler != null)
				{
					// The handler refines the effect on every move from the key state and
					// position.
					dropHandler.DragOver(drgevent.KeyState, new ScreenPoint(drgevent.X, drgevent.Y), ref _DropEffect);
				}
				else
				{
					_DropEffect = DragDropEffects.None;
				}

				drgevent.Effect = _DropEffect;
			}
			finally
			{
				// The helper gets the final effect even after the early returns, keeping the drag
				// image in step.
				if (comDropTarget != null)
				{
					Point _PointerPositionScreen = new Point(drgevent.X, drgevent.Y);
					comDropTarget.DragOver(ref _PointerPositionScreen, drgevent.Effect);
				}
			}
		}
		#endregion

	}
}
