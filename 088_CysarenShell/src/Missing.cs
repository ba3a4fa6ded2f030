using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using WinForms = System.Windows.Forms;


namespace Cysaren.Shell
{
    internal class NoOpHost
    {
    }

    /// <summary>
    /// An ordered list of file-system paths (keys of the collection), with path helpers.
    /// </summary>
    [Serializable]
    public class PathCollection : System.Collections.Specialized.NameObjectCollectionBase, IEnumerable<string>, IDisposable
    {
        protected int m_UpdateCounter;

        public PathCollection()
        {
        }

        public PathCollection(string pPath)
        {
            Add(pPath);
        }

        public PathCollection(IEnumerable pPaths)
        {
            Add(pPaths);
        }

        public event EventHandler Change;

        public bool AllowDuplicates { get; set; }

        public bool CheckIfExists { get; set; }

        public string this[int pIndex]
        {
            get { return BaseGetKey(pIndex); }
        }

        protected virtual void OnChange()
        {
            if (Change != null)
                Change(this, EventArgs.Empty);
        }

        public void Add(string pPath)
        {
            if (AddPath(pPath))
                OnChange();
        }

        public void Add(IEnumerable pPaths)
        {
            bool changed = false;
            foreach (object path in pPaths)
                changed |= AddPath(Convert.ToString(path));
            if (changed)
                OnChange();
        }

        public void Add(string[] pPaths)
        {
            Add((IEnumerable)pPaths);
        }

        /// <summary>
        /// Adds a path without raising Change; false if it was not added.
        /// </summary>
        protected bool AddPath(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return false;
            if (!AllowDuplicates && Contains(pPath))
                return false;
            if (CheckIfExists && !pPath.EndsWith("*", StringComparison.Ordinal) && !FileOrFolderExists(pPath))
                return false;
            BaseAdd(pPath, null);
            return true;
        }

        public bool Contains(string pPath)
        {
            return IndexOf(pPath) >= 0;
        }

        public int IndexOf(string pPath)
        {
            for (int i = 0; i < Count; i++)
            {
                if (SamePath(BaseGetKey(i), pPath))
                    return i;
            }
            return -1;
        }

        public void Delete(int pIndex)
        {
            BaseRemoveAt(pIndex);
            OnChange();
        }

        public void Remove(string pPath)
        {
            int index = IndexOf(pPath);
            if (index >= 0)
                Delete(index);
        }

        public void CopyTo(string[] pArray, int pIndex)
        {
            for (int i = 0; i < Count; i++)
                pArray[pIndex + i] = BaseGetKey(i);
        }

        public virtual void Clear()
        {
            BaseClear();
            OnChange();
        }

        /// <summary>
        /// Replaces a renamed path and the paths below it.
        /// </summary>
        public virtual void PathWasRenamed(string pOldPath, string pNewPath)
        {
            bool changed = false;
            for (int i = 0; i < Count; i++)
            {
                string path = BaseGetKey(i);
                string renamed = null;
                if (SamePath(path, pOldPath))
                    renamed = pNewPath;
                else if (IsSubPathOf(pOldPath, path))
                    renamed = IncludeTrailingPathDelimiter(pNewPath) + path.Substring(IncludeTrailingPathDelimiter(pOldPath).Length);
                if (renamed != null)
                {
                    BaseRemoveAt(i);
                    BaseAdd(renamed, null);
                    i--;
                    changed = true;
                }
            }
            if (changed)
                OnChange();
        }

        public new IEnumerator<string> GetEnumerator()
        {
            foreach (string path in BaseGetAllKeys())
                yield return path;
        }

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        private static string Normalize(string pPath)
        {
            return IO.ShellPathHelper.NormalizePath(ExcludeTrailingPathDelimiter(pPath));
        }

        public static bool SamePath(string pFirst, string pSecond)
        {
            if (string.IsNullOrEmpty(pFirst) || string.IsNullOrEmpty(pSecond))
                return string.IsNullOrEmpty(pFirst) && string.IsNullOrEmpty(pSecond);
            return string.Equals(Normalize(pFirst), Normalize(pSecond), StringComparison.Ordinal);
        }

        /// <summary>
        /// True when pPath lies below pParent.
        /// </summary>
        public static bool IsSubPathOf(string pParent, string pPath)
        {
            if (string.IsNullOrEmpty(pParent) || string.IsNullOrEmpty(pPath))
                return false;
            string parent = IncludeTrailingPathDelimiter(Normalize(pParent.TrimEnd('*')));
            string path = Normalize(pPath.TrimEnd('*'));
            return path.Length > parent.Length && path.StartsWith(parent, StringComparison.Ordinal);
        }

        public static bool IsUNCPath(string pPath)
        {
            return pPath != null && pPath.StartsWith("\\\\", StringComparison.Ordinal);
        }

