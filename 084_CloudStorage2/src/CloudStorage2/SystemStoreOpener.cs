/*
 * Opens a certificate store by name through WinSSL.CertOpenStore with the given flags and turns a
 * zero handle into CryptoException 0x10f carrying the formatted last error; the returned handle is
 * not closed here.
 */
namespace CloudStorage2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.Win32;
    
    internal sealed class SystemStoreOpener
    {
        internal static IntPtr OpenStore(int flags, string storeName)
        {
            IntPtr handle = nsoftware.Sys.Internal.Public.WinSSL.CertOpenStore(10, 0, IntPtr.Zero, flags, storeName);
            if (handle == IntPtr.Zero)
            {
                string message = "Cannot open certificate store: " + nsoftware.Sys.Internal.Public.NSSystem.FormatLastError();
                throw new CryptoException(0x10f, message);
            }
            return handle;
        }
    }
}
