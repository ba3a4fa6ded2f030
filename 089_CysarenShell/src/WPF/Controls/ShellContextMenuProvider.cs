using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// An extended <see cref="Win32ShellContextMenuProvider"/> with some WPF-specific customizations.
    /// </summary>
    public partial class ShellContextMenuProvider : Win32ShellContextMenuProvider
    {
        /// <summary>
        /// Custom entries get command ids from 500 upward; HandleMenuItem treats any id at or above
        /// this as a custom item, so shell command ids are expected to stay below it.
        /// </summary>
        private const int cCustomMenuItemFirstId = 500;
        private const uint MF_STRING = 0x0;
        private const uint MF_ENABLED = 0x0;
        private const uint MF_DISABLED = 0x2;
        private const uint MF_POPUP = 0x10;
        private const uint MF_BYPOSITION = 0x400;
        private const uint MF_SEPARATOR = 0x800;
        private ContextMenu mCustomMenu;
        private bool mShowShellContextMenuOnTop;
        private List<MenuEntry> mMenuItemInternalData;

        /// <summary>
        /// Walks the WPF menu depth-first and gives every MenuItem, parents included, the next id
        /// in order: first child 500, its first sub-item 501, and so on.
        /// </summary>
        private void BuildInternalData(ItemsControl parent)
        {
            foreach (var o in parent.Items)
            {
                MenuItem item = o as MenuItem;
                if (item == null)
                {
                    // Separators or any other non-MenuItem child stop the build here, because
                    // every entry needs a header and a command id.
                    throw new System.InvalidCastException("Only MenuItems are supported as children of a ShellContextMenu.");
                }

                MenuEntry entry = new MenuEntry();
                entry.SetMenuItem(item);
                entry.SetCommandParameter(item.CommandParameter);
                entry.SetCommandId(cCustomMenuItemFirstId + this.mMenuItemInternalData.Count);
                this.mMenuItemInternalData.Add(entry);

                if (item.HasItems)
                {
                    BuildInternalData(item);
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom menu to be used for the shell context.
        /// </summary>
        /// <value>
        /// A <see cref="ContextMenu"/>.
        /// </value>
        public ContextMenu CustomMenu
        {
            get
            {
                return this.mCustomMenu;
            }
            // Setting a non-null menu rebuilds the id table from scratch; setting null leaves the
            // old table in place.
            set
            {
                this.mCustomMenu = value;
                if (this.mCustomMenu != null)
                {
                    this.mMenuItemInternalData = new List<MenuEntry>();
                    BuildInternalData(this.mCustomMenu);
                }
            }
        }

        /// <summary>
        /// Shows the custom context menu or the shell context menu on top.
        /// </summary>
        /// <value>
        /// <c>True</c> if the shell context menu should be on top; otherwise, <c>false</c>.
        /// </value>
        public bool ShowShellContextMenuOnTop
        {
            get
            {
                return this.mShowShellContextMenuOnTop;
            }
            set
            {
                this.mShowShellContextMenuOnTop = value;
            }
        }

        /// <summary>
        /// Hands the native menu's window messages to the WPF-specific handler for this provider.
        /// </summary>
        protected override IContextMenuMessageHandler CreateMessageHandler(IShellContextMenu pContextMenu)
        {
            return new MenuHookHandler(pContextMenu);
        }

        /// <summary>
        /// Recursively inserts all WPF MenuItems of ItemsControl into the given Win32 HMENU.
        /// </summary>
        /// <param name="pMenuHandle">The <see href="HMENU"/> to insert menu's items.</param>
        /// <param name="pParent">The ItemsControl, most probably a ContextMenu.</param>
        private void ConvertMenuItemsWPF2Win32Popup(IntPtr pMenuHandle, ItemsControl pParent)
        {
            foreach (var o in pParent.Items)
            {
                MenuItem menuItem = (MenuItem)o;
                // Finds the entry by reference to the same MenuItem, so the table must have been
                // built from this exact menu; First throws if it is missing.
                MenuEntry item = this.mMenuItemInternalData.Where(i => i.GetMenuItem() == menuItem).First();
                if (menuItem.HasItems)
                {
                    // Parent items become native submenus and take no command id of their own, so
                    // the id reserved for a parent is never sent back on a click.
                    item.SetNativeMenu(base.CreatePopupMenu());
                    // The popup handle is passed through the id argument, as InsertMenu expects
                    // with MF_POPUP; the int cast truncates the handle on 64-bit.
                    Interop2.NativeMethods.InsertMenu(pMenuHandle, -1, MF_BYPOSITION | MF_POPUP, (uint)(int)item.GetNativeMenu(), menuItem.Header.ToString());
                    ConvertMenuItemsWPF2Win32Popup(item.GetNativeMenu(), menuItem);
                }
                else
                {
                    Interop2.NativeMethods.InsertMenu(pMenuHandle, -1, MF_BYPOSITION | MF_STRING, (uint)item.GetCommandId(), menuItem.Header.ToString());

                    if (item.GetMenuItem().Command != null)
                    {
                        // Enabled state is read once when the menu is built, from the command's
                        // CanExecute with the item's parameter.
                        Interop2.NativeMethods.EnableMenuItem(pMenuHandle, (uint)item.GetCommandId(), item.GetMenuItem().Command.CanExecute(item.GetCommandParameter()) ? MF_ENABLED : MF_DISABLED);
                    }
                }
            }
        }

        /// <summary>
        /// Creates or appends a Win32-menu to which will be drawn by TrackPopupMenu.
        /// </summary>
        /// <returns>
        /// Returns an handle to the Win32-menu.
        /// </returns>
        protected override IntPtr CreatePopupMenu()
        {
            // The base menu is created first, then the custom items and one separator are appended
            // after what is already there.
            IntPtr hMenu = base.CreatePopupMenu();

            if (this.CustomMenu != null)
            {
                if (mShowShellContextMenuOnTop)
                {
                    // With the shell part on top, the separator goes before the custom items;
                    // otherwise it follows them.
                    Interop2.NativeMethods.InsertMenu(hMenu, -1, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
                }
                ConvertMenuItemsWPF2Win32Popup(hMenu, this.CustomMenu);
                if (!mShowShellContextMenuOnTop)
                {
                    Interop2.NativeMethods.InsertMenu(hMenu, -1, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
                }

                // Tells the base class where shell entries begin; counts only top-level custom
                // items plus one separator, e.g. 3 items give index 4.
                this.ShellMenuStartsAt = mShowShellContextMenuOnTop ? 0 : this.CustomMenu.Items.Count + 1;
            }

            return hMenu;
        }

        /// <summary>
        /// Handles the click on a custom menu item by raising the Click event of the WPF-MenuItem and executing its bound ICommand.
        /// </summary>
        /// <param name="pCommandId">The command identifier.</param>
        /// <returns><c>True</c> if the command was handled by the component, otherwise false.</returns>
        protected override bool HandleMenuItem(int pCommandId)
        {
            // Ids below 500, and every id when no custom menu is set, are passed on to the shell
            // handler.
            if (this.CustomMenu != null && (pCommandId >= cCustomMenuItemFirstId))
            {
                // First throws when no entry has this id, so the null branch below is only reached
                // for a null entry.
                MenuEntry item = this.mMenuItemInternalData.Where(i => i.GetCommandId() == pCommandId).First();
                if (item != null)
                {
                    // Click is raised before the command runs, so Click handlers see the state
                    // before execution.
                    item.GetMenuItem().RaiseEvent(new System.Windows.RoutedEventArgs(MenuItem.ClickEvent));

                    if (item.GetMenuItem().Command != null)
                    {
                        item.GetMenuItem().Command.Execute(item.GetCommandParameter());
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return base.HandleMenuItem(pCommandId);
            }
        }

        /// <summary>
        /// Creates a new <see cref="ShellContextMenuProvider"/> with CysarenItemIdListCollection.
        /// </summary>
        /// <param name="pSourceItems">A <see cref="CysarenItemIdListCollection"/> of the selected items in the shell to display a menu for.</param>
        public ShellContextMenuProvider(CysarenItemIdListCollection pSourceItems)
            : base(pSourceItems)
        {
            LicenseGuard<ShellLicenseChecker>.GetInstance().CheckDemoLicense();
        }

        /// <summary>
        /// Creates a new <see cref="ShellContextMenuProvider"/> with an ItemIdList
        /// </summary>
        /// <param name="pItemIdList">A <see cref="ItemIdList"/>: a selected items in the shell to display a menu for.</param>
        public ShellContextMenuProvider(ItemIdList pItemIdList)
            : base(pItemIdList)
        {
            LicenseGuard<ShellLicenseChecker>.GetInstance().CheckDemoLicense();
        }

        private class MenuEntry
        {
            private int mCommandId;
            private object mCommandParameter;
            private MenuItem mMenuItem;
            private IntPtr mNativeMenu;

            public int GetCommandId()
            {
                return this.mCommandId;
            }

            public void SetCommandId(int pCommandId)
            {
                this.mCommandId = pCommandId;
            }

            public object GetCommandParameter()
            {
                return this.mCommandParameter;
            }

            public void SetCommandParameter(object pCommandParameter)
            {
                this.mCommandParameter = pCommandParameter;
            }

            public MenuItem GetMenuItem()
            {
                return this.mMenuItem;
            }

            public void SetMenuItem(MenuItem pMenuItem)
            {
                this.mMenuItem = pMenuItem;
            }

            public IntPtr GetNativeMenu()
            {
                return this.mNativeMenu;
            }

            public void SetNativeMenu(IntPtr pNativeMenu)
            {
                this.mNativeMenu = pNativeMenu;
            }
        }
    }
}
