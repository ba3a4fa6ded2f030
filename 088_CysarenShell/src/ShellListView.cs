/*
 * Shows the contents of one shell folder as a Windows Forms list view, using one shared shell
 * browser (m_ShellBrowser) that holds the current folder and is stepped through item by item with
 * Next. FullRefresh clears the list, enumerates the folder into the staging list m_AddedItems and
 * then adds the staged items in one batch. SmartRefresh enumerates again and compares the result
 * with the items already shown, using their StillExists flags. Shell change notifications either
 * change the list directly or restart a 600 ms debounce timer, whose tick runs SmartRefresh and
 * reselects dropped entries. Item details load only when an item is drawn, optionally on a worker
 * pool that FullRefresh can cancel by tag. Drag and drop is forwarded to shell IDropTarget
 * objects, and IgnoreChanges mutes notification handling during refreshes, label edits and
 * disposal.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
using System.Collections.Specialized;
using System.Linq;
using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
    [Description(@"The ShellListView Component is an Explorer compatible filelist supporting the win32 shell extensions and much more")]
    [ToolboxItem(true)]
#pragma warning disable 0436
    [ToolboxBitmap(typeof(NoOpHost), "Cysaren.Shell.Resources.ShellListView.png")]
#pragma warning restore 0436
    public partial class ShellListView : CysarenBaseShellListView, ISupportInitializeNotification
    {
        #region Private Variables

        /// <summary>
        /// Works as a sentinel as well as a default. While CopyMode equals this value, OnDragOver
        /// and OnDragDrop leave the allowed effects as they are. Any other CopyMode is ANDed into
        /// them. For example, CopyMode = Copy with an allowed effect of Copy|Move|Link gives Copy.
        /// </summary>
        private const DragDropEffects DefaultCopyMode = DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move;

        // Global Members.
        private IDropTarget m_DropTarget;
        /// <summary>
        /// Holds the paths from the last drop. OnDragDrop fills it. The next timer tick in
        /// OnTimerElapsed selects the matching items and then sets the list back to null, so each
        /// drop is reselected once.
        /// </summary>
        private System.Collections.Generic.List<string> m_DroppedEntries;
        /// <summary>
        /// Holds the absolute id lists of the items that were selected when FullRefresh started.
        /// RestoreSelection removes each entry when an item matches it, so a saved entry can
        /// reselect at most one item.
        /// </summary>
        private System.Collections.Generic.List<ItemIdList> m_SelectedFileList;
        /// <summary>
        /// Debounce timer for changes that are not applied directly. Each FileChange or
        /// fall-through notification calls Stop and then Start, so a burst of events leads to a
        /// single SmartRefresh 600 ms after the last one.
        /// </summary>
        private System.Timers.Timer m_RefreshTimer = new System.Timers.Timer();
        private bool m_Details = true;
        private DragDropEffects m_CopyMode = DefaultCopyMode;
        private int m_AutoScrollDelay = 150;
        private bool m_UseThreadPool = true;
        private EventHandler m_onBeforeFullRefresh = null;
        private EventHandler m_onPopulated = null;
        private EventHandler m_onPathChanged = null;
        /// <summary>
        /// Staging list for new items. AddShellItem(ShellBrowser) appends to it, and items here are
        /// not yet in Items. FullRefresh, SmartRefresh and AddShellItem(ItemIdList) move the staged
        /// items into Items and then clear this list, and each of them relies on it being empty
        /// beforehand.
        /// </summary>
        private List<ListViewItem> m_AddedItems = new List<ListViewItem>();
        private bool m_ShowHidden = true;
        private bool m_ShowNetHood = true;
        private bool m_ShowOverlayIcons = false;
        private bool m_ShowRecycleBin = true;
        private bool m_ShowFiles = true;
        /// <summary>
        /// Backing field of ShowColorCompressed. The default (empty) Color means no special
        /// coloring.
        /// </summary>
        private Color argb_ShowColorCompressed;
        private Color argb_ShowColorEncrypted;
        private bool m_ShowParentFolder = false;
        private bool m_ShowFolders = true;

        #endregion

        /// <summary>
        /// State that is boxed and handed to the worker pool. The absolute id list is copied at
        /// queue time, so the worker uses the id list the item had when it was queued.
        /// </summary>
        private struct WorkItemArgs
        {
            public ShellListItem Item;
            public ItemIdList AbsoluteItemIdList;
        }

        /// <summary>
        /// Initializes a new instance of the ShellListView class.
        /// </summary>
        public ShellListView() {
            // Goes through the hidden OwnerDraw setter, which forces the base value to true. Owner
            // drawing is what makes OnDrawItem run, and OnDrawItem is where detail loading starts.
            this.OwnerDraw = true;
            this.ViewState = ViewState.Details;
            // Until a Path, FolderIdList or SpecialFolder is assigned, the control starts on the
            // Drives special folder.
            m_ShellBrowser.SpecialFolder = ShellFolder.Drives;
            // The chained assignment sets the cached column id and SortColumnShellID to the name
            // column in one statement. m_InitialSortColumnIndex = 0 then matches it by index.
            m_ColumnPropertiesCache.ColumnId = SortColumnShellID = SHCOLUMNID.ShellColumnName;
            m_InitialSortColumnIndex = 0;
            ShellContextMenu = true;
            base.LabelEdit = true;
            AllowDrop = true;

            // Selection changes reach ItemSelectionChange, which passes single selections on to
            // the ShellControlConnector.
            base.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.ItemSelectionChange);

            m_RefreshTimer.Enabled = false;
            m_RefreshTimer.Interval = 600.0;
            // Timer.Elapsed is raised through this control's ISynchronizeInvoke. OnTimerElapsed
            // therefore runs on the UI thread and can touch Items.
            m_RefreshTimer.SynchronizingObject = this;
            m_RefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimerElapsed);
            // With automatic refresh on, FullRefresh points ShellChangeNotifier.RootFolder at each
            // folder it loads.
            m_AutomaticRefresh = true;

            this.ShellChangeNotifier.BeginInit();
            // Every ChangePIDL notification ends in ChangeNotificationHandler. That handler
            // returns early while IgnoreChanges is set or the handle does not exist yet.
            this.ShellChangeNotifier.ChangePIDL += new EventHandler<ChangeNotificationPidlEventArgs>(this.ChangeNotificationHandler);
            this.ShellChangeNotifier.Recursive = false;
            // Assigned through the overridden property below. For a BackgroundContextMenu, that
            // setter also links the menu's ListView back to this control.
            this.BackgroundContextMenu = new BackgroundContextMenu();
        }



        #region Properties

        /// <summary>
        /// Set by SmartRefresh when it adds or removes items after DragLeaveOccurred was set.
        /// OnMouseUp reads it to decide whether to refresh again, and then resets it.
        /// </summary>
        protected bool ListChangedAfterDragLeave { get; set; }

        /// <summary>
        /// Set by OnDragLeave and cleared by OnMouseUp. While it is true, SmartRefresh records list
        /// changes in ListChangedAfterDragLeave.
        /// </summary>
        protected bool DragLeaveOccurred { get; set; }

        #endregion


        /// <summary>
        /// The base class builds its selected-items wrapper from this type. The SelectedItems
        /// property casts with 'as', so the two types must match or SelectedItems returns null.
        /// </summary>
        protected override Type GetSelectedItemCollectionType()
        {
            return typeof(ShellListViewSelectedItemCollection<ShellListItem>);
        }
        /// <summary>
        /// Same contract for the item collection. Items casts base.Items to
        /// ShellListViewItemCollection&lt;ShellListItem&gt; with 'as'.
        /// </summary>
        protected override Type GetItemCollectionType()
        {
            return typeof(ShellListViewItemCollection<ShellListItem>);
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Set before anything is released, so that notifications arriving during teardown are
            // dropped by ChangeNotificationHandler.
            IgnoreChanges = true;

            if (disposing)
            {
                if (m_RefreshTimer != null)
                    m_RefreshTimer.Dispose();
                if (this.ShellChangeNotifier != null)
                    this.ShellChangeNotifier.Dispose();
                this.ShellControlConnector = null;
            }
            base.Dispose(disposing);
        }

        #endregion //Dispose

        #region Event wrapper methods

        /// <summary>
        /// Raised at the start of FullRefresh, after pending detail jobs are cancelled and before
        /// the items are cleared. With no subscribers it does nothing.
        /// </summary>
        protected void OnBeforeFullRefresh()
        {
            if (m_onBeforeFullRefresh != null)
                m_onBeforeFullRefresh(this, new EventArgs());
        }
        /// <summary>
        /// Raised by FullRefresh when the first enumeration step did not report EndOfStream, and by
        /// the End notification.
        /// </summary>
        protected void OnPopulated()
        {
            if (m_onPopulated != null)
                m_onPopulated(this, new EventArgs());
        }
        protected void OnPathChanged()
        {
            if (m_onPathChanged != null)
                m_onPathChanged(this, new EventArgs());
        }
        /// <summary>
        /// Returns true when nobody handles AddItem. Otherwise every handler receives the same args
        /// object, so the CanAdd value left after the last handler decides whether the item is
        /// kept.
        /// </summary>
        protected bool OnAddItem(ShellListItem pItem)
        {
            EventHandler<AddItemEventArgs> handler = AddItem;

            if (handler == null)
                return true;                        // Let it add the item

            AddItemEventArgs args = new AddItemEventArgs(pItem);
            AddItem(this, args);

            return args.CanAdd;
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // The system still paints the row. This override only uses drawing as the trigger for
            // loading details, so only items that actually get painted pay for detail retrieval.
            e.DrawDefault = true;
            ShellListItem shellListItem = e.Item as ShellListItem;

            if (shellListItem != null)
                CompleteDetails(shellListItem);
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawSubItem(e);

            // A subscriber in base.OnDrawSubItem can clear DrawDefault and paint the subitem
            // itself. Only when it stays true is the background drawn here.
            if (e.DrawDefault) e.DrawBackground();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override IComparer GetListViewItemSorter()
        {
            // The control is its own sorter, so every base sort goes through Compare below.
            return this;
        }

        #endregion //Event wrapper methods

        #region DrawItems
        /// <summary>
        /// Loads image indexes either on the worker pool or inline, depending on UseThreadPool. It
        /// then queues the slower detail work. Slow folders and the Drives view are flagged so the
        /// item can treat their details as expensive.
        /// </summary>
        protected void CompleteDetails(ShellListItem aItem)
        {
            if (UseThreadPool)
                AcquireImageIndecesViaThreadPool(aItem);
            else
                aItem.CompleteDetails(this);
            bool slowFolder = (FolderIdList.IsSlow || (SpecialFolder == ShellFolder.Drives));
            aItem.QueueDetailsWorkItem(slowFolder);
        }

        protected void AcquireImageIndecesViaThreadPool(ShellListItem aItem)
        {
            // Two guards: details already done, or a job still in flight, which the non-null
            // QueuedCompleteDetailsWorkItem shows. Without the second guard, every repaint of a
            // visible row would queue another job.
            if (!aItem.DetailsCompleted &&
                null == aItem.QueuedCompleteDetailsWorkItem)
            {
                WaitCallback actualWorkItem = new WaitCallback(CompleteDetailsWorkItem);

                WorkItemArgs completeState = new WorkItemArgs();
                completeState.Item = aItem;
                completeState.AbsoluteItemIdList = aItem.AbsoluteItemIdList;

                // The marker is set before queueing, so a repaint that happens before the worker
                // starts still sees the job as pending.
                aItem.QueuedCompleteDetailsWorkItem = actualWorkItem;
                // Jobs carry WorkItemTag, so FullRefresh can drop all pending jobs of this control
                // with TerminateWorkItemsForTag before it clears the items those jobs point at.
                WorkerThreadPool.Instance.QueueUserWorkItem(actualWorkItem,
                    completeState,
                    this.WorkItemTag);
            }
        }

        /// <summary>
        /// Runs on a pool thread. It applies details for the id list captured at queue time and
        /// then clears the in-flight marker, so the item can be queued again later if
        /// DetailsCompleted is still false.
        /// </summary>
        private void CompleteDetailsWorkItem(object state)
        {
            WorkItemArgs cds = (WorkItemArgs)state;
            ShellListItem item = cds.Item;
            item.ApplyItemDetails(this, cds.AbsoluteItemIdList, false);
            item.QueuedCompleteDetailsWorkItem = null;
        }
        #endregion

        #region Shell Change Notification

        /// <summary>
        /// Drains the shared browser's enumeration into m_AddedItems and reselects saved items as
        /// they appear. EndOfStream is returned only when the very first Next call reports it. If
        /// at least one item was retrieved, any later result ends the loop as KeepTrying. Access
        /// denied anywhere in the loop becomes Unauthorized, which FullRefresh answers by climbing
        /// to the parent folder.
        /// </summary>
        private ShellBrowserBase.AsyncResult ShellChangeMoveNext()
        {
            try
            {
                ShellBrowserBase.AsyncResult result = m_ShellBrowser.Next(this.ShellChangeNotifier);
                if (result == ShellBrowserBase.AsyncResult.EndOfStream)
                    return ShellBrowserBase.AsyncResult.EndOfStream;

                while (result == ShellBrowserBase.AsyncResult.ItemRetrieved)
                {
                    ShellListItem item;
                    item = AddShellItem(m_ShellBrowser);
                    RestoreSelection(item);
                    result = m_ShellBrowser.Next(this.ShellChangeNotifier);
                }
                return ShellBrowserBase.AsyncResult.KeepTrying;
            }
            catch (UnauthorizedAccessException)
            {
                return ShellBrowserBase.AsyncResult.Unauthorized;
            }
        }

        #endregion

        #region Collection change operations

        /// <summary>
        /// Builds a list item from the browser's current entry and stages it. It returns null, and
        /// stages nothing, when the name is empty, when the item is one of the filtered Desktop
        /// entries, when show options hide it, or when an AddItem handler vetoes it.
        /// </summary>
        protected ShellListItem AddShellItem(ShellBrowser pShellBrowser)
        {
            // A null browser means the control's own shared browser. Callers that must not move
            // the shared browser pass a copy.
            if (pShellBrowser == null)
                pShellBrowser = this.m_ShellBrowser;

            string itemName = pShellBrowser.GetShellObjectName();

            if (string.IsNullOrEmpty(itemName))
                return null;

            // Applies only before Windows 7 and only while listing the Desktop. Entries whose name
            // equals LocalizedStrings.TitleText, or that are folders named
            // LocalizedStrings.LabelText, are left out. The comparison ignores case under the
            // current culture.
            if (!ShellBrowserBase.IsWindows7OrLater &&
                pShellBrowser.FolderIdList.IsSpecialFolder(ShellFolder.Desktop))
            {
                if ((itemName.Equals(LocalizedStrings.LabelText, StringComparison.CurrentCultureIgnoreCase) &&
                    pShellBrowser.IsFolder) ||
                    itemName.Equals(LocalizedStrings.TitleText, StringComparison.CurrentCultureIgnoreCase))
                {
                    return null;
                }
            }

            bool proceed = ShowOptionsShouldShow(pShellBrowser);
            if (!proceed)
                return null;

            ShellListItem item = new ShellListItem(
                pShellBrowser.AbsoluteItemIdList,
                pShellBrowser.ItemIdList,
                itemName,
                pShellBrowser.IsFolder);

            // Subitems are prepared eagerly only when someone listens to AddItem, so that handlers
            // can inspect column values before deciding CanAdd.
            if (this.AddItem != null)
                item.PrepareSubitems(this);

            if (!OnAddItem(item))
                return null;

            // The item is staged but not yet in Items. The caller must move it there.
            this.m_AddedItems.Add(item);

            return item;
        }

        /// <summary>
        /// Adds one item reported by a notification. Empty id lists and id lists outside the
        /// current folder are ignored.
        /// </summary>
        protected void AddShellItem(ItemIdList pItemIdList)
        {
            if (pItemIdList.Count < 1)
                return;

            if (!FolderIdList.IsParentOf(pItemIdList))
                return;

            // A copy of the shared browser is used, so positioning it on the new item leaves the
            // control's own browser where it is.
            using (ShellBrowser shellBrowser = new ShellBrowser(this.m_ShellBrowser))
            {
                shellBrowser.AbsoluteItemIdList = pItemIdList;

                ShellListItem shellItem;
                if ((shellItem = AddShellItem(shellBrowser)) != null)
                {
                    RestoreSelection(shellItem);

                    // Index 0 is the item just staged only because the staging list is empty
                    // outside a refresh. The list is cleared right after, to restore that state.
                    Items.Add(this.m_AddedItems[0]);

                    this.m_AddedItems.Clear();
                }

            }
        }

        /// <summary>
        /// Adds the '..' entry unless a connector disables it or the folder is the root, meaning an
        /// id list with no parts. The entry goes straight into Items. FullRefresh calls this before
        /// AddRange, so '..' is inserted ahead of the folder's entries.
        /// </summary>
        protected void AddParentFolderItem()
        {
            if ((ShellControlConnector != null) && !ShellControlConnector.ShowParentfolderItem)
                return;

            if (FolderIdList.Count <= 0)
                return;

            ShellListItem parentsFolderItem = new ParentFolderItem();
            parentsFolderItem.CheckState = CheckState.None;
            Items.Add(parentsFolderItem);
            CompleteDetails(parentsFolderItem);
        }

        private void GenerateDefaultColumns()
        {
            // Probes shell column indexes 0 to 289 in order and adds a header, with its default
            // width, for each index the shell reports as visible by default.
            for (int shellIndex = 0;
                shellIndex < 290;
                shellIndex++)
            {
                int width;

                if (!IsColumnVisibleByDefault(shellIndex, out width))
                    continue;

                CysarenShellColumnHeader newColumn = InternalColumns.AddHeader(shellIndex);

                newColumn.Width = width;
            }
        }

        /// <summary>
        /// Rebuilds headers from the cached column set of the current folder and skips custom and
        /// invalid ids. It stops and returns false at the first header with no shell index, and
        /// headers added before that point stay in place. Widths are looked up by shell index, not
        /// by position.
        /// </summary>
        private bool GenerateColumns()
        {
            SHCOLUMNID[] columnIds = m_ColumnPropertiesCache[this.ShellBrowser.FolderIdList].ColumnIds;
            for (int columnIndex = 0; columnIndex < columnIds.Length; columnIndex++)
            {
                SHCOLUMNID columnId = columnIds[columnIndex];

                if (columnId.IsCustomId() || columnId.IsInvalid())
                    continue;

                CysarenShellColumnHeader newCysarenShellColumnHeader = InternalColumns.AddHeader(columnId);
                if (newCysarenShellColumnHeader.ShellIndex < 0)
                    return false;

                newCysarenShellColumnHeader.Width = m_ColumnPropertiesCache[this.ShellBrowser.FolderIdList].ColumnWidths[newCysarenShellColumnHeader.ShellIndex];
            }
            return true;
        }
        #endregion //Collection change operations

        #region AutoResize Columns

        public new void AutoResizeColumn(int columnIndex, ColumnHeaderAutoResizeStyle headerAutoResize)
        {
            // Refreshes first so that widths are measured against current contents. With no items
            // there is nothing to measure, and the base call is skipped.
            SmartRefresh();
            if (Items.Count <= 0)
                return;
            base.AutoResizeColumn(columnIndex, headerAutoResize);
        }

        public new void AutoResizeColumns(ColumnHeaderAutoResizeStyle headerAutoResize)
        {
            SmartRefresh();
            if (Items.Count <= 0)
                return;
            base.AutoResizeColumns(headerAutoResize);
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// Navigates to a new folder on request. Null or invalid id lists are ignored, as is a
        /// Strict-equal folder that is already populated, so repeated notifications do not reload
        /// the list.
        /// </summary>
        [Description(@"Gets called if the active folder should change.")]
        public override void FolderChanged(ItemIdList p_ItemIdList)
        {
            if (p_ItemIdList == null)
                return;

            if (p_ItemIdList.IsInvalid)
                return;

            if (p_ItemIdList.CompareTo(FolderIdList, ItemIdListComparison.Strict) == 0 &&
                this.Items.Count > 0)
            {
                return;
            }
            try
            {
                // The folder is stored before the handle check. Without a handle the new folder is
                // remembered but not loaded until a later refresh.
                m_ShellBrowser.FolderIdList = p_ItemIdList;

                if (!IsHandleCreated)
                    return;
                SelectedItems.Clear();

                InformPathChanged();
                FullRefresh();
            }
            catch (DirectoryNotFoundException)
            {
                // A folder that has disappeared leaves an empty list instead of the previous
                // folder's contents.
                Items.Clear();
            }
        }

        [Description(@"Gets called if the selected file should change.")]
        public override void SelectedFileChange(ItemIdList p_ItemIdList)
        {
            // Both selections are cleared even when the id list is null or lies in another folder,
            // so a null request simply deselects everything.
            SelectedFiles.Clear();
            SelectedItems.Clear();

            if (p_ItemIdList == null)
                return;

            // Ensure the shell list contains the selected file
            if (m_ShellBrowser.FolderIdList.Equals(p_ItemIdList.Parent))
            {
                // Only a file inside the currently listed folder can be selected here. Its last
                // part is the item's id relative to this folder.
                m_ShellBrowser.AbsoluteItemIdList = p_ItemIdList;
                // Select item at offset
                SelectPidl(p_ItemIdList.LastPart());
            }
        }

        /// <summary>
        /// Clears the cached selected-file list. It then reports to the connector: null for an
        /// empty selection and the item's absolute id for exactly one selected item. Selections of
        /// two or more items are not reported. The event args are never read, which is why the
        /// deletion handler can pass null.
        /// </summary>
        internal override void ItemSelectionChange(object source, ListViewItemSelectionChangedEventArgs e)
        {
            ShellListBaseItem item = null;

            if (m_SelectedFiles != null)
                m_SelectedFiles.Clear();

            if (ShellControlConnector == null)
                return;

            if (SelectedItems.Count == 0)
            {
                ShellControlConnector.SelectedFileChanged(this, null);
                return;
            }

            if (SelectedItems.Count != 1)
                return;

            item = SelectedItems[0];

            if (!item.AbsoluteItemIdList.IsInvalid)
                ShellControlConnector.SelectedFileChanged(this,
                                                         item.AbsoluteItemIdList);
        }

        public void Sort()
        {
            // Sorting is forced to Ascending when it is None, so that base.Sort always orders the
            // items. Compare reads Sorting to choose the direction.
            if (base.Sorting == SortOrder.None)
                base.Sorting = SortOrder.Ascending;
            base.Sort();
        }

        #region Shell change notification

        /// <summary>
        /// One-shot handler for the debounce timer. The Enabled check drops a tick that had already
        /// been queued when something disabled the timer, such as a drive notification.
        /// </summary>
        private void OnTimerElapsed(object source, EventArgs e)
        {
            if (!m_RefreshTimer.Enabled)
                return;

            m_RefreshTimer.Enabled = false;

            SmartRefresh();

            // After the refresh, the entries of the last drop are selected. With no pending drop,
            // or an empty one, the method stops here and the list is reset to null.
            if (this.m_DroppedEntries == null)
                return;

            if (m_DroppedEntries.Count == 0)
            {
                m_DroppedEntries = null;
                return;
            }

            string[] droppedEntryArray = m_DroppedEntries.ToArray();
            m_DroppedEntries = null;
            ListViewItem item = null;

            this.Focus();

            // Every item is deselected first, so only items whose normalized path matches a
            // dropped path end up selected. The first match in list order is scrolled into view.
            foreach (ShellListItem shellListItem in Items)
            {
                shellListItem.Selected = false;
                string fullPath = ShellPathHelper.NormalizePath(shellListItem.FullPath);

                for (int index = 0; index < droppedEntryArray.Length; index++)
                {
                    if (fullPath.Equals(ShellPathHelper.NormalizePath(droppedEntryArray[index])))
                    {
                        if (item == null)
                            item = shellListItem;

                        shellListItem.Selected = true;
                        break;
                    }
                }
            }

            if (item != null)
                item.EnsureVisible();
        }

        /// <summary>
        /// Central handler for shell notifications. Additions, deletions, in-folder updates,
        /// creations and renames of the shown folder are applied directly, and drive or share
        /// events trigger a full reload. Anything not handled falls through to the debounce timer.
        /// </summary>
        protected void ChangeNotificationHandler(object sender, ChangeNotificationPidlEventArgs e)
        {
            if (!IsHandleCreated ||
                DesignMode ||
                IgnoreChanges ||
                Disposing)
            {
                return;
            }

            if (e == null)
                throw new ArgumentNullException("e");

            // Added item notification.
            if (e.Event == NotificationEvents.ItemAdded)
            {
                if (e.Pidl1 != null)
                {
                    // A search result folder turns sorting off by setting SortColumn to -1, which
                    // makes Compare return 0, so results stay in arrival order as they stream in.
                    if (FolderIdList is SearchFolder)
                    {
                        this.SortColumn = -1;
                    }

                    AddShellItem(e.Pidl1);
                    return;
                }
            }
            if (e.Event == NotificationEvents.End)
            {
                OnPopulated();
                // An empty search result gets a shell-provided empty text, loaded from Shell32.dll
                // resources.
                if (FolderIdList is SearchFolder)
                {
                    if (Items.Count == 0)
                        EmptyText = NativeMenuMethods.LoadResourceString(13333u, 0u, "Shell32.dll", "");
                }
                return;
            }

            // Drive or share notification.
            if ((e.Event & (NotificationEvents.MediaRemoved |
                                    NotificationEvents.DriveRemoved |
                                    NotificationEvents.NetShare)) > 0)
            {
                m_RefreshTimer.Enabled = false;

                if ((e.Event & (NotificationEvents.MediaRemoved | NotificationEvents.DriveRemoved)) > 0)
                {
                    if (e.Pidl1 != null)
                    {
                        // If the removed drive or medium holds the folder being shown, the view
                        // falls back to Drives. The SpecialFolder setter reloads the list on its
                        // own, so this branch returns.
                        if (e.Pidl1.IsParentOf(FolderIdList))
                        {
                            SpecialFolder = ShellFolder.Drives;
                            return;
                        }
                    }
                }

                FullRefresh();
                return;
            }

            if ((e.Event & (NotificationEvents.Deleted | NotificationEvents.ShellItemDeleted)) > 0)
            {
                // The item is found by the last part of the deleted id, relative to this folder.
                // If it was selected, the connector is told again, because the selection changed
                // by removal.
                ShellListItem listItemFromChangedPath = ItemOfPidl(e.Pidl1.LastPart()) as ShellListItem;
                if (listItemFromChangedPath != null)
                {
                    bool isSelected = listItemFromChangedPath.Selected;
                    listItemFromChangedPath.Remove();
                    if (isSelected)
                        ItemSelectionChange(this, null);
                }

                return;
            }

            // In thumbnail view, updates to Thumbs.db files are ignored. Their path is matched
            // case-sensitively by suffix.
            if (ViewState == ViewState.Thumbnails &&
                        (e.Event & NotificationEvents.ItemUpdated) > 0)
            {
                if (e.Pidl1.Path.EndsWith("Thumbs.db", StringComparison.Ordinal))
                    return;
            }
            // A folder update for any folder other than the one shown is dropped here, before it
            // can reach the timer.
            if ((e.Event & NotificationEvents.FolderUpdated) > 0)
            {
                if (!PathCollection.SamePath(e.Pidl1.Path, Path))
                    return;
            }
            // Update notification.
            if ((e.Event & NotificationEvents.ItemUpdated) > 0)
            {
                // An item updated inside this folder is reloaded in place, with no refresh.
                // Updates elsewhere continue to the checks below and end at the timer.
                if (PathCollection.SamePath(e.Pidl1.ParentPath, m_ShellBrowser.Folder))
                {
                    ShellListItem listItemFromChangedPath = ItemOfPidl(e.Pidl1.LastPart()) as ShellListItem;
                    if (listItemFromChangedPath != null)
                        listItemFromChangedPath.Reload(e.Pidl1);
                    return;
                }
            }

            if (e.Event == NotificationEvents.Created || e.Event == NotificationEvents.ShellItemCreated)
            {
                // A created item is added only if it is a direct child and not already in the
                // list, which covers a refresh that has already picked it up. Creations always
                // stop here, even when nothing is added.
                if (FolderIdList.Equals(e.Pidl1.Parent) &&
                    !(ItemOfPidl(e.Pidl1.LastPart()) is ShellListItem))
                {
                    AddShellItem(e.Pidl1);
                }
                return;
            }
            if (e.Event == NotificationEvents.Renamed || e.Event == NotificationEvents.ShellItemRenamed)
            {
                // The connector's selection list keeps its paths in step: the old path (Pidl1)
                // becomes the new one (Pidl2).
                if (ShellControlConnector != null)
                    ShellControlConnector.SelectionList.PathWasRenamed(e.Pidl1.Path, e.Pidl2.Path);

                // If we are renaming the folder, which is currently being displayed
                if (e.Event == NotificationEvents.ShellItemRenamed)
                {
                    // When the folder being displayed is itself renamed, the control follows it to
                    // its new path and reloads. Renames of items inside the folder fall through to
                    // the timer.
                    if (PathCollection.SamePath(e.Pidl1.Path, Path))
                    {
                        m_ShellBrowser.Folder = e.Pidl2.Path;

                        FullRefresh();
                        return;
                    }
                }
            }

            // Restarting the timer collapses bursts of other notifications into one SmartRefresh.
            m_RefreshTimer.Stop();
            m_RefreshTimer.Start();
        }

        #endregion

        private void SaveSelection()
        {
            // Selection is captured as absolute id lists, because FullRefresh replaces every item
            // object and only the ids survive.
            m_SelectedFileList = SelectedItems.Cast<ShellListItem>().Select(item => item.AbsoluteItemIdList).ToList();
        }

        private void RestoreSelection(ShellListItem item)
        {
            if (item == null)
                return;

            if (m_SelectedFileList == null)
                return;

            if (m_SelectedFileList.Count == 0)
                return;

            // IndexOf compares with ItemIdList equality. Removing the match means two items with
            // equal ids cannot both take the same saved entry.
            int index = m_SelectedFileList.IndexOf(item.AbsoluteItemIdList);
            if (index >= 0)
            {
                item.Selected = true;
                m_SelectedFileList.RemoveAt(index);
            }
        }

        /// <summary>
        /// Reloads the folder from scratch. Calls are ignored while the control is disabled,
        /// initializing or already refreshing. A folder must have been set first, otherwise this
        /// throws.
        /// </summary>
        [Description(@"Fully refreshs the contents of the control.")]
        public override void FullRefresh()
        {
            if (!Enabled ||
                IsInitializing ||
                IsRefreshing)
            {
                return;
            }

            if ((m_ShellBrowser.FolderIdList == null) ||
                m_ShellBrowser.FolderIdList.IsInvalid)
            {
                throw new InvalidOperationException("ShellList.FullRefresh() called before a path was set.");
            }

            using (SetCursor wait = new SetCursor())
            {
                // Notifier updates are held until the final finally, and IgnoreChanges mutes the
                // handler. Events caused by the reload itself therefore do not loop back into
                // refreshes.
                this.ShellChangeNotifier.BeginUpdate();

                // Pending detail jobs point at items that are about to be cleared, so they are
                // dropped before Items.Clear.
                WorkerThreadPool.Instance.TerminateWorkItemsForTag(this.WorkItemTag);

                OnBeforeFullRefresh();

                IgnoreChanges = true;

                SaveSelection();

                BeginUpdate();

                IsRefreshing = true;
                ShellBrowserBase.AsyncResult result;
                try
                {
                    Items.Clear();
                    CleanUpThumbnails();
                    InitColumns();
                    InvalidateSortColumns();
                    SetSortOrder(SortColumnShellID, base.Sorting);

                    EmptyText = (FolderIdList is SearchFolder) ?
                        NativeMenuMethods.LoadResourceString(41480u, 0u, "ExplorerFrame.dll", "") : string.Empty;

                    // The staging list is filled here, and saved selections are restored as items
                    // appear.
                    result = ShellChangeMoveNext();

                    // Access denied climbs one folder at a time until some folder can be listed or
                    // the Desktop is reached. For example, an unreadable folder X:\a\b is replaced
                    // by X:\a and, if that also fails, by X:\.
                    while (result == ShellBrowserBase.AsyncResult.Unauthorized)
                    {
                        if (m_ShellBrowser.AbsoluteItemIdList != null &&
                            m_ShellBrowser.AbsoluteItemIdList.IsSpecialFolder(ShellFolder.Desktop))
                        {
                            break;
                        }
                        m_ShellBrowser.SelectParent();
                        result = ShellChangeMoveNext();
                    }

                    try
                    {
                        ListViewItem[] addedItems = new ListViewItem[m_AddedItems.Count];
                        m_AddedItems.CopyTo(addedItems);

                        // In thumbnail view the large image list is detached and then set to
                        // ThumbnailImageList again, after thumbnails were cleaned up above.
                        if (ViewState == ViewState.Thumbnails)
                            LargeImageList = null;

                        if (ViewState == ViewState.Thumbnails)
                            LargeImageList = ThumbnailImageList;

                        // The '..' entry is added before the batch, so it is inserted first.
                        if (ShowParentFolder)
                            AddParentFolderItem();

                        if (ViewState == ViewState.Tile)
                        {
                            m_LargeImages.SetSystemImageList(this);
                        }

                        Items.AddRange(addedItems);
                    }
                    finally
                    {
                        EndUpdate();
                        IsRefreshing = false;
                        m_AddedItems.Clear();
                    }

                    if (!DesignMode)
                    {
                        // Detail loading starts for every item once the list is visible again, not
                        // only for painted ones.
                        foreach (ShellListItem item in Items)
                            this.CompleteDetails(item);
                    }

                    // Populated is skipped when the first enumeration step already reported
                    // EndOfStream.
                    if (result != ShellBrowserBase.AsyncResult.EndOfStream)
                        OnPopulated();

                    // Change notifications are rebound to the newly loaded folder.
                    if (this.AutomaticRefresh)
                        this.ShellChangeNotifier.RootFolder = FolderIdList;
                }
                finally
                {
                    if (IsRefreshing)
                    {
                        EndUpdate();
                        IsRefreshing = false;
                        m_AddedItems.Clear();
                    }
                    IgnoreChanges = false;
                    this.ShellChangeNotifier.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Updates the list in place by marking every item as missing, re-enumerating, keeping
        /// matches and staging new entries, then removing whatever stayed unmatched. Search folders
        /// are never refreshed this way.
        /// </summary>
        [Description(@"Performs a quick refresh of the contents of the ShellListView.")]
        public override void SmartRefresh()
        {
            if (!Enabled ||
                IgnoreChanges ||
                IsRefreshing ||
                FolderIdList is SearchFolder)
            {
                return;
            }

            // Large lists (more than 500 items) and folders whose special-folder check against
            // ShellFolder.None succeeds take a full reload instead. Window painting is locked
            // around it, and the scroll position is restored if it still points inside the list.
            if (Items.Count > 500 ||
                FolderIdList.IsSpecialFolder(ShellFolder.None))
            {
                int vscrollpos = VerticalScrollPos;

                NativeMenuMethods.MenuApi.LockWindowUpdate(Handle);

                try
                {
                    FullRefresh();

                    if (vscrollpos > -1 &&
                        vscrollpos <= (Items.Count - 1))
                    {
                        VerticalScrollPos = vscrollpos;
                    }
                }
                finally
                {
                    NativeMenuMethods.MenuApi.LockWindowUpdate(IntPtr.Zero);
                }
                return;
            }

            ShellBrowserBase.AsyncResult result;

            PathCollection cutItems = new PathCollection();
            try
            {
                result = m_ShellBrowser.Next(this.ShellChangeNotifier);

                // An immediate EndOfStream leaves the list unchanged. This happens before any item
                // is marked missing, so nothing is removed.
                if (result == ShellBrowserBase.AsyncResult.EndOfStream)
                    return;

                foreach (ShellListItem lvItem in Items)
                {
                    // The '..' entry is never marked missing, so the removal pass below leaves it
                    // alone.
                    if (lvItem is ParentFolderItem)
                        continue;

                    lvItem.StillExists = false;
                }

                while (result == ShellBrowserBase.AsyncResult.ItemRetrieved)
                {
                    // Entries hidden by the show options are skipped without being marked as
                    // existing. Items that became hidden are therefore removed below.
                    if (!ShowOptionsShouldShow(m_ShellBrowser))
                    {
                        result = m_ShellBrowser.Next(this.ShellChangeNotifier);
                        continue;
                    }

                    // Existing items are matched by relative id. Unmatched entries go through
                    // AddShellItem and end up in the staging list.
                    ShellListItem foundItem = ItemOfPidl(m_ShellBrowser.ItemIdList) as ShellListItem;
                    if (foundItem == null)
                        AddShellItem(m_ShellBrowser);
                    else
                    {
                        foundItem.StillExists = true;

                        // In the Drives view the display name is refreshed, because a drive's
                        // label can change without its id changing.
                        if (m_ShellBrowser.FolderIdList.IsSpecialFolder(ShellFolder.Drives))
                            foundItem.Text = m_ShellBrowser.GetShellObjectName();

                        if (ViewState == ViewState.Thumbnails)
                        {
                            // In thumbnail view, details are reloaded when the seconds component
                            // of the time since the entry's last change date falls below the
                            // threshold.
                            TimeSpan timeSpan = DateTime.Now - m_ShellBrowser.GetLastChangeDate();
                            if (timeSpan.Seconds < 0.0002)
                            {
                                foundItem.CompleteDetails(this);
                            }
                        }
                    }

                    result = m_ShellBrowser.Next(this.ShellChangeNotifier);
                }
            }
            catch (SystemException)
            {
            }

            try
            {
                // Staged items are added in one call, and the staging list is emptied even if the
                // add fails.
                ListViewItem[] array = new ListViewItem[m_AddedItems.Count];
                // Get the items, which where added to the list.
                m_AddedItems.CopyTo(array);
                if (array.Length != 0)
                {
                    Items.AddRange(array);
                    // Changes made after a drag left the control are recorded, so OnMouseUp can
                    // refresh once more.
                    if (DragLeaveOccurred)
                        ListChangedAfterDragLeave = true;
                }
            }
            finally
            {
                m_AddedItems.Clear();
            }

            // Delete all items in the list that do not exist in the updated folder.
            foreach (ShellListItem shellListItem in Items)
            {
                if (shellListItem == null)
                    continue;

                shellListItem.RefreshCheckState();

                if (!shellListItem.StillExists)
                {
                    // Missing items that were marked Cut are collected, so that the operation can
                    // be reported as a completed cut, meaning the items moved away.
                    if (shellListItem.Cut)
                    {
                        cutItems.Add(shellListItem.FullPath);
                    }

                    shellListItem.Remove();

                    if (DragLeaveOccurred)
                        ListChangedAfterDragLeave = true;
                }
            }

            if (cutItems.Count > 0)
                OnOperation(ShellOperation.Cut | ShellOperation.Remove, cutItems, string.Empty);
        }


        /// <summary>
        /// Compare two ShellListItem objects with their ItemIdList with eachother. 
        /// User added columns will be compared by the item's SubItem strings at the SortColumn index.
        /// </summary>
        [Description(@"Compare two ShellListItem objects with their ItemIdList with eachother. User added columns will be compared by the item's SubItem strings at the SortColumn index.")]
        public override int Compare(object x, object y)
        {
            // Orders two items for the base sorter. A negative SortColumn means every pair
            // compares equal. Items that are not ShellListItem also compare equal, and the '..'
            // entry always sorts first.
            int nColumn = SortColumn;
            if (nColumn < 0)
                return 0;
            ShellListItem itemX = x as ShellListItem;
            ShellListItem itemY = y as ShellListItem;
            if ((itemX == null) || (itemY == null))
                return 0;
            if (itemX is ParentFolderItem)
                return -1;
            if (itemY is ParentFolderItem)
                return 1;

            // The direction is applied by multiplying. For example, in descending order the shell
            // returns 1 for 'x after y', and -1 × 1 = -1 places x first.
            int sort_direction = Sorting == SortOrder.Ascending ? 1 : -1;

            if (IsCustomColumn(nColumn))
                return CustomCompare(itemX, itemY, sort_direction);

            // From Vista on, search results and Control Panel items on any column past the first
            // are compared by their property values as variants, not by the folder's own
            // comparison.
            if (ShellBrowserBase.IsVistaOrLater &&
                SortColumn > 0 &&
                ((FolderIdList is SearchFolder) ||
                FolderIdList.IsInSpecialFolder(ShellFolder.ControlPanel)))
            {
                object xValue = itemX.GetVariantValue(SortColumnShellID, true);
                object yValue = itemY.GetVariantValue(SortColumnShellID, true);
                return sort_direction * NativeMenuMethods.MenuApi.VariantCompare(ref xValue, ref yValue);
            }

            // The default path lets the shell folder compare the two relative ids on the shell
            // column index that is currently sorted.
            return sort_direction * m_ShellBrowser.Compare(
                itemX.m_RelativeItemIdList, itemY.m_RelativeItemIdList,
                m_SortColumnShellIndex);
        }

        #endregion Public Methods and Properties

        #region ListView event handling

        /// <summary>
        /// After a drag has left the control, the list refreshes again if it changed. Two internal
        /// state bits of the base ListView are then cleared through reflection, but only when both
        /// are set. If that private field cannot be found, this step is skipped.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (DragLeaveOccurred)
            {
                if (ListChangedAfterDragLeave)
                    SmartRefresh();

                FieldInfo fi = typeof(ListView).GetField("listViewState", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (fi != null)
                {
                    BitVector32? listViewState;
                    listViewState = fi.GetValue(this) as BitVector32?;
                    if (listViewState.HasValue)
                    {
                        BitVector32 state = listViewState.Value;
                        if (state[0x100000] && state[0x8000000])
                        {
                            state[0x100000] = false;
                            state[0x8000000] = false;
                            fi.SetValue(this, state);
                        }
                    }
                }

                ListChangedAfterDragLeave = false;
                DragLeaveOccurred = false;
            }

            // The mouse back and forward buttons step the connector's history by -1 and +1.
            if (e.Button == MouseButtons.XButton1)
            {
                if (ShellControlConnector != null)
                    ShellControlConnector.MoveInHistory(-1);
            }
            if (e.Button == MouseButtons.XButton2)
            {
                if (ShellControlConnector != null)
                    ShellControlConnector.MoveInHistory(1);
            }

            base.OnMouseUp(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Handled starts as true. Every branch that does not act sets it back to false, so
            // unhandled keys still reach default ListView behaviour.
            e.Handled = true;

            Keys keyPress = e.KeyCode;

            switch (keyPress)
            {
                // Alt+Left and Alt+Right step through history, and Alt+Up goes to the parent
                // folder. Without Alt, the arrows keep their normal item navigation.
                case Keys.Left:
                    if (e.Alt && ShellControlConnector != null)
                        ShellControlConnector.MoveInHistory(-1);
                    else
                        e.Handled = false;
                    break;
                case Keys.Right:
                    if (e.Alt && ShellControlConnector != null)
                        ShellControlConnector.MoveInHistory(1);
                    else
                        e.Handled = false;
                    break;
                case Keys.Up:
                    if (e.Alt)
                        GoUp();
                    else
                        e.Handled = false;
                    break;
                case Keys.Delete:
                    InvokeCommandOnSelected(ShellCommand.Delete);
                    break;
                case Keys.A:
                    if (e.Control)
                        SelectAll();
                    else
                        e.Handled = false;
                    break;
                case Keys.C:
                    if (e.Control)
                        InvokeCommandOnSelected(ShellCommand.Copy);
                    else
                        e.Handled = false;
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        // The paste goes to the shown folder itself. Only a successful paste asks
                        // the connector to refresh its controls.
                        if (InvokeCommandOnFolder(ShellCommand.Paste))
                        {
                            if (ShellControlConnector != null)
                                ShellControlConnector.SmartRefreshControls(this);
                        }
                    }
                    else
                        e.Handled = false;
                    break;
                case Keys.X:
                    if (e.Control)
                        InvokeCommandOnSelected(ShellCommand.Cut);
                    else
                        e.Handled = false;
                    break;
                case Keys.F2:
                    InvokeCommandOnSelected(ShellCommand.Rename);
                    break;
                case Keys.F5:
                    FullRefresh();
                    break;
                case Keys.F10:
                    if (e.Shift && ShowContextMenu)
                        DisplayContextMenu();
                    else
                        e.Handled = false;
                    break;
                case Keys.Apps:
                    // Apps counts as handled only when context menus are enabled. With nothing
                    // selected the background menu opens at (0,0). A selection consisting only of
                    // '..' gets the ContextMenuStrip at the mouse position instead of a shell
                    // menu.
                    e.Handled = ShowContextMenu;
                    if (ShowContextMenu)
                    {
                        if (SelectedItems.Count == 0)
                        {
                            DisplayBackgroundContextMenu(new Point(0, 0));
                        }
                        else if (ShellContextMenu && (SelectedItems.Count != 1 || !(SelectedItems[0] is ParentFolderItem)))
                            DisplayContextMenu();
                        else if (ContextMenuStrip != null)
                            ContextMenuStrip.Show(MousePosition);
                    }
                    break;
                case Keys.Back:
                    // Backspace goes up unless a connector exists and disables the '..' entry.
                    if ((ShellControlConnector == null) || ShellControlConnector.ShowParentfolderItem)
                        GoUp();
                    break;
                case Keys.Enter:
                    if (e.Alt)
                        InvokeCommandOnSelected(ShellCommand.Properties);
                    else
                        InvokeCommandOnSelected(ShellCommand.Default);
                    break;
                case Keys.Space:
                    // Space toggles the focused item's check state, but only in checkbox mode with
                    // a connector attached.
                    if (CheckBoxes &&
                        (ShellControlConnector != null) &&
                        (FocusedItem is ShellListItem))
                    {
                        ((ShellListItem)FocusedItem).InvertCheckState();
                    }
                    break;
                default:
                    e.Handled = false;
                    break;
            }

            base.OnKeyDown(e);
        }

        #endregion //ListView event handling

        #region Peripherals

        /// <summary>
        /// Selects all items in a CysarenShellList.
        /// </summary>
        [Description(@"Selects all items in a CysarenShellList.")]
        public bool SelectAll()
        {
            // Update and layout are suspended, so selecting many items causes one repaint. The
            // method returns true in every case.
            BeginUpdate();
            SuspendLayout();

            try
            {
                foreach (ShellListItem shellListItem in Items)
                    shellListItem.Selected = true;
            }
            finally
            {
                ResumeLayout();
                EndUpdate();
            }
            return true;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The default verb runs on the selection after the base handler. OnBeforeInvokeCommand
        /// intercepts folders and '..'.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            InvokeCommandOnSelected(ShellCommand.Default);
        }

        /// <summary>
        /// Creates a new directory in the current folder.
        /// </summary>
        /// <param name="p_Name"></param>
        /// <param name="p_EditMode"></param>
        [Description(@"Creates a new directory in the current folder.")]
        public void CreateDir(string p_Name, bool p_EditMode)
        {
            // A label edit in progress, shown by IgnoreChanges being set, is cancelled for the
            // focused item by posting a cancel message. This keeps that edit from conflicting with
            // the new folder's edit.
            if (p_EditMode)
            {
                if (base.FocusedItem != null)
                {
                    if (IgnoreChanges)
                    {
                        NativeMenuMethods.MenuApi.PostMessage(
                            base.Handle,
                            ListViewMessage.CancelEditLabel,
                            (IntPtr)base.FocusedItem.Index,
                            IntPtr.Zero);
                    }
                }
            }

            if (string.IsNullOrEmpty(p_Name))
                p_Name = LocalizedStrings.OsSpecificText;

            string path = ShellPathHelper.CombinePath(Path, p_Name);

            // Finds a free name by numbering from 2. For example, if 'N' and 'N (2)' exist, the
            // folder is created as 'N (3)'. The notification then lets other listeners know about
            // the new item.
            int counter = 2;
            string text = p_Name;
            while (FileChecks.PathExists(path))
            {
                text = p_Name + " (" + counter + ")";
                path = ShellPathHelper.CombinePath(Path, text);
                counter++;
            }

            ShellDragHelper.NativeDragDrop.ExecuteShellSafely(path, ShowErrorMessages);

            Cysaren.Shell.ShellChangeNotifier.SendChangeNotify(NotificationEvents.ShellItemCreated, path);

            // In edit mode the list refreshes, so the new folder shows up at once. The new folder
            // is then selected and opened for renaming. If no item with that text is found, no
            // edit starts.
            if (p_EditMode)
            {
                SmartRefresh();

                ListViewItem lvItem = base.FindItemWithText(text);
                if (lvItem != null)
                {
                    SelectedItems.Clear();
                    lvItem.Selected = true;
                }
                else
                {
                    return;
                }
                lvItem.BeginEdit();
            }
        }

        /// <summary>
        /// Creates a new shortcut in the current folder.
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pTarget"></param>
        [Description(@"Creates a new shortcut in the current folder.")]
        public void CreateShortcut(string pName, string pTarget)
        {
            // Builds a unique .lnk name in the current folder and creates a shortcut to pTarget
            // there. A name given with a '.lnk' extension has its last four characters dropped to
            // get the base name used for numbering.
            string name;
            if (string.IsNullOrEmpty(pName))
                pName = LocalizedStrings.FooterText;

            bool notAllowed = ShellBrowserBase.HasFileExtension(pName, "lnk");

            string fileName = notAllowed ? pName.Substring(0, pName.Length - 4) : pName;
            string concText = string.Empty;

            name = ShellPathHelper.CombinePath(Path,
                Cysaren.Shell.ShellBrowser.EnsureExtension(pName, ".lnk"));

            // Tries 'base (1).lnk' up to 'base (10).lnk'. When all ten exist, the eleventh
            // candidate is built but never checked, and the method returns without creating
            // anything.
            int i = 1;
            while (FileOperations.FileExists(name))
            {
                concText = fileName + " (" + i + ")";

                name = ShellPathHelper.CombinePath(Path,
                    Cysaren.Shell.ShellBrowser.EnsureExtension(concText, ".lnk"));

                if (i > 10)
                    return;

                i++;
            }

            NativeMenuMethods.CreateShellLink(pTarget, name);
        }

        #endregion

        #region ShellControlConnector

        /// <summary>
        /// Runs before a verb executes. It turns opening a folder or a folder link into navigation
        /// inside this control and cancels the shell's own handling.
        /// </summary>
        public override void OnBeforeInvokeCommand(BeforeShellCommandEventArgs e)
        {
            if (SelectedItems.Count > 0)
            {
                // When the first selected item is '..', default and open go up a level. Every verb
                // on it is cancelled, because '..' has no shell object.
                ParentFolderItem parentFolderItem = SelectedItems[0] as ParentFolderItem;
                if (parentFolderItem != null)
                {
                    if (ShellCommand.IsDefault(e.Verb) || ShellCommand.IsOpen(e.Verb))
                        GoUp();

                    e.Cancel = true;

                    return;
                }
            }

            base.OnBeforeInvokeCommand(e);

            if (e.Cancel)
                return;

            // Only activate for one selected entry
            if (e.Items.Count != 1)
                return;

            // A copy of the browser is used, so inspecting the target does not move the shared
            // browser.
            using (ShellBrowser shellBrowser = new ShellBrowser(this.m_ShellBrowser))
            {
                shellBrowser.AbsoluteItemIdList = (ItemIdList)e.Items[0];

                if (!ShellCommand.IsDefault(e.Verb) && !ShellCommand.IsOpen(e.Verb))
                    return;

                // Folders are opened in place unless they are .zip files while FileSystemOnly is
                // on, or the view is the Recycle Bin. In those cases the shell handles the verb.
                // Only enumerable folders are navigated into.
                if (shellBrowser.IsFolder &&
                    (!FileSystemOnly || !ShellBrowserBase.HasFileExtension(shellBrowser.ObjectName, ".zip")) &&
                    !m_ShellBrowser.SpecialFolder.Equals(ShellFolder.Recyclebin))
                {
                    if (shellBrowser.IsEnumerable)
                    {
                        try
                        {
                            m_ShellBrowser.FolderIdList = shellBrowser.AbsoluteItemIdList;
                            // The command is cancelled only when the new folder checks out as
                            // valid. Otherwise the shell still runs the verb.
                            if (m_ShellBrowser.CheckIfValid(false, true))
                            {
                                InformPathChanged();
                                FullRefresh();
                                e.Cancel = true;
                            }
                            return;
                        }
                        catch (DirectoryNotFoundException)
                        {
                            Items.Clear();
                            return;
                        }
                    }
                }

                // A link whose target is a folder is followed by showing the target folder here.
                if (shellBrowser.IsLink())
                {
                    if (shellBrowser.AbsoluteItemIdList.LinkTarget.IsFolder)
                    {
                        m_ShellBrowser.FolderIdList = shellBrowser.AbsoluteItemIdList.LinkTarget;
                        InformPathChanged();
                        FullRefresh();
                        e.Cancel = true;
                    }
                }
            }
        }

        public override void OnAfterInvokeCommand(ShellCommandEventArgs e)
        {
            base.OnAfterInvokeCommand(e);

            // After a delete, the debounce timer is restarted, so the list catches up even when
            // automatic refresh is off.
            if (ShellCommand.IsDelete(e.Verb))
            {
                if (!this.AutomaticRefresh)
                {
                    FileChange();
                }
            }
        }

        /// <summary>
        /// Runs a shell command on the shown folder itself, for example paste, through a browser
        /// copy positioned on the folder's id list. Returns the command's result.
        /// </summary>
        public bool InvokeCommandOnFolder(ShellCommand command)
        {
            using (ShellBrowser shellBrowser = new ShellBrowser(this.m_ShellBrowser))
            {
                shellBrowser.AbsoluteItemIdList = this.m_ShellBrowser.FolderIdList;
                return shellBrowser.DoShellCommand(command, this);
            }
        }

        #endregion //ShellControlConnector

        #region File change notification

        /// <summary>
        /// Begins or restarts the refresh timer.
        /// </summary>
        protected void FileChange()
        {
            // Nothing is scheduled at design time. Otherwise the restart pushes the pending
            // SmartRefresh 600 ms past this call.
            bool isInDesignMode = DesignMode;

            if (isInDesignMode)
                return;

            m_RefreshTimer.Stop();
            m_RefreshTimer.Start();
        }

        #endregion

        #region Shell IDropTarget methods

        /// <summary>
        /// Asks the shell folder for a UI object, such as a data object for dragging, covering the
        /// selected items. The '..' entry and items with invalid ids are left out.
        /// </summary>
        protected override object GetUIObject(Guid riid)
        {
            ItemIdList[] idls = new ItemIdList[SelectedItems.Count];
            int j = 0;

            foreach (ShellListItem item in SelectedItems)
            {
                if ((!(item is ParentFolderItem)) && (!item.RelativeItemIdList.IsInvalid))
                    idls[j++] = item.RelativeItemIdList;
            }

            return m_ShellBrowser.GetUIObject(riid, idls);
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Moves to the parent folder and returns false at the root or when SelectParent fails.
        /// After SelectParent, the browser's ItemIdList is read as the folder just left, and that
        /// folder is selected once the parent is loaded.
        /// </summary>
        public override bool GoUp()
        {
            // At the root
            if (FolderIdList.Count == 0)
                return false;

            if (!m_ShellBrowser.SelectParent())
                return false;

            ItemIdList childIdList = m_ShellBrowser.ItemIdList;

            InformPathChanged();
            FullRefresh();			// Refresh the contents of the selected folder
            ClearSelectedFilesCache();
            SelectPidl(childIdList); // Select file object of old folder
            return true;
        }
        #endregion

        #region Inform switch

        protected void InformPathChanged()
        {
            // Selection is cleared and sorting reset to ascending only once the handle exists.
            // Connector and event subscribers are notified either way.
            if (IsHandleCreated)
            {
                SelectedItems.Clear();
                Sorting = SortOrder.Ascending;
            }
            if (this.ShellControlConnector != null)
                this.ShellControlConnector.PathChanged(this, m_ShellBrowser.FolderIdList);
            OnPathChanged();
        }

        #endregion

        #region Drag and drop

        protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
        {
            // Notifications are muted while the label editor is open. CreateDir treats this flag
            // as a sign that an edit is running.
            IgnoreChanges = true;
            base.OnBeforeLabelEdit(e);
        }

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            IgnoreChanges = false;
            base.OnAfterLabelEdit(e);
        }

        /// <summary>
        /// Get the path of an object.
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        public static string GetFullPath(ShellListBaseItem aItem)
        {
            if (aItem == null) throw new ArgumentNullException("aItem");
            return aItem.FullPath;
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            // When shell drag-drop is off, plain ListView dragging applies, and with AllowDrag off
            // nothing is dragged.
            if (!ShellDragDrop)
            {
                base.OnItemDrag(e);
                return;
            }

            if (!AllowDrag)
                return;

            try
            {
                // Selected items can vanish between the mouse press and this call. The resulting
                // FileNotFoundException leaves the data object null, and the drag is dropped.
                m_DraggedDataObject = GetUIObject(NativeMenuMethods.IID_IDataObject) as System.Runtime.InteropServices.ComTypes.IDataObject;
            }
            catch (FileNotFoundException)
            {
                // Elements of the Selection can be deleted or altered while dragging before this method can be called.
            }

            if (m_DraggedDataObject == null)
                return;

            try
            {
                // The offered effects are the intersection over all items. For example, one item
                // allowing Copy|Move and another allowing Copy|Link leaves Copy, plus Scroll if
                // both allow it.
                DragDropEffects dde = DragDropEffects.Scroll | DragDropEffects.Link | DragDropEffects.Move | DragDropEffects.Copy;
                foreach (ShellListBaseItem item in SelectedItems)
                {
                    if (item is ParentFolderItem)
                        continue;

                    m_ShellBrowser.ItemIdList = item.m_RelativeItemIdList;
                    dde &= m_ShellBrowser.GetDragEffects();
                }

                base.OnItemDrag(e);

                int effect;

                // From Vista on, the drag runs through the native drag loop with this window's
                // handle. Otherwise the WinForms DoDragDrop is used.
                if (ShellBrowserBase.IsVistaOrLater)
                {
                    ShellDragHelper.NativeDragDrop.DoDragDrop(
                        Handle,
                        m_DraggedDataObject,
                        null,
                        (int)dde,
                        out effect);
                }
                else
                {
                    effect = (int)DoDragDrop(m_DraggedDataObject, dde);
                }

                DragDropEffects dwEffect = (DragDropEffects)effect;

                if (dwEffect != DragDropEffects.None)
                {
                    ShellOperation operation = ShellOperation.Drag;

                    if((dwEffect & DragDropEffects.Copy) != 0)
                        operation |= ShellOperation.Copy;
                    // A move also reports Remove, because the sources leave their folder. Copy and
                    // Move flags add up when both were performed.
                    if((dwEffect & DragDropEffects.Move) != 0)
                        operation |= ShellOperation.Move | ShellOperation.Remove;

                    OnOperation(
                        operation, 
                        new DataObject(m_DraggedDataObject).GetFileDropList(),
                        null);
                }
            }
            finally
            {
                // Clearing this marks the end of an internal drag. OnDragOver and GetDropTarget
                // check it to recognise drags that started in this control.
                m_DraggedDataObject = null;
            }
        }

        /// <summary>
        /// Keeps the shell drop target under the cursor current and sets the effect it reports. The
        /// base handler runs at the end in every case.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (DesignMode)
                return;

            if (!ShellDragDrop)
            {
                base.OnDragOver(drgevent);
                return;
            }

            m_DetectRightClick = false;
            m_DetectLeftClick = false;

            try
            {
                //Check if there is a current drop target
                Point pt = PointToClient(new Point(drgevent.X, drgevent.Y));
                ShellListItem dropTarget = (ShellListItem)GetItemAt(pt.X, pt.Y);

                // The drag source's allowed effects are narrowed by CopyMode unless it is still
                // the default.
                DragDropEffects effect = drgevent.AllowedEffect;

                if (CopyMode != DefaultCopyMode)
                    effect &= CopyMode;

                // Dragging near an edge scrolls the list instead of updating targets for this
                // move. An AutoScrollDelay of 0 or less turns this off.
                if (AutoScrollDelay > 0 && drgevent.Y > 0)
                {
                    if (ShellDragHelper.AutoScrollAtEdge(this, pt, AutoScrollDelay))
                        return;
                }

                //Determine if the drop target has changed
                if ((object)DropItem != dropTarget || m_DropTarget == null)
                {
                    //Detach from the old target
                    if (m_DropTarget != null)
                    {
                        m_DropTarget.DragLeave();
                        m_DropTarget = null;
                    }

                    m_DropTarget = GetDropTarget(dropTarget);
                    if (m_DropTarget == null)
                    {
                        // From Vista on, an external drag with no target here is passed to the
                        // base with coordinates (-1,-1), and target tracking stops for this move.
                        if (ShellBrowserBase.IsVistaOrLater &&
                            m_DraggedDataObject == null &&
                            drgevent.X >= 0)
                        {
                            DragEventArgs dragOverArgs = new DragEventArgs(
                                drgevent.Data, drgevent.KeyState,
                                -1, -1, drgevent.AllowedEffect, drgevent.Effect);

                            base.OnDragOver(dragOverArgs);
                            return;
                        }

                        m_DropTarget = null;

                        // Without a target, the previous drop item loses its highlight flag.
                        var selectedItem = this.DropItem;
                        if (selectedItem != null)
                            selectedItem.IsDropTarget = false;
                    }
                    else if (!NativeMenuMethods.Succeeded(m_DropTarget.DragEnter(m_DroppedDataObject, drgevent.KeyState, default(ScreenPoint), ref effect)))
                        m_DropTarget = null;
                    else
                        DropItem = dropTarget;
                }

                // The target decides the final effect. With no target the effect is None, so the
                // cursor shows that no drop is possible.
                if (this.m_DropTarget != null)
                    m_DropTarget.DragOver(drgevent.KeyState, default(ScreenPoint), ref effect);
                else
                    effect = DragDropEffects.None;

                drgevent.Effect = effect;
            }
            finally
            {
                base.OnDragOver(drgevent);
            }
        }

        /// <summary>
        /// Hands the drop to the shell target under the cursor, records the dropped paths for
        /// reselection, and reports the resulting operation.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            if (DesignMode)
                return;

            if (!ShellDragDrop)
            {
                base.OnDragDrop(drgevent);
                return;
            }

            DragEventArgs originalDragArgs = drgevent;
            BaseOnDragDrop(originalDragArgs);

            // A drop with no effect is treated as leaving, so the drag state is released.
            if (drgevent.Effect == DragDropEffects.None)
            {
                base.OnDragLeave(drgevent);
                return;
            }

            PathCollection pathCollection = new WinFormsPathCollection(drgevent.Data);

            DragDropEffects ddEvent = drgevent.AllowedEffect;
            
            if (CopyMode != DefaultCopyMode)
                ddEvent &= CopyMode;

            //What item did we drop the item onto?
            string targetPath = null;

            bool succeeded = false;
            BeforeShellDropEventArgs args = new BeforeShellDropEventArgs(DropItem, pathCollection, drgevent.Data);
            DragDropEffects ddEffect = DragDropEffects.None;

            if (m_DropTarget != null)
            {
                // Subscribers can inspect the drop and turn off the shell drop through
                // ExecuteShellDrop.
                OnBeforeShellDrop(args);

                if (args.ExecuteShellDrop)
                {
                    if (m_DropTargetHelper != null)
                        m_DropTargetHelper.DragLeave();

                    System.Runtime.InteropServices.ComTypes.IDataObject dataObject = drgevent.Data as System.Runtime.InteropServices.ComTypes.IDataObject;

                    succeeded = NativeMenuMethods.Succeeded(m_DropTarget.Drop(dataObject, drgevent.KeyState, new ScreenPoint(drgevent.X, drgevent.Y), ref ddEvent));

                    // The effect actually performed is read from the first four bytes of the
                    // 'Performed DropEffect' data. Data too short for that throws
                    // ArgumentException, and the effect stays None.
                    MemoryStream performedDropEffect = (MemoryStream)drgevent.Data.GetData("Performed DropEffect");
                    if (performedDropEffect != null)
                    {
                        byte[] bytes = performedDropEffect.ToArray();
                        try
                        {
                            ddEffect = (DragDropEffects)(BitConverter.ToUInt32(bytes, 0));
                        }
                        catch (ArgumentException) { };
                    }
                }
            }

            // The dropped paths wait for the next timer tick, which selects them once they appear
            // in the list.
            if (m_DroppedEntries == null)
                m_DroppedEntries = new List<string>();
            else
                m_DroppedEntries.Clear();

            m_DroppedEntries.AddRange(pathCollection);

            if (DropItem != null)
                targetPath = DropItem.FullPath; 
            else
                targetPath = this.Path;

            base.OnDragDrop(drgevent);

            ShellOperation operation = ShellOperation.Drop;

            if (succeeded &&
                args.ExecuteShellDrop)
            {
                // Without a performed effect, the effect returned by Drop is used. Only an exact
                // Move or Copy adds that flag. For example, Copy|Move leaves the operation as a
                // plain Drop.
                if ((ddEffect == DragDropEffects.None) && (ddEvent != DragDropEffects.None))
                    ddEffect = ddEvent;

                switch (ddEffect)
                {
                    case DragDropEffects.Move:
                        operation |= ShellOperation.Move;
                        break;
                    case DragDropEffects.Copy:
                        operation |= ShellOperation.Copy;
                        break;
                }

                OnOperation(operation, pathCollection, targetPath);
            }
        }
        
        protected override void OnDragLeave(EventArgs e)
        {
            if (DesignMode)
                return;

            if (!ShellDragDrop)
            {
                base.OnDragLeave(e);
                return;
            }

            // The current target is released, and the leave is recorded, so OnMouseUp can tidy up
            // after the drag ends.
            if (m_DropTarget != null)
            {
                m_DropTarget.DragLeave();
                m_DropTarget = null;
            }

            DragLeaveOccurred = true;
            base.OnDragLeave(e);
        }

        /// <summary>
        /// Returns the shell drop target for the item under the cursor, for the folder background
        /// when no item is under it, or for the parent folder when the item is '..'.
        /// </summary>
        internal IDropTarget GetDropTarget(ShellListBaseItem pShellListItem)
        {
            IDropTarget idt = null;

            // Select appropriate browser directory depending on whether
            // a folder or a file has been dragged over on the client.

            if (pShellListItem == null)
            {
                // Background drops from a drag that started in this control get no target.
                // Otherwise the shared browser steps to the parent to get the current folder's
                // target and then returns with BrowseObject.
                if (m_DraggedDataObject != null)
                    return null;

                m_ShellBrowser.SelectParent();
                idt = m_ShellBrowser.GetDropTarget();
                m_ShellBrowser.BrowseObject();
                return idt;
            }

            if (pShellListItem is ParentFolderItem)
            {
                // A separate browser calls SelectParent twice, one level above the single call
                // used for the background, so the shared browser is left where it is.
                using (ShellBrowser tempBrowser = new ShellBrowser())
                {
                    tempBrowser.FolderIdList = m_ShellBrowser.FolderIdList;
                    tempBrowser.SelectParent();
                    tempBrowser.SelectParent();
                    idt = tempBrowser.GetDropTarget();
                }
                return idt;
            }

            // For an ordinary item, the shared browser is positioned on the item's relative id and
            // returns that item's target.
            m_ShellBrowser.ItemIdList = pShellListItem.RelativeItemIdList;

            idt = m_ShellBrowser.GetDropTarget();

            return idt;
        }

        #endregion

        #region Properties

        /// <summary>
        /// FolderIdList contains a pointer to the ItemIdList of the current folder.
        /// </summary>
        [Description(@"FolderIdList contains a pointer to the ItemIdList of the current folder.")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ItemIdList FolderIdList
        {
            get { return m_ShellBrowser.FolderIdList; }
            set
            {
                // Null and invalid values are ignored. A valid value always reloads, but unlike
                // Path, this setter does not raise PathChanged.
                if (value == null)
                    return;

                if (value.IsInvalid)
                    return;

                m_ShellBrowser.FolderIdList = value;

                FullRefresh();
            }
        }

        /// <summary>
        /// Use this property to control whether the control should show the details of each item when in Details ViewState.
        /// </summary>
        [Description(@"Use this property to control whether the control should show the details of each item when in Details ViewState.")]
        [Browsable(false)]
		[DefaultValue(true)]
		[Obsolete( "Not supported." )]
        public bool Details
        {
            get { return m_Details; }
            set 
            {
                if (m_Details == value)
                    return;

                m_Details = value;
                // A change reloads the list. Setting the same value does nothing.
                FullRefresh();
            }
        }

        /// <summary>
        /// Use FileSystemOnly to specify, if only file system objects should be displayed.
        /// </summary>
        [Description(@"Use FileSystemOnly to specify, if only file system objects should be displayed.")]
        [Category("ShellBrowser")]
        [DefaultValue(false)]
        public bool FileSystemOnly
        {
            get
            {
                return m_ShellBrowser.FileSystemOnly;
            }
            set
            {
                // Every assignment reloads the list, even when the value has not changed.
                m_ShellBrowser.FileSystemOnly = value;
                FullRefresh();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the label text of the list items can be edited.
        /// </summary>
        [Description(@"Gets or sets a value indicating whether the label text of the list items can be edited.")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public new bool LabelEdit
        {
            get { return base.LabelEdit; }
            set { base.LabelEdit = value; }
        }

        [Description(@"Allows you to filter objects by filename patterns.")]
        [Category("ShellBrowser")]
        public string Filter
        {
            get
            {
                return m_ShellBrowser.Filter;
            }
            set
            {
                // string.Equals treats two nulls as equal, so only a real change of the filter
                // reloads.
                bool equalsFilter = string.Equals(m_ShellBrowser.Filter, value);

                if (equalsFilter)
                    return;

                m_ShellBrowser.Filter = value;

                FullRefresh();
            }
        }

        /// <summary>
        /// This property allows you to get or set the folder, which contents should be displayed.
        /// </summary>
        [Description(@"This property allows you to get or set the folder, which contents should be displayed.")]
        [Category("ShellBrowser")]
        public string Path
        {
            get
            {
                // Reading Path first gives the browser a chance to defer initialization at design
                // time.
                this.ShellBrowser.DeferInitialization(DesignMode);
                return m_ShellBrowser.Folder;
            }
            set
            {
                bool deferred = this.ShellBrowser.DeferInitialization(DesignMode);

                if (deferred)
                    return;

                // While the control is initializing, the list is cleared and the folder only
                // stored. The reload happens later.
                if (IsInitializing)
                {
                    Clear();
                    m_ShellBrowser.Folder = value;
                    return;
                }

                // An unchanged path is skipped only when more than one item is listed. A list with
                // one item or none is reloaded.
                if (PathCollection.SamePath(m_ShellBrowser.Folder, value) && Items.Count > 1)
                    return;

                try
                {
                    // Setting the current path.
                    m_ShellBrowser.Folder = value;

                    SelectedFiles.Clear();
                    InformPathChanged();
                    FullRefresh();
                }
                catch (DirectoryNotFoundException eDNFEx)
                {
                    if (ShowErrorMessages)
                        MessageBox.Show(eDNFEx.Message);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ContextMenuStrip that is displayed if no item
        /// of the listview is under the cursor if the user clicks the right
        /// mouse button
        /// </summary>
        [Description(@"Gets or sets the ContextMenuStrip that is displayed if no item of the listview is under the cursor if the user clicks the right mouse button")]
        [Category("ShellBrowser")]
        [DefaultValue(null)]
        public override ContextMenuStrip BackgroundContextMenu
        {
            get { return base.BackgroundContextMenu; }
            set
            {
                base.BackgroundContextMenu = value;

                BackgroundContextMenu backgroundContextMenu = value as BackgroundContextMenu;

                if (backgroundContextMenu != null)
                    backgroundContextMenu.ListView = this;
            }
        }

        /// <summary>
        /// The column according to which the listed objects are sorted.If this is set to a negative value, sorting is disabled,
        /// this is useful to insert large amounts of items, e.g. during a search.
        /// </summary>
        [Description(@"The column according to which the listed objects are sorted.If this is set to a negative value, sorting is disabled, this is useful to insert large amounts of items, e.g. during a search.")]
        [DefaultValue(0)]
        [Category("ShellBrowser")]
        public new int SortColumn
        {
            get { return base.SortColumn; }
            set { base.SortColumn = value; }
        }

        /// <summary>
        /// SpecialFolder allows you to set or get the type of the currently listed folder.
        /// </summary>
        [Description(@"SpecialFolder allows you to set or get the type of the currently listed folder.")]
        [DefaultValue(ShellFolder.Drives)]
        [Category("ShellBrowser")]
        public ShellFolder SpecialFolder
        {
            get { return m_ShellBrowser.SpecialFolder; }
            set
            {
                // The value named by the constant is ignored, as is any folder that is already
                // being shown. An ArgumentException from the browser is swallowed.
                const int InvalidShellFolderValue = 0xfc;
                bool deferred = this.ShellBrowser.DeferInitialization(DesignMode);
                if (deferred || (int)value == InvalidShellFolderValue)
                    return;

                if (FolderIdList.IsSpecialFolder(value))
                    return;
                
                try
                {
                    m_ShellBrowser.SpecialFolder = value;
                    InformPathChanged();
                    FullRefresh();
                }
                catch (ArgumentException) { }
            }
        }

        [Category("ShellBrowser")]
        [Description(@"Loads item details in the background.")]
        [DefaultValue(true)]
        [Browsable(false)]
        public bool UseThreadPool
        {
            get { return m_UseThreadPool; }
            set { m_UseThreadPool = value; }
        }

        /// <summary>
        /// Gets or sets how items are displayed in the <see cref="ShellListView"/> control.
        /// </summary>
        /// <returns>
        /// One of the <see cref="ViewState"/> values. The default is <see cref="Cysaren.Shell.ViewState.Details"/>.
        /// </returns>
        [Category("ShellBrowser")]
		[Description("Gets or sets how items are displayed in the ShellListView control.")]
        [DefaultValue(ViewState.Details)]
        [Browsable(true)]
		public new ViewState ViewState
        {
            get { return base.ViewState; }
            set { base.ViewState = value; }
        }

        [Description(@"Returns a collection containing all ShellListItems in the ShellListView.")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ShellListViewItemCollection<ShellListItem> Items
        {
            get
            {
                // Reading Items creates the window handle, if there is none yet, before the typed
                // collection is returned.
                EnsureHandleCreated();
                return base.Items as ShellListViewItemCollection<ShellListItem>;
            }
        }

        /// <summary>
        /// The value of the OwnerDraw property must always be true.
        /// </summary>
        [Description(@"The value of the OwnerDraw property must always be true.")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool OwnerDraw
        {
            get { return base.OwnerDraw; }
            // Whatever value is assigned, the base stays owner-drawn. At design time, assigning
            // true shows a resource message.
            set
            {
                if (value)
                {
                    if (DesignMode)
                        MessageBox.Show(Resources.ListViewOwnerDraw);
                }
        
                base.OwnerDraw = true;
            }
        }

        /// <summary>
        /// Copy mode allows you to control the behaviour when files or folders get dropped.
        /// </summary>
        [Description(@"Copy mode allows you to control the behaviour when files or folders get dropped.")]
        [Category("ShellBrowser")]
        [DefaultValue(DefaultCopyMode)]
        public DragDropEffects CopyMode
        {
            get { return m_CopyMode; }
            set { m_CopyMode = value; }
        }

        /// <summary>
        /// The delay in milliseconds after that the control scrolls automatically during a drag and drop operation.
        /// </summary>
        [Description(@"The delay in milliseconds after that the control scrolls automatically during a drag and drop operation.")]
        [Category("ShellBrowser")]
        [DefaultValue(150)]
        public int AutoScrollDelay
        {
            get { return m_AutoScrollDelay; }
            set { m_AutoScrollDelay = value; }
        }

        /// <summary>
        /// Casts the base selection to the typed wrapper named by GetSelectedItemCollectionType.
        /// </summary>
        public new ShellListViewSelectedItemCollection<ShellListItem> SelectedItems
        {
            get
            {
                return base.SelectedItems as ShellListViewSelectedItemCollection<ShellListItem>;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// This event is fired when a FullRefresh() has been executed.
        /// </summary>
        [Description(@"This event is fired when a FullRefresh() has been executed.")]
        [Category("ShellBrowser")]
        public event EventHandler BeforeFullRefresh
        {
            add { m_onBeforeFullRefresh += value; }
            remove { m_onBeforeFullRefresh -= value; }
        }

        /// <summary>
        /// This event is fired after a ShellListView was filled completely.
        /// </summary>
        [Description(@"This event is fired after a ShellListView was filled completely.")]
        [Category("ShellBrowser")]
        public event EventHandler Populated 
        {
            add {  m_onPopulated += value; }
            remove { m_onPopulated -= value; }
        }

        /// <summary>
        /// This event is fired when the users changes the path.
        /// </summary>
        [Description(@"This event is fired when the users changes the path.")]
        [Category("ShellBrowser")]
        public event EventHandler PathChanged
        {
            add { m_onPathChanged += value; }
            remove { m_onPathChanged -= value; }
        }

        /// <summary>
        /// This event is fired whenever a new item is added to a ShellListView
        /// </summary>
        [Description(@"This event is fired whenever a new item is added to a ShellListView")]
        [Category("ShellBrowser")]
        public event EventHandler<AddItemEventArgs> AddItem;

        #endregion  // Events

        #region ShowOptions

        /// <summary>
        /// Decides whether the browser's current entry should be listed. Hidden items, Network or
        /// NetHood entries, the Recycle Bin, files and folders are each checked against their Show*
        /// option. AddShellItem and SmartRefresh both call it, so changing an option also drops
        /// items that no longer match.
        /// </summary>
        internal virtual bool ShowOptionsShouldShow(ShellBrowser shellbrowser)
        {
            if (!ShowHidden)
            {
                if (shellbrowser.IsHidden())
                    return false;
            }
            if (!ShowNetHood)
            {
                switch (shellbrowser.SpecialObject)
                {
                    case ShellFolder.Network:
                    case ShellFolder.NetHood:
                        return false;
                    default:
                        break;
                }
            }
            if (!ShowRecycleBin)
            {
                if (shellbrowser.SpecialObject == ShellFolder.Recyclebin)
                    return false;
            }

            if (!ShowFiles && !shellbrowser.IsFolder)
            {
                return false;
            }

            if (!ShowFolders && shellbrowser.IsFolder)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Is set to 'true', hidden elements will also be shown
        /// </summary>
        [Description("Is set to 'true', hidden elements will also be shown"), DefaultValue(true), Category("Appearance")]
        public bool ShowHidden
        {
            get { return m_ShowHidden; }
            set 
            {
                // Each Show* setter ignores assignments that do not change the value. Otherwise it
                // reloads the list and then raises OnShowOptionChanged.
                if (m_ShowHidden == value)
                    return;

                m_ShowHidden = value;
                FullRefresh();
                OnShowOptionChanged();
            }
        }

        /// <summary>
        /// If set to 'false', the Network Neighbourhood will be hidden
        /// </summary>
        [Description("If set to 'false', the Network Neighbourhood will be hidden"), DefaultValue(true), Category("Appearance")]
        public bool ShowNetHood
        {
            get { return m_ShowNetHood; }
            set 
            {
                if (m_ShowNetHood == value)
                    return;

                m_ShowNetHood = value; 
                FullRefresh();
                OnShowOptionChanged();
            }
        }

        /// <summary>
        /// If set to 'false', no overlay icons will be shown, which improves the performance of the control
        /// </summary>
        [Description("If set to 'false', no overlay icons will be shown, which improves the performance of the control"), DefaultValue(false), Category("Appearance")]
        public bool ShowOverlayIcons
        {
            get { return m_ShowOverlayIcons; }
            set 
            {
                if (m_ShowOverlayIcons == value)
                    return;

                m_ShowOverlayIcons = value;
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// If set to true, the recycle bin will be visible, otherwise hidden
        /// </summary>
        [Description("If set to true, the recycle bin will be visible, otherwise hidden"), DefaultValue(true), Category("Appearance")]
        public bool ShowRecycleBin
        {
            get { return m_ShowRecycleBin; }
            set 
            {
                if (m_ShowRecycleBin == value)
                    return;

                m_ShowRecycleBin = value; 
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// If set to true, files will be shown in the control
        /// </summary>
        [Description("If set to true, files will be shown in the control"), DefaultValue(true), Category("Appearance")]
        public bool ShowFiles
        {
            get { return m_ShowFiles; }
            set 
            {
                if (m_ShowFiles == value)
                    return;

                m_ShowFiles = value;
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// If set, compressed files and folders will be shown in that particular color, show normally otherwise (if null).
        /// </summary>
        [Description("If set, compressed files and folders will be shown in that particular color, show normally otherwise (if null)."), DefaultValue((string)null), Category("Appearance")]
        public Color ShowColorCompressed
        {
            get { return argb_ShowColorCompressed; }
            set 
            {
                // Color.Equals decides whether anything changed. A change reloads, so existing
                // items pick up the new color.
                if (argb_ShowColorCompressed.Equals(value))
                    return;

                argb_ShowColorCompressed = value;
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// If set, encrypted files and folders will be shown in that particular color, show normally otherwise (if null).
        /// </summary>
        [Description("If set, encrypted files and folders will be shown in that particular color, show normally otherwise (if null)."), DefaultValue((string)null), Category("Appearance")]
        public Color ShowColorEncrypted
        {
            get { return argb_ShowColorEncrypted; }
            set 
            {
                if (argb_ShowColorEncrypted.Equals(value))
                    return;

                argb_ShowColorEncrypted = value;
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// Use this property to show an additional folder ".." to navigate upwards
        /// </summary>
        [Description("Use this property to show an additional folder \"..\" to navigate upwards"), DefaultValue(false), Category("Appearance")]
        public bool ShowParentFolder
        {
            get { return m_ShowParentFolder; }
            set 
            {
                // Turning '..' on or off reloads the list. FullRefresh adds the entry only when
                // this is true and the folder is not the root.
                if (m_ShowParentFolder == value)
                    return;

                m_ShowParentFolder = value; 
                FullRefresh();
                OnShowOptionChanged(); 
            }
        }

        /// <summary>
        /// Allow folders in the control.
        /// </summary>
        [Description("Allow folders in the control."), DefaultValue(true), Category("Appearance")]
        public bool ShowFolders
        {
            get { return m_ShowFolders; }
            set
            {
                // With folders hidden, ShowOptionsShouldShow rejects every entry whose IsFolder is
                // true.
                if (m_ShowFolders == value)
                    return;

                m_ShowFolders = value;

                FullRefresh();
                OnShowOptionChanged();
            }
        }


        #endregion  // ShowOptions

    } // class ShellListView

} // namespace
