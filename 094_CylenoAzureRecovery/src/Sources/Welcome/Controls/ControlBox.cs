/*
 * Draws its own minimize, maximize/restore and close buttons for the hosting form and changes that
 * form's window state from them. The constructor gives the three buttons one shared color scheme.
 * The Load handler reads the form's ControlBox, MinimizeBox, MaximizeBox and WindowState flags to
 * choose which buttons show and which images the middle one uses. Clicks go through
 * CWizardPageHelper.SilentSafeCommandExecute into methods that act on ParentForm, and each of
 * these returns early when there is no parent form.
 */
using System;
using System.Windows.Forms;

using Cyleno.Backup.UI.Common;

using Cyleno.Azure.Recovery.Properties;

namespace Cyleno.Azure.Recovery.Sources.Welcome.Controls
{
    /// <summary>
    /// Non-client window emulator.
    /// </summary>
    internal partial class ControlBox: UserControl
    {
        public ControlBox()
        {
            InitializeComponent();

            // Both buffering flags are set so the transparent buttons are painted off-screen
            // before being shown.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // One scheme instance is passed to all three buttons, so they share one set of colors.
            IWelcomeColorScheme customerColorScheme = new CControlBoxColorScheme();

            _cmdMin.SetColorScheme(customerColorScheme);
            _cmdMax.SetColorScheme(customerColorScheme);
            _cmdClose.SetColorScheme(customerColorScheme);

            // A control that has just been constructed has no parent form yet, so this call
            // returns at once. The Load handler repeats it once the control is hosted.
            UpdateState();
        }

        #region Methods

        /// <summary>
        /// Updates control box state.
        /// </summary>
        private void UpdateState()
        {
            // Without a hosting form there are no flags to copy, so the buttons keep their
            // designer settings.
            if (ParentForm == null) return;
            var owner = ParentForm;

            if (!owner.ControlBox)
            {
                Visible = false;

                return;
            }

            Visible = true;

            // When only one of the two boxes is allowed, both buttons stay visible and the other
            // is only disabled. For example, MinimizeBox true and MaximizeBox false shows a
            // working minimize button next to a disabled maximize button.
            if (!owner.MinimizeBox && !owner.MaximizeBox)
            {
                _cmdMax.Visible = false;
                _cmdMin.Visible = false;
            }
            else
            {
                _cmdMax.Visible = true;
                _cmdMin.Visible = true;

                _cmdMax.Enabled = owner.MaximizeBox;
                _cmdMin.Enabled = owner.MinimizeBox;
            }

            // A maximized form gets the restore-down images and tooltip; any other state,
            // including Minimized, gets the maximize ones.
            if (owner.WindowState == FormWindowState.Maximized)
            {
                UpdateNormalImages();
            }
            else
            {
                UpdateMaxImages();
            }
        }

        /// <summary>
        /// Minimizes owner.
        /// </summary>
        private void MinimizeOwner()
        {
            if (ParentForm == null) return;

            ParentForm.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Maximizes owner window.
        /// </summary>
        private void MaximizeOwner()
        {
            if (ParentForm == null) return;

            // The middle button toggles: Maximized goes to Normal, and any other state goes to
            // Maximized, with the images switched to match the new state.
            if (ParentForm.WindowState == FormWindowState.Maximized)
            {
                ParentForm.WindowState = FormWindowState.Normal;
                UpdateMaxImages();
            }
            else
            {
                ParentForm.WindowState = FormWindowState.Maximized;
                UpdateNormalImages();
            }
        }

        /// <summary>
        /// Updates maximize button images when window is maximized.
        /// </summary>
        private void UpdateNormalImages()
        {
            _cmdMax.Image = Resources.normal;
            _cmdMax.HoverImage = Resources.normal_hover;
            _cmdMax.PassImage = Resources.normal_pass;
            _cmdMax.InactiveImage = Resources.normal_inactive;

            _toolTip.SetToolTip(_cmdMax, "Restore Down");
        }

        /// <summary>
        /// Updates maximize button images when window is in normal state.
        /// </summary>
        private void UpdateMaxImages()
        {
            _cmdMax.Image = Resources.maximize;
            _cmdMax.HoverImage = Resources.maximize_hover;
            _cmdMax.PassImage = Resources.maximize_pass;
            _cmdMax.InactiveImage = Resources.maximize_inactive;

            _toolTip.SetToolTip(_cmdMax, "Maximize");
        }

        /// <summary>
        /// Closes owner.
        /// </summary>
        private void CloseOwner()
        {
            if (ParentForm == null) return;

            // DialogResult is set to Cancel before closing so that a caller that opened the form
            // with ShowDialog receives Cancel.
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
        }

        #endregion

        #region Events

        private void _cmdMin_Click(object sender, EventArgs e)
        {
            CWizardPageHelper.SilentSafeCommandExecute(MinimizeOwner);
        }

        private void _cmdMax_Click(object sender, EventArgs e)
        {
            CWizardPageHelper.SilentSafeCommandExecute(MaximizeOwner);
        }

        private void _cmdClose_Click(object sender, EventArgs e)
        {
            CWizardPageHelper.SilentSafeCommandExecute(CloseOwner);
        }

        private void ControlBox_Load(object sender, EventArgs e)
        {
            // Load is where the control first has a ParentForm, so the buttons are matched to the
            // form's flags here.
            CWizardPageHelper.SilentSafeCommandExecute(UpdateState);
        }

        #endregion
    }
}
