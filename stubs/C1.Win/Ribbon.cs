// Stand-in for the ribbon controls of a commercial control suite (not served): the ribbon is a plain
// ToolStrip with one button per ribbon button and a drop-down per ribbon menu, the status bar a
// StatusStrip with one label per pane item. Only the members that the parts call.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1Ribbon
{
    public enum VisualStyle
    {
        Custom,
        Office2010Blue,
    }

    public class C1RibbonForm : Form
    {
        public VisualStyle VisualStyleHolder { get; set; }
    }

    /// <summary>
    /// An item of the ribbon; its ToolStrip item is made when the ribbon is laid out.
    /// </summary>
    public abstract class RibbonItem : Component
    {
        private string m_text;
        private bool m_enabled = true;
        private bool m_visible = true;

        public string Name { get; set; }
        public string ToolTip { get; set; }
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        public bool CanBeAddedToQat { get; set; }
        public ToolStripItem Item { get; protected set; }

        public string Text
        {
            get { return m_text; }
            set { m_text = value; if (Item != null) Item.Text = value; }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; if (Item != null) Item.Enabled = value; }
        }

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; if (Item != null) Item.Visible = value; }
        }

        public event EventHandler Click;

        internal ToolStripItem Create()
        {
            Item = CreateItem();
            Item.Name = Name;
            Item.Text = Text;
            Item.ToolTipText = ToolTip;
            Item.Image = LargeImage ?? SmallImage;
            Item.Enabled = Enabled;
            Item.Visible = Visible;
            Item.Click += (sender, e) => PerformClick();
            return Item;
        }

        protected abstract ToolStripItem CreateItem();

        public void PerformClick()
        {
            if (Enabled && Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    public class RibbonItemCollection : Collection<RibbonItem>
    {
    }

    public class RibbonButton : RibbonItem
    {
        protected override ToolStripItem CreateItem()
        {
            return new ToolStripButton { TextImageRelation = TextImageRelation.ImageAboveText };
        }
    }

    public class RibbonLabel : RibbonItem
    {
        protected override ToolStripItem CreateItem()
        {
            return new ToolStripStatusLabel();
        }
    }

    public class RibbonMenu : RibbonItem
    {
        public RibbonMenu()
        {
            Items = new RibbonItemCollection();
        }

        public RibbonItemCollection Items { get; private set; }

        protected override ToolStripItem CreateItem()
        {
            var menu = new ToolStripDropDownButton { TextImageRelation = TextImageRelation.ImageAboveText };
            foreach (RibbonItem item in Items)
            {
                ToolStripItem created = item.Create();
                created.TextImageRelation = TextImageRelation.ImageBeforeText;
                menu.DropDownItems.Add(created);
            }
            return menu;
        }
    }

    public class RibbonGroup : Component
    {
        public RibbonGroup()
        {
            Items = new RibbonItemCollection();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public RibbonItemCollection Items { get; private set; }
    }

    public class RibbonTab : Component
    {
        public RibbonTab()
        {
            Groups = new Collection<RibbonGroup>();
        }

        public string Name { get; set; }
        public string Text { get; set; }
        public Collection<RibbonGroup> Groups { get; private set; }
    }

    public class RibbonToolBar : Component
    {
        public RibbonToolBar()
        {
            Items = new RibbonItemCollection();
        }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public RibbonItemCollection Items { get; private set; }
    }

    public class RibbonApplicationMenu : RibbonToolBar
    {
    }

    public class RibbonConfigToolBar : RibbonToolBar
    {
    }

    public class RibbonQat : RibbonToolBar
    {
        public bool MenuVisible { get; set; }
    }

    public class RibbonTopToolBar : RibbonToolBar
    {
    }

    public class RibbonBottomToolBar : RibbonToolBar
    {
    }

    /// <summary>
    /// The ribbon: the groups of its tabs side by side, separated, then the items of the configuration
    /// tool bar at the right.
    /// </summary>
    public class C1Ribbon : ToolStrip, ISupportInitialize
    {
        public C1Ribbon()
        {
            Tabs = new Collection<RibbonTab>();
            Dock = DockStyle.Top;
            GripStyle = ToolStripGripStyle.Hidden;
            ImageScalingSize = new Size(32, 32);
        }

        public Collection<RibbonTab> Tabs { get; private set; }
        public RibbonApplicationMenu ApplicationMenuHolder { get; set; }
        public RibbonBottomToolBar BottomToolBarHolder { get; set; }
        public RibbonConfigToolBar ConfigToolBarHolder { get; set; }
        public RibbonQat QatHolder { get; set; }
        public RibbonTopToolBar TopToolBarHolder { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Items.Clear();
            foreach (RibbonTab tab in Tabs)
            {
                foreach (RibbonGroup group in tab.Groups)
                {
                    if (Items.Count > 0)
                        Items.Add(new ToolStripSeparator());
                    foreach (RibbonItem item in group.Items)
                        Items.Add(item.Create());
                }
            }
            if (ConfigToolBarHolder != null)
            {
                foreach (RibbonItem item in ConfigToolBarHolder.Items)
                {
                    ToolStripItem created = item.Create();
                    created.Alignment = ToolStripItemAlignment.Right;
                    Items.Add(created);
                }
            }
        }
    }

    /// <summary>
    /// The status bar: the left pane items, then the right pane items at the right.
    /// </summary>
    public class C1StatusBar : StatusStrip, ISupportInitialize
    {
        public C1StatusBar()
        {
            LeftPaneItems = new RibbonItemCollection();
            RightPaneItems = new RibbonItemCollection();
        }

        public RibbonItemCollection LeftPaneItems { get; private set; }
        public RibbonItemCollection RightPaneItems { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Items.Clear();
            foreach (RibbonItem item in LeftPaneItems)
                Items.Add(item.Create());
            Items.Add(new ToolStripStatusLabel { Spring = true });
            foreach (RibbonItem item in RightPaneItems)
                Items.Add(item.Create());
        }
    }
}
