/*
 * Owns a CryptoAPI provider handle and a key handle and wraps the WinSSL calls that acquire a
 * provider context, generate a key and import a key blob. AcquireContextWithFlags must succeed
 * before GenerateKey or ImportKey, which both use providerHandle and store the new key in
 * keyHandle. Release frees both handles and zeroes them, so a second call, or the finalizer after
 * an explicit call, does nothing more.
 */
namespace CloudStorage2
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using Microsoft.Win32;
    
    internal sealed class CryptoProviderContext
    {
        private IntPtr providerHandle;
        private IntPtr keyHandle;

        internal CryptoProviderContext()
        {
            this.providerHandle = IntPtr.Zero;
            this.keyHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Finalizer fallback that releases any handles not released explicitly.
        /// </summary>
        ~CryptoProviderContext()
        {
            this.Release();
        }

        internal IntPtr GetContextHandle()
        {
            return this.providerHandle;
        }

        /// <summary>
        /// The provider context is released before the key is destroyed.
        /// </summary>
        internal void Release()
        {
            this.ReleaseContext();
            this.DestroyKey();
        }

        private void ReleaseContext()
        {
            if (this.providerHandle != IntPtr.Zero)
            {
                nsoftware.Sys.Internal.Public.WinSSL.CryptReleaseContext(this.providerHandle, 0);
                this.providerHandle = IntPtr.Zero;
            }
        }

        private void DestroyKey()
        {
            if (this.keyHandle != IntPtr.Zero)
            {
                nsoftware.Sys.Internal.Public.WinSSL.CryptDestroyKey(this.keyHandle);
                this.keyHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Returns a provider type and may shorten the name. Empty or null gives 1. A name with a
        /// colon after its first character, such as "Some Provider:24", returns 24 and leaves "Some
        /// Provider" in providerName. If the suffix is not a number, the exception is swallowed and
        /// the full text, colon included, is matched against the known names ignoring case, which
        /// fails and returns 1.
        /// </summary>
        public static uint GetProviderType(ref string providerName)
        {
            int index;
            if (ByteArrayHelper.IsEmptyText(providerName))
            {
                return 1;
            }
            index = providerName.IndexOf(':');
            if (index > 0)
            {
                try
                {
                    uint parsedType = uint.Parse(providerName.Substring(index + 1));
                    providerName = providerName.Substring(0, index);
                    return parsedType;
                }
                catch
                {
                }
            }
            if (string.Compare(providerName, "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 13;
            }
            if (string.Compare(providerName, "Microsoft Base DSS Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 3;
            }
            if (string.Compare(providerName, "Microsoft DH SChannel Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 0x12;
            }
            if (string.Compare(providerName, "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 13;
            }
            if (string.Compare(providerName, "Microsoft Enhanced RSA and AES Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 0x18;
            }
            if (string.Compare(providerName, "Microsoft RSA SChannel Cryptographic Provider", StringComparison.CurrentCultureIgnoreCase) == 0)
            {
                return 12;
            }
            return 1;
        }

        internal void AcquireContext(string providerName, string containerName)
        {
            this.AcquireContextWithFlags(providerName, containerName, 0);
        }

        /// <summary>
        /// Any previous handles are released first, and an empty name becomes null so that no
        /// provider name is passed.
        /// </summary>
        internal void AcquireContextWithFlags(string providerName, string containerName, uint flags)
        {
            this.Release();
            if ((providerName != null) && (providerName.Length == 0))
            {
                providerName = null;
            }
            uint providerType = GetProviderType(ref providerName);
            if (!nsoftware.Sys.Internal.Public.WinSSL.CryptAcquireContext(ref this.providerHandle, containerName, providerName, providerType, flags))
            {
                string message;
                // When flag 16 is part of flags, a failure returns silently, with no retry and no
                // exception.
                if ((flags & 16) != 0x10)
                {
                    // Only the single error code compared here leads to a second attempt with 8
                    // added to the flags, the path the error text calls creating a new keyset; any
                    // other error throws 0xdd with the formatted last error.
                    if (-2146893802 != nsoftware.Sys.Internal.Public.NSSystem.GetLastError())
                    {
                        message = string.Format("Could not acquire CSP: {0}", nsoftware.Sys.Internal.Public.NSSystem.FormatLastError());
                        throw new CryptoException(0xdd, message);
                    }
                    if (!nsoftware.Sys.Internal.Public.WinSSL.CryptAcquireContext(ref this.providerHandle, containerName, providerName, providerType, 8 | flags))
                    {
                        message = string.Format("Could not create new keyset: {0}", nsoftware.Sys.Internal.Public.NSSystem.FormatLastError());
                        throw new CryptoException(0xdd, message);
                    }
                }
            }
        }

        internal void GenerateKey(int algorithmId, uint keyLength)
        {
            this.GenerateKeyWithFlags(algorithmId, keyLength, 1);
        }

        internal void GenerateKeyWithFlags(int algorithmId, uint keyLength, int flags)
        {
            // The key length goes in the upper 16 bits and the flags in the lower ones, so 2048
            // with flags 1 gives 0x08000001.
            if (!nsoftware.Sys.Internal.Public.WinSSL.CryptGenKey(this.providerHandle, algorithmId, (keyLength << 0x10) | (uint)flags, ref this.keyHandle))
            {
                throw new CryptoException(0xde, "Could not generate key.");
            }
        }

        /// <summary>
        /// A failure throws NamedRecord carrying the last native error code.
        /// </summary>
        internal void ImportKey(byte[] keyBlob, uint flags)
        {
            if (!nsoftware.Sys.Internal.Public.WinSSL.CryptImportKey(this.providerHandle, keyBlob, keyBlob.Length, IntPtr.Zero, flags, ref this.keyHandle))
            {
                int lastError = nsoftware.Sys.Internal.Public.NSSystem.GetLastError();
                throw new NamedRecord(lastError, "Could not import key.");
            }
        }
    }
}
