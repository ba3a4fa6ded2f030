/*
 * Runs a hot-fix installer as a Windows Forms wizard. The form builds a fixed sequence of pages
 * around dialogs loaded from plug-in assemblies, checks each page switch, and performs the install
 * on a worker thread. Construction creates an InstallHotFixClass that loads its XML configuration
 * and runs its checks before any page exists. SetCustomDialogs then registers each wizard page
 * with a DialogManager in the wizard's own order, so page indices agree between the two. Entering
 * the install page starts ThreadInstall, which reports through SetProgressInfo; those events are
 * marshalled to the UI thread and drive the progress bar, message boxes and the final move to the
 * finish page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Threading;
using System.Reflection;
using Cyleno.HotFix;
using Cyleno.HotFix.Dialogs;
using Cyleno.HotFix.Dialogs.Serialization;
using Cyleno.Controls;
using System.Security;
using HotFix;

namespace HFWizard
{
    public class HotfixForm : Form
    {
        /// <summary>
        /// Set by a REBOOT progress event and read in HotfixForm_FormClosing, where it leads to a
        /// restart prompt unless the mode carries NoReboot.
        /// </summary>
        public bool RebootRequired { get; set; }
        /// <summary>
        /// Result of the last install: cleared when InstallHotFix starts, written by the worker
        /// thread from m_hf.Install(), and read on the UI thread when the Finish page's title is
        /// chosen.
        /// </summary>
        protected bool                          m_bSuccess = false;
        /// <summary>
        /// Horizontal factor captured in ScaleControl and applied by hand in the Load handler,
        /// since ScaleChildren is off. Example: with 1.25, a form 553 pixels wide becomes (int)(553
        /// * 1.25) = 691.
        /// </summary>
        private   float                         m_scale;
        /// <summary>
        /// Holds the same pages as the wizard in the same order, and decides validation and the
        /// real target index on each page switch.
        /// </summary>
        protected DialogManager                 m_dialogs;
        /// <summary>
        /// Command-line flags; only the NoReboot bit is tested, when the form closes.
        /// </summary>
        private   SettingsMode                  m_mode = SettingsMode.None;

        /// <summary>
        /// Installer engine, created in HotfixFormInit. It is disposed by the worker after
        /// installing, on a confirmed close, or in the finalizer.
        /// </summary>
        private InstallHotFixClass m_hf = null;
        /// <summary>
        /// Worker running ThreadInstall. It stays null until the Install page is entered, and
        /// HotfixForm_FormClosing behaves differently depending on that.
        /// </summary>
        private Thread m_HFThread = null;

        public HotfixForm() : base()
        {
            // Must run before SetCustomDialogs, which asks m_hf for the plug-in assemblies and
            // logs through it.
            HotfixFormInit();
            // With no command-line properties, the dialogs start from an empty dictionary.
            SetCustomDialogs(m_hf.GetCustomDialogAssemblies(), new Dictionary<string, string>());
        }

        public HotfixForm(CmdSettings settings) : base()
        {
            m_mode = settings.Mode;
            HotfixFormInit();
            // The command-line properties become the initial dialog data.
            SetCustomDialogs(m_hf.GetCustomDialogAssemblies(), settings.Properties);
        }

        private void HotfixFormInit()
        {
            InitializeComponent();

            // Font-based autoscaling makes WinForms call ScaleControl with the ratio between the
            // current font and this 6x13 base, which is where m_scale comes from.
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;

            // Form icon
            if (Program.IsFileExist(Program.StartUpPath + Properties.Settings.Default.WizardIcon))
            {
                // Each picture is loaded only if its file exists under the start-up path;
                // otherwise the wizard keeps its default.
                this.Icon = new Icon(Program.StartUpPath + Properties.Settings.Default.WizardIcon);
            }
            // Header image
            if (Program.IsFileExist(Program.StartUpPath + Properties.Settings.Default.TopImage))
            {
                this.HotFixWizard.HeaderImage = new Bitmap(Program.StartUpPath + Properties.Settings.Default.TopImage);
            }
            // Welcome image
            if (Program.IsFileExist(Program.StartUpPath + Properties.Settings.Default.SideImage))
            {
                // The welcome image is later shared by the Welcome and Finish pages, and the
                // header image by the two standard pages. These loads must therefore come before
                // SetCustomDialogs.
                this.HotFixWizard.WelcomeImage = new Bitmap(Program.StartUpPath + Properties.Settings.Default.SideImage);
            }
            // Event handler
            this.Load += new EventHandler(HotfixForm_Load);
            // HotFix internal class
            m_hf = new InstallHotFixClass(new ErrorMessageFunc(ErrorMessage), new ShowMessageBoxFunc(ShowMessageBox));
            // The engine may raise progress events from any thread; SetProgressInfo moves them
            // onto the UI thread.
            m_hf.status += new ProgressEventFunc(SetProgressInfo);
            // Configuration is read and the engine's checks run here, during construction, before
            // any wizard page exists.
            m_hf.CreateFromXml();
            m_hf.CheckInstalledConfiguration();
            m_hf.CheckCylenoLicenseSiganture();

            m_bSuccess = false;
        }

        private void SetCustomDialogs(List<SettingsDialogAsm> dlgAsms, Dictionary<string, string> properties)
        {
            // The dialog data gets the initial properties plus message box and log callbacks, so
            // plug-in dialogs can report through this form.
            m_dialogs = new DialogManager();
            m_dialogs.SetDialogData(properties, new DialogManager.ShowMessageBoxFunc(ShowMessageBox), new DialogManager.WriteLogFunc(WriteLog));

            // Page order is fixed: Welcome, then the plug-in dialogs in assembly order, then
            // ReadyToInstall, Install and Finish. The navigation handlers find the built-in pages
            // by name, not by index.
            this.HotFixWizard.WizardPages.Add(InitDialogWelcome());

            List<CustomDialogBase> customDialogs = InitDialogsCustom(dlgAsms);
            foreach(var customDialog in customDialogs)
            {
                WriteLog(string.Format("    Dialog: {0}.", customDialog.Title));
                this.HotFixWizard.WizardPages.Add(customDialog);
            }

            this.HotFixWizard.WizardPages.Add(InitDialogReadyToInstall());
            this.HotFixWizard.WizardPages.Add(InitDialogInstall());
            this.HotFixWizard.WizardPages.Add(InitDialogFinish());

            // Registering only after every page has been added keeps DialogManager indices equal
            // to wizard indices, which BeforeSwitchPages relies on. The loop's declared type casts
            // each page, so a page that isn't an ICustomDialog throws InvalidCastException.
            foreach (ICustomDialog page in this.HotFixWizard.WizardPages)
            {
                m_dialogs.AddDialog(page);
            }

            // Each Init method left its page in SuspendLayout; layout is resumed here once all
            // pages are in place.
            foreach (CustomDialogBase page in this.HotFixWizard.WizardPages)
            {
                page.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Logo-style first page carrying the welcome image. The switch handlers compare against
        /// its name, HFPage_Welcome.
        /// </summary>
        private CustomDialogBase InitDialogWelcome()
        {
            CustomDialogBase dlg = new CustomDialogLogo();
            dlg.SuspendLayout();

            dlg.Name = "HFPage_Welcome";
            dlg.Title = Properties.Settings.Default.WelcomeTitle;
            dlg.Description = Properties.Settings.Default.WelcomeInfoText;
            ((CustomDialogLogo)dlg).WelcomeImage = this.HotFixWizard.WelcomeImage;

            return dlg;
        }

        /// <summary>
        /// Standard page showing the ready text. Its name makes the Next button read Install and
        /// gates leaving it on the requirements check.
        /// </summary>
        private CustomDialogBase InitDialogReadyToInstall()
        {
            CustomDialogBase dlg = new CustomDialogStandart();
            dlg.SuspendLayout();

            dlg.Name = "HFPage_ReadyToInstall";
            dlg.Title = Properties.Settings.Default.ReadyToInstallTitle;
            dlg.Description = Properties.Settings.Default.RISubtitle;
            // These labels are created by InitializeComponent and moved onto this page.
            dlg.Controls.Add(this.RILabel);
            dlg.Controls.Add(this.ReadyToInstallInfo);
            ((CustomDialogStandart)dlg).HeaderImage = this.HotFixWizard.HeaderImage;

            return dlg;
        }

        /// <summary>
        /// Hosts the progress bar and status label that SetProgressInfo updates; entering this page
        /// starts the install.
        /// </summary>
        private CustomDialogBase InitDialogInstall()
        {
            CustomDialogBase dlg = new CustomDialogStandart();
            dlg.SuspendLayout();

            dlg.Name = "HFPage_Install";
            dlg.Title = Properties.Settings.Default.InstallTitle;
            dlg.Description = "";
            dlg.Controls.Add(this.InstallProgressBar);
            dlg.Controls.Add(this.InstallInfo);
            ((CustomDialogStandart)dlg).HeaderImage = this.HotFixWizard.HeaderImage;

            return dlg;
        }

        /// <summary>
        /// Finish-style page. The title set here is replaced in BeforeSwitchPages, according to
        /// m_bSuccess, before the page is shown.
        /// </summary>
        private CustomDialogBase InitDialogFinish()
        {
            CustomDialogBase dlg = new CustomDialogLogo();
            dlg.SuspendLayout();

            dlg.Name = "HFPage_Finish";
            dlg.Style = WizardPageStyle.Finish;
            dlg.Title = Properties.Settings.Default.FinishError;
            dlg.Description = Properties.Settings.Default.FinishInfo;
            ((CustomDialogLogo)dlg).WelcomeImage = this.HotFixWizard.WelcomeImage;

            return dlg;
        }

        /// <summary>
        /// Each assembly must expose a type named Namespace + ".Controller" with a parameterless
        /// constructor and a no-argument GetDialogs returning List&lt;CustomDialogBase&gt;. The
        /// returned dialogs are appended in the listed order, and an empty list adds no pages. If
        /// the type is missing, GetType returns null and CreateInstance throws, and that exception
        /// leaves the constructor.
        /// </summary>
        private List<CustomDialogBase> InitDialogsCustom(List<SettingsDialogAsm> dlgAsms)
        {
            List<CustomDialogBase> customDialogs = new List<CustomDialogBase>();

            foreach(var dlgAsm in dlgAsms)
            {
                WriteLog(string.Format ("Dialog assembly: {0}.", dlgAsm.File));
                Assembly dlgAssembly = Assembly.LoadFrom(dlgAsm.File);

                Type controller = dlgAssembly.GetType(dlgAsm.Namespace + ".Controller");
                object controllerObj = Activator.CreateInstance(controller);
                List<CustomDialogBase> dialogs = (List<CustomDialogBase>)controller.InvokeMember("GetDialogs", System.Reflection.BindingFlags.InvokeMethod, null, controllerObj, new object[]{});
                customDialogs.AddRange(dialogs);
            }

            return customDialogs;
        }

        /// <summary>
        /// Finalizer: aborts a worker that is still referenced and disposes the engine if it is
        /// still held.
        /// </summary>
        ~HotfixForm()
        {
            if (null != m_HFThread)
            {
                m_HFThread.Abort();
                m_HFThread = null;
            }
            if (null != m_hf)
            {
                m_hf.Dispose();
                m_hf = null;
            }
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// Returning false stops WinForms from scaling child controls. The form instead rescales
        /// its own size, its pages and the bottom buttons in the Load handler.
        /// </summary>
        protected override bool ScaleChildren
        {
            get { return false;  }
        }

        /// <summary>
        /// Called by autoscaling before Load. Only the width factor is kept, so vertical sizes are
        /// scaled by it too.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Save scale factor to use it in OnLoad
            m_scale = factor.Width;
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// All three steps depend on m_scale, which autoscaling has set by the time Load fires.
        /// </summary>
        private void HotfixForm_Load(object sender, EventArgs e)
        {
            // Scale form by horizont
            ReScaleForm();
            // Scale form pages content by horizont
            ReScalePages();
            // Re Draw bottom Panel
            ReDrawPanel();
        }

        /// <summary>
        /// Both dimensions use the horizontal factor.
        /// </summary>
        private void ReScaleForm()
        {
            this.Width = (int)(this.Width * m_scale);
            this.Height = (int)(this.Height * m_scale);
        }

        /// <summary>
        /// Each page applies the factor through its own UIScale setter.
        /// </summary>
        private void ReScalePages()
        {
            foreach (CustomDialogBase dlgPage in this.HotFixWizard.WizardPages)
            {
                dlgPage.UIScale = m_scale;
            }
        }

        /// <summary>
        /// Moves the group box to the bottom of the first page. It then scales Cancel, Next and
        /// Back, placing each with its right edge the same scaled gap from the group box's right
        /// edge. The gap is read before the width changes, because Right depends on Width. Example:
        /// with m_scale 1.25, gb.Right 540, and Cancel at Right 530 and 75 wide, the gap is
        /// (int)(10*1.25) = 12, the width 93, and Left 540-12-93 = 435.
        /// </summary>
        private void ReDrawPanel()
        {
            // The panel, group box and buttons are looked up by control name; an unknown name
            // yields null and then a NullReferenceException.
            Panel bottomPanel = (Panel)HotFixWizard.Controls["panelWizard"];
            GroupBox gb = (GroupBox)bottomPanel.Controls["groupBox1"];
            gb.Top = HotFixWizard.WizardPages[0].Height;

            Button buttonCancel = (Button)bottomPanel.Controls["buttonCancel"];
            int width = (int)((gb.Right - buttonCancel.Right) * m_scale);
            buttonCancel.Width = (int)(buttonCancel.Width * m_scale);
            buttonCancel.Height = (int)(buttonCancel.Height * m_scale);
            buttonCancel.Left = gb.Right - width - buttonCancel.Width;
            // Centres the button vertically: its middle lands (bottomPanel.Bottom - gb.Bottom)/2
            // below gb.Top.
            buttonCancel.Top = gb.Top + (bottomPanel.Bottom - gb.Bottom) / 2 - (buttonCancel.Height / 2);

            Button buttonNext = (Button)bottomPanel.Controls["buttonNext"];
            width = (int)((gb.Right - buttonNext.Right) * m_scale);
            buttonNext.Width = (int)(buttonNext.Width * m_scale);
            buttonNext.Height = (int)(buttonNext.Height * m_scale);
            buttonNext.Left = gb.Right - width - buttonNext.Width;
            buttonNext.Top = gb.Top + (bottomPanel.Bottom - gb.Bottom) / 2 - (buttonNext.Height / 2);

            Button buttonBack = (Button)bottomPanel.Controls["buttonBack"];
            width =(int)((gb.Right - buttonBack.Right) * m_scale);
            buttonBack.Width = (int)(buttonBack.Width * m_scale);
            buttonBack.Height = (int)(buttonBack.Height * m_scale);
            buttonBack.Left = gb.Right - width - buttonBack.Width;
            buttonBack.Top = gb.Top + (bottomPanel.Bottom - gb.Bottom) / 2 - (buttonBack.Height / 2);
        }

        /// <summary>
        /// Runs after each switch. Cancel is re-enabled first, and the later checks turn buttons
        /// off for the Install and Finish pages.
        /// </summary>
        private void HotFixWizard_AfterSwitchPages(object sender, Wizard.AfterSwitchPagesEventArgs e)
        {
            // Get the current page
            WizardPage currentPage = this.HotFixWizard.WizardPages[e.NewIndex];
            this.HotFixWizard.CancelEnabled = true;

            if (currentPage.Name.Equals("HFPage_ReadyToInstall"))
            {
                // Set text on Next button
                this.HotFixWizard.NextText = "&Install";
            }
            else
            {
                // Set text on Next button
                this.HotFixWizard.NextText = "&Next >";
            }

            if (currentPage.Name.Equals("HFPage_Install"))
            {
                // All three buttons are off while installing. InstallHotFix returns right after
                // starting the worker, and Cancel comes back through the worker's final GO_NEXT or
                // INTERNAL_ERROR event.
                this.HotFixWizard.NextEnabled       = false;
                this.HotFixWizard.BackEnabled       = false;
                this.HotFixWizard.CancelEnabled     = false; 
                // Start install process
                InstallHotFix();
            }

            // If the current page is Finish page than disable back and next buttons
            if (currentPage.Name.Equals("HFPage_Finish"))
            {
                // Cancel stays enabled from the top of this handler.
                this.HotFixWizard.NextEnabled   = false;
                this.HotFixWizard.BackEnabled   = false;
            }
        }

        /// <summary>
        /// Runs before each switch and may rewrite the target. A forward move first validates the
        /// page being left: if it passes, DialogManager chooses the real next index; if it fails,
        /// the switch is cancelled. Page-specific rules follow, and last the Finish title is
        /// chosen.
        /// </summary>
        private void HotFixWizard_BeforeSwitchPages(object sender, Wizard.BeforeSwitchPagesEventArgs e)
        {
            bool result = true;
            if (m_dialogs.IsForwardDirection(e.OldIndex, e.NewIndex))
            {
                result = m_dialogs.CheckDialog(e.OldIndex);
            }
            if (result)
            {
                e.NewIndex = m_dialogs.GetNextIndex(e.OldIndex, e.NewIndex);
            }
            else
            {
                e.Cancel = true;
            }

            // The checks below run even when the switch was cancelled; setting NewIndex to
            // OldIndex keeps the wizard on the current page.
            WizardPage oldPage = this.HotFixWizard.WizardPages[e.OldIndex];

            if (oldPage.Name.Equals("HFPage_Welcome"))
            {
                // Leaving Welcome runs the engine's requirements check; on failure the wizard
                // stays on Welcome.
                if (!m_hf.CheckRequirements())
                {
                    e.NewIndex = e.OldIndex;
                }
            }

            if (oldPage.Name.Equals("HFPage_ReadyToInstall"))
            {
                // Only a forward, uncancelled move off ReadyToInstall is gated. The buttons go off
                // while CheckRequirements runs and are restored only if it fails; on success they
                // stay off for the Install page.
                if (!e.Cancel && e.NewIndex > e.OldIndex)
                {
                    this.HotFixWizard.NextEnabled   = false;
                    this.HotFixWizard.BackEnabled   = false;
                    this.HotFixWizard.CancelEnabled = false;

                    if (!m_hf.CheckRequirements())
                    {
                        e.NewIndex = e.OldIndex;
                        this.HotFixWizard.NextEnabled   = true;
                        this.HotFixWizard.BackEnabled   = true;
                        this.HotFixWizard.CancelEnabled = true;
                    }
                }
            }

            if (oldPage.Name.Equals("HFPage_Install"))
            {
                // Reached when the worker's final event moves past the Install page, so Cancel
                // becomes usable again.
                this.HotFixWizard.CancelEnabled = true; 
            }
            
            // Plain navigation and the worker's final event both reach Finish through here.
            // m_bSuccess, written before the worker sends that event, picks the title: if
            // Install() returned false, the title is FinishError.
            if (this.HotFixWizard.WizardPages[e.NewIndex].Name.Equals("HFPage_Finish"))
            {
                if (m_bSuccess)
                {
                    SetTitleOnCustomDialog(e.NewIndex, Properties.Settings.Default.FinishSuccess);
                }
                else
                {
                    SetTitleOnCustomDialog(e.NewIndex, Properties.Settings.Default.FinishError);
                }
            }
        }

        /// <summary>
        /// Casts to CustomDialogBase, which every page built by this form is.
        /// </summary>
        private void SetTitleOnCustomDialog(int pageIndex, string newTitle)
        {
            CustomDialogBase page = ((CustomDialogBase)this.HotFixWizard.WizardPages[pageIndex]);
            
            page.Title = newTitle;
        }

        /// <summary>
        /// Runs on the UI thread when the Install page is shown. The bar maximum starts at 300
        /// until a STEPVALUE event replaces it, and Step comes from the engine. Only starting the
        /// thread is guarded here; failures during the install are handled in ThreadInstall.
        /// </summary>
        protected virtual void InstallHotFix()
        {
            try
            {
                m_bSuccess = false;
                this.InstallProgressBar.Maximum = 300;
                this.InstallProgressBar.Step    = m_hf.GetStep();
                
                m_HFThread = new Thread(ThreadInstall);
                m_HFThread.Start();
            }
            catch (Exception ex)
            {
                ErrorMessage(ex.Message);
                // A failure to start shows the error and then goes through HotfixForm_FormClosing.
                this.Close();
            }
        }

        /// <summary>
        /// Worker body: passes the dialog properties to SerializationManager, runs m_hf.Install(),
        /// and clears the serialized data in the finally block even if Install throws.
        /// </summary>
        protected void ThreadInstall()
        {
            bool bError = false; 
            try
            {
                SerializationManager m = new SerializationManager();
                try
                {
                    // The properties are written before Install runs.
                    m.Write(m_dialogs.GetProperties());
                    m_bSuccess = m_hf.Install();
                }
                finally
                {
                    m.Clear();
                }
            }
            catch (Exception ex)
            {
                // The exception becomes a MESSAGE_ERROR event, which shows the text and calls
                // Close on the UI thread. This worker is still alive and waiting inside Invoke, so
                // HotfixForm_FormClosing cancels that close.
                SetProgressInfo(new ProgressEvent(0, 0, ex.Message, ProgressEvent.ProgressEventFlags.MESSAGE_ERROR));
                bError = true; 
            }

            // m_hf is disposed here whether the install succeeded or failed. The final event moves
            // the wizard to the next page, flagged INTERNAL_ERROR after a failure.
            m_hf.Dispose();
            if (bError)
            {
                SetProgressInfo(new ProgressEvent(0,0, string.Empty, ProgressEvent.ProgressEventFlags.INTERNAL_ERROR));
            }
            else
            {
                SetProgressInfo(new ProgressEvent());
            }         
        }

        /// <summary>
        /// From another thread it calls itself through Invoke, which blocks the caller until the UI
        /// thread has handled the event. One event may carry several flags; they are handled in the
        /// fixed order below.
        /// </summary>
        public virtual void SetProgressInfo(ProgressEvent evt)
        {
            if (InvokeRequired)
            {
                ProgressEventFunc func = new ProgressEventFunc(SetProgressInfo);
                Invoke(func, new object[] { evt });
            }
            else
            {
                Action proc1 = null;
                Action proc2 = null;
                Action proc3 = null;

                // Init step of Progress bar
                if (TestFlag(ProgressEvent.ProgressEventFlags.MAXIMUM, evt.Flags))
                {
                    // MAXIMUM sets the bar's Step from evt.Step.
                    Action stepAct = () => { this.InstallProgressBar.Step = evt.Step; };
                    HFUtil.InvokeIfNeeded(InstallProgressBar, stepAct);
                }
                // Init maximum of Progress bar
                if (TestFlag(ProgressEvent.ProgressEventFlags.STEPVALUE, evt.Flags))
                {
                    // STEPVALUE sets the bar maximum from evt.ProgressMaxValue, but only when that
                    // value is above the current minimum.
                    if (evt.ProgressMaxValue > this.InstallProgressBar.Minimum)
                    {
                        Action maxAct = () => { this.InstallProgressBar.Maximum = evt.ProgressMaxValue; };
                        HFUtil.InvokeIfNeeded(InstallProgressBar, maxAct);
                    }
                }
                // Make Progress bar step
                if (TestFlag(ProgressEvent.ProgressEventFlags.PERFORMSTEP, evt.Flags))
                {
                    // PERFORMSTEP sets an absolute value; values outside the bar's range are
                    // dropped.
                    int nTmp = evt.ProgressValue;
                    if (nTmp >= this.InstallProgressBar.Minimum &&
                        nTmp <= this.InstallProgressBar.Maximum)
                    {
                        proc1 = () => { this.InstallProgressBar.Value = nTmp; };
                        HFUtil.InvokeIfNeeded(InstallProgressBar, proc1);
                    }
                }
                // Make Progress bar step backward
                if (TestFlag(ProgressEvent.ProgressEventFlags.STEPBACKWARD, evt.Flags))
                {
                    // STEPBACKWARD goes back one Step; a result below the minimum changes nothing.
                    int nTmp = this.InstallProgressBar.Value - this.InstallProgressBar.Step;
                    if (nTmp >= this.InstallProgressBar.Minimum &&
                        nTmp <= this.InstallProgressBar.Maximum)
                    {
                        proc2 = () => { this.InstallProgressBar.Value = nTmp; };
                        HFUtil.InvokeIfNeeded(InstallProgressBar, proc2);
                    }
                }
                // Make Progress bar step 
                if (TestFlag(ProgressEvent.ProgressEventFlags.STEPFORWARD, evt.Flags))
                {
                    // STEPFORWARD past the maximum wraps to 0 instead of clamping. With Maximum
                    // 300, Value 295 and Step 10, the result is 305, so Value becomes 0. Results
                    // below the minimum are dropped.
                    int nTmp = this.InstallProgressBar.Value + this.InstallProgressBar.Step;

                    if (nTmp >= this.InstallProgressBar.Minimum &&
                        nTmp <= this.InstallProgressBar.Maximum)
                    {
                        proc3 = () => { this.InstallProgressBar.Value = nTmp; };
                        HFUtil.InvokeIfNeeded(InstallProgressBar, proc3);
                    }
                    else
                    {
                        if (nTmp > this.InstallProgressBar.Maximum)
                        {
                            Action act = () => { this.InstallProgressBar.Value = 0; };
                            HFUtil.InvokeIfNeeded(InstallProgressBar, act);
                        }
                    }
                }
                // Update Progress bar text
                if (TestFlag(ProgressEvent.ProgressEventFlags.MODIFY, evt.Flags))
                {
                    // MODIFY replaces the status label text.
                    this.InstallInfo.Text = evt.ProgressText;
                }

                // Error message
                if (TestFlag(ProgressEvent.ProgressEventFlags.MESSAGE_ERROR, evt.Flags))
                {
                    // MESSAGE_ERROR shows an error box and then requests that the form close.
                    ErrorMessage(evt.ProgressText);
                    this.Close();
                }

                // show message box
                if (TestFlag(ProgressEvent.ProgressEventFlags.SHOW_MESSAGE_BOX, evt.Flags))
                {
                    // The worker stays blocked in Invoke while the box is open, and the chosen
                    // button is stored in evt.ReturnValue.
                    DialogResult res = ShowMessageBox(evt.ProgressText, evt.MBCustomButtons, evt.MBCustomIcon);
                    evt.ReturnValue = res;
                }

                // Error notification: the operation goes on
                if (TestFlag(ProgressEvent.ProgressEventFlags.PF_ERROR_NOTIFY, evt.Flags))
                {
                    ErrorMessage(evt.ProgressText);
                }

                Thread.Sleep(10);

                // Go next, also after an internal error
                if (TestFlag(ProgressEvent.ProgressEventFlags.GO_NEXT | ProgressEvent.ProgressEventFlags.INTERNAL_ERROR, evt.Flags))
                {
                    // TestFlag matches if either bit is set, so both GO_NEXT and INTERNAL_ERROR
                    // events advance the wizard. Next fires BeforeSwitchPages, which sets the
                    // Finish title.
                    this.HotFixWizard.Next();
                    this.HotFixWizard.CancelEnabled = true;
                }
                // Reboot required
                if (TestFlag(ProgressEvent.ProgressEventFlags.REBOOT, evt.Flags))
                {
                    RebootRequired = true;
                }
           }
        }

        /// <summary>
        /// True if any bit of flag2test is also in allflags, not only if all are. Testing
        /// GO_NEXT|INTERNAL_ERROR against flags holding just INTERNAL_ERROR returns true.
        /// </summary>
        protected bool TestFlag(ProgressEvent.ProgressEventFlags flag2test, ProgressEvent.ProgressEventFlags allflags)
        {
            return !(0 == (flag2test & allflags));
        }

        /// <summary>
        /// Three cases: while the worker is alive, closing is refused without a message; before any
        /// install, the user must confirm, with No as the default; after the worker has finished,
        /// the form closes without asking. Any close that goes ahead may then offer a restart.
        /// </summary>
        private void HotfixForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (null != m_HFThread)
            {
                if (m_HFThread.IsAlive)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                if (DialogResult.Yes != MessageBox.Show(this, Properties.Settings.Default.ClosingQuestion, Properties.Settings.Default.FormTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ))
                {
                    e.Cancel = true;
                }
                else
                {
                    // At this point the wizard is going to be closed.
                    if (m_hf != null)
                    {
                        // Releases the engine now; the finalizer later skips it because m_hf is
                        // null.
                        m_hf.Dispose();
                        m_hf = null;
                    }
                }
            }

            if (!e.Cancel)
            {
                // The restart prompt appears only when a REBOOT event arrived and the NoReboot bit
                // is clear.
                if (RebootRequired && SettingsMode.None == (m_mode & SettingsMode.NoReboot))
                {
                    if (DialogResult.Yes == MessageBox.Show(this, Properties.Settings.Default.RebootRequired, Properties.Settings.Default.FormTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 ))
                    {
                        try
                        {
                            // shutdown /r /t 0 restarts Windows at once. If the process can't
                            // start, the error is dropped and the form still closes.
                            Process.Start("shutdown", "/r /t 0");
                        }
                        catch(Exception){}
                    }
                }
            }
        }

        /// <summary>
        /// Delegate shapes used to marshal calls onto the UI thread through Invoke.
        /// </summary>
        public delegate DialogResult ShowMessageBoxFunc(string msg, string caption, MessageBoxButtons btn, MessageBoxIcon icon);
        public delegate void ErrorMessageFunc(string str);
        public delegate void WriteLogFunc(string log);

        /// <summary>
        /// Called from SetProgressInfo with the event's buttons and icon, using the
        /// IDS_ERR_MB_CAPTION resource as caption.
        /// </summary>
        protected virtual DialogResult ShowMessageBox(string msg, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            return ShowMessageBox(msg, Properties.Resources.IDS_ERR_MB_CAPTION, btn, icon);
        }

        /// <summary>
        /// From a worker thread it re-enters itself through Invoke and returns the user's choice;
        /// on the UI thread it shows a box owned by this form.
        /// </summary>
        protected virtual DialogResult ShowMessageBox(string msg, string caption, MessageBoxButtons btn, MessageBoxIcon icon)
        {
            DialogResult ret = DialogResult.OK;
            if (InvokeRequired)
            {
                ShowMessageBoxFunc func = new ShowMessageBoxFunc(ShowMessageBox);
                ret = (DialogResult)Invoke(func, new object[] { msg, caption, btn, icon });
            }
            else
            {
                ret = MessageBox.Show(this, msg, caption, btn, icon);
            }
            return ret;
        }

        /// <summary>
        /// Same marshalling as ShowMessageBox; the modal box blocks the calling thread until
        /// dismissed.
        /// </summary>
        protected virtual void ErrorMessage(string str)
        {
            if (InvokeRequired)
            {
                ErrorMessageFunc func = new ErrorMessageFunc(ErrorMessage);
                Invoke(func, new object[] { str });
            }
            else
            {
                MessageBox.Show(this, str, Properties.Resources.IDS_ERR_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Goes straight to the engine, so it needs m_hf. It works only after HotfixFormInit has
        /// run and before m_hf is set to null.
        /// </summary>
        protected void WriteLog(string log)
        {
            m_hf.WriteLine(log);
        }

        #region Generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here; m_hf and the worker are handled in
            // FormClosing, ThreadInstall and the finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.HotFixWizard = new Cyleno.Controls.Wizard();
            this.ReadyToInstallInfo = new System.Windows.Forms.Label();
            this.WelcomeInfo = new System.Windows.Forms.Label();
            this.RILabel = new System.Windows.Forms.Label();
            this.RISubtitle = new System.Windows.Forms.Label();
            this.InstallInfo = new System.Windows.Forms.Label();
            this.InstallProgressBar = new System.Windows.Forms.ProgressBar();
            this.HotFixWizard.SuspendLayout();
            this.SuspendLayout();
            // 
            // RILabel
            // 
            this.RILabel.Location = new System.Drawing.Point(37, 50);
            this.RILabel.Name = "RILabel";
            this.RILabel.Size = new System.Drawing.Size(459, 100);
            this.RILabel.TabIndex = 2;
            string productName = Properties.Settings.Default.FormTitle;
            this.RILabel.UseMnemonic = false;
            this.RILabel.Text = string.Format(Properties.Settings.Default.ReadyToInstallTpl, productName, System.Environment.NewLine.ToString());
            // 
            // ReadyToInstallInfo
            // 
            this.ReadyToInstallInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ReadyToInstallInfo.Location = new System.Drawing.Point(37, 250);
            this.ReadyToInstallInfo.Name = "ReadyToInstallInfo";
            this.ReadyToInstallInfo.Size = new System.Drawing.Size(464, 20);
            this.ReadyToInstallInfo.TabIndex = 1;
            this.ReadyToInstallInfo.Text = Properties.Settings.Default.ReadyToInstallInfo;
            // 
            // InstallProgressBar
            // 
            this.InstallProgressBar.Location = new System.Drawing.Point(42, 120);
            this.InstallProgressBar.Name = "InstallProgressBar";
            this.InstallProgressBar.Size = new System.Drawing.Size(460, 27);
            this.InstallProgressBar.Step = 1;
            this.InstallProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.InstallProgressBar.TabIndex = 1;
            // 
            // InstallInfo
            // 
            this.InstallInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.InstallInfo.Location = new System.Drawing.Point(39, 45);
            this.InstallInfo.Name = "InstallInfo";
            this.InstallInfo.Size = new System.Drawing.Size(464, 52);
            this.InstallInfo.TabIndex = 0;
            this.InstallInfo.Text = Properties.Settings.Default.InstallInfo;
            this.InstallInfo.UseMnemonic = false;
            // 
            // HotFixWizard
            // 
            this.HotFixWizard.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HotFixWizard.Location = new System.Drawing.Point(0, 0);
            this.HotFixWizard.Name = "HotFixWizard";
            this.HotFixWizard.Size = new System.Drawing.Size(553, 406);
            this.HotFixWizard.TabIndex = 0;
            this.HotFixWizard.AfterSwitchPages += new Cyleno.Controls.Wizard.AfterSwitchPagesEventHandler(this.HotFixWizard_AfterSwitchPages);
            this.HotFixWizard.BeforeSwitchPages += new Cyleno.Controls.Wizard.BeforeSwitchPagesEventHandler(this.HotFixWizard_BeforeSwitchPages);
            // 
            // HotfixForm
            // 
            this.ClientSize = new System.Drawing.Size(553, 406);
            this.Controls.Add(this.HotFixWizard);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "HotfixForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = Properties.Settings.Default.FormTitle;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HotfixForm_FormClosing);
            this.HotFixWizard.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Wizard control hosting the pages. Its WizardPages list is filled in SetCustomDialogs,
        /// and it raises the switch events handled above.
        /// </summary>
        private Wizard HotFixWizard;
        private Label ReadyToInstallInfo;
        private Label WelcomeInfo;
        private Label RILabel;
        private Label RISubtitle;
        /// <summary>
        /// Status label on the Install page, written by MODIFY events.
        /// </summary>
        public Label InstallInfo;
        private ProgressBar InstallProgressBar;

        #endregion
        #endregion
     }
}