        public static string GetParentPathFromPath(string pPath)
        {
            return Path.GetDirectoryName(ExcludeTrailingPathDelimiter(pPath));
        }

        public static string IncludeTrailingPathDelimiter(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return pPath;
            return pPath.EndsWith("/", StringComparison.Ordinal) ? pPath : pPath + "/";
        }

        public static string ExcludeTrailingPathDelimiter(string pPath)
        {
            if (string.IsNullOrEmpty(pPath) || pPath.Length == 1)
                return pPath;
            return pPath.TrimEnd('/', '\\');
        }

        /// <summary>
        /// A path ending in "*" stands for the folder before it.
        /// </summary>
        public static bool FileOrFolderExists(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return false;
            string path = pPath.EndsWith("*", StringComparison.Ordinal) ? pPath.TrimEnd('*') : pPath;
            return File.Exists(path) || Directory.Exists(path);
        }

        /// <summary>
        /// The size in bytes of all files below a folder, with the numbers of files and folders.
        /// </summary>
        public static long GetFolderSize(string pPath, out int pFiles, out int pFolders)
        {
            long size = 0;
            pFiles = 0;
            pFolders = 0;
            try
            {
                foreach (string file in Directory.GetFiles(pPath, "*", SearchOption.AllDirectories))
                {
                    size += new FileInfo(file).Length;
                    pFiles++;
                }
                pFolders = Directory.GetDirectories(pPath, "*", SearchOption.AllDirectories).Length;
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
            return size;
        }

        public static string[] GetFilesInPath(string pPath, string pPattern, SearchOption pOption)
        {
            return Directory.GetFiles(pPath, pPattern, pOption);
        }
    }

    public class AddItemEventArgsBase<T> : EventArgs
    {
        public AddItemEventArgsBase(T pItem)
        {
            Item = pItem;
            CanAdd = true;
        }

        public T Item { get; private set; }

        public bool CanAdd { get; set; }
    }

    /// <summary>
    /// Base of a class whose instances know their own type.
    /// </summary>
    internal class SelfTypedBase<T> where T : SelfTypedBase<T>
    {
        public T Self
        {
            get { return (T)this; }
        }
    }

    public interface IShellCommandInvokable
    {
        void OnBeforeInvokeCommand(BeforeShellCommandEventArgs e);

        void OnAfterInvokeCommand(ShellCommandEventArgs e);
    }

    public interface IShellControlConnector
    {
        void RegisterShellControl(IShellControlConnectorTarget aControl);

        void DeregisterShellControl(IShellControlConnectorTarget aControl);

        void PathChanged(IShellControlConnectorTarget p_Sender, ItemIdList p_ItemIdList);

        void SelectedFileChanged(IShellControlConnectorTarget p_Sender, ItemIdList p_ItemIdList);
    }

    public interface IShellControlConnectorTarget
    {
        void FolderChanged(ItemIdList p_ItemIdList);

        void SelectedFileChange(ItemIdList p_ItemIdList);
    }

    public interface IDropTargetItem
    {
        bool IsDropTarget { set; }

        string FullPath { get; }
    }

    public interface ICysarenShellItemVisuals
    {
        bool Cut { get; set; }
    }

    public interface ICysarenShellItemOperations
    {
        bool Rename(string p_NewName);
    }

    public interface IContextMenuOwner
    {
    }

    public enum ShellContextMenuOptions
    {
        All,
        PreferCommands
    }

    /// <summary>
    /// A shell context menu that takes the owner-drawn menu messages of its window.
    /// </summary>
    public interface IShellContextMenu
    {
        void HandleMenuMsg(int pMessage, int pWParam, int pLParam);
    }

    public interface IContextMenuMessageHandler
    {
        IntPtr Handle { get; }
    }

    internal interface IMenuMessageHandler
    {
        void HandleMenuMsg(int pMessage, int pWParam, int pLParam);
    }

    public interface IMessageHandler
    {
    }

    /// <summary>
    /// Builds the context menu of shell items: the caller's own items (CreatePopupMenu) followed
    /// by the shell's verbs, and runs the chosen command.
    /// </summary>
    public abstract class Win32ShellContextMenuProvider : IDisposable
    {
        private readonly CysarenItemIdListCollection sourceItems;

        protected Win32ShellContextMenuProvider(CysarenItemIdListCollection pSourceItems)
        {
            sourceItems = pSourceItems ?? new CysarenItemIdListCollection();
        }

        protected Win32ShellContextMenuProvider(ItemIdList pItemIdList)
        {
            sourceItems = new CysarenItemIdListCollection();
            if ((object)pItemIdList != null)
                sourceItems.Add(pItemIdList);
        }

        public CysarenItemIdListCollection SourceItems
        {
            get { return sourceItems; }
        }

        /// <summary>
        /// Index of the first shell entry in the menu.
        /// </summary>
        protected int ShellMenuStartsAt { get; set; }

