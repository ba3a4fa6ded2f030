namespace Cysaren.Shell
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Reflection;
	using System.Windows.Forms;

	#region WinForms Extensions

	/// <summary>
	/// Shell Context Menu Provider.
	/// </summary>
	public class ShellContextMenuProvider
		: Win32ShellContextMenuProvider
	{
		private Menu mMenu;
		private ShellMenu mShellMenu;
		private bool mShowShellContextMenuOnTop;

		/// <summary>
		/// Gets or sets the custom menu.
		/// </summary>
		/// <value>
		/// The custom menu.
		/// </value>
		internal Menu ActiveMenu
		{
			get { return mMenu; }
			set { mMenu = value; }
		}

		/// <summary>
		/// Sets the custom menu strip.
		/// </summary>
		/// <value>
		/// The custom menu strip.
		/// </value>
		public ContextMenuStrip CustomMenuStrip
		{
			// Wraps the strip in an adapter so it can be cloned into a ContextMenu; the
			// getter-less property keeps only the adapter.
			set { mMenu = new ContextMenuStripAdapter(value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether show shell context menu on top.
		/// </summary>
		/// <value>
		///   <c>true</c> if [show shell context menu on top]; otherwise, <c>false</c>.
		/// </value>
		public bool ShowShellContextMenuOnTop
		{
			get { return mShowShellContextMenuOnTop; }
			set { mShowShellContextMenuOnTop = value; }
		}

		internal override IMessageHandler CreateMessageHandler(
			IContextMenuOwner pContextMenu)
		{
			return new MenuMessageWindow(pContextMenu);
		}

		/// <summary>
		/// Builds the native popup handle that the base class fills with shell entries.
		/// </summary>
		protected override IntPtr CreatePopupMenu()
		{
			// Invoke OnPopup, so the menu can poulate itself :(
			if(mMenu != null)
			{
				// Calls the menu's non-public OnPopup so handlers that fill items on popup run
				// before the menu is cloned.
				mMenu.GetType().InvokeMember(
					"OnPopup",
					System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
					null, mMenu, new object[] { EventArgs.Empty }, System.Globalization.CultureInfo.CurrentCulture);
			}

			// Create System Context Menu
			mShellMenu = new ShellMenu(mMenu);

			// Remember where the shell context menu starts
			ShellMenuStartsAt = ((mShowShellContextMenuOnTop) ? (0) : (mShellMenu.MenuItems.Count));

			// Return a pointer
			return mShellMenu.Handle;
		}

		protected override bool HandleMenuItem(int pCommandId)
		{
			// Looks the command id up among the cloned custom items and clicks the match.
			return mShellMenu.TryExecuteItem(mShellMenu, pCommandId, mShowShellContextMenuOnTop);
		}

		public ShellContextMenuProvider(CysarenItemIdListCollection pSourceItems)
			: base(pSourceItems)
		{
		}

		public ShellContextMenuProvider(ItemIdList pItemIdList)
			: base(pItemIdList)
		{
		}

		protected override void Release()
		{
			// Both menus are disposed here, including the one handed in through CustomMenuStrip.
			if(mMenu != null)
				mMenu.Dispose();

			if(mShellMenu != null)
				mShellMenu.Dispose();

			base.Release();
		}
	}

	internal class ShellMenu
		: ContextMenu
	{
		[SuppressMessage("Microsoft.Security", "CA2109:ReviewVisibleEventHandlers")]
		public ShellMenu(Menu menu)
		{
			// A null menu leaves the shell menu with no custom items.
			if(menu == null) return;
			this.CloneMenu(menu);
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502")]
		public bool TryExecuteItem(Menu p_Menu, int p_Id, bool p_PerformClick)
		{
			// Searches the menu tree depth first and clicks the first item whose id equals p_Id.
			if(p_Menu == null) return false;

			for(int i = 0; i < p_Menu.MenuItems.Count; i++)
			{
				int curItemId;

				System.Reflection.PropertyInfo MenuIdProperty = p_Menu.MenuItems[i].GetType().GetProperty("MenuID",
					System.Reflection.BindingFlags.NonPublic |
					System.Reflection.BindingFlags.GetProperty |
					System.Reflection.BindingFlags.Instance);

				// The first item's managed id is not used; it is always read from the native menu
				// below.
				if(i == 0)
				{
					// The first menu item is special, stupid .NET forces it with ID 1 ("About" menu)
					curItemId = -1;
				}
				else if(MenuIdProperty != null)
				{
					curItemId = (int) MenuIdProperty.GetValue(p_Menu.MenuItems[i], null);
				} // End of else if
				else
				{
					curItemId = -1;
				} // End of else

				// Workaround for unavailable menu id (Windows XP?)
				if(curItemId < 1)
					curItemId = NativeMenuMethods.MenuApi.GetMenuItemID(p_Menu.Handle, i);

				if(curItemId == p_Id)
				{
					p_Menu.MenuItems[i].PerformClick();
					return true;
				}
				else
				{
					// Submenus are searched recursively; a hit stops the search at once.
					if(p_Menu.MenuItems[i].IsParent)
						if(TryExecuteItem(p_Menu.MenuItems[i], p_Id, p_PerformClick)) return true;
				} // End of else
			} // End of for each item
			return false;
		}
	} // End of class ShellMenu

	/// <summary>
	/// Mirrors a ToolStripItem as a MenuItem so a ContextMenuStrip can join a ContextMenu merge.
	/// </summary>
	internal class MenuItemAdapter
		: MenuItem
	{
		private readonly ToolStripMenuItem mToolStripMenuItem;
		private int mMenuID;

		public MenuItemAdapter(ToolStripItem pToolStripItem)
			: base()
		{
			if(pToolStripItem == null)
				throw new ArgumentNullException("pToolStripItem");

			ToolStripSeparator lToolStripSeparator = pToolStripItem as ToolStripSeparator;
			if(lToolStripSeparator != null)
			{
				// "-" makes a MenuItem draw as a separator.
				this.Text = "-";
				return;
			} // End of if

			mToolStripMenuItem = pToolStripItem as ToolStripMenuItem;
			// Items other than separators and ToolStripMenuItem become empty items with no click
			// handler.
			if(mToolStripMenuItem == null)
				return;

			// Copy relevant values
			this.Click += new EventHandler(this.MenuItemAdapter_Click);
			this.Name = pToolStripItem.Name;
			this.Enabled = mToolStripMenuItem.Enabled;
			this.Checked = mToolStripMenuItem.Checked;
			MergeAction liMergeAction = mToolStripMenuItem.MergeAction;
			switch(liMergeAction)
			{
			// Both Append and Insert map to Add; MatchOnly maps to MergeItems, anything else to
			// Replace.
			case MergeAction.Append: this.MergeType = MenuMerge.Add; break;
			case MergeAction.Insert: this.MergeType = MenuMerge.Add; break;
			case MergeAction.MatchOnly: this.MergeType = MenuMerge.MergeItems; break;
			case MergeAction.Remove: this.MergeType = MenuMerge.Remove; break;
			case MergeAction.Replace: this.MergeType = MenuMerge.Replace; break;
			default: this.MergeType = MenuMerge.Replace; break;
			} // End of switch
			this.MergeOrder = mToolStripMenuItem.MergeIndex;
			this.ShowShortcut = mToolStripMenuItem.ShowShortcutKeys;
			this.Site = mToolStripMenuItem.Site;

			this.Tag = pToolStripItem.Tag;
			this.Text = pToolStripItem.Text;

			// Duplicate Sub menu items
			foreach(ToolStripItem loItem in mToolStripMenuItem.DropDownItems)
				this.MenuItems.Add(new MenuItemAdapter(loItem));
		}

		public Int32 MenuID
		{
			get { return mMenuID; }
			set { mMenuID = value; }
		}

		internal void RaiseItemEvent<T0>(string pMethodName, T0 e) where T0 : EventArgs
		{
			// Looks up the non-public method by name; when it is missing the event is skipped.
			MethodInfo mi = mToolStripMenuItem.GetType().GetMethod(pMethodName, BindingFlags.NonPublic | BindingFlags.Instance);
			if(mi != null) mi.Invoke(mToolStripMenuItem, new object[] { e });
		}

		private void MenuItemAdapter_Click(object sender, EventArgs e)
		{
			RaiseItemEvent("OnClick", e);
		}

	} // End of class MenuItemAdapter

	/// <summary>
	/// Presents a ContextMenuStrip as a ContextMenu, forwarding popup and collapse to the strip's
	/// Opening and Closing.
	/// </summary>
	internal class ContextMenuStripAdapter
		: ContextMenu
	{
		private readonly ContextMenuStrip mContextMenuStrip;

		public ContextMenuStripAdapter(ContextMenuStrip pContextMenuStrip)
			: base()
		{
			mContextMenuStrip = pContextMenuStrip;
			ContextMenuStrip lCms = pContextMenuStrip;
			foreach(ToolStripItem loToolStripItem in lCms.Items)
			{
				MenuItem liMenuItem = new MenuItemAdapter(loToolStripItem);
				int liIndex = this.MenuItems.Add(liMenuItem);
			}
			this.RightToLeft = pContextMenuStrip.RightToLeft;
			this.Tag = pContextMenuStrip.Tag;

			// Event handlers
			base.Popup += new System.EventHandler(this.OnPopup);
			base.Collapse += new System.EventHandler(this.ContextMenuStripAdapter_Collapse);
		}

		internal void RaiseStripEvent<T0>(string pMethodName, T0 e) where T0 : EventArgs
		{
			MethodInfo mi = mContextMenuStrip.GetType().GetMethod(pMethodName, BindingFlags.NonPublic | BindingFlags.Instance);
			if(mi != null) mi.Invoke(mContextMenuStrip, new object[] { e });
		}

		private void OnPopup(
			object source,
			System.EventArgs pEventArgs)
		{
			// The cancel flag is not read, so Opening handlers cannot stop the menu.
			System.ComponentModel.CancelEventArgs lOpeningMethod = new System.ComponentModel.CancelEventArgs();
			RaiseStripEvent("OnOpening", lOpeningMethod);
		}

		private void ContextMenuStripAdapter_Collapse(object sender, EventArgs e)
		{
			// Closing is raised with CloseCalled as the reason whatever closed the menu.
			ToolStripDropDownClosingEventArgs lClosingMethod = new ToolStripDropDownClosingEventArgs(ToolStripDropDownCloseReason.CloseCalled);
			RaiseStripEvent("OnClosing", lClosingMethod);
		}

	} // End of class ContextMenuStripAdapter

	#endregion

}
