/*
 * Links several shell browsing controls so that a folder change or file selection in one is passed
 * on to the others, and keeps a back/forward folder history. Controls register themselves in a
 * list. When one reports a new folder through PathChanged, the connector records it in a bounded
 * history with a cursor, forwards FolderChanged to every other registered control, and then raises
 * its own FolderChanged event. Selection changes flow the same way through SelectedFileChanged. A
 * nesting counter is raised while changes are forwarded, so notifications that the updated
 * controls send back are ignored and do not echo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security;

namespace Cysaren.Shell;

[ToolboxBitmap(typeof(NoOpHost), "Cysaren.Shell.Resources.ShellControlConnector.png"), Description("This component is able to synchronize several of the visual shell components ShellTreeView, ShellListView and ThumbnailImage. Just drop a ShellControlConnector component to this form and assign the ShellControlConnector property of all shell components to the ShellControlConnector component. You can refresh all connected shell controls by using the FullRefresh() method. If you want to use CheckBoxes in a ShellTreeView or ShellListView, that must be connected to a ShellControlConnector. The ShellControlConnector will synchronize the selected files and folder in the different shell controls.")]
public class ShellControlConnector : Component, IShellControlConnector
{
    /// <summary>
    /// Nesting depth of BeginUpdate/EndUpdate. While it is positive, Refresh, PathChanged and
    /// SelectedFileChanged return at once.
    /// </summary>
    private int m_UpdateCounter;
    /// <summary>
    /// When true, InformConnectedControlsOfSameFolder checks the first registered ShellTreeView's
    /// root before it forwards a folder change.
    /// </summary>
    private bool m_ConsiderRootedAtProperty;

    public ShellControlConnector()
    {
        // Both selection-list events go to one handler, so any change to the shared selection
        // repaints the checkboxes in every control.
        this.SelectionList.SelectionChanged += this.Handle_SelectionListChange;
        this.SelectionList.Change += this.Handle_SelectionListChange;
    }

    private void Handle_SelectionListChange(object sender, EventArgs e)
    {
        // No sender is passed, so no control is skipped. The refresh still does nothing while the
        // connector is disabled or forwarding.
        this.Refresh(RefreshLevel.Checkboxes);
    }

    /// <summary>
    /// Calls must be paired with EndUpdate. The callers here use try/finally, so an exception
    /// thrown inside a control cannot leave the connector muted.
    /// </summary>
    internal void BeginUpdate()
    {
        ++this.m_UpdateCounter;
    }

    internal void EndUpdate()
    {
        --this.m_UpdateCounter;
    }

    private bool IsUpdating()
    {
        return this.m_UpdateCounter > 0;
    }

    [Description("EventHandler for the FolderChanged event, which is triggered when the path has changed in one of the connected controls."), Category("ShellBrowser")]
    public event EventHandler FolderChanged;

    [Category("ShellBrowser"), Description("EventHandler for the FolderChanged event, which is triggered when the selected files has changed in one of the connected controls.")]
    public event EventHandler FileChanged;

    protected virtual void OnFolderChanged()
    {
        if (this.FolderChanged != null)
            this.FolderChanged(this, new EventArgs());
    }

    protected virtual void OnFileChanged()
    {
        if (this.FileChanged != null)
            this.FileChanged(this, new EventArgs());
    }

    /// <summary>
    /// Duplicates are ignored, so each control is notified only once per change.
    /// </summary>
    public virtual void RegisterShellControl(IShellControlConnectorTarget aControl)
    {
        if (this.m_ShellControlList.Contains(aControl))
            return;
        this.m_ShellControlList.Add(aControl);
    }

    public virtual void DeregisterShellControl(IShellControlConnectorTarget aControl)
    {
        this.m_ShellControlList.Remove(aControl);
    }

    /// <summary>
    /// Skips the caller and any target that is not an IShellControl. Unlike Refresh, this ignores
    /// Enabled and the update counter.
    /// </summary>
    public virtual void SmartRefreshControls(IShellControl p_CallingControl)
    {
        foreach (IShellControlConnectorTarget current in this.m_ShellControlList)
        {
            if (current != p_CallingControl && current is IShellControl shellControl)
                shellControl.SmartRefresh();
        }
    }

    /// <summary>
    /// The sender is excluded from the refresh, and a null sender means every control is refreshed.
    /// </summary>
    public virtual void Refresh(IShellControl pSenderControl, RefreshLevel pLevel, ItemIdList pItemIdList)
    {
        if (!this.Enabled || this.IsUpdating())
            return;
        foreach (IShellControlConnectorTarget shellControl in this.m_ShellControlList)
        {
            if (shellControl != pSenderControl && shellControl is IShellControl shellControl1)
                shellControl1.Refresh(pLevel, pItemIdList);
        }
    }

    public void Refresh(RefreshLevel pLevel)
    {
        this.Refresh(null, pLevel, null);
    }

    public virtual void FullRefreshControls(IShellControl p_CallingControl)
    {
        this.Refresh(p_CallingControl, RefreshLevel.Full, null);
    }

    [Description("This public method is used by the connected controls for synchronization. Usually this method should not be called by the user directly.")]
    public virtual void PathChanged(IShellControlConnectorTarget p_Sender, ItemIdList p_ItemIdList)
    {
        if (!this.Enabled || this.IsUpdating())
            return;
        ShellItem pShellItem = new(p_ItemIdList);
        ShellItem shellItem = null;
        // A cursor of -1 means the history is empty, so there is no current item to compare
        // against.
        if (this.m_HistoryCursor >= 0)
        {
            // When the same folder is reported again, the stored entry is swapped for the new
            // ShellItem and no history entry is added.
            if (this.m_HistoryItems[this.m_HistoryCursor].CompareTo(pShellItem) == 0)
            {
                this.m_HistoryItems.RemoveAt(this.m_HistoryCursor);
                this.m_HistoryItems.Insert(this.m_HistoryCursor, pShellItem);
            }
            shellItem = this.m_HistoryItems[this.m_HistoryCursor];
        }
        if (pShellItem != null && pShellItem.PIDL != null && !pShellItem.PIDL.IsInvalid && pShellItem.CompareTo(shellItem) != 0)
        {
            // Navigating after going back drops the forward entries. Example: with [A,B,C] and the
            // cursor on B, a move to D gives [A,B,D] with the cursor at 2.
            if (this.m_HistoryItems.Count > 0)
                this.m_HistoryItems.RemoveRange(this.m_HistoryCursor + 1, this.m_HistoryItems.Count - (this.m_HistoryCursor + 1));
            // The cap is checked before the append, so the list can hold one entry more than
            // m_MaxHistoryItems. Example: with 101 entries and the cursor at 100, the oldest entry
            // is removed, the cursor becomes 99, and the append brings it back to 101 and 100.
            if (this.m_HistoryItems.Count > this.m_MaxHistoryItems)
            {
                int excess = this.m_HistoryItems.Count - this.m_MaxHistoryItems;
                this.m_HistoryItems.RemoveRange(0, excess);
                this.m_HistoryCursor -= excess;
            }
            this.m_HistoryItems.Add(pShellItem);
            ++this.m_HistoryCursor;
        }
        // The controls are informed and the event is raised even when the history did not change,
        // for example for the same folder or an invalid PIDL.
        this.InformConnectedControlsOfSameFolder(p_Sender, p_ItemIdList);
        this.OnFolderChanged();
    }

    [Description("Suppress informing connected controls on paths outside ShellTreeView.RootedAt/RootedAtFileSystemFolder"), Category("ShellBrowser"), Obsolete("Not supported anymore, handled in the ShellTree"), DefaultValue(false)]
    public bool ConsiderRootedAtProperty
    {
        get
        {
            return this.m_ConsiderRootedAtProperty;
        }
        set
        {
            this.m_ConsiderRootedAtProperty = value;
        }
    }

    /// <summary>
    /// Returns true when the item should be forwarded. Under a Desktop root every item passes.
    /// Library and user items pass under MyComputer, or under Network when they lie in the network.
    /// Other items pass when their special folder is the root itself, or under MyComputer unless
    /// they are desktop, internet, network, connections or nearby-computer items. Items not decided
    /// by these rules fall back to a path comparison.
    /// </summary>
    internal static bool IsOutsideRootedAt(ShellFolder p_RootFolder, ItemIdList p_ItemList)
    {
        if (p_ItemList == null)
            return false;
        if (p_RootFolder == ShellFolder.Desktop)
            return true;
        ShellFolder shellFolder = p_ItemList.SpecialFolder;
        if (shellFolder == ShellFolder.Libraries || shellFolder == ShellFolder.UsersFiles || shellFolder == ShellFolder.OtherUsers)
        {
            if (p_RootFolder == ShellFolder.MyComputer)
                return true;
            if (p_RootFolder == ShellFolder.Network && p_ItemList.IsInNetwork)
                return true;
        }
        else
        {
            if (p_RootFolder == shellFolder)
                return true;
            if (p_RootFolder == ShellFolder.MyComputer)
            {
                switch (shellFolder)
                {
                    case ShellFolder.Desktop:
                    case ShellFolder.Internet:
                    case ShellFolder.Network:
                    case ShellFolder.Connections:
                    case ShellFolder.ComputersNearMe:
                        return false;
                    default:
                        return true;
                }
            }
        }
        // Resolves the root's file-system folder. A root without one makes the item count as not
        // forwardable.
        using (ShellBrowser shellBrowser = new(p_RootFolder))
        {
            string folder = shellBrowser.Folder;
            if (string.IsNullOrEmpty(folder))
                return false;
            return ShellControlConnector.IsPathWithinRoot(folder, p_ItemList);
        }
    }

    /// <summary>
    /// True when the item's path equals the root path or lies below it. Example: root C:\Data and
    /// item C:\Data\Reports give true. An item with an empty path, or one that is the Desktop,
    /// gives false.
    /// </summary>
    internal static bool IsPathWithinRoot(string p_RootAtPath, ItemIdList p_ListRootList)
    {
        string str = p_ListRootList.Path;
        if (string.IsNullOrEmpty(str))
            return false;
        if (p_ListRootList.SpecialFolder == ShellFolder.Desktop)
            return false;
        if (PathCollection.SamePath(p_RootAtPath, str))
            return true;
        return PathCollection.IsSubPathOf(p_RootAtPath, str);
    }

    /// <summary>
    /// Runs under BeginUpdate so that controls which report back through PathChanged or
    /// SelectedFileChanged while being updated are ignored.
    /// </summary>
    private void InformConnectedControlsOfSameFolder(IShellControlConnectorTarget p_Sender, ItemIdList p_ItemList)
    {
        this.BeginUpdate();
        try
        {
            if (this.m_ConsiderRootedAtProperty)
            {
                ShellTreeView shellTreeView = null;
                // Only the first ShellTreeView in registration order decides. If the item is
                // within its root, the loop breaks and forwarding goes on. Otherwise the method
                // returns and no control is told, though the finally block still calls EndUpdate.
                // With no tree view registered, forwarding always proceeds.
                foreach (IShellControlConnectorTarget shellControl in this.m_ShellControlList)
                {
                    shellTreeView = shellControl as ShellTreeView;
                    if (shellTreeView != null)
                    {
                        ShellFolder rootedAt = shellTreeView.RootedAt;
                        if (shellTreeView.UsingFileSystemPath)
                        {
                            if (ShellControlConnector.IsPathWithinRoot(shellTreeView.RootedAtFileSystemFolder, p_ItemList))
                                break;
                            return;
                        }
                        else
                        {
                            if (ShellControlConnector.IsOutsideRootedAt(rootedAt, p_ItemList))
                                break;
                            return;
                        }
                    }
                }
            }
            foreach (IShellControlConnectorTarget shellControl in this.m_ShellControlList)
            {
                IShellControlConnectorTarget shellControlConnectorTarget = shellControl;
                // Uses Equals to skip the sender. A null sender, as passed from MoveInHistory,
                // skips nobody.
                if (!shellControlConnectorTarget.Equals(p_Sender))
                    shellControlConnectorTarget.FolderChanged(p_ItemList);
            }
        }
        finally
        {
            this.EndUpdate();
        }
    }

    [BrowsableAttribute(false), Description("The count of the items available in the history. This property is useful to call e.g. MoveInHistory")]
    public int HistoryCount
    {
        get
        {
            return this.m_HistoryItems.Count;
        }
    }

    [Description("This property contains the index of the current item in the history list"), BrowsableAttribute(false)]
    public int HistoryCursor
    {
        get
        {
            return this.m_HistoryCursor;
        }
    }

    /// <summary>
    /// Clamps to the ends of the history rather than failing. Example: with 3 entries and the
    /// cursor at 1, a delta of +5 lands on 2 and a delta of -4 lands on 0. The controls are
    /// informed directly, without PathChanged, so the history is not changed, no FolderChanged
    /// event is raised and Enabled is not checked.
    /// </summary>
    public void MoveInHistory(int delta)
    {
        if (this.m_HistoryCursor == -1)
            return;
        if (delta == 0)
            return;
        if (this.m_HistoryCursor + delta >= this.m_HistoryItems.Count)
            this.m_HistoryCursor = this.m_HistoryItems.Count - 1;
        else if (this.m_HistoryCursor + delta < 0)
            this.m_HistoryCursor = 0;
        else
            this.m_HistoryCursor += delta;
        this.InformConnectedControlsOfSameFolder(null, this.m_HistoryItems[this.m_HistoryCursor].PIDL);
    }

    /// <summary>
    /// Unlike MoveInHistory, this does not clamp. With 3 entries and the cursor at 1, +1 and -1
    /// give true while +2 and -2 give false. A delta of 0 is true whenever the history is
    /// non-empty.
    /// </summary>
    public bool IsMovePossible(int delta)
    {
        if (this.m_HistoryCursor == -1)
            return false;
        if (delta == 0)
            return true;
        if (this.m_HistoryCursor + delta < this.m_HistoryItems.Count)
            return this.m_HistoryCursor + delta >= 0;
        return false;
    }

    /// <summary>
    /// Returns null for an index out of range rather than throwing. GetCaptionForHistoryElement
    /// relies on this.
    /// </summary>
    public ShellItem GetHistoryElement(int p_Index)
    {
        if (p_Index < 0 || p_Index >= this.m_HistoryItems.Count)
            return null;
        return this.m_HistoryItems[p_Index];
    }

    /// <summary>
    /// Returns the backing list itself rather than a snapshot, so it reflects later navigation.
    /// </summary>
    public IEnumerable<ShellItem> GetHistoryEnumerable()
    {
        return this.m_HistoryItems;
    }

    public string GetCaptionForHistoryElement(int p_Index)
    {
        ShellItem historyElement = this.GetHistoryElement(p_Index);
        if (historyElement == null)
            return null;
        return historyElement.Caption;
    }

    [Description("This public method is used by the connected controls for synchronization. Usually this method should not be called by the user directly.")]
    public virtual void SelectedFileChanged(IShellControlConnectorTarget p_Sender, ItemIdList p_ItemIdList)
    {
        // Reports from controls that are being updated by the connector land here while the
        // counter is positive and are dropped.
        if (!this.Enabled || this.IsUpdating())
            return;
        this.BeginUpdate();
        try
        {
            foreach (IShellControlConnectorTarget shellControl in this.m_ShellControlList)
            {
                if (!shellControl.Equals(p_Sender))
                    shellControl.SelectedFileChange(p_ItemIdList);
            }
        }
        finally
        {
            this.EndUpdate();
        }
        // Raised after EndUpdate, so handlers run with the connector unmuted. The event is raised
        // only if the change was forwarded.
        this.OnFileChanged();
    }

    [Category("ShellBrowser"), Description("The current version of the ShellBrowser."), BrowsableAttribute(true), EditorBrowsableAttribute(EditorBrowsableState.Always)]
    public string Version
    {
        get
        {
            // Reports the version of the assembly that contains this component.
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.ToString();
        }
    }

    /// <summary>
    /// When false, Refresh, PathChanged and SelectedFileChanged do nothing, but
    /// SmartRefreshControls and MoveInHistory still act.
    /// </summary>
    private bool m_Enabled = true;
    [Category("ShellBrowser")]
    public bool Enabled
    {
        get
        {
            return this.m_Enabled;
        }
        set
        {
            this.m_Enabled = value;
        }
    }

    private bool m_ShowParentfolderItem = true;
    [BrowsableAttribute(false), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
    public bool ShowParentfolderItem
    {
        get
        {
            return this.m_ShowParentfolderItem;
        }
        set
        {
            this.m_ShowParentfolderItem = value;
        }
    }

    /// <summary>
    /// A single instance for the connector's lifetime. The constructor subscribes to its events, so
    /// it has no setter.
    /// </summary>
    private PathSelectionList m_SelectionList = new();
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), BrowsableAttribute(false)]
    public PathSelectionList SelectionList
    {
        get
        {
            return this.m_SelectionList;
        }
    }

    /// <summary>
    /// Registration order sets the notification order and which ShellTreeView is consulted for the
    /// root check.
    /// </summary>
    private List<IShellControlConnectorTarget> m_ShellControlList = new();
    private readonly List<ShellItem> m_HistoryItems = new();
    /// <summary>
    /// Index of the current entry in m_HistoryItems, or -1 while the history is empty.
    /// </summary>
    private int m_HistoryCursor = -1;
    private int m_MaxHistoryItems = 100;
}
