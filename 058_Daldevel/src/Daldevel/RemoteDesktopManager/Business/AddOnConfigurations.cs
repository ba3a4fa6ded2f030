using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The settings of the former Windows Explorer add-on.
    /// </summary>
    [Serializable]
    [XmlRoot("WindowsExplorer")]
    public class WindowsExplorerConfiguration
    {
        public bool CloseSessionIfCannotNavigate { get; set; }

        public string Domain { get; set; }

        public string Folder { get; set; }

        public bool HideNavigationPane { get; set; }

        public string Host { get; set; }

        public string Password { get; set; }

        public bool RunAsAdmin { get; set; }

        public bool ShowHiddenFiles { get; set; }

        public bool UseRemote { get; set; }

        public string UserName { get; set; }

        public int ViewStyle { get; set; }

        public static WindowsExplorerConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<WindowsExplorerConfiguration>(xml, false) ?? new WindowsExplorerConfiguration();
    }

    [Serializable]
    [XmlRoot("AzureStorageExplorer")]
    public class AzureStorageExplorerConfiguration
    {
        public string AccountName { get; set; }

        public string AccountSharedKey { get; set; }

        public string Container { get; set; }

        public bool ForceNodeRefresh { get; set; }

        public string LocalPath { get; set; }

        public bool ShowFilesInTreeView { get; set; }

        public bool ShowLocalFiles { get; set; }

        public bool UseDevelopmentStorage { get; set; }

        public bool UseSSL { get; set; }

        public bool UseXLargeImageForRoot { get; set; }

        public static AzureStorageExplorerConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<AzureStorageExplorerConfiguration>(xml, false) ?? new AzureStorageExplorerConfiguration();
    }

    [Serializable]
    [XmlRoot("Vmrc")]
    public class VmrcConfiguration
    {
        public bool AuthPassthrough { get; set; }

        public string Domain { get; set; }

        public bool Fullsreen { get; set; }

        public string Hostname { get; set; }

        public string Password { get; set; }

        public bool PromptForVMName { get; set; }

        public string UserName { get; set; }

        public bool UseVMPlayer { get; set; }

        public string VMid { get; set; }

        public string VMName { get; set; }

        public string VMPathAndFile { get; set; }

        public bool EvteToConsole { get; set; }

        public static VmrcConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<VmrcConfiguration>(xml, false) ?? new VmrcConfiguration();
    }

    [Serializable]
    [XmlRoot("Office")]
    public class OfficeConfiguration
    {
        public string Filename { get; set; }

        public DocumentDataMode DocumentDataMode { get; set; }

        public static OfficeConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<OfficeConfiguration>(xml, false) ?? new OfficeConfiguration();
    }
}

namespace RemoteDesktopManager.AddOn
{
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// The settings of the VPN add-on of the open VPN client, as XML in the entry.
    /// </summary>
    [Serializable]
    [XmlRoot(RootElement)]
    public class OpenVPNConfiguration
    {
        public const string RootElement = "OpenVPNConfiguration";
        public const string _root = "<" + RootElement;

        public bool AuthUserPass { get; set; }

        public bool AuthStoreCredentials { get; set; }

        public OpenVPNTwoFactorAuthenticatorType TwoFactorAuthenticatorType { get; set; }

        public OpenVPNOTPSource OTPSource { get; set; }

        public string OTPConnectionID { get; set; }

        public string Name { get; set; }

        public string ConfigFile { get; set; }

        public List<OpenVPNConnection> HostConfigurations { get; set; } = new List<OpenVPNConnection>();

        public List<string> AdditionalParameters { get; set; } = new List<string>();

        public string Protocol { get; set; }

        public string Device { get; set; }

        public string DeviceNode { get; set; }

        public int LocalPort { get; set; }

        public bool RemoteRandom { get; set; }

        public string ResolveRetry { get; set; }

        public bool NoBind { get; set; }

        public bool AllowFloat { get; set; }

        public bool PersistKey { get; set; }

        public bool PersistTun { get; set; }

        public int ConnectRetry { get; set; }

        public int ConnectRetryMax { get; set; }

        public string HttpProxy { get; set; }

        public string HttpProxyPort { get; set; }

        public int HttpProxyTimeout { get; set; }

        public bool HttpProxyRetry { get; set; }

        public string SocksProxy { get; set; }

        public string SocksProxyPort { get; set; }

        public bool SocksProxyRetry { get; set; }

