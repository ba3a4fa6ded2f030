/*
 * Holds run settings as a combinable set of mode flags, starting at None, plus a name-to-value
 * property dictionary that starts empty.
 */
using System;
using System.Collections.Generic;

namespace HFWizard
{
    [Flags]
    public enum SettingsMode
    {
        None = 0,
        Silent = 1,
        NoReboot = 2,
    }

    public class CmdSettings
    {
        public SettingsMode Mode;
        public Dictionary<string, string> Properties;

        public CmdSettings()
        {
            Mode = SettingsMode.None;
            Properties = new Dictionary<string, string>();
        }
    }
}
