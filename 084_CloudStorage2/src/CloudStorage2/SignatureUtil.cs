using System;

namespace CloudStorage2
{
	/// <summary>
	/// Signing with a certificate's private key for the newer generation (Certificate4); the
	/// signature itself is made by the engine's DataSigner from the key's values.
	/// </summary>
	internal static class SignatureUtil
	{
		/// <summary>
		/// Signs the data with the certificate's key. An ECDSA key picks its hash from its curve
		/// (P-256 SHA256, P-384 SHA384, P-521 SHA512); a key whose values cannot be exported is
		/// used through its Windows handle (RSA and ECDSA only).
		/// </summary>
		public static byte[] D(Certificate4 certificate, byte[] data, string hashAlgorithm, bool usePss, int signatureFormat)
		{
			try
			{
				// Checked first, so a certificate without a private key fails with a clear message
				// before any export is tried.
				if (!certificate.IsKeyStored())
				{
					throw new CryptoException("Signing Error: Cannot get the private key from the certificate.");
				}
				KeyContainer container = certificate.ExportCertificate().GetKeyMaterial();
				KeyStore key = KeyCertificateCodec.ToKeyStore(container);
				if (key.IsEcdsa())
				{
					if (key.EcdsaParameters.curveId == 0) hashAlgorithm = "SHA256";
					else if (key.EcdsaParameters.curveId == 1) hashAlgorithm = "SHA384";
					else if (key.EcdsaParameters.curveId == 2) hashAlgorithm = "SHA512";
				}
				if (!key.HasRequiredValues() && CryptoBase.IsWindowsPlatform() && certificate.GetNativeHandle() != IntPtr.Zero)
				{
					CryptoEngine engine = new CryptoEngine();
					if (key.IsRsa())
					{
						engine.InitializeRsaFromHandle(certificate.GetNativeHandle());
						return engine.SignRsa(CryptoEngine.ComputeHash(hashAlgorithm, data), hashAlgorithm, usePss, hashAlgorithm, -1);
					}
					if (key.IsEcdsa())
					{
						engine.InitializeEdDsaFromHandle(certificate.GetNativeHandle());
						return engine.SignEdDsa(CryptoEngine.ComputeHash(hashAlgorithm, data));
					}
					throw new CryptoException("Unsupported non-exportable private key algorithm.");
				}
				return DataSigner.SignWithKey(key, data, hashAlgorithm, usePss, signatureFormat);
			}
			catch (CodecException ex)
			{
				throw new CryptoException(ex);
			}
		}
	}
}
