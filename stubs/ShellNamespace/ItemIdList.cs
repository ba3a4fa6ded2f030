// Stand-in for the Windows shell namespace (item id lists over IShellFolder): an item id list is a
// path of this machine's file system. The Desktop is the root "/", My Computer (Drives) a virtual
// folder that holds the root; special folders are the user's folders where this machine has them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cysaren.Shell
{
    public interface ICysarenItemIdList
    {
        string Path { get; }

        string DisplayPath { get; }
    }

    /// <summary>
    /// An item of the shell namespace.
    /// </summary>
    public interface IShellItem
    {
        ItemIdList AbsoluteItemIdList { get; }
    }

    public class ItemIdList : IComparable, ICysarenItemIdList
    {
        public enum DisplayNameFormat { Normal, ParentRelativeForAddressBar, ParentRelative, FileSystemPath }

        private const string ComputerPart = "::MyComputer";
        private readonly List<string> parts;
        private readonly bool relative;

        public static readonly ItemIdList EmptyIdList = new ItemIdList(new List<string>(), true);

        private ItemIdList(List<string> pParts, bool pRelative) { parts = pParts; relative = pRelative; }

        public ItemIdList() : this(new List<string>(), false) { }

        public ItemIdList(ItemIdList pItemIdList) : this(new List<string>(pItemIdList.parts), pItemIdList.relative) { }

        public ItemIdList(string pPath) : this(Split(pPath), false) { }

        public ItemIdList(IShellItem pShellItem) : this(pShellItem.AbsoluteItemIdList) { }

        public ItemIdList(ShellFolder pSpecialFolder) : this(ForSpecialFolder(pSpecialFolder), false) { }

        private static List<string> Split(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return new List<string>();
            string full = System.IO.Path.GetFullPath(pPath.Replace('\\', '/'));
            return full.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private static List<string> ForSpecialFolder(ShellFolder pFolder)
        {
            switch (pFolder)
            {
                case ShellFolder.Desktop:
                case ShellFolder.DesktopFolder:
                case ShellFolder.IdDesktop:
                    return new List<string>();
                case ShellFolder.MyComputer:
                case ShellFolder.Drives:
                case ShellFolder.DrivesFolder:
                case ShellFolder.Computer:
                case ShellFolder.IdMyComputer:
                    return new List<string> { ComputerPart };
                case ShellFolder.MyDocuments:
                case ShellFolder.UsersFiles:
                    return Split(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
                case ShellFolder.DesktopDirectory:
                    return Split(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
                default:
                    return new List<string> { "::" + pFolder };
            }
        }

        public static ItemIdList Parse(string pPath) { return new ItemIdList(pPath); }

        public static ItemIdList GetForSpecialFolder(ShellFolder pFolder) { return new ItemIdList(pFolder); }

        public static bool IsNullOrInvalid(ItemIdList pItemIdList) { return (object)pItemIdList == null || pItemIdList.IsInvalid; }

        public int Count { get { return parts.Count; } }

        public bool IsRelative { get { return relative; } }

        private bool IsVirtual { get { return parts.Count > 0 && parts[0].StartsWith("::", StringComparison.Ordinal); } }

        public string Path
        {
            get
            {
                if (relative)
                    return string.Join("/", parts);
                if (IsVirtual)
                    return string.Empty;
                return "/" + string.Join("/", parts);
            }
        }

        public string DisplayPath { get { return IsVirtual ? Caption : Path; } }

        public string ParentPath { get { return Parent.Path; } }

        public string Caption
        {
            get
            {
                if (parts.Count == 0)
                    return relative ? string.Empty : "/";
                string last = parts[parts.Count - 1];
                return last == ComputerPart ? "Computer" : last.TrimStart(':');
            }
        }

        public bool IsInvalid
        {
            get
            {
                if (relative || IsVirtual)
                    return false;
                return !Directory.Exists(Path) && !File.Exists(Path);
            }
        }

        public bool Reload() { return !IsInvalid; }

        public ShellFolder SpecialFolder
        {
            get
            {
                if (relative)
                    return ShellFolder.None;
                if (parts.Count == 0)
                    return ShellFolder.Desktop;
                if (parts.Count == 1 && parts[0] == ComputerPart)
                    return ShellFolder.MyComputer;
                if (IsVirtual && parts.Count == 1)
                {
                    ShellFolder folder;
                    if (Enum.TryParse(parts[0].Substring(2), out folder))
                        return folder;
                }
                return ShellFolder.None;
            }
        }

        public bool IsSpecialFolder(ShellFolder pFolder)
        {
            if (pFolder == ShellFolder.None)
                return SpecialFolder == ShellFolder.None;
            return Equals(new ItemIdList(pFolder));
        }

        public bool IsSpecialFolder(params ShellFolder[] pFolders)
        {
            foreach (ShellFolder folder in pFolders)
                if (IsSpecialFolder(folder))
                    return true;
            return false;
        }

        public bool __n3750e03a0135a49769112a84(ShellFolder pFolder) { return IsSpecialFolder(pFolder); }

        public bool IsInSpecialFolder(ShellFolder pFolder) { return IsSpecialFolder(pFolder) || new ItemIdList(pFolder).IsParentOf(this); }

        public ItemIdList SpecialFolderIdList { get { return this; } }

        public bool IsRootOfNamespace { get { return !relative && parts.Count == 0; } }

        public bool IsSlow { get { return false; } }

        public bool IsInNetwork { get { return false; } }

        public bool IsFolder { get { return !relative && (IsVirtual || parts.Count == 0 || Directory.Exists(Path)); } }

        public bool IsLink { get { return false; } }

        public ItemIdList LinkTarget { get { return this; } }

        /// <summary>
        /// There is no native item id list behind this one.
        /// </summary>
        public IntPtr GetPointer() { return IntPtr.Zero; }

        public bool HasAttributes(SFGAOF pAttributes)
        {
            return (FileSystemAttributes.Get(Path, IsFolder) & pAttributes) != 0;
        }

        public ItemIdList Parent
        {
            get
            {
                if (parts.Count == 0)
                    return null;
                return new ItemIdList(parts.Take(parts.Count - 1).ToList(), relative);
            }
        }

        public ItemIdList LastPart()
        {
            if (parts.Count == 0)
                return EmptyIdList;
            return new ItemIdList(new List<string> { parts[parts.Count - 1] }, true);
        }

        public ItemIdList GetPart(int pStart, int pCount)
        {
            return new ItemIdList(parts.Skip(pStart).Take(pCount).ToList(), relative && pStart == 0 ? relative : pStart > 0);
        }

        public ItemIdList Concat(ItemIdList pRelative)
        {
            if ((object)pRelative == null)
                return new ItemIdList(this);
            if (SpecialFolder == ShellFolder.MyComputer && pRelative.parts.Count == 1 && pRelative.parts[0].Length == 0)
                return new ItemIdList();
            List<string> all = new List<string>(parts);
            all.AddRange(pRelative.parts);
            return new ItemIdList(all, relative);
        }

        /// <summary>
        /// The first item is a child of this one (any depth).
        /// </summary>
        public bool IsParentOf(ItemIdList pChild)
        {
            if ((object)pChild == null || pChild.relative != relative || pChild.parts.Count <= parts.Count)
                return false;
            for (int i = 0; i < parts.Count; i++)
                if (!string.Equals(parts[i], pChild.parts[i], StringComparison.Ordinal))
                    return false;
            return true;
        }

        public object GetPropertyVariantValue(SHCOLUMNID pColumnId)
        {
            return FileSystemColumns.GetValue(Path, pColumnId.Index);
        }

        public void PreloadColumnValue(SHCOLUMNID pColumnId)
        {
            GetPropertyVariantValue(pColumnId);
        }

        public int CompareIDs(int pColumn, ItemIdList pFirst, ItemIdList pSecond)
        {
            return string.Compare(pFirst.Caption, pSecond.Caption, StringComparison.CurrentCultureIgnoreCase);
        }

        public int CompareTo(ItemIdList pOther) { return CompareTo(pOther, ItemIdListComparison.Strict); }

        public int CompareTo(ItemIdList pOther, ItemIdListComparison pComparison)
        {
            if ((object)pOther == null)
                return 1;
            return string.Compare(relative + "|" + string.Join("/", parts), pOther.relative + "|" + string.Join("/", pOther.parts), StringComparison.Ordinal);
        }

        public int CompareTo(object obj) { return CompareTo(obj as ItemIdList); }

        public string Name { get { return Caption; } }

        public string GetDisplayName(DisplayNameFormat pFormat)
        {
            return pFormat == DisplayNameFormat.FileSystemPath ? Path : Caption;
        }

        public IntPtr PidlReference { get { return GetPointer(); } }

        public override bool Equals(object obj)
        {
            ItemIdList other = obj as ItemIdList;
            return (object)other != null && CompareTo(other) == 0;
        }

        public override int GetHashCode() { return string.Join("/", parts).GetHashCode(); }

        public override string ToString() { return DisplayPath; }

        /// <summary>
        /// The children of this folder, as relative item id lists.
        /// </summary>
        public IEnumerable<ItemIdList> EnumerateChildren()
        {
            if (relative)
                yield break;
            if (parts.Count == 1 && parts[0] == ComputerPart)
            {
                yield return new ItemIdList(new List<string> { "" }, true);
                yield break;
            }
            if (IsVirtual)
                yield break;
            string path = Path;
            foreach (string entry in Directory.GetFileSystemEntries(path))
                yield return new ItemIdList(new List<string> { System.IO.Path.GetFileName(entry) }, true);
        }
    }

    public class SearchFolder : ItemIdList { }

    public enum ItemIdListComparison { Strict, Loose }

    public enum ShellFolder
    {
        None = -1, Desktop = 0, AllFileSystemObjects, Computer, ComputersNearMe, Connections, ControlPanel, Custom,
        DesktopDirectory, DesktopExpanded, DesktopFolder, DocumentsLibrary, Drives, DrivesFolder, Favorites,
        FavoritesTreeControlScope, File, FileSystem, ForaignFolder, History, IdDesktop, IdMyComputer, IdMyNetwork,
        Internet, Invalid, Libraries, MusicLibrary, MyComputer, MyDocuments, NetHood, Network, NetworkExplorer,
        NetworkPlaces, OneDrive, OtherUsers, Path, PicturesLibrary, QuickAccess, Recent, RecycleBin, Recyclebin,
        ShellItem, UNC, UNKNOWN, Undefined, Unknown, UserLibraries, UsersFiles, VideosLibrary
    }

    [Flags]
    public enum SFGAOF : uint
    {
        None = 0, CanCopy = 0x1, CanMove = 0x2, CanLink = 0x4, CanRename = 0x10, CanDelete = 0x20,
        DropTarget = 0x100, Encrypted = 0x2000, Link = 0x10000, Share = 0x20000, ReadOnly = 0x40000,
        Ghosted = 0x8000, Hidden = 0x80000, FileSysAncestor = 0x10000000, Folder = 0x20000000,
        FileSystem = 0x40000000, HasSubFolder = 0x80000000, Compressed = 0x4000000
    }

    /// <summary>
    /// Attributes of a file-system entry in the shell's terms.
    /// </summary>
    public static class FileSystemAttributes
    {
        public static SFGAOF Get(string pPath, bool pIsFolder)
        {
            SFGAOF result = SFGAOF.CanCopy | SFGAOF.CanMove | SFGAOF.CanRename | SFGAOF.CanDelete | SFGAOF.FileSystem;
            if (pIsFolder)
                result |= SFGAOF.Folder | SFGAOF.DropTarget | SFGAOF.FileSysAncestor;
            string name = System.IO.Path.GetFileName(pPath);
            if (!string.IsNullOrEmpty(name) && name.StartsWith(".", StringComparison.Ordinal))
                result |= SFGAOF.Hidden | SFGAOF.Ghosted;
            if (pIsFolder)
            {
                try
                {
                    if (Directory.Exists(pPath) && Directory.EnumerateDirectories(pPath).Any())
                        result |= SFGAOF.HasSubFolder;
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (IOException)
                {
                }
            }
            return result;
        }
    }
}
