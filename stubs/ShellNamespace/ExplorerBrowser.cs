// Stand-in for the Windows explorer browser's types (IShellView, RECT and the view settings of
// IExplorerBrowser/IFolderView): there is no explorer browser here, the view only holds them.
using System;
using System.Runtime.InteropServices;

namespace Cysaren.Shell
{
    public interface IShellView
    {
        int BrowseToIDList(IntPtr pPidl, uint pFlags);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public RECT(int pLeft, int pTop, int pRight, int pBottom)
        {
            Left = pLeft;
            Top = pTop;
            Right = pRight;
            Bottom = pBottom;
        }
    }

    public enum FolderViewMode { Auto = -1, Icon = 1, SmallIcon = 2, List = 3, Details = 4, Thumbnail = 5, Tile = 6, Thumbstrip = 7, Content = 8 }

    [Flags]
    public enum FolderFlags { None = 0, AutoArrange = 0x1, SingleSelection = 0x40, NoHeaderInAllViews = 0x10000000 }

    [Flags]
    public enum ExplorerPane { Default = 0, Navigation = 1, Commands = 2, Organize = 4, Details = 8, Preview = 0x10 }

    public enum ExplorerShowHeader { Auto, Always, Never }
}
