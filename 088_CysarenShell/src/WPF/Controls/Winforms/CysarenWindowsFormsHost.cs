using System;
using System.Reflection;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace Cysaren.Shell.WPF.Controls.Winforms
{
    using System.ComponentModel;
    using System.Drawing;

    using WPFWindowsFormsHost = System.Windows.Forms.Integration.WindowsFormsHost;

    /// <summary>
    /// Base class for WindowsFormsHost-based controls
    /// </summary>
    [DesignTimeVisible(false)]
    public class CysarenWindowsFormsHost : WPFWindowsFormsHost
    {
        /// <summary>
        /// Instance of the Windows Forms control being hosted
        /// </summary>
        private System.Windows.Forms.Control _wrappedControl;

        /// <summary>
        /// Get/Set the Wrapped Control
        /// </summary>
        protected System.Windows.Forms.Control WrappedControl
        {
            get
            {
                return _wrappedControl;
            }
            set
            {
                _wrappedControl = value;
            }
        }

        /// <summary>
        /// Returns the Version number of ShellBrowser.NET Components
        /// </summary>
        [Description("The current version of ShellBrowser.NET Components.")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("ShellBrowser")]
        public string Version
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Executes methods that are called after the Control has been initialised
        /// </summary>
        protected virtual void AfterInit()
        {
            // Order matters only in that the menu strip is attached last; font, background and
            // HandleMenuStrip all return early when no control is wrapped.
            ApplyFontSettings();
            ApplyBackround();
            HandleMenuStrip();
        }

        /// <summary>
        /// Applies the WPF-based Font Settings to the inner, Windows Forms Control
        /// </summary>
        protected void ApplyFontSettings()
        {
            if (_wrappedControl == null) return;

            // Starts as Regular; only Italic and exact Bold are mapped, so Oblique or weights like
            // SemiBold fall back to regular.
            FontStyle style = 0;

            // Map FontStyle property
            if (FontStyle == FontStyles.Italic)
            {
                style |= System.Drawing.FontStyle.Italic;
            }

            // Map FontWeight property
            if (FontWeight == FontWeights.Bold)
            {
                style |= System.Drawing.FontStyle.Bold;
            }

            // Create the Windows FontFamily
            var family = new System.Drawing.FontFamily(FontFamily.Source);

            // Apply the Font
            WrappedControl.Font = new Font(family, (float)(FontSize * 72.0 / 96.0), style);
        }

        /// <summary>
        /// Applies the WPF-based Background to the inner, Windows Forms Control
        /// </summary>
        protected void ApplyBackround()
        {
            if (_wrappedControl == null) return;

            // Only type supported is SolidColorBrush - use the Color property.
            if (!(Background is SolidColorBrush)) return;
            var wpfBrushColor = (Background as SolidColorBrush).Color;

            // Map the WPF Color to a Windows Forms Color
            WrappedControl.BackColor = Color.FromArgb(wpfBrushColor.A, wpfBrushColor.R, wpfBrushColor.G,
                wpfBrushColor.B);
        }

        /// <summary>
        /// Converts the WPF ContextMenu (System.Windows.Controls.ContextMenu) to a
        /// ContextMenuStrip (System.Windows.Forms.ContextMenuStrip) for the inner control
        /// </summary>
        private void HandleMenuStrip()
        {
            // An empty or cleared WPF menu leaves any existing strip in place rather than removing
            // it.
            if (ContextMenu == null || ContextMenu.Items.Count <= 0) return;
            if (_wrappedControl == null) return;

            // only create the ContextMenuStrip if the inner control has none yet
            if (WrappedControl.ContextMenuStrip != null) return;
            WrappedControl.ContextMenuStrip = MenuConverter.ToContextMenuStrip(ContextMenu);
        }

        /// <summary>
        /// Override of OnPropertyChanged method
        /// </summary>
        /// <param name="e">Contains information about the property that was changed</param>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // if it's a font-related property we need to reapply the font settings
            if (e.Property == WPFWindowsFormsHost.FontSizeProperty ||
                e.Property == WPFWindowsFormsHost.FontWeightProperty || e.Property == WPFWindowsFormsHost.FontStyleProperty || e.Property == WPFWindowsFormsHost.FontFamilyProperty)
            {
                ApplyFontSettings();
            }
            else if (e.Property == WPFWindowsFormsHost.BackgroundProperty)
            {
                ApplyBackround();
            }
            else if (e.Property == AllowDropProperty)
            {
                // Drop permission is mirrored only on change; a value set before the control is
                // wrapped is not copied over here.
                if (_wrappedControl != null) _wrappedControl.AllowDrop = (bool)e.NewValue;
            }
            else if (e.Property == ContextMenuProperty)
            {
                HandleMenuStrip();
            }
        }

        /// <summary>
        /// Refresh the Control
        /// </summary>
        /// <param name="pLevel">Refresh Level - see <see cref="RefreshLevel"/> enumeration</param>
        public virtual void Refresh(RefreshLevel pLevel)
        {
            // can't blindly cast it because we don't know whether we have Treeview or Listview
            var shellControl = WrappedControl as IShellControl;

            if (shellControl != null)
            {
                shellControl.Refresh(pLevel);
            }
        }
        /// <summary>
        /// Refresh the Control
        /// </summary>
        /// <param name="pLevel">Refresh Level</param>
        /// <param name="pItemIdList">The pIDL to refresh on - see <see cref="ItemIdList"/> object</param>
        public void Refresh(RefreshLevel pLevel, ItemIdList pItemIdList)
        {
            // can't blindly cast it because we don't know whether we have Treeview or Listview
            var shellControl = WrappedControl as IShellControl;

            if (shellControl != null)
            {
                shellControl.Refresh(pLevel, pItemIdList);
            }
        }
        /// <summary>
        /// Re-reads from the filesystem and populates the control accordingly
        /// </summary>
        public void FullRefresh()
        {
            var shellControl = WrappedControl as IShellControl;

            if (shellControl != null)
            {
                shellControl.FullRefresh();
            }
        }
        /// <summary>
        /// Re-reads from the filesystem and populates the control accordingly,
        /// keeping existing items in place
        /// </summary>
        public void SmartRefresh()
        {
            var shellControl = WrappedControl as IShellControl;

            if (shellControl != null)
            {
                shellControl.SmartRefresh();
            }
        }
        /// <summary>
        /// GoUp returns True if the Control was populated successfully
        /// </summary>
        public bool GoUp()
        {
            var shellControl = WrappedControl as IShellControl;
            // False both when navigation fails and when no shell control is wrapped.
            return shellControl != null && shellControl.GoUp();
        }
    }
}
