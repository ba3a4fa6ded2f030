using System.Runtime.InteropServices;

namespace Daldevel.IdentityModel.Windows
{
    /// <summary>
    /// The object that the sign-in page's scripts reach through window.external.
    /// </summary>
    [ComVisible(true)]
    public class LucidCryptoProvider
    {
    }
}
