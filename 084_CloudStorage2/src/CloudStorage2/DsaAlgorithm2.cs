/*
 * Managed DSA key store around DsaSignatureAlgorithm. ImportParameters replaces the signer and
 * keeps the parameters that ExportParameters returns, so a key from GenerateKey is not stored
 * there.
 */
using System.Security.Cryptography;

namespace CloudStorage2 {
	internal sealed class DsaAlgorithm2 : IDsaKeyStore
	{
		public void ImportParameters(DSAParameters a) {
			signer = new DsaSignatureAlgorithm();
			signer.ImportParameters(a);
			parameters = a;
		}

		public DSAParameters ExportParameters() {
			return parameters;
		}

		public DSAParameters GenerateKey(int a) {
			signer.KeySize = a;
			return signer.ExportParameters(true, false);
		}

		public void ResetKey() {
			signer.Reset();
		}

		public byte[] SignHash(byte[] a, string b, int c) {
			signer.SetSignatureFormat(c);
			return signer.SignData(a, b);
		}

		/// <summary>
		/// The signer's VerifyData receives the arguments in the order b, c, a.
		/// </summary>
		public bool VerifySignature(byte[] a, byte[] b, string c) {
			return signer.VerifyData(b, c, a);
		}

		private DsaSignatureAlgorithm signer      = new DsaSignatureAlgorithm();

		private DSAParameters parameters = default(DSAParameters);
	}
}
