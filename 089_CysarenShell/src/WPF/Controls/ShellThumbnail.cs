using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;


namespace Cysaren.Shell.WPF.Controls {
    /// <summary>
    /// A <see cref="System.Windows.Controls.Control"/> that is able to render a thumbnail of a shell item (file, folder, etc)
    /// </summary>
    [Description("Displays the thumbnail of a shell item.")]
    [System.Drawing.ToolboxBitmap(typeof(ShellThumbnail))]
    public partial class ShellThumbnail : System.Windows.Controls.Control, IShellControlConnectorTarget{
        public static readonly DependencyProperty StretchProperty;
        public static readonly DependencyProperty StretchDirectionProperty;
        public static readonly DependencyProperty ThumbnailProperty;
        public static readonly DependencyProperty OverlayProperty;
        public static readonly DependencyProperty LocationProperty;

        private SystemImageListSize? ImageSizeInternal;
        private TaskScheduler m_TaskScheduler;

        /// <summary>
        /// Initializes the <see cref="ShellThumbnail"/> class.
        /// </summary>
        /// <remarks>This type has a <see cref="T:System.Windows.DependencyProperty"/> property and so requires a static constructor</remarks>
        static ShellThumbnail() {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellThumbnail), new FrameworkPropertyMetadata(typeof(ShellThumbnail)));
            StretchProperty = DependencyProperty.Register(
              "Stretch", typeof(Stretch), typeof(ShellThumbnail),
              new FrameworkPropertyMetadata(Stretch.Uniform));
                LocationProperty = DependencyProperty.Register("Location", typeof(ItemIdList), typeof(ShellThumbnail), new PropertyMetadata(ItemIdList.EmptyIdList));
            
