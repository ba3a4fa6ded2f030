using System;
using System.IO;
using System.Linq;
using Core.Graphics;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// What every add-on tells about itself.
    /// </summary>
    public abstract class BaseAddOn
    {
        public const string ADDON_ID = "{00000000-0000-0000-0000-000000000000}";

        public abstract string AddOnDescription { get; }

        public abstract Guid AddOnID { get; }

        public virtual string AddOnVersion => GetType().Assembly.GetName().Version.ToString();

        public abstract string Name { get; }

        public virtual IImage LargeImage => null;

        public virtual IImage SmallImage => null;

        public virtual string SvgName => null;
    }

    public class VPNOpenResult
    {
        public VPNOpenResult(bool success, string vpnName)
        {
            Success = success;
            VpnName = vpnName;
        }

        public bool Success { get; }

        public string VpnName { get; }
    }

    /// <summary>
    /// An add-on that opens and closes a VPN through another program, with the settings the entry
    /// keeps for it (the add-on's XML).
    /// </summary>
    public abstract class BaseVPNAddOn3 : BaseAddOn
    {
        public virtual bool SupportCredentials => false;

        public abstract VPNOpenResult Open(string parameters);

        public virtual VPNOpenResult Open(string parameters, string oneTimePassword)
        {
            return Open(parameters);
        }

        public abstract bool Close(string vpnName, string parameters);

        public virtual string GetHost(string parameters) => null;

        public virtual string GetUserName(string parameters) => null;

        public virtual string GetDomain(string parameters) => null;

        public virtual string GetPassword(string parameters) => null;

        public virtual string SetHost(string parameters, string host) => parameters;

        public virtual string SetUserName(string parameters, string userName) => parameters;

        public virtual string SetDomain(string parameters, string domain) => parameters;

        public virtual string SetPassword(string parameters, string password) => parameters;
    }

    /// <summary>
    /// A VPN add-on whose one-time password is optional: opening without one asks for none.
    /// </summary>
    public abstract class BaseVPNAddOnOptional : BaseVPNAddOn3
    {
        public override VPNOpenResult Open(string parameters)
        {
            return Open(parameters, null);
        }

        public abstract override VPNOpenResult Open(string parameters, string oneTimePassword);
    }

}

namespace Daldevel.RemoteDesktopManager.AddOn
{
    using global::RemoteDesktopManager.AddOn;

    /// <summary>
    /// The VPN and session add-ons of the client, found by name, ID or class name.
    /// </summary>
    public static class AddOnManager
    {
        public static BaseVPNAddOn3[] VPNAddOns { get; } =
        {
            new global::RemoteDesktopManager.AddOn.CiscoAnyConnectVPNAddOn(),
            new global::RemoteDesktopManager.AddOn.TheGreenBowVPNAddOn(),
            new global::RemoteDesktopManager.AddOn.ViscosityAddOn(),
        };

        public static BaseSessionAddOn4[] SessionAddOns { get; } =
        {
            new global::RemoteDesktopManager.AddOn.SecureCRTAddOn(),
            new Daldevel.RemoteDesktopManager.Services.SimpleHelpAddOn(),
            new Daldevel.RemoteDesktopManager.Business.AzureStorageExplorerAddOn(),
            new Daldevel.RemoteDesktopManager.Business.EvteToVmrcAddOn(),
            new Daldevel.RemoteDesktopManager.Business.WindowsExplorerAddOn(),
        };

        public static BaseVPNAddOn3 FindVPNAddOn(string nameOrID)
        {
            return VPNAddOns.FirstOrDefault(a => Matches(a, nameOrID));
        }

        public static BaseSessionAddOn4 FindSessionAddOn(string nameOrID)
        {
            return SessionAddOns.FirstOrDefault(a => Matches(a, nameOrID));
        }

