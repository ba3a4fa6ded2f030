// Stand-in for the shell's services besides the namespace: the system image list (a fixed list of
// drawn icons: file, folder, open folder, computer), the shell's worker threads, shell verbs,
// file helpers, and the user32/shell32 calls the controls make. Mono's controls take no Win32
// messages, so the message calls change nothing and return zero.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    public enum SystemImageListSize { small = 0, Small = 0, SmallIcons = 0, SmallIconSize = 0, Large = 1, LargeIcons = 1, ExtraLarge = 2, Jumbo = 4 }

    public class SystemImageList
    {
        private readonly SystemImageListSize size;

        private SystemImageList(SystemImageListSize pSize) { size = pSize; }

        public static SystemImageList GetInstance(SystemImageListSize pSize) { return new SystemImageList(pSize); }

        public static SystemImageList GetInstance(int pWidth) { return new SystemImageList(pWidth > 16 ? SystemImageListSize.Large : SystemImageListSize.Small); }

        public SystemImageListSize Size { get { return size; } }

        public int ImageWidth { get { return ImageSize.Width; } }

        public int ImageHeight { get { return ImageSize.Height; } }

        public static int GetFileDefaultIconNumber() { return FileIcon; }

        public System.Drawing.Size ImageSize { get { return size == SystemImageListSize.Small ? new System.Drawing.Size(16, 16) : new System.Drawing.Size(32, 32); } }

        /// <summary>
        /// The handle of an icon of the list; the caller destroys it.
        /// </summary>
        public IntPtr GetIconHandle(int pIndex)
        {
            using (Bitmap bitmap = new SystemImageListHelper(size, true).GetIconAsBitmap(pIndex, ImageSize, Color.Transparent))
                return bitmap.GetHicon();
        }

        /// <summary>
        /// No overlays here (links, shares): -1.
        /// </summary>
        public static int GetIconIndexOfOverlay(ItemIdList pItemIdList) { return -1; }

        public const int FileIcon = 0, FolderIcon = 1, OpenFolderIcon = 2, ComputerIcon = 3;

        public static int GetFolderIconNumber(bool pOpen, SystemImageListSize pSize) { return pOpen ? OpenFolderIcon : FolderIcon; }

        public static int GetIndexFromExtension(string pExtension) { return FileIcon; }

        public static int GetIndexFromItemIdList(ItemIdList pItemIdList, bool pOpen)
        {
            if ((object)pItemIdList == null)
                return FileIcon;
            if (pItemIdList.SpecialFolder == ShellFolder.MyComputer || pItemIdList.IsRootOfNamespace)
                return ComputerIcon;
            return pItemIdList.IsFolder ? GetFolderIconNumber(pOpen, SystemImageListSize.Small) : FileIcon;
        }
    }

    public class SystemImageListHelper
    {
        private static readonly Dictionary<int, ImageList> lists = new Dictionary<int, ImageList>();

        public SystemImageListHelper() : this(SystemImageListSize.Small, true) { }

        public SystemImageListHelper(SystemImageListSize pSize, bool pShared) { Size = pSize; }

        public SystemImageListSize Size { get; set; }

        public int g_clrHilightColors { get; set; }

        public int ImageWidth { get { return GetImageList(Size).ImageSize.Width; } }

        private static ImageList GetImageList(SystemImageListSize pSize)
        {
            int edge = pSize == SystemImageListSize.Small ? 16 : 32;
            lock (lists)
            {
                ImageList list;
                if (!lists.TryGetValue(edge, out list))
                {
                    list = new ImageList { ImageSize = new Size(edge, edge), ColorDepth = ColorDepth.Depth32Bit };
                    list.Images.Add(Draw(edge, Color.White, Color.Gray, false));
                    list.Images.Add(Draw(edge, Color.Khaki, Color.DarkGoldenrod, true));
                    list.Images.Add(Draw(edge, Color.LightYellow, Color.DarkGoldenrod, true));
                    list.Images.Add(Draw(edge, Color.LightSteelBlue, Color.SteelBlue, false));
                    lists[edge] = list;
                }
                return list;
            }
        }

        private static Bitmap Draw(int pEdge, Color pFill, Color pLine, bool pFolder)
        {
            Bitmap bitmap = new Bitmap(pEdge, pEdge);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(pFill))
            using (Pen pen = new Pen(pLine))
            {
                Rectangle body = pFolder ? new Rectangle(1, pEdge / 4, pEdge - 3, pEdge * 3 / 4 - 2) : new Rectangle(pEdge / 6, 1, pEdge * 2 / 3, pEdge - 3);
                g.FillRectangle(brush, body);
                g.DrawRectangle(pen, body);
                if (pFolder)
                    g.DrawRectangle(pen, 1, pEdge / 4 - 2, pEdge / 3, 2);
            }
            return bitmap;
        }

        public void SetSystemImageList(Control pControl)
        {
            TreeView tree = pControl as TreeView;
            if (tree != null)
                tree.ImageList = GetImageList(Size);
            ListView list = pControl as ListView;
            if (list != null)
            {
                list.SmallImageList = GetImageList(SystemImageListSize.Small);
                list.LargeImageList = GetImageList(SystemImageListSize.Large);
            }
        }

        public Bitmap GetIconAsBitmap(int pIndex, Size pSize, Color pBackground) { return GetIconAsBitmap(pIndex, pSize, pBackground, false); }

        public Bitmap GetIconAsBitmap(int pIndex, Size pSize, Color pBackground, bool pExtraLarge)
        {
            ImageList list = GetImageList(pSize.Width > 16 ? SystemImageListSize.Large : SystemImageListSize.Small);
            Bitmap bitmap = new Bitmap(pSize.Width, pSize.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(pBackground);
                if (pIndex >= 0 && pIndex < list.Images.Count)
                    g.DrawImage(list.Images[pIndex], new Rectangle(Point.Empty, pSize));
            }
            return bitmap;
        }

        public static string GetFileType(string pExtension) { return FileSystemColumns.TypeName("x" + pExtension, false); }

        private static ImageList checkboxList;

        /// <summary>
        /// The check box images by check state: 1 none (empty), 2 checked, 3 unchecked, 4 grayed.
        /// </summary>
        public static ImageList GetCheckboxImageList()
        {
            if (checkboxList != null)
                return checkboxList;
            ImageList list = new ImageList { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            for (int state = 0; state <= 4; state++)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    if (state >= 2)
                    {
                        g.FillRectangle(state == 4 ? Brushes.LightGray : Brushes.White, 2, 2, 12, 12);
                        g.DrawRectangle(Pens.DimGray, 2, 2, 12, 12);
                        if (state == 2)
                        {
                            using (Pen pen = new Pen(Color.Black, 2))
                                g.DrawLines(pen, new[] { new Point(4, 8), new Point(7, 11), new Point(12, 4) });
                        }
                        else if (state == 4)
                            g.FillRectangle(Brushes.DimGray, 5, 5, 7, 7);
                    }
                }
                list.Images.Add(bitmap);
            }
            checkboxList = list;
            return list;
        }

        public static void ReplaceIconByThumbnail(ImageList pImageList, int pIndex, Image pThumbnail, object pBitmapSource)
        {
            if (pImageList != null && pThumbnail != null && pIndex >= 0 && pIndex < pImageList.Images.Count)
                pImageList.Images[pIndex] = pThumbnail;
        }

        /// <summary>
        /// Looks the icon up on a worker thread and hands it to the callback on the caller's context.
        /// </summary>
        public static void FetchIconAsync(ItemIdList pItemIdList, bool pOpen, bool pOverlay, SystemImageListSize pSize, Action<int, bool> pCallback, int pTag)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            WorkerThreadPool.Instance.QueueUserWorkItem(delegate
            {
                int index = SystemImageList.GetIndexFromItemIdList(pItemIdList, pOpen);
                if (context != null)
                    context.Post(delegate { pCallback(index, pOverlay); }, null);
                else
                    pCallback(index, pOverlay);
            }, null, pTag);
        }
    }

    [Flags]
    public enum IconFetchFlags { None = 0, Overlays = 1 }

    public sealed class SystemImageListOperation : IDisposable
    {
        public SystemImageListOperation(IconFetchFlags pFlags) { }

        public void Dispose() { }
    }

    public interface IWorkItem
    {
        int Tag { get; }
        void Execute();
    }

    public class GUIWorkItemCompletedEventArgs : EventArgs { }

    /// <summary>
    /// A work item that runs on a worker thread and reports completion on the UI context.
    /// </summary>
    public class DetailsWorkItem : IWorkItem
    {
        private readonly object state;
        private readonly SynchronizationContext context;
        private readonly Action<object> work;
        private readonly EventHandler<GUIWorkItemCompletedEventArgs> completed;

        public DetailsWorkItem(object pState, int pTag, SynchronizationContext pContext, Action<object> pWork, EventHandler<GUIWorkItemCompletedEventArgs> pCompleted)
        {
            state = pState;
            Tag = pTag;
            context = pContext;
            work = pWork;
            completed = pCompleted;
        }

        public int Tag { get; private set; }

        public void Execute()
        {
            work(state);
            if (completed == null)
                return;
            if (context != null)
                context.Post(delegate { completed(this, new GUIWorkItemCompletedEventArgs()); }, null);
            else
                completed(this, new GUIWorkItemCompletedEventArgs());
        }
    }

    /// <summary>
    /// Runs work items on the thread pool; the items of a tag that is terminated do not run.
    /// </summary>
    public class WorkerThreadPool : IDisposable
    {
        private bool disposed;

        public void CheckDisposed()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Drops the work that has not started yet.
        /// </summary>
        public void TerminateProcessing(int pTimeout)
        {
            lock (generations)
            {
                foreach (int tag in new List<int>(generations.Keys))
                    generations[tag]++;
                allGeneration++;
            }
        }

        public void WaitFinish()
        {
        }

        public void Dispose()
        {
            TerminateProcessing(0);
            disposed = true;
        }

        private int allGeneration;

        public static readonly WorkerThreadPool Instance = new WorkerThreadPool();

        /// <summary>
        /// Newest work first; the thread pool here takes the items in the order they come.
        /// </summary>
        public static bool InstanceUsesLIFO { get; set; }
        private readonly Dictionary<int, int> generations = new Dictionary<int, int>();

        private int Generation(int pTag)
        {
            lock (generations)
            {
                int generation;
                generations.TryGetValue(pTag, out generation);
                return generation;
            }
        }

        public void QueueUserWorkItem(WaitCallback pCallback, object pState, int pTag)
        {
            int generation = Generation(pTag);
            int all = allGeneration;
            ThreadPool.QueueUserWorkItem(delegate
            {
                if (Generation(pTag) == generation && allGeneration == all && !disposed)
                    pCallback(pState);
            });
        }

        public void AddWorkItem(IWorkItem pItem)
        {
            QueueUserWorkItem(delegate { pItem.Execute(); }, null, pItem.Tag);
        }

        public void TerminateWorkItemsForTag(int pTag)
        {
            lock (generations)
            {
                int generation;
                generations.TryGetValue(pTag, out generation);
                generations[pTag] = generation + 1;
            }
        }
    }

    public enum ShellContextMenuCommand { Default, Open, Delete, Cut, Copy, Paste, Rename, Properties }

    /// <summary>
    /// A shell verb.
    /// </summary>
    public sealed class ShellCommand
    {
        private readonly string verb;

        private ShellCommand(string pVerb) { verb = pVerb; }

        public static readonly ShellCommand Default = new ShellCommand("default");
        public static readonly ShellCommand Open = new ShellCommand("open");
        public static readonly ShellCommand Delete = new ShellCommand("delete");
        public static readonly ShellCommand Cut = new ShellCommand("cut");
        public static readonly ShellCommand Copy = new ShellCommand("copy");
        public static readonly ShellCommand Paste = new ShellCommand("paste");
        public static readonly ShellCommand Rename = new ShellCommand("rename");
        public static readonly ShellCommand Properties = new ShellCommand("properties");
        public static readonly ShellCommand PinToHome = new ShellCommand("pintohome");
        public static readonly ShellCommand Undelete = new ShellCommand("undelete");

        public static ShellCommand FromVerb(string pVerb) { return new ShellCommand(pVerb ?? ""); }

        public static explicit operator ShellCommand(string pVerb) { return FromVerb(pVerb); }

        public static explicit operator ShellCommand(ShellContextMenuCommand pCommand) { return FromVerb(pCommand.ToString().ToLowerInvariant()); }

        public string Verb { get { return verb; } }

        public static implicit operator string(ShellCommand pCommand) { return (object)pCommand == null ? null : pCommand.verb; }

        private static bool Is(object pVerb, ShellCommand pCommand)
        {
            string verb = Convert.ToString(pVerb);
            if (string.IsNullOrEmpty(verb))
                verb = Default.verb;
            return string.Equals(verb, pCommand.verb, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsDefault(object pVerb) { return Is(pVerb, Default); }
        public static bool IsOpen(object pVerb) { return Is(pVerb, Open); }
        public static bool IsDelete(object pVerb) { return Is(pVerb, Delete); }
        public static bool IsCut(object pVerb) { return Is(pVerb, Cut); }
        public static bool IsCopy(object pVerb) { return Is(pVerb, Copy); }
        public static bool IsPaste(object pVerb) { return Is(pVerb, Paste); }
        public static bool IsRename(object pVerb) { return Is(pVerb, Rename); }
        public static bool IsPinToHome(object pVerb) { return Is(pVerb, PinToHome); }
        public static bool IsUndelete(object pVerb) { return Is(pVerb, Undelete); }

        public override bool Equals(object obj) { return obj != null && Is(obj is ShellCommand ? ((ShellCommand)obj).verb : obj, this); }

        public override int GetHashCode() { return verb.ToLowerInvariant().GetHashCode(); }

        public override string ToString() { return verb; }
    }
}

namespace Cysaren.Shell.IO
{
    public static class ShellPathHelper
    {
        public const char DirectorySeparatorChar = '/';

        public static string Combine(string pPath, string pName) { return Path.Combine(pPath ?? "", pName ?? ""); }

        public static string CombinePath(string pPath, string pName) { return Combine(pPath, pName); }

        public static string GetDirectoryName(string pPath) { return Path.GetDirectoryName(pPath); }

        public static string GetExtension(string pPath) { return Path.GetExtension(pPath); }

        public static string NormalizePath(string pPath)
        {
            if (string.IsNullOrEmpty(pPath))
                return pPath;
            string full = Path.GetFullPath(pPath.Replace('\\', '/'));
            return full.Length > 1 ? full.TrimEnd('/') : full;
        }
    }

    public static class FileOperations
    {
        public static bool Exists(string pPath) { return File.Exists(pPath); }

        public static bool FileExists(string pPath) { return File.Exists(pPath); }

        public static long GetFileLength(string pPath) { return File.Exists(pPath) ? new FileInfo(pPath).Length : 0; }

        public static FileStream Create(string pPath) { return File.Create(pPath); }

        public static void Copy(string pSource, string pTarget) { File.Copy(pSource, pTarget); }
    }

    public static class FileChecks
    {
        public static bool Exists(string pPath) { return Directory.Exists(pPath); }

        public static bool PathExists(string pPath) { return Directory.Exists(pPath) || File.Exists(pPath); }

        public static string[] GetDirectories(string pPath) { return Directory.GetDirectories(pPath); }

        public static string[] GetSubFolders(string pPath) { return Directory.GetDirectories(pPath); }

        public static string[] GetFiles(string pPath) { return Directory.GetFiles(pPath); }
    }
}
