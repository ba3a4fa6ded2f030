using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ShellMenu = Cysaren.Shell.WPF.Controls.ShellContextMenuProvider;

namespace Cysaren.Shell.WPF.Controls
{
    /// <summary>
    /// Menu for showing Shell Items and custom menu-items.
    /// </summary>
    [ToolboxBitmap(typeof(ShellContextMenu))]
    public class ShellContextMenu : ContextMenu
    {
        /// <summary>
        /// Identifies the ShellItems dependency property.
        /// </summary>
        public static readonly DependencyProperty ShellItemsProperty;

        /// <summary>
        /// Identifies the ShellItem dependency property.
        /// </summary>
        public static readonly DependencyProperty ShellItemProperty;

        /// <summary>
        /// ShellItem defaults to the empty id list rather than null, so ResolvedShellItems checks
        /// IsInvalid as well as null.
        /// </summary>
        static ShellContextMenu()
        {
            ShellItemsProperty = DependencyProperty.Register("ShellItems", typeof(CysarenItemIdListCollection), typeof(ShellContextMenu), new PropertyMetadata(null));
            ShellItemProperty = DependencyProperty.Register("ShellItem", typeof(ItemIdList), typeof(ShellContextMenu), new PropertyMetadata(ItemIdList.EmptyIdList));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellContextMenu), new FrameworkPropertyMetadata(typeof(ShellContextMenu)));
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Cysaren.Shell.WPF.Controls.ShellContextMenu"/> class.
        /// </summary>
        public ShellContextMenu()
        {
            LicenseGuard<ShellLicenseChecker>.GetInstance().CheckLicense();
        }

        private FrameworkElement mCurrentPlacementTarget;
        private bool mShowShellContextMenuOnTop;

        /// <summary>
        /// Shows the custom context menu or the shell context menu on top.
        /// </summary>
        /// <value>
        /// <c>True</c> if the shell context menu should be on top; otherwise, <c>false</c>.
        /// </value>
        public bool ShowShellContextMenuOnTop
        {
            get
            {
                return this.mShowShellContextMenuOnTop;
            }
            set
            {
                this.mShowShellContextMenuOnTop = value;
            }
        }

        /// <summary>
        /// Gets the current version of ShellBrowser .NET Components.
        /// </summary>
        /// <value>
        /// A <see cref="System.String"/> representing the version.
        /// </value>
        [Description("The current version of ShellBrowser Components WPF.")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("ShellBrowser")]
        public string Version
        {
            get
            {
                return ControlHelpers.GetVersion(this);
            }
        }