            StretchDirectionProperty = DependencyProperty.Register(
              "StretchDirection", typeof(StretchDirection), typeof(ShellThumbnail),
              new PropertyMetadata(StretchDirection.DownOnly));
            ThumbnailProperty = DependencyProperty.Register(
             "Thumbnail", typeof(ImageSource), typeof(ShellThumbnail),
             new FrameworkPropertyMetadata((PropertyChangedCallback)null));
            OverlayProperty = DependencyProperty.Register(
             "Overlay", typeof(ImageSource), typeof(ShellThumbnail),
             new FrameworkPropertyMetadata((PropertyChangedCallback)null));
        }

        public ShellThumbnail() {
            // The timer starts disabled; Refresh and resizing arm it to delay a reload by 700 ms.
            m_Timeout = new DispatcherTimer {
                IsEnabled = false,
                Interval = TimeSpan.FromMilliseconds(700)
            };
            m_Timeout.Tick += new EventHandler(m_Timeout_elapsed);


            
            Loaded += ShellThumbnail_Loaded;


        }

        /// <summary>
        /// The timer fires once per Start, because it disables itself before reloading.
        /// </summary>
        private void m_Timeout_elapsed(object sender, EventArgs e) {
            m_Timeout.IsEnabled = false;
            UpdateThumbnail();
        }

        private void ShellThumbnail_Loaded(object sender, RoutedEventArgs e) {
            // The UI scheduler is captured only once, on the first Loaded with a synchronization
            // context, and reused after that.
            if (m_TaskScheduler == null) {
                if (SynchronizationContext.Current != null) {
                    m_TaskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
                }
            }

            // Loading again, for example after being reparented, does not redo a load that already
            // produced an image.
            if (Thumbnail == null) {
                UpdateThumbnail();
            }
        }


        #region Public Properties
        /// <summary>
        /// Gets and sets how the child content should be streched
        /// </summary>
        /// <value></value>
        /// <returns>A member of the <see cref="T:System.Windows.Media.Stretch"/> enumeration indicating how the element's child content should be scaled to fit the element's size constraints. The default is <see cref="F:System.Windows.Media.Stretch.Uniform"/>.</returns>
        [Description("Define if and how the image will be streched.")]
        [Category("Layout")]
        public Stretch Stretch {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        /// <summary>
        /// Gets and sets the direction of the stretch is allowed.
        /// </summary>
        /// <value></value>
        /// <returns>A member of the <see cref="T:System.Windows.Controls.StretchDirection"/> enumeration which indicates how content should be scaled. The default is <see cref="F:System.Windows.Controls.StretchDirection.DownOnly"/>.</returns>
        public StretchDirection StretchDirection {
            get { return (StretchDirection)GetValue(StretchDirectionProperty); }
            set { SetValue(StretchDirectionProperty, value); }
        }

        /// <summary>
        /// Gets and sets the size of the system image list where images are taken from. Only needed for backward compatibilty.
        /// </summary>
        /// <value>The size of the image.</value>
        [Description("Choose one of the predefined system image list sizes.")]
        [Category("ShellBrowser")]
        public SystemImageListSize? ImageSize {
            get { return ImageSizeInternal; }
            set {
                if (ImageSizeInternal != value) {
                    ImageSizeInternal = value;
                    // A new fixed size needs a new image, so the image is reloaded only when the
                    // value really changes.
                    UpdateThumbnail();
                }
            }
        }

        /// <summary>
        /// The thumbnail or icon of the file as <see cref="ImageSource"/>. This property can be used for binding (read-only).
        /// </summary>
        [Description("The thumbnail or icon of the file as image.")]
        [Category("ShellBrowser")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageSource Thumbnail {
            get { return (ImageSource)GetValue(ThumbnailProperty); }
            internal set { SetValue(ThumbnailProperty, value); }
        }

        /// <summary>
        /// The overlay of the file as <see cref="ImageSource"/>that is displayed in the bottom left corner of the Thumbnail. This property can be used for binding (read-only).
        /// </summary>
        [Description("The overlay of the file as image.")]
        [Category("ShellBrowser")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageSource Overlay
        {
            get { return (ImageSource)GetValue(OverlayProperty); }
            internal set { SetValue(OverlayProperty, value); }
        }

        /// <summary>
        /// The location of the file/shell item to be displayed as an <see cref="ItemIdList"/>
        /// </summary>
        [Description("The location of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        public ItemIdList Location {
            get { return (ItemIdList)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>The version.</value>
        [Description("The current version of ShellBrowser Components WPF.")]
        [Browsable(true),
        EditorBrowsable(EditorBrowsableState.Always),
        Category("ShellBrowser")]
        public string Version {
            get {return ShellUtilities.GetGuiVersion(this);}
        }
         

        /// <summary>
        /// Gets or sets the full pathname of the file/shell item to be displayed.
        /// </summary>
        /// <value>The path.</value>
        [Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public string Path {
            get {
                // An invalid location shows its raw path. A valid one shows its display path, and
                // null gives an empty string.
                return Location != null ? Location.IsInvalid ? Location.Path : Location.DisplayPath : string.Empty;
            }
            set {
                // Setting Path replaces Location, which then triggers the reload in
                // OnPropertyChanged.
                Location = ItemIdList.Parse(value);
            }
        }

        /// <summary>
        /// Gets or sets the special folder to be displayed.
        /// </summary>
        /// <value>The special folder.</value>
        [Description("Gets or sets the special folder to be displayed.")]
        [Category("ShellBrowser")]
        public ShellFolder SpecialFolder {
            get {
                return Location != null ? Location.SpecialFolder : ShellFolder.Invalid;
            }
            set {
                // The desktop folder variants and Invalid are ignored, and Location stays as it
                // is.
                if (value != ShellFolder.DesktopDirectory && value != ShellFolder.DesktopExpanded && value != ShellFolder.Invalid) {
                    Location = new ItemIdList(value);
                }
            }
        }



        /// <summary>
        /// Describes if the content should be a preview of the file or the file icon
        /// </summary>
        [Description("Gets or sets the content type of this instance.")]
        [Browsable(true)]
        [Category("ShellBrowser")]
        public ContentType UseContentType {
            get { return m_UseContentType; }
            set {
                if (value != m_UseContentType) {
                    m_UseContentType = value;
                    UpdateThumbnail();
                }
            }
        }

        /// <summary>
        /// Gets and sets if overlay icons such as shortcut icons should be shown (default = true)
        /// </summary>
        [Description("Gets or sets a value indicating whether overlays (like the arrow for .lnk files) should be displayed in the thumbnail or icon. Default is true.")]
        [Browsable(true)]
        [Category("ShellBrowser")]
        public bool Overlays {
            get { return m_Overlays; }
            set {
                if (value != m_Overlays) {
                    m_Overlays = value;
                    UpdateThumbnail();
                }
            }
        }
        #endregion

        #region Properties which should be only available for a wpf server


        /// <summary>
        /// Gets the initial size of the thumbnail when no render size is available. (This only
        /// be used when nothing else is specified.)
        /// </summary>
        /// <value>The size of the initial thumbnail.</value>
        [Browsable(false)]
        public Size InitialThumbnailSize {
            get { return m_initialThumbnailSize; }
            set { m_initialThumbnailSize = value; }
        }

        /// <summary>
        /// Gets or sets the shell control connector.
        /// </summary>
        /// <value>
        /// The shell control connector.
        /// </value>
        public IShellControlConnector ShellControlConnector
        {
            get { return m_ShellControlConnector; }
            set
            {
                // The old connector is deregistered before the new one is registered, so the
                // element is never attached to both at once. Setting null only detaches it.
                if (m_ShellControlConnector != null)
                {
                    m_ShellControlConnector.DeregisterShellControl(this);
                }

                m_ShellControlConnector = value;
                if (m_ShellControlConnector != null)
                {
                    m_ShellControlConnector.RegisterShellControl(this);
                }
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Occures if the thumbnail was loaded successfully.
        /// </summary>
        public event EventHandler ThumbnailLoaded;

        /// <summary>
        /// Raised on the thread that runs the continuations, on success and on failure alike.
        /// </summary>
        protected internal void OnThumnbailLoaded(EventArgs e)
        {
            if (ThumbnailLoaded != null) {
                ThumbnailLoaded(this, e);
            }
        }

        #endregion
        #region DependencyProperty behaviour

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        /// <exception cref="T:System.InvalidOperationException">The <see cref="P:System.Windows.Controls.Control.Template"/> contained in the <see cref="P:System.Windows.Controls.Control.Template"/> property was not expanded correctly.</exception>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // Template parts that are missing or of the wrong type give null here instead of
            // throwing.
            PART_Thumb = Template.FindName("PART_Thumb", this) as Image;

            PART_Overlay = Template.FindName("PART_Overlay", this) as Image;

            ShellUtilities.InitializeControl(this);
        }

        private void ShellChangeNotify(object sender, ChangeNotificationPidlEventArgs e) {
            // Only notifications whose first item equals the displayed Location are handled.
            var changedByPidl1 = e.Pidl1.Equals(this.Location);
            if (!changedByPidl1)
                return;

            // A deleted item clears Location through SetCurrentValue, which keeps any binding on
            // the property in place.
            if (e.Event == NotificationEvents.ItemDeleted) {
                this.SetCurrentValue(LocationProperty, null);
                return;
            }
            else {
                // The item is reloaded so its cached shell data matches the change before the
                // image is rebuilt.
                this.Location.Reload();
            }

            UpdateThumbnail();
        }

        /// <summary>
        /// Reloads the thumbnail when the <see cref="Location"/> changes.
        /// </summary>
        /// <param name="e">Event data that contains information about which data member was changed, and both its old and new value.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);

            // Changes made before Loaded are picked up by the Loaded handler, which loads the
            // image when none exists yet.
            if (!IsLoaded) return;

            var p = e.Property;

            // A reload happens only when the new or old value is null or the item actually
            // differs, so setting an equal item does not trigger a reload.
            if (p == LocationProperty && (Location == null || e.OldValue == null || Location.CompareTo((ItemIdList)e.OldValue) != 0)) {
                UpdateThumbnail();
                return;
            }

        }
        #endregion

        private DispatcherTimer m_Timeout;
        private ContentType m_UseContentType;
        private bool m_Overlays = true;

        /// <summary>
        /// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
        /// </summary>
        /// <param name="sizeInfo">Details of the old and new size involved in the change.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
            base.OnRenderSizeChanged(sizeInfo);

            // Before the element is loaded there is nothing to resize; the Loaded handler performs
            // the first load.
            if (!IsLoaded) return;

            var sz = GetImageSize();

            if (Icon == null)
                return;

            // A zero or negative target size cannot be rendered, so it is ignored.
            if (sz.Width <= 0 || sz.Height <= 0)
                return;

            // An image already at the target size needs no reload.
            if (sz.Width == Icon.Width && sz.Height == Icon.Height)
                return;

            var horzResizeFac = 0D;
            var vertResizeFac = 0D;
            if (Icon.Width > 0) {
                horzResizeFac = Icon.Width / sz.Width;
            }


            if (Icon.Height > 0) {
                vertResizeFac = Icon.Height / sz.Height;
            }

            // Changes within 20% in both directions keep the current image. For example, an icon
            // of 100 in a 110 wide area gives 100 / 110 = 0.91, so no reload happens.
            if (horzResizeFac > 0.8 && horzResizeFac < 1.2) {
                if (vertResizeFac > 0.8 && vertResizeFac < 1.2) {
                    return;
                }
            }


            // With Stretch.None the image is shown at its pixel size and would look wrong right
            // away, so it reloads at once. Otherwise the scaled image is kept while the timer
            // delays the reload.
            if (Stretch == Stretch.None) {
                UpdateThumbnail();
            }
            else {
                // Stopping and then starting restarts the 700 ms interval, so a burst of resize
                // events leads to a single reload once resizing pauses.
                m_Timeout.Stop();
                m_Timeout.Start();
            }
        }

        #region Nested type: ContentType

        /// <summary>
        /// Describes if and how the control draws thumbnails
        /// </summary>
        public enum ContentType {
            /// <summary>
            ///  Don't retrieve icons and show 'blank' control when no thumbnail is available
            /// </summary>
            ThumbnailOnly,

            /// <summary>
            /// Retrieve thumbnails if possible otherwise retrieve icon
            /// </summary>
            PreferThumbnail,

            /// <summary>
            /// Retrieve icon
            /// </summary>
            PreferIcon,

            /// <summary>
            /// Guess the correct type - this is the default
            /// </summary>
            Auto
        } ;

        #endregion

        #region Content initialisation

        private ImageSource Icon;

        private ImageRenderer GetThumbnailImageRenderer() {
            if (m_ThumbnailImageRenderer == null) {
                m_ThumbnailImageRenderer = new ThumbnailImageRenderer();
            }

            return m_ThumbnailImageRenderer;
        }

        private ImageRenderer GetIconImageRenderer() {
            if (m_IconImageRenderer == null) {
                m_IconImageRenderer = new IconImageRenderer();
            }

            return m_IconImageRenderer;
        }

        /// <summary>
        /// Computes the pixel size to request. A fixed ImageSize takes precedence over the layout
        /// size. Otherwise a missing side copies the other one: 0 x 48 becomes 48 x 48. Both sides
        /// at zero fall back to InitialThumbnailSize, and anything under 16 becomes 16 x 16, so 10
        /// x 40 becomes 16 x 16.
        /// </summary>
        private Size GetImageSize() {
            if (ImageSize != null) {
                var imgLst = SystemImageList.GetInstance(ImageSize.Value);
                return new Size(imgLst.ImageWidth, imgLst.ImageHeight);
            }

            // The size is truncated to whole pixels, so 47.9 becomes 47.
            var z = new Size((int)ActualWidth, (int)ActualHeight);

            if (z.Height <= 0) {
                z.Height = z.Width;
            }

            if (z.Width <= 0) {
                z.Width = z.Height;
            }

            if (z.IsEmpty || z.Width == 0) {
                return InitialThumbnailSize;
            }

            if (z.Width < 16 || z.Height < 16) {
                z.Height = z.Width = 16;
            }


            return z;
        }


        #endregion

        private ImageRenderer GetImageRenderer()
        {
            switch (UseContentType)
            {
                case ContentType.PreferThumbnail:
                case ContentType.ThumbnailOnly:
                    return GetIconImageRenderer();

                case ContentType.PreferIcon:
                    return GetThumbnailImageRenderer();

                default:
                    Size z = GetImageSize();
                    // In Auto mode the target size is compared with the large system icon size to
                    // choose a renderer.
                    SystemImageList imgList = SystemImageList.GetInstance(SystemImageListSize.LargeIcons);
                    if (z.Width <= imgList.ImageWidth || z.Height <= imgList.ImageHeight)
                    {
                        return GetThumbnailImageRenderer();
                    }

                    return GetIconImageRenderer();
            }
        }

        /// <summary>
        /// Shows the icon of the current location as thumbnail.
        /// </summary>
        private void ShowIcon() {
            // -1 marks the absence of an icon and leads to an early return below.
            int iconIndex = -1;

            if (Location == null || Location.IsInvalid) {
                Thumbnail = null;
            }
            else if (Location.IsFolder) {
                iconIndex = SystemImageList.GetFolderIconNumber(false, SystemImageListSize.SmallIconSize);
            }
            else {
                // Files without an extension get the default file icon. Otherwise the icon is
                // looked up by extension.
                iconIndex = string.IsNullOrEmpty(System.IO.Path.GetExtension(Location.Name)) ? SystemImageList.GetFileDefaultIconNumber() : SystemImageList.GetIndexFromExtension(System.IO.Path.GetExtension(Location.Name));
            }

            if (iconIndex < 0) {
                //file has no associated icon --> create no image 
                Thumbnail = null;
                return;
            }

            Size @is = GetImageSize();
            // The system image list is chosen by the width of the target size.
            IntPtr p = SystemImageList.GetInstance((int)@is.Width).GetIconHandle(iconIndex);

            // With no handle the current thumbnail is left unchanged.
            if (p == IntPtr.Zero) {
                return;
            }

            // The handle is copied into a BitmapSource and then destroyed, because the copy does
            // not need it.
            Thumbnail = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(p, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            Interop2.NativeMethods.DestroyIcon(p);
        }

        /// <summary>
        /// Gets the size of the overlay icon.
        /// </summary>
        /// <returns>The width and height of the overlay.</returns>
        private int GetUseSize() {
            // The overlay is half the image size but at least 16 pixels. For example, 96 gives 48,
            // and 20 gives 16.
            int retVal = 0;
            if (ImageSize != null) {
                retVal = SystemImageList.GetInstance(ImageSize.Value).ImageWidth;
            }
            else {
                retVal = (int)Math.Min(ActualWidth, ActualHeight);
            }

            return Math.Max(retVal / 2, 16);

        }



        /// <summary>
        /// Loading is skipped while the element is not loaded, while a BeginUpdate is pending, or
        /// while it is hidden or collapsed. A later trigger has to start it again.
        /// </summary>
        private void UpdateThumbnail() {
            if (!IsLoaded)
                return;

            if (IsUpdating())
                return;

            if (Visibility != System.Windows.Visibility.Visible)
                return;

            // The old overlay is removed first, so it never shows over a new picture.
            Overlay = null;

            // When there is no image yet, the standard icon is shown at once as a placeholder
            // while the real image loads. ThumbnailOnly skips this and stays blank.
            if (Thumbnail == null && UseContentType != ContentType.ThumbnailOnly)
            {
                ShowIcon();
            }

            // Both continuations run on this scheduler, so they can set dependency properties and
            // raise ThumbnailLoaded on the element's own thread. The scheduler captured on Loaded
            // is preferred; the fallback needs a current synchronization context and throws
            // without one.
            var scheduler = m_TaskScheduler ?? TaskScheduler.FromCurrentSynchronizationContext();

            var renderer = GetImageRenderer();

            var useSize = GetImageSize();
            // A zero size means there is no usable size, so no load is started.
            if (useSize.Width == 0 || useSize.Height == 0)
            {
                return;
            }

            // The item list is passed as task state, so the load works on the Location current at
            // this moment; a later Location change starts a new load instead of altering this one.
            var loadAsyncTask = new Task<ThumbnailHandles>(x =>
            {
                var pidl = (ItemIdList)x;
                var hres = new ThumbnailHandles();

                // Both handles start at zero, so a missing, invalid or failed item yields an empty
                // result and not stale handles.
                hres.SetBitmapHandle(IntPtr.Zero);
                hres.SetIconHandle(IntPtr.Zero);

                // Step 1: Get bitmap
                if (pidl != null && !pidl.IsInvalid)
                {
                    var s = ShellUtilities.ToDrawingSize(GetImageSize());
                    hres.SetBitmapHandle(renderer.GetHBitmap(pidl, s, UseContentType != ContentType.ThumbnailOnly));

                    // Step 2: Get icon
                    if (hres.GetBitmapHandle() != IntPtr.Zero && Overlays)
                    {

                        var iOverlayIndex = SystemImageList.GetIconIndexOfOverlay(pidl);

                        // Only an index above zero counts as an overlay to draw.
                        if (iOverlayIndex > 0)
                        {
                            var imageListInstance = SystemImageList.GetInstance(s.Width);
                            hres.SetIconHandle(imageListInstance.GetIconHandle(iOverlayIndex));
                        }
                    }
                }

                return hres;
            }, Location);

            // If the load throws, the image is cleared, ThumbnailLoaded is still raised so
            // listeners are not left waiting, and the exception is reported.
            loadAsyncTask.ContinueWith(x =>
            {
                Icon = null;
                Thumbnail = Icon;
                OnThumnbailLoaded(new EventArgs());
                ErrorReporter.Report(loadAsyncTask.Exception);

            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, scheduler);

            // This runs only when the load completed without throwing. A zero bitmap handle means
            // nothing could be produced, and the thumbnail is cleared.
            loadAsyncTask.ContinueWith(x =>
            {
                BitmapSource bmsThumb = null;
                var result = x.Result;

                if (result.GetBitmapHandle() != IntPtr.Zero)
                {
                    // The bitmap is copied into a BitmapSource first and only then deleted. The
                    // continuation owns the handles it receives, so deleting before the copy would
                    // read a freed bitmap.
                    Icon = Imaging.CreateBitmapSourceFromHBitmap(result.GetBitmapHandle(), IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    Interop2.NativeMethods.DeleteObject(result.GetBitmapHandle());
                    Thumbnail = Icon;

                    // Overlays is read again here, so a change made while the load was running is
                    // respected.
                    if (Overlays)
                    {
                        if (result.GetIconHandle2() != IntPtr.Zero)
                        {
                            var size = GetUseSize();

                            // The overlay is scaled to the size from GetUseSize, and the icon
                            // handle is destroyed once it has been copied.
                            bmsThumb = Imaging.CreateBitmapSourceFromHIcon(result.GetIconHandle2(), Int32Rect.Empty, BitmapSizeOptions.FromWidthAndHeight(size, size));
                            Interop2.NativeMethods.DestroyIcon(result.GetIconHandle2());
                            Overlay = bmsThumb;
                        }
                    }
                }
                else
                {
                    Thumbnail = null;
                }

                OnThumnbailLoaded(new EventArgs());


            }, CancellationToken.None, TaskContinuationOptions.OnlyOnRanToCompletion, scheduler);

            // The load itself is started on a scheduler other than the continuation scheduler, so
            // the shell calls stay off the thread that sets the properties.
            loadAsyncTask.Start(Cysaren.Threading.UiTaskSchedulers.GetScheduler());
        }

        /// <summary>
        /// Loads the thumbnail of the current location synchronously.
        /// </summary>
        private void RenderThumbnail() {
            if (!IsLoaded)
                return;

            Thumbnail = null;

            if (Location == null || Location.IsInvalid)
                return;

            // This synchronous path requests the layout size directly, without the adjustments
            // from GetImageSize.
            var hbmp = GetImageRenderer().GetHBitmap(Location, new System.Drawing.Size((int)ActualWidth, (int)ActualHeight),
                                                     UseContentType == ContentType.Auto || UseContentType == ContentType.PreferThumbnail);

            if (hbmp == IntPtr.Zero)
                return;

            var s = Imaging.CreateBitmapSourceFromHBitmap(hbmp, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            Icon = s;

            if (Overlays) {
                var iiconOverlayIndex = SystemImageList.GetIconIndexOfOverlay(Location);
                if (iiconOverlayIndex > 0) {
                    var iiconOverlayPtr = SystemImageList.GetInstance((int)ActualWidth).GetIconHandle(iiconOverlayIndex);

                    if (iiconOverlayPtr != IntPtr.Zero) {
                        var ss = Imaging.CreateBitmapSourceFromHIcon(iiconOverlayPtr, Int32Rect.Empty,
                                                                     BitmapSizeOptions.FromEmptyOptions());
                        Icon = MergeOverlay(s, ss);
                        Interop2.NativeMethods.DeleteObject(iiconOverlayPtr);
                    }
                }
            }

            Thumbnail = Icon;
            Interop2.NativeMethods.DeleteObject(hbmp);
        }


        /// <summary>
        /// Draws the overlay at 70% opacity over the bottom-left corner of the picture. The result
        /// has the picture's size in device-independent units, rendered at 96 DPI.
        /// </summary>
        private BitmapSource MergeOverlay(ImageSource foto, ImageSource arrow) {
            var target = new RenderTargetBitmap(
                (int)foto.Width,
                (int)foto.Height,
                96,
                96,
                PixelFormats.Pbgra32);

            var visual = new DrawingVisual();
            using (var drawingContext = visual.RenderOpen()) {
                drawingContext.DrawImage(foto, new Rect(0, 0, foto.Width, foto.Height));

                drawingContext.PushOpacity(0.7);
                drawingContext.DrawImage(
                    arrow,
                    new Rect(
                        0,
                        foto.Height - arrow.Height,
                        arrow.Width,
                        arrow.Height));

                drawingContext.Close();
            }
            target.Render(visual);
            return target;
        }

        /// <summary>
        /// Updates the thumbnail.
        /// </summary>
        public void Refresh() {
            // Refresh goes through the same delay as resizing, so repeated calls collapse into a
            // single reload.
            m_Timeout.Stop();
            m_Timeout.Start();
        }


        #region IShellControlConnectorTarget

        /// <summary>
        /// Changes current folder to the folder located by p_ItemIdList.
        /// </summary>
        /// <param name="p_ItemIdList">The p_ItemIdList.</param>
        public void FolderChanged(ItemIdList p_ItemIdList) {
            Location = p_ItemIdList;
        }

        /// <summary>
        /// Changes selected file
        /// </summary>
        /// <param name="p_ItemIdList">The p_ItemIdList.</param>
        public void SelectedFileChange(ItemIdList p_ItemIdList) {
            Location = p_ItemIdList;
        }

        #endregion

        #region IShellSupportsBeginEndUpdate Members

        /// <summary>
        /// Calls nest as a counter: updates stay suspended until every BeginUpdate has a matching
        /// EndUpdate. EndUpdate does not reload by itself.
        /// </summary>
        private int m_iUpdating;


        /// <summary>
        /// This call sets the outer state to updating.
        /// No notification is thrown so far.
        /// </summary>
        public void BeginUpdate() {
            m_iUpdating++;
        }

        /// <summary>
        /// This call resets the outer state to non updating.
        /// No notification is thrown so far.
        /// </summary>
        public void EndUpdate() {
            m_iUpdating--;
        }

        /// <summary>
        /// This calls asks for the current state
        /// </summary>
        /// <returns></returns>
        public bool IsUpdating() {
            return m_iUpdating > 0;
        }
        #endregion

        /// <summary>
        /// Carries the native bitmap and overlay icon handles from the background load to the
        /// continuation. Zero means no handle. Whoever receives a non-zero handle must free it.
        /// </summary>
        private struct ThumbnailHandles
        {
            private IntPtr m_Bitmap;
            private IntPtr m_Icon;

            public IntPtr GetBitmapHandle()
            {
                return m_Bitmap;
            }

            public void SetBitmapHandle(IntPtr value)
            {
                m_Bitmap = value;
            }

            public IntPtr GetIconHandle2()
            {
                return m_Icon;
            }

            public void SetIconHandle(IntPtr value)
            {
                m_Icon = value;
            }
        }

        private IShellControlConnector m_ShellControlConnector;

        private Image PART_Thumb;
        private Image PART_Overlay;

        private Size m_initialThumbnailSize;
    }
}
