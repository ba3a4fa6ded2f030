namespace Daldevel.IdentityModel
{
    using System;

    public delegate void DaldevelAuthenticationBrowserClosingEventHandler(object sender, bool closed);

    public delegate void DaldevelAuthenticationBrowserNavigatingEventHandler(object sender, Uri uri);
}
