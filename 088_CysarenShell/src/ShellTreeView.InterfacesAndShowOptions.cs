using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Collections.Generic;

namespace Cysaren.Shell
{
	public partial class ShellTreeView : System.Windows.Forms.TreeView, IShellControl, IShellControlConnectorTarget, System.ComponentModel.ISupportInitialize, System.ComponentModel.ISupportInitializeNotification, System.Collections.IComparer, IShellCommandInvokable
	{
	  /// <summary>
	  /// This function can be invoked by the ShellChangeNotifier if the current selection has changed. 
	  /// </summary>
	  public void SelectedFileChange(ItemIdList p_ItemIdList)
	  {
	    // Returns early while file changes are suppressed or no id list is given.
	    if (fileChangeSuppressed) return;
	    if (p_ItemIdList == null) return;
	    if (ShowFiles == false)
	      GotoFolderIdList(p_ItemIdList.GetPart(0, p_ItemIdList.Count - 1));
	  }

    /// <summary>
    /// Moves up the directory hierarchy, if possible.
    /// </summary>
    /// <returns>Returns false if the currently viewed folder is the root folder.</returns>
	  public bool GoUp()
	  {
	    // The root has no parent, so it cannot go up.
	    if (SelectedNode == null || SelectedNode.Parent == null)
	      return false;

	    SelectedNode = SelectedNode.Parent;
	    return true;
	  }

    #region ShellControlConnector
    /// <summary>
    /// Connects this control to a <see cref="Cysaren.Shell.ShellControlConnector">ShellControlConnector</see> component, which
    /// allows to synchronize several shell controls.
    /// </summary>
    [DefaultValue(null), Category("ShellBrowser"), Description("Connects this control to a ShellControlConnector component, which allows to synchronize several shell controls.")]
    public Cysaren.Shell.ShellControlConnector ShellControlConnector
    {
      get { return controlConnector; }
      set
      {
        // At design time nothing is stored or registered.
        if (base.DesignMode == true) return;

        // The old connector is released before the new one is stored, so this setter never leaves
        // the control registered with two connectors. Setting the same connector again deregisters
        // and re-registers it.
        if (controlConnector != null) controlConnector.DeregisterShellControl(this);
        controlConnector = value;
        if (controlConnector != null) controlConnector.RegisterShellControl(this);
      }
    }
    #endregion

    #region IComparer interface implementation
    /// <summary>
    /// Implements IComparer.Compare. Needed for sorting file and folder lists, if type conversions are too
    /// expensive.
    /// </summary>
    /// 
    /// <remarks>
    /// This method should not be invoked by the user! It is part of the IComparer interface implementation.
    /// </remarks>
    public int Compare(object x, object y)
    {
      ShellTreeNode ShellTreeNodeA = x as ShellTreeNode;
      ShellTreeNode ShellTreeNodeB = y as ShellTreeNode;

      // Objects that are not ShellTreeNodes, or nodes without an id list, count as equal.
      if (ShellTreeNodeA == null || ShellTreeNodeB == null)
	return 0; // Nothing to compare.

      if (ShellTreeNodeA.AbsoluteItemIdList == null || ShellTreeNodeB.AbsoluteItemIdList == null)
	return 0; // Nothing to compare.

      // Siblings are compared through their parent folder with column 0. Any other pair is
      // compared by absolute id list.
      if (ShellTreeNodeA.Parent != null && ShellTreeNodeB != null && ShellTreeNodeA.Parent == ShellTreeNodeB.Parent)
	return ShellTreeNodeA.Parent.AbsoluteItemIdList.SpecialFolderIdList.CompareIDs(0, ShellTreeNodeA.LastPart, ShellTreeNodeB.LastPart);
      else return ShellTreeNodeA.AbsoluteItemIdList.CompareTo(ShellTreeNodeB.AbsoluteItemIdList);
    }
    #endregion

    #region ISupportInitialize Members

    /// <summary>
    /// Starts an initialization (executed by the supporting datacontainer during startup).
    /// A call to EndInit() must follow, otherwise the control will not do anything!
    /// </summary>
    /// <remarks>
    /// This method is part of the ISupportInitialize interface implementation. 
    /// </remarks>    
    public void BeginInit()
    {
      initializationDone = false;
      changeNotifier.BeginInit();
    }