        public bool MuteReplayWarnings { get; set; }

        public bool NSCertType { get; set; }

        public string Cipher { get; set; }

        public bool CompLZO { get; set; }

        public int Verb { get; set; }

        public int Mute { get; set; }

        public bool ExplicitExitNotify { get; set; }

        public string AuthRetry { get; set; }

        public bool UsePKCS12 { get; set; }

        public string PKCS12FileName { get; set; }

        public byte[] PKCS12FileData { get; set; }

        public string CAFileName { get; set; }

        public byte[] CAFileData { get; set; }

        public string CertFileName { get; set; }

        public byte[] CertFileData { get; set; }

        public string KeyFileName { get; set; }

        public byte[] KeyFileData { get; set; }

        public string TLSKey { get; set; }

        public byte[] TLSKeyFile { get; set; }

        public int TLSType { get; set; }

        public static OpenVPNConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<OpenVPNConfiguration>(xml, false) ?? new OpenVPNConfiguration();

        public string ToXml() => SerializationUtils.SaveObjectToString(this);
    }

    [Serializable]
    [XmlRoot(RootElement)]
    public class SophosVPNConfiguration
    {
        public const string RootElement = "SophosVPNConfiguration";
        public const string _root = "<" + RootElement;

        public bool AuthUserPass { get; set; }

        public bool AuthStoreCredentials { get; set; }

        public OpenVPNTwoFactorAuthenticatorType TwoFactorAuthenticatorType { get; set; }

        public OpenVPNOTPSource OTPSource { get; set; }

        public string OTPConnectionID { get; set; }

        public static SophosVPNConfiguration FromXml(string xml) => SerializationUtils.LoadObjectFromString<SophosVPNConfiguration>(xml, false) ?? new SophosVPNConfiguration();

        public string ToXml() => SerializationUtils.SaveObjectToString(this);
    }
}

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The user and password a VPN add-on hands to the VPN program when it connects.
    /// </summary>
    public class OpenVPNCredentialsParameters
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// One remote of a VPN configuration (a "remote" line with the settings that follow it).
    /// </summary>
    [Serializable]
    public class OpenVPNConnection
    {
        public OpenVPNConnection()
        {
        }

        public OpenVPNConnection(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; set; }

        public int Port { get; set; }

        public string Proto { get; set; }

        public int LPort { get; set; }

        public int ConnectRetry { get; set; }

        public int ConnectRetryMax { get; set; }

        public string HttpProxyHost { get; set; }

        public int HttpProxyHostPort { get; set; }

        public int HttpProxyTimeout { get; set; }

        public bool HttpProxyRetry { get; set; }

        public string SocksProxyHost { get; set; }

        public int SocksProxyHostPort { get; set; }

        public bool SocksProxyRetry { get; set; }

        public bool NoBind { get; set; }

        public bool AllowFloat { get; set; }
    }
}

namespace RemoteDesktopManager.AddOn.Properties
{
    public static class OpenVPNResources
    {
        public static string ConfigExportedToX => "Configuration exported to {0}.";
        public static string CouldNotExportConfigurationMakeSureYouHavePermission => "Could not export the configuration, make sure you have permission to write to ";
        public static string CouldNotCreateTempFilesForConnection => "Could not create the temporary files of the connection.";
        public static string ImportFailedVerifyThatAtLeastOneRemoteLineExistsInTheFileAndTryAgain => "Import failed, verify that at least one remote line exists in the file and try again.";
        public static string ImportSuccessful => "Import successful.";
        public static string ImportFailedPleaseReportThisErrorToUs => "Import failed, please report this error to us.";
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// A command line built from switches and values.
    /// </summary>
    public class ProcessArgumentBuilder
    {
        private readonly System.Collections.Generic.List<string> arguments = new System.Collections.Generic.List<string>();

        public ProcessArgumentBuilder(string first)
        {
            AddValue(first);
        }

        public void AddValue(string value)
        {
            arguments.Add(value);
        }

        public void AddSwitch(string name)
        {
            arguments.Add(name);
        }

        public void AddSwitchAndValue(string name, string value)
        {
            arguments.Add(name);
            arguments.Add(value);
        }

        public override string ToString()
        {
            return string.Join(" ", arguments);
        }

        /// <summary>
        /// The value in double quotes (inner quotes doubled), as one argument of a command line.
        /// </summary>
        public static string QuoteString(string value)
        {
            return "\"" + (value ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