        internal virtual IMessageHandler CreateMessageHandler(IContextMenuOwner pContextMenu)
        {
            return null;
        }

        protected internal virtual IContextMenuMessageHandler CreateMessageHandler(IShellContextMenu pContextMenu)
        {
            return null;
        }

        protected virtual IntPtr CreatePopupMenu()
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Runs a menu command that is not one of the caller's; false when it is unknown.
        /// </summary>
        protected virtual bool HandleMenuItem(int pCommandId)
        {
            return false;
        }

        /// <summary>
        /// Runs a shell verb on the source items.
        /// </summary>
        public bool ExecuteCommand(ShellCommand pCommand)
        {
            return InvokeCommand(pCommand, null);
        }

        public bool InvokeCommand(ShellCommand pCommand, IShellCommandInvokable pOwner)
        {
            ItemIdList folder = sourceItems.Count > 0 ? sourceItems[0].Parent : null;
            return ShellBrowser.Execute(pCommand, sourceItems, folder, pOwner);
        }

        /// <summary>
        /// Shows the menu at a screen point and runs the chosen entry.
        /// </summary>
        public void ShowContextMenu(int pX, int pY, ShellContextMenuOptions pOptions)
        {
            WinForms.ContextMenuStrip strip = new WinForms.ContextMenuStrip();
            foreach (ShellCommand command in new[] { ShellCommand.Open, ShellCommand.Cut, ShellCommand.Copy, ShellCommand.Paste, ShellCommand.Delete })
            {
                ShellCommand verb = command;
                strip.Items.Add(verb.Verb, null, delegate { ExecuteCommand(verb); });
            }
            strip.Show(new System.Drawing.Point(pX, pY));
        }

        protected virtual void Release()
        {
        }

        public void Dispose()
        {
            Release();
        }
    }

    public class BeforeShellCommandEventArgs : CancelEventArgs
    {
        public BeforeShellCommandEventArgs(ShellCommand pVerb, CysarenItemIdListCollection pItems)
        {
            Verb = pVerb;
            Items = pItems ?? new CysarenItemIdListCollection();
        }

        public ShellCommand Verb { get; private set; }

        public CysarenItemIdListCollection Items { get; private set; }
    }

    public class ShellCommandEventArgs : EventArgs
    {
        public ShellCommandEventArgs(ShellCommand pVerb, PathCollection pPaths)
        {
            Verb = pVerb;
            Paths = pPaths;
        }

        public ShellCommand Verb { get; private set; }

        public PathCollection Paths { get; private set; }
    }

    public class BeforeShellDropEventArgs : EventArgs
    {
        public BeforeShellDropEventArgs(object pTarget, PathCollection pPaths, WinForms.IDataObject pData)
        {
            Target = pTarget;
            Paths = pPaths;
            Data = pData;
            ExecuteShellDrop = true;
        }

        public object Target { get; private set; }

        public PathCollection Paths { get; private set; }

        public WinForms.IDataObject Data { get; private set; }

        public bool ExecuteShellDrop { get; set; }
    }

    /// <summary>
    /// The display state found for a list item on a worker thread, applied on the UI thread.
    /// </summary>
    internal struct ApplyStateArgs
    {
        public int IconNumber;
        public int OverlayIndex;
        public bool IsGhosted;

        public int ImageIndex
        {
            get { return IconNumber; }
            set { IconNumber = value; }
        }

        public bool Cut
        {
            get { return IsGhosted; }
            set { IsGhosted = value; }
        }
    }

    internal delegate void BoolSetter(bool pValue);

    internal delegate void IntSetter(int pValue);

    internal delegate void ApplyStateHandler(WinForms.ListView pListView, ApplyStateArgs pItemState);

    internal delegate void ApplyItemDetailsHandler(CysarenBaseShellListView pListView, ItemIdList pItemIdList, bool pOnUiThread);

    internal delegate void SetThumbnailBitmapHandler(WinForms.ImageList pImageList, System.Drawing.Bitmap pBitmap, ShellBrowser pShellBrowser);

    /// <summary>
    /// Explorer settings that decide which nodes the tree shows.
    /// </summary>
    internal static class ShellControlHelper
    {
        public static bool ShellExpandToCurrentFolder() { return true; }

        public static bool ShellShowFavorites() { return false; }

        public static bool ShellShowAllFolders() { return false; }

        public static bool ShellShowOneDrive() { return false; }

        public static bool ShellShowLibraries() { return false; }

        public static void CreateDragHelper(System.Runtime.InteropServices.ComTypes.IDataObject pDataObject)
        {
        }

        public static void SetEditableCaption(IntPtr pEditHandle, ShellTreeNode pNode, string pText, ref string pEditedLabel)
        {
            pEditedLabel = pText;
        }
    }
}

namespace Cysaren.Shell.Native.API
{
}

namespace Cysaren.Windows
{
}

namespace Cysaren.Windows.NativeMethods
{
}
