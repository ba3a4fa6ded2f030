/*
 * Signs and verifies byte arrays with the active key exported from a certificate, or with a
 * KeyStore passed in directly, and dispatches on the key type (RSA, DSA, ECDSA, EdDSA) to a
 * CryptoEngine. SignData and VerifyData are thin wrappers that pass usePss as false, and SignData
 * also passes signatureFormat 0. Signing tries a Windows native handle when the exported key lacks
 * the values a software signature needs, and otherwise falls through to SignWithKey. For ECDSA
 * keys, each path replaces the requested hash according to curveId before hashing. Signing
 * failures surface as CodecException, while TryVerifyData turns any exception into false.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{

    sealed class DataSigner
    {
        public static byte[] SignData(Certificate2 certificate, byte[] data, string hashAlgorithm)
        {
            // Passes usePss false and signatureFormat 0; SignDataWithOptions does the work.
            return SignDataWithOptions(certificate, data, hashAlgorithm, false, 0);
        }
        public static byte[] SignDataWithOptions(Certificate2 certificate, byte[] data, string hashAlgorithm, bool usePss, int signatureFormat)
        {
            // Checked first, so a certificate without a private key fails with a CodecException
            // before any export or key lookup.
            if (!certificate.HasPrivateKey())
            {
                throw new CodecException("Signing Error: Cannot get the private key from the certificate.");
            }
            // The active key of the exported certificate is the key that both the native path and
            // the software path below use.
            KeyStore key = certificate.ExportCertificate().ActiveKey();
            // For ECDSA keys the hash is chosen by the key's curveId value (0, 1, 2 give SHA256,
            // SHA384, SHA512), overriding the caller's argument; any other value keeps the
            // caller's hash.
            if (key.IsEcdsa())
            {
                if (key.EcdsaParameters.curveId == 0)
                {
                    hashAlgorithm = "SHA256";
                }
                else if (key.EcdsaParameters.curveId == 1)
                {
                    hashAlgorithm = "SHA384";
                }
                else if (key.EcdsaParameters.curveId == 2)
                {
                    hashAlgorithm = "SHA512";
                }
            }
            // The native path is taken only when all three conditions hold: the exported key lacks
            // the values SignWithKey needs, the platform is Windows, and the certificate exposes a
            // non-zero native handle. For example, on a non-Windows host such a key skips this
            // block, and SignWithKey then throws its missing-key CodecException.
            if (!key.HasRequiredValues() && CryptoProviderBase.IsWindows() && certificate.GetNativeHandle() != IntPtr.Zero)
            {
                CryptoEngine engine = new CryptoEngine();
                if (key.IsRsa())
                {
                    engine.InitializeRsaFromHandle(certificate.GetNativeHandle());
                    // The engine receives the digest, not the raw data; the hash name is passed
                    // twice, as the digest algorithm and again as a later argument.
                    byte[] hash = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.SignRsa(hash, hashAlgorithm, usePss, hashAlgorithm, -1);
                }
                else if (key.IsEcdsa())
                {
                    engine.InitializeEdDsaFromHandle(certificate.GetNativeHandle());
                    byte[] digest = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.SignEdDsa(digest);
                }
                else
                {
                    // A DSA or EdDSA key without exportable values ends here.
                    throw new CodecException("Unsupported non-exportable private key algorithm.");
                }
            }
            // Reached when the key has its values or no usable native handle exists.
            return SignWithKey(key, data, hashAlgorithm, usePss, signatureFormat);
        }
        /// <summary>
        /// Needs a non-null key that has its required values. Each branch loads the matching
        /// parameter set into the engine. RSA, DSA and ECDSA sign a digest of the data, while EdDSA
        /// signs the data unhashed. A CryptographicException is wrapped in a CodecException, so
        /// callers handle one exception type.
        /// </summary>
        public static byte[] SignWithKey(KeyStore key, byte[] data, string hashAlgorithm, bool usePss, int signatureFormat)
        {
            if (key == null || !key.HasRequiredValues())
                throw new CodecException("Signing Error: Cannot get the private key from the certificate.");
            // The same curveId override as in SignDataWithOptions; it is repeated because
            // SignWithKey can be called directly.
            if (key.IsEcdsa())
            {
                if (key.EcdsaParameters.curveId == 0)
                {
                    hashAlgorithm = "SHA256";
                }
                else if (key.EcdsaParameters.curveId == 1)
                {
                    hashAlgorithm = "SHA384";
                }
                else if (key.EcdsaParameters.curveId == 2)
                {
                    hashAlgorithm = "SHA512";
                }
            }
            CryptoEngine engine = new CryptoEngine();
            try
            {
                if (key.IsRsa())
                {
                    engine.InitializeRsa(key.RsaParameters);
                    byte[] hash = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.SignRsa(hash, hashAlgorithm, usePss, hashAlgorithm, -1);
                }
                else if (key.IsDsa())
                {
                    engine.InitializeDsa(key.DsaParameters);
                    byte[] digest = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    // signatureFormat reaches only the DSA and ECDSA branches; RSA ignores it.
                    return engine.SignDsa(digest, hashAlgorithm, signatureFormat);
                }
                else if (key.IsEcdsa())
                {
                    engine.InitializeEdDsaKey(key.EcdsaParameters);
                    byte[] digest = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.SignEdDsaWithContext(digest, signatureFormat);
                }
                else if (key.IsEdDsa())
                {
                    engine.InitializeEdDsaKey(key.EdDsaParameters);
                    // EdDSA receives the whole message rather than a digest, so hashAlgorithm
                    // plays no part here.
                    return engine.SignEdDsaPure(data);
                }
                else
                {
                    throw new CodecException("Unsupported private key algorithm.");
                }
            }
            catch (CryptographicException e)
            {
                throw new CodecException(e);
            }
        }
        public static bool VerifyData(Certificate2 certificate, byte[] signature, byte[] data, string hashAlgorithm)
        {
            // Passes usePss as false.
            return TryVerifyData(certificate, signature, data, hashAlgorithm, false);
        }
        public static bool TryVerifyData(Certificate2 certificate, byte[] signature, byte[] data, string hashAlgorithm, bool usePss)
        {
            try
            {
                // Export, key lookup and verification all run inside the try, so any exception,
                // including one from a null certificate, yields false.
                KeyStore key = certificate.ExportCertificate().ActiveKey();
                return VerifyWithKey(key, signature, data, hashAlgorithm, usePss);
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static bool VerifyWithKey(KeyStore key, byte[] signature, byte[] data, string hashAlgorithm, bool usePss)
        {
            // This override runs before the try, so a null key throws here when VerifyWithKey is
            // called directly; through TryVerifyData it becomes false.
            if (key.IsEcdsa())
            {
                if (key.EcdsaParameters.curveId == 0)
                {
                    hashAlgorithm = "SHA256";
                }
                else if (key.EcdsaParameters.curveId == 1)
                {
                    hashAlgorithm = "SHA384";
                }
                else if (key.EcdsaParameters.curveId == 2)
                {
                    hashAlgorithm = "SHA512";
                }
            }
            CryptoEngine engine = new CryptoEngine();
            try
            {
                if (key.IsRsa())
                {
                    engine.InitializeRsa(key.RsaParameters);
                    byte[] hash = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.VerifyRsaFull(signature, hash, hashAlgorithm, usePss, hashAlgorithm, -1, true);
                }
                else if (key.IsDsa())
                {
                    engine.InitializeDsa(key.DsaParameters);
                    byte[] digest = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    return engine.VerifyDsa(signature, digest, hashAlgorithm);
                }
                else if (key.IsEcdsa())
                {
                    byte[] digest = CryptoEngine.ComputeHash(hashAlgorithm, data);
                    engine.InitializeEdDsaKey(key.EcdsaParameters);
                    return engine.VerifyEdDsa(digest, signature);
                }
                else if (key.IsEdDsa())
                {
                    engine.InitializeEdDsaKey(key.EdDsaParameters);
                    return engine.VerifyEdDsaPure(data, signature);
                }
            }
            catch (Exception)
            {
            }
            // Reached when the key matches none of the four types or when any step inside the try
            // threw.
            return false;
        }
    }
}
