using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using ContextMenu = System.Windows.Controls.ContextMenu;
using MenuItem = System.Windows.Controls.MenuItem;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace Cysaren.Shell.WPF.Controls.Winforms
{
    /// <summary>
    /// Converts a WPF ContextMenu / MenuItem into a
    /// WinForms ContextMenuStrip / ToolStripMenuItem
    /// </summary>
    internal static class MenuConverter
    {
        #region "Helper Functions"

        /// <summary>
        /// Walks the tree depth first; separators and other non-MenuItem entries are dropped, so
        /// nesting is kept but dividers disappear.
        /// </summary>
        public static void PopulateToolStripItems(ItemsControl pMenuItems, ToolStripItemCollection pItems)
        {
            foreach (var entry in pMenuItems.Items)
            {
                var item = entry as MenuItem;
                if (item == null) continue;

                var subMenu = ToToolStripMenuItem(item);
                pItems.Add(subMenu);
                // Recursing on every item gives leaves an empty drop-down collection, which shows
                // no submenu arrow.
                PopulateToolStripItems(item, subMenu.DropDownItems);
            }

        }

        public static ToolStripMenuItem ToToolStripMenuItem(MenuItem pMenu)
        {
            // Only string headers carry over; a header holding an element or other object yields
            // an item with no text.
            var toolStripMenuItem = new ToolStripMenuItem { Text = pMenu.Header as string };

            toolStripMenuItem.Click += (send, e) =>
            {
                // Clicks are forwarded as a routed Click on the original WPF item, so its handlers
                // run, while bound Command objects are not invoked by this event alone.
                pMenu.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
            };

            return toolStripMenuItem;
        }

        public static ContextMenuStrip ToContextMenuStrip(this ContextMenu pMenu)
        {
            // Returns null rather than an empty strip, so callers leave the inner control without
            // a menu.
            if (pMenu == null || pMenu.Items.Count == 0) return null;

            var contextMenuStrip = new ContextMenuStrip();
            PopulateToolStripItems(pMenu, contextMenuStrip.Items);

            return contextMenuStrip;
        }

        #endregion
    }

    /// <summary>
    /// Extension methods to convert a WPF ContextMenu / MenuItem into a
    /// WinForms ContextMenuStrip / ToolStripMenuItem
    /// </summary>
    internal static class MenuExtensions
    {
        /// <summary>
        /// Converts a WPF MenuItem to a WinForms ToolStripMenuItem
        /// </summary>
        public static ToolStripMenuItem ToToolStripMenuItem(this MenuItem pMenuItem)
        {
            return MenuConverter.ToToolStripMenuItem(pMenuItem);
        }
        /// <summary>
        /// Converts a WPF ContextMenu to a WinForms ContextMenuStrip
        /// </summary>
        public static ContextMenuStrip ToContextMenuStrip(this ContextMenu pContextMenu)
        {
            return MenuConverter.ToContextMenuStrip(pContextMenu);
        }
    }
}
