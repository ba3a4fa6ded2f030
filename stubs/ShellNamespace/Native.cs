// Stand-in for the user32/shell32/comctl32 calls and structures of the controls. Mono's controls are
// drawn by Mono itself and take no Win32 messages: the message calls change nothing and return
// zero; shell links are plain files holding their target; the shell's menu strings are the
// English texts of their ids.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Cysaren.Shell
{
    public enum StringId
    {
        NewShortcut, SortByMenu, ArrangeByMenu, ViewMenu, ViewMenuWin95, LargeIconsMenu, ExtraLargeIconsMenu,
        LargeIconsMenuVista, BigIconsMenu, SmallIconsMenu, ListMenu, DetailsMenu, TileMenu, NewFolder, Actualize,
        NewFolderXP, Paste, AsLink, Folder, Shortcut, NewMenu, ControlPanel, AllControlPanelItems, PropertiesCommand
    }

    public static class NativeMenuMethods
    {
        public enum WM { INITMENUPOPUP = 0x117, MEASUREITEM = 0x2C, DRAWITEM = 0x2B, MENUCHAR = 0x120 }

        public static readonly Guid IID_IDataObject = new Guid("0000010e-0000-0000-C000-000000000046");
        public static readonly Guid DragDropHelperClsid = new Guid("4657278A-411B-11d2-839A-00C04FD918D0");

        public static string GetString(StringId pId)
        {
            switch (pId)
            {
                case StringId.Actualize: return "Refresh";
                case StringId.NewFolderXP: return "New Folder";
                case StringId.AsLink: return "as link";
                case StringId.PropertiesCommand: return "Properties";
                case StringId.ViewMenuWin95: return "View";
            }
            return Regex.Replace(pId.ToString().Replace("Menu", "").Replace("Vista", ""), "([a-z])([A-Z])", "$1 $2");
        }

        public static string LoadString(StringId pId) { return GetString(pId); }

        public static string LoadMenuItemText(uint pId, uint pIndex, string pModule, string pDefault) { return pDefault; }

        public static string LoadResourceString(uint pId, uint pIndex, string pModule, string pDefault) { return pDefault; }

        public static bool Succeeded(int pResult) { return pResult >= 0; }

        public static bool Failed(int pResult) { return pResult < 0; }

        public static int IndexToOverlayMask(int pIndex) { return pIndex << 8; }

        /// <summary>
        /// A link here is a file whose first line is "link:" followed by the target path.
        /// </summary>
        public static string GetTargetFromLinkFile(string pPath)
        {
            try
            {
                if (File.Exists(pPath))
                {
                    string first = File.ReadAllText(pPath);
                    if (first.StartsWith("link:", StringComparison.Ordinal))
                        return first.Substring(5).Trim();
                }
            }
            catch (IOException)
            {
            }
            return pPath;
        }

        public static void CreateShellLink(string pTarget, string pName) { File.WriteAllText(pName, "link:" + pTarget); }

        public static class MenuApi
        {
            public static IntPtr SendMessage(object pHandle, object pMessage, object pWParam, object pLParam) { return IntPtr.Zero; }

            public static IntPtr SendMessage<T>(object pHandle, object pMessage, object pWParam, ref T pLParam) { return IntPtr.Zero; }

            public static bool PostMessage(object pHandle, object pMessage, object pWParam, object pLParam) { return false; }

            public static bool LockWindowUpdate(IntPtr pHandle) { return true; }

            public static int GetMenuItemID(IntPtr pMenu, int pPosition) { return -1; }

            public static int SHAutoComplete(IntPtr pHandle, object pFlags) { return 0; }

            /// <summary>
            /// Creates a folder with its missing parents (the callers create folders through it).
            /// </summary>
            public static bool ShellExecute(string pPath)
            {
                Directory.CreateDirectory(pPath);
                return Directory.Exists(pPath);
            }

            public static int VariantCompare(ref object pFirst, ref object pSecond)
            {
                if (pFirst is IComparable && pSecond != null && pFirst.GetType() == pSecond.GetType())
                    return ((IComparable)pFirst).CompareTo(pSecond);
                return string.Compare(Convert.ToString(pFirst), Convert.ToString(pSecond), StringComparison.CurrentCultureIgnoreCase);
            }
        }
    }

    public static class NativeMethods
    {
        public static int SetWindowTheme(IntPtr pHandle, string pAppName, string pIdList) { return 0; }

        public static int SetWindowRgn(IntPtr pHandle, IntPtr pRegion, bool pRedraw) { return 0; }

        public static IntPtr CreateWindowEx(int pExStyle, string pClassName, string pWindowName, int pStyle, int pX, int pY, int pWidth, int pHeight, IntPtr pParent, IntPtr pMenu, IntPtr pInstance, int pParam) { return IntPtr.Zero; }

        public static bool CloseWindow(IntPtr pHandle) { return true; }

        public static IntPtr DefWindowProc(IntPtr pHandle, uint pMessage, IntPtr pWParam, IntPtr pLParam) { return IntPtr.Zero; }

        public static IntPtr SendMessage(object pHandle, object pMessage, object pWParam, object pLParam) { return IntPtr.Zero; }
    }

    public static class NativeThemeMethods
    {
        public static int SetWindowTheme(IntPtr pHandle, string pAppName, string pIdList) { return 0; }
    }

    public static class OSVersion
    {
        public static bool IsVistaOrLater { get { return true; } }

        public static bool IsWindows10OrLater { get { return true; } }

        public static Version Version { get { return Environment.OSVersion.Version; } }
    }

    public enum ListViewMessage
    {
        LVM_GETHEADER = 0x101F, LVM_SETITEMSTATE = 0x102B, LVM_GETITEMSTATE = 0x102C, LVM_GETITEMCOUNT = 0x1004,
        LVM_GETCOLUMNORDERARRAY = 0x103B, LVM_SETCOLUMNORDERARRAY = 0x103A, CancelEditLabel = 0x10B3
    }

    public enum TreeViewMessage { SetItem = 0x113F, SelectItem = 0x110B }

    public enum HeaderMessage { HDM_GETITEMW = 0x120B, HDM_SETITEMW = 0x120C }

    [Flags]
    public enum HeaderItemFlags { HDI_FORMAT = 0x4, HDF_BITMAP_ON_RIGHT = 0x1000, HDF_SORTUP = 0x400, HDF_SORTDOWN = 0x200 }

    public static class WinMessageCodes { public const int LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036; }

    public static class LVS_EX_CONSTANTS { public const int LVS_EX_DOUBLEBUFFER = 0x10000; }

    [Flags]
    public enum ItemMask { State = 0x8, StateEx = 0x100 }

    public static class ItemStateMask { public static readonly IntPtr DropHighlight = new IntPtr(8); }

    public enum ShellMessage { Cut = 0x4, OverlayMask = 0xF00 }

    [Flags]
    public enum ListViewItemStateFlags { None = 0, Cut = 0x4, DropHighlighted = 0x8, OverlayMask = 0xF00 }

    public struct LvItemState
    {
        private readonly uint value;

        private LvItemState(uint pValue) { value = pValue; }

        public static implicit operator LvItemState(ListViewItemStateFlags pFlags) { return new LvItemState((uint)pFlags); }

        public static explicit operator uint(LvItemState pState) { return pState.value; }

        public static explicit operator int(LvItemState pState) { return (int)pState.value; }
    }

    [Flags]
    public enum WindowFlags
    {
        SHACF_DEFAULT = 0, SHACF_FILESYSTEM = 0x1, SHACF_URLHISTORY = 0x2, SHACF_URLMRU = 0x4, SHACF_USETAB = 0x8,
        SHACF_VIRTUAL_NAMESPACE = 0x40, SHACF_AUTOSUGGEST_FORCE_OFF = 0x20000000, SHACF_AUTOAPPEND_FORCE_OFF = unchecked((int)0x80000000)
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct ScreenPoint
    {
        public int X;
        public int Y;

        public ScreenPoint(int pX, int pY) { X = pX; Y = pY; }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct NMHDR { public IntPtr hwndFrom; public IntPtr idFrom; public int code; }

    [StructLayout(LayoutKind.Sequential)]
    public struct LVHitTestInfo { public System.Drawing.Point pt; public int flags; public int iItem; public int iSubItem; }

    [StructLayout(LayoutKind.Sequential)]
    public struct _HDITEMW { public HeaderItemFlags mask; public int cxy; public IntPtr pszText; public IntPtr hbm; public int cchTextMax; public HeaderItemFlags fmt; public IntPtr lParam; }

    [StructLayout(LayoutKind.Sequential)]
    public struct ShellRegistrationInfo { public int mask; public int iItem; public int iSubItem; public uint state; public uint stateMask; }

    [StructLayout(LayoutKind.Sequential)]
    public struct ShellMessageData { public ItemMask mask; public IntPtr hItem; public int state; public ShellMessage stateMask; }

    [StructLayout(LayoutKind.Sequential)]
    public struct FileGroupHeader { public int cItems; }

    [StructLayout(LayoutKind.Sequential)]
    public struct FileGroupHeaderAnsi { public int cItems; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FileDescriptor
    {
        public uint dwFlags; public Guid clsid; public int sizelcx; public int sizelcy; public int pointlx; public int pointly;
        public uint dwFileAttributes; public long ftCreationTime; public long ftLastAccessTime; public long ftLastWriteTime;
        public uint nFileSizeHigh; public uint nFileSizeLow;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string cFileName;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct FileDescriptorAnsi
    {
        public uint dwFlags; public Guid clsid; public int sizelcx; public int sizelcy; public int pointlx; public int pointly;
        public uint dwFileAttributes; public long ftCreationTime; public long ftLastAccessTime; public long ftLastWriteTime;
        public uint nFileSizeHigh; public uint nFileSizeLow;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string cFileName;
    }
}

namespace Cysaren.Shell
{
    /// <summary>
    /// Stand-in for the native helpers of the WPF controls (user32, gdi32 and shell32 calls and
    /// the shell's string table).
    /// </summary>
    public static class Interop2
    {
        public const string __n9454a3b503171c0aef82f6a7 = "00000000-0000-0000-0000-000000000000";

        public enum Msgs { WM_DRAWITEM = 0x2B, WM_MEASUREITEM = 0x2C, WM_INITMENUPOPUP = 0x117, WM_MENUCHAR = 0x120 }

        public static bool Succeeded(int pResult) { return pResult >= 0; }

        public static string LoadShellString(ResourceId pId)
        {
            switch (pId)
            {
                case ResourceId.PreviewSelectFile: return "Select a file to preview.";
                case ResourceId.PreviewNotAvailable: return "No preview available.";
                default: return "This file can't be previewed.";
            }
        }

        public static class NativeMethods
        {
            public static bool InsertMenu(IntPtr pMenu, int pPosition, uint pFlags, uint pId, string pText) { return false; }

            public static bool EnableMenuItem(IntPtr pMenu, uint pId, uint pFlags) { return false; }

            public static bool DestroyIcon(IntPtr pIcon) { return true; }

            public static bool DeleteObject(IntPtr pObject) { return true; }

            public static IntPtr GetFocus() { return IntPtr.Zero; }

            public static IntPtr SetFocus(IntPtr pHandle) { return IntPtr.Zero; }

            public static IntPtr SendMessage(IntPtr pHandle, int pMessage, IntPtr pWParam, IntPtr pLParam) { return IntPtr.Zero; }
        }
    }

    public enum ResourceId { PreviewSelectFile, PreviewNotAvailable, PreviewNotPossible }

    /// <summary>
    /// Stand-in for the shell's folder picker (IFileOpenDialog with folder picking): there is no
    /// dialog here, it is cancelled.
    /// </summary>
    public interface IFolderDialog
    {
        void GetOptions(out uint pOptions);

        void SetOptions(uint pOptions);

        void SetFolder(IntPtr pFolder);

        void SetTitle(string pTitle);

        int Show(IntPtr pOwner);

        int GetResult(out IShellItem pResult);
    }

    public class FolderDialog : IFolderDialog
    {
        private const int Cancelled = unchecked((int)0x800704C7);

        private uint options;

        public void GetOptions(out uint pOptions) { pOptions = options; }

        public void SetOptions(uint pOptions) { options = pOptions; }

        public void SetFolder(IntPtr pFolder) { }

        public void SetTitle(string pTitle) { }

        public int Show(IntPtr pOwner) { return Cancelled; }

        public int GetResult(out IShellItem pResult)
        {
            pResult = null;
            return Cancelled;
        }
    }
}
