using System;
using System.Configuration;

namespace Daldevel.IdentityModel
{
    /// <summary>
    /// Where and how a user signs in to the online services: the sign-in authority, the client,
    /// the redirect and scopes, and the sign-in window. AuthorityOverride (the program's
    /// -authority option), else the appSetting "Daldevel.IdentityModel.Authority", points the
    /// client at another authority (a sign-in service of this machine).
    /// </summary>
    public class DaldevelAuthenticationContext
    {
        public const string AuthoritySetting = "Daldevel.IdentityModel.Authority";

        public static string AuthorityOverride { get; set; }

        public DaldevelAuthenticationContext(IDaldevelAuthenticationBrowser browser, string authority, string redirectUri, string clientID, string[] scope)
        {
            Browser = browser;
            Authority = AuthorityOverride ?? ConfigurationManager.AppSettings[AuthoritySetting] ?? authority;
            RedirectUri = redirectUri;
            ClientID = clientID;
            Scope = scope ?? new string[0];
        }

        public IDaldevelAuthenticationBrowser Browser { get; }

        public string Authority { get; }

        public string RedirectUri { get; }

        public string ClientID { get; }

        public string[] Scope { get; }

        /// <summary>
        /// Asks for the password even when a session could be reused.
        /// </summary>
        public bool ForcePrompt { get; set; }
    }

    /// <summary>
    /// Hands the sign-in window's events on, as the newer sign-in page expects them.
    /// </summary>
    public class LucidDecorator : IDaldevelAuthenticationBrowser
    {
        private readonly IDaldevelAuthenticationBrowser browser;

        public LucidDecorator(IDaldevelAuthenticationBrowser browser)
        {
            this.browser = browser;
        }

        public event DaldevelAuthenticationBrowserClosingEventHandler OnClosing
        {
            add { if (browser != null) browser.OnClosing += value; }
            remove { if (browser != null) browser.OnClosing -= value; }
        }

        public event DaldevelAuthenticationBrowserNavigatingEventHandler OnNavigating
        {
            add { if (browser != null) browser.OnNavigating += value; }
            remove { if (browser != null) browser.OnNavigating -= value; }
        }

        public void Close()
        {
            browser?.Close();
        }

        public void Open(string url)
        {
            browser?.Open(url);
        }

        public void SetObjectForScripting(object scriptingObject)
        {
            browser?.SetObjectForScripting(scriptingObject);
        }
    }

    /// <summary>
    /// A sign-in window that knows the user name to suggest.
    /// </summary>
    public interface IAuthenticationDialog
    {
        string UserName { get; set; }
    }
}

namespace Daldevel.IdentityModel.Networking
{
}
