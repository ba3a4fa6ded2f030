/*
 * Keeps a drop-down list of shell locations in step with a current Location and lets the user pick
 * or type one. FullRefresh builds the item list, either from an
 * ObservableCollection<ICysarenItemIdList> ItemsSource or from a fixed Desktop/Computer hierarchy
 * shaped by ShowOptions, and then calls RefreshAsCurrentFolder. RefreshAsCurrentFolder inserts the
 * missing ancestors of Location below their nearest listed parent, selects that entry in the
 * template's inner combo box and reports the path to any connector. A selection in the inner combo
 * box, a SelectedItem change, a connector call or a direct assignment all set Location, and
 * OnPropertyChanged turns that into a refresh. A shared progress counter suppresses this feedback
 * while the control changes its own selection and items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Cysaren.Shell.WPF.Controls {
    /// <summary>
    /// A shell combobox control, showing the current directory/location of the file system.
    /// </summary>
    [TemplatePart(Name = "PART_Combo", Type = typeof(ComboBox))]
    [StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(ComboBoxItem))]
    [ToolboxBitmap(typeof(ShellComboBox))]
    public class ShellComboBox : ComboBox, IShellControlConnectorTarget {
        /// <summary>
        /// Template part names; OnApplyTemplate looks the parts up with the same string literals,
        /// so both must match the names used in the control template.
        /// </summary>
        internal const string EditorPartName = "PART_Editor";
        internal const string ComboPartName = "PART_Combo";

        /// <summary>
        /// Horizontal indent added per hierarchy level, so the Desktop entry sits at 0, Computer at
        /// 20 and its drives at 40.
        /// </summary>
        internal const double IndentStep = 20;

        /// <summary>
        /// Inner combo box found in the template under PART_Combo; it shows the items list and
        /// raises the selection changes that drive Location.
        /// </summary>
        ComboBox comboBox;
        ShellAutoCompleteTextBox editor;

        /// <summary>
        /// Rows currently shown; FullRefresh replaces this collection and RefreshAsCurrentFolder
        /// inserts into and removes from it in place.
        /// </summary>
        ObservableCollection<ShellComboBoxItem> items;
        Dictionary<ItemIdList, object> additionalValues;

        ShowOption showOptions;
        ShellChangeNotifier changeNotifier;
        IShellControlConnector connector;
        /// <summary>
        /// Set when DetachEvents deregisters from the connector, so that AttachEvents registers
        /// again only in that case.
        /// </summary>
        bool connectorDetached;

        /// <summary>
        /// Nesting depth of BeginProgress/EndProgress pairs; while it is above zero, property and
        /// selection changes do not start another refresh.
        /// </summary>
        int progress;

        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="Location"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LocationProperty = DependencyProperty.Register("Location", typeof(ItemIdList), typeof(ShellComboBox), new PropertyMetadata(ItemIdList.EmptyIdList));

        /// <summary>
        /// Identifies the <see cref="AutomaticRefresh"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AutomaticRefreshProperty = DependencyProperty.Register("AutomaticRefresh", typeof(bool), typeof(ShellComboBox), new PropertyMetadata(true));

        #endregion Dependency properties

        /// <summary>
        /// Initializes the static members of the <see cref="ShellComboBox"/> control.
        /// </summary>
        static ShellComboBox() {
            // Points the default style key at this type so the theme supplies a template that
            // contains PART_Combo and PART_Editor.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellComboBox), new FrameworkPropertyMetadata(typeof(ShellComboBox)));
        }

        #region Properties

        /// <summary>
        /// Gets the current version of ShellBrowserWPF.
        /// </summary>
        [Description("The current version of ShellBrowser Components WPF.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("ShellBrowser")]
        public string Version => ControlHelpers.GetVersion(this);

        /// <summary>
        /// Gets or sets the location of the file/shell item to be displayed.
        /// </summary>
        [Description("The location of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        [TypeConverter(typeof(ItemIdListConverter))]
        public ItemIdList Location {
            get { return (ItemIdList)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        /// <summary>
        /// Gets or sets the full pathname of the file/shell item to be displayed.
        /// </summary>
        [Description("Gets or sets the full pathname of the file/shell item to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public string Path {
            // When Location is null the path is returned as an empty string rather than null.
            get { return Location == null ? string.Empty : Location.DisplayPath; }
            // Assigning a path parses it into an ID list and goes through the Location setter, so
            // it triggers the same refresh as setting Location.
            set { Location = ItemIdList.Parse(value); }
        }

        /// <summary>
        /// Gets or sets the special folder to be displayed.
        /// </summary>
        [Description("Gets or sets the special folder to be displayed.")]
        [Category("ShellBrowser")]
        [Browsable(false)]
        public ShellFolder SpecialFolder {
            // A null Location reports ShellItem.
            get { return Location == null ? ShellFolder.ShellItem : Location.SpecialFolder; }
            set {
                // None, FileSystem and ShellItem do not identify one fixed folder, so assigning
                // them is ignored and Location keeps its current value.
                if (value != ShellFolder.None && value != ShellFolder.FileSystem && value != ShellFolder.ShellItem) {
                    Location = new ItemIdList(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value describing the options for displaying items within the control.
        /// </summary>
        [Browsable(false)]
        public ShowOption ShowOptions {
            get { return showOptions; }
            // Read by the next FullRefresh only; changing the options does not rebuild the list by
            // itself.
            set { showOptions = value; }
        }

        /// <summary>
        /// Returns a Dictionary containing additional values.
        /// </summary>
        /// <remarks>This property is meant for internal use.</remarks>
        [Browsable(false)]
        public Dictionary<ItemIdList, object> AdditionalValues {
            get { return additionalValues; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether ShellBrowserWPF should automatically refresh in case of a file change on the system.
        /// </summary>
        /// <value><see langword="true"/> if ShellBrowserWPF should automatically refresh in case of a file change on the system; otherwise, <see langword="false"/>.</value>
        /// <remarks>Disabling this property will dramatically increase performance in applications which are
        /// processing many items.</remarks>
        [Description("Receives notifications about changes in the shell and performs refreshes automatically.")]
        [Category("ShellBrowser")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AutomaticRefresh {
            get { return (bool)GetValue(AutomaticRefreshProperty); }
            set { SetValue(AutomaticRefreshProperty, value); }
        }

        /// <summary>
        /// Gets or sets a reference to a <see cref="IShellControlConnector"/> connecting the control to other controls.
        /// </summary>
        public IShellControlConnector ShellControlConnector {
            get { return connector; }
            set {
                // The previous connector is deregistered before the new one is registered, so the
                // control is never registered with two connectors at once; assigning null only
                // deregisters.
                IShellControlConnector lIShellControlConnector = connector;
                if (lIShellControlConnector != null) {
                    connector.DeregisterShellControl(this);
                }
                connector = value;
                if (connector != null) {
                    connector.RegisterShellControl(this);
                }
            }
        }

        #endregion Properties

        #region Event handler

        /// <summary>
        /// Undoes what AttachEvents set up: leaves the connector, stops listening to the item
        /// source and disposes any change notifier.
        /// </summary>
        void DetachEvents(object d, RoutedEventArgs e) {
            if (ShellControlConnector != null) {
                ShellControlConnector.DeregisterShellControl(this);
                // Remembered so that AttachEvents re-registers with the same connector.
                connectorDetached = true;
            }
            if (ItemsSource is ObservableCollection<ICysarenItemIdList>) {
                ((ObservableCollection<ICysarenItemIdList>)ItemsSource).CollectionChanged -= OnItemsSourceCollectionChanged;
            }
            FinalizeShellNotifier(false);
        }

        /// <summary>
        /// Re-registers with the connector if DetachEvents left it, rebuilds the list, listens to
        /// an observable item source again and creates the change notifier only when
        /// AutomaticRefresh is true.
        /// </summary>
        void AttachEvents(object d, RoutedEventArgs e) {
            if (connectorDetached && ShellControlConnector != null) {
                ShellControlConnector.RegisterShellControl(this);
            }
            connectorDetached = false;
            FullRefresh();
            if (ItemsSource is ObservableCollection<ICysarenItemIdList>) {
                ((ObservableCollection<ICysarenItemIdList>)ItemsSource).CollectionChanged += OnItemsSourceCollectionChanged;
            }
            FinalizeShellNotifier(AutomaticRefresh);
        }

        void ListChanged(object p_ClassObject, EventArgs p_EventArgs) {
            FinalizeShellNotifier(false);
        }

        #region Change notification

        /// <summary>
        /// With true, creates and enables a notifier only if none exists, so repeated calls do not
        /// stack notifiers; with false, unhooks, disables and disposes the current one and clears
        /// the field.
        /// </summary>
        void FinalizeShellNotifier(bool p_NotificationsEnabled) {
            if (p_NotificationsEnabled) {
                if (changeNotifier == null) {
                    changeNotifier = new ShellChangeNotifier();
                    // Only drive and media arrival or removal and directory updates are delivered;
                    // OnHandleChangeNotify filters the directory updates further.
                    changeNotifier.EventFilter = NotificationEvents.MediaInserted | NotificationEvents.MediaRemoved | NotificationEvents.DriveRemoved | NotificationEvents.DriveAdd | NotificationEvents.UpdateDir;
                    changeNotifier.ChangePIDL += new EventHandler<ChangeNotificationPidlEventArgs>(OnHandleChangeNotify);
                    changeNotifier.Recursive = true;
                    // Watches recursively from Computer, so a drive change anywhere under it
                    // reaches this control.
                    changeNotifier.ItemIdList = new ItemIdList(ShellFolder.MyComputer);
                    changeNotifier.Enabled = true;
                }
            } else {
                if (changeNotifier != null) {
                    changeNotifier.ChangePIDL -= OnHandleChangeNotify;
                    changeNotifier.Enabled = false;
                    changeNotifier.Dispose();
                    changeNotifier = null;
                }
            }
        }

        /// <summary>
        /// Directory updates rebuild the list only when they concern Computer itself; every media
        /// and drive event that passes the filter causes a FullRefresh.
        /// </summary>
        void OnHandleChangeNotify(object p_ClassObject, ChangeNotificationPidlEventArgs p_EventArgs) {
            if (p_EventArgs.Event == NotificationEvents.UpdateDir && p_EventArgs.Pidl1.SpecialFolder != ShellFolder.MyComputer) {
                return;
            }
            FullRefresh();
        }

        #endregion Change notification

        /// <summary>
        /// Any add, remove, move or reset in the bound collection rebuilds the whole list rather
        /// than patching single rows.
        /// </summary>
        void OnItemsSourceCollectionChanged(object p_ClassObject, NotifyCollectionChangedEventArgs p_EventArgs) {
            FullRefresh();
        }

        /// <summary>
        /// Handlers are removed from the previous template parts before new ones are looked up, so
        /// applying a template again does not attach them twice.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            if (comboBox != null) {
                comboBox.SelectionChanged -= OnComboBoxSelectionChanged;
                comboBox.DropDownClosed -= OnDropDownClosed;
            }
            comboBox = Template.FindName("PART_Combo", this) as ComboBox;
            if (comboBox != null) {
                comboBox.SelectionChanged += OnComboBoxSelectionChanged;
                comboBox.DropDownClosed += OnDropDownClosed;
            }

            if (editor != null) {
                editor.PreviewKeyUp -= OnTextboxKeyUp;
            }
            editor = Template.FindName("PART_Editor", this) as ShellAutoCompleteTextBox;
            if (editor != null) {
                editor.PreviewKeyUp += OnTextboxKeyUp;
            }
        }

        /// <summary>
        /// Moves keyboard focus back to the text editor once the list closes, so typing can
        /// continue.
        /// </summary>
        void OnDropDownClosed(object p_ClassObject, EventArgs p_EventArgs) {
            if (editor != null) {
                editor.FocusEditor();
            }
        }

        /// <summary>
        /// While Alt is held WPF reports Key.System and puts the real key in SystemKey, so this
        /// matches Alt+Down and opens the list, as in a standard combo box.
        /// </summary>
        void OnTextboxKeyUp(object p_ClassObject, KeyEventArgs p_EventArgs) {
            if (p_EventArgs.Key == Key.System) {
                if (p_EventArgs.SystemKey == Key.Down) {
                    if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) {
                        if (comboBox != null) {
                            comboBox.IsDropDownOpen = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while a refresh runs, because RefreshAsCurrentFolder itself sets SelectedItem
        /// and that must not feed back into Location.
        /// </summary>
        void OnComboBoxSelectionChanged(object p_ClassObject, SelectionChangedEventArgs p_EventArgs) {
            if (IsInProgress()) {
                return;
            }

            if (p_EventArgs.AddedItems.Count >= 1) {
                // Only the first added item counts; its ID list becomes the new Location, which
                // triggers RefreshAsCurrentFolder through OnPropertyChanged.
                Location = (ItemIdList)((ShellComboBoxItem)p_EventArgs.AddedItems[0]).ItemIdList;
            } else {
                // An empty selection clears Location; OnPropertyChanged ignores a null Location,
                // so nothing is refreshed.
                Location = null;
            }
        }

        bool HasItemsSource() {
            return ItemsSource != null;
        }

        #endregion Event handler

        #region Property changed

        /// <summary>
        /// Reacts only once the control is loaded and no refresh is running; changes before loading
        /// are picked up by the refresh that runs later.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);

            if (!IsLoaded || IsInProgress()) {
                return;
            }

            if (e.Property == LocationProperty) {
                // Null or an unchanged location (CompareTo returns 0) causes no refresh; the null
                // check on OldValue lets the first real location through.
                if (Location == null || (e.OldValue != null && Location.CompareTo(e.OldValue) == 0)) {
                    return;
                }
                RefreshAsCurrentFolder();
            } else if (e.Property == System.Windows.Controls.Primitives.Selector.SelectedItemProperty) {
                // The new selected item is read as an ItemIdList and copied into Location unless
                // it already equals the current one, which would otherwise cause a needless
                // refresh.
                ItemIdList lItemIdListProperty = (ItemIdList)e.NewValue;
                if (Location != null && Location.CompareTo(lItemIdListProperty) == 0) {
                    return;
                }
                Location = lItemIdListProperty;
            } else if (e.Property == System.Windows.Controls.ItemsControl.ItemsSourceProperty) {
                // Moves the CollectionChanged subscription from the old observable source to the
                // new one before rebuilding; sources of any other type are not watched.
                ObservableCollection<ICysarenItemIdList> lObservableCollection2 = e.OldValue as ObservableCollection<ICysarenItemIdList>;
                if (lObservableCollection2 != null) {
                    lObservableCollection2.CollectionChanged -= OnItemsSourceCollectionChanged;
                }
                ObservableCollection<ICysarenItemIdList> lObservableCollection1 = this.ItemsSource as ObservableCollection<ICysarenItemIdList>;
                if (lObservableCollection1 != null) {
                    lObservableCollection1.CollectionChanged += OnItemsSourceCollectionChanged;
                }
                FullRefresh();
            } else if (e.Property == ShellComboBox.AutomaticRefreshProperty) {
                // Only toggles an existing notifier; when none exists, switching AutomaticRefresh
                // on does not create one here.
                if (changeNotifier != null) {
                    changeNotifier.Enabled = ((bool)e.NewValue);
                }
            }
        }
        #endregion Property changed

        #region Progress

        /// <summary>
        /// Calls nest: FullRefresh raises the counter to 1, and only when every Begin has a
        /// matching End does IsInProgress return false again.
        /// </summary>
        void BeginProgress() {
            this.progress++;
        }

        void EndProgress() {
            this.progress--;
        }

        bool IsInProgress() {
            return this.progress > 0;
        }

        #endregion Progress

        #region Internal refresh

        /// <summary>
        /// Returns the listed entry that equals the requested ID list. Otherwise it returns null
        /// and, through rParentItemIdList, the longest listed ancestor. For a four-part list it
        /// tries the prefixes of 3, 2 and then 1 parts. If no ancestor is listed, or the list has
        /// one part or none, the out value is left untouched.
        /// </summary>
        ItemIdList FindItemIdList(ItemIdList p_ItemIdList, ref ItemIdList rParentItemIdList) {
            if (items == null) {
                return null;
            }
            int lIndex = items.ToList().FindIndex(p_Element => p_Element.ItemIdList.Equals(p_ItemIdList));
            if (lIndex >= 0) {
                return (ItemIdList)items[lIndex].ItemIdList;
            }

            // Shorter prefixes are tried from the longest down, so the deepest listed ancestor
            // wins; the full list was already checked just above.
            for (int lParts = p_ItemIdList.Count - 1; lParts >= 1; lParts--) {
                ItemIdList lParentItemIdList = p_ItemIdList.GetPart(0, lParts);
                lIndex = items.ToList().FindIndex(p_Element => p_Element.ItemIdList.Equals(lParentItemIdList));
                if (lIndex >= 0) {
                    break;
                }
            }
            if (lIndex < 0) {
                return null;
            }
            rParentItemIdList = (ItemIdList)items[lIndex].ItemIdList;
            return null;
        }

        /// <summary>
        /// Inserts the part of p_ItemIdList below p_FirstItemIdList directly after that parent's
        /// row, one level deeper per part. Example: a four-part location whose two-part parent sits
        /// at index 3 with indent 40 gets its three-part prefix at index 4 with indent 60 and the
        /// full list at index 5 with indent 80.
        /// </summary>
        void InsertItemIdLists(ItemIdList p_ItemIdList, ItemIdList p_FirstItemIdList) {
            double lIdentation;
            ItemIdList lFirstItemIdList = p_FirstItemIdList;
            if (lFirstItemIdList == null) {
                return;
            }
            int lIndex = items.ToList().FindIndex(p_Element => p_Element.ItemIdList.Equals(lFirstItemIdList));
            // A parent that is not in the list starts the inserted rows at one step of indent and
            // at the top, because lIndex stays -1 and the first insert goes to index 0.
            if (lIndex == -1) {
                lIdentation = IndentStep;
            } else {
                lIdentation = items[lIndex].Identation + IndentStep;
            }
            int lPart = p_ItemIdList.Count - 1;
            // Walks down from the longest proper prefix until it reaches the one equal to the
            // parent; without a match nothing is inserted.
            while (lPart >= 0 && !lFirstItemIdList.Equals(p_ItemIdList.GetPart(0, lPart))) {
                lPart--;
            }
            if (lPart == -1) {
                return;
            }
            lPart++;
            do {
                ItemIdList lInsertedItemIdList = p_ItemIdList.GetPart(0, lPart);
                items.Insert(lIndex = lIndex + 1, new ShellComboBoxItem(lInsertedItemIdList, lIdentation));
                lIdentation += IndentStep;
                lPart++;
            } while (lPart <= p_ItemIdList.Count);
        }

        /// <summary>
        /// Does nothing until FullRefresh has built the items list or while Location is null or
        /// invalid.
        /// </summary>
        void RefreshAsCurrentFolder() {
            if (Location == null || Location.IsInvalid) {
                return;
            }
            if (items != null) {
                BeginProgress();
                try {
                    // Removes every row whose GetChecked() returns true before inserting new
                    // ancestors; walking backwards keeps RemoveAt from shifting rows that have not
                    // been checked yet.
                    for (int lIndex = items.Count - 1; lIndex >= 0; lIndex--) {
                        if (items[lIndex].GetChecked()) {
                            items.RemoveAt(lIndex);
                        }
                    }

                    ItemIdList lCurParentItemIdList = null;
                    ItemIdList lCurItemIdList = FindItemIdList(Location, ref lCurParentItemIdList);
                    // The location is not listed, so its missing ancestors are inserted below the
                    // nearest listed parent and the location itself is selected afterwards.
                    if (lCurItemIdList == null) {
                        InsertItemIdLists(Location, lCurParentItemIdList);
                        lCurItemIdList = this.Location;
                    }

                    ShellComboBoxItem lCurShellComboBoxItem = items.ToList().Find(p_Element => p_Element.ItemIdList.Equals(lCurItemIdList));
                    if (comboBox != null) {
                        if (lCurShellComboBoxItem != null) {
                            // Setting SelectedItem raises SelectionChanged, which is ignored
                            // because the progress counter is above zero here.
                            comboBox.SelectedItem = lCurShellComboBoxItem;
                        }
                    }
                    if (this.connector != null) {
                        // The connector is told the new path after the list and selection are up
                        // to date; a FolderChanged call it makes in return sets Location but does
                        // not trigger a second refresh while this one runs.
                        connector.PathChanged(this, this.Location);
                    }
                } finally {
                    EndProgress();
                }
            }
        }

        #endregion Internal refresh
        #region Refresh
        /// <summary>
        /// Refreshes the control and repopulates it.
        /// </summary>
        public void FullRefresh() {
            ItemIdList lItemIdList;
            bool lShowDocuments, lShowDrives;

            // The counter stays raised while the collection is rebuilt and assigned, so the
            // selection changes this causes do not reach Location.
            BeginProgress();
            try {
                // Only an ObservableCollection<ICysarenItemIdList> is used as the item source. Any
                // other ItemsSource falls through to the built-in shell hierarchy.
                if (HasItemsSource() && this.ItemsSource is ObservableCollection<ICysarenItemIdList>) {
                    // A new collection is built each time instead of clearing the old one, and all
                    // rows from the bound source get indent 0.
                    items = new ObservableCollection<ShellComboBoxItem>();
                    foreach (ICysarenItemIdList lItemIdList1 in this.ItemsSource) {
                        items.Add(new ShellComboBoxItem(lItemIdList1, 0, false));
                    }
                } else {
                    items = new ObservableCollection<ShellComboBoxItem>();
                    lItemIdList = new ItemIdList(ShellFolder.Desktop);
                    items.Add(new ShellComboBoxItem(lItemIdList, 0, false));
                    // Drives and Documents use HasFlag while the later options test the bit with a
                    // mask; for single-bit flags both give the same answer.
                    lShowDocuments = ShowOptions.HasFlag(ShowOption.Documents);
                    lShowDrives = ShowOptions.HasFlag(ShowOption.Drives);
                    lItemIdList = new ItemIdList(ShellFolder.MyComputer);
                    // Computer always appears one level below Desktop, even when no option flags
                    // are set.
                    items.Add(new ShellComboBoxItem(lItemIdList, IndentStep, false));

                    if (lShowDrives) {
                        // The children of Computer are listed, sorted, and placed one level below
                        // it.
                        CysarenItemIdListCollection lItemIdLists = new CysarenItemIdListCollection(lItemIdList);
                        lItemIdLists.Sort();
                        foreach (ItemIdList lItemIdList1 in lItemIdLists) {
                            items.Add(new ShellComboBoxItem(lItemIdList1, IndentStep * 2, false));
                        }
                    }

                    if (lShowDocuments) {
                        // On Windows 10 or later, Documents gets its own row only when drives are
                        // not shown.
                        if (!OSVersion.IsWindows10OrLater || !lShowDrives) {
                            lItemIdList = new ItemIdList(ShellFolder.MyDocuments);
                            items.Add(new ShellComboBoxItem(lItemIdList, IndentStep, false));
                        }
                    }
                    if ((ShowOptions & ShowOption.Network) > 0) {
                        lItemIdList = new ItemIdList(ShellFolder.NetworkPlaces);
                        items.Add(new ShellComboBoxItem(lItemIdList, IndentStep, false));
                    }
                    if ((ShowOptions & ShowOption.RecycleBin) > 0) {
                        lItemIdList = new ItemIdList(ShellFolder.RecycleBin);
                        items.Add(new ShellComboBoxItem(lItemIdList, IndentStep, false));
                    }

                    if ((ShowOptions & ShowOption.DesktopContent) > 0) {
                        ItemIdList lItemIdList1 = new ItemIdList(ShellFolder.Desktop);
                        // Only desktop children that are file-system folders are added, each at
                        // the same level as Computer.
                        foreach (ItemIdList lItemIdList2 in new CysarenItemIdListCollection(lItemIdList1, null, true, p_ShellBase => p_ShellBase.SpecialObject == ShellFolder.FileSystem && p_ShellBase.IsFolder)) {
                            items.Add(new ShellComboBoxItem(lItemIdList2, IndentStep, false));
                        }
                    }
                }

                if (comboBox != null) {
                    // Without the template part the rebuilt list is kept in items but not shown.
                    this.comboBox.ItemsSource = items;
                }
            } finally {
                // The counter is lowered before RefreshAsCurrentFolder runs, so the current
                // Location is reselected even when the rebuild throws.
                EndProgress();
                RefreshAsCurrentFolder();
            }
        }
        #endregion Refresh

        #region IShellControlConnectorTarget Members

        /// <summary>
        /// Updates the control's location.
        /// </summary>
        /// <param name="p_ItemIdList">The item to show.</param>
        public void FolderChanged(ItemIdList p_ItemIdList) {
            // Goes through the Location setter, so the usual OnPropertyChanged checks decide
            // whether a refresh happens.
            Location = p_ItemIdList;
        }

        /// <summary>
        /// Notifies the control about a selected file.
        /// </summary>
        /// <param name="p_ItemIdList">The selected file.</param>
        public void SelectedFileChange(ItemIdList p_ItemIdList) {
        }

        #endregion IShellControlConnectorTarget Members
        /// <summary>
        /// Lets the user choose the content to be shown in <see cref="ShellComboBox"/> instances.
        /// </summary>
        [Flags()]
        public enum ShowOption {
            /// <summary>
            /// Indicates that the desktop content should be shown.
            /// </summary>
            DesktopContent = 1,

            /// <summary>
            /// Indicates that the drives should be shown.
            /// </summary>
            Drives = 2,

            /// <summary>
            /// Indicates that the documents should be shown.
            /// </summary>
            Documents = 4,

            /// <summary>
            /// Indicates that the network should be shown.
            /// </summary>
            Network = 8,

            /// <summary>
            /// Indicates that the Recycle Bin should be shown.
            /// </summary>
            RecycleBin = 16
        }
    }
}