        private static bool Matches(BaseAddOn addOn, string nameOrID)
        {
            return !string.IsNullOrEmpty(nameOrID) && (string.Equals(addOn.Name, nameOrID, StringComparison.OrdinalIgnoreCase) || (Guid.TryParse(nameOrID, out var id) && id == addOn.AddOnID) || addOn.GetType().Name.StartsWith(nameOrID, StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel
{
    /// <summary>
    /// Where another program is installed: the applications folder (MACFRAMEWORKS_APPLICATIONS,
    /// as the system's scripting sees it) holds a program of that name, else it is not installed.
    /// </summary>
    public static class InstallationPathService
    {
        public static string GetFullPathForApplication(string applicationName)
        {
            var folder = Environment.GetEnvironmentVariable("MACFRAMEWORKS_APPLICATIONS");
            var path = string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, applicationName);
            return path != null && (File.Exists(path) || Directory.Exists(path)) ? path : null;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Kernel.Extensions
{
    public static class ResourceExtensions
    {
        /// <summary>
        /// The text of a resource key (the resources are not part of this code base: the key is
        /// the text), or the default given.
        /// </summary>
        public static string L(this string defaultText, string key)
        {
            return string.IsNullOrEmpty(defaultText) ? key : defaultText;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Style
{
}

namespace RemoteDesktopManager
{
    using Core.Graphics;

    /// <summary>
    /// The images of the add-ons, by name.
    /// </summary>
    public static class ImageResources
    {
        public const string Pcisco = "cisco";

        public static IImage VPNTheGreenBowVPNLarge { get; } = new NamedImage("VPNTheGreenBowVPNLarge");

        public static IImage VPNTheGreenBowVPNSmall { get; } = new NamedImage("VPNTheGreenBowVPNSmall");

        public static IImage GetLargeImage(string name) => new NamedImage(name + "Large");

        public static IImage GetSmallImage(string name) => new NamedImage(name + "Small");
    }

}

namespace RemoteDesktopManager.AddOn
{
    using System.Xml.Serialization;

    /// <summary>
    /// The settings an entry keeps for the VPN add-on of the secure mobility client.
    /// </summary>
    [Serializable]
    [XmlRoot("CiscoAnyConnectVPNConfiguration")]
    public class CiscoAnyConnectVPNConfiguration
    {
        public string Host { get; set; }

        public string Group { get; set; }

        public string UserName { get; set; }

        public string Domain { get; set; }

        public string Password { get; set; }

        public int HostWindowIndex { get; set; } = 1;

        public int CredentialsWindowIndex { get; set; } = 1;

        public int ConnectionTimeout { get; set; } = 5;

        public bool ConnectAnywayConfirmation { get; set; }

        public int ConnectAnywayWindowIndex { get; set; } = 1;

        public static CiscoAnyConnectVPNConfiguration FromXml(string xml)
        {
            return string.IsNullOrEmpty(xml) ? new CiscoAnyConnectVPNConfiguration() : Daldevel.Utils.SerializationUtils.LoadObjectFromString<CiscoAnyConnectVPNConfiguration>(xml, false) ?? new CiscoAnyConnectVPNConfiguration();
        }

        public string ToXml()
        {
            return Daldevel.Utils.SerializationUtils.SaveObjectToString(this);
        }
    }

    /// <summary>
    /// The settings an entry keeps for the VPN add-on of the other VPN program: its connection.
    /// </summary>
    [Serializable]
    [XmlRoot("ViscosityConfiguration")]
    public class ViscosityConfiguration
    {
        public string ConnectionName { get; set; }

        public static ViscosityConfiguration FromXml(string xml)
        {
            return string.IsNullOrEmpty(xml) ? new ViscosityConfiguration() : Daldevel.Utils.SerializationUtils.LoadObjectFromString<ViscosityConfiguration>(xml, false) ?? new ViscosityConfiguration();
        }

        public string ToXml()
        {
            return Daldevel.Utils.SerializationUtils.SaveObjectToString(this);
        }
    }
}

namespace RemoteDesktopManager.AddOn
{
    using System.Diagnostics;

    public enum SessionAddOnConnectionCategory { Default, RemoteConnection, RemoteSession, External, Terminal, FileTransfer, RemoteManagement, Other }

    /// <summary>
    /// The editor of an add-on's settings (a window of the client).
    /// </summary>
    public interface ISessionEditorUserControl
    {
    }

    /// <summary>
    /// The frame an embedded session draws in (a window of the client).
    /// </summary>
    public interface IEmbeddedSessionUserControl
    {
    }

    public interface ISession2
    {
    }

    /// <summary>
    /// An add-on that opens a session of its own kind: in another program (ConnectExternal) or in
    /// a frame of the client (CreateEmbeddedFrame), with the settings the entry keeps for it.
    /// </summary>
    public abstract class BaseSessionAddOn4 : BaseAddOn
    {
        public virtual SessionAddOnConnectionCategory ConnectionCategory => SessionAddOnConnectionCategory.Default;

        public virtual bool SupportCredentialRepository => false;

        public virtual bool SupportCredentials => false;

        public virtual bool SupportEmbedded => false;

        public virtual bool SupportPreConnect => false;

        public virtual Process ConnectExternal(string parameters) => null;

        public abstract ISessionEditorUserControl CreateEditor();

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters) => null;

        public virtual IEmbeddedSessionUserControl CreateEmbeddedFrame(string parameters, ISession2 session) => CreateEmbeddedFrame(parameters);

        public virtual Process[] GetOpenedConnections() => new Process[0];

        public virtual string GetHost(string parameters) => null;

        public virtual string GetUserName(string parameters) => null;

        public virtual string GetPassword(string parameters) => null;

        public virtual string SetUserName(string parameters, string userName) => parameters;

        public virtual string SetPassword(string parameters, string password) => parameters;
    }

    public abstract class BaseSessionAddOn6 : BaseSessionAddOn4
    {
    }

    /// <summary>
    /// The settings an entry keeps for the external terminal add-on: its saved session (or a
    /// direct SSH address) and how it opens.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("SecureCRTConfiguration")]
    public class SecureCRTConfiguration
    {
        public Daldevel.RemoteDesktopManager.Interface.Data.Enum.SecureCRTConnectMode ConnectMode { get; set; }

        public string SessionName { get; set; }

        public string SharedSessionsDirectory { get; set; }

        public string Host { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool NewTab { get; set; }

        public string SessionTabName { get; set; }

        public string OtherParameters { get; set; }

        public static SecureCRTConfiguration FromXml(string xml)
        {
            return string.IsNullOrEmpty(xml) ? new SecureCRTConfiguration() : Daldevel.Utils.SerializationUtils.LoadObjectFromString<SecureCRTConfiguration>(xml, false) ?? new SecureCRTConfiguration();
        }

        public string ToXml()
        {
            return Daldevel.Utils.SerializationUtils.SaveObjectToString(this);
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Interface.Data.Enum
{
    public enum SecureCRTConnectMode { Session, SshUrl }
}

namespace Daldevel.RemoteDesktopManager.Plugins
{
}

namespace Core
{
    /// <summary>
    /// The settings an entry keeps for the remote support add-on: the technician's address and
    /// login.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlRoot("SimpleHelpConfiguration")]
    public class SimpleHelpConfiguration
    {
        public string TechnicianLink { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public static SimpleHelpConfiguration FromXml(string xml)
        {
            return string.IsNullOrEmpty(xml) ? new SimpleHelpConfiguration() : Daldevel.Utils.SerializationUtils.LoadObjectFromString<SimpleHelpConfiguration>(xml, false) ?? new SimpleHelpConfiguration();
        }

        public string ToXml()
        {
            return Daldevel.Utils.SerializationUtils.SaveObjectToString(this);
        }
    }
}
