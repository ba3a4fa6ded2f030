using System;
using System.Security.Cryptography;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Helpers
{
    public static class ImportExportHelper
    {
        /// <summary>
        /// Decrypts an export protected by ImportExportManager.Protect: the master key is a key
        /// (Base64) or a password. A wrong one gives an Error result, not the text.
        /// </summary>
        public static InfoResult<string> Unprotect(string content, string masterKey)
        {
            try
            {
                var key = Cryptography.Utils.DecodeFromBase64(masterKey);
                var text = key != null ? Managed.DecryptWithKeyAsUtf8String(content, key) : Managed.DecryptWithPasswordAsUtf8String(content, masterKey);
                if (SerializationUtils.IsXml(text))
                {
                    return new InfoResult<string> { Result = SaveResult.Success, Data = text };
                }
            }
            catch (Exception ex) when (ex is CryptographicException || ex is FormatException || ex is DaldevelCryptoException || ex is ArgumentException)
            {
                return new InfoResult<string> { Result = SaveResult.Error, ErrorMessage = ex.Message };
            }

            return new InfoResult<string> { Result = SaveResult.Error };
        }
    }
}
