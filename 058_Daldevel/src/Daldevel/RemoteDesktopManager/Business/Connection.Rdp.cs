using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum SoundHook { PlayLocal = 0, PlayRemote = 1, NoSound = 2 }

    /// <summary>
    /// The values are those of the .rdp file's "keyboardhook", as the import reads them.
    /// </summary>
    public enum KeyboardHook { RemoteHost = 0, LocalHost = 1, FullScreen = 2 }

    public enum AuthentificationLevel { NoAuthentification = 0, WarnMe = 1, ConnectionNotPossible = 2 }

    public enum DescriptionMode { Text, Rtf, Url }

    /// <summary>
    /// The remote-desktop settings of an entry (screen, redirections, experience) as an .rdp file
    /// holds them, its description forms, and what an import or export adds to it.
    /// </summary>
    public partial class Connection
    {
        private RDPConnection rdp;

        [DefaultValue(ScreenSize.Default)]
        public ScreenSize ScreenSize { get; set; }

        [DefaultValue(ScreenColor.Highest)]
        public ScreenColor ScreenColor { get; set; } = ScreenColor.Highest;

        /// <summary>
        /// The address as an .rdp file writes it ("host" or "host:port").
        /// </summary>
        [XmlIgnore]
        public string Url
        {
            get { return HostWithPort; }
            set { HostWithPort = value; }
        }

        public bool UsesHardDrives { get; set; }

        public bool UsesDevices { get; set; }

        public bool UsesPrinters { get; set; }

        [DefaultValue(true)]
        public bool UsesClipboard { get; set; } = true;

        public bool UsesSmartDevices { get; set; }

        public bool UsesSerialPorts { get; set; }

        public bool Console { get; set; }

        public bool DisableWallpaper { get; set; }

        public bool DisableFullWindowDrag { get; set; }

        public bool DisableMenuAnims { get; set; }

        public bool DisableThemes { get; set; }

        public bool DisableBitmapCache { get; set; }

        public bool DisableCursorSetting { get; set; }

        public bool PromptCredentials { get; set; }

        public bool DesktopComposition { get; set; }

        public bool FontSmoothing { get; set; }

        [DefaultValue(true)]
        public bool AutoReconnection { get; set; } = true;

        [DefaultValue(true)]
        public bool DisplayConnectionBar { get; set; } = true;

        [DefaultValue(SoundHook.PlayLocal)]
        public SoundHook SoundHook { get; set; }

        [DefaultValue(KeyboardHook.RemoteHost)]
        public KeyboardHook KeyboardHook { get; set; }

        [DefaultValue(AuthentificationLevel.NoAuthentification)]
        public AuthentificationLevel AuthentificationLevel { get; set; }

        public string AlternateShell { get; set; }

        public string ShellWorkingDirectory { get; set; }

        /// <summary>
        /// The .rdp file a linked entry opens.
        /// </summary>
        public string RDPFileName { get; set; }

        public VNCConnection VNC { get; set; } = new VNCConnection();

        public SessionToolConnection Tools { get; set; } = new SessionToolConnection();

        public RunAsConnection RunAsConnection { get; set; } = new RunAsConnection();

        /// <summary>
        /// The file an imported entry came from.
        /// </summary>
        public string ImportSource { get; set; }

        /// <summary>
        /// A password an imported file gives in clear text; the import stores it as the entry's
        /// password and empties it.
        /// </summary>
        public string ClearTextPassword { get; set; }

        public string TemplateName { get; set; }

        [DefaultValue(DescriptionMode.Text)]
        public DescriptionMode DescriptionMode { get; set; }

        public string DescriptionRtf { get; set; }

        public string DescriptionUrl { get; set; }

        [XmlIgnore]
        public string DescriptionUrlFormatted => VariableManager.ReplaceVariables(DescriptionUrl, this);

        [XmlIgnore]
        public string NameFormatted => VariableManager.ReplaceVariables(Name, this);

        /// <summary>
        /// The entry this one is listed under (a folder's child).
        /// </summary>
        [XmlIgnore]
        public Connection Parent { get; set; }

        public PasswordHistory[] PasswordHistory { get; set; }

        /// <summary>
        /// The width of a fixed screen size ("Custom1024x768" is 1024 wide), else 0.
        /// </summary>
        [XmlIgnore]
        public int RdpScreenWidth => ParseScreenSize(1);

        [XmlIgnore]
        public int RdpScreenHeight => ParseScreenSize(2);

        /// <summary>
        /// The window's place and size for the .rdp file's "winposstr" (after "0,3,"): left, top,
        /// right, bottom of the screen size, or of 800x600.
        /// </summary>
        public string GetRdpWinPosStr(OpenConnectionMode openConnectionMode)
        {
            var width = ScreenSize == ScreenSize.CustomScreenSize ? RDP.CustomWidth : RdpScreenWidth;
            var height = ScreenSize == ScreenSize.CustomScreenSize ? RDP.CustomHeight : RdpScreenHeight;
            return string.Format(CultureInfo.InvariantCulture, "0,0,{0},{1}", width > 0 ? width : 800, height > 0 ? height : 600);
        }

        /// <summary>
        /// Drops the secrets an entry holds: its password, the private key's data and passphrase.
        /// </summary>
        public void ClearCredential()
        {
            HostPassword = null;
            ClearTextPassword = null;
            Credentials.PrivateKeyData = null;
            Credentials.PrivateKeyPassPhrase = null;
            Credentials.PrivateKeyOverridePassword = null;
            Terminal.Password = null;
            Terminal.PrivateKeyPassPhrase = null;
        }

        public void ClearPasswordHistory()
        {
            PasswordHistory = null;
        }

        private int ParseScreenSize(int group)
        {
            var match = Regex.Match(ScreenSize.ToString(), @"^Custom(\d+)x(\d+)$");
            return match.Success ? int.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
        }
    }

    [Serializable]
    public class VNCConnection
    {
        public string ConfigFileName { get; set; }
    }

    [Serializable]
    public class SessionToolConnection
    {
        public string CredentialConnectionID { get; set; }
    }

    [Serializable]
    public class RunAsConnection
    {
        public string CredentialConnectionID { get; set; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The management engine login of a machine (remote power on, reset).
    /// </summary>
    [Serializable]
    public class IntelConnection
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }

    public partial class Connection
    {
        public IntelConnection Intel { get; set; } = new IntelConnection();
    }
}