    /// <summary>
    /// Ends an any initialization (executed by the supporting datacontainer during startup)
    /// </summary>
    /// <remarks>
    /// This method is part of the ISupportInitialize interface implementation. 
    /// </remarks>    
    public void EndInit()
    {
      // A second EndInit does nothing until BeginInit clears the flag again.
      if (initializationDone) return; // Already initialized!

      initializationDone = true;
      Sorted = false;
      // The handle is created before system styles, fonts and roots are applied.
      EnsureHandleCreated();
      if (UseSystemStyles) EnableSystemStyles();
      // Assigning the property to itself runs its setter again, now that the handle exists.
      UseSystemFont = UseSystemFont;
      // Roots are filled only when the tree is still empty, so existing nodes are kept.
      if (Nodes.Count == 0) PopulateRoots();
      changeNotifier.EndInit();

      // Fill the first level of children in advance
      if (NoFillOnStartup == false)
      {

	if (RootNode != null && RootNode.IsExpanded == false) RootNode.Expand();

	// With no folder preset, starts at My Computer. The preset is cleared afterwards so it is used
	// only once.
	if (absoluteIdList == null) absoluteIdList = new ItemIdList(ShellFolder.MyComputer);
	if (absoluteIdList != null) GotoFolderIdList(absoluteIdList, ShellTreeView.GotoFolderIdListAction.Select);
	absoluteIdList = null;
      }

      // Runs even when NoFillOnStartup skips the fill.
      ScrollToLeft();

      if (initializedHandler != null)
	initializedHandler(this, new System.EventArgs());
    }

    /// <summary>
    /// This Event occurs when initialization of the component is completed.
    /// </summary>
    [Category("ShellBrowser"), Description("This Event occurs when initialization of the component is completed.")]
    public event System.EventHandler Initialized
    {
      add { initializedHandler += value; }
      remove { initializedHandler -= value; }
    }


    [Browsable(false)]
    /// <summary>
    /// This property indicates wether or not this control is already initialized.
    /// During an pending initialization, this property returns false.
    /// </summary>
    public bool IsInitialized { get { return initializationDone; } }


    [Browsable(false)]
    /// <summary>
    /// This property indicates wether or not an initialization process (EndInit) is currently pending.
    /// </summary>
    /// 
    public bool IsInitializing { get { return !initializationDone; } }
    #endregion

    #region ShowOptionChanged
    internal virtual bool ShowOptionsShouldShow(ShellBrowser shellbrowser)
    {
      if (ShowFiles == false)
      {
	// With files hidden, non-folders are dropped, except when the browser's folder is the Control
	// Panel.
	if (shellbrowser.IsFolder == false)
	{
	  ShellFolder specialfolder = Browser.FolderIdList.SpecialFolder;
	  if (specialfolder != ShellFolder.ControlPanel) return false;
	}
      }

      if (ShowHidden == false && shellbrowser.IsHidden() == true) return false;

      if (ShowNetHood == false)
      {
	switch (shellbrowser.SpecialObject)
	{
	  case ShellFolder.NetworkExplorer:
	  // Both network special objects are hidden together.
	  case ShellFolder.Network: return false;
	}
      }

      if (ShowRecycleBin == false)
      {
	// Non-folders skip the recycle bin check.
	if (shellbrowser.IsFolder == false) return true;
	if (shellbrowser.SpecialObject == ShellFolder.RecycleBin) return false;
      }

      return true;
    }


    private void OnShowOptionChanged()
    {
      // ShowOptionChanged is raised through checkStateHandler. CheckStateChanged uses the separate
      // checkStateChangedHandler.
      if (checkStateHandler != null)
	checkStateHandler(this, new System.EventArgs());
    }

    [Category("ShellBrowser"), Description("This event is fired if a ShowOption was changed.")]
    public event EventHandler ShowOptionChanged
    {
      add { checkStateHandler += value; }
      remove { checkStateHandler -= value; }
    }

    #endregion

    /// <summary>
    /// Occurs when the state of a checkbox was changed by the user.
    /// </summary>
    [Category("ShellBrowser"), Description("This event is fired when the state of a checkbox was changed by the user.")]
    public event EventHandler<NodeCheckStateChangedEventArgs> CheckStateChanged
    {
      add { checkStateChangedHandler += value; }
      remove { checkStateChangedHandler -= value; }
    }

    /// <summary>
    /// Invokes the <c>CheckStateChanged</c> event.
    /// </summary>
    /// <param name="node">The node for which the check state was changed.</param>
    /// <param name="oldCheckState">The old check state.</param>
    /// <remarks>
    /// This protected method is called when <c>CheckState</c> is changed correctly.
    /// Override this method in a derived class to give more detailed notifications about
    /// changes in the user interface.
    /// </remarks>
    protected internal void OnCheckStateChanged(ShellTreeNode node, CheckState oldCheckState)
    {
      // Nothing is allocated when no one listens.
      if (checkStateChangedHandler == null) return;

      NodeCheckStateChangedEventArgs e = new NodeCheckStateChangedEventArgs(node, oldCheckState);
      checkStateChangedHandler(this, e);
    }

	  #region Own Properties

