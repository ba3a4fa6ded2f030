using System;
using System.IO;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Reads the XML that an add-on kept in an entry's properties; empty or unreadable XML gives
    /// the defaults.
    /// </summary>
    public static class AddOnConfigurationReader
    {
        public static T FromXml<T>(string xml) where T : new()
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return new T();
            }

            try
            {
                using (var reader = new StringReader(xml))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                return new T();
            }
        }

        public static string ToXml<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }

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

        public static WindowsExplorerConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<WindowsExplorerConfiguration>(xml);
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

        public static AzureStorageExplorerConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<AzureStorageExplorerConfiguration>(xml);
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

        public static VmrcConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<VmrcConfiguration>(xml);
    }

    [Serializable]
    [XmlRoot("Office")]
    public class OfficeConfiguration
    {
        public string Filename { get; set; }

        public DocumentDataMode DocumentDataMode { get; set; }

        public static OfficeConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<OfficeConfiguration>(xml);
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

        public static OpenVPNConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<OpenVPNConfiguration>(xml);

        public string ToXml() => AddOnConfigurationReader.ToXml(this);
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

        public static SophosVPNConfiguration FromXml(string xml) => AddOnConfigurationReader.FromXml<SophosVPNConfiguration>(xml);

        public string ToXml() => AddOnConfigurationReader.ToXml(this);
    }
}
