/*
 * Runs a Windows Forms wizard for restoring guest files from a Linux backup, moving through pages
 * for virtual machine, restore point, an optional reason, helper appliance, review and a mount
 * log. Get builds the form and hands a controller made from the startup parameters to Init, which
 * lays out the page list according to what the controller already has selected. Forward page moves
 * are validated on the page being left and then prepare the next page. The log page's start and
 * done events block the wizard and set the in-progress flag that closing checks. Finish skips the
 * exit prompt and saves the reason-page setting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cyleno.Backup.Common;
using Cyleno.Backup.Core;
using Cyleno.Backup.Model;
using Cyleno.Backup.Interaction.Management;
using Cyleno.Backup.UI;
using Cyleno.Backup.UI.Base;
using Cyleno.Backup.UI.Common;
using Cyleno.Backup.UI.Explorer;
using Cyleno.Backup.FileRestore.Properties;
using Cyleno.Backup.ViSoap;
using System.Linq;
using System.Collections.Generic;

namespace Cyleno.Backup.FileRestore
{
    public class LinFlrWizard : Form
    {
        /// <summary>
        /// Set by Finish so the FormClosing handler lets the form close without asking the user to
        /// confirm.
        /// </summary>
        bool _closeImmediately;
        LinFlrController _controller;
        LinFlrWizardArranger _arranger;
        /// <summary>
        /// True from the log page's StartingRestore event until its RestoreDone event; while it is
        /// set, ResolveClosing refuses to close the form on the log page.
        /// </summary>
        bool _isInProgress;

        private IContainer components = null;
        private WizardCtrl _wizard;
        private WizardPage _wpVirtualMachine;
        private WizardPage _wpRestorePoint;
        private WizardPage _wpReadyToApply;
        private WizardPage _wpApplienceConfig;
        private WizardPage _wpReason;
        private WizardPage _wpLog;
        private AppliancePlatformCtrl _wpcAppliancePlatformCtrl;
        private ExplorerVMPage _wpcVirtualMachines;
        private FexRestorePointPage _wpcRestorePoints;
        private MountLogPage _wpcLog;
        private HpReadyToApplyPage _wpcHpReadyToApplyPage;
        private RestoreReasonCtrl _wpcRestoreReason;

        public LinFlrWizard()
        {
            InitializeComponent();
        }

        public string Reason { get { return _wpcRestoreReason.Reason; } }

        /// <summary>
        /// Creates the form first, so its pages exist, and then calls Init, which hands those page
        /// objects to the arranger.
        /// </summary>
        public static LinFlrWizard Get(CStartupParams startup)
        {
            var pWindow = new LinFlrWizard();
            pWindow.Init(LinuxFlrHelper.CreateController(startup));
            return pWindow;
        }

        public void Init(LinFlrController controller)
        {
            _controller = controller;
            _controller.SetOwner(this);
            EvteTo.MainForm = this;

            // The arranger is given the designer-created page objects and later edits the wizard's
            // page list using them, so Init has to run after InitializeComponent.
            _arranger = new LinFlrWizardArranger(_wpVirtualMachine, _wpRestorePoint, _wpReason, _wpApplienceConfig, _wpLog, _wpReadyToApply);
            _wizard.UseAdvancedHelp = !CUIManager.IsFullMode;
            _wizard.Init();
            _wizard.ChangePassType(WizardCtrl.EPassType.FinishOnLastPage);
            // The page layout is settled here, before help is refreshed for whatever page ends up
            // as the current one.
            InitPages();
            _wizard.UpdateHelpOnCurrentPage();
        }

        CLinuxFlrSpec GetSpec()
        {
            // Called through the delegate passed to the log page, so the spec is built only when
            // that page asks for it, using the reason text as it stands at that moment.
            return _controller.ComposeFlrSpec(_wpcRestoreReason.Reason);
        }

        private void InitPages()
        {
            _wpcVirtualMachines.OnSelectedBackuoChanged += _wpcBackups_OnSelectedBackuoChanged;
            _wpcRestorePoints.Init(_controller);
            _wpcAppliancePlatformCtrl.Init(_controller, _wizard);
            _wpcLog.StartingRestore += _wpcLog_StartingRestore;
            _wpcLog.RestoreDone += _wpcLog_RestoreDone;
            // With a preselected VM, an external-infrastructure arrangement may be applied first
            // and then replaced by one of the three arrangements below. A preselected restore
            // point on a SAN snapshot uses the snapshot start page; otherwise the VM's last
            // restore point and the SAN flag choose between the SAN-VM and plain-VM layouts.
            if (_controller.SelectedVm != null)
            {
                if (_controller.IsExternalInfrastructureSnapshot)
                {
                    _arranger.ArrangeForExternalInfrastructureVm(_wizard.WizardPages);
                }

                if (_controller.SelectedRestorePoint != null && _controller.IsSanSnapshot)
                {
                    _arranger.ArrangeForSanOib(_wizard.WizardPages);
                    _wpcHpReadyToApplyPage.Init(_controller);
                    _arranger.SetStartPageForSnapshot(_wizard);
                    _wpcHpReadyToApplyPage.UpdateView();
                }
                else
                {
                    COib lastOib = _controller.SelectedVm.LastOib;

                    if (lastOib != null && _controller.IsSanSnapshot)
                    {
                        _arranger.ArrangeForSanVm(_wizard.WizardPages);
                        _wpcRestorePoints.UpdateView();
                        _wpcHpReadyToApplyPage.Init(_controller);
                        _arranger.SetStartPageForVM(_wizard);
                    }
                    else
                    {
                        _arranger.ArrangeForVM(_wizard.WizardPages);
                        _wpcRestorePoints.UpdateView();
                        _wpcHpReadyToApplyPage.Init(_controller);
                        _arranger.SetStartPageForVM(_wizard);
                    }
                }
            }
            else
            {
                // With no VM preselected, the common layout is used and the VM page is initialised
                // so the user can pick one.
                _arranger.ArrangeCommon(_wizard.WizardPages);
                _wpcVirtualMachines.Init(_controller, _wizard);
                _wpcRestorePoints.Init(_controller);
                _wpcRestorePoints.UpdateView();
                _wpcHpReadyToApplyPage.Init(_controller);
            }

            // Runs after the arrangement so the setting has the last word. When shown, the reason
            // page goes to index 1 (second position) and is inserted only if missing, so the page
            // never appears twice.
            if (Settings.Default.FlrWizardReasonPageShow)
            {
                if (!_wizard.WizardPages.Contains(_wpReason))
                {
                    _wizard.WizardPages.Insert(1, _wpReason);
                }
            }
            else
            {
                if (_wizard.WizardPages.Contains(_wpReason))
                {
                    _wizard.WizardPages.Remove(_wpReason);
                }
            }
        }

        void _wpcBackups_OnSelectedBackuoChanged(object sender, EventArgs e)
        {
            // Switching to another backup can change whether it is a SAN snapshot, so the page
            // list is rebuilt and the controller is flagged to refresh its data.
            _arranger.ArrangeForBackupSelection(_wizard.WizardPages, _controller.IsSanSnapshot);
            _controller.RefreshNeeded = true;
        }

        void _wizard_AfterSwitchPages(object sender, WizardCtrl.AfterSwitchPagesEventArgs e)
        {
            // Errors raised while preparing the next page go to SafeCommandExecute rather than
            // propagating out of the wizard event.
            CWizardPageHelper.SafeCommandExecute(()=>
            {
                Update(e.OldIndex, e.NewIndex);
            });
            
        }

        void _wizard_BeforeSwitchPages(object sender, WizardCtrl.BeforeSwitchPagesEventArgs e)
        {
            try
            {
                // Only forward moves are validated; moving back is always allowed. Any exception
                // is shown to the user and cancels the switch.
                if (e.OldIndex < e.NewIndex)
                {
                    e.Cancel = !Validate(e.OldIndex);
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex, null);
                e.Cancel = true;
            }
        }

        void _wizard_Cancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        void _wizard_Finish(object sender, EventArgs e)
        {
            // Must be set before DialogResult is assigned, because assigning it closes a modal
            // form and raises FormClosing.
            _closeImmediately = true;
            CWizardPageHelper.SafeCommandExecute(SaveSettings);
            DialogResult = DialogResult.OK;
        }

        void EpFLRWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_closeImmediately)
                {
                    e.Cancel = false;
                    return;
                }

                if (!ResolveClosing())
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                // After an error, this handler leaves e.Cancel as it was and does not set it to
                // true.
                CCatcher.Show(ex, null);
            }
        }

        void _wpcLog_RestoreDone(object sender, EventArgs e)
        {
            ChangeBlockingState(false);
        }

        void _wpcLog_StartingRestore(object sender, EventArgs e)
        {
            ChangeBlockingState(true);
        }

        void ChangeBlockingState(bool block)
        {
            // The log page may raise its events on another thread; the call is sent back to the UI
            // thread with BeginInvoke and runs again there.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(()=>
                    {
                        ChangeBlockingState(block);
                    }));
                return;
            }
            
            if (block)
            {
                _wizard.BlockOnCurrentPage(false, false);
            }
            else
            {
                _wizard.UnblockOnCurrentPage();
            }
            // The flag changes only after the wizard has been blocked or unblocked, both on the UI
            // thread.
            _isInProgress = block;
        }

        bool Validate(int oldPageIndex)
        {
            // The index is the page being left. The restore point page has its own check; every
            // other page uses the shared helper.
            WizardPage page = _wizard.WizardPages[oldPageIndex];

            if(page == _wpRestorePoint)
            {
                return RestorePointValidate();
            }

            return CWizardPageHelper.Validate(page);
        }

        void Update(int oldIndex, int newIndex)
        {
            using (CWaitCursor cursor = new CWaitCursor(this))
            {
                WizardPage nextPage = _wizard.WizardPages[newIndex];
                // Work is done only on forward moves. The ready page gets the VM name, the log
                // page gets the spec delegate and locks backward navigation once restore can
                // start, and the appliance page turns off Finish. Each case ends by refreshing the
                // next page's view.
                if (oldIndex < newIndex)
                {
                    if (nextPage == _wpReadyToApply)
                    {                        
                        _wpcHpReadyToApplyPage.Init(_controller.VmName);
                    }
                    else if (nextPage == _wpLog)
                    {
                        _wpcLog.Init(new MountLogPage.GetSpecFlr(GetSpec));
                        _wizard.DisallowBackward();
                    }
                    else if (nextPage == _wpApplienceConfig)
                    {
                        _wizard.DisallowFinish();
                    }

                    CWizardPageHelper.UpdateView(nextPage);
                }
            }
        }

        void SaveSettings()
        {
            // Saved only when the reason page was enabled. When the user turns it off there, it is
            // removed on later runs and this branch is skipped from then on.
            if (Settings.Default.FlrWizardReasonPageShow)
            {
                Settings.Default.FlrWizardReasonPageShow = _wpcRestoreReason.ShowPage;                
                SaveUserSettings();
            }
            DialogResult = DialogResult.OK;
        }

        void SaveUserSettings()
        {
            try
            {
                // Locking on the shared settings object keeps saves from running at the same time;
                // a failure is shown instead of thrown.
                lock (Settings.Default)
                {
                    Settings.Default.Save();
                }
            }
            catch (Exception ex)
            {
                CCatcher.Show(ex, null);
            }
        }

        bool ResolveClosing()
        {
            // During mounting, a close on the log page is refused outright; in every other case
            // the user has to confirm leaving without a restore.
            if(_wizard.WizardPages[_wizard.CurrentPageIndex] == _wpLog && _isInProgress)
            {
                Informer.Error("Please wait until backup is mounted.");
                return false;
            }
            return Informer.AskYesNo("Exit without restoring?", null) == Answer.Yes;
        }

        bool RestorePointValidate()
        {
            string validationError;
            if (!_wpcRestorePoints.Validate(out validationError))
            {
                // An empty error text fails validation silently, leaving the page control to
                // report the problem.
                if (!string.IsNullOrEmpty(validationError))
                {
                    Informer.Error(validationError);
                }
                return false;
            }

            // For HvStorage restores, the service returns the compatible generation for the chosen
            // restore point's id, and the controller stores it for later steps.
            if (_controller.FlrType == ELinuxFlrType.HvStorage)
            {
                _controller.RecommendedGenerationForHvOib = SCylenoBackupService.Instance.Session.GetHierarchyManagementService().GetHvHierarchyManagementService().GetCompatibleGenerationForOib(_controller.SelectedRestorePoint.Id);
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer adds the pages in a default order of VM, restore point, reason, appliance,
        /// ready and log, which the arranger and the reason setting change afterwards. This is also
        /// where the wizard's switch, finish and cancel events and the form's closing event are
        /// hooked up.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LinFlrWizard));
            this._wizard = new WizardCtrl();
            this._wpVirtualMachine = new WizardPage();
            this._wpcVirtualMachines = new ExplorerVMPage();
            this._wpRestorePoint = new WizardPage();
            this._wpcRestorePoints = new FexRestorePointPage();
            this._wpReason = new WizardPage();
            this._wpcRestoreReason = new RestoreReasonCtrl();
            this._wpApplienceConfig = new WizardPage();
            this._wpcAppliancePlatformCtrl = new AppliancePlatformCtrl();
            this._wpReadyToApply = new WizardPage();
            this._wpcHpReadyToApplyPage = new HpReadyToApplyPage();
            this._wpLog = new WizardPage();
            this._wpcLog = new MountLogPage();
            this._wpVirtualMachine.SuspendLayout();
            this._wpRestorePoint.SuspendLayout();
            this._wpReason.SuspendLayout();
            this._wpApplienceConfig.SuspendLayout();
            this._wpReadyToApply.SuspendLayout();
            this._wpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // _wizard
            // 
            this._wizard.BackColor = System.Drawing.SystemColors.Window;
            this._wizard.Dock = DockStyle.Fill;
            this._wizard.HeaderImage = Resources.linux_restore_64;
            this._wizard.HelpLink = null;
            this._wizard.IsDpiAware = true;
            this._wizard.Location = new System.Drawing.Point(0, 0);
            this._wizard.MinimumSize = new System.Drawing.Size(720, 489);
            this._wizard.Name = "_wizard";
            this._wizard.NextButtonText = "&Next >";
            this._wizard.Size = new System.Drawing.Size(720, 489);
            this._wizard.TabIndex = 2;
            this._wizard.WizardPages.Add(this._wpVirtualMachine);
            this._wizard.WizardPages.Add(this._wpRestorePoint);
            this._wizard.WizardPages.Add(this._wpReason);
            this._wizard.WizardPages.Add(this._wpApplienceConfig);
            this._wizard.WizardPages.Add(this._wpReadyToApply);
            this._wizard.WizardPages.Add(this._wpLog);
            this._wizard.BeforeSwitchPages += new EventHandler<WizardCtrl.BeforeSwitchPagesEventArgs>(this._wizard_BeforeSwitchPages);
            this._wizard.AfterSwitchPages += new EventHandler<WizardCtrl.AfterSwitchPagesEventArgs>(this._wizard_AfterSwitchPages);
            this._wizard.Finish += new EventHandler(this._wizard_Finish);
            this._wizard.Cancel += new EventHandler(this._wizard_Cancel);
            // 
            // _wpVirtualMachine
            // 
            this._wpVirtualMachine.AdvancedHelpLink = null;
            this._wpVirtualMachine.Controls.Add(this._wpcVirtualMachines);
            this._wpVirtualMachine.Description = "Choose the virtual machine you would like to perform file-level restore for. Note that you can only choose from backups registered in the Cyleno Backup console.";
            this._wpVirtualMachine.Dock = DockStyle.Fill;
            this._wpVirtualMachine.HelpLink = null;
            this._wpVirtualMachine.HelpTopicId = "444";
            this._wpVirtualMachine.Location = new System.Drawing.Point(10, 10);
            this._wpVirtualMachine.Margin = new Padding(0);
            this._wpVirtualMachine.Name = "_wpVirtualMachine";
            this._wpVirtualMachine.Size = new System.Drawing.Size(529, 360);
            this._wpVirtualMachine.TabIndex = 0;
            this._wpVirtualMachine.Title = "Virtual Machine";
            // 
            // _wpcVirtualMachines
            // 
            this._wpcVirtualMachines.ApplicationVmsEnabled = false;
            this._wpcVirtualMachines.Dock = DockStyle.Fill;
            this._wpcVirtualMachines.Location = new System.Drawing.Point(0, 0);
            this._wpcVirtualMachines.Name = "_wpcVirtualMachines";
            this._wpcVirtualMachines.Size = new System.Drawing.Size(529, 360);
            this._wpcVirtualMachines.TabIndex = 0;
            this._wpcVirtualMachines.Title = "Virtual machine:";
            // 
            // _wpRestorePoint
            // 
            this._wpRestorePoint.AdvancedHelpLink = null;
            this._wpRestorePoint.Controls.Add(this._wpcRestorePoints);
            this._wpRestorePoint.Description = "Choose the restore point you would like to restore files from.";
            this._wpRestorePoint.Dock = DockStyle.Fill;
            this._wpRestorePoint.HelpLink = null;
            this._wpRestorePoint.HelpTopicId = "438";
            this._wpRestorePoint.Location = new System.Drawing.Point(10, 10);
            this._wpRestorePoint.Margin = new Padding(0);
            this._wpRestorePoint.Name = "_wpRestorePoint";
            this._wpRestorePoint.Size = new System.Drawing.Size(529, 360);
            this._wpRestorePoint.TabIndex = 0;
            this._wpRestorePoint.Title = "Restore Point";
            // 
            // _wpcRestorePoints
            // 
            this._wpcRestorePoints.Dock = DockStyle.Fill;
            this._wpcRestorePoints.Location = new System.Drawing.Point(0, 0);
            this._wpcRestorePoints.Name = "_wpcRestorePoints";
            this._wpcRestorePoints.Size = new System.Drawing.Size(529, 360);
            this._wpcRestorePoints.TabIndex = 0;
            // 
            // _wpReason
            // 
            this._wpReason.AdvancedHelpLink = null;
            this._wpReason.Controls.Add(this._wpcRestoreReason);
            this._wpReason.Description = "Provide the reason for performing this restore. This information will be saved in the restore sessions history for later reference.";
            this._wpReason.Dock = DockStyle.Fill;
            this._wpReason.HelpLink = null;
            this._wpReason.HelpTopicId = "440";
            this._wpReason.Location = new System.Drawing.Point(10, 10);
            this._wpReason.Margin = new Padding(0);
            this._wpReason.Name = "_wpReason";
            this._wpReason.Size = new System.Drawing.Size(529, 360);
            this._wpReason.TabIndex = 0;
            this._wpReason.Title = "Reason";
            // 
            // _wpcRestoreReason
            // 
            this._wpcRestoreReason.Dock = DockStyle.Fill;
            this._wpcRestoreReason.Location = new System.Drawing.Point(0, 0);
            this._wpcRestoreReason.Name = "_wpcRestoreReason";
            this._wpcRestoreReason.Size = new System.Drawing.Size(529, 360);
            this._wpcRestoreReason.TabIndex = 2;
            // 
            // _wpApplienceConfig
            // 
            this._wpApplienceConfig.AdvancedHelpLink = null;
            this._wpApplienceConfig.Controls.Add(this._wpcAppliancePlatformCtrl);
            this._wpApplienceConfig.Description = "We have gathered all the required information to start the helper appliance.";
            this._wpApplienceConfig.Dock = DockStyle.Fill;
            this._wpApplienceConfig.HelpLink = null;
            this._wpApplienceConfig.HelpTopicId = "439";
            this._wpApplienceConfig.Location = new System.Drawing.Point(10, 10);
            this._wpApplienceConfig.Margin = new Padding(0);
            this._wpApplienceConfig.Name = "_wpApplienceConfig";
            this._wpApplienceConfig.Size = new System.Drawing.Size(529, 360);
            this._wpApplienceConfig.TabIndex = 0;
            this._wpApplienceConfig.Title = "Helper Appliance";
            // 
            // _wpcAppliancePlatformCtrl
            // 
            this._wpcAppliancePlatformCtrl.Dock = DockStyle.Fill;
            this._wpcAppliancePlatformCtrl.Location = new System.Drawing.Point(0, 0);
            this._wpcAppliancePlatformCtrl.Name = "_wpcAppliancePlatformCtrl";
            this._wpcAppliancePlatformCtrl.Size = new System.Drawing.Size(529, 360);
            this._wpcAppliancePlatformCtrl.TabIndex = 0;
            // 
            // _wpReadyToApply
            // 
            this._wpReadyToApply.AdvancedHelpLink = null;
            this._wpReadyToApply.Controls.Add(this._wpcHpReadyToApplyPage);
            this._wpReadyToApply.Description = "Review the restore settings, and click Next to continue.";
            this._wpReadyToApply.Dock = DockStyle.Fill;
            this._wpReadyToApply.HelpLink = null;
            this._wpReadyToApply.HelpTopicId = "319";
            this._wpReadyToApply.Location = new System.Drawing.Point(10, 10);
            this._wpReadyToApply.Margin = new Padding(0);
            this._wpReadyToApply.Name = "_wpReadyToApply";
            this._wpReadyToApply.Size = new System.Drawing.Size(529, 360);
            this._wpReadyToApply.TabIndex = 0;
            this._wpReadyToApply.Title = "Ready";
            // 
            // _wpcHpReadyToApplyPage
            // 
            this._wpcHpReadyToApplyPage.Dock = DockStyle.Fill;
            this._wpcHpReadyToApplyPage.Location = new System.Drawing.Point(0, 0);
            this._wpcHpReadyToApplyPage.Name = "_wpcHpReadyToApplyPage";
            this._wpcHpReadyToApplyPage.Size = new System.Drawing.Size(529, 360);
            this._wpcHpReadyToApplyPage.TabIndex = 0;
            this._wpcHpReadyToApplyPage.VmName = null;
            // 
            // _wpLog
            // 
            this._wpLog.AdvancedHelpLink = null;
            this._wpLog.Controls.Add(this._wpcLog);
            this._wpLog.Description = "Please wait while backup file is being mounted.";
            this._wpLog.Dock = DockStyle.Fill;
            this._wpLog.HelpLink = null;
            this._wpLog.HelpTopicId = "321";
            this._wpLog.Location = new System.Drawing.Point(10, 10);
            this._wpLog.Margin = new Padding(0);
            this._wpLog.Name = "_wpLog";
            this._wpLog.Size = new System.Drawing.Size(529, 360);
            this._wpLog.TabIndex = 0;
            this._wpLog.Title = "Restore";
            // 
            // _wpcLog
            // 
            this._wpcLog.Dock = DockStyle.Fill;
            this._wpcLog.Location = new System.Drawing.Point(0, 0);
            this._wpcLog.Name = "_wpcLog";
            this._wpcLog.Size = new System.Drawing.Size(529, 360);
            this._wpcLog.TabIndex = 0;
            // 
            // LinFlrWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 489);
            this.Controls.Add(this._wizard);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LinFlrWizard";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Guest File Restore Wizard";
            this.FormClosing += new FormClosingEventHandler(this.EpFLRWizard_FormClosing);
            this._wpVirtualMachine.ResumeLayout(false);
            this._wpRestorePoint.ResumeLayout(false);
            this._wpReason.ResumeLayout(false);
            this._wpApplienceConfig.ResumeLayout(false);
            this._wpReadyToApply.ResumeLayout(false);
            this._wpLog.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