    #region inherited (non-hideable) Properties
    /// <summary>
    /// Gets or sets a value indicating whether the selected node remains highlighted, even when 
    /// the focus has shifted to another control.
    /// </summary>    
    [DefaultValue(false)]
    public new bool HideSelection
    {
      get { return base.HideSelection; }
      set { base.HideSelection = value; }
    }

    #endregion

    #region ShowHidden
    [Description("Is set to 'true', hidden elements will be shown too"), Category("Appearance"), DefaultValue(true)]
    public bool ShowHidden
    {
      set
      {
	// Setting the same value again skips the refresh and the event. Each Show setter follows this
	// rule.
	if (showFilesFlag == value) return;

	showFilesFlag = value;
	FullRefresh();
	OnShowOptionChanged();

      }
      get
      {
	return showFilesFlag;
      }
    }
    #endregion

    #region ShowNetHood
    [Description("If set to 'false', the Network Neighbourhood will be hidden"), Category("Appearance"), DefaultValue(true)]
    public bool ShowNetHood
    {
      set
      {
	if (needsRefresh == value) return;

	needsRefresh = value;
	FullRefresh();
	OnShowOptionChanged();
      }
      get
      {
	return needsRefresh;
      }
    }
    #endregion

    #region ShowOverlayIcons
    /// <summary>
    /// Gets or sets a value indicating wether or not overlay icons are shown.
    /// </summary>
    [Description("If set to 'false', no overlay icons will be show, which improves the performance of the control"), Category("Appearance"), DefaultValue(false)]
    public bool ShowOverlayIcons
    {
      set
      {
	if (isLoadingFolder == value) return;

	isLoadingFolder = value;
	FullRefresh();
	OnShowOptionChanged();
      }
      get
      {
	return isLoadingFolder;
      }
    }
    #endregion

    #region ShowContextMenu
    [Description("If set to true, the Windows Explorer context menu will be shown, if the user right-clicks"), Category("Appearance"), DefaultValue(true)]
    public bool ShowContextMenu { get { return contextMenuEnabled; } set { if (contextMenuEnabled == value) return; contextMenuEnabled = value; OnShowOptionChanged(); } }
    #endregion

    #region NoFillOnStartup
    [Description("If set to true, the control will not fill automatically after it was created. The FullRefresh method " +
"must be called explicitly. Since filling shell control with the appropriate items is a costly operation, this " +
"property can be useful to prevent unneccessary refreshes of the control"), Category("ShellBrowser"), DefaultValue(false)]
    public bool NoFillOnStartup { get { return isCheckStateRefreshing; } set { isCheckStateRefreshing = value; } }
    #endregion

    #region ShowRecycleBin
    [Description("If set to true, the recycly bin will be visible, otherwise hidden"), Category("Appearance"), DefaultValue(true)]
    public bool ShowRecycleBin { set { if (autoExpandFlag == value) return; autoExpandFlag = value; FullRefresh(); OnShowOptionChanged(); } get { return autoExpandFlag; } }
    #endregion

    #region ShowErrorMessages
    [Description("If set to true, messages boxes will be shown to the user for errors that occured."), Category("Appearance"), DefaultValue(false)]
    public bool ShowErrorMessages { set { if (browser.ShowErrorMessages == value) return; browser.ShowErrorMessages = value; OnShowOptionChanged(); } get { return browser.ShowErrorMessages; } }
    #endregion

    #region ShowFiles

    [Description("If set to true, files will be shown in the control"), Category("Appearance"), DefaultValue(false)]
    public bool ShowFiles
    {
      get { return filesShown; }
      set
      {
	if (filesShown == value) return;

	// The notifier reports file updates, deletions and renames only while files are shown.
	if (value)
	  changeNotifier.EventFilter |= NotificationEvents.UpdateItem | NotificationEvents.DeleteFile | NotificationEvents.RenameFile;
	else changeNotifier.EventFilter = changeNotifier.EventFilter & ~NotificationEvents.UpdateItem & ~NotificationEvents.DeleteFile & ~NotificationEvents.RenameFile;

	filesShown = value;

	// Unlike the other Show setters, the event is raised here before the refresh.
	OnShowOptionChanged();
	FullRefresh();
      }
    }
    #endregion
    #endregion


    #region Only useful for testing
    /// <summary>
    /// Please do not use this property (designed for testing).
    /// It will be obsolote in future versions
    /// </summary>
    public override Color BackColor
    {
      set
      {
	if (base.FullRowSelect == false && ShellBrowserBase.IsVistaOrLater)
	{
	  int red = value.R;
	  // Packs the colour as R + (G << 8) + (B << 16); R=255, G=128, B=0 gives 255 + 32768 = 33023.
	  // Only written when FullRowSelect is off on Vista or later.
	  systemImageList.g_clrHilightColors = red + (value.G << 8) + (value.B << 16);
	}

	base.BackColor = value;
      }
    }
	  #endregion
	}
}
