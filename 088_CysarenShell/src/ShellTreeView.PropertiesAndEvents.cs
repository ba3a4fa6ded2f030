namespace Cysaren.Shell
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Reflection;
	using System.Security.Permissions;
	using System.Threading;
	using System.Windows.Forms;

	using Exception = System.Exception;

	/// <summary>
	/// Winforms TreeView implementing the Windows ShellApi. Compatible with Explorer on XP and Vista when it comes to functionality and look and feel
	/// </summary>
	public partial class ShellTreeView:System.Windows.Forms.TreeView,IShellControl,IShellControlConnectorTarget,ISupportInitialize,System.ComponentModel.ISupportInitializeNotification,IComparer,IShellCommandInvokable
	{
		/// <summary>
		/// Gets or sets the selected path.
		/// </summary>
		/// <value>The selected path.</value>
		[Category("ShellBrowser"),Description("Gets or sets the selected path.")]
		[Editor(typeof(System.Windows.Forms.Design.FolderNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SelectedPath {
			get {
				// While ISupportInitialize is in progress, the pending id list is reported instead
				// of the tree's selection. This means a value set during initialization reads back
				// unchanged.
				if (this.IsInitializing && absoluteIdList != null)
					return absoluteIdList.Path;

				ShellTreeNode node=this.SelectedNode;
				if (node==null)
					return string.Empty;

				// In the designer, a Desktop-rooted tree with its root node selected reports an
				// empty path, the same as having no selection.
				if (node.Level==0 && base.DesignMode && RootedAt==ShellFolder.Desktop)
					return string.Empty;

				return SelectedNode.FullPath;
			}
			set {
				if (string.IsNullOrEmpty(value))
					return;
				// This is an ordinal, case-sensitive comparison, so a path that differs only in
				// letter case still goes through navigation.
				if (SelectedPath==value)
					return;

				ItemIdList idl=null;
				// If the path cannot be parsed and ShowErrorMessages is false, the exception is
				// swallowed and idl stays null. In that case CurrentItemIdList is assigned null
				// rather than keeping the old value.
				try{
					idl=new ItemIdList(value);
				}
				catch{ if (ShowErrorMessages)	throw ; }
				CurrentItemIdList=idl;
			}
		}

		/// <summary>
		/// Gets or sets the selected folder type.
		/// e.g.	tree.SpecialFolder=ShellFolder.Desktop;
		/// </summary>
		/// <value>The selected path.</value>
		[Category("ShellBrowser"),Description("Gets or sets the selected folder type.")]
		public ShellFolder SpecialFolder {
			get {
				// 0xFF is the result when no id list is available. A value of 0xFE is folded into
				// 0xFF below, so callers never see 0xFE from this getter.
				ShellFolder result=(ShellFolder)0xFF;
				if (IsInitializing && absoluteIdList != null)
					result=absoluteIdList.SpecialFolder;
				else if (SelectedNode!=null && SelectedNode!=null && SelectedNode.AbsoluteItemIdList!=null)
					result=SelectedNode.AbsoluteItemIdList.SpecialFolder;
				
				if (result==(ShellFolder)0xFE)
					result=(ShellFolder)0xFF;
				
				return result;
			}
			set {
				// The three sentinel values 0xFF, 0xFC and 0xFE are ignored here and are never
				// turned into an id list.
				if (value==((ShellFolder)0xFF))
					return;
				if (value==((ShellFolder)0xFC))
					return;
				if (value==((ShellFolder)0xFE))
					return;
				// Setting the folder that is already selected does nothing, so no repeated
				// navigation happens.
				if (this.SpecialFolder==value)
					return;
				
				ItemIdList idl=null;
				try{
					idl=new ItemIdList(value);
				}
				catch{ if(ShowErrorMessages)	throw; }
				CurrentItemIdList=idl;
			}
		}

		/// <summary>
		/// Defines if the ShellTreeView should watch for file system changes.
		/// By default this is true, thus the control will be synchroneysed at any time.
		/// AcutomaticRefresh uses the Change notification API ShellChangeNotifier via pinvoke.
		/// </summary>
		/// <value>if the ShellTreeView should be automatically synchronized if changes occour in the file system.</value>
		[DefaultValue(true),Category("ShellBrowser"),Description("Enables the automatic refreshes of the control, e.g. when a file is added or deleted in the current directory.")]
		public bool AutomaticRefresh{
			// This has no state of its own; it reads and writes the change notifier's Enabled flag
			// directly.
			set { changeNotifier.Enabled = value; }
			get { return changeNotifier.Enabled; }
		}

		/// <summary>
		/// Sets whether the ShellTreeView is in Multiple Roots mode and defines the behaviour.
		/// </summary>
		/// <value>The multiple roots.</value>
		[Category("ShellBrowser"),Description("Configuration of the roots that are displayed."),DefaultValue(MultipleRoots.MultipleRoots)]
		public MultipleRoots MultipleRoots{
			set {
				if (multipleRoots==value)
					return;

				// The field must be updated before the switch and PopulateRoots, because both of
				// those read the new mode.
				multipleRoots=value;
				switch (multipleRoots) {
					case MultipleRoots.MultipleRoots:
						// In MultipleRoots mode there is no single root, so the root folder is
						// reset to the 0xFF sentinel and the file system path is cleared.
						rootFolder=(ShellFolder)0xFF;
						fileSystemFolderPath = string.Empty;
						ShowRootLines = true;
						break;
					default:
						// Every other mode roots the tree at the Desktop and hides the root lines.
						RootedAt=ShellFolder.Desktop;
						ShowRootLines = false;
						break;
				}
				// Roots are rebuilt only after initialization has finished; during
				// ISupportInitialize the tree is left unpopulated.
				if (initializationDone) PopulateRoots();
				// When the mode change leaves nothing selected, Desktop is selected for None and
				// My Computer for every other mode.
				if (SelectedNode==null)
				switch (multipleRoots) {
					case MultipleRoots.None:
						this.SpecialFolder=ShellFolder.Desktop;
						break;
					default:
						this.SpecialFolder=ShellFolder.MyComputer;
						break;
				}
			}
			get { return multipleRoots; }
		}

		/// <summary>
		/// Gets or sets the AutoExpandDelay.
		/// </summary>
		/// <value>The delay.</value>
		[DefaultValue(1600),Description("The delay in milliseconds after that a folder is expanded automatically during a drag and drop operation."),Category("ShellBrowser")]
		public int AutoExpandDelay { get { return autoExpandDelay; } set { autoExpandDelay=value; } }

		/// <summary>
		/// Gets or sets the auto scroll delay.
		/// </summary>
		/// <value>The auto scroll delay.</value>
		[DefaultValue(150),Description("The delay in milliseconds after that the control scrolls automatically during a drag and drop operation."),Category("ShellBrowser")]
		public int AutoScrollDelay { get { return autoScrollDelay; } set { autoScrollDelay=value; } }
	
		/// <summary>
		/// Gets or sets the draw.
		/// </summary>
		/// <value>The draw.</value>
		[EditorBrowsable(EditorBrowsableState.Never),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false),Description("The value of the DrawMode property must always be TreeViewDrawMode.OwnerDrawAll.")]
		public new System.Windows.Forms.TreeViewDrawMode DrawMode {
			set {
				// Any value other than OwnerDrawAll is rejected. Outside the designer a message
				// box explains this, and the base value is forced to OwnerDrawAll in every case.
				if (value!=System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll) {
					if (!base.DesignMode)
						MessageBox.Show(Cysaren.Shell.Resources.TreeViewDrawMode);
				}
				base.DrawMode=System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			}
			get { return base.DrawMode; }
		}

		/// <summary>
		/// CopyMode allows you to control the behaviour when files or folders get dropped.
		/// </summary>
		/// <value>The copy mode.</value>
		[Description("Copy mode allows you to control the behaviour when files or folders get dropped."),Category("ShellBrowser")]
		[DefaultValue(System.Windows.Forms.DragDropEffects.All)]
		public System.Windows.Forms.DragDropEffects CopyMode {
			get { return copyMode; }
			set { copyMode=value; }
		}


		/// <summary>
		/// Gets or sets a context menu.
		/// </summary>
		/// <value>The context menu strip.</value>
		[Description("Gets or sets the System.Windows.Forms.ContextMenuStrip associated with this control")]
		[Category("Behavior")]
		[DefaultValue(null)]
		public System.Windows.Forms.ContextMenuStrip ContextMenuStrip {
			get { return  contextMenuStrip; }
			set { contextMenuStrip=value; }
		}

		/// <summary>
		/// Indicates whether the ShellContextMenu should be shown or not.
		/// </summary>
		/// <value><c>true</c> if [shell context menu]; otherwise, <c>false</c>.</value>
		[DefaultValue(true),Description("Indicates whether the Windows ShellContextMenu should be shown or not."),Category("ShellBrowser")]
		public bool ShellContextMenu {
			get { return isContextMenuOpen; }
			set { isContextMenuOpen=value; }
		}

		/// <summary>
		/// Gets the version of the component (assembly).
		/// </summary>
		/// <value>The version.</value>
		[Category("ShellBrowser"),Description("The current version of the ShellBrowser."),Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public string Version {
			get {
				// This reports the version of the assembly that contains this control, not the
				// version of the calling application.
				return Assembly.GetExecutingAssembly().GetName().Version.ToString();
			}
		}

		#region ShellControl Events


		/// <summary>
		/// AddTreeNode - this Event is triggered every time a ShellTreeNode is added to the ShellTreeView,
		/// that is, it's structure changed.
		/// </summary>
		[Description("This Event is triggered every time a ShellTreeNode is added to the ShellTreeView,that is, it's structure changed."),Category("ShellBrowser")]
		public event System.EventHandler<AddTreeNodeEventArgs> AddTreeNode {
			// Lock-free subscribe. Read the current delegate, build a new combined delegate from
			// it, and let CompareExchange store it only if the field still holds what was read. If
			// another thread changed the field in between, retry with the newer value. This way no
			// concurrent add or remove is lost.
			add { System.EventHandler<AddTreeNodeEventArgs> handler1,handler2=addTreeNodeHandler;
				do { handler1 = handler2;
    			handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<AddTreeNodeEventArgs>>(ref addTreeNodeHandler, (System.EventHandler<AddTreeNodeEventArgs>) Delegate.Combine(handler1, value), handler1);
 				} while (handler2!=handler1);
				}
			// Same compare-and-retry loop as add, but with Delegate.Remove. Removing a handler
			// that was never added leaves the delegate unchanged, so the loop ends after one pass.
			remove { System.EventHandler<AddTreeNodeEventArgs> handler1,handler2=addTreeNodeHandler;
				do { handler1 = handler2;
					handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<AddTreeNodeEventArgs>>(ref addTreeNodeHandler, (System.EventHandler<AddTreeNodeEventArgs>) Delegate.Remove(handler1, value), handler1);
 				} while (handler2!=handler1);
			}
		}

		/// <summary>
		/// UpdateFolder - this Event is triggered every time a Node gets Updated (e.g. contents are renewed)
		/// </summary>
		[Description("This Event is triggered every time the details of a Node are updated"),Category("ShellBrowser")]
		public event System.EventHandler<UpdateFolderEventArgs> FolderUpdated {
			// Same compare-and-retry subscription as AddTreeNode.
			add { System.EventHandler<UpdateFolderEventArgs> handler1,handler2=folderUpdated;
				do { handler1 = handler2;
    			handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<UpdateFolderEventArgs>>(ref folderUpdated, (System.EventHandler<UpdateFolderEventArgs>) Delegate.Combine(handler1, value), handler1);
 				} while (handler2!=handler1);
				}
			remove { System.EventHandler<UpdateFolderEventArgs> handler1,handler2=folderUpdated;
				do { handler1 = handler2;
					handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<UpdateFolderEventArgs>>(ref folderUpdated, (System.EventHandler<UpdateFolderEventArgs>) Delegate.Remove(handler1, value), handler1);
 				} while (handler2!=handler1);
			}
		}

		/// <summary>
		/// OperationPerformed - this event is fired after a ShellTreeView executed a shell operation like pasting
		/// </summary>
		[Description("This event is fired after a ShellTreeView executed a shell operation like pasting."),Category("ShellBrowser")]
		public event System.EventHandler<OperationEventArgs> OperationPerformed {
			// Same compare-and-retry subscription as AddTreeNode.
			add { System.EventHandler<OperationEventArgs> handler1,handler2=operationHandler;
				do { handler1 = handler2;
    			handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<OperationEventArgs>>(ref operationHandler, (System.EventHandler<OperationEventArgs>) Delegate.Combine(handler1, value), handler1);
 				} while (handler2!=handler1);
				}
			remove { System.EventHandler<OperationEventArgs> handler1,handler2=operationHandler;
				do { handler1 = handler2;
					handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<OperationEventArgs>>(ref operationHandler, (System.EventHandler<OperationEventArgs>) Delegate.Remove(handler1, value), handler1);
 				} while (handler2!=handler1);
			}
		}

		/// <summary>
		/// BeforeInvokeCommandOnSelected - Implements the delegation model for the Double-Click-Action on items
		/// </summary>
		[Description("Assign this event to be able to control the behaviour of the control when the user double-clicks on an item to start the default action"),Category("ShellBrowser"),Obsolete("Use BeforeShellCommand instead")]
		public event System.EventHandler<InvokeCommandEventArgs> BeforeInvokeCommandOnSelected {
			// Same compare-and-retry subscription as AddTreeNode.
			add { System.EventHandler<InvokeCommandEventArgs> handler1,handler2=beforeInvokeCommandHandler;
				do { handler1 = handler2;
    			handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<InvokeCommandEventArgs>>(ref beforeInvokeCommandHandler, (System.EventHandler<InvokeCommandEventArgs>) Delegate.Combine(handler1, value), handler1);
 				} while (handler2!=handler1);
				}
			remove { System.EventHandler<InvokeCommandEventArgs> handler1,handler2=beforeInvokeCommandHandler;
				do { handler1 = handler2;
					handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<InvokeCommandEventArgs>>(ref beforeInvokeCommandHandler, (System.EventHandler<InvokeCommandEventArgs>) Delegate.Remove(handler1, value), handler1);
 				} while (handler2!=handler1);
			}
		}

		/// <summary>
		/// BeforeShellCommand - This event is fired when a shell command is to be executed, ie. via the context menu
		/// It is possible to permit the execution of the shell command by modifying the BeforeShellCommandEventArgs
		/// </summary>
		[Category("ShellBrowser"),Description("This event is fired when a shell command is to be executed, ie. via the context menuIt is possible to permit the execution of the shell command by modifying the BeforeShellCommandEventArgs")]
		public event System.EventHandler<BeforeShellCommandEventArgs> BeforeShellCommand {
			// Same compare-and-retry subscription as AddTreeNode.
			add { System.EventHandler<BeforeShellCommandEventArgs> handler1,handler2=beforeShellCommandHandler;
				do { handler1 = handler2;
    			handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<BeforeShellCommandEventArgs>>(ref beforeShellCommandHandler, (System.EventHandler<BeforeShellCommandEventArgs>) Delegate.Combine(handler1, value), handler1);
 				} while (handler2!=handler1);
				}
			remove { System.EventHandler<BeforeShellCommandEventArgs> handler1,handler2=beforeShellCommandHandler;
				do { handler1 = handler2;
					handler2 = System.Threading.Interlocked.CompareExchange<System.EventHandler<BeforeShellCommandEventArgs>>(ref beforeShellCommandHandler, (System.EventHandler<BeforeShellCommandEventArgs>) Delegate.Remove(handler1, value), handler1);
 				} while (handler2!=handler1);
			}
		}


		#endregion


	}
}
