/*
 * Managed EdDSA backend that forwards each call to one EccAlgorithm instance. LoadParameters swaps
 * in a fresh instance before loading, while GenerateParameters generates a key on the current one
 * and exports it with true passed to ExportParameters.
 */
namespace CloudStorage2
{
	internal sealed class EdDsaImplementation : IKeyHolder
	{
		private EccAlgorithm engine = new EccAlgorithm();

		public EdDsaImplementation()
		{
		}

		public void LoadParameters(EcCurveInfo a)
		{
			engine = new EccAlgorithm();
			engine.LoadParameters(a);
		}

		public void Reset()
		{
			// Calls Clear on whatever GetParameters returns; the engine instance itself is kept.
			engine.GetParameters().Clear();
		}

		public EcCurveInfo GetParameters()
		{
			return engine.GetParameters();
		}

		public EcCurveInfo GenerateParameters(int a)
		{
			engine.GenerateKey(a);
			return engine.ExportParameters(true);
		}

		public void SetContextLength(int a)
		{
			engine.SetContextLength(a);
		}

		public byte[] SignData(byte[] a)
		{
			return engine.Sign(a);
		}

		public bool VerifyData(byte[] a, byte[] b)
		{
			return engine.Verify(a, b);
		}

		public byte[] EncryptData(byte[] a, bool b, byte[] c)
		{
			return engine.ComputeSignature(a, b, c);
		}

		public bool VerifyDataWithOptions(byte[] a, byte[] b, bool c, byte[] d)
		{
			return engine.VerifyWithOptions(a, b, c, d);
		}

		public byte[] SealData(EcCurveInfo a, int b, byte[] c, byte[] d, byte[] e)
		{
			return engine.Seal(a, b, c, d, e);
		}

		public byte[] OpenData(EcCurveInfo a, string b, byte[] c, byte[] d, byte[] e, byte[] f, byte[] g)
		{
			return engine.Open(a, b, c, d, e, f, g);
		}
	}
}
