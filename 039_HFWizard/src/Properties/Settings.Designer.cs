namespace HFWizard.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ready to Install")]
        public string ReadyToInstallTitle {
            get {
                return ((string)(this["ReadyToInstallTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Click Finish to exit the wizard.")]
        public string FinishInfo {
            get {
                return ((string)(this["FinishInfo"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("SideImage.bmp")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string SideImage {
            get {
                return ((string)(this["SideImage"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TopImage.bmp")]
        public string TopImage {
            get {
                return ((string)(this["TopImage"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("HotFix.ico")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string WizardIcon {
            get {
                return ((string)(this["WizardIcon"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Installing...")]
        public string InstallInfo {
            get {
                return ((string)(this["InstallInfo"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Click Install to apply the patch.")]
        public string RISubtitle {
            get {
                return ((string)(this["RISubtitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Are you sure you want to close the wizard?")]
        public string ClosingQuestion {
            get {
                return ((string)(this["ClosingQuestion"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cyleno Backup & Replication 6.0 Cumulative Patch 2 has been installed successfully" +
            ".")]
        public string FinishSuccess {
            get {
                return ((string)(this["FinishSuccess"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Installation was interrupted before Cyleno Backup & Replication 6.0 Cumulative Patc" +
            "h 2 could be completely installed.")]
        public string FinishError {
            get {
                return ((string)(this["FinishError"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The following files are locked by {0} process:")]
        public string LockedTplBegin {
            get {
                return ((string)(this["LockedTplBegin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Click Abort to exit the setup, Retry to re-check file locks, or Ignore to continue" +
            " (server reboot will be required).")]
        public string LockedTplEnd {
            get {
                return ((string)(this["LockedTplEnd"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Setup")]
        public string LockedCaption {
            get {
                return ((string)(this["LockedCaption"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BackupSettings.xml")]
        public string SettingsXmlFile {
            get {
                return ((string)(this["SettingsXmlFile"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"Hotfix cannot be installed, because some processes are active. Please finish all restore processes, stop and disable all jobs, close the user interface, and try again. If you still get this message, restart the server and wait for a few minutes before trying again.")]
        public string RunnedAppError {
            get {
                return ((string)(this["RunnedAppError"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cyleno Backup & Replication 7.0 Cumulative Patch 3")]
        public string FormTitle {
            get {
                return ((string)(this["FormTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Welcome to Cyleno Backup & Replication 7.0 Cumulative Patch 3 Installation Wizard")]
        public string WelcomeTitle {
            get {
                return ((string)(this["WelcomeTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("This wizard will install Backup & Replication 7.0 Cumulative Patch 3 on your compu" +
            "ter.")]
        public string WelcomeInfoText {
            get {
                return ((string)(this["WelcomeInfoText"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cyleno Backup & Replication 7.0 Cumulative Patch 3 has been installed successfully" +
            ".")]
        public string FinishTitle {
            get {
                return ((string)(this["FinishTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Installing Cyleno Backup & Replication 7.0 Cumulative Patch 3...")]
        public string InstallTitle {
            get {
                return ((string)(this["InstallTitle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Click Install to apply the patch.")]
        public string ReadyToInstallInfo {
            get {
                return ((string)(this["ReadyToInstallInfo"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Cyleno Backup & Replication 7.0")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ProductName {
            get {
                return ((string)(this["ProductName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Cyleno Backup & Replication 7.0 Cumulative Patch 3")]
        public string HotFixName {
            get {
                return ((string)(this["HotFixName"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("This cumulative patch can only be installed on Cyleno Backup & Replication 7.0.")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string ReqError {
            get {
                return ((string)(this["ReqError"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CylenoBackupAndReplication70Patch#3")]
        public string LogFileName {
            get {
                return ((string)(this["LogFileName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("This wizard installs Cumulative Patch 3 for Cyleno Backup & Replication 7.0.{1}{1}{1}" +
            "Once the patch is installed, you must open Cyleno Backup & Replication user inte" +
            "rface, and follow the Upgrade wizard to update all remote components.")]
        public string ReadyToInstallTpl {
            get {
                return ((string)(this["ReadyToInstallTpl"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Reboot is required for changes to take effect.\r\nWould you like to reboot the compu" +
            "ter now?")]
        public string RebootRequired {
            get {
                return ((string)(this["RebootRequired"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("{0}")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string LockedTplItem {
            get {
                return ((string)(this["LockedTplItem"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("\r\n          This Cyleno Backup & Replication installation cannot be updated automa" +
            "tically. Please contact Cyleno customer support for assistance with manual update" +
            ".\r\n        ")]
        public string CylenoLicCheckFailed {
            get {
                return ((string)(this["CylenoLicCheckFailed"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("This beta version of Patch #2 can only update Cyleno Backup & Replication servers i" +
            "nstalled less than 24 hours ago.\r\nWe have put this restriction in place to prev" +
            "ent accidental updates of production servers with the pre-release code.")]
        public string InstallDateCheckFailed {
            get {
                return ((string)(this["InstallDateCheckFailed"]));
            }
            set {
                this["InstallDateCheckFailed"] = value;
            }
        }
    }
}
