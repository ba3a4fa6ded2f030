using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using OtpNet;
using WebKit;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// What the web login of an entry fills in and submits.
    /// </summary>
    public interface IWebConnection
    {
        string UserNameControlId { get; }

        string PasswordControlId { get; }

        string DomainControlId { get; }

        string SubmitControlId { get; }

        string FormId { get; }

        bool SubmitWithoutUserName { get; }

        bool AutoSubmit { get; }

        WebCustomAutoFillHtmlItem[] CustomAutoFillHtmlItems { get; }

        string WebBrowserUserName { get; }

        string WebBrowserPassword { get; }

        string WebBrowserDomain { get; }

        string OTPKey { get; }

        int OTPTimeStep { get; }

        OTPHashAlgorithm OTPHashAlgorithm { get; }

        OTPCodeSize OTPCodeSize { get; }

        string OTPCredentialId { get; }

        string OTPPrivateVaultSearchString { get; }
    }

    /// <summary>
    /// The login form of a web entry: its fields (by id, name or class) and how it is sent; the
    /// user, password and domain are the entry's.
    /// </summary>
    public partial class WebConnection : IWebConnection
    {
        [XmlIgnore]
        public Connection Owner { get; set; }

        public string UserNameControlId { get; set; }

        public string PasswordControlId { get; set; }

        public string DomainControlId { get; set; }

        public string SubmitControlId { get; set; }

        public string FormId { get; set; }

        public bool SubmitWithoutUserName { get; set; }

        public bool AutoSubmit { get; set; } = true;

        public WebCustomAutoFillHtmlItem[] CustomAutoFillHtmlItems { get; set; } = new WebCustomAutoFillHtmlItem[0];

        public string WebBrowserUserName => Owner?.HostUserName;

        public string WebBrowserPassword => Owner?.HostPassword;

        public string WebBrowserDomain => Owner?.HostDomain;
    }

    /// <summary>
    /// Another field of a login form and the value it gets (asked for when Prompt is set).
    /// </summary>
    [Serializable]
    public class WebCustomAutoFillHtmlItem
    {
        public string Name { get; set; }

        public string HtmlControlID { get; set; }

        public string FormID { get; set; }

        public string InputType { get; set; } = "text";

        public string Value { get; set; }

        public string SecureValue { get; set; }

        public bool Prompt { get; set; }

        public string GetResolvedValue()
        {
            return string.IsNullOrEmpty(SecureValue) ? VariableManager.ExpandVariables(Value) : SecureValue;
        }
    }

    /// <summary>
    /// The login fields found on a page.
    /// </summary>
    public class HtmlDiscoverResult
    {
        public bool Discovered { get; set; }

        public string UserNameControlId { get; set; }

        public string PasswordControlId { get; set; }

        public string SubmitControlId { get; set; }

        public string[] SubmitControlIds { get; set; } = new string[0];

        public string FormId { get; set; }
    }

    public class ModifiedSinceResponse
    {
        public HttpStatusCode StatusCode { get; set; }

        public DateTime LastModified { get; set; }

        public byte[] ByteArray { get; set; }
    }

    public enum OTPResultStatus { Success, InvalidKey }

    public class OtpResult
    {
        public OTPResultStatus Status { get; set; }

        public string Code { get; set; }
    }

    /// <summary>
    /// One-time codes of a key (Base32), as an authenticator makes them.
    /// </summary>
    public static class OtpHelper
    {
        public static OtpResult Generate(string key, int timeStep, OTPHashAlgorithm algorithm, OTPCodeSize codeSize)
        {
            try
            {
                var mode = algorithm == OTPHashAlgorithm.Sha256 ? OtpHashMode.Sha256 : algorithm == OTPHashAlgorithm.Sha512 ? OtpHashMode.Sha512 : OtpHashMode.Sha1;
                var code = new Totp(Base32Encoding.ToBytes(key.Replace(" ", string.Empty)), timeStep, mode, (int)codeSize).ComputeTotp();
                return new OtpResult { Status = OTPResultStatus.Success, Code = code };
            }
            catch (ArgumentException)
            {
                return new OtpResult { Status = OTPResultStatus.InvalidKey };
            }
        }
    }

    /// <summary>
    /// The names and values of a login page's elements.
    /// </summary>
    public static class Constants
    {
        public const string Id = "id";
        public const string id = "id";
        public const string Name = "name";
        public const string ClassName = "class";
        public const string Type = "type";
        public const string Input = "input";
        public const string button = "button";
        public const string form = "form";
        public const string table = "table";
        public const string value = "value";
        public const string data = "data-dl";
        public const string dl = "dl";
        public const string Text = "text";
        public const string Email = "email";
        public const string Tel = "tel";
        public const string Password = "password";
        public const string Button = "button";
        public const string Hidden = "hidden";
        public const string LenghtHeaders = "Content-Length";
    }

    public partial class CredentialsConnection
    {
        public string OTPKey { get; set; }

        public int OTPTimeStep { get; set; } = 30;

        public OTPHashAlgorithm OTPHashAlgorithm { get; set; }

        public OTPCodeSize OTPCodeSize { get; set; } = OTPCodeSize.Code6Digits;
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    using Daldevel.RemoteDesktopManager.Business;

    /// <summary>
    /// The DOM helpers of the web login (the elements of a frame or below a node, an input's type).
    /// </summary>
    public static class WebKitExtensions
    {
        public static T[] GetAllElements<T>(this WebFrame frame) where T : DomElement
        {
            return frame.DomDocument?.All<T>() ?? new T[0];
        }

        public static T[] All<T>(this DomNode node) where T : DomElement
        {
            return node.Descendants.OfType<T>().ToArray();
        }

        /// <summary>
        /// The input's type in lower case ("text" for an input without one).
        /// </summary>
        public static string Type(this DomHtmlElement element)
        {
            var type = element.GetAttribute(Constants.Type).ToLowerInvariant();
            return type.Length == 0 && element.LocalName == Constants.Input ? Constants.Text : type;
        }

        public static void Click(this DomHtmlElement element, WebView webView)
        {
            element.Click();
        }
    }

    /// <summary>
    /// The user's private vault as the web login reads it (this client has none).
    /// </summary>
    public static class PrivateConnectionService
    {
        public static Connection[] Connections => PrivateConnectionManager.Connections;

        public static string FindConnectionIDByName(string name)
        {
            return Connections.FirstOrDefault(c => c.Name == name)?.ID.ToString();
        }

        public static Connection FindConnection(string id)
        {
            return Connections.FirstOrDefault(c => c.ID.ToString() == id);
        }
    }
}

namespace Daldevel.Utils
{
    public static class StreamUtils
    {
        public static void Copy(Stream source, Stream destination)
        {
            source.CopyTo(destination);
        }
    }
}