        /// <summary>
        /// Gets or sets the Shell Items for displaying a Shell context menu.
        /// </summary>
        /// <value>
        /// A <see cref="CysarenItemIdListCollection"/> representing one or more depending items.
        /// </value>
        public CysarenItemIdListCollection ShellItems
        {
            get
            {
                return (CysarenItemIdListCollection)this.GetValue(ShellItemsProperty);
            }
            set
            {
                this.SetValue(ShellItemsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the Shell Items for displaying a Shell context menu.
        /// </summary>
        /// <value>
        /// A <see cref="ItemIdList"/> representing one depending item.
        /// </value>
        public ItemIdList ShellItem
        {
            get
            {
                return (ItemIdList)this.GetValue(ShellItemProperty);
            }
            set
            {
                this.SetValue(ShellItemProperty, value);
            }
        }


        /// <summary>
        /// Evaluates the <see cref="ShellItems"/> dependency property but also the <see cref="FrameworkElement.DataContext"/> property.
        /// </summary>
        /// <value>
        /// A <see cref="CysarenItemIdListCollection"/> representing evaluated dependency items.
        /// </value>
        private CysarenItemIdListCollection ResolvedShellItems
        {
            get
            {
                // Always returns a fresh collection; callers get an empty one, never null, when
                // nothing resolves.
                CysarenItemIdListCollection items = new CysarenItemIdListCollection(false);

                // Priority: a non-empty ShellItems, then a valid ShellItem, then an ElementName
                // binding resolved by hand.
                if (this.ShellItems != null && this.ShellItems.Count > 0)
                {
                    items.AddRange(this.ShellItems);
                    return items;
                }

                if (this.ShellItem != null)
                {
                    if (!this.ShellItem.IsInvalid)
                    {
                        items.Add(this.ShellItem);
                        return items;
                    }
                }

                // When the menu is not in the visual tree its bindings cannot use ElementName, so
                // the source element is looked up manually below.
                var b = this.GetBindingExpression(ShellItemProperty);
                if (b == null)
                {
                    b = this.GetBindingExpression(ShellItemsProperty);
                }
                if (b != null)
                {
                    //Check the correct ElementName and Path
                    var binding = b.ParentBinding;
                    // Only ElementName bindings with a path are handled; anything else yields an
                    // empty result.
                    if (binding.ElementName == null)
                    {
                        return items;
                    }
                    if (binding.Path == null)
                    {
                        return items;
                    }
                    if (binding.Path.Path == null)
                    {
                        return items;
                    }

                    //Find the right FrameworkElement
                    DependencyObject ahead = this.PlacementTarget;
                    if (ahead == null)
                    {
                        ahead = this.mCurrentPlacementTarget;
                    }

                    // Climbs the visual tree from the placement target until an element with the
                    // binding's ElementName is found.
                    while ((ahead != null && !(ahead is FrameworkElement && ((FrameworkElement)ahead).Name.Equals(binding.ElementName))))
                    {
                        ahead = VisualTreeHelper.GetParent(ahead);
                    }

                    if (ahead == null)
                    {
                        return items;
                    }

                    //Found the right element, now use its BindingOperation to evaluate and execute the binding.
                    var be = new BindingEvaluator(new Binding(binding.Path.Path));

                    object value = null;

                    try
                    {
                        value = be.Evaluate<ItemIdList>(ahead);
                    }
                    catch (SystemException ex)
                    {
                        // Cast and conversion failures are retried as object so collections can be
                        // handled below; other system exceptions are rethrown.
                        if (!(ex is System.InvalidCastException || ex is System.NotSupportedException))
                        {
                            throw ex;
                        }
                        value = be.Evaluate<object>(ahead);
                    }

                    if (value == null)
                    {
                        return items;
                    }

                    if (value is ItemIdList)
                    {
                        // An invalid single item falls through to the collection checks and ends
                        // with an empty result.
                        if (!((ItemIdList)value).IsInvalid)
                        {
                            items.Add((ItemIdList)value);
                            return items;
                        }
                    }

                    if (value is CysarenItemIdListCollection)
                    {
                        items.AddRange(((CysarenItemIdListCollection)value));
                        return items;
                    }
                    else
                        if (value is System.Collections.Generic.IEnumerable<ItemIdList>)
                        {
                            items.AddRange(((System.Collections.Generic.IEnumerable<ItemIdList>)value));
                            return items;
                        }
                        else
                            if (value is IEnumerable)
                            {
                                try
                                {
                                    // Cast is lazy, so a non-ItemIdList element fails partway and
                                    // can leave the earlier elements added.
                                    items.AddRange(((System.Collections.IEnumerable)value).Cast<ItemIdList>());
                                }
                                catch (System.InvalidCastException)
                                {
                                    System.Diagnostics.Trace.WriteLine("Binding could not be resolved.");
                                }
                                return items;
                            }

                    System.Diagnostics.Trace.WriteLine("Binding could not be resolved.");
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("ShellContextMenu: Binding not resolvable. See documentation.");
                }

                return items;
            }
        }

        private void ShowOwnShellMenu(System.Windows.Point pClickedPoint, bool pShowAdvanced)
        {
            CysarenItemIdListCollection items = this.ResolvedShellItems;
            // Nothing resolved means no menu is shown at all, neither shell nor custom entries.
            if (items == null || items.Count <= 0)
            {
                return;
            }

            // This menu serves only as the source of custom entries; the native menu built from it
            // is what the user sees.
            ShellMenu menu = new ShellMenu(items) { CustomMenu = this, ShowShellContextMenuOnTop = this.ShowShellContextMenuOnTop };
            try
            {
                // Holding Shift when opening asks the shell for its extended command set.
                menu.ShowContextMenu((int)pClickedPoint.X,
                    (int)pClickedPoint.Y, pShowAdvanced ? ShellContextMenuOptions.PreferCommands : ShellContextMenuOptions.All);
            }
            catch (Exception ex)
            {
                // Errors from the native menu are reported rather than thrown, since this runs
                // from a delayed dispatcher call.
                global::ErrorReporter.Report(ex, LogLevel.Error);
            }
        }

        /// <summary>
        /// Raises the <see cref="ContextMenu.Opened"/> event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);
            if (e.Handled)
            {
                return;
            }

            // The point is captured now because the delayed action runs after the WPF menu has
            // closed.
            System.Windows.Point point = this.PointToScreen(Mouse.GetPosition(this));
            // The 100 ms delay lets the WPF menu close before the native menu takes over the
            // mouse.
            ControlHelpers.DelayedInvoke(this.Dispatcher, 100, new Action(() => this.ShowOwnShellMenu(point, Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))));
            // The WPF popup itself is never left open; only the native menu is shown.
            IsOpen = false;
        }

        /// <summary>
        /// Called when the value of a dependency property of this menu changes.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == PlacementTargetProperty && e.NewValue != null)
            {
                // Keeps the last non-null target so binding resolution still works after
                // PlacementTarget is reset to null.
                this.mCurrentPlacementTarget = (FrameworkElement)e.NewValue;
            }
        }
    }
}
