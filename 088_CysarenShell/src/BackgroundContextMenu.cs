/*
 * Shows the right-click menu for the empty background of a ShellListView, with submenus for view
 * mode, sort column, paste, refresh, a "New" submenu and folder properties. Menu items are built
 * lazily by their property getters and added to Items only on the first opening. Each opening then
 * refreshes enabled states and check marks from the list view and the clipboard. The "New" file
 * types come once from the current user's registry, get template paths from HKEY_CLASSES_ROOT, and
 * clicking one creates or copies a file in ListView.Path and starts a label edit on it. Every
 * handler does nothing while ListView is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Cysaren.Shell.IO;

namespace Cysaren.Shell
{
	/// <summary>
	/// A context menu for the background of a ShellListView.
	/// </summary>
	[ToolboxItem(false)]
	public class BackgroundContextMenu : ContextMenuStrip
	{
		/// <summary>
		/// The list view this menu acts on; each handler and opening step reads it and returns
		/// early while it is null.
		/// </summary>
		private ShellListView m_ListView;
		private ToolStripMenuItem m_View;
		private ToolStripMenuItem m_ArrangeIcons;
		/// <summary>
		/// Tag values stored on the View submenu items; OnOpening and ViewMenuItemClick compare
		/// against them to map an item to a ViewState.
		/// </summary>
		protected const string c_ViewThumbnail = "thumb";
		protected const string c_ViewSmall = "small";
		protected const string c_ViewBig = "big";
		protected const string c_ViewList = "list";
		protected const string c_ViewDetails = "details";
		protected const string c_ViewTile = "tile";
		private string m_ArrangeIconsString;
		private ToolStripMenuItem m_Actualize;
		private ToolStripMenuItem m_NewFileFolder;
		private ToolStripMenuItem m_NewFolder;
		private ToolStripMenuItem m_Insert;
		private ToolStripMenuItem m_InsertAsLink;
		private ToolStripMenuItem m_NewShortcut;
		/// <summary>
		/// Cached "New" file type items; filled at most once by GetNewFileList and reused on later
		/// calls.
		/// </summary>
		private readonly List<ToolStripMenuItem> m_NewFileList = new List<ToolStripMenuItem>();

		/// <summary>
		/// The constructor of BackgroundContextMenu class.
		/// </summary>
		public BackgroundContextMenu()
		{
			// Opening is hooked here, so OnOpening runs first and BackgroundContextMenuOpening
			// runs when base.OnOpening raises the event.
			RenderMode = ToolStripRenderMode.System;
			Opening += BackgroundContextMenuOpening;
		}

		/// <summary>
		/// Builds the items on the first opening and recomputes whether the "New" submenu is
		/// enabled on every opening.
		/// </summary>
		private void BackgroundContextMenuOpening(object sender, CancelEventArgs e)
		{
			if(m_ListView == null)
				return;

			// SetupMenuItems runs only while Items is empty, so the column check inside it is
			// evaluated once, at the first opening.
			if(Items.Count == 0)
			{
				SetupMenuItems();
				// A ContextMenuStrip with no items cancels its own opening, so the flag is cleared
				// after items were added to let the menu show.
				e.Cancel = false;
			}

			// Creating files is not offered in the History or Recent special folders, or when the
			// list view disallows label editing, because a new file is renamed in place.
			NewFileFolder.Enabled = ListView.SpecialFolder != ShellFolder.History && ListView.SpecialFolder != ShellFolder.Recent && ListView.LabelEdit;
		}

		/// <summary>
		/// Gets or sets the ShellListView from the ContextMenu.
		/// </summary>
		public ShellListView ListView 
		{
			get { return m_ListView; }
			set { m_ListView = value; }
		}

		/// <summary>
		/// Setup items.
		/// </summary>
		protected virtual void SetupMenuItems()
		{
			Items.Clear();

			Items.Add(View);
			Items.Add(new ToolStripSeparator());
			// The sort submenu lists the list view's columns, so it is left out when there are
			// none.
			if (ListView.Columns.Count > 0)
				Items.Add(ArrangeIcons);
			Items.Add(Actualize);
			Items.Add(Insert);
			Items.Add(new ToolStripSeparator());
			Items.Add(NewFileFolder);
			Items.Add(new ToolStripSeparator());
			Items.Add(Properties);
		}

		/// <summary>
		/// Overridden to update menu for current selection.
		/// </summary>
		protected override void OnOpening(CancelEventArgs e)
		{
			ToolStripItem menuItem = Insert;
			if(Clipboard.ContainsFileDropList())
				menuItem.Enabled = true;
			else
				menuItem.Enabled = false;

			// The paste-as-link item follows the Paste item's enabled state.
			InsertAsLink.Enabled = menuItem.Enabled;

			if (ListView == null)
			{
				base.OnOpening(e);
				return;
			}

			// Items without a string tag are skipped; each known tag checks its item only when it
			// matches the current view state.
			foreach(ToolStripMenuItem itm in View.DropDownItems)
			{
				if (itm.Tag == null)
					continue;

				string viewState = itm.Tag as string;
				if (viewState == c_ViewThumbnail)
					itm.Checked = (ListView.ViewState == ViewState.Thumbnails);
				else if (viewState == c_ViewSmall)
					itm.Checked = (ListView.ViewState == ViewState.SmallIcons);
				else if (viewState == c_ViewBig)
					itm.Checked = (ListView.ViewState == ViewState.LargeIcons);
				else if (viewState == c_ViewList)
					itm.Checked = (ListView.ViewState == ViewState.List);
				else if (viewState == c_ViewDetails)
					itm.Checked = (ListView.ViewState == ViewState.Details);
				else if (viewState == c_ViewTile)
					itm.Checked = (ListView.ViewState == ViewState.Tile);
			}

			base.OnOpening(e);
		}

		/// <summary>
		/// Gets or sets the localizable string of the sort entry in the menu.
		/// </summary>
		[Localizable(true)]
		[Category("Appearance")]
		[Description("The localizable string of the sort entry in the menu.")]
		public virtual string ArrangeIconsString
		{
			get
			{
				// An unset or empty text falls back to the Resources.ArrangeIconsBy string, so a
				// native lookup that returns nothing still leaves a usable label.
				if(string.IsNullOrEmpty(m_ArrangeIconsString))
					m_ArrangeIconsString = Resources.ArrangeIconsBy;

				return m_ArrangeIconsString;
			}
			set { m_ArrangeIconsString = value; }
		}

		/// <summary>
		/// Gets the arrange icons item.
		/// </summary>
		public ToolStripMenuItem ArrangeIcons
		{
			get
			{
				// Text depends on the OS: Windows 7 or later uses the sort string, XP or later the
				// arrange string with "%s" replaced by "...", so "Arrange Icons by %s" becomes
				// "Arrange Icons by ...".
				if (m_ArrangeIcons == null)
				{
					m_ArrangeIcons = new ToolStripMenuItem();
					if (ShellBrowserBase.IsWindows7OrLater)
						ArrangeIconsString = NativeMenuMethods.GetString(StringId.SortByMenu);
					else if (ShellBrowserBase.IsXpOrLater)
					{
						ArrangeIconsString = NativeMenuMethods.GetString(StringId.ArrangeByMenu);
						if (!string.IsNullOrEmpty(ArrangeIconsString))
							ArrangeIconsString = ArrangeIconsString.Replace("%s", "...");
					}

					m_ArrangeIcons.Text = ArrangeIconsString;
					// An empty placeholder entry gives the item a submenu, so DropDownOpening
					// fires; the real entries are built there on each opening.
					m_ArrangeIcons.DropDownItems.Add(string.Empty);
					m_ArrangeIcons.DropDownOpening += new EventHandler(ArrangeIconsSubMenuOpening);
				}

				return m_ArrangeIcons;
			}
		}

		/// <summary>
		/// Rebuilds the sort submenu from the current columns on each opening, so added or removed
		/// columns show up; each entry's Tag holds its column index and the current SortColumn is
		/// checked.
		/// </summary>
		private void ArrangeIconsSubMenuOpening(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmi = null;
			if (ListView == null)
				return;

			ShellListView view = ListView;
			m_ArrangeIcons.DropDownItems.Clear();
			for (int i = 0; i < view.Columns.Count; i++)
			{
				// The item is set to null once the collection owns it; if anything throws before
				// that, finally disposes the unattached item.
				try
				{
					tsmi = new ToolStripMenuItem(view.Columns[i].Text);
					tsmi.Tag = i;
					tsmi.Click += new EventHandler(ArrangeMenuItemClick);
					tsmi.Checked = (view.SortColumn == i);

					m_ArrangeIcons.DropDownItems.Add(tsmi);
					tsmi = null;
				}
				finally
				{
					if (tsmi != null)
						tsmi.Dispose();
				}
			}
		}

		/// <summary>
		/// Gets the view item.
		/// </summary>
		public ToolStripMenuItem View
		{
			get
			{
				// Built once; entries whose localized text comes back empty are left out, so the
				// submenu can hold fewer than six items.
				if (m_View == null)
				{
					m_View = new ToolStripMenuItem();

					m_View.Text = NativeMenuMethods.GetString(ShellBrowserBase.IsXpOrLater ? StringId.ViewMenu : StringId.ViewMenuWin95);

					ToolStripMenuItem mnu = null;
					string text = String.Empty;
					try
					{
						// Before Vista the first entry uses the large icons string; from Vista on
						// it uses extra large icons, falling back to the Vista large icons string.
						if (!ShellBrowserBase.IsVistaOrLater)
							text = NativeMenuMethods.GetString(StringId.LargeIconsMenu);
						else
						{
							text = NativeMenuMethods.GetString(StringId.ExtraLargeIconsMenu);
							if (String.IsNullOrEmpty(text))
								text = NativeMenuMethods.GetString(StringId.LargeIconsMenuVista);
						}

						if (!String.IsNullOrEmpty(text))
						{
							mnu = new ToolStripMenuItem(text);
							mnu.Tag = c_ViewThumbnail;
							mnu.Click += new EventHandler(ViewMenuItemClick);
							m_View.DropDownItems.Add(mnu);
						}

						// Before Vista the big icons and tile strings have their "|" characters
						// stripped.
						if (!ShellBrowserBase.IsVistaOrLater)
							text = NativeMenuMethods.GetString(StringId.BigIconsMenu).Replace("|", String.Empty);
						else
							text = NativeMenuMethods.GetString(StringId.LargeIconsMenu);

						if (!String.IsNullOrEmpty(text))
						{
							mnu = new ToolStripMenuItem(text);
							mnu.Tag = c_ViewBig;
							mnu.Click += new EventHandler(ViewMenuItemClick);
							m_View.DropDownItems.Add(mnu);
						}

						mnu = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.SmallIconsMenu));
						mnu.Tag = c_ViewSmall;
						mnu.Click += new EventHandler(ViewMenuItemClick);
						m_View.DropDownItems.Add(mnu);

						mnu = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.ListMenu));
						mnu.Tag = c_ViewList;
						mnu.Click += new EventHandler(ViewMenuItemClick);
						m_View.DropDownItems.Add(mnu);

						mnu = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.DetailsMenu));
						mnu.Tag = c_ViewDetails;
						mnu.Click += new EventHandler(ViewMenuItemClick);
						m_View.DropDownItems.Add(mnu);

						if (!ShellBrowserBase.IsVistaOrLater)
							text = NativeMenuMethods.GetString(StringId.TileMenu).Replace("|", String.Empty);
						else
							text = NativeMenuMethods.GetString(StringId.TileMenu);

						if (!String.IsNullOrEmpty(text))
						{
							mnu = new ToolStripMenuItem(text);
							mnu.Tag = c_ViewTile;
							mnu.Click += new EventHandler(ViewMenuItemClick);
							m_View.DropDownItems.Add(mnu);
						}

						// Clearing mnu after the last Add keeps finally from disposing an item
						// that the submenu now owns.
						mnu = null;
					}
					finally
					{
						if (mnu != null)
							mnu.Dispose();
					}
				}

				return m_View;
			}
		}

		/// <summary>
		/// The Tag was set to the column index in ArrangeIconsSubMenuOpening; setting SortColumn
		/// and then calling Sort re-sorts the list by that column.
		/// </summary>
		private void ArrangeMenuItemClick(object sender, EventArgs e)
		{
			ShellListView view = ListView;
			if (view == null)
				return;

			ToolStripMenuItem m = sender as ToolStripMenuItem;
			if (m == null)
				return;

			view.SortColumn = (int)m.Tag;
			ListView.Sort();
		}

		/// <summary>
		/// Maps the clicked item's tag back to a ViewState; an unrecognized tag leaves the view
		/// unchanged.
		/// </summary>
		private void ViewMenuItemClick(object sender, EventArgs e)
		{
			ShellListView view = ListView;
			if (view == null)
				return;

			ToolStripMenuItem m = sender as ToolStripMenuItem;
			if (m == null)
				return;

			string viewState = m.Tag as string;
			if (viewState == c_ViewThumbnail)
				ListView.ViewState = ViewState.Thumbnails;
			else if (viewState == c_ViewSmall)
				ListView.ViewState = ViewState.SmallIcons;
			else if (viewState == c_ViewBig)
				ListView.ViewState = ViewState.LargeIcons;
			else if (viewState == c_ViewList)
				ListView.ViewState = ViewState.List;
			else if (viewState == c_ViewDetails)
				ListView.ViewState = ViewState.Details;
			else if (viewState == c_ViewTile)
				ListView.ViewState = ViewState.Tile;
		}

		/// <summary>
		/// Gets the actualize item.
		/// </summary>
		public ToolStripMenuItem Actualize
		{
			get
			{
				if (m_Actualize == null)
				{
					// On Windows 10 or later the refresh text is loaded from ExplorerFrame.dll
					// through LoadMenuItemText; earlier systems use the Actualize string.
					m_Actualize = new ToolStripMenuItem((ShellBrowserBase.IsWindows10OrLater) ? NativeMenuMethods.LoadMenuItemText(12624u, 3u, "ExplorerFrame.dll", "Refresh") : NativeMenuMethods.GetString(StringId.Actualize));
					m_Actualize.Click += new EventHandler(Actualize_Click);
				}

				return m_Actualize;
			}
		}

		/// <summary>
		/// Gets the insert item.
		/// </summary>
		public ToolStripItem Insert
		{
			get
			{
				if (m_Insert == null)
				{
					m_Insert = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.Paste));
					m_Insert.Click += new EventHandler(Insert_Click);
				}

				return m_Insert;
			}
		}

		/// <summary>
		/// Gets the insert (as link) item.
		/// </summary>
		public ToolStripItem InsertAsLink
		{
			get
			{
				// Text is the paste string, a blank and the "as link" string joined together; no
				// click handler is attached here.
				if (m_InsertAsLink == null)
					m_InsertAsLink = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.Paste) + Resources.Blank + NativeMenuMethods.GetString(StringId.AsLink));

				return m_InsertAsLink;
			}
		}

		/// <summary>
		/// Gets the new folder item.
		/// </summary>
		protected virtual ToolStripItem NewFolder
		{
			get
			{
				if (m_NewFolder == null)
				{
					m_NewFolder = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.Folder));
					m_NewFolder.Click += new EventHandler(NewFolder_Click);
				}

				return m_NewFolder;
			}
		}

		/// <summary>
		/// Gets the new shortcut item.
		/// </summary>
		protected virtual ToolStripItem NewShortcut
		{
			get
			{
				if (m_NewShortcut == null)
				{
					// From Vista on the label is the registered type name for ".lnk"; earlier
					// systems use the shortcut string.
					m_NewShortcut = new ToolStripMenuItem(ShellBrowserBase.IsVistaOrLater ? SystemImageListHelper.GetFileType(".lnk") : NativeMenuMethods.GetString(StringId.Shortcut));
					m_NewShortcut.Click += new EventHandler(NewShortcut_Click);
				}

				return m_NewShortcut;
			}
		}

		/// <summary>
		/// Gets the new file/folder item.
		/// </summary>
		protected virtual ToolStripItem NewFileFolder
		{
			get
			{
				// Built once: Folder and Shortcut come first, then a separator, then one entry per
				// file type from GetNewFileList, each wired to OnNewFileSubItemClick.
				if (m_NewFileFolder == null)
				{
					m_NewFileFolder = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.NewMenu));

					m_NewFileFolder.DropDownItems.Add(NewFolder);
					m_NewFileFolder.DropDownItems.Add(NewShortcut);
					m_NewFileFolder.DropDownItems.Add(new ToolStripSeparator());

					foreach (ToolStripMenuItem temp in GetNewFileList())
					{
						temp.Click += new EventHandler(OnNewFileSubItemClick);
						m_NewFileFolder.DropDownItems.Add(temp);
					}

					m_NewFileFolder.DropDownOpening += new EventHandler(NewFileSubItemOpening);
				}

				return m_NewFileFolder;
			}
		}

		/// <summary>
		/// Loads the Folder and Shortcut icons on the first opening only; both checks return early
		/// once an image is present.
		/// </summary>
		private void NewFileSubItemOpening(object sender, EventArgs e)
		{
			ShellListView view = ListView;
			if (view == null)
				return;

			Image im = NewFolder.Image;

			if (im == null)
				NewFolder.Image = ListView.m_SmallImages.GetIconAsBitmap(SystemImageList.GetFolderIconNumber(false, SystemImageListSize.SmallIcons), new Size(16, 16), Color.Transparent);

			if (NewShortcut.Image != null)
				return;

			// The shortcut icon index into the small system image list is chosen by OS version.
			int iconIndex;
			if (ShellBrowserBase.IsWindows7OrLater)
				iconIndex = 4;
			else if (ShellBrowserBase.IsVistaOrLater)
				iconIndex = 3;
			else
				iconIndex = 1;

			NewShortcut.Image = ListView.m_SmallImages.GetIconAsBitmap(iconIndex, new Size(16, 16), Color.Transparent);
		}

		/// <summary>
		/// Reads the registry once; on a later call the cached list is returned even if the
		/// registry changed, and a missing key leaves the list empty.
		/// </summary>
		private List<ToolStripMenuItem> GetNewFileList()
		{
			int i = 0;
			string val;
			if (m_NewFileList.Count > 0)
				return m_NewFileList;

			using (RegistryKey sk = Registry.CurrentUser.OpenSubKey(Resources.ShellNewRegistryKey))
			{
				if (sk == null)
					return m_NewFileList;

				// From Vista on, the "Classes" multi-string value lists the types; .lnk and Folder
				// are skipped because they have their own items above, as are Briefcase and
				// .library-ms.
				if (ShellBrowserBase.IsVistaOrLater)
				{
					string[] exts = sk.GetValue("Classes") as string[];
					if (exts != null)
					{
						while (i < exts.Length)
						{
							val = exts[i];
							if (!(!val.Equals(".lnk") && !val.Equals("Folder") && !val.Equals("Briefcase") && !val.Equals(".library-ms")))
							{
								if (i == exts.Length)
									break;
								i++;
								continue;
							}

							// Here the item text is the type name the system reports for the
							// extension, and the extension itself is passed as the path.
							string type = SystemImageListHelper.GetFileType(val);
							m_NewFileList.Add(GetMenuItem(val, type));
							i++;
						}
					}
				}
				else
				{
					// Before Vista each value name is a type, and its binary data is decoded into
					// the name passed as the path; names containing "reserved" or "Language",
					// non-binary values and data that fails to decode are skipped.
					string[] sSubKeyNames = sk.GetValueNames();
					for (int j = 0; j < sSubKeyNames.Length; j++)
					{
						string sKey = sSubKeyNames[j];
						if (sKey.Contains("reserved") || sKey.Contains("Language"))
							continue;

						byte[] ia = sk.GetValue(sKey) as byte[] ;
						if(ia == null)
							continue;

						string name = String.Empty;
						try
						{
							name = FromBoxDataToString(ia);
						}
						catch
						{
							continue;
						}

						ToolStripMenuItem tsmi = GetMenuItem(name, sKey);
						m_NewFileList.Add(tsmi);
					}
				}
			}

			return m_NewFileList;
		}

		/// <summary>
		/// Builds one "New" entry: the icon comes from the system image list for path, the template
		/// from HKEY_CLASSES_ROOT\path, and key becomes both the text and the base file name; for
		/// key "Text Document" and path ".txt" a new file is named "Text Document.txt".
		/// </summary>
		private static ToolStripMenuItem GetMenuItem(string path, string key)
		{
			ToolStripMenuItem tsm = null;
			ToolStripMenuItem tsmi = null;
			try
			{
				tsmi = new ToolStripMenuItem();

				tsmi.Image = new SystemImageListHelper().GetIconAsBitmap(SystemImageList.GetIndexFromExtension(path), new Size(16, 16), Color.Transparent);
				string dataCommand = CommandLookup(Registry.ClassesRoot.OpenSubKey(path));
				FileTypeInfo info = new FileTypeInfo(key, path, dataCommand);
				tsmi.Tag = info;
				tsmi.Text = key;
				tsm = tsmi;
				// Nulling the local after handing the item to tsm keeps finally from disposing the
				// returned item.
				tsmi = null;
			}
			finally
			{
				if (tsmi != null)
					tsmi.Dispose();
			}

			return tsm;
		}

		/// <summary>
		/// Turns each byte into two uppercase hex digits, so bytes 0x41 0x0A become "410A", and
		/// passes the string on for decoding.
		/// </summary>
		private static string FromBoxDataToString(byte[] boxData)
		{
			StringBuilder hexString = new StringBuilder(boxData.Length * 2);
			for (int counter = 0; counter < boxData.Length; counter++)
				hexString.AppendFormat("{0:X2}", boxData[counter]);

			return ConvertHexToString(hexString.ToString());
		}

		/// <summary>
		/// Starts at a hex offset that depends on pointer size (292 digits on 64-bit, 284 on
		/// 32-bit), turns each nonzero byte into one character, skips single zero bytes, and stops
		/// at two zero bytes in a row; for "41004200" followed by "0000" it returns "AB".
		/// </summary>
		private static string ConvertHexToString(string hexValue)
		{
			string stringValue = String.Empty;
			int zeroCount = 0;
			for (int i = (IntPtr.Size == 8 ? 292 : 284); i < hexValue.Length; i += 2)
			{
				string hs = string.Concat(hexValue[i].ToString(), hexValue[i + 1].ToString());
				if(hs.Equals("00"))
					zeroCount++;
				else
				{
					stringValue += ((char)Convert.ToUInt16(hs, 16)).ToString();
					zeroCount = 0;
				}

				if (zeroCount >= 2)
					break;
			}

			return stringValue;
		}

		/// <summary>
		/// Returns the template file for a file type key, or an empty string when the key is null
		/// or no template is found, in which case the new file is created empty.
		/// </summary>
		private static string CommandLookup(RegistryKey type)
		{
			if (type == null)
				return string.Empty;

			string[] subs = type.GetSubKeyNames();
			int i = 0;
			while (i < subs.Length)
			{

				string sSubKeyName = subs[i];

				// Looks for a ShellNew subkey with a FileName value under each subkey in turn;
				// subkeys without them are passed over.
				RegistryKey shellNewkey = type.OpenSubKey(sSubKeyName).OpenSubKey("ShellNew");
				if (shellNewkey == null)
				{
					i++;
					continue;
				}

				object fileName = null;
				fileName = shellNewkey.GetValue("FileName");
				if(fileName == null)
				{
					i++;
					continue;
				}

				// The name is tried as given, then under %SystemRoot%\ShellNew, then under
				// %ProgramData%\Microsoft\Windows\Templates; only the first subkey that has a
				// FileName is tried, and if none of the three paths exist the result is empty.
				string file = fileName.ToString();
				if (FileOperations.Exists(file))
					return file;

				string dir = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Environment.GetEnvironmentVariable("SystemRoot"), "\\ShellNew\\", file);
				if (FileOperations.Exists(dir))
					return dir;

				dir = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Environment.GetEnvironmentVariable("ProgramData"), "\\Microsoft\\Windows\\Templates\\", file);
				if (FileOperations.Exists(dir))
					return dir;

				return string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		/// Creates a new item of the clicked type in ListView.Path, then refreshes the list and
		/// starts a rename on the new entry.
		/// </summary>
		private void OnNewFileSubItemClick(object sender, EventArgs e)
		{
			string command = String.Empty;
			string arguments = String.Empty;
			string path = ListView.Path;
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if (item == null)
				return;

			FileTypeInfo info = ((ToolStripItem)item).Tag as FileTypeInfo;
			if (info == null)
				return;

			// An empty result means every candidate name is taken; contacts are exempt because
			// they are created outside this folder's naming.
			string newFileName = CheckFileName(info.FileName, info.Extension, path);

			if (string.IsNullOrEmpty(newFileName) && info.ActionType != ActionType.CreateContact)
			{
				if (ListView.ShowErrorMessages)
					MessageBox.Show(Resources.FileExists);

				return;
			}

			bool createFile = true;
			ActionType toa = info.ActionType;
			switch (toa)
			{
				// Briefcases are made by rundll32, searched first in %SystemRoot% and then in the
				// system directory; the new path goes in the arguments and no file is written
				// here.
				case ActionType.RunBriefcase:
					createFile = false;
					if (!string.IsNullOrEmpty(newFileName))
					{
						string fullPath = String.Format(CultureInfo.CurrentCulture, "{0}{1}", Environment.GetEnvironmentVariable("SystemRoot"), "\\rundll32.exe");
						if (!FileOperations.Exists(fullPath))
						{
							fullPath = String.Format(CultureInfo.CurrentCulture, "{0}{1}", Environment.SystemDirectory, "\\rundll32.exe");
							if (!FileOperations.Exists(fullPath))
								throw new ApplicationException("Rundll32.exe not found, OnNewFileSubItemClick");
						}

						arguments = String.Format(CultureInfo.CurrentCulture, "{1} {2}", fullPath, "syncui.dll,Briefcase_Create 1!d!", ShellPathHelper.Combine(path, newFileName));
						StartProcess(fullPath, arguments);
					}
					break;
				case ActionType.CreateContact:
					{
						createFile = false;
						// The last character of the path is dropped before it is quoted into the
						// /CreateContact arguments for Windows Mail's wab.exe.
						path = path.Substring(0, path.Length - 1);
						string fullPath = String.Format(CultureInfo.CurrentCulture, "{0}{1}{2}", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "\\Windows Mail", "\\wab.exe");
						if (!FileOperations.Exists(fullPath))
							throw new ApplicationException("Windows Mail not found, OnNewFileSubItemClick");

						arguments = String.Format(CultureInfo.CurrentCulture, "{0} \"{1}\"", "/CreateContact", path);
						StartProcess(fullPath, arguments);
						break;
					}
				// The template path found by CommandLookup is copied to the new name instead of
				// creating an empty file.
				case ActionType.CopyTemplate:
					command = info.TemplatePath;
					break;
				case ActionType.None:
					break;
				default:
					throw new ApplicationException("Invalid TypeOfAction, OnNewFileSubItemClick");
			}

			if (createFile)
			{
				try
				{
					// With no template an empty file is created and its stream closed at once;
					// access and path-length errors are shown only if the list view allows error
					// messages.
					if (string.IsNullOrEmpty(command))
						FileOperations.Create(ShellPathHelper.Combine(path, newFileName)).Close();
					else
						FileOperations.Copy(command, ShellPathHelper.Combine(path, newFileName));
				}
				catch (UnauthorizedAccessException ex)
				{
					if (ListView.ShowErrorMessages)
						MessageBox.Show(ex.Message);
				}
				catch (PathTooLongException ex)
				{
					if (ListView.ShowErrorMessages)
						MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}

			// The shell is notified, and the list refreshed, before the new item is searched for,
			// since it must already be in the list to be found.
			ShellChangeNotifier.SendChangeNotify(NotificationEvents.FolderCreated, newFileName);
			ListView.SmartRefresh();

			ListViewItem file = null;
			// With extensions hidden the displayed text lacks the extension, so files are matched
			// by full path; otherwise the text search finds the name with its extension.
			if (ExtensionsHidden())
			{
				foreach (ShellListItem temp in ListView.Items)
				{
					if (!temp.IsFolder)
					{
						if (temp.FullPath.Equals(ShellPathHelper.Combine(path, newFileName)))
						{
							file = temp;
							break;
						}
					}
				}
			}
			else
				file = ListView.FindItemWithText(newFileName);

			// Selecting the item and starting a label edit lets the user rename the new file at
			// once.
			if (file != null)
			{
				file.Selected = true;
				file.BeginEdit();
			}
		}

		/// <summary>
		/// Checks, if file exists and renames, if needed.
		/// </summary>
		/// <param name="filename">The filename.</param>
		/// <param name="extension">The extension.</param>
		/// <param name="path">The path.</param>
		/// <returns>The filename, if any. Else, String.Empty.</returns>
		public static string CheckFileName(string filename, string extension, string path)
		{
			string tmp = string.Empty;
			bool brief = extension.Equals(".bfc");

			if (brief)
				extension = string.Empty;

			int i = 0;
			tmp = String.Format(CultureInfo.CurrentCulture, "{0}{1}", filename, extension);
			while (i <= 4)
			{
				if (string.IsNullOrEmpty(extension))
				{
					if (!FileChecks.Exists(ShellPathHelper.Combine(path, tmp)))
						return tmp;
				}
				else if (!FileOperations.Exists(ShellPathHelper.Combine(path, tmp)))
					return tmp;

				// The counter is incremented before formatting, so the fifth name built, "(5)", is
				// never checked because the loop ends first.
				tmp = String.Format(CultureInfo.CurrentCulture, "{0} ({1}){2}", filename, ++i, extension);
			}

			return String.Empty;
		}

		/// <summary>
		/// Check if file extensions are hidden..
		/// </summary>
		/// <returns>True, if they are hidden. Else, false.</returns>
		public static bool ExtensionsHidden()
		{
			// CreateSubKey opens the key, creating it if absent; a missing HideFileExt value
			// counts as 1, so extensions are hidden unless the value is exactly 0.
			RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Advanced");

			return !(rk != null && (int)rk.GetValue("HideFileExt", 1) == 0);
		}

		/// <summary>
		/// Executes the file.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <param name="arguments">The arguments.</param>
		public static void StartProcess(string command, string arguments)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo(command, arguments);
			Process proc = new Process();
			try
			{
				proc.StartInfo = startInfo;
				proc.Start();
				proc.WaitForExit(2000);
			}
			finally
			{
				if(proc != null)
					proc.Dispose();
			}
		}

		/// <summary>
		/// Gets the properties item.
		/// </summary>
		protected ToolStripItem Properties
		{
			get
			{
				if (m_Properties == null)
				{
					m_Properties = new ToolStripMenuItem(NativeMenuMethods.GetString(StringId.PropertiesCommand));
					m_Properties.Click += new EventHandler(Properties_Click);
				}

				return m_Properties;
			}
		} private ToolStripMenuItem m_Properties;

		/// <summary>
		/// CreateDir receives an empty name and true; the list view handles naming and any rename.
		/// </summary>
		private void NewFolder_Click(object sender, EventArgs e)
		{
			if (m_ListView == null)
				return;

			m_ListView.CreateDir(string.Empty, true);
		}

		private void NewShortcut_Click(object sender, EventArgs e)
		{
			if (m_ListView == null)
				return;

			// Shortcut creation errors for access or path length are shown as warnings only when
			// the list view allows error messages.
			try
			{
				ShellBrowserBase.CreateNewShortcut(m_ListView.Path);
			}
			catch (UnauthorizedAccessException ex)
			{
				if (ListView.ShowErrorMessages)
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (PathTooLongException ex)
			{
				if (ListView.ShowErrorMessages)
					MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void Actualize_Click(object sender, EventArgs e)
		{
			if (m_ListView == null)
				return;

			// Reloads the list view's contents.
			m_ListView.FullRefresh();
		}

		private void Insert_Click(object sender, EventArgs e)
		{
			if (m_ListView == null)
				return;

			// Paste is sent to the shell for the current folder rather than handled here.
			m_ListView.InvokeCommandOnFolder(ShellCommand.Paste);
		}

		private void Properties_Click(object sender, EventArgs e)
		{
			if (m_ListView == null)
				return;

			m_ListView.InvokeCommandOnFolder(ShellCommand.Properties);
		}

		/// <summary>
		/// Holds what a "New" entry needs when clicked: the base file name, extension, template
		/// path and the action chosen from them.
		/// </summary>
		private class FileTypeInfo
		{
			private readonly string m_Extension;
			private readonly string m_TemplatePath;
			private readonly string m_FileName;
			private readonly ActionType m_ActionType;

			public FileTypeInfo(string fileName, string extension, string templatePath)
			{
				// The action is decided once from the extension: ".bfc" runs the briefcase tool,
				// ".contact" starts a contact, and others copy a template when one was found or
				// otherwise create an empty file.
				if (extension == ".bfc")
					m_ActionType = ActionType.RunBriefcase;
				else if (extension == ".contact")
					m_ActionType = ActionType.CreateContact;
				else
				{
					if (string.IsNullOrEmpty(templatePath))
						m_ActionType = ActionType.None;
					else
					{
						m_ActionType = ActionType.CopyTemplate;
						m_TemplatePath = templatePath;
					}
				}

				m_Extension = extension;
				m_FileName = fileName;
			}

			public string FileName { get { return m_FileName; } }
			public string Extension { get {	return m_Extension; } }
			public ActionType ActionType { get { return m_ActionType; } }
			public string TemplatePath { get { return m_TemplatePath; } }
		}

		/// <summary>
		/// What OnNewFileSubItemClick does for a "New" entry; any other value makes it throw.
		/// </summary>
		private enum ActionType
		{
			None,
			RunBriefcase,
			CreateContact,
			CopyTemplate,
		}
	}
}
