using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Cyleno.Backup.UI.Common
{
    /// <summary>
    /// Sorts the rows of a column; its order and column are kept with the column.
    /// </summary>
    public interface ISavedSettingsSorter : IComparer
    {
        int SortColumn { get; set; }
        SortOrder Order { get; set; }
    }

    public class CVirtualColumn
    {
        public CVirtualColumn()
        {
            Width = 100;
        }

        public CVirtualColumn(string text, int width)
        {
            Text = text;
            Width = width;
        }

        public string Text { get; set; }
        public int Width { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public ISavedSettingsSorter Comparer { get; set; }
        public bool IsSortColumn { get; set; }

        /// <summary>
        /// A copy with a sorter of its own, so that the copies keep their orders apart.
        /// </summary>
        public CVirtualColumn Clone()
        {
            var column = (CVirtualColumn)MemberwiseClone();
            if (Comparer != null)
            {
                column.Comparer = (ISavedSettingsSorter)Activator.CreateInstance(Comparer.GetType(), true);
                column.Comparer.Order = Comparer.Order;
                column.Comparer.SortColumn = Comparer.SortColumn;
            }
            return column;
        }
    }

    public class CVirtualColumnCollection : List<CVirtualColumn>
    {
        public CVirtualColumn SortColumn { get; set; }

        public CVirtualColumnCollection Clone()
        {
            var columns = new CVirtualColumnCollection();
            columns.AddRange(this.Select(column => column.Clone()));
            columns.SortColumn = columns.FirstOrDefault(column => column.IsSortColumn);
            return columns;
        }
    }

    public class CVirtualItemCollection : Collection<CVirtualItem>
    {
        private readonly CVirtualItem m_owner;

        public CVirtualItemCollection(CVirtualItem owner)
        {
            m_owner = owner;
        }

        public void AddRange(IEnumerable<CVirtualItem> items)
        {
            foreach (CVirtualItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, CVirtualItem item)
        {
            item.Parent = m_owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>
    /// A row of a virtual grid: a node of a tree or a line of a list.
    /// </summary>
    public class CVirtualItem
    {
        public CVirtualItem()
            : this(string.Empty)
        {
        }

        public CVirtualItem(string text)
        {
            Text = text;
            SubItems = new List<string>();
            Items = new CVirtualItemCollection(this);
        }

        public string Text { get; set; }

        public string Name
        {
            get { return Text; }
        }

        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public List<string> SubItems { get; private set; }
        public CVirtualItemCollection Items { get; private set; }
        public CVirtualItem Parent { get; internal set; }
        public bool ChildrenLoaded { get; private set; }
        public CVirtualColumnCollection ColumnCollection { get; set; }
        internal TreeNode Node { get; set; }

        public bool IsRoot
        {
            get { return Parent == null; }
        }

        public bool IsExpanded
        {
            get { return Node != null && Node.IsExpanded; }
        }

        public void MarkLoaded()
        {
            ChildrenLoaded = true;
        }

        public void ClearChildren()
        {
            Items.Clear();
            ChildrenLoaded = false;
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public class VirtualExpandEventArgs : EventArgs
    {
        public VirtualExpandEventArgs(CVirtualItem item)
        {
            Item = item;
        }

        public CVirtualItem Item { get; private set; }
    }

    /// <summary>
    /// The rows from Top up to Bottom that a list is about to show; Items[0] is row Top.
    /// </summary>
    public class VirtualRequestEventArgs : EventArgs
    {
        public VirtualRequestEventArgs(int top, int bottom)
        {
            Top = top;
            Bottom = bottom;
            Items = new CVirtualItem[bottom - top];
        }

        public int Top { get; private set; }
        public int Bottom { get; private set; }
        public CVirtualItem[] Items { get; private set; }
    }

    public class SortEventArgs : EventArgs
    {
        public SortEventArgs(CVirtualColumn sortColumn)
        {
            SortColumn = sortColumn;
        }

        public CVirtualColumn SortColumn { get; private set; }
    }

    /// <summary>
    /// Where the user works in a browser window: its folder tree or its item list.
    /// </summary>
    public enum EItemsStorage
    {
        tvDirectory,
        lstDirectory,
    }

    /// <summary>
    /// The images of the program's trees and lists.
    /// </summary>
    public static class GlobalImageList
    {
        private static ImageList s_instance;

        public static ImageList Instance
        {
            get { return s_instance ?? (s_instance = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) }); }
        }
    }

    /// <summary>
    /// The product's grid on the control suite's grid: a tree or a list drawn by a WinForms control inside it.
    /// </summary>
    public class CVirtualFlexGrid : C1.Win.C1FlexGrid.C1FlexGrid
    {
        public enum EListType
        {
            List,
            Details,
        }

        private CVirtualColumnCollection m_columns = new CVirtualColumnCollection();

        public event EventHandler SelectedIndexChanged;

        public bool DrawingSorting { get; set; }
        public bool IsEditing { get; set; }
        public bool IsTree { get; set; }
        public bool LabelEdit { get; set; }
        public EListType ListType { get; set; }
        public IComparer ListViewItemSorter { get; set; }
        public bool MultiSelect { get; set; }
        public int RowHeight { get; set; }
        public bool ShowItemToolTips { get; set; }
        public int TreeIndent { get; set; }
        public virtual ImageList SmallImageList { get; set; }

        public virtual CVirtualColumnCollection Columns
        {
            get { return m_columns; }
            set { m_columns = value ?? new CVirtualColumnCollection(); }
        }

        protected void OnSelectedIndexChanged()
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected void Host(Control inner)
        {
            inner.Dock = DockStyle.Fill;
            inner.KeyUp += (sender, e) => OnKeyUp(e);
            inner.DoubleClick += (sender, e) => OnDoubleClick(e);
            Controls.Add(inner);
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            foreach (Control control in Controls)
                control.ContextMenuStrip = ContextMenuStrip;
        }
    }

    public static class CylenoThemeExtensions
    {
        public static void ApplyCylenoTheme(this CVirtualFlexGrid grid)
        {
            foreach (Control control in grid.Controls)
                control.BackColor = grid.BackColor == SystemColors.Control ? SystemColors.Window : grid.BackColor;
        }
    }

    /// <summary>
    /// A tree whose nodes load their children when first expanded (BeforeExpand).
    /// </summary>
    public class CVirtualTreeListView : CVirtualFlexGrid
    {
        private readonly TreeView m_tree = new TreeView { HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private readonly CVirtualItemCollection m_items = new CVirtualItemCollection(null);
        private bool m_syncing;

        public CVirtualTreeListView()
        {
            Host(m_tree);
            m_tree.BeforeExpand += (sender, e) =>
            {
                if (!m_syncing)
                    LoadChildren((CVirtualItem)e.Node.Tag);
            };
            m_tree.AfterSelect += (sender, e) => OnSelectedIndexChanged();
        }

        public event EventHandler<VirtualExpandEventArgs> BeforeExpand;

        public CVirtualItemCollection Items
        {
            get { return m_items; }
        }

        public override ImageList SmallImageList
        {
            get { return m_tree.ImageList; }
            set { m_tree.ImageList = value; }
        }

        public CVirtualItem SelectedNode
        {
            get { return m_tree.SelectedNode == null ? null : (CVirtualItem)m_tree.SelectedNode.Tag; }
            set
            {
                if (value == null)
                {
                    m_tree.SelectedNode = null;
                    return;
                }
                if (value.Node == null && value.Parent != null)
                    ExpandNode(value.Parent);
                m_tree.SelectedNode = value.Node;
            }
        }

        /// <summary>
        /// Shows the root items again, in the order of ListViewItemSorter.
        /// </summary>
        public void RefreshItems()
        {
            List<CVirtualItem> roots = Items.ToList();
            if (ListViewItemSorter != null)
                roots.Sort(ListViewItemSorter.Compare);
            m_syncing = true;
            try
            {
                m_tree.Nodes.Clear();
                foreach (CVirtualItem item in roots)
                    m_tree.Nodes.Add(CreateNode(item));
            }
            finally
            {
                m_syncing = false;
            }
        }

        public void ExpandOrCollapse(CVirtualItem item)
        {
            if (item.IsExpanded)
                item.Node.Collapse();
            else
                ExpandNode(item);
        }

        public void ExpandNode(CVirtualItem item)
        {
            if (item.Parent != null && !item.Parent.IsExpanded)
                ExpandNode(item.Parent);
            LoadChildren(item);
            m_syncing = true;
            try
            {
                item.Node.Expand();
            }
            finally
            {
                m_syncing = false;
            }
        }

        private void LoadChildren(CVirtualItem item)
        {
            if (!item.ChildrenLoaded && BeforeExpand != null)
                BeforeExpand(this, new VirtualExpandEventArgs(item));
            if (item.Node.Nodes.Count == item.Items.Count && item.Items.Select((child, i) => item.Node.Nodes[i].Tag == child).All(same => same))
                return;
            bool selected = m_tree.SelectedNode != null && IsBelow((CVirtualItem)m_tree.SelectedNode.Tag, item);
            m_syncing = true;
            try
            {
                item.Node.Nodes.Clear();
                foreach (CVirtualItem child in item.Items)
                    item.Node.Nodes.Add(CreateNode(child));
                if (selected)
                    m_tree.SelectedNode = item.Node;
            }
            finally
            {
                m_syncing = false;
            }
        }

        private static bool IsBelow(CVirtualItem item, CVirtualItem parent)
        {
            for (CVirtualItem current = item.Parent; current != null; current = current.Parent)
            {
                if (current == parent)
                    return true;
            }
            return false;
        }

        private TreeNode CreateNode(CVirtualItem item)
        {
            var node = new TreeNode(item.Text) { Tag = item, ImageIndex = item.ImageIndex, SelectedImageIndex = item.ImageIndex };
            item.Node = node;
            if (item.ChildrenLoaded)
            {
                foreach (CVirtualItem child in item.Items)
                    node.Nodes.Add(CreateNode(child));
            }
            else
            {
                node.Nodes.Add(new TreeNode());
            }
            return node;
        }
    }

    /// <summary>
    /// A list of the values in SourceItems; the rows are asked for through ItemsRequest.
    /// </summary>
    public class CVirtualListView<T> : CVirtualFlexGrid where T : class
    {
        private readonly ListView m_list = new ListView { View = View.Details, FullRowSelect = true, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private string m_typed = string.Empty;
        private DateTime m_lastKey;

        public CVirtualListView()
        {
            Host(m_list);
            m_list.SelectedIndexChanged += (sender, e) => OnSelectedIndexChanged();
            m_list.ColumnClick += (sender, e) => SortBy(e.Column);
            m_list.KeyPress += (sender, e) => TypeSearch(e.KeyChar);
            SourceItems = new T[0];
        }

        public event EventHandler<VirtualRequestEventArgs> ItemsRequest;
        public event EventHandler<SortEventArgs> SortChanged;

        public T[] SourceItems { get; set; }
        public Func<T, string, bool> TypeSearchPredicate { get; set; }

        public override ImageList SmallImageList
        {
            get { return m_list.SmallImageList; }
            set { m_list.SmallImageList = value; }
        }

        public override CVirtualColumnCollection Columns
        {
            get { return base.Columns; }
            set
            {
                base.Columns = value;
                m_list.Columns.Clear();
                foreach (CVirtualColumn column in base.Columns)
                    m_list.Columns.Add(column.Text, column.Width, column.TextAlign);
            }
        }

        public int SelectedIndex
        {
            get { return m_list.SelectedIndices.Count == 0 ? -1 : m_list.SelectedIndices[0]; }
            set
            {
                m_list.SelectedIndices.Clear();
                if (value >= 0 && value < m_list.Items.Count)
                    m_list.SelectedIndices.Add(value);
            }
        }

        public List<T> SelectedValues
        {
            get { return m_list.SelectedIndices.Cast<int>().Where(i => i < SourceItems.Length).Select(i => SourceItems[i]).ToList(); }
        }

        public T SelectedValue
        {
            get { return SelectedValues.FirstOrDefault(); }
        }

        /// <summary>
        /// Selects the rows of the values.
        /// </summary>
        public void Select(IEnumerable<T> values)
        {
            m_list.SelectedIndices.Clear();
            foreach (T value in values)
            {
                int index = Array.IndexOf(SourceItems, value);
                if (index >= 0)
                    m_list.SelectedIndices.Add(index);
            }
        }

        /// <summary>
        /// Shows the first count values of SourceItems.
        /// </summary>
        public void RefreshItems(int count)
        {
            m_list.MultiSelect = SelectionMode == C1.Win.C1FlexGrid.SelectionModeEnum.ListBox;
            var args = new VirtualRequestEventArgs(0, count);
            if (ItemsRequest != null && count > 0)
                ItemsRequest(this, args);
            m_list.BeginUpdate();
            try
            {
                m_list.Items.Clear();
                foreach (CVirtualItem item in args.Items)
                {
                    if (item == null)
                        continue;
                    var row = new ListViewItem(item.Text, item.ImageIndex) { Tag = item };
                    foreach (string text in item.SubItems)
                        row.SubItems.Add(text);
                    m_list.Items.Add(row);
                }
            }
            finally
            {
                m_list.EndUpdate();
            }
        }

        private void SortBy(int index)
        {
            if (index >= Columns.Count || Columns[index].Comparer == null)
                return;
            CVirtualColumn column = Columns[index];
            if (column.IsSortColumn)
                column.Comparer.Order = column.Comparer.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            foreach (CVirtualColumn other in Columns)
                other.IsSortColumn = other == column;
            Columns.SortColumn = column;
            if (SortChanged != null)
                SortChanged(this, new SortEventArgs(column));
        }

        private void TypeSearch(char key)
        {
            if (TypeSearchPredicate == null || char.IsControl(key))
                return;
            if ((DateTime.Now - m_lastKey).TotalSeconds > 1)
                m_typed = string.Empty;
            m_lastKey = DateTime.Now;
            m_typed += key;
            int index = Array.FindIndex(SourceItems, item => TypeSearchPredicate(item, m_typed));
            if (index >= 0)
            {
                SelectedIndex = index;
                m_list.EnsureVisible(index);
            }
        }
    }
}
