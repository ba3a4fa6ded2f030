/*
 * Gives the rest of the app certificate operations backed by the macOS keychain, each looked up by
 * thumbprint through KeychainManager. FindCertificate converts the keychain certificate to an
 * X509Certificate2, and IsValidateCertificate passes the validity check straight through.
 * DecryptData uses the keychain private key of the matching certificate to decrypt a byte block
 * with OAEP padding.
 */
using Daldevel.NativeHelper;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Foundation;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Daldevel.RemoteDesktopManager.Services
{
    public class CertificateService : ICertificateService
    {

        #region Clients.ICertificateService Members

        public string ServiceName
        {
            get
            {
                return "CertificateService";
            }
        }

        #endregion

        public byte[] DecryptData(byte[] data, X509Certificate2 certificate)
        {
            var result = KeychainManager.FindCertificate(certificate.Thumbprint);
            NSError error;

            // The bytes go to Base64 and back into NSData only so the native helper receives an
            // NSData holding the same bytes; the helper answers with a Base64 string, which is
            // decoded on return.
            var decryptedStaticString = KeychainHelper.DecryptData(new NSData(Convert.ToBase64String(data), NSDataBase64DecodingOptions.IgnoreUnknownCharacters), result.PrivateKey.Handle, Client.SecurityConstants.kSecPaddingOAEPKey, out error);

            // On failure the error text is logged through LogSilentError and an empty array, not
            // null, is returned, so callers must check Length.
            if (error != null)
            {
                LogService.LogSilentError(error.LocalizedDescription);
                return new byte[]{};
            }

            return Convert.FromBase64String(decryptedStaticString);
        }

        public X509Certificate2 FindCertificate(CertificateSecurityProviderConfiguration configuration)
        {
            var result = KeychainManager.FindCertificate(configuration.Thumbprint);

            // A thumbprint with no keychain match gives null rather than throwing.
            return result != null ? result.Certificate.ToX509Certificate2() : null;
        }

        #region IService Implementations

        public bool IsValidateCertificate(CertificateSecurityProviderConfiguration configuration)
        {
            return KeychainManager.IsValidateCertificate(configuration.Thumbprint);
        }

        #endregion
    }
}
