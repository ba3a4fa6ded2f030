namespace Daldevel.RemoteDesktopManager
{
    public enum DataEntryConnectionType { Credentials, Wallet, Passport, Identity, Alarm, Custom, Telnet, SecureNote, Software, Email }

    public enum DefaultBoolean { Default, True, False, None = Default }

    public enum DisplayMonitor { Primary, Current, SpanAllDisplays, Secondary }

    /// <summary>
    /// The values are those of the .rdp file's "gatewayusagemethod".
    /// </summary>
    public enum RDPGatewayUsageMethod { DoNotUse = 0, Always = 1, TryFirst = 2, ServerDefined = 3, Impersonation = 4, Never = DoNotUse, DetectGatewayServerSettings = TryFirst }

    public enum RDPGatewayProfileUsageMethod { Default = 0, Explicit = 1, Existing = 2, SpecificSettings = Explicit }

    /// <summary>
    /// The values are those of the .rdp file's "gatewaycredentialssource".
    /// </summary>
    public enum RDPGatewayCredentialsSource { UserPass = 0, SmartCard = 1, NTLMSSP = 4, Cookie = 5 }

    /// <summary>
    /// The values are those of the .rdp file's "networkconnectiontype", as the import reads them.
    /// </summary>
    public enum RDPNetworkConnectionType { Default = 0, Modem = 1, Broadband = 2, Satellite = 3, ConnectionProblems = 4, LAN = 5, WAN = 6 }

    public enum RDPScreenSizingMode { Default, Stretch, Auto, Custom, Fit }

    public enum RDPType { Normal, Azure, HyperV }

    public enum RDPVideoPlaybackMode { HighQuality = 0, MediumQuality = 1 }

    /// <summary>
    /// The colour depth in bits per pixel (the .rdp file's "session bpp").
    /// </summary>
    public enum ScreenColor { Low = 8, Medium = 15, High = 16, Higher = 24, Highest = 32 }

    public enum ScreenSize
    {
        Default,
        FullScreen,
        CustomScreenSize,
        Current,
        Working,
        Custom640x480,
        Custom800x600,
        Custom1024x768,
        Custom1152x864,
        Custom1280x1024,
        Custom1440x900,
        Custom1600x1200,
        Custom1680x1050,
        Custom1920x1200,
        Custom1920x1080,
    }
}
