using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    /// <summary>
    /// Base of the shell list view: the browsed folder, its columns, sorting, check boxes, change
    /// notification and the verbs on the selected items.
    /// </summary>
    public class CysarenBaseShellListView : SystemListView, IShellControl, IShellCommandInvokable, IComparer
    {
        /// <summary>
        /// Width of a column that is not shown.
        /// </summary>
        public const int CysarenHiddenColumnWidth = 0;

        /// <summary>
        /// The items of the list, typed.
        /// </summary>
        public class ShellListViewItemCollection<T> : ListView.ListViewItemCollection where T : ListViewItem
        {
            public ShellListViewItemCollection(ListView owner) : base(owner)
            {
            }

            public new T this[int index]
            {
                get { return (T)base[index]; }
            }
        }

        /// <summary>
        /// The selected items of the list, typed.
        /// </summary>
        public class ShellListViewSelectedItemCollection<T> : ListView.SelectedListViewItemCollection where T : ListViewItem
        {
            public ShellListViewSelectedItemCollection(ListView owner) : base(owner)
            {
            }

            public new T this[int index]
            {
                get { return (T)base[index]; }
            }
        }

        internal protected ShellBrowser m_ShellBrowser = new ShellBrowser();
        internal FolderColumns m_ColumnPropertiesCache = new FolderColumns();
        internal SystemImageListHelper m_SmallImages = new SystemImageListHelper(SystemImageListSize.Small, true);
        internal SystemImageListHelper m_LargeImages = new SystemImageListHelper(SystemImageListSize.Large, true);
        protected PathCollection m_SelectedFiles;
        protected int m_InitialSortColumnIndex = -1;
        protected int m_SortColumnShellIndex;
        protected bool m_AutomaticRefresh;
        protected bool m_DetectRightClick;
        protected bool m_DetectLeftClick;
        internal System.Runtime.InteropServices.ComTypes.IDataObject m_DraggedDataObject;
        internal System.Runtime.InteropServices.ComTypes.IDataObject m_DroppedDataObject;
        internal Com.IDropTargetHelper m_DropTargetHelper;

        private readonly ListViewItemCollection itemCollection;
        private readonly SelectedListViewItemCollection selectedItemCollection;
        private readonly CysarenShellColumnCollection columns;
        private readonly ShellChangeNotifier changeNotifier = new ShellChangeNotifier();
        private ShellControlConnector controlConnector;
        private ViewState viewState = ViewState.Details;
        private ImageList thumbnailImageList;
        private int initCount;
        private bool syncingChecks;

        public CysarenBaseShellListView()
        {
            columns = new CysarenShellColumnCollection(this);
            itemCollection = (ListViewItemCollection)Activator.CreateInstance(GetItemCollectionType() ?? typeof(ListViewItemCollection), this);
            selectedItemCollection = (SelectedListViewItemCollection)Activator.CreateInstance(GetSelectedItemCollectionType() ?? typeof(SelectedListViewItemCollection), this);
            // Where the control keeps its items and columns in its own collections (Mono), those
            // collections are replaced by the typed ones, so the control shows what they hold.
            ReplaceCollection(typeof(ListViewItemCollection), itemCollection);
            ReplaceCollection(typeof(ColumnHeaderCollection), columns);
            ShowContextMenu = true;
            AutoSizeColumn = -1;
            ThumbnailSize = new Size(96, 96);
            base.View = View.Details;
            base.CheckBoxes = false;
            base.FullRowSelect = true;
        }

        private void ReplaceCollection(Type pType, object pCollection)
        {
            foreach (FieldInfo field in typeof(ListView).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (field.FieldType == pType)
                {
                    object current = field.GetValue(this);
                    if (current == null || current.GetType() == pType)
                        field.SetValue(this, pCollection);
                }
            }
        }

        #region Events

        public event EventHandler<CheckStateChangedEventArgs> CheckStateChanged;

        public event EventHandler<BeforeShellCommandEventArgs> BeforeShellCommand;

        public event EventHandler<ShellCommandEventArgs> AfterShellCommand;

        public event EventHandler CreatedColumns;

        public event EventHandler<OperationEventArgs> OperationPerformed;

        public event EventHandler<BeforeShellColumnChangedCancelArgs> BeforeShellColumnChanged;

        public event EventHandler<BeforeShellDropEventArgs> BeforeShellDrop;

        public event EventHandler ShowOptionChanged;

        public event EventHandler Initialized;

        #endregion

        #region Properties

        [Browsable(false)]
        public ShellBrowser ShellBrowser
        {
            get { return m_ShellBrowser; }
        }

        [Browsable(false)]
        public ShellChangeNotifier ShellChangeNotifier
        {
            get { return changeNotifier; }
        }

        public ShellControlConnector ShellControlConnector
        {
            get { return controlConnector; }
            set
            {
                if (DesignMode)
                    return;
                if (controlConnector != null)
                    controlConnector.DeregisterShellControl(this);
                controlConnector = value;
                if (controlConnector != null)
                    controlConnector.RegisterShellControl(this);
            }
        }

        [Browsable(false)]
        public ItemIdList FolderIdList
        {
            get { return m_ShellBrowser.FolderIdList; }
        }

        public new ListViewItemCollection Items
        {
            get { return itemCollection; }
        }

        public new SelectedListViewItemCollection SelectedItems
        {
            get { return selectedItemCollection; }
        }

        [Browsable(false)]
        internal CysarenShellColumnCollection InternalColumns
        {
            get { return columns; }
        }

        public new ICysarenShellColumnCollection Columns
        {
            get { return columns; }
        }

        internal int NumShellColumns
        {
            get { return columns.Count; }
        }

        public PathCollection SelectedFiles
        {
            get
            {
                if (m_SelectedFiles == null)
                {
                    m_SelectedFiles = new PathCollection();
                    foreach (ListViewItem item in SelectedItems)
                    {
                        ShellListBaseItem shellItem = item as ShellListBaseItem;
                        if (shellItem != null && !(shellItem is ParentFolderItem))
                            m_SelectedFiles.Add(shellItem.FullPath);
                    }
                    m_SelectedFiles.Change += SelectedFilesChanged;
                }
                return m_SelectedFiles;
            }
        }

        public ViewState ViewState
        {
            get { return viewState; }
            set
            {
                viewState = value;
                switch (value)
                {
                    case ViewState.Details:
                        base.View = View.Details;
                        break;
                    case ViewState.SmallIcons:
                        base.View = View.SmallIcon;
                        break;
                    case ViewState.List:
                        base.View = View.List;
                        break;
                    case ViewState.Tile:
                        base.View = View.Tile;
                        break;
                    default:
                        base.View = View.LargeIcon;
                        break;
                }
            }
        }

        public new View View
        {
            get { return base.View; }
            set
            {
                switch (value)
                {
                    case View.Details:
                        ViewState = ViewState.Details;
                        break;
                    case View.SmallIcon:
                        ViewState = ViewState.SmallIcons;
                        break;
                    case View.List:
                        ViewState = ViewState.List;
                        break;
                    case View.Tile:
                        ViewState = ViewState.Tile;
                        break;
                    default:
                        ViewState = ViewState.LargeIcons;
                        break;
                }
            }
        }

        /// <summary>
        /// The index of the column the list is sorted by; -1 turns sorting off.
        /// </summary>
        public int SortColumn { get; set; }

        internal SHCOLUMNID SortColumnShellID { get; set; }

        public bool AutomaticRefresh
        {
            get { return m_AutomaticRefresh; }
            set
            {
                m_AutomaticRefresh = value;
                changeNotifier.Enabled = value && IsHandleCreated;
            }
        }

        internal bool IgnoreChanges { get; set; }

        internal bool IsRefreshing { get; set; }

        protected bool IsInitializing
        {
            get { return initCount > 0; }
        }

        public bool IsInitialized
        {
            get { return initCount == 0; }
        }

        public bool ShowErrorMessages { get; set; }

        public bool ShellContextMenu { get; set; }

        public bool ShowContextMenu { get; set; }

        public bool ShowShellContextMenuOnTop
        {
            get { return m_ShellBrowser.ShowShellContextMenuOnTop; }
            set { m_ShellBrowser.ShowShellContextMenuOnTop = value; }
        }

        public bool FileSystemOnly
        {
            get { return m_ShellBrowser.FileSystemOnly; }
            set { m_ShellBrowser.FileSystemOnly = value; }
        }

        public bool AllowDrag { get; set; }

        public bool NoFillOnStartup { get; set; }

        public int AutoSizeColumn { get; set; }

        public bool ShowInfoToolTips { get; set; }

        public bool UseSlowInfoTip { get; set; }

        public Size ThumbnailSize { get; set; }

        public Color ThumbnailBorderColor { get; set; }

        public ContextMenuStrip HeaderMenuStrip { get; set; }

        public string EmptyText { get; set; }

        internal ImageList ThumbnailImageList
        {
            get
            {
                if (thumbnailImageList == null)
                    thumbnailImageList = new ImageList { ImageSize = ThumbnailSize, ColorDepth = ColorDepth.Depth32Bit };
                return thumbnailImageList;
            }
        }

        internal int WorkItemTag
        {
            get { return GetHashCode(); }
        }

        internal int VerticalScrollPos
        {
            get { return TopItem == null ? -1 : TopItem.Index; }
            set
            {
                if (value >= 0 && value < base.Items.Count)
                    TopItem = base.Items[value];
            }
        }

        internal IDropTargetItem DropItem { get; set; }

        #endregion

        #region Initialization

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            if (initCount > 0)
                return;
            changeNotifier.EndInit();
            if (IsHandleCreated && !NoFillOnStartup && FolderIdList != null && !FolderIdList.IsInvalid)
                FullRefresh();
            if (Initialized != null)
                Initialized(this, EventArgs.Empty);
        }

        internal void EnsureHandleCreated()
        {
            if (!IsHandleCreated && !IsDisposed)
                CreateHandle();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_SmallImages.SetSystemImageList(this);
            if (IsInitialized)
                changeNotifier.EndInit();
            changeNotifier.Enabled = m_AutomaticRefresh;
            changeNotifier.EventFilter = NotificationEvents.SHCNE_ALLEVENTS;
            if (IsInitialized && !NoFillOnStartup && !DesignMode && FolderIdList != null && !FolderIdList.IsInvalid)
                FullRefresh();
        }

        #endregion

        #region Columns and sorting

        internal bool IsCustomColumn(int pIndex)
        {
            return columns.IsCustomColumn(pIndex);
        }

        /// <summary>
        /// Compares two items by the text of a custom column.
        /// </summary>
        internal int CustomCompare(ShellListBaseItem pFirst, ShellListBaseItem pSecond, int pDirection)
        {
            int column = SortColumn;
            string first = column < pFirst.SubItems.Count ? pFirst.SubItems[column].Text : string.Empty;
            string second = column < pSecond.SubItems.Count ? pSecond.SubItems[column].Text : string.Empty;
            return pDirection * string.Compare(first, second, StringComparison.CurrentCultureIgnoreCase);
        }

        protected bool IsColumnVisibleByDefault(int pShellIndex, out int pWidth)
        {
            pWidth = 0;
            if (pShellIndex < 0 || pShellIndex >= FileSystemColumns.Count)
                return false;
            m_ShellBrowser.GetColumnInfo(pShellIndex, out pWidth);
            return true;
        }

        internal void InvalidateSortColumns()
        {
            foreach (ListViewItem item in base.Items)
            {
                ShellListBaseItem shellItem = item as ShellListBaseItem;
                if (shellItem != null)
                    shellItem.ColumnInfoAvailable = false;
            }
        }

        /// <summary>
        /// Sorts by the column of the shell column id in the given direction.
        /// </summary>
        internal void SetSortOrder(SHCOLUMNID pColumnId, SortOrder pOrder)
        {
            CysarenShellColumnHeader header = columns.GetColumnBySHColumnID(pColumnId);
            if (header == null)
                header = columns.GetColumnBySHColumnID(SHCOLUMNID.ShellColumnName);
            SortColumnShellID = header == null ? SHCOLUMNID.ShellColumnName : header.ShellColumnId;
            SortColumn = header == null ? 0 : header.Index;
            m_SortColumnShellIndex = header == null ? 0 : Math.Max(0, header.ShellIndex);
            base.Sorting = pOrder == SortOrder.None ? SortOrder.Ascending : pOrder;
            ListViewItemSorter = GetListViewItemSorter();
        }

        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);
            if (e.Column < 0 || e.Column >= columns.Count)
                return;
            SortOrder order = (SortColumn == e.Column && base.Sorting == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            SetSortOrder(columns[e.Column].ShellColumnId, order);
            Sort();
        }

        internal void FinalizeColumnVisibilityChange()
        {
            Invalidate();
        }

        internal void UpdateHeaderMenuCheckStates(SHCOLUMNID pColumnId)
        {
            if (HeaderMenuStrip == null)
                return;
            foreach (ToolStripItem item in HeaderMenuStrip.Items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null && menuItem.Tag is SHCOLUMNID && (SHCOLUMNID)menuItem.Tag == pColumnId)
                    menuItem.Checked = columns.GetColumnBySHColumnID(pColumnId) != null;
            }
        }

        internal void OnCreatedColumns()
        {
            if (CreatedColumns != null)
                CreatedColumns(this, EventArgs.Empty);
        }

        internal void OnBeforeShellColumnChanged(BeforeShellColumnChangedCancelArgs e)
        {
            if (BeforeShellColumnChanged != null)
                BeforeShellColumnChanged(this, e);
        }

        internal void CleanUpThumbnails()
        {
            if (thumbnailImageList != null)
                thumbnailImageList.Images.Clear();
        }

        protected virtual Type GetSelectedItemCollectionType()
        {
            return typeof(ShellListViewSelectedItemCollection<ShellListBaseItem>);
        }

        protected virtual Type GetItemCollectionType()
        {
            return typeof(ShellListViewItemCollection<ShellListBaseItem>);
        }

        protected virtual IComparer GetListViewItemSorter()
        {
            return this;
        }

        public virtual int Compare(object x, object y)
        {
            return 0;
        }

        #endregion

        #region Items

        /// <summary>
        /// The item that shows the relative item id list in the current folder.
        /// </summary>
        internal ListViewItem ItemOfPidl(ItemIdList pRelativeItemIdList)
        {
            if ((object)pRelativeItemIdList == null)
                return null;
            foreach (ListViewItem item in base.Items)
            {
                ShellListBaseItem shellItem = item as ShellListBaseItem;
                if (shellItem != null && !(shellItem is ParentFolderItem) && pRelativeItemIdList.Equals(shellItem.RelativeItemIdList))
                    return item;
            }
            return null;
        }

        internal void SelectPidl(ItemIdList pRelativeItemIdList)
        {
            ListViewItem item = ItemOfPidl(pRelativeItemIdList);
            if (item == null)
                return;
            item.Selected = true;
            item.Focused = true;
            item.EnsureVisible();
        }

        protected void ClearSelectedFilesCache()
        {
            if (m_SelectedFiles != null)
                m_SelectedFiles.Change -= SelectedFilesChanged;
            m_SelectedFiles = null;
        }

        internal void SelectedFilesChanged(object sender, EventArgs e)
        {
            if (IgnoreChanges)
                return;
            IgnoreChanges = true;
            try
            {
                foreach (ListViewItem item in base.Items)
                {
                    ShellListBaseItem shellItem = item as ShellListBaseItem;
                    if (shellItem != null && !(shellItem is ParentFolderItem))
                        item.Selected = m_SelectedFiles != null && m_SelectedFiles.Contains(shellItem.FullPath);
                }
            }
            finally
            {
                IgnoreChanges = false;
            }
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            ClearSelectedFilesCache();
            base.OnItemSelectionChanged(e);
        }

        internal virtual void ItemSelectionChange(object source, ListViewItemSelectionChangedEventArgs e)
        {
        }

        protected internal void OnCheckStateChanged(ShellListBaseItem pItem, CheckState pOldState)
        {
            if (CheckStateChanged != null)
                CheckStateChanged(this, new CheckStateChangedEventArgs(pItem, pOldState));
        }

        /// <summary>
        /// The control's check box shows the item's check state (grayed shows as unchecked).
        /// </summary>
        internal void ShowCheckState(ShellListBaseItem pItem)
        {
            ListViewItem box = pItem;
            if (CheckBoxes && box.Checked != (pItem.CheckState == CheckState.Checked))
            {
                syncingChecks = true;
                try
                {
                    box.Checked = pItem.CheckState == CheckState.Checked;
                }
                finally
                {
                    syncingChecks = false;
                }
            }
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            ShellListBaseItem item = e.Item as ShellListBaseItem;
            if (item != null)
                ShowCheckState(item);
            base.OnDrawItem(e);
        }

        /// <summary>
        /// A click on an item's check box toggles its check state.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs e)
        {
            base.OnItemCheck(e);
            if (syncingChecks || IsRefreshing || e.Index < 0 || e.Index >= base.Items.Count)
                return;
            ShellListBaseItem item = base.Items[e.Index] as ShellListBaseItem;
            if (item == null || item is ParentFolderItem)
                return;
            item.InvertCheckState();
            e.NewValue = item.CheckState == CheckState.Checked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
        }

        protected override void OnAfterLabelEdit(LabelEditEventArgs e)
        {
            base.OnAfterLabelEdit(e);
            if (e.CancelEdit || e.Label == null)
                return;
            ShellListBaseItem item = base.Items[e.Item] as ShellListBaseItem;
            if (item == null || !item.Rename(e.Label))
                e.CancelEdit = true;
        }

        #endregion

        #region Verbs, menus and operations

        /// <summary>
        /// Runs a verb on the selected items.
        /// </summary>
        public bool InvokeCommandOnSelected(ShellCommand pCommand)
        {
            CysarenItemIdListCollection items = new CysarenItemIdListCollection();
            foreach (ListViewItem item in base.SelectedItems)
            {
                ShellListBaseItem shellItem = item as ShellListBaseItem;
                if (shellItem != null && !(shellItem is ParentFolderItem))
                    items.Add(shellItem.AbsoluteItemIdList);
            }
            if (ShellCommand.IsRename(pCommand))
            {
                BeforeShellCommandEventArgs before = new BeforeShellCommandEventArgs(pCommand, items);
                OnBeforeInvokeCommand(before);
                if (!before.Cancel && LabelEdit && base.SelectedItems.Count == 1)
                    base.SelectedItems[0].BeginEdit();
                return !before.Cancel;
            }
            if (items.Count == 0 && !ShellCommand.IsPaste(pCommand))
            {
                BeforeShellCommandEventArgs before = new BeforeShellCommandEventArgs(pCommand, items);
                OnBeforeInvokeCommand(before);
                return false;
            }
            return ShellBrowser.Execute(pCommand, items, FolderIdList, this);
        }

        public virtual void OnBeforeInvokeCommand(BeforeShellCommandEventArgs e)
        {
            if (BeforeShellCommand != null)
                BeforeShellCommand(this, e);
        }

        public virtual void OnAfterInvokeCommand(ShellCommandEventArgs e)
        {
            if (AfterShellCommand != null)
                AfterShellCommand(this, e);
        }

        internal void OnOperation(ShellOperation pOperation, PathCollection pPaths, string pDestination)
        {
            if (OperationPerformed != null)
                OperationPerformed(this, new OperationEventArgs(this, pOperation, pPaths, pDestination));
        }

        internal void OnOperation(ShellOperation pOperation, System.Collections.Specialized.StringCollection pPaths, string pDestination)
        {
            OnOperation(pOperation, new PathCollection(pPaths), pDestination);
        }

        protected void OnBeforeShellDrop(BeforeShellDropEventArgs e)
        {
            if (BeforeShellDrop != null)
                BeforeShellDrop(this, e);
        }

        protected void BaseOnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
        }

        protected void OnShowOptionChanged()
        {
            if (ShowOptionChanged != null)
                ShowOptionChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Shows the shell menu of the selected items.
        /// </summary>
        protected void DisplayContextMenu()
        {
            Point point = FocusedItem != null ? FocusedItem.Position : Point.Empty;
            DisplayContextMenu(point);
        }

        private void DisplayContextMenu(Point pClientPoint)
        {
            if (!ShowContextMenu)
                return;
            if (base.SelectedItems.Count == 0)
            {
                DisplayBackgroundContextMenu(pClientPoint);
                return;
            }
            ShellListBaseItem item = base.SelectedItems[0] as ShellListBaseItem;
            if (item == null || item is ParentFolderItem)
                return;
            using (ShellBrowser browser = new ShellBrowser(m_ShellBrowser))
            {
                browser.AbsoluteItemIdList = item.AbsoluteItemIdList;
                browser.RenameItemSelected += delegate { item.BeginEdit(); };
                browser.ShowContextMenu(PointToScreen(pClientPoint), ContextMenuStrip, this);
            }
        }

        protected void DisplayBackgroundContextMenu(Point pClientPoint)
        {
            if (BackgroundContextMenu != null)
                BackgroundContextMenu.Show(this, pClientPoint);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && ShowContextMenu && !DesignMode)
            {
                ListViewItem item = GetItemAt(e.X, e.Y);
                if (item == null)
                    DisplayBackgroundContextMenu(e.Location);
                else if (ShellContextMenu)
                    DisplayContextMenu(e.Location);
            }
        }

        #endregion

        #region IShellControl

        public virtual void FolderChanged(ItemIdList p_ItemIdList)
        {
        }

        public virtual void SelectedFileChange(ItemIdList p_ItemIdList)
        {
        }

        public void Refresh(RefreshLevel pLevel)
        {
            Refresh(pLevel, null);
        }

        public void Refresh(RefreshLevel pLevel, ItemIdList pItemIdList)
        {
            switch (pLevel)
            {
                case RefreshLevel.Full:
                    FullRefresh();
                    break;
                case RefreshLevel.Smart:
                    SmartRefresh();
                    break;
                case RefreshLevel.Checkboxes:
                    if (IgnoreChanges)
                        break;
                    foreach (ListViewItem item in base.Items)
                    {
                        ShellListBaseItem shellItem = item as ShellListBaseItem;
                        if (shellItem != null)
                            shellItem.RefreshCheckState();
                    }
                    break;
            }
        }

        public virtual void FullRefresh()
        {
        }

        public virtual void SmartRefresh()
        {
        }

        public virtual bool GoUp()
        {
            return false;
        }

        protected virtual object GetUIObject(Guid riid)
        {
            return null;
        }

        #endregion
    }
}
