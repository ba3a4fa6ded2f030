using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cysaren.Shell
{
    /// <summary>
    /// The callbacks of the explorer browser host to its control.
    /// </summary>
    internal interface IShellBrowser
    {
        void StateChanged(ShellBrowserChange pChange);

        void NavigationCompleted(ItemIdList pItemIdList);

        void ViewChanged();

        void DefaultAction(CancelEventArgs pArgs);

        void SetPaneVisibility();
    }

    internal enum ShellBrowserChange
    {
        SelectionChanged,
        FocusChanged
    }

    /// <summary>
    /// A host of previews inside a window.
    /// </summary>
    public interface ICommonPreviewHandlerHost
    {
        SynchronizationContext GetSynchronizationContext();

        RECT GetDisplayRect();

        IntPtr GetWindowHandle();

        void OnCommonPreviewHandlerLoaded(IShellPreviewHandler sender, ItemIdList pItemIdList, bool succeeded, Exception loadException);
    }

    /// <summary>
    /// A preview of one item.
    /// </summary>
    public interface IShellPreviewHandler
    {
        bool Load(ICommonPreviewHandlerHost p_Parent, string p_Path, ItemIdList p_AbsolutePidl);

        void Unload();

        void Resize();

        void Show();
    }

    /// <summary>
    /// Base of the preview handlers: keeps the host and the item shown.
    /// </summary>
    internal abstract class IComPreviewHandler : IShellPreviewHandler
    {
        private ICommonPreviewHandlerHost host;
        private ItemIdList location;

        public virtual bool Load(ICommonPreviewHandlerHost p_Parent, string p_Path, ItemIdList p_AbsolutePidl)
        {
            host = p_Parent;
            location = p_AbsolutePidl ?? new ItemIdList(p_Path);
            return true;
        }

        public virtual void Unload()
        {
            host = null;
        }

        public virtual void Resize()
        {
        }

        public virtual void Show()
        {
        }

        protected ICommonPreviewHandlerHost GetHost()
        {
            return host;
        }

        protected ItemIdList GetLocation()
        {
            return location;
        }
    }
}

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Hosts the shell's explorer browser for <see cref="ExplorerBrowser"/>: the browsed folder,
    /// its items, the selection and the view settings. The items are read from the folder through
    /// the shell namespace; there is no native explorer window, so window handles are zero.
    /// </summary>
    internal sealed class ShellHost
    {
        private IShellBrowser owner;
        private ItemIdList location;
        private bool eventsEnabled = true;
        private EventHandler navigationFailed;
        private EventHandler<FolderChangingEventArgs> navigationPending;
        private EventHandler<AddBaseItemEventArgs> addItem;
        private RECT bounds;

        public ShellHost()
        {
            Items = new SystemShellListItemCollection<BaseShellItem>();
            SelectedItems = new SystemShellListItemCollection<BaseShellItem>();
            CheckedItems = new SystemShellListItemCollection<BaseShellItem>();
            Columns = new ShellViewColumns();
            AllColumns = new ShellViewColumns();
            ContentFilter = new ShellItemFilter();
            View = FolderViewMode.Auto;
            ThumbnailSize = 96;
            ViewFolderFlags = FolderFlags.NoHeaderInAllViews;
            for (int i = 0; i < FileSystemColumns.Count; i++)
            {
                Columns.Add(SHCOLUMNID.FromShellIndex(i));
                AllColumns.Add(SHCOLUMNID.FromShellIndex(i));
            }
        }

        public int ThumbnailSize { get; set; }

        public ExplorerPane VisiblePanes { get; set; }

        public ShellViewColumns Columns { get; private set; }

        public ShellViewColumns AllColumns { get; private set; }

        public ShellItemFilter ContentFilter { get; set; }

        public SystemShellListItemCollection<BaseShellItem> Items { get; private set; }

        public SystemShellListItemCollection<BaseShellItem> SelectedItems { get; private set; }

        public SystemShellListItemCollection<BaseShellItem> CheckedItems { get; private set; }

        public bool AutoCheckSelect { get; set; }

        public CheckMode CheckMode { get; set; }

        public ExplorerShowHeader ShowHeader { get; set; }

        public FolderFlags ViewFolderFlags { get; set; }

        public FolderViewMode View { get; private set; }

        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }

        public IntPtr ShellBrowser
        {
            get { return IntPtr.Zero; }
        }

        public IntPtr ListViewHandle
        {
            get { return IntPtr.Zero; }
        }

        public void Initialize(IntPtr pParent, RECT pBounds, bool pLegacy)
        {
            bounds = pBounds;
        }

        public void SetRect(RECT pBounds)
        {
            bounds = pBounds;
        }

        public void SetShellBrowser(IShellBrowser pOwner)
        {
            owner = pOwner;
        }

        /// <summary>
        /// The view of the browsed folder; SetLocation has listed it already.
        /// </summary>
        public IShellView GetShellView()
        {
            return new FolderView();
        }

        private sealed class FolderView : IShellView
        {
            public int BrowseToIDList(IntPtr pPidl, uint pFlags)
            {
                return 0;
            }
        }

        public void Release()
        {
            owner = null;
            Items.Clear();
            SelectedItems.Clear();
            CheckedItems.Clear();
        }

        public void AttachNavigationFailed(EventHandler pHandler) { navigationFailed += pHandler; }

        public void DetachNavigationFailed(EventHandler pHandler) { navigationFailed -= pHandler; }

        public void AttachNavigationPending(EventHandler<FolderChangingEventArgs> pHandler) { navigationPending += pHandler; }

        public void DetachNavigationPending(EventHandler<FolderChangingEventArgs> pHandler) { navigationPending -= pHandler; }

        public void AttachAddItem(EventHandler<AddBaseItemEventArgs> pHandler) { addItem += pHandler; }

        public void DetachAddItem(EventHandler<AddBaseItemEventArgs> pHandler) { addItem -= pHandler; }

        public void EnableEvents(bool pEnable)
        {
            eventsEnabled = pEnable;
        }

        /// <summary>
        /// Browses to a folder and lists its items.
        /// </summary>
        public void SetLocation(ItemIdList pLocation)
        {
            if (ItemIdList.IsNullOrInvalid(pLocation) || !pLocation.IsFolder)
            {
                if (eventsEnabled && navigationFailed != null)
                    navigationFailed(this, EventArgs.Empty);
                return;
            }
            if (eventsEnabled && navigationPending != null)
            {
                FolderChangingEventArgs args = new FolderChangingEventArgs(pLocation);
                navigationPending(this, args);
                if (args.Cancel)
                    return;
            }
            location = pLocation;
            Items.Clear();
            SelectedItems.Clear();
            CheckedItems.Clear();
            foreach (ItemIdList child in pLocation.EnumerateChildren())
            {
                BaseShellItem item = new BaseShellItem(pLocation.Concat(child));
                if (eventsEnabled && addItem != null)
                {
                    AddBaseItemEventArgs args = new AddBaseItemEventArgs(item);
                    addItem(this, args);
                    if (!args.CanAdd)
                        continue;
                }
                Items.Add(item);
            }
            if (eventsEnabled && owner != null)
                owner.NavigationCompleted(location);
        }

        public void SetViewMode(int pThumbnailSize)
        {
            if (pThumbnailSize > 0)
                ThumbnailSize = pThumbnailSize;
            if (owner != null)
                owner.ViewChanged();
        }

        public void SetViewMode(FolderViewMode pMode)
        {
            View = pMode;
            if (owner != null)
                owner.ViewChanged();
        }

        public void SetViewMode(FolderViewMode pMode, int pThumbnailSize)
        {
            ThumbnailSize = pThumbnailSize;
            SetViewMode(pMode);
        }

        public void Zoom(int pDelta)
        {
            ThumbnailSize = Math.Max(16, ThumbnailSize + pDelta / 12);
            SetViewMode(FolderViewMode.Thumbnail);
        }

        public int IndexOf(ItemIdList pItemIdList, SystemShellListItemCollection<BaseShellItem> pItems)
        {
            for (int i = 0; i < pItems.Count; i++)
            {
                if (pItems[i].AbsoluteItemIdList.Equals(pItemIdList))
                    return i;
            }
            return -1;
        }

        public void SelectItem(IntPtr pListView, SystemShellListItemCollection<BaseShellItem> pItems, int pIndex, bool pAdd)
        {
            if (!pAdd)
                SelectedItems.Clear();
            if (pIndex >= 0 && pIndex < pItems.Count && !SelectedItems.Contains(pItems[pIndex]))
                SelectedItems.Add(pItems[pIndex]);
            if (CheckMode == CheckMode.AutoSelect || AutoCheckSelect)
                CheckItem(pListView, pItems, pIndex);
            if (owner != null)
                owner.StateChanged(ShellBrowserChange.SelectionChanged);
        }

        public void CheckItem(IntPtr pListView, SystemShellListItemCollection<BaseShellItem> pItems, int pIndex)
        {
            if (pIndex >= 0 && pIndex < pItems.Count && !CheckedItems.Contains(pItems[pIndex]))
                CheckedItems.Add(pItems[pIndex]);
        }

        public void EnsureVisible(IntPtr pListView, SystemShellListItemCollection<BaseShellItem> pItems, int pIndex)
        {
        }

        public void DeselectAll(IntPtr pListView)
        {
            SelectedItems.Clear();
            if (owner != null)
                owner.StateChanged(ShellBrowserChange.SelectionChanged);
        }

        public bool IsOwnWindow(IntPtr pWindow)
        {
            return false;
        }

        public bool IsPaneVisible(ExplorerPane pPane)
        {
            return (VisiblePanes & pPane) == pPane;
        }
    }

    /// <summary>
    /// Draws the picture of a shell item into a bitmap.
    /// </summary>
    internal abstract class ImageRenderer
    {
        public abstract IntPtr GetHBitmap(ItemIdList pItemIdList, System.Drawing.Size pSize, bool pAllowIcon);
    }

    /// <summary>
    /// Base of a text box that offers suggestions for the text typed so far.
    /// </summary>
    public class AutoCompleteTextBox : Control
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(string.Empty));

        public static readonly DependencyProperty DisplayMemberProperty =
            DependencyProperty.Register("DisplayMember", typeof(string), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(string.Empty));

        private int updateTextCount;
        private TextBox editor;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string DisplayMember
        {
            get { return (string)GetValue(DisplayMemberProperty); }
            set { SetValue(DisplayMemberProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsDropDownOpenProperty =
            DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(AutoCompleteTextBox), new FrameworkPropertyMetadata(false));

        private BindingEvaluator textBinding;

        public ISuggestionProvider Provider { get; set; }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// The binding that gives the text of a suggestion.
        /// </summary>
        protected void SetTextBinding(BindingEvaluator pEvaluator)
        {
            textBinding = pEvaluator;
        }

        public TextBox Editor
        {
            get
            {
                if (editor == null)
                    editor = GetTemplateChild("PART_Editor") as TextBox ?? new TextBox();
                return editor;
            }
        }

        protected bool IsUpdatingText
        {
            get { return updateTextCount > 0; }
        }

        protected void BeginUpdateText()
        {
            updateTextCount++;
        }

        protected void EndUpdateText()
        {
            if (updateTextCount > 0)
                updateTextCount--;
        }

        protected void SetEditorText(string pText)
        {
            BeginUpdateText();
            try
            {
                Editor.Text = pText ?? string.Empty;
            }
            finally
            {
                EndUpdateText();
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            editor = GetTemplateChild("PART_Editor") as TextBox;
            if (editor != null)
            {
                editor.TextChanged += delegate
                {
                    if (!IsUpdatingText)
                        Text = editor.Text;
                };
                editor.PreviewKeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.Key == Key.Enter)
                        OnSelectionAdapterCommit();
                    else if (e.Key == Key.Escape)
                        OnSelectionAdapterCancel();
                };
            }
        }

        /// <summary>
        /// The suggestions for the text typed so far.
        /// </summary>
        public IEnumerable GetSuggestions()
        {
            return Provider == null ? null : Provider.GetSuggestions(Editor.Text);
        }

        protected virtual void OnSelectionAdapterCommit()
        {
        }

        protected virtual void OnSelectionAdapterCancel()
        {
        }

        /// <summary>
        /// The text shown for a suggestion: its DisplayMember value, or the item itself.
        /// </summary>
        protected virtual string GetDisplayText(object dataItem)
        {
            if (dataItem == null)
                return string.Empty;
            if (textBinding != null)
                return textBinding.Evaluate(dataItem);
            if (string.IsNullOrEmpty(DisplayMember))
                return dataItem.ToString();
            BindingEvaluator evaluator = new BindingEvaluator(new System.Windows.Data.Binding(DisplayMember));
            return evaluator.Evaluate(dataItem);
        }
    }
}

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Loads the registered preview handler of a file type on a worker thread and reports the
    /// result through the loaded callback.
    /// </summary>
    internal sealed class ComPreviewHandlerFactory : IComPreviewHandler
    {
        public delegate void LoadedCallback(IShellPreviewHandler sender, ItemIdList pItemIdList, bool succeeded, Exception loadException);

        private const string PreviewHandlerKey = "shellex\\{8895b1c6-b41f-4c1c-a562-0d564250836f}";
        private readonly Guid clsid;
        private readonly WorkerThreadPool workerThreadPool;
        private LoadedCallback loaded;

        public ComPreviewHandlerFactory(Guid pClsid, WorkerThreadPool pWorkerThreadPool)
        {
            clsid = pClsid;
            workerThreadPool = pWorkerThreadPool;
        }

        /// <summary>
        /// Sets the callback that gets the result of Load.
        /// </summary>
        public void SetLoadedCallback(LoadedCallback pCallback)
        {
            loaded = pCallback;
        }

        /// <summary>
        /// The preview handler registered for a file extension, Guid.Empty when there is none.
        /// </summary>
        public static Guid GetPreviewHandlerGuid(string pExtension)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(pExtension + "\\" + PreviewHandlerKey))
            {
                string value = key == null ? null : key.GetValue(null) as string;
                Guid guid;
                return value != null && Guid.TryParse(value, out guid) ? guid : Guid.Empty;
            }
        }

        /// <summary>
        /// No COM preview handler can be created here: the load is reported as failed.
        /// </summary>
        public override bool Load(ICommonPreviewHandlerHost p_Parent, string p_Path, ItemIdList p_AbsolutePidl)
        {
            base.Load(p_Parent, p_Path, p_AbsolutePidl);
            Exception failure = new System.Runtime.InteropServices.COMException("No preview handler " + clsid.ToString("B") + " is available.");
            SynchronizationContext context = p_Parent == null ? null : p_Parent.GetSynchronizationContext();
            LoadedCallback callback = loaded;
            if (callback == null)
                return false;
            if (context != null)
                context.Post(delegate { callback(this, p_AbsolutePidl, false, failure); }, null);
            else
                callback(this, p_AbsolutePidl, false, failure);
            return false;
        }
    }

    internal sealed class ThumbnailImageRenderer : ImageRenderer
    {
        public override IntPtr GetHBitmap(ItemIdList pItemIdList, System.Drawing.Size pSize, bool pAllowIcon)
        {
            return new IconImageRenderer().GetHBitmap(pItemIdList, pSize, pAllowIcon);
        }
    }

    internal sealed class IconImageRenderer : ImageRenderer
    {
        public override IntPtr GetHBitmap(ItemIdList pItemIdList, System.Drawing.Size pSize, bool pAllowIcon)
        {
            int index = SystemImageList.GetIndexFromItemIdList(pItemIdList, false);
            using (System.Drawing.Bitmap bitmap = new SystemImageListHelper(SystemImageListSize.Large, true).GetIconAsBitmap(index, pSize, System.Drawing.Color.Transparent))
                return bitmap.GetHbitmap();
        }
    }

    public partial class ShellThumbnail
    {
        private ImageRenderer m_ThumbnailImageRenderer;
        private ImageRenderer m_IconImageRenderer;
    }

    internal partial class ThumbnailPreviewHandler
    {
        private readonly Border m_Border;
        private ShellFilePreview m_Preview;
        private ShellThumbnail m_Thumbnail;
    }

    public partial class ShellChangeNotifier
    {
        private NativeNotifier _changeNotifier;
    }

    internal partial class ShellPreviewHost
    {
        private readonly ComPreviewHandlerFactory previewHandlerFactory;
    }

    /// <summary>
    /// Passes the owner-drawn menu messages of a hidden window to the shell context menu.
    /// </summary>
    internal partial class MenuHookHandler
    {
        private readonly System.Windows.Interop.HwndSource m_Source;
        private IShellContextMenu m_ContextMenu;

        public MenuHookHandler(IShellContextMenu pContextMenu)
        {
            m_ContextMenu = pContextMenu;
            m_Source = new System.Windows.Interop.HwndSource(new System.Windows.Interop.HwndSourceParameters());
            m_Source.AddHook(HookProc);
        }
    }

    internal static class ControlHelpers
    {
        public static string GetVersion(object pControl)
        {
            return pControl.GetType().Assembly.GetName().Version.ToString();
        }

        public static void Invoke(System.Windows.Threading.Dispatcher pDispatcher, int pDelay, Action pAction)
        {
            DelayedInvoke(pDispatcher, pDelay, pAction);
        }

        public static void DelayedInvoke(System.Windows.Threading.Dispatcher pDispatcher, int pDelay, Action pAction)
        {
            System.Windows.Threading.DispatcherTimer timer = new System.Windows.Threading.DispatcherTimer(System.Windows.Threading.DispatcherPriority.Normal, pDispatcher);
            timer.Interval = TimeSpan.FromMilliseconds(pDelay);
            timer.Tick += delegate
            {
                timer.Stop();
                pAction();
            };
            timer.Start();
        }

        public static DependencyObject FindVisualChild(DependencyObject pParent, Type pType)
        {
            for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(pParent); i++)
            {
                DependencyObject child = System.Windows.Media.VisualTreeHelper.GetChild(pParent, i);
                if (pType.IsInstanceOfType(child))
                    return child;
                DependencyObject found = FindVisualChild(child, pType);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static string GetDesignTimeMessage(object pControl)
        {
            return pControl.GetType().Name;
        }

        public static void ApplyApplicationSettings(FrameworkElement pControl)
        {
        }
    }

    internal static class ShellUtilities
    {
        public static string GetVersionDescriptor(object pControl)
        {
            return ControlHelpers.GetVersion(pControl);
        }

        public static string GetGuiVersion(object pControl)
        {
            return ControlHelpers.GetVersion(pControl);
        }

        public static void InitializeControl(FrameworkElement pControl)
        {
        }

        public static System.Drawing.Size ToDrawingSize(Size pSize)
        {
            return new System.Drawing.Size((int)pSize.Width, (int)pSize.Height);
        }
    }

    internal static class Tracer
    {
        public static void Log(string pMessage)
        {
            System.Diagnostics.Trace.WriteLine(pMessage);
        }

        public static void WriteMessage(string pMessage)
        {
            System.Diagnostics.Trace.WriteLine(pMessage);
        }

        public static void WriteError(string pMessage, Exception pException)
        {
            System.Diagnostics.Trace.WriteLine(pMessage + ": " + pException);
        }
    }
}

namespace Cysaren.Shell.Dialogs
{
    internal static class ControlPanelItemGuids
    {
        /// <summary>
        /// The id of a control panel item; no control panel exists here.
        /// </summary>
        public static Guid __n003a07767a51a2f5(ControlPanelItem pItem)
        {
            return Guid.Empty;
        }
    }
}

namespace Cysaren.Threading
{
    internal static class UiTaskSchedulers
    {
        public static System.Threading.Tasks.TaskScheduler GetScheduler()
        {
            return System.Threading.Tasks.TaskScheduler.Default;
        }
    }
}

internal static class ErrorReporter
{
    public static void Report(Exception pException)
    {
        Report(pException, Cysaren.Shell.WPF.Controls.LogLevel.ShowRealExceptions);
    }

    public static void Report(Exception pException, Cysaren.Shell.WPF.Controls.LogLevel pLevel)
    {
        Cysaren.Shell.WPF.Controls.ExceptionHandler.HandleException(pException, pLevel);
    }
}
