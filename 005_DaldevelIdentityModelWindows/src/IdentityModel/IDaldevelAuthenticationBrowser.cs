namespace Daldevel.IdentityModel
{
    /// <summary>
    /// A browser that shows the sign-in page and tells its caller where it navigates.
    /// </summary>
    public interface IDaldevelAuthenticationBrowser
    {
        event DaldevelAuthenticationBrowserClosingEventHandler OnClosing;

        event DaldevelAuthenticationBrowserNavigatingEventHandler OnNavigating;

        void Close();

        void Open(string url);

        void SetObjectForScripting(object forScripting);
    }
}
