/*
 * Shows a borderless, maximized welcome window that hosts a welcome control and turns its command
 * requests into closing the dialog or running a tool. The control's RunCommand event goes through
 * SafeCommandExecute into RunCommand. Recovery sets Action to Recover and closes, HowTo runs its
 * tool with the window visible, and every other value runs its tool while the window is hidden.
 * Action starts as Exit, so callers see Recover only after the Recovery command. On load, all
 * command buttons get the smallest measured caption font so they match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Common;
using Cyleno.Azure.Recovery.Controls;
using Cyleno.Azure.Recovery.Sources.Welcome.Controls;

namespace Cyleno.Azure.Recovery
{
    enum EAzureAction
    {
        Exit,
        Recover,
    }

    class WelcomeDlg : Form
    {
        /// <summary>
        /// Hides the given form for the life of a using block and shows it again on Dispose; a null
        /// owner makes both steps no-ops.
        /// </summary>
        private class WelcomeDlgHideHelper : IDisposable
        {
            private readonly Form _owner;

            public WelcomeDlgHideHelper(Form owner)
            {
                _owner = owner;
                if (_owner != null)
                    _owner.Hide();
            }

            #region IDisposable Members
            public void Dispose()
            {
                if (_owner != null)
                {
                    // Showing a disposed form throws, so the form is not shown again if the tool
                    // disposed it meanwhile.
                    if (!_owner.IsDisposed)
                        _owner.Show();
                }
            }
            #endregion
        }

        private IContainer components;
        private WelcomeCtrl _wpWelcome;
        private Label _lblHeader;
        private FlowLayoutPanel _pnlHeader;
        private ControlBox _controlBox;

        public WelcomeDlg()
        {
            InitializeComponent();

            // Paints through an off-screen buffer to avoid flicker when the maximized form
            // redraws.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);

            // Must follow InitializeComponent, because it reads _wpWelcome.Header, which the
            // designer code sets.
            OpenWelcomePage();

            // Default result, so closing the dialog any way other than Recovery reports Exit.
            Action = EAzureAction.Exit;
            Focus();

            // Centers the page for the initial size; WelcomeDlg_Resize repeats this on every later
            // size change.
            ResizeCtrls();
            CUIManager.SetHelpTopic(this, "3013");
        }

        public EAzureAction Action { get; private set; }

        private void ResizeCtrls()
        {
            // With the 800x600 form and the 780x400 page, the page lands at (10, 100); a form
            // smaller than the page gives negative offsets and clips it.
            var widthPage = (Width - _wpWelcome.Width) / 2;
            var heightPage = (Height - _wpWelcome.Height) / 2;
            _wpWelcome.Location = new Point(widthPage, heightPage);
        }

        private void RunRecover()
        {
            // Both closing paths return OK, so callers tell Recover from Exit by Action, not by
            // DialogResult.
            Action = EAzureAction.Recover;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CloseApplication()
        {
            Action = EAzureAction.Exit;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OpenWelcomePage()
        {
            Text = _wpWelcome.Header;
            _lblHeader.Text = _wpWelcome.Header;

            _wpWelcome.Visible = true;
        }

        private void RunCommand(ECommandTools command)
        {
            // Recovery ends the dialog, HowTo runs with the dialog still visible, and Vbr,
            // Configuration or any other value runs with it hidden.
            switch (command)
            {
                case ECommandTools.Recovery:
                    RunRecover();
                    break;
                case ECommandTools.HowTo:
                    CCommandTools.Run(command, this);
                    break;
                case ECommandTools.Vbr:
                default:
                    // to fix kb1820 issue
                    using (new WelcomeDlgHideHelper(this))
                    {
                        // The helper shows the dialog again when the using block exits, even if
                        // Run throws.
                        CCommandTools.Run(command, this);
                    }
                    break;
            }
        }

        private void TestTextRenderer()
        {
            // Finds only CommandButton controls that are direct children of the form's top-level
            // controls; deeper nesting is not searched.
            var buttons = (from control in Controls.Cast<Control>()
                           from commandButton in control.Controls.OfType<CommandButton>()
                           select commandButton).ToList();

            // Keeps the measurement with the smallest caption size in points; the null seed takes
            // the first result and ties keep the earlier one, so sizes 12, 10, 10 select the first
            // 10. With no buttons the result stays null.
            var minCaption = (from commandButton in buttons
                              select commandButton.TestTextRenderer()).Aggregate(default(CommandRendererInfo), (l, r) => l == null || l.Caption.Font.SizeInPoints > r.Caption.Font.SizeInPoints ? r : l);

            if (minCaption != null)
            {
                foreach (var commandButton in buttons)
                {
                    commandButton.SetTopPoint(minCaption.TopPoint);
                    commandButton.CaptionFont = minCaption.Caption.Font;
                    commandButton.DescriptionFont = minCaption.Description.Font;
                }
            }
        }

        private void WelcomeDlg_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires even when a child control has focus, because KeyPreview is set in
            // InitializeComponent.
            if (e.Control && e.Alt && e.KeyCode == Keys.X)
            {
                CloseApplication();
            }
        }

        private void WelcomeDlg_Load(object sender, EventArgs e)
        {
            CWizardPageHelper.SilentSafeCommandExecute(TestTextRenderer);
        }

        private void _wpWelcome_RunCommand(object sender, CommandArgs e)
        {
            // Every command request from the welcome page reaches RunCommand through this wrapper.
            CWizardPageHelper.SafeCommandExecute(() => RunCommand(e.Command));
        }

        private void DisposeResources()
        {
        }

        private void WelcomeDlg_Resize(object sender, EventArgs e)
        {
            ResizeCtrls();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; the finalizer path goes straight
            // to the base.
            if (disposing)
            {
                DisposeResources();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeDlg));
            this._lblHeader = new System.Windows.Forms.Label();
            this._pnlHeader = new System.Windows.Forms.FlowLayoutPanel();
            this._controlBox = new ControlBox();
            this._wpWelcome = new WelcomeCtrl();
            this._pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // _lblHeader
            // 
            this._lblHeader.AutoSize = true;
            this._lblHeader.Font = new System.Drawing.Font("Segoe UI", 26.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            this._lblHeader.ForeColor = System.Drawing.Color.White;
            this._lblHeader.Location = new System.Drawing.Point(64, 15);
            this._lblHeader.Name = "_lblHeader";
            this._lblHeader.Size = new System.Drawing.Size(61, 47);
            this._lblHeader.TabIndex = 2;
            this._lblHeader.Text = "{0}";
            // 
            // _pnlHeader
            // 
            this._pnlHeader.Controls.Add(this._controlBox);
            this._pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlHeader.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._pnlHeader.Location = new System.Drawing.Point(0, 0);
            this._pnlHeader.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this._pnlHeader.Name = "_pnlHeader";
            this._pnlHeader.Size = new System.Drawing.Size(800, 28);
            this._pnlHeader.TabIndex = 5;
            // 
            // _controlBox
            // 
            this._controlBox.BackColor = System.Drawing.Color.Transparent;
            this._controlBox.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this._controlBox.Location = new System.Drawing.Point(710, 0);
            this._controlBox.Margin = new System.Windows.Forms.Padding(0);
            this._controlBox.Name = "_controlBox";
            this._controlBox.Size = new System.Drawing.Size(90, 24);
            this._controlBox.TabIndex = 2;
            // 
            // _wpWelcome
            // 
            this._wpWelcome.BackColor = System.Drawing.Color.FromArgb(84, 185, 72);
            this._wpWelcome.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
            this._wpWelcome.Header = "Cyleno® Recovery Appliance for Microsoft Azure";
            this._wpWelcome.Location = new System.Drawing.Point(14, 82);
            this._wpWelcome.Name = "_wpWelcome";
            this._wpWelcome.Size = new System.Drawing.Size(780, 400);
            this._wpWelcome.TabIndex = 4;
            this._wpWelcome.RunCommand += new System.EventHandler<CommandArgs>(this._wpWelcome_RunCommand);
            // 
            // WelcomeDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(84, 185, 72);
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this._lblHeader);
            this.Controls.Add(this._pnlHeader);
            this.Controls.Add(this._wpWelcome);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "WelcomeDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.WelcomeDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WelcomeDlg_KeyDown);
            this.Resize += new System.EventHandler(this.WelcomeDlg_Resize);
            this._pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
