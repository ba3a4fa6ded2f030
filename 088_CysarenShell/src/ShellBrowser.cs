using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    /// <summary>
    /// Base of the shell browser: platform checks and helpers that need no folder.
    /// </summary>
    public class ShellBrowserBase : IDisposable
    {
        public enum AsyncResult
        {
            ItemRetrieved,
            EndOfStream,
            KeepTrying,
            Unauthorized,
            AccessDenied,
            MoreDataAvailable
        }

        public static bool IsXpOrLater { get { return true; } }
        public static bool IsVistaOrLater { get { return true; } }
        public static bool IsWindows7OrLater { get { return true; } }
        public static bool IsWindows8OrLater { get { return true; } }
        public static bool IsWindows10OrLater { get { return true; } }

        public static bool HasFileExtension(string pName, string pExtension)
        {
            if (string.IsNullOrEmpty(pName) || string.IsNullOrEmpty(pExtension))
                return false;
            string extension = pExtension.StartsWith(".", StringComparison.Ordinal) ? pExtension : "." + pExtension;
            return pName.EndsWith(extension, StringComparison.OrdinalIgnoreCase);
        }

        public static string GetDesktopName()
        {
            return new ItemIdList(ShellFolder.Desktop).Caption;
        }

        public static void CreateNewShortcut(string pFolder)
        {
            string name = Path.Combine(pFolder, "New Shortcut.lnk");
            for (int i = 2; File.Exists(name); i++)
                name = Path.Combine(pFolder, "New Shortcut (" + i + ").lnk");
            NativeMenuMethods.CreateShellLink(pFolder, name);
        }

        protected ItemIdList folderIdList = new ItemIdList(ShellFolder.Desktop);
        protected ItemIdList itemIdList;
        protected IEnumerator<ItemIdList> enumerator;
        protected bool designMode;

        protected void CopyFrom(ShellBrowserBase pOther)
        {
            folderIdList = pOther.folderIdList;
            itemIdList = pOther.itemIdList;
            ShowErrorMessages = pOther.ShowErrorMessages;
            FileSystemOnly = pOther.FileSystemOnly;
            ShowShellContextMenuOnTop = pOther.ShowShellContextMenuOnTop;
            Filter = pOther.Filter;
        }

        public event EventHandler RenameItemSelected;

        public bool ShowErrorMessages { get; set; }

        /// <summary>
        /// A wildcard pattern (e.g. "*.txt"); files that do not match it are not enumerated.
        /// </summary>
        public string Filter { get; set; }

        public bool FileSystemOnly { get; set; }

        public bool ShowShellContextMenuOnTop { get; set; }

        /// <summary>
        /// The folder that is browsed.
        /// </summary>
        public ItemIdList FolderIdList
        {
            get { return folderIdList; }
            set
            {
                if (value != null && !value.IsRelative && !value.IsFolder)
                    throw new DirectoryNotFoundException(value.Path);
                folderIdList = value;
                itemIdList = null;
                enumerator = null;
            }
        }

        /// <summary>
        /// The current item, relative to the folder.
        /// </summary>
        public ItemIdList ItemIdList
        {
            get { return itemIdList; }
            set { itemIdList = value; }
        }

        /// <summary>
        /// The current item; set, it makes its parent the browsed folder.
        /// </summary>
        public ItemIdList AbsoluteItemIdList
        {
            get
            {
                if (itemIdList == null || itemIdList.Count == 0)
                    return folderIdList;
                return folderIdList.Concat(itemIdList);
            }
            set
            {
                enumerator = null;
                if (value == null || value.Count == 0 || value.Parent == null)
                {
                    folderIdList = value ?? new ItemIdList(ShellFolder.Desktop);
                    itemIdList = null;
                    return;
                }
                folderIdList = value.Parent;
                itemIdList = value.LastPart();
            }
        }

        public string Folder
        {
            get { return folderIdList.Path; }
            set { FolderIdList = new ItemIdList(value); }
        }

        public ShellFolder SpecialFolder
        {
            get { return folderIdList.SpecialFolder; }
            set { FolderIdList = new ItemIdList(value); }
        }

        public ShellFolder SpecialObject
        {
            get { return AbsoluteItemIdList.SpecialFolder; }
        }

        private string ItemPath { get { return AbsoluteItemIdList.Path; } }

        public string ObjectName { get { return GetShellObjectName(); } }

        public string GetShellObjectName()
        {
            return AbsoluteItemIdList.Caption;
        }

        public bool IsFolder { get { return AbsoluteItemIdList.IsFolder; } }

        public bool IsEnumerable { get { return IsFolder; } }

        public bool HasSubFolders { get { return AbsoluteItemIdList.HasAttributes(SFGAOF.HasSubFolder) || AbsoluteItemIdList.SpecialFolder == ShellFolder.MyComputer; } }

        public bool IsLink() { return HasFileExtension(ItemPath, ".lnk"); }

        public bool IsHidden() { return AbsoluteItemIdList.HasAttributes(SFGAOF.Hidden); }

        public bool IsCompressed() { return false; }

        public bool IsEncrypted() { return false; }

        public bool HasAttributes(SFGAOF pAttributes) { return AbsoluteItemIdList.HasAttributes(pAttributes); }

        public int IconNumber { get { return SystemImageList.GetIndexFromItemIdList(AbsoluteItemIdList, false); } }

        public int GetOverlayIndex() { return -1; }

        public DateTime GetLastChangeDate()
        {
            string path = ItemPath;
            return Directory.Exists(path) ? Directory.GetLastWriteTime(path) : File.GetLastWriteTime(path);
        }

        public void SetDesignMode(bool pDesignMode) { designMode = pDesignMode; }

        /// <summary>
        /// True while no folder may be read yet (in the designer).
        /// </summary>
        public bool DeferInitialization(bool pDesignMode)
        {
            designMode = pDesignMode;
            return pDesignMode;
        }

        public bool CheckIfValid(bool pShowError) { return CheckIfValid(pShowError, false); }

        public bool CheckIfValid(bool pShowError, bool pFolderOnly)
        {
            ItemIdList idList = pFolderOnly ? folderIdList : AbsoluteItemIdList;
            bool valid = (object)idList != null && !idList.IsInvalid;
            if (!valid && pShowError && ShowErrorMessages)
                MessageBox.Show(Resources.INVALIDPATH);
            return valid;
        }

        /// <summary>
        /// Moves to the parent folder; false at the root.
        /// </summary>
        public bool SelectParent()
        {
            ItemIdList parent = folderIdList.Parent;
            if (parent == null)
                return false;
            AbsoluteItemIdList = folderIdList;
            return true;
        }

        /// <summary>
        /// Starts a new enumeration of the folder.
        /// </summary>
        public void BrowseObject()
        {
            enumerator = folderIdList.EnumerateChildren().GetEnumerator();
            itemIdList = null;
        }

        /// <summary>
        /// Moves to the next item of the folder.
        /// </summary>
        public bool Next()
        {
            if (enumerator == null)
                BrowseObject();
            try
            {
                while (enumerator.MoveNext())
                {
                    itemIdList = enumerator.Current;
                    if (MatchesFilter())
                        return true;
                }
            }
            catch (IOException)
            {
            }
            enumerator = null;
            return false;
        }

        /// <summary>
        /// Moves to the next item; at the end the enumeration starts again with the next call.
        /// </summary>
        public AsyncResult Next(object pNotifier)
        {
            try
            {
                return Next() ? AsyncResult.ItemRetrieved : AsyncResult.KeepTrying;
            }
            catch (UnauthorizedAccessException)
            {
                enumerator = null;
                return AsyncResult.Unauthorized;
            }
        }

        /// <summary>
        /// Moves to the next child for a tree node.
        /// </summary>
        public AsyncResult GetTreeViewChildren(object pNotifier, SynchronizationContext pContext)
        {
            try
            {
                return Next() ? AsyncResult.MoreDataAvailable : AsyncResult.EndOfStream;
            }
            catch (UnauthorizedAccessException)
            {
                enumerator = null;
                return AsyncResult.AccessDenied;
            }
        }

        private bool MatchesFilter()
        {
            if (string.IsNullOrEmpty(Filter) || IsFolder)
                return true;
            string pattern = "^" + System.Text.RegularExpressions.Regex.Escape(Filter).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return System.Text.RegularExpressions.Regex.IsMatch(GetShellObjectName(), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        public int Compare(ItemIdList pFirst, ItemIdList pSecond, int pColumn)
        {
            return FileSystemColumns.Compare(folderIdList.Concat(pFirst).Path, folderIdList.Concat(pSecond).Path, Math.Max(0, pColumn));
        }

        public int GetIndexOfShColumnID(SHCOLUMNID pColumnId)
        {
            return pColumnId.Index >= 0 && pColumnId.Index < FileSystemColumns.Count ? pColumnId.Index : -1;
        }

        public SHCOLUMNID GetShColumnIdFromColumnNumber(int pColumn)
        {
            return pColumn >= 0 && pColumn < FileSystemColumns.Count ? SHCOLUMNID.FromShellIndex(pColumn) : SHCOLUMNID.ShellColumnInvalid;
        }

        public HorizontalAlignment GetColumnInfo(int pColumn, out int pWidth)
        {
            pWidth = pColumn >= 0 && pColumn < FileSystemColumns.Count ? FileSystemColumns.Widths[pColumn] : 0;
            return FileSystemColumns.Alignment(pColumn);
        }

        /// <summary>
        /// The column's title for the folder (pHeader) or the current item's text in that column.
        /// </summary>
        public string GetColumnText(int pColumn, bool pHeader)
        {
            if (pColumn < 0 || pColumn >= FileSystemColumns.Count)
                return null;
            if (pHeader)
                return FileSystemColumns.Names[pColumn];
            return FileSystemColumns.GetText(ItemPath, pColumn);
        }

        public string GetColumnText(SHCOLUMNID pColumnId, bool pHeader, out object pValue)
        {
            pValue = pHeader ? null : FileSystemColumns.GetValue(ItemPath, pColumnId.Index);
            return GetColumnText(pColumnId.Index, pHeader);
        }

        public bool CanRename()
        {
            return itemIdList != null && itemIdList.Count > 0 && AbsoluteItemIdList.HasAttributes(SFGAOF.CanRename);
        }

        /// <summary>
        /// Renames the current item; returns the new name.
        /// </summary>
        public string RenameSelectedFile(string pNewName, out bool pRenamed)
        {
            pRenamed = false;
            string oldPath = ItemPath;
            if (string.IsNullOrEmpty(pNewName) || pNewName.IndexOf('/') >= 0)
                return Path.GetFileName(oldPath);
            string newPath = Path.Combine(Path.GetDirectoryName(oldPath), pNewName);
            try
            {
                if (Directory.Exists(oldPath))
                    Directory.Move(oldPath, newPath);
                else
                    File.Move(oldPath, newPath);
                AbsoluteItemIdList = new ItemIdList(newPath);
                pRenamed = true;
                if (RenameItemSelected != null)
                    RenameItemSelected(this, EventArgs.Empty);
                return pNewName;
            }
            catch (IOException e)
            {
                if (ShowErrorMessages)
                    MessageBox.Show(e.Message);
            }
            catch (UnauthorizedAccessException e)
            {
                if (ShowErrorMessages)
                    MessageBox.Show(e.Message);
            }
            return Path.GetFileName(oldPath);
        }

        public string RenameSelectedItem(string pNewName, out bool pRenamed)
        {
            return RenameSelectedFile(pNewName, out pRenamed);
        }

        /// <summary>
        /// Runs a verb on the current item, telling the owner before and after.
        /// </summary>
        public bool InvokeCommandOnSelected(ShellCommand pCommand)
        {
            return InvokeCommandOnSelected(pCommand, null);
        }

        public bool InvokeCommandOnSelected(ShellCommand pCommand, IShellCommandInvokable pOwner)
        {
            CysarenItemIdListCollection items = new CysarenItemIdListCollection();
            items.Add(AbsoluteItemIdList);
            return Execute(pCommand, items, folderIdList, pOwner);
        }

        public bool DoShellCommand(ShellCommand pCommand, IShellCommandInvokable pOwner)
        {
            return InvokeCommandOnSelected(pCommand, pOwner);
        }

        internal static bool Execute(ShellCommand pCommand, CysarenItemIdListCollection pItems, ItemIdList pFolder, IShellCommandInvokable pOwner)
        {
            if (pOwner != null)
            {
                BeforeShellCommandEventArgs before = new BeforeShellCommandEventArgs(pCommand, pItems);
                pOwner.OnBeforeInvokeCommand(before);
                if (before.Cancel)
                    return false;
            }
            PathCollection paths = new PathCollection();
            foreach (ItemIdList item in pItems)
                paths.Add(item.Path);
            bool done = RunVerb(pCommand, paths, pFolder);
            if (done && pOwner != null)
                pOwner.OnAfterInvokeCommand(new ShellCommandEventArgs(pCommand, paths));
            return done;
        }

        private static bool RunVerb(ShellCommand pCommand, PathCollection pPaths, ItemIdList pFolder)
        {
            if (ShellCommand.IsDelete(pCommand))
            {
                foreach (string path in pPaths)
                {
                    if (Directory.Exists(path))
                        Directory.Delete(path, true);
                    else if (File.Exists(path))
                        File.Delete(path);
                }
                return true;
            }
            if (ShellCommand.IsCopy(pCommand) || ShellCommand.IsCut(pCommand))
            {
                StringCollection files = new StringCollection();
                foreach (string path in pPaths)
                    files.Add(path);
                Clipboard.SetFileDropList(files);
                return true;
            }
            if (ShellCommand.IsPaste(pCommand))
            {
                if (!Clipboard.ContainsFileDropList())
                    return false;
                string target = pPaths.Count == 1 && Directory.Exists(pPaths[0]) ? pPaths[0] : pFolder.Path;
                foreach (string source in Clipboard.GetFileDropList())
                {
                    if (File.Exists(source))
                        File.Copy(source, Path.Combine(target, Path.GetFileName(source)));
                }
                return true;
            }
            if ((ShellCommand.IsDefault(pCommand) || ShellCommand.IsOpen(pCommand)) && pPaths.Count == 1 && File.Exists(pPaths[0]))
            {
                try
                {
                    System.Diagnostics.Process.Start("xdg-open", "\"" + pPaths[0] + "\"");
                    return true;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Shows the item's context menu: the verbs this stand-in knows, below or above the
        /// caller's own items. Returns the chosen verb.
        /// </summary>
        public string ShowContextMenu(Point pScreenPoint, object pMenu, IShellCommandInvokable pOwner)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            string chosen = null;
            foreach (ShellCommand command in new[] { ShellCommand.Open, ShellCommand.Cut, ShellCommand.Copy, ShellCommand.Paste, ShellCommand.Delete, ShellCommand.Rename })
            {
                ShellCommand verb = command;
                strip.Items.Add(verb.Verb, null, delegate
                {
                    chosen = verb.Verb;
                    if (ShellCommand.IsRename(verb))
                    {
                        if (RenameItemSelected != null)
                            RenameItemSelected(this, EventArgs.Empty);
                    }
                    else
                        InvokeCommandOnSelected(verb, pOwner);
                });
            }
            strip.Show(pScreenPoint);
            return chosen;
        }

        public object GetUIObject(Type pType)
        {
            return GetDataObject();
        }

        public object GetUIObject(Guid pRiid, ItemIdList[] pItems)
        {
            StringCollection files = new StringCollection();
            foreach (ItemIdList item in pItems)
                if ((object)item != null)
                    files.Add(folderIdList.Concat(item).Path);
            DataObject data = new DataObject();
            data.SetFileDropList(files);
            return data;
        }

        public DataObject GetDataObject()
        {
            StringCollection files = new StringCollection();
            files.Add(ItemPath);
            DataObject data = new DataObject();
            data.SetFileDropList(files);
            return data;
        }

        public DragDropEffects GetDragEffects()
        {
            return DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
        }

        public void GetThumbnailBitmap(Size pSize, GetThumbnailCallback pCallback, object pState, int pTag)
        {
            Bitmap bitmap = new SystemImageListHelper(SystemImageListSize.Large, true).GetIconAsBitmap(IconNumber, pSize, Color.Transparent);
            pCallback(bitmap, bitmap, pState);
        }

        public static string EnsureExtension(string pName, string pExtension)
        {
            return HasFileExtension(pName, pExtension) ? pName : pName + pExtension;
        }
        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Browses one folder of the shell namespace: enumerates its items, reads their names,
    /// attributes and columns, and runs verbs on them.
    /// </summary>
    public class ShellBrowser : ShellBrowserBase
    {
        public ShellBrowser()
        {
        }

        public ShellBrowser(ShellBrowser pOther)
        {
            if (pOther == null)
                return;
            CopyFrom(pOther);
        }

        public ShellBrowser(ItemIdList pAbsoluteItemIdList)
        {
            AbsoluteItemIdList = pAbsoluteItemIdList;
        }

        public ShellBrowser(ShellFolder pSpecialFolder)
        {
            AbsoluteItemIdList = new ItemIdList(pSpecialFolder);
        }

        internal IDropTarget GetDropTarget()
        {
            return null;
        }
    }

    /// <summary>
    /// A list of item id lists, optionally the filtered children of a folder.
    /// </summary>
    public class CysarenItemIdListCollection : List<ItemIdList>
    {
        public CysarenItemIdListCollection()
        {
        }

        public CysarenItemIdListCollection(bool pOwnsItems)
        {
        }

        public CysarenItemIdListCollection(ItemIdList pItemIdList)
        {
            Add(pItemIdList);
        }

        public CysarenItemIdListCollection(ItemIdList pFolder, object pNotifier, bool pRecursive, Predicate<ShellBrowserBase> pFilter)
        {
            using (ShellBrowser browser = new ShellBrowser())
            {
                browser.FolderIdList = pFolder;
                while (browser.Next())
                {
                    if (pFilter == null || pFilter(browser))
                        Add(browser.AbsoluteItemIdList);
                }
            }
        }
    }

    /// <summary>
    /// One entry of the navigation history.
    /// </summary>
    public class ShellItem : IComparable<ShellItem>
    {
        public ShellItem(ItemIdList pItemIdList)
        {
            PIDL = pItemIdList;
        }

        public ItemIdList PIDL { get; private set; }

        public string Caption { get { return PIDL == null ? string.Empty : PIDL.Caption; } }

        public int CompareTo(ShellItem pOther)
        {
            if (pOther == null)
                return 1;
            return PIDL == null ? (pOther.PIDL == null ? 0 : -1) : PIDL.CompareTo(pOther.PIDL);
        }
    }

}
