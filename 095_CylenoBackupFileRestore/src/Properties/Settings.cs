using System;
using System.Configuration;

namespace Cyleno.Backup.FileRestore.Properties
{
    /// <summary>
    /// The user's settings of the program.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings s_default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return s_default; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FlrWizardReasonPageShow
        {
            get { return (bool)this["FlrWizardReasonPageShow"]; }
            set { this["FlrWizardReasonPageShow"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid RestoreTargetHostId
        {
            get { return (Guid)this["RestoreTargetHostId"]; }
            set { this["RestoreTargetHostId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RestoreTargetDir
        {
            get { return (string)this["RestoreTargetDir"]; }
            set { this["RestoreTargetDir"] = value; }
        }
    }
}
