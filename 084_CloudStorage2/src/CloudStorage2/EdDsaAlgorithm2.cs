namespace CloudStorage2 {
	/// <summary>
	/// Managed EdDSA implementation over one EdDSA engine. Importing a key creates a new engine, so
	/// the generated or imported key always belongs to the engine currently in use.
	/// </summary>
	internal sealed class EdDsaAlgorithm2 : ICryptoContext
	{
		public void ImportEdDsaKey(EcParams a) {
			engine = new EdDsaCore();
			engine.i(a);
		}

		public void ClearEdDsaKey() {
			// Clears the key held by the engine through its exported parameters, which
			// ClearEdDsaKey depends on being the live key object.
			engine.o().Clear();
		}

		public EcParams ExportEdDsaKey() {
			return engine.o();
		}

		public EcParams GenerateEdDsaKeyPair(int a) {
			engine.y(a);
			return engine.H(true);
		}

		public void SetContextLength(int a) {
			engine.n(a);
		}

		public byte[] SignMessage(byte[] a) {
			return engine.J(a);
		}

		public bool VerifyMessage(byte[] a, byte[] b) {
			return engine.a(a, b);
		}

		public byte[] SignMessageDetailed(byte[] a, bool b, byte[] c) {
			return engine.W(a, b, c);
		}

		public bool VerifyMessageDetailed(byte[] a, byte[] b, bool c, byte[] d) {
			return engine.Q(a, b, c, d);
		}

		public byte[] SignWithKey(EcParams a, int b, byte[] c, byte[] d, byte[] e) {
			return engine.S(a, b, c, d, e);
		}

		public byte[] SignWithKeyAndContext(EcParams a, string b, byte[] c, byte[] d, byte[] e, byte[] f, byte[] h) {
			return engine.y(a, b, c, d, e, f, h);
		}

		private EdDsaCore engine      = new EdDsaCore();
	}
}
