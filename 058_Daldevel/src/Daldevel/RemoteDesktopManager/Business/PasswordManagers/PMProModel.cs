using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A password manager's authentication token of a user on a workstation.
    /// </summary>
    [Serializable]
    public class PMProToken
    {
        public string UserName { get; set; }

        public string Workstation { get; set; }

        public string Token { get; set; }
    }

    public class PMProResourceAccountDetail
    {
        public string ResourceName { get; set; }

        public string AccountName { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// The user's settings of this machine (OptionsUser.xml): the password manager's tokens.
    /// </summary>
    [Serializable]
    public class UserSettings
    {
        public List<PMProToken> PMProTokenList { get; set; } = new List<PMProToken>();

        [XmlIgnore]
        public PMProToken[] PMProTokenArray => PMProTokenList.ToArray();
    }

    public partial class CredentialsConnection
    {
        public string PMProWebUrl { get; set; }

        public int PMProPort { get; set; }

        public string PMProAuthToken { get; set; }

        public string PMProResourceID { get; set; }

        public string PMProAccountID { get; set; }
    }

    public static class BusinessHelper
    {
        /// <summary>
        /// The address with the port (when one is given and the address has none).
        /// </summary>
        public static string AddPortToHost(string host, int port)
        {
            if (port <= 0 || string.IsNullOrEmpty(host))
            {
                return host;
            }

            var uri = new UriBuilder(host.Contains("://") ? host : "https://" + host);
            if (uri.Uri.IsDefaultPort)
            {
                uri.Port = port;
            }

            return uri.Uri.GetLeftPart(UriPartial.Authority) + uri.Path.TrimEnd('/');
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.PasswordManagers
{
    /// <summary>
    /// The names of the password manager's request parameters.
    /// </summary>
    public static class DefaultParameters
    {
        public const string ResourceID = "RESOURCEID";
        public const string AccountID = "ACCOUNTID";
        public const string AuthToken = "AUTHTOKEN";
        public const string ApplicationName = "APPLICATIONNAME";
    }

    public class PMProResult
    {
        public string Status { get; set; }

        public string Message { get; set; }
    }

    public class PMProOperation<T>
    {
        public PMProResult Result { get; set; }

        public T Details { get; set; }
    }

    /// <summary>
    /// The password manager's answers: { "operation": { "result": { "status", "message" }, "Details": ... } }.
    /// </summary>
    public class PMProResponse<T>
    {
        public PMProOperation<T> Operation { get; set; }
    }

    public class PMProResourcesDetail
    {
        public string ResourceID { get; set; }

        public string ResourceName { get; set; }

        public string ResourceDescription { get; set; }
    }

    public class PMProAccount
    {
        public string AccountID { get; set; }

        public string AccountName { get; set; }
    }

    public class PMProAccountList
    {
        public PMProAccount[] Accounts { get; set; }
    }

    public class PMProPassword
    {
        public string Password { get; set; }
    }

    public class PMProResourcesResponse : PMProResponse<PMProResourcesDetail[]>
    {
    }

    public class PMProResourceAccountListResponse : PMProResponse<PMProAccountList>
    {
    }

    public class PMProResourceAccountDetailsResponse : PMProResponse<PMProResourceAccountDetail>
    {
    }

    public class PMProPasswordResponse : PMProResponse<PMProPassword>
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class I18N
    {
        public static class Strings
        {
            public static string HostedPasswordNotFoundMessage => "The password manager's token of this entry was not found in your settings.";
        }
    }
}
