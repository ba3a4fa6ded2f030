/*
 * Managed provider that forwards every call to one EdDsaCore. ImportEdDsaKey replaces the core
 * with a new one holding the key, whereas GenerateEdDsaKeyPair runs on the current core and
 * returns its ExportKey(true).
 */
namespace CloudStorage2 {
	internal sealed class EdDsaAlgorithm2 : ICryptoContext
	{
		public void ImportEdDsaKey(EcParams a) {
			engine = new EdDsaCore();
			engine.SetKey(a);
		}

		public void ClearEdDsaKey() {
			engine.CurrentKey().Clear();
		}

		public EcParams ExportEdDsaKey() {
			return engine.CurrentKey();
		}

		public EcParams GenerateEdDsaKeyPair(int a) {
			engine.GenerateKeyPair(a);
			return engine.ExportKey(true);
		}

		public void SetContextLength(int a) {
			engine.SetSignatureForm(a);
		}

		public byte[] SignMessage(byte[] a) {
			return engine.SignHashOrMessage(a);
		}

		public bool VerifyMessage(byte[] a, byte[] b) {
			return engine.VerifyHashOrMessage(a, b);
		}

		public byte[] SignMessageDetailed(byte[] a, bool b, byte[] c) {
			return engine.SignWithContext(a, b, c);
		}

		public bool VerifyMessageDetailed(byte[] a, byte[] b, bool c, byte[] d) {
			return engine.VerifyWithContext(a, b, c, d);
		}

		/// <summary>
		/// SignWithKey and SignWithKeyAndContext forward to the core's AgreeAndDerive and
		/// AgreeWithConcatKdf with the arguments unchanged.
		/// </summary>
		public byte[] SignWithKey(EcParams a, int b, byte[] c, byte[] d, byte[] e) {
			return engine.AgreeAndDerive(a, b, c, d, e);
		}

		public byte[] SignWithKeyAndContext(EcParams a, string b, byte[] c, byte[] d, byte[] e, byte[] f, byte[] h) {
			return engine.AgreeWithConcatKdf(a, b, c, d, e, f, h);
		}

		private EdDsaCore engine      = new EdDsaCore();
	}
}
